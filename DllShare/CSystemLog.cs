/*
 * Appends timestamped lines to one log file per day under the user's application data folder,
 * through a lazily created single instance. The first WriteMessage creates the folder and starts a
 * background pass that deletes day files older than 30 days. Later calls only append, and write
 * errors are ignored.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;

namespace DllShare
{
	public class CSystemLog
	{
		private static CSystemLog SystemLog;
		protected BackgroundWorker BKW_OldFileClr;

		public static void WriteMessage(string Message)
		{
			if(SystemLog == null)
			{
				SystemLog = new CSystemLog();
				SystemLog.OldFileClr(DateTime.Now);
			}
			SystemLog.Write(Message);
		}

		private CSystemLog()
		{
			Directory.CreateDirectory(Application.UserAppDataPath + "\\SysLog");
		}

		private void Write(string Message)
		{
			try
			{
				// Each day has its own Sys<yyMMdd>.log file, which is opened for append and closed
				// for every line.
				string FileName = Application.UserAppDataPath + "\\SysLog\\Sys" + DateTime.Now.ToString("yyMMdd") + ".log";
				using(FileStream fs = new FileStream(FileName, FileMode.Append, FileAccess.Write))
				{
					using(StreamWriter sw = new StreamWriter(fs))
					{
						sw.WriteLine(DateTime.Now.ToString("yy/MM/dd HH:mm:ss ") + Message);
					}
				}
			}
			catch
			{
			}
		}

		protected void OldFileClr(DateTime Date)
		{
			try
			{
				BKW_OldFileClr = new BackgroundWorker();
				BKW_OldFileClr.DoWork += new DoWorkEventHandler(BKW_OldFileClr_DoWork);
				BKW_OldFileClr.RunWorkerAsync(Date);
			}
			catch
			{
			}
		}

		private void BKW_OldFileClr_DoWork(object sender, DoWorkEventArgs e)
		{
			try
			{
				// The cutoff is 30 days before today. Files dated before the cutoff are deleted,
				// and a file from exactly 30 days ago is kept.
				DateTime Date = DateTime.Now.Date - new TimeSpan(30, 0, 0, 0);
				int LimitDay = CFunction.ObjectToInt(Date.ToString("yyMMdd"));
				string[] Files = Directory.GetFiles(Application.UserAppDataPath + "\\SysLog");
				// Adding 8 skips the folder path plus "\SysLog\", so the index points at the file
				// name. There "Sys" is followed by six yyMMdd digits, which are compared as one
				// number.
				int NameIndex = Application.UserAppDataPath.Length + 8;
				foreach (string FileName in Files)
				{
					if (FileName.Substring(NameIndex, 3) == "Sys")
					{
						// Digits that fail to parse give 0, so such a file is deleted. A name too
						// short for Substring throws, and the catch ends the whole pass.
						int FileDay = CFunction.ObjectToInt(FileName.Substring(NameIndex + 3, 6));
						if (LimitDay > FileDay)
						{
							File.Delete(FileName);
						}
					}
				}
			}
			catch
			{
			}
		}
	}
}
