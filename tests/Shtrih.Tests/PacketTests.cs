using QuaneRen.Devices;
using QuaneRen.Devices.Scales.Shtrih.ShtrihV12;
using QuaneRen.Devices.Scales.Shtrih.V1_3;
using Xunit;

namespace Shtrih.Tests
{
	// The frame rules both protocols rest on.
	public class PacketTests
	{
		[Fact]
		public void RequestFrameIsStxLengthCommandDataAndXorChecksum()
		{
			byte[] data = { 0x30, 0x30, 0x33, 0x30 };
			// The checksum is the XOR of the bytes from the length byte on.
			Assert.Equal(new byte[] { 0x02, 0x05, 0x3a, 0x30, 0x30, 0x33, 0x30, 0x05 ^ 0x3a ^ 0x30 ^ 0x30 ^ 0x33 ^ 0x30 },
				new Packet(Command.GetScaleChanelState, data).DataForSend);
			Assert.Equal(new byte[] { 0x02, 0x05, 0x57, 0x30, 0x30, 0x33, 0x30 }, new Packet13(Command.WritePLU, data).DataForSend);
			Assert.Equal(new byte[] { 0x02, 0x01, 0x12 }, new Packet13(Command.GetStatus).DataForSend);
		}

		[Fact]
		public void ReplyGivesCommandAndData()
		{
			Packet reply = new Packet(new byte[] { 0x02, 0x05, 0x3a, 0x00, 0x11, 0x22, 0x33, 0x05 ^ 0x3a ^ 0x11 ^ 0x22 ^ 0x33 });
			Assert.Equal(Command.GetScaleChanelState, reply.Command);
			Assert.Equal(new byte[] { 0x11, 0x22, 0x33 }, reply.RecivedData);

			Packet13 reply13 = new Packet13(new byte[] { 0x02, 0x03, 0xd2, 0x00, 0x04 });
			Assert.Equal(Command.GetExtTextLineCount, reply13.Command);
			Assert.Equal(new byte[] { 0x04 }, reply13.RecivedData);
		}

		[Theory]
		[InlineData(new byte[] { 0x03, 0x03, 0x3a, 0x00, 0x11, 0x28 })] // wrong first byte
		[InlineData(new byte[] { 0x02, 0x03, 0x3a, 0x00, 0x11, 0x29 })] // wrong checksum
		[InlineData(new byte[] { 0x02, 0x04, 0x3a, 0x00, 0x11, 0x2f })] // wrong length byte
		[InlineData(new byte[] { 0x02, 0x01, 0x01, 0x00 })]             // too short
		public void MalformedReplyIsRefused(byte[] frame)
		{
			Assert.Equal("Recived packet is not corrected.", Assert.Throws<DeviceException>(() => new Packet(frame)).Message);
		}

		[Fact]
		public void MalformedReply13IsRefused()
		{
			// Without a checksum the last byte is data, so a wrong length byte is what gives a bad frame away.
			Assert.Throws<DeviceException>(() => new Packet13(new byte[] { 0x02, 0x04, 0xd2, 0x00, 0x04 }));
			Assert.Throws<DeviceException>(() => new Packet13(new byte[] { 0x15, 0x03, 0xd2, 0x00, 0x04 }));
		}

		[Theory]
		[InlineData(10, "Invalid password.")]
		[InlineData(166, "Buffer CLR is overflow.")]
		[InlineData(7, "Unknown error.")]
		public void ErrorCodeGivesItsText(byte code, string text)
		{
			Assert.Equal(text, Assert.Throws<DeviceException>(() => new Packet13(new byte[] { 0x02, 0x02, 0x57, code })).Message);
			Assert.Equal(text, Assert.Throws<DeviceException>(() => new Packet(new byte[] { 0x02, 0x02, 0x3a, code, (byte)(0x02 ^ 0x3a ^ code) })).Message);
		}
	}
}
