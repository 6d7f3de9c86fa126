/*
 * Startup license gate on a registry key. A stored value equal to Password returns at once.
 * Otherwise the dialog either saves a matching key or exits the process on a wrong key or a
 * cancel, and trial mode exits once 30 days have passed.
 */
using System;
using Microsoft.Win32;
using System.Windows.Forms;

namespace DllShare
{
	public  class CSharePasswordCheck
	{
		public static void OpenCheck(RegistryKey rk,string Password, string WebAddress)
		{
			string st = CFunction.ObjectToString(rk.GetValue("SharePassword", ""));
			if(st == Password)
			{
				return;
			}
            CSharePassword CSP = new CSharePassword(WebAddress); 
			if(CSP.ShowDialog()==DialogResult.OK)
			{
				if(!CSP.TryUse)
				{
					st= CSP.TB_Password.Text;
					if(CSP.TB_Password.Text == Password)
					{
						rk.SetValue("SharePassword", Password);
					}
					else
					{
						MessageBox.Show("パスワードが間違っています。アプリケーションを終了します。");
						System.Environment.Exit(0);
					}
				}
				else
				{
					// When the value is absent, the current ticks become the trial start and are
					// written back, and later runs reread that start. A start 25 days ago leaves 5
					// days; 30 or more ends the trial.
					DateTime Date = new DateTime(CFunction.ObjectToLong(rk.GetValue("Data", System.DateTime.Now.Ticks)));
					rk.SetValue("Data", Date.Ticks);
					int Data = 30 - (System.DateTime.Now - Date).Days;
					if(Data > 0)
					{
						MessageBox.Show("試用期間 残り "+Data.ToString()+" 日");
					}
					else
					{
						MessageBox.Show("試用期間が終了しました。");
						System.Environment.Exit(0);
					}
				}
			}
			else
			{
				MessageBox.Show("アプリケーションを終了します。");
				System.Environment.Exit(0);
			}

		}
	}
}
