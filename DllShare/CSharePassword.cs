/*
 * License key dialog. OK and the trial button both close with DialogResult.OK, so TryUse tells
 * them apart, and the third button opens the address given to the constructor via Process.Start.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Diagnostics;

namespace DllShare
{
	public partial class CSharePassword : Form
	{
		public bool TryUse;
		private string WebAddress;

		public CSharePassword(string _WebAddress)
		{
			InitializeComponent();
            WebAddress = _WebAddress;
		}

		private void B_OK_Click(object sender, EventArgs e)
		{
			TryUse = false;
		}

		private void B_試用_Click(object sender, EventArgs e)
		{
			TryUse = true;
        }

        private void B_送金_Click(object sender, EventArgs e)
        {
            Process.Start(WebAddress);
        }

	}
}
