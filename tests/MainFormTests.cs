/*
 * Drives the main window as a user would: settings go into the registry before the form is built,
 * controls are found by name and clicked, and folders and registry values are checked afterwards.
 * Tests run one at a time because they share registry settings set through the static
 * CAppKey.Setup and pump the form's messages on the test thread.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;
using DllShare;
using WebsiteCacheClr;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	public class MainFormTests
	{
		/// <summary>
		/// Makes a new empty folder under the temp path, named by a GUID, so tests never share
		/// files.
		/// </summary>
		public static string NewFolder()
		{
			string dir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
			Directory.CreateDirectory(dir);
			return dir;
		}

		// A key of the tests' own stands where Program.Main sets the program's.
		static MainForm ShowForm(string folder, bool autoStart, bool autoEnd)
		{
			CAppKey.Setup(@"Software\TaltaVia\WebsiteCacheClrTest\");
			using (RegistryKey rk = CAppKey.SetRegistryKey("Init"))
			{
				rk.SetValue("SelectFolder", folder);
				rk.SetValue("AutoStart", autoStart);
				rk.SetValue("AutoEnd", autoEnd);
			}
			MainForm form = new MainForm();
			form.Show();
			// DoEvents lets the form finish showing before the test touches its controls.
			Application.DoEvents();
			return form;
		}

		[Fact]
		public void RunDeletesSubfoldersWithTheirFiles()
		{
			string dir = NewFolder();
			Directory.CreateDirectory(Path.Combine(dir, "empty"));
			Directory.CreateDirectory(Path.Combine(dir, "full", "sub"));
			File.WriteAllText(Path.Combine(dir, "full", "sub", "f.txt"), "x");
			using (MainForm form = ShowForm(dir, false, false))
			{
				Button run = (Button)form.Controls["B_実行"];
				// Clicking run removes every subfolder, whether empty or holding nested files, but
				// leaves the chosen folder itself in place.
				run.PerformClick();
				Assert.Empty(Directory.GetDirectories(dir));

				// An empty or missing folder has nothing to clear and throws nothing.
				form.Controls["TB_フォルダ"].Text = "";
				run.PerformClick();
				form.Controls["TB_フォルダ"].Text = Path.Combine(dir, "missing");
				run.PerformClick();
			}
			Assert.True(Directory.Exists(dir));
		}

		[Fact]
		public void SettingsAreShownAndSavedOnClose()
		{
			MainForm form = ShowForm("/cache/a", false, true);
			TextBox folder = (TextBox)form.Controls["TB_フォルダ"];
			CheckBox autoStart = (CheckBox)form.Controls["CB_起動時自動実行"];
			CheckBox autoEnd = (CheckBox)form.Controls["CB_実行後自動終了"];
			// The settings written by ShowForm appear in the folder box and check boxes, and
			// closing the form writes the edited values back under Init.
			Assert.Equal("/cache/a", folder.Text);
			Assert.False(autoStart.Checked);
			Assert.True(autoEnd.Checked);

			folder.Text = "/cache/b";
			autoStart.Checked = true;
			autoEnd.Checked = false;
			form.Close();
			using (RegistryKey rk = CAppKey.SetRegistryKey("Init"))
			{
				Assert.Equal("/cache/b", rk.GetValue("SelectFolder"));
				Assert.True(CFunction.ObjectToBool(rk.GetValue("AutoStart")));
				Assert.False(CFunction.ObjectToBool(rk.GetValue("AutoEnd")));
			}
		}

		[Fact]
		public void AutoStartRunsAboutThirtySecondsAfterShown()
		{
			string dir = NewFolder();
			string sub = Path.Combine(dir, "empty");
			Directory.CreateDirectory(sub);
			Stopwatch watch = Stopwatch.StartNew();
			using (MainForm form = ShowForm(dir, true, false))
			{
				// Messages are pumped so the form's delayed auto start can fire. The loop stops
				// when the subfolder is gone or after 45 seconds, and the elapsed time must land
				// between 29 and 45 seconds.
				while (Directory.Exists(sub) && watch.Elapsed.TotalSeconds < 45)
				{
					Application.DoEvents();
					System.Threading.Thread.Sleep(50);
				}
			}
			Assert.False(Directory.Exists(sub));
			Assert.InRange(watch.Elapsed.TotalSeconds, 29, 45);
		}

		[Fact]
		public void ManualStandsBesideTheProgram()
		{
			// CodeBase is where the program was built, not xunit's shadow copy.
			string exeDir = Path.GetDirectoryName(new Uri(typeof(MainForm).Assembly.CodeBase).LocalPath);
			// The manual 取説.xps is expected in the build output beside the program.
			Assert.True(File.Exists(Path.Combine(exeDir, "取説.xps")));
		}
	}
}
