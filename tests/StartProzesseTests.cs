/*
 * Each test gets a fresh random work folder holding C:/Temp and a copy of /usr/bin/xcalc as
 * Calc.exe, made current before the form is shown. Dispose removes the folder and restores the old
 * current folder. Because the current folder is process-wide, these tests rely on test
 * parallelization being turned off for the assembly.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using StartProzesse;
using Xunit;

namespace Tests
{
	/// <summary>
	/// Runs in a work folder with the calculator's stand-in, Debian's xcalc copied as Calc.exe, and
	/// C:/Temp, as stubs/StartProzesse.sh lays it out.
	/// </summary>
	public class StartProzesseTests : IDisposable
	{
		private readonly string folder = Directory.GetCurrentDirectory();
		private readonly string work = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
		private readonly FrmMain form = new FrmMain();

		public StartProzesseTests()
		{
			// "C:" is an ordinary folder name here, inside the work folder.
			Directory.CreateDirectory(Path.Combine(work, "C:", "Temp"));
			File.Copy("/usr/bin/xcalc", Path.Combine(work, "Calc.exe"));
			Directory.SetCurrentDirectory(work);
			form.Show();
		}

		public void Dispose()
		{
			form.Dispose();
			Directory.SetCurrentDirectory(folder);
			Directory.Delete(work, true);
		}

		private void Click(string button)
		{
			((Button)form.Controls[button]).PerformClick();
		}

		[Fact]
		public void OpeningTheDocumentShowsTheError()
		{
			Assert.Equal(@"Fehler beim Öffnen von C:\Textdatei.txt", Modal.MessageText(form, () => Click("btnStart1")));
		}

		[Fact]
		public void StartedCalculatorIsAwaitedAndItsExitCodeShown()
		{
			// The background thread polls every 100 ms until a Calc process exists and then kills
			// it, so the form's wait ends and it shows the exit code.
			new Thread(() =>
			{
				Process[] calcs;
				while ((calcs = Process.GetProcessesByName("Calc")).Length == 0)
					Thread.Sleep(100);
				calcs[0].Kill();
			}) { IsBackground = true }.Start();
			Assert.Equal("ExitCode: 137", Modal.MessageText(form, () => Click("btnStart2")));
		}

		[Fact]
		public void RunningCalculatorsAreEnded()
		{
			// A calculator started here gives the button one to end; WaitForExit returns false if
			// it still runs after 5 seconds.
			Process calc = Process.Start("Calc.exe");
			Click("btnKillCalcApp");
			Assert.True(calc.WaitForExit(5000));
		}
	}
}
