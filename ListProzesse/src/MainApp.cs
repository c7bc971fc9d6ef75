/*
 * Prints each running process with ID 10 or more: its name, executable path, whole CPU minutes and
 * loaded module paths, then waits for Enter.
 */
using System;
using System.Diagnostics;

namespace ListProzesse
{
	class MainApp
	{
		[STAThread]
		static void Main(string[] args)
		{
			MainApp ma = new MainApp();
			ma.ListProcesses();
			Console.ReadLine();
		}

		void ListProcesses()
		{
			Process[] prozessListe = Process.GetProcesses();

			foreach( Process thisPrc in prozessListe)
			{
				// Skipped processes produce no output, not even the separator line.
				if(thisPrc.Id < 10) 
				{
					continue;
				}
				// If any step throws, lines already printed stay and the error message follows.
				try
				{
					Console.WriteLine(thisPrc.ProcessName);
					Console.WriteLine(thisPrc.MainModule.FileName);
					// The cast truncates, so 2.9 minutes prints 2.
					Console.WriteLine(((int)thisPrc.TotalProcessorTime.TotalMinutes).ToString());
					ProcessModuleCollection procMods = thisPrc.Modules;
				   
					foreach(ProcessModule pMod in procMods)
					   Console.WriteLine("  >" + pMod.FileName);
				}
				catch (Exception)
				{
					Console.WriteLine("Prozess: " + thisPrc.ProcessName + " macht Schwierigkeiten.");
				}
				Console.WriteLine("************************************");
			}
		}
	}
}
