using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using QuaneRen.Devices;
using QuaneRen.Devices.Scales.Shtrih;
using QuaneRen.Globals;
using QuaneRen.Globals.Parameters;
using Xunit;

namespace Shtrih.Tests
{
	// ShtrihScaleInput as the host drives it, against the stand-in weighing scale on /dev/ttyUSB57.
	public class WeighingScaleTests : IClassFixture<WeighingScaleTests.Scale>, IDisposable
	{
		public class Scale : StandIn
		{
			public Scale() : base("weigh", "57", "1500") { }
		}

		// The driver's parameter keys, as its Parameters reports them.
		const int Baudrate = 1, Databits = 2, FlowControl = 3, Parity = 4, StopBits = 5;

		readonly StandIn standIn;
		readonly IScaleInput scale = new ShtrihScaleInput();
		readonly BlockingCollection<Quantity> weights = new BlockingCollection<Quantity>();

		public WeighingScaleTests(Scale standIn)
		{
			this.standIn = standIn;
			// The handler is attached before any Open, so the very first reading is caught.
			scale.WeightInputed += (sender, e) => weights.Add(e.Weight);
		}

		public void Dispose()
		{
			if (scale.IsOpened)
				scale.Close();
		}

		/// <summary>
		/// Puts grams on the stand-in and gives what the driver raised from then on: once two
		/// answers of the new weight are out, the older ones are behind it, and two answers more
		/// have reached it.
		/// </summary>
		Quantity[] Raised(int grams)
		{
			standIn.Input.WriteLine(grams);
			standIn.Input.Flush();
			Answers(grams);
			Quantity weight;
			// Any event still queued may carry the old weight, so all of them are dropped.
			while (weights.TryTake(out weight)) { }
			Answers(grams);
			// This is a snapshot: events raised after it are not included.
			return weights.ToArray();
		}

		void Answers(int grams)
		{
			for (int answers = 0; answers < 2; )
				if (standIn.Next() == "answered: " + grams + " g")
					answers++;
		}

		/// <summary>
		/// The overload picks IntValue or StringValue, and the driver reads that kind for the given
		/// key.
		/// </summary>
		static Parameter Setting(int key, int value)
		{
			return new Parameter(key, value, new int[0], "");
		}

		static Parameter Setting(int key, string value)
		{
			return new Parameter(key, value, new string[0], "");
		}

		[Fact]
		public void IdentityAndPorts()
		{
			Assert.Equal("Штрих-сканер в режиме взвешивания.", scale.DeviceFriendlyName);
			Assert.Equal("E3E19574-DB5E-4ef3-B59D-3679099B5BE6", scale.DeviceName);
			Assert.Equal(PortType.Com, scale.DefaultPort.Type);
			Assert.Equal(0, scale.DefaultPort.Number);
			Assert.Equal(new[] { PortType.Com, PortType.Tty }, scale.PortTypes);
			Assert.True(scale.IsPortSupported(PortType.Tty));
			Assert.False(scale.IsPortSupported(PortType.LAN));
		}

		[Fact]
		public void SettingsReachThePortAndAreReported()
		{
			// Reported in the order baud, data bits, flow control, stop bits, parity. Stop bits
			// come before parity here, which is not the order of the key constants.
			Assert.Equal(new object[] { 9600, 8, "None", "One", "None" }, scale.GetDefaultParameters(PortType.Com).Select(p => p.StringValue ?? (object)p.IntValue));
			Assert.Equal("Скорость обмена: бит в секунду.", scale.Parameters[0].Description);
			scale.Parameters = new[] { Setting(Baudrate, 19200), Setting(Databits, 7), Setting(FlowControl, "rts"), Setting(Parity, "Even"), Setting(StopBits, "Two") };
			// The flow-control name is parsed regardless of case: "rts" is reported as Rts.
			Assert.Equal(new object[] { 19200, 7, "Rts", "Two", "Even" }, scale.GetParameters(PortType.Tty).Select(p => p.StringValue ?? (object)p.IntValue));

			scale.Open(new Port(PortType.Tty, 57));
			Process stty = Process.Start(new ProcessStartInfo("stty", "-F /dev/ttyUSB57 -a") { UseShellExecute = false, RedirectStandardOutput = true });
			// stty prints entries such as "speed 19200 baud;", so splitting on spaces, ';' and
			// newlines leaves each mode as its own token. crtscts is RTS/CTS flow control, and
			// cstopb is two stop bits.
			string[] modes = stty.StandardOutput.ReadToEnd().Split(' ', ';', '\n');
			Assert.Contains("19200", modes);
			Assert.Contains("crtscts", modes);
			Assert.Contains("cstopb", modes);
		}

		[Fact]
		public void AnEnumNameThatDoesNotParseThrowsWithTheEarlierOnesApplied()
		{
			// Settings are applied in order. Baud 4800 and parity Odd are applied before "Dtr",
			// which is not a FlowControl name, throws. Flow control stays None and stop bits stay
			// One, as the assertion below shows.
			Assert.Throws<ArgumentException>(() => scale.Parameters = new[] { Setting(Baudrate, 4800), Setting(Parity, "Odd"), Setting(FlowControl, "Dtr"), Setting(StopBits, "Two") });
			Assert.Equal(new object[] { 4800, 8, "None", "One", "Odd" }, scale.Parameters.Select(p => p.StringValue ?? (object)p.IntValue));
		}

		[Fact]
		public void LanPortIsRefusedAndStartsNothing()
		{
			Assert.Equal("Wrong port type for Shtrih scale.", Assert.Throws<DeviceException>(() => scale.Open(new Port(PortType.LAN, 57, "127.0.0.1"))).Message);
			Assert.False(scale.IsOpened);
			// The 500 ms wait shows that a refused Open starts no polling.
			Thread.Sleep(500);
			Assert.Empty(weights);
		}

		[Fact]
		public void WeightArrivesInGramsAndAnEmptyScaleRaisesNone()
		{
			// Each poll waits for its own answer, so a scale that answers makes the driver log nothing.
			TextWriter error = Console.Error;
			StringWriter log = new StringWriter();
			// The log is synchronized because the driver may write to it from another thread.
			// Log.Write puts the sender's type name first, so the check below catches any line the
			// driver logs.
			Console.SetError(TextWriter.Synchronized(log));
			try
			{
				scale.Open(new Port(PortType.Tty, 57));
				Quantity[] raised = Raised(1500);
				Assert.NotEmpty(raised);
				Assert.All(raised, weight => Assert.Equal(1500m, weight.Value));
				Assert.All(raised, weight => Assert.Equal(Quantity.QuantityTypes.Gram, weight.Type));
				// A 0 g reading raises no event at all.
				Assert.Empty(Raised(0));
			}
			finally
			{
				Console.SetError(error);
			}
			// The log is checked only after standard error is restored.
			Assert.DoesNotContain("ShtrihScaleInput", log.ToString());
		}

		[Fact]
		public void OpenPollsTillClose()
		{
			scale.Open(new Port(PortType.Tty, 57));
			Assert.True(scale.IsOpened);
			Assert.NotEmpty(Raised(250));
			scale.Close();
			Assert.False(scale.IsOpened);
			Quantity weight;
			// Events from before Close are drained, and then 500 ms with no new events shows that
			// polling has stopped.
			while (weights.TryTake(out weight)) { }
			Thread.Sleep(500);
			Assert.Empty(weights);
		}
	}
}
