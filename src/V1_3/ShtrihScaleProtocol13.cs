using System;

using System.Net;
using System.Net.Sockets;
using QuaneRen.Devices;
using QuaneRen.Devices.Scales.Shtrih.ShtrihV12;
namespace QuaneRen.Devices.Scales.Shtrih.V1_3
{
    /// <summary>
    /// Sends request frames to the scale over UDP and waits for one reply datagram per attempt.
    /// Open must succeed before SendPacket is used.
    /// </summary>
    internal class ShtrihScaleProtocol13
    {
        private UdpClient udpClient;
        private bool isOpen;
        private Port port;

        #region Функции работы с портом

        /// <summary>
        /// Открытие порта  для аботы с весами
        /// </summary>
        /// <param name="port">Параметры порта</param>
        public void Open(Port port)
        {
            if (port.Type != PortType.LAN)
                throw new DeviceException(CultureStrings.PortTypeCorrupt);
            this.port = port;
            udpClient = new UdpClient();
            udpClient.Connect(port.IPAddress, port.Number);
            IsOpen = true;
        }

        public bool IsOpen
        {
            get { return isOpen; }

            private set
            {
                this.isOpen = value;
            }
        }

        /// <summary>
        /// Закрытие порта
        /// </summary>
        public void Close()
        {
            udpClient.Close();
            IsOpen = false;
        }

        #endregion

        /// <summary>
        /// Seconds, compared against elapsed wall-clock time in ReceiveData.
        /// </summary>
        private int timeOut = 10;
        private int repeatCount = 3;
        /// <summary>
        /// A receive that timed out on an earlier attempt; the next attempt waits on it again.
        /// </summary>
        private IAsyncResult pending;

        #region Функции обмена с весами

        /// <summary>
        /// Отправка запроса на весы
        /// </summary>
        /// <param name="packet">Объект Packet с запросом</param>
        /// <returns>Объект Packet с ответом весов</returns>
        /// <exception cref="DeviceException">В случае если устройство не открыто, либо ответ не является корректным пакетом ответа</exception>
        public Packet13 SendPacket(Packet13 packet)
        {
            if (!IsOpen)
                throw new DeviceException(CultureStrings.DeviceNotOpened);
            // Datagrams already waiting are late replies to earlier frames; they are dropped, so
            // that this frame gets its own reply.
            IPEndPoint sender = null;
            while (udpClient.Available > 0)
                udpClient.Receive(ref sender);
            // Each attempt resends the whole frame. Only the last attempt throws on timeout;
            // earlier ones return null and cause a resend, whose attempt keeps waiting on the same
            // receive, so a reply to either frame reaches it. With 3 attempts of 10 s each, a
            // silent device blocks for about 30 s.
            for (int i = 0; i < repeatCount; i++)
            {
                udpClient.Send(packet.DataForSend, packet.DataForSend.Length);
                byte[] data = ReceiveData(i == repeatCount - 1);
                if (data != null)
                {
                    // A single NAK byte means the scale refused the request. This is thrown at
                    // once and not retried.
                    if ((data.Length == 1) && (data[0] == Symbols.NAK))
                        throw new DeviceException(CultureStrings.RecivedDenided);
                    // Parsing throws DeviceException on a malformed frame or a nonzero device
                    // error code.
                    return new Packet13(data);
                }
            }
            throw new DeviceException(CultureStrings.AnswerNotRecived);
        }

        private byte[] ReceiveData(bool throwException)
        {
            IAsyncResult result = pending ?? udpClient.BeginReceive(null, null);
            pending = null;
            DateTime startTime = DateTime.Now;
            // Polls for completion without sleeping until a datagram arrives or timeOut seconds
            // pass.
            while (!result.IsCompleted)
            {
                if((DateTime.Now-startTime).TotalSeconds>timeOut)
                {
                    if (throwException)
                        throw new DeviceException(CultureStrings.AnswerNotRecived);
                    else
                    {
                        pending = result;
                        return null;
                    }
                }
                  
            }
            // EndReceive overwrites this with the sender's address; the starting value only
            // supplies the type.
            IPEndPoint endPoint = new IPEndPoint(IPAddress.Any, port.Number);
            return udpClient.EndReceive(result, ref endPoint);
        }

        #endregion
    }
}
