namespace DllShare
{
	partial class CFileProgressDlg
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Button B_中止;
		private System.Windows.Forms.ProgressBar PB_Bar;
		private System.Windows.Forms.TextBox TB_FileName;

		private void InitializeComponent()
		{
			this.B_中止 = new System.Windows.Forms.Button();
			this.PB_Bar = new System.Windows.Forms.ProgressBar();
			this.TB_FileName = new System.Windows.Forms.TextBox();
			this.SuspendLayout();
			// 
			// B_中止
			// 
			this.B_中止.Location = new System.Drawing.Point(503, 12);
			this.B_中止.Name = "B_中止";
			this.B_中止.Size = new System.Drawing.Size(40, 32);
			this.B_中止.TabIndex = 1;
			this.B_中止.Text = "中止";
			this.B_中止.UseVisualStyleBackColor = true;
			this.B_中止.Click += new System.EventHandler(this.B_中止_Click);
			// 
			// PB_Bar
			// 
			this.PB_Bar.Location = new System.Drawing.Point(8, 12);
			this.PB_Bar.Name = "PB_Bar";
			this.PB_Bar.Size = new System.Drawing.Size(480, 16);
			this.PB_Bar.TabIndex = 3;
			// 
			// TB_FileName
			// 
			this.TB_FileName.Location = new System.Drawing.Point(8, 34);
			this.TB_FileName.Name = "TB_FileName";
			this.TB_FileName.ReadOnly = true;
			this.TB_FileName.Size = new System.Drawing.Size(480, 19);
			this.TB_FileName.TabIndex = 4;
			// 
			// CFileProgressDlg
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(556, 64);
			this.ControlBox = false;
			this.Controls.Add(this.TB_FileName);
			this.Controls.Add(this.PB_Bar);
			this.Controls.Add(this.B_中止);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "CFileProgressDlg";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "処理状況";
			this.TopMost = true;
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
