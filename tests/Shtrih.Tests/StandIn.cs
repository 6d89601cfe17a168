using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Text;
using Xunit;

namespace Shtrih.Tests
{
	/// <summary>
	/// Runs stubs/ScaleStandIn with mono, as the README does, and hands on its lines one by one.
	/// </summary>
	public class StandIn : IDisposable
	{
		readonly Process process;
		readonly bool endsWithInput;
		readonly BlockingCollection<string> lines = new BlockingCollection<string>();

		public StandIn(params string[] args)
		{
			endsWithInput = args[0] == "weigh";
			process = Process.Start(new ProcessStartInfo("mono", "ScaleStandIn.exe " + string.Join(" ", args))
			{
				WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
				UseShellExecute = false,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				StandardOutputEncoding = Encoding.UTF8
			});
			process.OutputDataReceived += (sender, e) => { if (e.Data != null) lines.Add(e.Data); };
			process.BeginOutputReadLine();
			Next(); // its first line says it is ready
		}

		public TextWriter Input { get { return process.StandardInput; } }

		public string Next()
		{
			string line;
			Assert.True(lines.TryTake(out line, 10000), "the stand-in said nothing");
			return line;
		}

		public void Dispose()
		{
			// The weighing stand-in ends, and ends socat, when its input ends; the label one is killed.
			process.StandardInput.Close();
			if (!process.WaitForExit(endsWithInput ? 10000 : 0))
				process.Kill();
		}
	}
}
