/*
 * Shows a small window whose three buttons demonstrate process handling: opening a text file
 * through the program registered for it, starting the calculator with custom start settings and
 * waiting for it to end, and ending every process named Calc. Each click handler works on its own,
 * and the handlers share no state beyond the controls the designer code creates.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.Diagnostics;

namespace StartProzesse {
	/// <summary>
	/// Zusammenfassung für FrmMain.
	/// </summary>
	public class FrmMain : System.Windows.Forms.Form {
		private System.Windows.Forms.Button btnStart1;
		private System.Windows.Forms.Button btnStart2;
		private System.Windows.Forms.Button btnKillCalcApp;

		/// <summary>
		/// Erforderliche Designervariable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public FrmMain() {
			//
			// Erforderlich für die Windows Form-Designerunterstützung
			//
			InitializeComponent();
		}

		/// <summary>
		/// Die verwendeten Ressourcen bereinigen.
		/// </summary>
		protected override void Dispose(bool disposing) {
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Vom Windows Form-Designer generierter Code
		/// <summary>
		/// Erforderliche Methode für die Designerunterstützung.
		/// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
		/// </summary>
		private void InitializeComponent() {
			this.btnStart1 = new System.Windows.Forms.Button();
			this.btnStart2 = new System.Windows.Forms.Button();
			this.btnKillCalcApp = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// btnStart1
			// 
			this.btnStart1.Location = new System.Drawing.Point(16, 16);
			this.btnStart1.Name = "btnStart1";
			this.btnStart1.Size = new System.Drawing.Size(256, 23);
			this.btnStart1.TabIndex = 0;
			this.btnStart1.Text = "Start über Verknüpfung";
			this.btnStart1.Click += new System.EventHandler(this.btnStart1_Click);
			// 
			// btnStart2
			// 
			this.btnStart2.Location = new System.Drawing.Point(16, 48);
			this.btnStart2.Name = "btnStart2";
			this.btnStart2.Size = new System.Drawing.Size(256, 23);
			this.btnStart2.TabIndex = 1;
			this.btnStart2.Text = "Start über ProcessStartInfo";
			this.btnStart2.Click += new System.EventHandler(this.btnStart2_Click);
			// 
			// btnKillCalcApp
			// 
			this.btnKillCalcApp.Location = new System.Drawing.Point(16, 80);
			this.btnKillCalcApp.Name = "btnKillCalcApp";
			this.btnKillCalcApp.Size = new System.Drawing.Size(256, 23);
			this.btnKillCalcApp.TabIndex = 2;
			this.btnKillCalcApp.Text = "Taschenrechnerinstanzen beenden";
			this.btnKillCalcApp.Click += new System.EventHandler(this.btnKillCalcApp_Click);
			// 
			// FrmMain
			// 
			this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			this.ClientSize = new System.Drawing.Size(292, 118);
			this.Controls.Add(this.btnKillCalcApp);
			this.Controls.Add(this.btnStart2);
			this.Controls.Add(this.btnStart1);
			this.Name = "FrmMain";
			this.Text = "Prozesse starten";
			this.ResumeLayout(false);

		}
		#endregion

		/// <summary>
		/// Der Haupteinstiegspunkt für die Anwendung.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new FrmMain());
		}

		private void btnStart1_Click(object sender, System.EventArgs e) {
			string filename = @"C:\Textdatei.txt";
			try {
				// Because the path names a document, not a program, the shell chooses which
				// application opens it. A missing file or a missing file association throws, which
				// the catch below reports.
				System.Diagnostics.Process.Start(filename);
			}
			catch (Exception) {
				MessageBox.Show("Fehler beim Öffnen von " + filename);
			}
		}

		private void btnStart2_Click(object sender, System.EventArgs e) {
      ProcessStartInfo psi = new ProcessStartInfo();
      psi.FileName = "Calc.exe";
      psi.WorkingDirectory = @"C:\Temp";
      psi.WindowStyle = ProcessWindowStyle.Maximized;
      Process p = System.Diagnostics.Process.Start(psi);
      // This call blocks the UI thread, so the form stops responding until the calculator closes.
      p.WaitForExit();
      MessageBox.Show("ExitCode: " + p.ExitCode);
      p.Close();
    }

		private void btnKillCalcApp_Click(object sender, System.EventArgs e) {
      // The name is given without the ".exe" extension. If no such process is running, the array
      // is empty and the loop does nothing.
      Process[] pp = Process.GetProcessesByName("Calc");
      foreach (Process p in pp)
        p.Kill();
    }
	}
}
