using System;
using System.Collections.Concurrent;
using System.Diagnostics;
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
		readonly BlockingCollection<string> lines = new BlockingCollection<string>();

		public StandIn(params string[] args)
		{
			process = Process.Start(new ProcessStartInfo("mono", "ScaleStandIn.exe " + string.Join(" ", args))
			{
				WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
				UseShellExecute = false,
				RedirectStandardOutput = true,
				StandardOutputEncoding = Encoding.UTF8
			});
			process.OutputDataReceived += (sender, e) => { if (e.Data != null) lines.Add(e.Data); };
			process.BeginOutputReadLine();
			Next(); // its first line says it is ready
		}

		public string Next()
		{
			string line;
			Assert.True(lines.TryTake(out line, 10000), "the stand-in said nothing");
			return line;
		}

		public void Dispose()
		{
			process.Kill();
			process.WaitForExit();
		}
	}
}
