// Stand-in for the Windows service manager, which this machine lacks: only what ListServices
// calls. Its services live in memory for the life of the process, read from the file that
// LISTSERVICES_FILE names, else from services.txt beside this assembly. One service a line:
// name;display name;Running or Stopped;true or false (can be stopped);dependents, comma-separated;
// and, optionally, Disabled (Start fails) or Fails (starts, then stops again at once).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;

namespace System.ServiceProcess
{
	public enum ServiceControllerStatus
	{
		Stopped = 1,
		Running = 4
	}

	public class ServiceController
	{
		private static Dictionary<string, string[]> services;
		private readonly string[] fields;

		public ServiceController(string name)
		{
			fields = Services()[name];
		}

		private static Dictionary<string, string[]> Services()
		{
			if (services == null)
			{
				string file = Environment.GetEnvironmentVariable("LISTSERVICES_FILE")
					?? Path.Combine(Path.GetDirectoryName(typeof(ServiceController).Assembly.Location), "services.txt");
				services = File.ReadAllLines(file).Where(l => l.Trim() != "").Select(l => l.Split(';')).ToDictionary(f => f[0]);
			}
			return services;
		}

		public static ServiceController[] GetServices()
		{
			return Services().Keys.Select(name => new ServiceController(name)).ToArray();
		}

		public string ServiceName => fields[0];

		public string DisplayName => fields[1];

		public ServiceControllerStatus Status => (ServiceControllerStatus)Enum.Parse(typeof(ServiceControllerStatus), fields[2]);

		public bool CanStop => bool.Parse(fields[3]);

		public ServiceController[] DependentServices =>
			fields[4].Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries).Select(name => new ServiceController(name)).ToArray();

		private string StartMode => fields.Length > 5 ? fields[5] : "";

		public void Start()
		{
			if (StartMode == "Disabled")
				throw new InvalidOperationException("Der Dienst " + ServiceName + " ist deaktiviert und kann nicht gestartet werden.");
			fields[2] = (StartMode == "Fails" ? ServiceControllerStatus.Stopped : ServiceControllerStatus.Running).ToString();
		}

		public void Stop()
		{
			fields[2] = ServiceControllerStatus.Stopped.ToString();
		}

		public void WaitForStatus(ServiceControllerStatus desiredStatus, TimeSpan timeout)
		{
			DateTime end = DateTime.Now + timeout;
			while (Status != desiredStatus)
			{
				if (DateTime.Now >= end)
					throw new TimeoutException("Der Dienst " + ServiceName + " hat den Status " + desiredStatus + " nicht erreicht.");
				Thread.Sleep(100);
			}
		}

		// Holds no handle to free.
		public void Close()
		{
		}
	}

	public class TimeoutException : SystemException
	{
		public TimeoutException(string message) : base(message)
		{
		}
	}
}
