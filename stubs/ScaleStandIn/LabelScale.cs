// Stand-in for a Shtrih label-printing scale (protocol 1.3 over UDP), not a real device: it keeps
// the PLUs, fast keys and extended texts it is sent in memory while it runs and prints one line a
// request saying what it did.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace ScaleStandIn
{
	class LabelScale
	{
		const byte STX = 2;
		const byte InvalidPassword = 10;
		const byte UnknownCommand = 6;

		static readonly Encoding Cp1251 = Encoding.GetEncoding(1251);

		readonly int port;
		readonly byte[] password;
		readonly byte lineCount;
		readonly Dictionary<int, string> plus = new Dictionary<int, string>();
		readonly Dictionary<int, int> keys = new Dictionary<int, int>();
		readonly Dictionary<string, string> texts = new Dictionary<string, string>();
		bool busy;

		public LabelScale(int port, string password, byte lineCount)
		{
			this.port = port;
			this.password = Encoding.ASCII.GetBytes(password);
			this.lineCount = lineCount;
		}

		public void Run()
		{
			UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, port));
			Console.WriteLine("label scale on 127.0.0.1:{0}, {1} extended-text lines", port, lineCount);
			while (true)
			{
				IPEndPoint sender = new IPEndPoint(IPAddress.Any, 0);
				byte[] request = udp.Receive(ref sender);
				// A request is STX, length (command + data), command, data.
				if ((request.Length < 3) || (request[0] != STX) || (request[1] != request.Length - 2))
				{
					Console.WriteLine("frame ignored: {0}", BitConverter.ToString(request));
					continue;
				}
				byte command = request[2];
				byte[] data = request.Skip(3).ToArray();
				List<byte> answer = new List<byte>();
				byte error = Answer(command, data, answer);
				// A reply is STX, length (command + error + data), command, error code, data.
				byte[] reply = new byte[] { STX, (byte)(answer.Count + 2), command, error }.Concat(answer).ToArray();
				udp.Send(reply, reply.Length, sender);
			}
		}

		byte Answer(byte command, byte[] data, List<byte> answer)
		{
			if ((data.Length > 0) && !data.Take(4).SequenceEqual(password))
			{
				Console.WriteLine("command 0x{0:x2} refused: invalid password \"{1}\"", command, Encoding.ASCII.GetString(data, 0, Math.Min(4, data.Length)));
				return InvalidPassword;
			}
			try
			{
				switch (command)
				{
					case 0xd2:
						answer.Add(lineCount);
						Console.WriteLine("extended-text lines asked: {0}", lineCount);
						return 0;
					case 0x12:
						answer.AddRange(new byte[] { 0, 0, (byte)(busy ? 0x01 : 0) });
						Console.WriteLine("status: {0}", busy ? "busy" : "idle");
						busy = false;
						return 0;
					case 0x57:
						WritePlu(data);
						return 0;
					case 0x54:
						plus.Remove(Int(data, 4, 2));
						Console.WriteLine("PLU {0} deleted", Int(data, 4, 2));
						return 0;
					case 0xb1:
						int key = Int(data, 4, 1);
						if (Int(data, 5, 1) == 0xFF)
						{
							keys.Remove(key);
							Console.WriteLine("key {0} deleted", key);
						}
						else
						{
							keys[key] = Int(data, 6, 4);
							Console.WriteLine("key {0} -> PLU {1}", key, keys[key]);
						}
						return 0;
					case 0x52:
						string line = Cp1251.GetString(data, 7, 50);
						texts[Int(data, 4, 2) + "/" + data[6]] = line;
						Console.WriteLine("text {0} line {1}: \"{2}\"", Int(data, 4, 2), data[6], line);
						return 0;
					case 0x18:
						plus.Clear();
						keys.Clear();
						texts.Clear();
						busy = true;
						Console.WriteLine("PLUs, keys and texts cleared");
						return 0;
					case 0x19:
						busy = true;
						Console.WriteLine("reports cleared");
						return 0;
				}
			}
			catch (ArgumentException) { }
			Console.WriteLine("command 0x{0:x2} refused: unknown or short", command);
			return UnknownCommand;
		}

		/// <summary>
		/// After the password: number 2, code 4, name 28 + 28, price 4, shelf life 2, tare 2, group 2,
		/// text 2, flags 1 (bit 7: weighed), then 7 bytes more.
		/// </summary>
		void WritePlu(byte[] data)
		{
			int number = Int(data, 4, 2);
			string record = string.Format("code {0}, \"{1}\", price {2}, shelf life {3}, tare {4}, text {5}, {6}",
				Int(data, 6, 4), Cp1251.GetString(data, 10, 56).TrimEnd(), Int(data, 66, 4), Int(data, 70, 2),
				Int(data, 72, 2), Int(data, 76, 2), (Int(data, 78, 1) & 0x80) != 0 ? "weighed" : "by piece");
			plus[number] = record;
			Console.WriteLine("PLU {0} stored: {1}", number, record);
		}

		/// <summary>
		/// Little-endian integer of count bytes at index; an index past the end is a short frame.
		/// </summary>
		static int Int(byte[] data, int index, int count)
		{
			if (data.Length < index + count)
				throw new ArgumentException();
			int value = 0;
			for (int i = count - 1; i >= 0; i--)
				value = (value << 8) | data[index + i];
			return value;
		}
	}
}
