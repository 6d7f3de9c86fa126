/*
 * The form keeps a folder path and two options under the registry key "Init". It loads them when
 * first shown and saves them on close or before an automatic exit. A run deletes the subfolders of
 * that folder with their contents. With the start option set, the run waits for the timer, and
 * with the end option set, the process exits once the run is done.
 */
namespace WebsiteCacheClr {
using System;
using System.Diagnostics;
using System.Windows.Forms;
using Microsoft.Win32;
using System.IO;

using DllShare;


public partial class MainForm : Form {

    public MainForm() {
        InitializeComponent();
    }


    private void MainForm_Shown(object sender, EventArgs e) {
    //-----------------------------------------
    //      メインフォームが表示された
    //-----------------------------------------
        RegistryKey RK = CAppKey.SetRegistryKey("Init");


        // Missing values fall back to an empty path and both boxes unchecked.
        TB_フォルダ.Text = CFunction.ObjectToString(RK.GetValue("SelectFolder", ""));
        CB_起動時自動実行.Checked = CFunction.ObjectToBool(RK.GetValue("AutoStart", false));
        CB_実行後自動終了.Checked = CFunction.ObjectToBool(RK.GetValue("AutoEnd", false));


        if (CB_起動時自動実行.Checked) {
            // The run is not made here but in the tick handler, after a wait set with 30000.
            CFunction.TimerReStart(T_Wait, 30000);
        }
    }


    private void T_Wait_Tick(object sender, EventArgs e) {
        // The run is made once. The box is checked again at the tick, so unticking it before the
        // wait ends cancels the automatic run.
        T_Wait.Stop();
        if (CB_起動時自動実行.Checked) {
            Action();
        }
    }


    private void B_選択_Click(object sender, EventArgs e) {
    //--------------------------------
    //		フォルダを選択する
    //--------------------------------

        FolderBrowserDialog FD = new FolderBrowserDialog();
        FD.Description = "WebsiteCacheフォルダを指定してください。";

        // The path changes only on OK, so cancelling keeps the old text.
        if (FD.ShowDialog() == DialogResult.OK) {
            TB_フォルダ.Text = FD.SelectedPath;
        }
        FD.Dispose();
    }

    private void B_実行_Click(object sender, EventArgs e) {
    //--------------------------------
    //		実行
    //--------------------------------
        Action();
    }


    private void Action() {
    //--------------------------------
    //		実行
    //--------------------------------

        // An empty or missing folder has nothing to clear.
        string[] delFolders = Directory.Exists(TB_フォルダ.Text) ? Directory.GetDirectories(TB_フォルダ.Text) : new string[0];

        // Only subfolders are removed, so files lying directly in the chosen folder stay.
        foreach (string delFolder in delFolders) {
            // Each subfolder is deleted with its contents. One that cannot be deleted is skipped
            // silently so the remaining ones are still tried.
            try { Directory.Delete(delFolder, true); } catch { }
        }

        if (CB_実行後自動終了.Checked) {
            // Environment.Exit ends the process without raising FormClosing, so the settings are
            // saved here first.
            ExitAction();
            Environment.Exit(0);
        }
    }


    private void ExitAction() {
    //--------------------------------
    //      終了時の処理
    //--------------------------------

        RegistryKey RK = CAppKey.SetRegistryKey("Init");

        RK.SetValue("SelectFolder", TB_フォルダ.Text);
        // SetValue stores a bool as its string form, which is why the read on show goes through a
        // conversion.
        RK.SetValue("AutoStart", CB_起動時自動実行.Checked);
        RK.SetValue("AutoEnd", CB_実行後自動終了.Checked);
    }


    private void MainForm_FormClosing(object sender, System.Windows.Forms.FormClosingEventArgs e) {
        ExitAction();
    }

    private void B_取扱説明書_Click(object sender, EventArgs e) {
    //--------------------------------
    //		取扱説明書のXPSファイルを開く
    //--------------------------------
        try {
            // The manual is looked up beside the executable, and any failure to start it shows the
            // message instead.
            Process.Start(Application.StartupPath + @"\取説.xps");
        }
        catch {
            MessageBox.Show("XPSドキュメントを表示できません。");   
        }
    }

    private void B_WEB_Click(object sender, EventArgs e) {
    //--------------------------------
    //		作者のWEBページを開く
    //--------------------------------
        Process.Start(@"http://www.author-site.example/Application/index.htm");
    }


}
}
