using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Hands the modal dialog that a click opens to a callback, from a timer that ticks inside
	/// the dialog's message loop.
	/// </summary>
	static class Modal
	{
		public static void Handle(Form main, Action click, Action<Form> onDialog)
		{
			using (Timer timer = new Timer())
			{
				timer.Interval = 200;
				timer.Tick += (sender, e) =>
				{
					Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f != main && f.Modal);
					if (dialog != null)
					{
						timer.Stop();
						onDialog(dialog);
					}
				};
				timer.Start();
				click();
			}
		}

		public static string MessageText(Form main, Action click)
		{
			string text = null;
			Handle(main, click, box =>
			{
				text = (string)box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box);
				box.Close();
			});
			return text;
		}
	}
}
