using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using System.ServiceProcess;

namespace ListServices
{
	/// <summary>
	/// Summary description for Form1.
	/// </summary>
	public class Form1 : System.Windows.Forms.Form
	{
		private System.Windows.Forms.ListView lvServices;
		private System.Windows.Forms.ColumnHeader chName;
		private System.Windows.Forms.ColumnHeader chStatus;
		private System.Windows.Forms.ColumnHeader chDisplayName;
		private System.Windows.Forms.ColumnHeader chDependings;
		
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.Container components = null;

		public Form1()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if(components != null)
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			lvServices = new System.Windows.Forms.ListView();
			chDisplayName = new System.Windows.Forms.ColumnHeader();
			chName = new System.Windows.Forms.ColumnHeader();
			chStatus = new System.Windows.Forms.ColumnHeader();
			chDependings = new System.Windows.Forms.ColumnHeader();
			SuspendLayout();
			// 
			// lvServices
			// 
			lvServices.CheckBoxes = true;
			lvServices.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
																					chDisplayName,
																					chName,
																					chStatus,
																					chDependings});
			lvServices.Dock = System.Windows.Forms.DockStyle.Fill;
			lvServices.FullRowSelect = true;
			lvServices.GridLines = true;
			lvServices.Location = new System.Drawing.Point(0, 0);
			lvServices.Name = "lvServices";
			lvServices.Size = new System.Drawing.Size(696, 446);
			lvServices.TabIndex = 0;
			lvServices.View = System.Windows.Forms.View.Details;
			lvServices.ItemCheck += new System.Windows.Forms.ItemCheckEventHandler(this.lvServices_ItemCheck);
			// 
			// chDisplayName
			// 
			chDisplayName.Text = "Anzeigename";
			chDisplayName.Width = 250;
			// 
			// chName
			// 
			chName.Text = "Name";
			chName.Width = 200;
			// 
			// chStatus
			// 
			chStatus.Text = "Status";
			// 
			// chDependings
			// 
			chDependings.Text = "Abhängigkeiten";
			chDependings.Width = 180;
			// 
			// Form1
			// 
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(696, 446);
			Controls.Add(lvServices);
			Name = "Form1";
			Text = "Liste der laufenden Dienste";
			Load += new System.EventHandler(this.Form1_Load);
			ResumeLayout(false);
		}
		#endregion

		/// <summary>
		/// The main entry point for the application.
		/// </summary>
		[STAThread]
		static void Main() 
		{
			Application.Run(new Form1());
		}

		private void Form1_Load(object sender, System.EventArgs e)
		{
			loadServices();
		}
		/// <summary>
		/// True while the list is being filled, so that setting Checked there does not start or
		/// stop a service through ItemCheck.
		/// </summary>
		private bool onLoad = true;
		/// <summary>
		/// How long a start or stop may take before the form gives up waiting.
		/// </summary>
		private static readonly TimeSpan statusTimeout = TimeSpan.FromSeconds(30);
		private void loadServices()
		{
			onLoad = true;
			this.lvServices.Items.Clear();
			ServiceController[] services = ServiceController.GetServices();
			foreach (ServiceController sc in services)
			{
				ListViewItem lvi = this.lvServices.Items.Add(sc.DisplayName);
				lvi.SubItems.Add(sc.ServiceName);
				lvi.SubItems.Add(sc.Status.ToString());
				lvi.Checked = sc.Status == ServiceControllerStatus.Running;

				ServiceController[] deps = sc.DependentServices;
				// Stays empty for a service without dependents; otherwise every name ends with a
				// semicolon.
				string dependentNames = "";
				foreach(ServiceController ssc in deps)
					dependentNames += ssc.ServiceName + ";";
				lvi.SubItems.Add(dependentNames);
			}
			onLoad = false;
		}

		private void lvServices_ItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
		{
			if (!onLoad)
			{
				// Column 1 holds ServiceName, following the column order set in
				// InitializeComponent.
				ServiceController sc = new ServiceController(this.lvServices.Items[e.Index].SubItems[1].Text);
				try
				{
					if (e.NewValue == CheckState.Checked)
					{
						sc.Start();
						// The form stays blocked until the service reports Running, at most for the
						// timeout.
						sc.WaitForStatus(ServiceControllerStatus.Running, statusTimeout);
					}
					else
					{
						if (sc.CanStop)
						{
							sc.Stop();
							sc.WaitForStatus(ServiceControllerStatus.Stopped, statusTimeout);
						}
					}
				}
				catch (InvalidOperationException ex)
				{
					MessageBox.Show("Fehler beim Starten oder Beenden von " + sc.ServiceName + ": " + ex.Message);
				}
				catch (System.ServiceProcess.TimeoutException)
				{
					MessageBox.Show("Der Dienst " + sc.ServiceName + " hat seinen neuen Status nicht innerhalb von " + statusTimeout.TotalSeconds + " Sekunden erreicht.");
				}
				finally
				{
					sc.Close();
				}
				// Rebuilds the list so status, checkboxes and dependents show the state after the
				// change; only once the item's check has changed, as the list must not be cleared
				// under it.
				this.BeginInvoke(new MethodInvoker(loadServices));
			}
		}
	}
}
