/*
 * Drives a label scale over LAN by turning directory rows into command packets and sending them
 * through ShtrihScaleProtocol13. Open creates and opens the protocol object and tries to read the
 * extended-text line count; the other scale operations first check IsOpened. WriteDir picks a
 * builder from the DataRow's table name, and each builder starts its payload with the admin
 * password in code page 1251, appends little-endian fields through Packet's static helpers and
 * sends a Packet13. Clearing sends a clear command, then polls GetStatus until the device is idle
 * or reports an error. Precision and the admin password are shared state set through Parameters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net.Sockets;
using QuaneRen.Globals;

using QuaneRen.Devices.Scales.Shtrih.ShtrihV12;
using QuaneRen.Globals.Units.Quantity;
using QuaneRen.Globals.Parameters;
using System.Data;
using System.Linq;

namespace QuaneRen.Devices.Scales.Shtrih.V1_3
{
    public class ShtrihScale13 : ILabelPrintScale
    {
        #region Методы

        #region Обработка сообщений

        public event ScaleMessageEventHandler ScaleMessage;

        /// <summary>
        /// Raises ScaleMessage only when a handler is attached, so a scale with no subscribers
        /// never calls a null delegate.
        /// </summary>
        protected void OnScaleMessage(string message)
        {
            if (this.ScaleMessage != null)
                this.ScaleMessage(this, new ScaleMessageArgs(message));
        }

        #endregion

        #endregion



        #region ILabelPrintScales

        #region Открытие/закрытие соединения

        public bool IsOpened
        {
            // False before Open, after Close, and whenever the protocol object reports its port
            // closed.
            get { return (scale != null) && (scale.IsOpen); }
        }

        #endregion

        #region Справочники весов
        /// <summary>
        /// Перечень поддерживаемых протоколом наименований справочников номенклатуры
        /// </summary>
        public string[] NomDirsList
        {
            get
            {
                // A new array on each call; these three names are the only table names WriteDir
                // dispatches on.
                ArrayList list = new ArrayList();
                list.Add("SCALEETXT");
                list.Add("SCALEART");
                list.Add("SCALEFASTKEYS");
                return (string[])list.ToArray(typeof(string));
            }
        }

        /// <summary>
        /// Перечень поддерживаемых наименований справочников отчетов
        /// </summary>
        public string[] ReportDirsList
        {
            get
            {
                // Always empty, so HasDir matches only the three names from NomDirsList.
                ArrayList list = new ArrayList();
                return (string[])list.ToArray(typeof(string));
            }
        }
        #endregion

        #region Работа со справочниками весов

        public void Open(Port port)
        {
            // Each Open creates a new protocol object, replacing any previous one.
            scale = new ShtrihScaleProtocol13();
           
            scale.Open(port);
            // A failure to read the line count is logged, and Open still succeeds, leaving
            // extTextLineCount unset so that WriteExtendedText asks again.
            try
            {
                extTextLineCount = GetExtTextLineCount();
            }
            catch(Exception ex)
            {
                Log.Write(ex);
            }
        }

        public void Close()
        {
            // Guarded so that calling Close before Open does not dereference a null scale.
            if (IsOpened)
                scale.Close();
        }

        public void WriteDir(DataRow record)
        {
            if (!IsOpened)
                throw new ScaleException(CultureStrings.DeviceNotOpened);
            // Unknown table names are rejected before any packet is built or sent.
            if (!HasDir(record.Table.TableName))
                throw new ScaleException(String.Format(CultureStrings.DirNotSupported, record.Table.TableName));
            switch (record.Table.TableName)
            {
                case "SCALEETXT":
                    WriteExtendedText(record);
                    break;
                case "SCALEFASTKEYS":
                    WriteFastKey(record);
                    break;
                case "SCALEART":
                    
                    WriteArticle(record);
                    break;
              
                default: throw new ScaleException(String.Format(CultureStrings.DirNotSupported, record.Table.TableName));
            }
        }

        /// <summary>
        /// No directory is read back: after the open check every call ends in a DirNotSupported
        /// exception.
        /// </summary>
        public DataTable ReadDir(string dirName)
        {
            if (!IsOpened)
                throw new ScaleException(CultureStrings.DeviceNotOpened);
           
            HasDir(dirName);
            throw new ScaleException(String.Format(CultureStrings.DirNotSupported, dirName));
        }

        /// <summary>
        /// Exact, case-sensitive comparison against both lists.
        /// </summary>
        public bool HasDir(string dirName)
        {
            foreach (string dir in NomDirsList)
                if (dir == dirName)
                    return true;
            foreach (string dir in ReportDirsList)
                if (dir == dirName)
                    return true;
            return false;
        }

        public void ClearAllDirs()
        {
            if(!IsOpened)
                throw new ScaleException(CultureStrings.DeviceNotOpened);
            // Clear sends the command and blocks until the scale stops reporting busy.
            Clear(Command.ClearNom);
        }

        public void ClearReports()
        {
            if (!IsOpened)
                throw new ScaleException(CultureStrings.DeviceNotOpened);
            Clear(Command.ClearReport);
        }

        public void ClearDir(string dirName)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        #endregion

        #region IDevices

        public PortType[] PortTypes
        {
            get 
            {
                // LAN is the only port type; GetParameters and GetDefaultParameters throw for any
                // other type and IsPortSupported returns false.
                return new PortType[] { PortType.LAN };
            }
        }

        public string DeviceName
        {
            get 
            {
                return "0708FB54-0C7F-485f-A5FD-56FF5790E59B";
            }
        }

        public string DeviceFriendlyName
        {
            get 
            {
                return CultureStrings.ShtrihScale13FriendlyName;
            }
        }

        public Parameter[] GetParameters(PortType portType)
        {
            if (portType != PortType.LAN)
                throw new ScaleException(CultureStrings.PortTypeCorrupt);
            // Returns the current precision and password, not the defaults.
            return Parameters;
        }

        public Parameter[] GetDefaultParameters(PortType portType)
        {
            ArrayList list = new ArrayList();
            list.Add(new Parameter((int)ParametersKey.Precision, 2, new int[] { 2, 5 }, CultureStrings.Precision));
            list.Add(new Parameter((int)ParametersKey.AdminPassword, "0030",4,4 ,CultureStrings.AdminPassword));
            // The list is built before this check, but a non-LAN type still throws, so no list is
            // returned.
            if (portType != PortType.LAN)
                throw new ScaleException(CultureStrings.PortTypeCorrupt);
            return (Parameter[])list.ToArray(typeof(Parameter));
        }

        public Port DefaultPort
        {
            get 
            {
                // Loopback address, port number 1111, type LAN.
                return new Port(PortType.LAN, 1111, "127.0.0.1");
            }
        }

        public bool IsPortSupported(PortType portType)
        {
            foreach (PortType type in PortTypes)
                if (type == portType)
                    return true;
            return false;
        }

        #endregion

        #region Параметры

        public Parameter[] Parameters
        {
            get
            {
                ArrayList list = new ArrayList();
                
                // Values reflect whatever the setter last stored, or the field initializers if it
                // was never called.
                list.Add(new Parameter((int)ParametersKey.Precision, precision, new int[] { 2, 5 }, CultureStrings.Precision));
                list.Add(new Parameter((int)ParametersKey.AdminPassword, adminPassword, 4, 4, CultureStrings.AdminPassword));
                return (Parameter[])list.ToArray(typeof(Parameter));
            }
            // Precision and AdminPassword are taken from the incoming list; other keys are ignored.
            set
            {
               
                // When a key appears more than once, the last entry wins.
                foreach (Parameter par in value)
                    switch (par.Key)
                    {
                        case ((int)ParametersKey.Precision): precision = par.IntValue; break;
                        case ((int)ParametersKey.AdminPassword): adminPassword = par.StringValue; break;
                    }
            }
        }

        #endregion

        #region Функции записи справочников

       
        /// <summary>
        /// Builds the PLU payload: password, then ARTNUM as 2 bytes. With DELFLAG 1 that is all and
        /// DeletePLU is sent. Otherwise it appends ARTCODE (4 bytes), two 28-character name halves,
        /// ARTPRICE (4), SHELFLIFE (2), tare rounded by RoundTare (2), a 2-byte zero group code,
        /// ETXTID (2), a type byte, four spaces and three zero bytes, and sends WritePLU. A null
        /// SHELFLIFE, TAREWEIGHT or ETXTID becomes 0.
        /// </summary>
        private void WriteArticle(DataRow record)
        {

            List<byte> data = new List<byte>();
            data.AddRange(StringToByteArray(adminPassword));
           
            //Номер позиции в файле
            int artnum=Convert.ToInt32(record["ARTNUM"]);
            data.AddRange(IntToByteArray(artnum, 2));

            //Если удаление товара
            if (Convert.ToInt32(record["DELFLAG"]) == 1)
                scale.SendPacket(new Packet13(Command.DeletePLU, data));
            //Если запись товара
            else
            {
                int artcode=Convert.ToInt32(record["ARTCODE"]);
                data.AddRange(IntToByteArray(artcode, 4));
                string artName;
                // The short name is used unless it is null or empty, in which case the full name
                // is used.
                if ((record["ARTSNAME"] is DBNull)||(((string)record["ARTSNAME"]).Length==0))
                    artName=(string)record["ARTNAME"];
                else
                    artName = (string)record["ARTSNAME"];
                int maxLenght = 28;
                // The name is forced to exactly 56 characters and then split in two. Example: a
                // 30-character name gets 26 spaces; line one holds characters 0 to 27, line two
                // the last 2 characters plus the padding.
                if (artName.Length > maxLenght * 2)
                    artName = artName.Substring(0, maxLenght * 2);
                else
                    if (artName.Length < maxLenght * 2)
                        artName+=new string(' ', maxLenght * 2 - artName.Length);
                string name1 = artName.Substring(0, maxLenght);
                string name2 = artName.Substring(maxLenght, maxLenght);
                data.AddRange(StringToByteArray(name1));
                data.AddRange(StringToByteArray(name2));


                int artprice =Convert.ToInt32(record["ARTPRICE"]);
                data.AddRange(IntToByteArray(artprice, 4));

                int shelflife=0;
                if(!(record["SHELFLIFE"] is DBNull))
                    shelflife=Convert.ToInt32(record["SHELFLIFE"]);
                data.AddRange(IntToByteArray(shelflife, 2));

                int tareweight=0;
                if(!(record["TAREWEIGHT"] is DBNull))
                    tareweight=Convert.ToInt32(record["TAREWEIGHT"]);
                // Example with precision 5: a tare of 123 is sent as 120.
                data.AddRange(IntToByteArray(RoundTare(tareweight), 2));
                //Код группы товаров
                data.AddRange(new byte[2]);
                int etxtid=0;
                if (!(record["ETXTID"] is DBNull))
                    etxtid = Convert.ToInt32(record["ETXTID"]);
                data.AddRange(IntToByteArray(etxtid, 2));

                QuantityTypes type = (QuantityTypes)Convert.ToInt32(record["ARTTYPE"]);
                byte typeData = 0;
                // Only the top bit is used, and only for weighed goods; any other quantity type
                // sends 0.
                if (type == QuantityTypes.Weight)
                    typeData |= 128;
                data.Add(typeData);
                data.AddRange(StringToByteArray("    "));
                data.AddRange(new byte[3]);
                scale.SendPacket(new Packet13(Command.WritePLU, data));
            }
        }


        /// <summary>
        /// Payload: password, 1-byte key number, 1-byte flag (1 to assign, 0xFF when DELFLAG is 1),
        /// then ARTNUM as 4 bytes.
        /// </summary>
        private void WriteFastKey(DataRow record)
        {

            List<byte> data = new List<byte>();
            data.AddRange(StringToByteArray(adminPassword));
            //Номер клавиши
            int keyNumber = Convert.ToInt32(record["KEYNUMBER"]);
            // Only the low byte is kept, so a key number of 256 is sent as 0.
            data.AddRange(IntToByteArray(keyNumber, 1));
            //флаг удаления FF
            int delNumber = 1;
            if (Convert.ToInt32(record["DELFLAG"]) == 1)
                delNumber = 0xFF;
            data.AddRange(IntToByteArray(delNumber, 1));
            //Номер товара
            int artnum = Convert.ToInt32(record["ARTNUM"]);
            data.AddRange(IntToByteArray(artnum, 4));           
            scale.SendPacket(new Packet13(Command.WriteFastKey, data));
        }

        private void WriteExtendedText(DataRow record)
        {
            // Retried here when Open could not read the count; a failure now reaches the caller.
            if (!extTextLineCount.HasValue)
                extTextLineCount = GetExtTextLineCount();
            List<byte> data = new List<byte>();
            data.AddRange(StringToByteArray(adminPassword));
            int id = Convert.ToInt32(record["ETXTID"]);
            data.AddRange(IntToByteArray(id, 2));

            bool delFlag = Convert.ToInt32(record["DELFLAG"]) == 1;
            int lineLength = 50;
            string value = string.Empty;
            if (!(record["ETXTTEXT"] is DBNull))
            {
                value = (string)record["ETXTTEXT"];
                if (value == null)
                    value = String.Empty;
            }
            // Sends one WriteETxt packet per line. Each packet holds the shared prefix, a 1-byte
            // line number starting at 1 and exactly 50 characters. The text is cut into
            // 50-character chunks. Lines past the end of the text are sent as spaces, and text
            // beyond extTextLineCount * 50 characters is not sent. Example with 3 lines and 120
            // characters: 50, 50, then 20 plus 30 spaces.
            for (int j = 1; j <= extTextLineCount; j++)
            {
                // A fresh copy of the prefix for each line, so bytes from one line never carry
                // into the next packet.
                List<byte> lineData = new List<byte>(data);
                lineData.AddRange(IntToByteArray(j, 1));
                string line;
                // Deletion overwrites every line with blanks.
                if (delFlag)
                    line = new string(' ', lineLength);
                else
                {
                    line = value.Substring(0, value.Length >= lineLength ? lineLength : value.Length);
                    value = value.Remove(0, value.Length >= lineLength ? lineLength : value.Length);
                    if (line.Length < lineLength)
                        line += new string(' ', lineLength - line.Length);
                }
                lineData.AddRange(StringToByteArray(line));
                scale.SendPacket(new Packet13(Command.WriteETxt, lineData));
            }
        }
       
        #endregion
       
        #region Чтение справочников весов

        /// <summary>
        /// Returns an empty table with the report columns; no rows are read from the scale.
        /// </summary>
        private DataTable ReadArticleSales()
        {
            return CreateArticleSalesTable();
        }

        private DataTable ReadOperatorSales()
        {
            return CreateOperatorSalesTable();
        }

        private DataTable CreateArticleSalesTable()
        {
            DataTable table = new DataTable("SCALEARTREP");
            table.Columns.Add("ARTNUM", typeof(int));
            table.Columns.Add("REVENUE", typeof(int));
            table.Columns.Add("WEIGHT", typeof(int));
            return table;
        }

        private DataTable CreateOperatorSalesTable()
        {
            DataTable table = new DataTable("SCALECASHIERREP");
            table.Columns.Add("CASHIERID", typeof(int));
            table.Columns.Add("REVENUE", typeof(int));
            table.Columns.Add("WEIGHT", typeof(int));
            return table;
        }
       
        #endregion

        #region Код

		/// <summary>
		/// RoundTare rounds tare weights down to a multiple of this value.
		/// </summary>
		private int precision = 2;
        /// <summary>
        /// Sent as the leading bytes of every write, clear and line-count request built here.
        /// </summary>
        private string adminPassword = "0030";

        /// <summary>
        /// Null until Open; IsOpened checks it before use.
        /// </summary>
        private ShtrihScaleProtocol13 scale;

        private enum ParametersKey
        {
            ScaleNumber = 1,
            Precision = 2,
            AdminPassword = 3,
        };

        #region Расширенный текст
        /// <summary>
        /// Null until the scale has reported its line count; filled by Open or, failing that, by
        /// WriteExtendedText.
        /// </summary>
        private int? extTextLineCount;


        #endregion

        #region Функции работы с весами

        /// <summary>
        /// For a non-negative tare, delp is the remainder modulo precision. Whenever 0 &lt; delp
        /// &lt; precision, precision/delp is at least 1, so the subtracting branch runs. Example
        /// with precision 2: 7 gives delp 1 and becomes 6, while 8 is left as is.
        /// </summary>
        private int RoundTare(int tareWeigth)
		{
			
			int delp=(precision+tareWeigth) % precision;	
			if (delp!=0)
			{
				if (precision/delp>0)
					tareWeigth=tareWeigth-delp;
				else
					tareWeigth=tareWeigth+precision-delp;
			}
      	    return tareWeigth;
		}

       
        #endregion

       
        /// <summary>
        /// These wrappers delegate to Packet's statics, so byte order and code page match the
        /// packet layer.
        /// </summary>
        private int ByteArrayToInt(byte[] data,int index,int count)
        {
            return Packet.ConvertByteArrayToInt(data, index, count);
        }

        private byte[] StringToByteArray(string data)
        {
            return Packet.StringToByteArray(data);
        }

        private string ByteArrayToString(byte[] data, int index, int count)
        {
            return Packet.ByteArrayToString(data, index, count);
        }

        private byte[] IntToByteArray(int value,int count)
        {
            return Packet.ConvertIntToByteArray(value, count);
        }

        /// <summary>
        /// Takes the first reply byte as the line count, so it ranges from 0 to 255; a reply with
        /// no data is treated as a bad packet.
        /// </summary>
        private int GetExtTextLineCount()
        {
            Packet13 result = scale.SendPacket(new Packet13(Command.GetExtTextLineCount, StringToByteArray(adminPassword)));
            if ((result.RecivedData != null) && (result.RecivedData.Length > 0))
                return result.RecivedData[0];
            else
                throw new ScaleException(CultureStrings.RecivedNotCorrectPacket);
        }

        /// <summary>
        /// Sends the clear command, then polls GetStatus with no delay between requests. The third
        /// data byte holds the status: bits 0x01 or 0x02 mean busy, 0x08 or 0x10 mean failure, and
        /// failure is checked first. Example: 0x02 keeps polling, 0x00 returns, and 0x09 throws
        /// ClearError. A reply shorter than 3 bytes throws, and a silent device makes SendPacket
        /// throw after its retries.
        /// </summary>
        private void Clear(Command command)
        {

            scale.SendPacket(new Packet13(command, StringToByteArray(adminPassword)));
            while (true)
            {
                //проверяем статус
                Packet13 result = scale.SendPacket(new Packet13(Command.GetStatus, new byte[] { }));

                //Получение ошибки
                if ((result.RecivedData != null) && (result.RecivedData.Length > 2))
                {
                    byte status = result.RecivedData[2];
                    bool busy = (status & 0x01) != 0;
                    busy = busy || ((status & 0x02) != 0);
                    bool error = (status & 0x08) != 0;
                    error = error || ((status & 0x10) != 0);
                    if (error)
                        throw new ScaleException(CultureStrings.ClearError);
                    else
                        if (!busy)
                            return;
                }
                else
                    throw new ScaleException(CultureStrings.RecivedNotCorrectPacket);
            }
        }



        #endregion
    }
}
