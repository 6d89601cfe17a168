// The host's part, in short: creates a driver as the shop system does, sets its parameters,
// opens it and hands it its work.
using System;
using System.Data;
using System.Linq;
using System.Text;
using QuaneRen.Devices;
using QuaneRen.Devices.Scales.Shtrih;
using QuaneRen.Devices.Scales.Shtrih.V1_3;
using QuaneRen.Globals.Parameters;

namespace ScaleHost
{
	static class Program
	{
		static int Main(string[] args)
		{
			Console.OutputEncoding = new UTF8Encoding(false);
			try
			{
				// A non-numeric port or tty number throws FormatException, which the catch below
				// turns into exit code 1. Exit code 0 means the work ran, 1 means an exception and
				// 2 means usage.
				if ((args.Length >= 3) && (args[0] == "label"))
					return Label(int.Parse(args[1]), args[2], args.Skip(3).ToArray());
				if ((args.Length >= 2) && (args[0] == "weigh"))
					return Weigh(int.Parse(args[1]), args.Skip(2));
			}
			catch (Exception ex)
			{
				Console.WriteLine(ex.Message);
				return 1;
			}
			Console.Error.WriteLine("usage: ScaleHost.exe label <udp-port> <file.xml> [clear-all|clear-reports] [key=value ...]");
			Console.Error.WriteLine("       ScaleHost.exe weigh <tty-number> [key=value ...]");
			return 2;
		}

		/// <summary>
		/// Writes every row of every table in the file, table by table in the order ReadXml gives
		/// them, and only then runs the clears. The tests choose the directory by the row's table
		/// name (SCALEART, SCALEFASTKEYS, SCALEETXT), so the XML's table names must match those
		/// directories.
		/// </summary>
		static int Label(int udpPort, string file, string[] rest)
		{
			ILabelPrintScale scale = new ShtrihScale13();
			Setup(scale, rest.Where(a => a.Contains('=')));
			// The driver accepts only LAN ports, and the UDP scale is reached on loopback at the
			// given port.
			scale.Open(new Port(PortType.LAN, udpPort, "127.0.0.1"));
			DataSet dataSet = new DataSet();
			dataSet.ReadXml(file);
			foreach (DataTable table in dataSet.Tables)
				foreach (DataRow row in table.Rows)
					scale.WriteDir(row);
			if (rest.Contains("clear-all"))
				scale.ClearAllDirs();
			if (rest.Contains("clear-reports"))
				scale.ClearReports();
			scale.Close();
			return 0;
		}

		/// <summary>
		/// The event handler is attached before Open, so readings raised as soon as the port opens
		/// are printed too.
		/// </summary>
		static int Weigh(int tty, System.Collections.Generic.IEnumerable<string> settings)
		{
			IScaleInput scale = new ShtrihScaleInput();
			Setup(scale, settings);
			scale.WeightInputed += (sender, e) => Console.WriteLine("{0} g", e.Weight.Value);
			scale.Open(new Port(PortType.Tty, tty));
			// Blocks the main thread until an empty line or the end of input; the readings arrive
			// through WeightInputed meanwhile.
			for (string line = Console.ReadLine(); !string.IsNullOrEmpty(line); line = Console.ReadLine()) { }
			scale.Close();
			Console.WriteLine("closed");
			return 0;
		}

		/// <summary>
		/// Prints the friendly name and each parameter, then applies each key=value, the value
		/// taken as the kind (number or text) the driver reports for that key.
		/// </summary>
		static void Setup(IDevice device, System.Collections.Generic.IEnumerable<string> settings)
		{
			Console.WriteLine(device.DeviceFriendlyName);
			Parameter[] parameters = device.Parameters;
			foreach (Parameter p in parameters)
				Console.WriteLine("  {0}: {1} = {2}", p.Key, p.Description, p.StringValue ?? p.IntValue.ToString());
			device.Parameters = settings.Select(setting =>
			{
				// With a limit of 2 parts, only the first '=' splits: "3=a=b" gives key 3 and
				// value "a=b".
				string[] pair = setting.Split(new[] { '=' }, 2);
				// A key the driver does not report makes First throw InvalidOperationException,
				// which Main prints before returning 1.
				Parameter p = parameters.First(q => q.Key == int.Parse(pair[0]));
				// The driver's current kind decides the parse. For example, if key 3 reports
				// StringValue "0030", then "3=1357" becomes a string parameter; a key with a null
				// StringValue has "5" parsed to the integer 5. Only the keys given on the command
				// line are handed back.
				return p.StringValue == null
					? new Parameter(p.Key, int.Parse(pair[1]), new int[0], p.Description)
					: new Parameter(p.Key, pair[1], new string[0], p.Description);
			}).ToArray();
		}
	}
}
