/*
 * Lets the user pick a file, usually an .exe or .dll, and writes its version resource fields and
 * the full FileVersionInfo text into a multiline text box below the button.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace ListFileVersionInfo
{
	public class FrmMain : Form
	{
		private Button btnSelectFile;
		private TextBox tbFileVersionInfo;
		private OpenFileDialog opndlgFile;
		private Container components = null;

		public FrmMain()
		{
			InitializeComponent();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.btnSelectFile = new Button();
			this.tbFileVersionInfo = new TextBox();
			this.opndlgFile = new OpenFileDialog();
			this.SuspendLayout();
			// 
			// btnSelectFile
			// 
			this.btnSelectFile.Dock = DockStyle.Top;
			this.btnSelectFile.Location = new Point(0, 0);
			this.btnSelectFile.Name = "btnSelectFile";
			this.btnSelectFile.Size = new Size(292, 23);
			this.btnSelectFile.TabIndex = 0;
			this.btnSelectFile.Text = "Datei auswählen";
			this.btnSelectFile.Click += new EventHandler(this.btnSelectFile_Click);
			// 
			// tbFileVersionInfo
			// 
			this.tbFileVersionInfo.AcceptsReturn = true;
			this.tbFileVersionInfo.Dock = DockStyle.Fill;
			this.tbFileVersionInfo.Location = new Point(0, 23);
			this.tbFileVersionInfo.Multiline = true;
			this.tbFileVersionInfo.Name = "tbFileVersionInfo";
			this.tbFileVersionInfo.Size = new Size(292, 243);
			this.tbFileVersionInfo.TabIndex = 1;
			this.tbFileVersionInfo.Text = "";
			// 
			// opndlgFile
			// 
			this.opndlgFile.Filter = "Anwendungen und Dll's|*.exe;*.dll|Alle Dateien|*.*";
			// 
			// FrmMain
			// 
			this.AutoScaleBaseSize = new Size(5, 13);
			this.ClientSize = new Size(292, 266);
			this.Controls.Add(this.tbFileVersionInfo);
			this.Controls.Add(this.btnSelectFile);
			this.Name = "FrmMain";
			this.Text = "Datei-Versionsinfo anzeigen";
			this.ResumeLayout(false);

		}

		/// <summary>
		/// Windows Forms and the file dialog require a single-threaded apartment.
		/// </summary>
		[STAThread]
		static void Main()
		{
			Application.Run(new FrmMain());
		}

		private void btnSelectFile_Click(object sender, EventArgs e)
		{
			// Cancelling the dialog leaves the previous output untouched.
			if (opndlgFile.ShowDialog() == DialogResult.OK)
			{
				// Clearing first keeps output from earlier files out, since the lines below are
				// appended.
				this.tbFileVersionInfo.Text = "";
				FileVersionInfo vInfo = FileVersionInfo.GetVersionInfo(opndlgFile.FileName);
				this.tbFileVersionInfo.AppendText("Firma: " + vInfo.CompanyName + Environment.NewLine);
				this.tbFileVersionInfo.AppendText("Beschreibung: " + vInfo.FileDescription + Environment.NewLine);
				this.tbFileVersionInfo.AppendText("Version: " + vInfo.FileVersion + Environment.NewLine);
				this.tbFileVersionInfo.AppendText("Originaler Name: " + vInfo.OriginalFilename + Environment.NewLine);
				this.tbFileVersionInfo.AppendText("ToString(): " + vInfo.ToString());
			}
		}
	}
}
