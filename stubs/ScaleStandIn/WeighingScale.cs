// Stand-in for a Shtrih weighing scale (protocol 1.2 on a serial line), not a real device: it
// starts a socat pseudo-terminal pair, whose one end is the driver's serial device, answers each
// weight request on the other end, and takes a new weight from each line of its standard input.
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;

namespace ScaleStandIn
{
	class WeighingScale
	{
		const byte STX = 2, ACK = 6, NAK = 0x15, GetScaleChanelState = 0x3a;

		readonly int tty;
		int grams;

		public WeighingScale(int tty, int grams)
		{
			this.tty = tty;
			this.grams = grams;
		}

		public void Run()
		{
			string device = "/dev/ttyUSB" + tty, end = "/tmp/ttyUSB" + tty + ".scale";
			File.Delete(end);
			Process socat = Process.Start(new ProcessStartInfo("socat", string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}", device, end)) { UseShellExecute = false });
			for (int i = 0; (i < 50) && !File.Exists(end); i++)
				Thread.Sleep(100);
			try
			{
				Stream input = new FileStream(end, FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
				Stream output = new FileStream(end, FileMode.Open, FileAccess.Write, FileShare.ReadWrite);
				new Thread(() => Serve(input, output)) { IsBackground = true }.Start();
				Console.WriteLine("weighing scale on {0}, {1} g", device, grams);
				for (string line = Console.ReadLine(); line != null; line = Console.ReadLine())
					if (line.Trim().Length > 0)
						Volatile.Write(ref grams, int.Parse(line));
			}
			finally
			{
				Process.Start("kill", socat.Id.ToString()).WaitForExit();
				socat.WaitForExit();
			}
		}

		/// <summary>
		/// Reads requests (STX, length, command, data, XOR of the bytes from the length on),
		/// skipping any other byte, such as the driver's ACK after each reply, until the line closes.
		/// </summary>
		void Serve(Stream input, Stream output)
		{
			try
			{
				for (int b = input.ReadByte(); b >= 0; b = input.ReadByte())
				{
					if (b != STX)
						continue;
					int length = input.ReadByte();
					byte[] body = new byte[length + 1];
					for (int i = 0; i < body.Length; i++)
						body[i] = (byte)input.ReadByte();
					byte checksum = (byte)length;
					for (int i = 0; i < length; i++)
						checksum ^= body[i];
					if (checksum != body[length])
					{
						Send(output, new byte[] { NAK });
						Console.WriteLine("wrong checksum: NAK");
						continue;
					}
					if (body[0] != GetScaleChanelState)
					{
						Console.WriteLine("command 0x{0:x2} not answered", body[0]);
						continue;
					}
					// As long as a 9600-baud line takes to carry the request and the reply.
					Thread.Sleep(20);
					int weight = Volatile.Read(ref grams);
					// ACK, then STX, length, command, error 0, status (fixed, stable), weight, tare 0, checksum.
					byte[] reply = { ACK, STX, 10, GetScaleChanelState, 0, 0x11, 0x00,
						(byte)weight, (byte)(weight >> 8), (byte)(weight >> 16), (byte)(weight >> 24), 0, 0, 0 };
					for (int i = 2; i < reply.Length - 1; i++)
						reply[reply.Length - 1] ^= reply[i];
					Send(output, reply);
					Console.WriteLine("answered: {0} g", weight);
				}
			}
			catch (IOException) { }
		}

		static void Send(Stream output, byte[] bytes)
		{
			output.Write(bytes, 0, bytes.Length);
			output.Flush();
		}
	}
}
