/*
 * Tests the shared helper library: a byte buffer with separate read and write pointers, byte and
 * object conversions, checksummed data files with a backup fallback, a daily system log, registry
 * keys under a base path set by CAppKey.Setup, and a few Windows Forms helpers. Several tests read
 * back effects outside the code under test, such as today's log file, the current user's registry,
 * or temp folders made by MainFormTests.NewFolder.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Text;
using System.Windows.Forms;
using Microsoft.Win32;
using DllShare;
using Xunit;

namespace Tests
{
	public class DllShareTests
	{
		/// <summary>
		/// Builds the path where the tests expect CSystemLog to write today, SysLog\SysyyMMdd.log
		/// under the user's app data folder. It returns an empty string when no log exists yet, so
		/// Assert.Contains fails instead of throwing.
		/// </summary>
		static string TodaysLog()
		{
			string file = Path.Combine(Application.UserAppDataPath, "SysLog", "Sys" + DateTime.Now.ToString("yyMMdd") + ".log");
			return File.Exists(file) ? File.ReadAllText(file) : "";
		}

		[Fact]
		public void InOutBufferReadsBackInOrder()
		{
			CInOutBuffer buf = new CInOutBuffer(64);
			DateTime when = new DateTime(2024, 1, 15, 10, 30, 0);
			// With true the low byte is written first, and with false the high byte is written
			// first, as the hex dump at the end shows: 04 03 02 01 then 01 02 03 04.
			buf.SetDataInt(0x01020304, true);
			buf.SetDataInt(0x01020304, false);
			buf.SetDataUShort(0x0102, false);
			buf.SetDataDouble(1.5, false);
			buf.SetDataString("abc");
			// GetDataByteArray reads a length and then that many bytes, so the length 3 is written
			// by hand before the array.
			buf.SetDataInt(3);
			buf.SetData(new byte[] { 7, 8, 9 });
			buf.SetDataTimeTicks(when);

			// Reads must use the same byte-order flags as the writes, in the same order, because
			// the read pointer only walks forward over the bytes.
			Assert.Equal(0x01020304, buf.GetDataInt(true));
			Assert.Equal(0x01020304, buf.GetDataInt(false));
			Assert.Equal(0x0102, buf.GetDataUShort(false));
			Assert.Equal(1.5, buf.GetDataDouble(false));
			Assert.Equal("abc", buf.GetDataString());
			Assert.Equal(new byte[] { 7, 8, 9 }, buf.GetDataByteArray());
			Assert.Equal(when, buf.GetDataDateTime());
			// Once every value has been read, the read pointer has caught up with the write
			// pointer.
			Assert.Equal(buf.GetWritePointer(), buf.GetReadPointer());
			// GetHexString(0, 10) dumps ten bytes from offset 0, each as two hex digits followed
			// by a space, including the last one.
			Assert.Equal("04 03 02 01 01 02 03 04 01 02 ", buf.GetHexString(0, 10));
		}

		[Fact]
		public void InOutBufferPastTheEndGivesFallbackAndKeepsPointers()
		{
			CInOutBuffer buf = new CInOutBuffer(4);
			// An 8-byte long does not fit in 4 bytes, so nothing is written and the write pointer
			// stays at 0.
			buf.SetDataLong(1);
			Assert.Equal(0, buf.GetWritePointer());
			// From offset 2 only two bytes remain, too few for an int or a DateTime, so each read
			// returns its fallback and leaves the read pointer at 2.
			buf.SetReadPointer(2);
			Assert.Equal(0, buf.GetDataInt());
			Assert.Equal(new DateTime(2001, 1, 1), buf.GetDataDateTime());
			Assert.Equal(2, buf.GetReadPointer());
		}

		[Fact]
		public void ByteHelpersSplitAndJoin()
		{
			byte[] b = new byte[5];
			// ToCharChg writes the high byte first: 0xFFFE fills b[0..1] with FF FE, and the
			// length-3 form writes the low three bytes of 0x010203 as 01 02 03 starting at b[2].
			CFunction.ToCharChg((UInt16)0xFFFE, ref b, 0);
			CFunction.ToCharChg((UInt64)0x010203, ref b, 2, 3);
			Assert.Equal(new byte[] { 0xFF, 0xFE, 1, 2, 3 }, b);
			// ShortChange reads FF FE as a signed 16-bit value, giving -2. LongChange reads 01 02
			// 03 high byte first, while LongChangeE reads them low byte first, giving 0x030201.
			Assert.Equal(-2, CFunction.ShortChange(b, 0));
			Assert.Equal(0x010203UL, CFunction.LongChange(b, 2, 3));
			Assert.Equal(0x030201UL, CFunction.LongChangeE(b, 2, 3));
			// 0x80 + 0x90 is 0x110, and only the low byte 0x10 is kept.
			Assert.Equal(0x10, CFunction.CheckSum(new byte[] { 0x80, 0x90 }, 0, 2));
		}

		[Fact]
		public void ObjectConversionsFallBackOnBadInput()
		{
			// 300 does not fit in a byte, so the result is 0. Bad text gives the fallback date,
			// null gives the empty string, and the short overload returns the default passed in.
			Assert.Equal(0, CFunction.ObjectToByte(300));
			Assert.Equal(new DateTime(2001, 1, 1), CFunction.ObjectToDateTime("x"));
			Assert.Equal("", CFunction.ObjectToString(null));
			Assert.Equal(-1, CFunction.ObjectToShort("x", -1));
			// A registry value reads back as the text "True"; only the object overload takes it.
			Assert.True(CFunction.ObjectToBool((object)"True"));
			Assert.False(CFunction.ObjectToBool("True"));
			// The string overload accepts the text 1 as true.
			Assert.True(CFunction.ObjectToBool("1"));
		}

		[Fact]
		public void FileHashAndFileNameCheck()
		{
			string dir = MainFormTests.NewFolder();
			string a = Path.Combine(dir, "a"), b = Path.Combine(dir, "b"), c = Path.Combine(dir, "c");
			File.WriteAllText(a, "same");
			File.WriteAllText(b, "same");
			File.WriteAllText(c, "other");
			// Two files with equal content hash alike, and a file with different content does not.
			Assert.True(CFunction.CheckFileHash(a, b));
			Assert.False(CFunction.CheckFileHash(a, c));
			// GetFileNameCheck replaces the slash, so a/b becomes a_b.
			Assert.Equal("a_b", CFunction.GetFileNameCheck("a/b"));
		}

		[Fact]
		public void CheckSumFindsAChangedByte()
		{
			string file = Path.Combine(MainFormTests.NewFolder(), "data");
			File.WriteAllBytes(file, new byte[] { 10, 20, 30 });
			// SetCheckSum appends the byte sum as two bytes, low byte first: 10 + 20 + 30 = 60
			// gives 60, 0.
			Assert.True(CDataFileCommon.SetCheckSum(file));
			Assert.Equal(new byte[] { 10, 20, 30, 60, 0 }, File.ReadAllBytes(file));
			Assert.True(CDataFileCommon.CheckCheckSum(file));
			// Changing the first byte to 11 makes the data sum 61 while the stored sum still says
			// 60, so the check fails.
			File.WriteAllBytes(file, new byte[] { 11, 20, 30, 60, 0 });
			Assert.False(CDataFileCommon.CheckCheckSum(file));
		}

		[Fact]
		public void LoadFileSetFallsBackToTheBackup()
		{
			string dir = MainFormTests.NewFolder();
			string data = Path.Combine(dir, "data"), backup = Path.Combine(dir, "data.bak");
			bool backUpLoadReq = false;
			// With neither file present, loading fails.
			Assert.False(CDataFileCommon.LoadFileSet(ref backUpLoadReq, data, backup));

			File.WriteAllText(backup, "saved");
			// The flag is reset so that the true asserted below comes from this call. With only
			// the backup present, the backup is copied to the data path and the flag reports that
			// it was used.
			backUpLoadReq = false;
			Assert.True(CDataFileCommon.LoadFileSet(ref backUpLoadReq, data, backup));
			Assert.True(backUpLoadReq);
			Assert.Equal("saved", File.ReadAllText(data));
		}

		[Fact]
		public void FilesCopyCopiesATree()
		{
			string from = MainFormTests.NewFolder(), to = MainFormTests.NewFolder();
			Directory.CreateDirectory(Path.Combine(from, "sub"));
			File.WriteAllText(Path.Combine(from, "top.txt"), "1");
			File.WriteAllText(Path.Combine(from, "sub", "low.txt"), "2");
			// FilesCopy recurses into subfolders and creates them under the target.
			CDataFileCommon.FilesCopy(from, to);
			Assert.Equal("1", File.ReadAllText(Path.Combine(to, "top.txt")));
			Assert.Equal("2", File.ReadAllText(Path.Combine(to, "sub", "low.txt")));
		}

		[Fact]
		public void CSVDataLoadReadsLinesThenNull()
		{
			// Lines may end with CR LF or a bare LF. Each call reads one line from the stream's
			// current position, without the line ending, and null marks the end.
			MemoryStream csv = new MemoryStream(Encoding.ASCII.GetBytes("a,b\r\nc\n"));
			Assert.Equal("a,b", CDataFileCommon.CSVDataLoad(csv));
			Assert.Equal("c", CDataFileCommon.CSVDataLoad(csv));
			Assert.Null(CDataFileCommon.CSVDataLoad(csv));
		}

		[Fact]
		public void SystemLogWritesTodaysFile()
		{
			// A fresh GUID keeps entries from earlier runs in the same daily file from satisfying
			// the check.
			string message = "test " + Guid.NewGuid();
			CSystemLog.WriteMessage(message);
			Assert.Contains(message, TodaysLog());
		}

		[Fact]
		public void AppKeyOpensUnderTheSetupKey()
		{
			// Setup takes the base path with a trailing backslash. SetRegistryKey opens a subkey
			// under it in the current user's hive, and the test checks this by opening the full
			// path directly.
			CAppKey.Setup(@"Software\TaltaVia\DllShareTest\");
			using (RegistryKey rk = CAppKey.SetRegistryKey("Sub"))
			{
				rk.SetValue("V", "x");
			}
			using (RegistryKey rk = Registry.CurrentUser.OpenSubKey(@"Software\TaltaVia\DllShareTest\Sub"))
			{
				Assert.Equal("x", rk.GetValue("V"));
			}
		}

		[Fact]
		public void DataGridViewSortKeepsTheShownOrder()
		{
			using (Form form = new Form())
			{
				DataGridView grid = new DataGridView();
				grid.AllowUserToAddRows = false;
				form.Controls.Add(grid);
				form.Show();
				grid.Columns.Add("c", "c");
				grid.Rows.Add("b");
				grid.Rows.Add("a");
				grid.Sort(grid.Columns[0], ListSortDirection.Descending);
				// After the descending sort the rows are b, a. The row added later lands at the
				// bottom, giving b, a, c, and DataGridViewSort reapplies the current sort to give
				// c, b, a.
				grid.Rows.Add("c");
				CFunction.DataGridViewSort(grid);
				Assert.Equal("c", grid.Rows[0].Cells[0].Value);
				Assert.Equal("a", grid.Rows[2].Cells[0].Value);
			}
		}

		[Fact]
		public void TreeNodeFullPathDropsTheComputerRoot()
		{
			TreeView tree = new TreeView();
			// A top-level node with this exact text is left out of the full path, so its children
			// start at the drive and C: with Temp gives C:\Temp. Other top-level nodes keep their
			// text, and the left-out node itself yields an empty path.
			TreeNodeEx root = new TreeNodeEx("マイコンピュータ");
			TreeNodeEx drive = new TreeNodeEx("C:");
			TreeNodeEx other = new TreeNodeEx("Other");
			tree.Nodes.Add(root);
			tree.Nodes.Add(other);
			root.Nodes.Add(drive);
			drive.Nodes.Add(new TreeNodeEx("Temp"));
			Assert.Equal(@"C:\Temp", ((TreeNodeEx)drive.Nodes[0]).GetFullPath());
			Assert.Equal("Other", other.GetFullPath());
			Assert.Equal("", root.GetFullPath());
		}

		[Fact]
		public void ProgressSetValueMovesTheBarAndLogsABadValue()
		{
			using (CFileProgressDlg dlg = new CFileProgressDlg(0, 10))
			{
				// The dialog's bar runs from 0 to 10 and is found by its control name PB_Bar.
				ProgressBar bar = (ProgressBar)dlg.Controls["PB_Bar"];
				dlg.SetValue(5, "f");
				Assert.Equal(5, bar.Value);
				// 11 is past the maximum, so the bar stays at 5 and the value is written to
				// today's system log instead.
				dlg.SetValue(11, "g");
				Assert.Equal(5, bar.Value);
				Assert.Contains("CFileProgressDlg.SetValue : 11", TodaysLog());
			}
		}

		[Fact]
		public void PasswordCheckPassesAStoredKey()
		{
			CAppKey.Setup(@"Software\TaltaVia\DllShareTest\");
			using (RegistryKey rk = CAppKey.SetRegistryKey("Share"))
			{
				rk.SetValue("SharePassword", "stored");
				// The stored password matches the one given, and the test only requires OpenCheck
				// to return without throwing.
				CSharePasswordCheck.OpenCheck(rk, "stored", "http://localhost/");
			}
		}
	}
}
