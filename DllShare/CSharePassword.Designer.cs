namespace DllShare
{
	partial class CSharePassword
	{
		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button B_OK;
		public System.Windows.Forms.TextBox TB_Password;
		private System.Windows.Forms.Button B_試用;
		private System.Windows.Forms.Button B_送金;

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.label1 = new System.Windows.Forms.Label();
			this.TB_Password = new System.Windows.Forms.TextBox();
			this.B_OK = new System.Windows.Forms.Button();
			this.B_試用 = new System.Windows.Forms.Button();
			this.B_送金 = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(8, 8);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(181, 12);
			this.label1.TabIndex = 0;
			this.label1.Text = "ライセンスキーを入力してください。";
			// 
			// TB_Password
			// 
			this.TB_Password.Location = new System.Drawing.Point(8, 32);
			this.TB_Password.Name = "TB_Password";
			this.TB_Password.Size = new System.Drawing.Size(160, 19);
			this.TB_Password.TabIndex = 1;
			// 
			// B_OK
			// 
			this.B_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.B_OK.Location = new System.Drawing.Point(204, 3);
			this.B_OK.Name = "B_OK";
			this.B_OK.Size = new System.Drawing.Size(72, 23);
			this.B_OK.TabIndex = 2;
			this.B_OK.Text = "OK";
			this.B_OK.UseVisualStyleBackColor = true;
			this.B_OK.Click += new System.EventHandler(this.B_OK_Click);
			// 
			// B_試用
			// 
			this.B_試用.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.B_試用.Location = new System.Drawing.Point(204, 58);
			this.B_試用.Name = "B_試用";
			this.B_試用.Size = new System.Drawing.Size(72, 23);
			this.B_試用.TabIndex = 2;
			this.B_試用.Text = "試用する";
			this.B_試用.UseVisualStyleBackColor = true;
			this.B_試用.Click += new System.EventHandler(this.B_試用_Click);
			// 
			// B_送金
			// 
			this.B_送金.Location = new System.Drawing.Point(204, 32);
			this.B_送金.Name = "B_送金";
			this.B_送金.Size = new System.Drawing.Size(72, 23);
			this.B_送金.TabIndex = 3;
			this.B_送金.Text = "送金処理";
			this.B_送金.UseVisualStyleBackColor = true;
			this.B_送金.Click += new System.EventHandler(this.B_送金_Click);
			// 
			// CSharePassword
			// 
			this.AcceptButton = this.B_OK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(284, 84);
			this.ControlBox = false;
			this.Controls.Add(this.B_送金);
			this.Controls.Add(this.B_試用);
			this.Controls.Add(this.B_OK);
			this.Controls.Add(this.TB_Password);
			this.Controls.Add(this.label1);
			this.Font = new System.Drawing.Font("ＭＳ Ｐゴシック", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "CSharePassword";
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
			this.Text = "ライセンスキー入力";
			this.ResumeLayout(false);
			this.PerformLayout();
		}
	}
}
