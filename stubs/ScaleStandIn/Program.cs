// Stand-in for the two Shtrih scales (not a real device): the label-printing scale on UDP
// (protocol 1.3) and, on a serial line, the weighing scale (protocol 1.2).
using System;
using System.Text;

namespace ScaleStandIn
{
	static class Program
	{
		static int Main(string[] args)
		{
			Console.OutputEncoding = new UTF8Encoding(false);
			if ((args.Length > 0) && (args[0] == "label"))
			{
				new LabelScale(
					args.Length > 1 ? int.Parse(args[1]) : 1111,
					args.Length > 2 ? args[2] : "0030",
					args.Length > 3 ? byte.Parse(args[3]) : (byte)4).Run();
				return 0;
			}
			if ((args.Length == 3) && (args[0] == "weigh"))
			{
				new WeighingScale(int.Parse(args[1]), int.Parse(args[2])).Run();
				return 0;
			}
			Console.Error.WriteLine("usage: ScaleStandIn.exe label [udp-port] [password] [extended-text-lines]");
			Console.Error.WriteLine("       ScaleStandIn.exe weigh <tty-number> <grams>");
			return 2;
		}
	}
}
