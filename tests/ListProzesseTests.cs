/*
 * Runs the ListProzesse entry point with console output captured and a single newline as input. It
 * then checks that the test's own process is listed with its name, main module path, whole minutes
 * of processor time and an indented module line, and that the output ends with the star line.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Xunit;

namespace Tests
{
	public class ListProzesseTests
	{
		[Fact]
		public void ListsEachProcessWithItsModulesThenWaitsForEnter()
		{
			TextWriter console = Console.Out;
			StringWriter output = new StringWriter();
			StringReader input = new StringReader(Environment.NewLine);
			Console.SetOut(output);
			Console.SetIn(input);
			try
			{
				Assembly.Load("ListProzesse").EntryPoint.Invoke(null, new object[] { new string[0] });
			}
			finally
			{
				Console.SetOut(console);
			}
			Process self = Process.GetCurrentProcess();
			string nl = Environment.NewLine;
			Assert.Contains(self.ProcessName + nl + self.MainModule.FileName + nl
				+ (int)self.TotalProcessorTime.TotalMinutes + nl + "  >" + self.MainModule.FileName + nl, output.ToString());
			Assert.EndsWith(nl + "************************************" + nl, output.ToString());
			// Peek returning -1 shows the program read the newline, that is, it waited for Enter.
			Assert.Equal(-1, input.Peek());
		}
	}
}
