/*
 * Fixed progress dialog. The constructor sets the bar's range and SetValue moves the bar and shows
 * a file name. The stop button only sets StopReq, which the caller's loop must poll to end its
 * work.
 */
using System;
using System.Windows.Forms;

namespace DllShare
{
	public partial class CFileProgressDlg : Form
	{
		public bool StopReq;
		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public CFileProgressDlg(int UMix, int UMax)
		{
			InitializeComponent();
			PB_Bar.Minimum = UMix;
			PB_Bar.Maximum = UMax;
		}

		private void B_中止_Click(object sender, EventArgs e)
		{
			StopReq = true;
		}

		public void SetValue(int BarData1,object FileName)
		{
            try
            {
                PB_Bar.Value = BarData1;
                TB_FileName.Text = (string)FileName;
            }
            catch
            {
                // A value outside the bar's range or a non-string name throws; the value is logged
                // and the rest of that update is skipped.
                CSystemLog.WriteMessage("CFileProgressDlg.SetValue : " + BarData1.ToString());
            }
		}
	}
}
