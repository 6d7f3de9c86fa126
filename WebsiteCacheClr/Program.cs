/*
 * Sets the shared registry base key before the main form is built, then turns on visual styles and
 * runs the form until it closes.
 */
namespace WebsiteCacheClr {
using System;
using System.Windows.Forms;

using DllShare;


static class Program {

    [STAThread]
    static void Main() {
        CAppKey.Setup(@"Software\TaltaVia\WebsiteCacheClr\");
        Application.EnableVisualStyles();
        Application.SetCompatibleTextRenderingDefault(false);
        Application.Run(new MainForm());
    }
}
}
