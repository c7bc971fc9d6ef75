/*
 * Drives the version-info form through its file button, answering the modal open dialog either
 * with a typed path or by closing it, and then reads the form's text box. The first test picks a
 * copy of the program and expects its company, description, version and original name, followed by
 * the chosen path. The second test picks the program and then an empty temp file, expects blank
 * values, and then cancels to show the text stays as it was.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ListFileVersionInfo;
using Xunit;

namespace Tests
{
	public class ListFileVersionInfoTests
	{
		/// <summary>
		/// A null file closes the dialog without a choice, which is how the tests cancel; otherwise
		/// the path is typed into the dialog's focused control and its "Open" button is clicked.
		/// </summary>
		private static void Choose(FrmMain form, string file)
		{
			Modal.Handle(form, ((Button)form.Controls["btnSelectFile"]).PerformClick, dialog =>
			{
				if (file == null)
				{
					dialog.Close();
					return;
				}
				dialog.ActiveControl.Text = file;
				dialog.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
			});
		}

		/// <summary>
		/// A copy of the program in the temp folder: Mono's file dialog starts in the last folder
		/// chosen and, once that folder is gone, shows an error box that no test closes.
		/// </summary>
		private static string CopyOfProgram()
		{
			string file = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".exe");
			File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ListFileVersionInfo.exe"), file);
			return file;
		}

		[Fact]
		public void ShowsTheVersionInfoOfTheChosenFile()
		{
			using (FrmMain form = new FrmMain())
			{
				form.Show();
				string file = CopyOfProgram();
				Choose(form, file);
				string nl = Environment.NewLine;
				// Only the start is compared, because the ToString() output goes on past "File:";
				// the path in it is checked next.
				Assert.StartsWith("Firma: ListFileVersionInfo" + nl + "Beschreibung: ListFileVersionInfo" + nl + "Version: 1.0.0.0" + nl
					+ "Originaler Name: ListFileVersionInfo.exe" + nl + "ToString(): File:", form.Controls["tbFileVersionInfo"].Text);
				Assert.Contains(file, form.Controls["tbFileVersionInfo"].Text);
				File.Delete(file);
			}
		}

		[Fact]
		public void FileWithoutVersionDataShowsEmptyValuesAndCancelKeepsThem()
		{
			using (FrmMain form = new FrmMain())
			{
				form.Show();
				string program = CopyOfProgram();
				string file = Path.GetTempFileName();
				// Picking the program first fills the box with real values, so blank values
				// afterwards can only come from the temp file.
				Choose(form, program);
				Choose(form, file);
				string nl = Environment.NewLine;
				string shown = "Firma: " + nl + "Beschreibung: " + nl + "Version: " + nl + "Originaler Name: " + nl + "ToString(): File:";
				Assert.StartsWith(shown, form.Controls["tbFileVersionInfo"].Text);
				Choose(form, null);
				Assert.StartsWith(shown, form.Controls["tbFileVersionInfo"].Text);
				File.Delete(program);
				File.Delete(file);
			}
		}
	}
}
