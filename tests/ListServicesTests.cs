/*
 * Writes a five-service file, points LISTSERVICES_FILE at it and checks the rows the form lists.
 * It then ticks and unticks rows to start and stop services, including a disabled service and one
 * that stops again at once.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ListServices;
using Xunit;

namespace Tests
{
	public class ListServicesTests
	{
		/// <summary>
		/// Each row becomes its subitem texts joined by "|" plus its check state, for example
		/// "Basisdienst|Basis|Running|Spooler;Web;|True", with the display name first.
		/// </summary>
		private static string[] Rows(ListView list)
		{
			return list.Items.Cast<ListViewItem>()
				.Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text)) + "|" + i.Checked).ToArray();
		}

		/// <summary>
		/// DoEvents lets the form handle the check change before the row is read back.
		/// </summary>
		private static void Tick(ListView list, int index, bool check)
		{
			list.Items[index].Checked = check;
			Application.DoEvents();
		}

		[Fact]
		public void ListsServicesAndStartsOrStopsThemByTheirBoxes()
		{
			string file = Path.GetTempFileName();
			File.WriteAllLines(file, new[] { "Basis;Basisdienst;Running;false;Spooler,Web", "Spooler;Druckwarteschlange;Stopped;true;", "Web;Webserver;Running;true;", "Fax;Fax;Stopped;true;;Disabled", "Kaputt;Kaputter Dienst;Stopped;true;;Fails" });
			// The service list is read once and then kept for the whole process, so this must be
			// set before the form first asks for services.
			Environment.SetEnvironmentVariable("LISTSERVICES_FILE", file);
			using (Form1 form = new Form1())
			{
				form.Show();
				ListView list = (ListView)form.Controls["lvServices"];
				Assert.Equal(new[] { "Basisdienst|Basis|Running|Spooler;Web;|True", "Druckwarteschlange|Spooler|Stopped||False", "Webserver|Web|Running||True", "Fax|Fax|Stopped||False", "Kaputter Dienst|Kaputt|Stopped||False" }, Rows(list));
				Tick(list, 1, true);
				Assert.Equal("Druckwarteschlange|Spooler|Running||True", Rows(list)[1]);
				Tick(list, 2, false);
				Assert.Equal("Webserver|Web|Stopped||False", Rows(list)[2]);
				// Basis is listed as not stoppable, so unticking it leaves it Running and ticked.
				Tick(list, 0, false);
				Assert.Equal("Basisdienst|Basis|Running|Spooler;Web;|True", Rows(list)[0]);
				// A service that can't be started, or stops again at once, is reported and stays unticked.
				Assert.Equal("Fehler beim Starten oder Beenden von Fax: Der Dienst Fax ist deaktiviert und kann nicht gestartet werden.", Modal.MessageText(form, () => Tick(list, 3, true)));
				Assert.Equal("Fax|Fax|Stopped||False", Rows(list)[3]);
				// Kaputt is marked Fails, so Start leaves it Stopped, and the form reports that
				// the new status was not reached.
				Assert.Equal("Der Dienst Kaputt hat seinen neuen Status nicht innerhalb von 30 Sekunden erreicht.", Modal.MessageText(form, () => Tick(list, 4, true)));
				Assert.Equal("Kaputter Dienst|Kaputt|Stopped||False", Rows(list)[4]);
			}
			File.Delete(file);
		}
	}
}
