namespace WebsiteCacheClr {

using System;
using System.ComponentModel;
using System.Windows.Forms;

public partial class MainForm {

    /// <summary> 
    /// 必要なデザイナ変数です。
    /// </summary>
    private IContainer components = null;

    /// <summary> 
    /// 使用中のリソースをすべてクリーンアップします。
    /// </summary>
    /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
    protected override void Dispose(bool disposing) {
        // Here components holds only T_Wait, so disposing it also stops the timer.
        if (disposing && (components != null)) {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Windows フォーム デザイナで生成されたコード

    /// <summary>
    /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
    /// コード エディタで変更しないでください。
    /// </summary>
    private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.TB_フォルダ = new System.Windows.Forms.TextBox();
            this.B_選択 = new System.Windows.Forms.Button();
            this.B_実行 = new System.Windows.Forms.Button();
            this.CB_起動時自動実行 = new System.Windows.Forms.CheckBox();
            this.CB_実行後自動終了 = new System.Windows.Forms.CheckBox();
            this.B_WEB = new System.Windows.Forms.Button();
            this.T_Wait = new System.Windows.Forms.Timer(this.components);
            this.B_取扱説明書 = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(146, 12);
            this.label1.TabIndex = 0;
            this.label1.Text = "WebsiteCacheフォルダの位置";
            // 
            // TB_フォルダ
            // 
            this.TB_フォルダ.Location = new System.Drawing.Point(14, 24);
            this.TB_フォルダ.Name = "TB_フォルダ";
            this.TB_フォルダ.Size = new System.Drawing.Size(563, 19);
            this.TB_フォルダ.TabIndex = 1;
            // 
            // B_選択
            // 
            this.B_選択.Location = new System.Drawing.Point(583, 20);
            this.B_選択.Name = "B_選択";
            this.B_選択.Size = new System.Drawing.Size(42, 26);
            this.B_選択.TabIndex = 28;
            this.B_選択.Text = "選択";
            this.B_選択.UseVisualStyleBackColor = true;
            this.B_選択.Click += new System.EventHandler(this.B_選択_Click);
            // 
            // B_実行
            // 
            this.B_実行.Location = new System.Drawing.Point(253, 64);
            this.B_実行.Name = "B_実行";
            this.B_実行.Size = new System.Drawing.Size(129, 33);
            this.B_実行.TabIndex = 29;
            this.B_実行.Text = "実行";
            this.B_実行.UseVisualStyleBackColor = true;
            this.B_実行.Click += new System.EventHandler(this.B_実行_Click);
            // 
            // CB_起動時自動実行
            // 
            this.CB_起動時自動実行.AutoSize = true;
            this.CB_起動時自動実行.Location = new System.Drawing.Point(14, 64);
            this.CB_起動時自動実行.Name = "CB_起動時自動実行";
            this.CB_起動時自動実行.Size = new System.Drawing.Size(108, 16);
            this.CB_起動時自動実行.TabIndex = 30;
            this.CB_起動時自動実行.Text = "起動時自動実行";
            this.CB_起動時自動実行.UseVisualStyleBackColor = true;
            // 
            // CB_実行後自動終了
            // 
            this.CB_実行後自動終了.AutoSize = true;
            this.CB_実行後自動終了.Location = new System.Drawing.Point(14, 86);
            this.CB_実行後自動終了.Name = "CB_実行後自動終了";
            this.CB_実行後自動終了.Size = new System.Drawing.Size(108, 16);
            this.CB_実行後自動終了.TabIndex = 30;
            this.CB_実行後自動終了.Text = "実行後自動終了";
            this.CB_実行後自動終了.UseVisualStyleBackColor = true;
            // 
            // B_WEB
            // 
            this.B_WEB.Location = new System.Drawing.Point(550, 72);
            this.B_WEB.Name = "B_WEB";
            this.B_WEB.Size = new System.Drawing.Size(75, 23);
            this.B_WEB.TabIndex = 31;
            this.B_WEB.Text = "作者WEB";
            this.B_WEB.UseVisualStyleBackColor = true;
            this.B_WEB.Click += new System.EventHandler(this.B_WEB_Click);
            // 
            // T_Wait
            // 
            this.T_Wait.Tick += new System.EventHandler(this.T_Wait_Tick);
            // 
            // B_取扱説明書
            // 
            this.B_取扱説明書.Location = new System.Drawing.Point(469, 72);
            this.B_取扱説明書.Name = "B_取扱説明書";
            this.B_取扱説明書.Size = new System.Drawing.Size(75, 23);
            this.B_取扱説明書.TabIndex = 32;
            this.B_取扱説明書.Text = "取扱説明書";
            this.B_取扱説明書.UseVisualStyleBackColor = true;
            this.B_取扱説明書.Click += new System.EventHandler(this.B_取扱説明書_Click);
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(633, 109);
            this.Controls.Add(this.B_取扱説明書);
            this.Controls.Add(this.B_WEB);
            this.Controls.Add(this.CB_実行後自動終了);
            this.Controls.Add(this.CB_起動時自動実行);
            this.Controls.Add(this.B_実行);
            this.Controls.Add(this.B_選択);
            this.Controls.Add(this.TB_フォルダ);
            this.Controls.Add(this.label1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "MainForm";
            this.Text = "WebsiteCache クリア  Version 1.01";
            this.Shown += new System.EventHandler(this.MainForm_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();

    }

    #endregion

    private Label label1;
    private TextBox TB_フォルダ;
    private Button B_選択;
    private Button B_実行;
    private CheckBox CB_起動時自動実行;
    private CheckBox CB_実行後自動終了;
    private Button B_WEB;
    /// <summary>
    /// No interval is set in the designer; the wait length comes from the TimerReStart call in
    /// MainForm_Shown.
    /// </summary>
    private Timer T_Wait;
    private Button B_取扱説明書;
}
}
