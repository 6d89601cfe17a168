using System.Collections.Generic;
using QuaneRen.Devices.Scales.Shtrih.ShtrihV12;

namespace QuaneRen.Devices.Scales.Shtrih.V1_3
{
    /// <summary>
    /// Класс пакета обмена с весами по версии 1.3
    /// </summary>
    internal class Packet13 : Packet
    {
        #region Constructors

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public Packet13(Command command) : this() { this.command = command; }

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        public Packet13(Command command, IEnumerable<byte> packetData) : this() { this.command = command; this.packetData = (new List<byte>(packetData)).ToArray(); }

        /// <summary>
        /// Конструктор класса.
        /// </summary>
        /// <param name="packet">массив байтов для парсинга</param>
        public Packet13(byte[] packet) : this() { ParsePacket(packet); }


        /// <summary>
        /// Конструктор класса.
        /// </summary>
        protected Packet13() { this.useCRC = false; }

        #endregion
    }
}
