/*
 * File helpers for a data file kept alongside a backup copy: a recursive folder copy, loading that
 * falls back to the backup, a 16-bit byte checksum appended to a file and checked against it, and
 * a byte-stream line reader. LoadFileSet and LoadErrorAction share the caller's BackUpLoadReq
 * flag. A failed open or a reported load error sets it, so the next LoadFileSet restores the data
 * file from the backup, and an error while it is set clears it again. Most failures are swallowed
 * and reported only through return values.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Windows.Forms;
using System.IO;


namespace DllShare
{
	public static class CDataFileCommon
	{
		/// <summary>
		/// Walks the tree breadth-first from Dir1 and maps each path to Dir2 by replacing its Dir1
		/// prefix. For example, Dir1 "C:\A" and Dir2 "D:\B" map "C:\A\x\f.txt" to "D:\B\x\f.txt".
		/// An error in one folder skips that folder and the walk goes on.
		/// </summary>
		public static void FilesCopy(string Dir1,string Dir2)
		{
			List<string> Folders=new List<string>();
			Folders.Add(Dir1);
			while(Folders.Count>0)
			{
				string Folder=Folders[0];
				Folders.RemoveAt(0);
				try
				{
					string[] SubFolders=Directory.GetDirectories(Folder);
					Folders.AddRange(SubFolders);
					string RelativeFolder=Folder.Substring(Dir1.Length);
					string TargetFolder=RelativeFolder.Insert(0,Dir2);
					Directory.CreateDirectory(TargetFolder);
				}
				catch{}

				try
				{
					string[] Files=Directory.GetFiles(Folder);
					foreach(string FileName in Files)
					{
						string RelativeName=FileName.Substring(Dir1.Length);
						string TargetName=RelativeName.Insert(0,Dir2);
						// No overwrite: an existing target throws, and only that file is skipped.
						try{ File.Copy(FileName,TargetName); } catch{}
					}
				}
				catch{}

			}
		}

		public static bool LoadFileSet(ref bool BackUpLoadReq, string DataFileName, string BackUpFileName)
		{
			// Only an open for reading is tried, so a data file that is missing or cannot be
			// opened switches to the backup path.
			if (!BackUpLoadReq)
			{
				try
				{
					using (FileStream fs = new FileStream(DataFileName, FileMode.Open, FileAccess.Read))
					{
					}
				}
				catch
				{
					BackUpLoadReq = true;
				}
			}

			if (BackUpLoadReq)
			{
				try
				{
					// The data file is deleted before the restore, so if the backup cannot be
					// opened or copied, no data file remains and false is returned.
					File.Delete(DataFileName);
				}
				catch { }
				try
				{
					using (FileStream fs = new FileStream(BackUpFileName, FileMode.Open, FileAccess.Read))
					{
					}
					File.Copy(BackUpFileName, DataFileName, true);
				}
				catch
				{
					return false;
				}
			}
			return true;
		}

		public static void FileBackup(string FileName, string BackUpFileName)
		{
			try
			{
				File.Copy(FileName, BackUpFileName, true);
			}
			catch { }
		}

		/// <summary>
		/// Toggles the flag and shows a message box in both cases. The first error asks for the
		/// backup, and an error while the backup is already requested clears the flag.
		/// </summary>
		public static void LoadErrorAction(ref bool BackUpLoadReq, string st)
		{
			if (!BackUpLoadReq)
			{
				BackUpLoadReq = true;
				MessageBox.Show(st + "が破損しています。\nバックアップファイルをロードします。");
			}
			else
			{
				BackUpLoadReq = false;
				MessageBox.Show("バックアップファイルが破損しています。\n初期化します。");
			}
		}

		public static bool SetCheckSum(string FileName)
		{
			try
			{
				using (FileStream fs = new FileStream(FileName, FileMode.Open))
				{
					using (BinaryReader br = new BinaryReader(fs))
					{
						using (BinaryWriter bw = new BinaryWriter(fs))
						{
							// The sum wraps modulo 65536 over every byte, e.g. 0xFF and 0x02 give
							// 0x0101. It is then appended little-endian, so the file grows by two
							// bytes, and a second call appends another sum.
							fs.Seek(0, SeekOrigin.Begin);
							UInt16 Sum = 0;
							for (long i = 0; i < fs.Length; i++)
							{
								Sum += br.ReadByte();
							}
							fs.Seek(0, SeekOrigin.End);
							bw.Write(Sum);
						}
					}
				}
				return true;
			}
			catch
			{
				return false;
			}
		}


		public static bool CheckCheckSum(string FileName)
		{
			UInt16 Sum = 0;
			try
			{
				UInt16 FileSum;
				using (FileStream fs = new FileStream(FileName, FileMode.Open, FileAccess.Read))
				{
					using (BinaryReader br = new BinaryReader(fs))
					{
						fs.Seek(0, SeekOrigin.Begin);
						// Sums every byte but the last two, which must hold the value SetCheckSum
						// appended, so the check passes until the file changes. A file shorter
						// than two bytes fails ReadUInt16 and returns false.
						for (long i = 0; i < fs.Length - 2; i++)
						{
							Sum += br.ReadByte();
						}

						FileSum = br.ReadUInt16();
					}
				}
				return (FileSum == Sum);
			}
			catch
			{
				return false;
			}
		}

		/// <summary>
		/// Reads one line: CR is dropped and LF ends it, decoded with the system ANSI code page.
		/// End of stream reads -1, which casts to 0xFF, so it and any 0xFF byte end the line, and
		/// return null when nothing was read before them, as does a line over 1000 bytes.
		/// </summary>
		public static string CSVDataLoad(Stream CSVFile)
		{
			int i = 0;
			byte By;
			byte[] Buf = new byte[1000];
			try
			{
				while (true)
				{
					By = (byte)(CSVFile.ReadByte());
					if (By == 0x0d)
					{
					}
					else if (By == 0x0a)
					{
						break;
					}
					else if (By == 0xff)
					{
						return i == 0 ? null : System.Text.Encoding.Default.GetString(Buf, 0, i);
					}
					else
					{
						Buf[i] = By;
						i++;
					}
				}
				return System.Text.Encoding.Default.GetString(Buf, 0, i);
			}
			catch
			{
				return null;
			}
		}
	}
}
