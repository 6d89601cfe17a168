/*
 * Carries on a request and reply exchange with the scale over a SerialPort. Open configures and
 * opens the port, SendPacket writes a packet and reads the reply, and Close closes the port.
 * SendPacket requires a prior successful Open, waits for an ACK byte, collects the framed reply
 * byte by byte, then acknowledges it with its own ACK. Every read waits at most 100 ms, so a
 * silent device surfaces as a DeviceException instead of a hang.
 */
using System;
using System.Collections.Generic;
using QuaneRen.Devices.Scales.Shtrih.ShtrihV12;
using System.IO.Ports;
using QuaneRen.Devices.IO;
using QuaneRen.Devices;

namespace QuaneRen.Devices.Scales.Shtrih
{
    /// <summary>
    /// Класс протокола обмена с весами по версии 1.2 на ПК.
    /// </summary>
    class ShtrihScaleInputProtocol
    {
        #region Constructors

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public ShtrihScaleInputProtocol() { }

        #endregion

        #region Private

        private SerialPort _comPort;
        private bool _isOpen;

        #endregion

        #region Methods
        /// <summary>
        /// Открыть порт.
        /// </summary>
        public void Open(Port port, uint baudrate, FlowControl flowControl, Parity parity, byte databits, StopBits stopbits)
        {
            // Only Com and Tty ports are accepted; any other type throws before a SerialPort is
            // created.
            if ((port.Type != PortType.Com) && (port.Type != PortType.Tty))
            {
                throw new DeviceException(CultureStrings.PortTypeCorrupt);
            }

            // The port name is whatever port.ToString() yields.
            this._comPort = new SerialPort(port.ToString());
            this._comPort.BaudRate = (int)baudrate;
            this._comPort.DataBits = databits;
            this._comPort.Parity = parity;
            this._comPort.StopBits = stopbits;
            // Rts maps to RequestToSend, Xon to XOnXOff, and any other value to no handshake.
            this._comPort.Handshake = flowControl == FlowControl.Rts ? Handshake.RequestToSend : (flowControl == FlowControl.Xon ? Handshake.XOnXOff : Handshake.None);
            this._comPort.ReadTimeout = 100;

            this._comPort.Open();

            // Set only after SerialPort.Open succeeds, so after a failed open SendPacket throws
            // DeviceNotOpened.
            this._isOpen = true;
        }

        /// <summary>
        /// Закрыть порт.
        /// </summary>
        public void Close()
        {
            // When Open never created a port, only the flag is cleared.
            if (this._comPort != null) { this._comPort.Close(); }
            this._isOpen = false;
        }

        /// <summary>
        /// Отправить пакет.
        /// </summary>
        /// <param name="packet">Пакет.</param>
        /// <returns>Ответ.</returns>
        public Packet SendPacket(Packet packet)
        {
            if (!this._isOpen) { throw new DeviceException(CultureStrings.DeviceNotOpened); }

            byte[] recivedByte = new byte[1];
            List<byte> recivedBytes = new List<byte>();

            // отправляем пакет
            this._comPort.Write(packet.DataForSend, 0, packet.DataForSend.Length);
            
            // проверили ответ
            if (!this.ReadByte(recivedByte))
            {
                throw new DeviceException(CultureStrings.AnswerNotRecived);
            }
            else
            {
                // Any first byte other than ACK is taken as a refusal, and the reply is not read.
                if (recivedByte[0] != Symbols.ACK)
                {
                    throw new DeviceException(CultureStrings.RecivedDenided);
                }
                else
                {
                    // The reply is STX, length, that many bytes, then the checksum; it ends
                    // early only where no byte comes within ReadTimeout.
                    while (((recivedBytes.Count < 2) || (recivedBytes.Count < recivedBytes[1] + 3)) && this.ReadByte(recivedByte))
                    {
                        // For example, if the length byte is 4, reading stops at 7 bytes: STX,
                        // length, 4 data bytes and the checksum.
                        recivedBytes.Add(recivedByte[0]);
                    }

                    // A reply cut short after at least one byte is still acknowledged and
                    // returned; only a reply with no bytes at all throws.
                    if (recivedBytes.Count == 0)
                    {
                        throw new DeviceException(CultureStrings.AnswerNotRecived);
                    }
                    else
                    {
                        this._comPort.Write(new byte[] { Symbols.ACK }, 0, 1);
                    }
                }
            }

            // The raw bytes, STX included, go to the Packet constructor for parsing.
            return new Packet(recivedBytes.ToArray());
        }

        /// <summary>
        /// Читает байт, ожидая его не дольше ReadTimeout; false, если байт не пришел.
        /// </summary>
        private bool ReadByte(byte[] recivedByte)
        {
            try { return this._comPort.Read(recivedByte, 0, 1) == 1; }
            catch (TimeoutException) { return false; }
        }
        #endregion
    }
}
