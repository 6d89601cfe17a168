/*
 * Frames and unframes the request and reply packets exchanged with the scale. A request is built
 * from a command code and a payload. DataForSend serializes it as STX, a length byte, the command,
 * the payload and, when useCRC is set, an XOR checksum. A received byte array is checked and split
 * by ParsePacket, which throws DeviceException on a malformed frame or on a nonzero device error
 * code, turning that code into localized text through a table built on first use. The static
 * helpers convert little-endian integers and code-page-1251 strings to and from bytes for callers
 * that assemble payloads.
 */
using System;
using System.Collections.Generic;
using System.Text;
using QuaneRen.Globals;

namespace QuaneRen.Devices.Scales.Shtrih.ShtrihV12
{
    /// <summary>
    /// Базовый класс пакетов устройств Штрих-М
    /// </summary>
    internal class Packet
    {
        #region Методы

        /// <summary>
        /// Every public constructor chains here, so useCRC is set before ParsePacket reads it.
        /// </summary>
        protected Packet()
        {
            useCRC = true;
        }

        /// <summary>
        /// Command-only request: packetData keeps its empty initial array, so DataForSend emits
        /// just STX, length 1, the command and the checksum.
        /// </summary>
        public Packet(Command command)
            : this()
        {
            this.command = command;
        }

        /// <summary>
        /// The array is stored by reference, not copied, and DataForSend reads it again on every
        /// call.
        /// </summary>
        public Packet(Command command, byte[] packetData)
            : this()
        {
            this.command = command;
            this.packetData = packetData;
        }

        /// <summary>
        /// Parses a received frame; any failed check in ParsePacket throws, so no partly filled
        /// Packet reaches the caller.
        /// </summary>
        public Packet(byte[] packet)
            : this()
        {
            ParsePacket(packet);
        }

        /// <summary>
        /// Maps each listed device error code to its localized message. Codes with no entry here,
        /// including byte values the Error enum does not name, fall through to UnknownError in
        /// GetErrorDescription.
        /// </summary>
        private void CreateErrorDescription()
        {
            errorDescription = new Dictionary<Error, string>();
            errorDescription.Add(Error.ErrorNone, CultureStrings.ErrorNone);
            errorDescription.Add(Error.Error1, CultureStrings.Error1);
            errorDescription.Add(Error.Error2, CultureStrings.Error2);
            errorDescription.Add(Error.Error3, CultureStrings.Error3);
            errorDescription.Add(Error.Error4, CultureStrings.Error4);
            errorDescription.Add(Error.Error5, CultureStrings.Error5);
            errorDescription.Add(Error.Error6, CultureStrings.Error6);
            errorDescription.Add(Error.Error9, CultureStrings.Error9);
            errorDescription.Add(Error.Error10, CultureStrings.Error10);
            errorDescription.Add(Error.Error11, CultureStrings.Error11);
            errorDescription.Add(Error.Error12, CultureStrings.Error12);
            errorDescription.Add(Error.Error13, CultureStrings.Error13);
            errorDescription.Add(Error.Error14, CultureStrings.Error14);
            errorDescription.Add(Error.Error15, CultureStrings.Error15);
            errorDescription.Add(Error.Error16, CultureStrings.Error16);
            errorDescription.Add(Error.Error17, CultureStrings.Error17);
            errorDescription.Add(Error.Error18, CultureStrings.Error18);
            errorDescription.Add(Error.Error19, CultureStrings.Error19);
            errorDescription.Add(Error.Error20, CultureStrings.Error20);
            errorDescription.Add(Error.Error100, CultureStrings.Error100);
            errorDescription.Add(Error.Error101, CultureStrings.Error101);
            errorDescription.Add(Error.Error102, CultureStrings.Error102);
            errorDescription.Add(Error.Error103, CultureStrings.Error103);
            errorDescription.Add(Error.Error104, CultureStrings.Error104);
            errorDescription.Add(Error.Error105, CultureStrings.Error105);
            errorDescription.Add(Error.Error106, CultureStrings.Error106);
            errorDescription.Add(Error.Error107, CultureStrings.Error107);
            errorDescription.Add(Error.Error108, CultureStrings.Error108);
            errorDescription.Add(Error.Error109, CultureStrings.Error109);
            errorDescription.Add(Error.Error110, CultureStrings.Error110);
            errorDescription.Add(Error.Error111, CultureStrings.Error111);
            errorDescription.Add(Error.Error112, CultureStrings.Error112);
            errorDescription.Add(Error.Error113, CultureStrings.Error113);
            errorDescription.Add(Error.Error114, CultureStrings.Error114);
            errorDescription.Add(Error.Error115, CultureStrings.Error115);
            errorDescription.Add(Error.Error120, CultureStrings.Error120);
            errorDescription.Add(Error.Error121, CultureStrings.Error121);
            errorDescription.Add(Error.Error122, CultureStrings.Error122);
            errorDescription.Add(Error.Error123, CultureStrings.Error123);
            errorDescription.Add(Error.Error124, CultureStrings.Error124);
            errorDescription.Add(Error.Error125, CultureStrings.Error125);
            errorDescription.Add(Error.Error126, CultureStrings.Error126);
            errorDescription.Add(Error.Error127, CultureStrings.Error127);
            errorDescription.Add(Error.Error128, CultureStrings.Error128);
            errorDescription.Add(Error.Error129, CultureStrings.Error129);
            errorDescription.Add(Error.Error130, CultureStrings.Error130);
            errorDescription.Add(Error.Error131, CultureStrings.Error131);
            errorDescription.Add(Error.Error132, CultureStrings.Error132);
            errorDescription.Add(Error.Error133, CultureStrings.Error133);
            errorDescription.Add(Error.Error134, CultureStrings.Error134);
            errorDescription.Add(Error.Error135, CultureStrings.Error135);
            errorDescription.Add(Error.Error136, CultureStrings.Error136);
            errorDescription.Add(Error.Error139, CultureStrings.Error139);
            errorDescription.Add(Error.Error140, CultureStrings.Error140);
            errorDescription.Add(Error.Error141, CultureStrings.Error141);
            errorDescription.Add(Error.Error142, CultureStrings.Error142);
            errorDescription.Add(Error.Error145, CultureStrings.Error145);
            errorDescription.Add(Error.Error146, CultureStrings.Error146);
            errorDescription.Add(Error.Error147, CultureStrings.Error147);
            errorDescription.Add(Error.Error148, CultureStrings.Error148);
            errorDescription.Add(Error.Error149, CultureStrings.Error149);
            errorDescription.Add(Error.Error150, CultureStrings.Error150);
            errorDescription.Add(Error.Error151, CultureStrings.Error151);
            errorDescription.Add(Error.Error152, CultureStrings.Error152);
            errorDescription.Add(Error.Error153, CultureStrings.Error153);
            errorDescription.Add(Error.Error161, CultureStrings.Error161);
            errorDescription.Add(Error.Error162, CultureStrings.Error162);
            errorDescription.Add(Error.Error163, CultureStrings.Error163);
            errorDescription.Add(Error.Error164, CultureStrings.Error164);
            errorDescription.Add(Error.Error165, CultureStrings.Error165);
            errorDescription.Add(Error.Error167, CultureStrings.Error167);
            errorDescription.Add(Error.Error168, CultureStrings.Error168);
            errorDescription.Add(Error.Error169, CultureStrings.Error169);
            errorDescription.Add(Error.Error170, CultureStrings.Error170);
            errorDescription.Add(Error.Error166, CultureStrings.Error166);
            errorDescription.Add(Error.Error180, CultureStrings.Error180);
            errorDescription.Add(Error.Error181, CultureStrings.Error181);
            errorDescription.Add(Error.Error182, CultureStrings.Error182);
            errorDescription.Add(Error.Error183, CultureStrings.Error183);
            errorDescription.Add(Error.Error184, CultureStrings.Error184);
            errorDescription.Add(Error.Error185, CultureStrings.Error185);
            errorDescription.Add(Error.Error186, CultureStrings.Error186);
        }

        /// <summary>
        /// Парсинг пакета
        /// </summary>
        protected void ParsePacket(byte[] packet)
        {
            // Expected reply layout: STX, length, command, error code, data, checksum. With the
            // checksum the smallest frame is 5 bytes (no data); without it, 4.
            if ((packet == null) || (packet.Length < (useCRC?5:4)))
                throw new DeviceException(CultureStrings.RecivedNotCorrectPacket);
            if (packet[0] != Symbols.STX)
                throw new DeviceException(CultureStrings.RecivedNotCorrectPacket);
            // The checksum is the XOR of bytes 1 through Length-2, everything between STX and the
            // last byte. Example: 02 02 12 00 10 passes, since 02^12^00 = 10.
            if ((useCRC) && (packet[packet.Length - 1] != CalculateCRC(packet, 1, (uint)packet.Length - 2)))
                throw new DeviceException(CultureStrings.RecivedNotCorrectPacket);
            // The length byte counts the command, the error code and the data, so for the 5-byte
            // example above it must be 2.
            if (packet[1] != packet.Length - (useCRC ? 3 : 2))//1-й байт = длина пакета
                throw new DeviceException(CultureStrings.RecivedNotCorrectPacket);
            command = (Command)packet[2];
            Error error = (Error)(packet[3]);
            // A nonzero error byte becomes a DeviceException with the localized text instead of
            // returned data.
            if (error != Error.ErrorNone)
                throw new DeviceException(GetErrorDescription(error));
            // Data is what remains after the four header bytes and the checksum: a 7-byte frame
            // with checksum carries 2 data bytes starting at index 4. With no data, recivedData
            // keeps its empty initial array rather than null.
            int dataLenght = packet.Length - (useCRC ? 5 : 4);
            if (dataLenght > 0)
            {
                recivedData = new byte[dataLenght];
                Array.Copy(packet, 4, recivedData, 0, dataLenght);
            }
        }

        /// <summary>
        /// The table is built only on first use, so replies without errors never allocate it.
        /// </summary>
        private string GetErrorDescription(Error error)
        {
            if (errorDescription == null)
                CreateErrorDescription();
            if (errorDescription.ContainsKey(error))
                return errorDescription[error];
            else
                return CultureStrings.UnknownError;
        }

        /// <summary>
        /// Overload for DataForSend, which still holds the frame in a list; it copies to an array
        /// and delegates.
        /// </summary>
        private byte CalculateCRC(List<byte> data, uint startPos, uint length)
        {
            return CalculateCRC(data.ToArray(),startPos,length);
        }
        /// <summary>
        /// XOR of length bytes starting at startPos. A range past the end throws DataCRCNotCorrect
        /// before the loop runs; a zero length yields 0.
        /// </summary>
        private byte CalculateCRC(byte[] data, uint startPos, uint length)
        {
            if ((data == null) || (data.Length < startPos + length))
                throw new DeviceException(CultureStrings.DataCRCNotCorrect);
            byte acc = 0;
            for (uint i = startPos; i < startPos + length; i++)
                acc = (byte)(acc ^ data[i]);
            return acc;
        }

        #endregion

        #region Свойства
        /// <summary>
        /// Команда пакета
        /// </summary>
        public Command Command
        {
            get
            {
                return command;
            }
        }

        /// <summary>
        /// Данные для отправки
        /// </summary>
        public byte[] DataForSend
        {
            get
            {
                List<byte> data = new List<byte>();
                // For a request the length byte counts the command byte plus the payload.
                byte length=(byte)(packetData.Length + 1);
                data.Add(Symbols.STX);
                data.Add(length);
                data.Add((byte)command);
                data.AddRange(packetData);
                if (useCRC)                    
                    data.Add(CalculateCRC(data, 1, (uint)(data.Count - 1)));
                return data.ToArray();
            }
        }

        /// <summary>
        /// Payload of a parsed reply, without header, error byte or checksum; empty for a
        /// request-built packet or a reply with no data.
        /// </summary>
        public byte[] RecivedData
        {
            get
            {
                return recivedData;
            }
        }

        #endregion

        #region Поля

        protected Command command;
        /// <summary>
        /// Empty arrays rather than null, so DataForSend and RecivedData work when no payload was
        /// supplied.
        /// </summary>
        protected byte[] packetData = new byte[0];
        protected byte[] recivedData = new byte[0];
        /// <summary>
        /// Filled by GetErrorDescription on first need; null until then.
        /// </summary>
        protected Dictionary<Error, string> errorDescription;
        protected bool useCRC = true;
        #endregion

        #region Статические методы

        /// <summary>
        /// Little-endian: byte index+i supplies bits 8*i and up. Example: bytes 34 12 with count 2
        /// give 0x1234 = 4660.
        /// </summary>
        public static int ConvertByteArrayToInt(byte[] data,int index,int count)
        {
            int value=0;
            for (int i = 0; i < count; i++)
                value=value|(data[index + i] << i * 8);
            return value;
        }

        /// <summary>
        /// Code page 1251 is single-byte, so each character becomes exactly one byte and padded
        /// fixed-width fields keep their width.
        /// </summary>
        public static byte[] StringToByteArray(string data)
        {
            return Encoding.GetEncoding(1251).GetBytes(data);
        }

        /// <summary>
        /// A decoding failure is logged and rethrown as ScaleException with the original as inner
        /// exception.
        /// </summary>
        public static string ByteArrayToString(byte[] data, int index, int count)
        {
            try
            {
                return Encoding.GetEncoding(1251).GetString(data, index, count);
            }
            catch (Exception ex)
            {
                Log.Write(ex);
                throw new ScaleException(ex.Message, ex);
            }
            
        }

        /// <summary>
        /// Writes the low count bytes of value, least significant first; count is capped at 4, the
        /// size of an int. Example: 300 with count 2 gives 2C 01, and 70000 with count 2 gives 70
        /// 11 because the higher byte is dropped.
        /// </summary>
        public static byte[] ConvertIntToByteArray(int value, int count)
        {
            if (count > 4)
                count = 4;
            byte[] array = new byte[count];
            for (int i=0;i<count;i++)
                array[i]=(byte)((value >> (8 * i)) & 0xFF);
            return array;
        }

        #endregion
    }
}
