// Stand-in for the Windows service manager, which this machine lacks: only what ListServices
// calls. Its services live in memory for the life of the process, read from the file that
// LISTSERVICES_FILE names, else from services.txt beside this assembly. One service a line:
// name;display name;Running or Stopped;true or false (can be stopped);dependents, comma-separated.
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

		public void Start()
		{
			fields[2] = ServiceControllerStatus.Running.ToString();
		}

		public void Stop()
		{
			fields[2] = ServiceControllerStatus.Stopped.ToString();
		}

		public void WaitForStatus(ServiceControllerStatus desiredStatus)
		{
			while (Status != desiredStatus)
				Thread.Sleep(100);
		}
	}
}
