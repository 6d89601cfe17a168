using System;
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using QuaneRen.Devices;
using QuaneRen.Devices.Scales.Shtrih.V1_3;
using QuaneRen.Globals.Parameters;
using Xunit;

namespace Shtrih.Tests
{
	// ShtrihScale13 as the host drives it, against the stand-in label scale.
	public class LabelScaleTests : IClassFixture<LabelScaleTests.Scale>, IDisposable
	{
		public class Scale : StandIn
		{
			public Scale() : base("label", "21111", "1357", "3") { }
		}

		// The driver's parameter keys, as its Parameters reports them.
		const int Precision = 2, AdminPassword = 3;

		/// <summary>
		/// This is the class fixture, shared by all tests here, so its output queue carries over
		/// from one test to the next.
		/// </summary>
		readonly StandIn standIn;
		readonly ILabelPrintScale scale = new ShtrihScale13();

		public LabelScaleTests(Scale standIn)
		{
			this.standIn = standIn;
		}

		/// <summary>
		/// Close is called only on an opened driver, so tests that fail or never open leave nothing
		/// to close.
		/// </summary>
		public void Dispose()
		{
			if (scale.IsOpened)
				scale.Close();
		}

		void Open(int precision = 2)
		{
			scale.Parameters = new[] { new Parameter(Precision, precision, new[] { 2, 5 }, ""), new Parameter(AdminPassword, "1357", 4, 4, "") };
			scale.Open(new Port(PortType.LAN, 21111, "127.0.0.1"));
			Assert.Equal("extended-text lines asked: 3", standIn.Next());
		}

		/// <summary>
		/// Arguments come in name/value pairs. For example, Row("SCALEFASTKEYS", "KEYNUMBER", 3)
		/// gives a one-row table named SCALEFASTKEYS with KEYNUMBER 3, and that table name is the
		/// directory WriteDir chooses.
		/// </summary>
		static DataRow Row(string table, params object[] columnsAndValues)
		{
			DataTable dataTable = new DataTable(table);
			DataRow row = dataTable.NewRow();
			for (int i = 0; i < columnsAndValues.Length; i += 2)
			{
				dataTable.Columns.Add((string)columnsAndValues[i], typeof(object));
				row[(string)columnsAndValues[i]] = columnsAndValues[i + 1];
			}
			dataTable.Rows.Add(row);
			return row;
		}

		static DataRow Article(int delete, string name, object shortName, int tare, int type)
		{
			return Row("SCALEART", "ARTNUM", 7, "DELFLAG", delete, "ARTCODE", 1001, "ARTNAME", name, "ARTSNAME", shortName,
				"ARTPRICE", 45000, "SHELFLIFE", 10, "TAREWEIGHT", tare, "ETXTID", 2, "ARTTYPE", type);
		}

		[Fact]
		public void IdentityAndPorts()
		{
			Assert.Equal("Ш-ККТ 1.3.", scale.DeviceFriendlyName);
			Assert.Equal("0708FB54-0C7F-485f-A5FD-56FF5790E59B", scale.DeviceName);
			Assert.Equal(new[] { PortType.LAN }, scale.PortTypes);
			Assert.True(scale.IsPortSupported(PortType.LAN));
			Assert.False(scale.IsPortSupported(PortType.Com));
			Port port = scale.DefaultPort;
			Assert.Equal(PortType.LAN, port.Type);
			Assert.Equal(1111, port.Number);
			Assert.Equal("127.0.0.1", port.IPAddress);
		}

		[Fact]
		public void SettingsAndTheirDefaults()
		{
			// These are the defaults before anything is set: precision 2 and password 0030.
			Assert.Equal(2, scale.Parameters[0].IntValue);
			Assert.Equal("0030", scale.Parameters[1].StringValue);
			Assert.Equal("Доступность: килограммы, граммы.", scale.Parameters[0].Description);
			// After the set, GetParameters reflects the new values while GetDefaultParameters
			// still gives the defaults.
			scale.Parameters = new[] { new Parameter(Precision, 5, new[] { 2, 5 }, ""), new Parameter(AdminPassword, "1357", 4, 4, "") };
			Assert.Equal(5, scale.GetParameters(PortType.LAN)[0].IntValue);
			Assert.Equal("1357", scale.GetParameters(PortType.LAN)[1].StringValue);
			Assert.Equal(2, scale.GetDefaultParameters(PortType.LAN)[0].IntValue);
			Assert.Equal("0030", scale.GetDefaultParameters(PortType.LAN)[1].StringValue);
		}

		[Fact]
		public void NonLanPortIsRefused()
		{
			const string corrupt = "Wrong port type for Shtrih scale.";
			// xUnit's Assert.Throws matches the exact type, so it pins ScaleException for the
			// parameter calls here and a plain DeviceException for Open.
			Assert.Equal(corrupt, Assert.Throws<ScaleException>(() => scale.GetParameters(PortType.Com)).Message);
			Assert.Equal(corrupt, Assert.Throws<ScaleException>(() => scale.GetDefaultParameters(PortType.Tty)).Message);
			Assert.Equal(corrupt, Assert.Throws<DeviceException>(() => scale.Open(new Port(PortType.Com, 1))).Message);
			Assert.False(scale.IsOpened);
		}

		[Fact]
		public void OpenReadsTheLineCountAndCloseEnds()
		{
			Assert.False(scale.IsOpened);
			Open();
			Assert.True(scale.IsOpened);
			scale.Close();
			Assert.False(scale.IsOpened);
		}

		[Fact]
		public void Directories()
		{
			Assert.Equal(new[] { "SCALEETXT", "SCALEART", "SCALEFASTKEYS" }, scale.NomDirsList);
			Assert.Empty(scale.ReportDirsList);
			Assert.True(scale.HasDir("SCALEFASTKEYS"));
			// Directory names are matched case-sensitively.
			Assert.False(scale.HasDir("scaleart"));

			const string notOpened = "Scale not opened. Execute Open method.";
			DataRow article = Article(1, "", "", 0, 0);
			Assert.Equal(notOpened, Assert.Throws<ScaleException>(() => scale.WriteDir(article)).Message);
			// ReadDir reports "not opened" before it reports "not supported", so the opened check
			// comes first.
			Assert.Equal(notOpened, Assert.Throws<ScaleException>(() => scale.ReadDir("SCALEART")).Message);
			Assert.Equal(notOpened, Assert.Throws<ScaleException>(() => scale.ClearAllDirs()).Message);
			Assert.Equal(notOpened, Assert.Throws<ScaleException>(() => scale.ClearReports()).Message);

			Open();
			const string notSupported = "Direction is not supported.";
			Assert.Equal(notSupported, Assert.Throws<ScaleException>(() => scale.WriteDir(Row("SCALEGROUPS", "ID", 1))).Message);
			// Reading is refused even for a directory that HasDir lists.
			Assert.Equal(notSupported, Assert.Throws<ScaleException>(() => scale.ReadDir("SCALEART")).Message);
		}

		[Fact]
		public void ArticleIsWrittenAndDeleted()
		{
			Open(5);
			// The name is cut to 56 characters; the tare is rounded down to the precision.
			string name = "Сыр Российский весовой, 50 % жирности, фасованный в плёнку, 1 кг";
			// With precision 5, a tare of 13 becomes 10. A DBNull short name makes the full name
			// go out, cut to its first 56 characters.
			scale.WriteDir(Article(0, name, DBNull.Value, 13, 0));
			Assert.Equal("PLU 7 stored: code 1001, \"" + name.Substring(0, 56).TrimEnd() + "\", price 45000, shelf life 10, tare 10, text 2, weighed", standIn.Next());
			// A short name is padded, so the fields after it stand where they belong.
			scale.WriteDir(Article(0, name, "Сыр", 15, 1));
			// The short name replaces the full one when present. A tare of 15 is already a
			// multiple of 5 and stays 15.
			Assert.Equal("PLU 7 stored: code 1001, \"Сыр\", price 45000, shelf life 10, tare 15, text 2, by piece", standIn.Next());
			// With DELFLAG 1, only a delete of PLU 7 goes out, whatever the other fields hold.
			scale.WriteDir(Article(1, "", "", 0, 0));
			Assert.Equal("PLU 7 deleted", standIn.Next());
		}

		[Fact]
		public void FastKeyIsWrittenAndDeleted()
		{
			Open();
			scale.WriteDir(Row("SCALEFASTKEYS", "KEYNUMBER", 3, "DELFLAG", 0, "ARTNUM", 7));
			Assert.Equal("key 3 -> PLU 7", standIn.Next());
			// With DELFLAG 1, the same key is deleted and ARTNUM plays no part in the report.
			scale.WriteDir(Row("SCALEFASTKEYS", "KEYNUMBER", 3, "DELFLAG", 1, "ARTNUM", 7));
			Assert.Equal("key 3 deleted", standIn.Next());
		}

		[Fact]
		public void ExtendedTextGoesOutALineAFrame()
		{
			Open();
			// 50 + 50 + 20 = 120 characters become three frames, numbered from 1, and the last one
			// is padded with 30 spaces.
			string text = new string('а', 50) + new string('б', 50) + new string('в', 20);
			scale.WriteDir(Row("SCALEETXT", "ETXTID", 2, "DELFLAG", 0, "ETXTTEXT", text));
			Assert.Equal("text 2 line 1: \"" + new string('а', 50) + "\"", standIn.Next());
			Assert.Equal("text 2 line 2: \"" + new string('б', 50) + "\"", standIn.Next());
			Assert.Equal("text 2 line 3: \"" + new string('в', 20) + new string(' ', 30) + "\"", standIn.Next());
			// Deleting blanks every line the scale has, which is 3 here as read at Open, each line
			// filled with 50 spaces.
			scale.WriteDir(Row("SCALEETXT", "ETXTID", 2, "DELFLAG", 1, "ETXTTEXT", text));
			for (int line = 1; line <= 3; line++)
				Assert.Equal("text 2 line " + line + ": \"" + new string(' ', 50) + "\"", standIn.Next());
		}

		[Fact]
		public void ClearingWaitsTillTheScaleIsIdle()
		{
			Open();
			scale.ClearAllDirs();
			Assert.Equal("PLUs, keys and texts cleared", standIn.Next());
			Assert.Equal("status: busy", standIn.Next());
			Assert.Equal("status: idle", standIn.Next());
			scale.ClearReports();
			Assert.Equal("reports cleared", standIn.Next());
			Assert.Equal("status: busy", standIn.Next());
			Assert.Equal("status: idle", standIn.Next());
		}

		[Fact]
		public void AReplyToAResentFrameIsTakenAndAStaleOneDropped()
		{
			// A scale that loses the first frame, and answers the first text line only when it is
			// resent, to both copies: each takes the driver 10 s to resend.
			using (UdpClient peer = new UdpClient(new IPEndPoint(IPAddress.Loopback, 21112)))
			{
				Task<string> seen = Task.Run(() =>
				{
					string commands = "";
					IPEndPoint driver = null;
					for (int frame = 1; frame <= 7; frame++)
					{
						byte[] request = peer.Receive(ref driver);
						commands += request[2].ToString("x2") + " ";
						byte[] reply = request[2] == 0xd2 ? new byte[] { 2, 3, 0xd2, 0, 2 }
							: request[2] == 0x12 ? new byte[] { 2, 5, 0x12, 0, 0, 0, 0 } : new byte[] { 2, 2, request[2], 0 };
						for (int copies = (frame == 1) || (frame == 3) ? 0 : frame == 4 ? 2 : 1; copies > 0; copies--)
							peer.Send(reply, reply.Length, driver);
					}
					return commands;
				});
				scale.Open(new Port(PortType.LAN, 21112, "127.0.0.1"));
				scale.WriteDir(Row("SCALEETXT", "ETXTID", 2, "DELFLAG", 1, "ETXTTEXT", ""));
				scale.ClearAllDirs();
				Assert.Equal("d2 d2 52 52 52 18 12 ", seen.Result);
			}
		}

		[Fact]
		public void AdminPasswordReachesTheFrames()
		{
			// Not set: the default 0030, which this scale refuses.
			scale.Open(new Port(PortType.LAN, 21111, "127.0.0.1"));
			Assert.Equal("command 0xd2 refused: invalid password \"0030\"", standIn.Next());
			// Error code 10 reaches the host as a DeviceException with the text "Invalid
			// password."
			Assert.Equal("Invalid password.", Assert.Throws<DeviceException>(() => scale.WriteDir(Row("SCALEFASTKEYS", "KEYNUMBER", 3, "DELFLAG", 1, "ARTNUM", 7))).Message);
			Assert.Equal("command 0xb1 refused: invalid password \"0030\"", standIn.Next());
			// A password set after Open takes effect on the very next frame, without reopening.
			scale.Parameters = new[] { new Parameter(AdminPassword, "1357", 4, 4, "") };
			scale.WriteDir(Row("SCALEFASTKEYS", "KEYNUMBER", 3, "DELFLAG", 1, "ARTNUM", 7));
			Assert.Equal("key 3 deleted", standIn.Next());
		}
	}
}
