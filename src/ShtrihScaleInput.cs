/*
 * Exposes a serial scale as a weight input. Serial settings are kept in fields, offered and
 * accepted through Parameters, and handed to ShtrihScaleInputProtocol when Open is called. Open
 * then starts a background thread that polls the scale about every 100 ms with a
 * GetScaleChanelState packet and raises WeightInputed with each positive reading in grams. Close
 * must stop that thread before the protocol closes the port, because that thread is the only
 * caller of SendPacket here. Settings changed after Open take effect only on the next Open.
 */
using System.Threading;
using System.IO.Ports;
using QuaneRen.Devices.IO;
using QuaneRen.Devices.Scales.Shtrih.ShtrihV12;
using QuaneRen.Globals;
using QuaneRen.Globals.Units;
using QuaneRen.Globals.Parameters;

namespace QuaneRen.Devices.Scales.Shtrih
{
	public class ShtrihScaleInput : IScaleInput
    {
		#region Fields

		/// <summary>
		/// Polling thread; it is null until the first Open, and Close checks for that before
		/// aborting it.
		/// </summary>
		private Thread _scaleThread;
		private uint _baudrate;
		private FlowControl _flowControl;
		private Parity _parity;
		private byte _databits;
		private StopBits _stopbits;
		private bool _isOpen;
        private readonly ShtrihScaleInputProtocol _scale = new ShtrihScaleInputProtocol();

        #endregion

		#region Constructors

		public ShtrihScaleInput()
		{
			_baudrate = 9600;
			_databits = 8;
			_flowControl = FlowControl.None;
			_parity = Parity.None;
			_stopbits = StopBits.One;
		}

		#endregion

		#region Implementation of IDevice

		public string DeviceName
		{
			get
			{
				return "E3E19574-DB5E-4ef3-B59D-3679099B5BE6";
			}
		}

		public string DeviceFriendlyName
		{
			get
			{
                return CultureStrings.ShtrihScaleInputFriendlyName;
			}
		}

        public Port DefaultPort
		{
			get
			{
				// The default COM number is 0 on Unix and 1 elsewhere.
				return new Port(PortType.Com, System.Environment.OSVersion.Platform == System.PlatformID.Unix ? 0 : 1);
			}
		}

		public PortType[] PortTypes
		{
			get
			{
				System.Collections.Generic.List<PortType> portTypes = new System.Collections.Generic.List<PortType>();
				portTypes.Add(PortType.Com);

				// Tty ports are offered only on Unix, so IsPortSupported rejects them on other
				// platforms.
				if (System.Environment.OSVersion.Platform == System.PlatformID.Unix)
				{
					portTypes.Add(PortType.Tty);
				}

				return portTypes.ToArray();
			}
		}

		public void Open(Port port)
		{
			// The port is opened first; if that throws, no thread starts and IsOpened stays false.
			this._scale.Open(port, this._baudrate, this._flowControl, this._parity, this._databits, this._stopbits);
			this._scaleThread = new System.Threading.Thread(new ThreadStart(this.ThreadFunction));
			// A background thread does not keep the process alive if Close is never called.
			this._scaleThread.IsBackground = true;
			this._scaleThread.Start();
			this._isOpen = true;
		}

		public void Close()
		{
			if ((this._scaleThread != null) && (this._scaleThread.IsAlive))
			{
				// Abort arrives in ThreadFunction as a ThreadAbortException, which it swallows;
				// Join waits for the thread to end so it is not inside SendPacket when the port
				// closes below.
				this._scaleThread.Abort();
				this._scaleThread.Join();
			}

			this._scale.Close();
			this._isOpen = false;
		}

		public Parameter[] Parameters
		{
			get
			{
				System.Collections.Generic.List<Parameter> parameters = new System.Collections.Generic.List<Parameter>();
				parameters.Add(new Parameter((int)SettingsParameter.Baudrate, (int)this._baudrate, new int[] { 1200, 2400, 4800, 9600, 14400, 19200 }, CultureStrings.BaudrateDescription));
				parameters.Add(new Parameter((int)SettingsParameter.Databits, this._databits, 5, 8, CultureStrings.DatabitsDescription));
				parameters.Add(new Parameter((int)SettingsParameter.FlowControl, this._flowControl.ToString(), new string[] { FlowControl.None.ToString(), FlowControl.Rts.ToString(), FlowControl.Xon.ToString() }, CultureStrings.FlowControlDescription));
				parameters.Add(new Parameter((int)SettingsParameter.StopBits, this._stopbits.ToString(), new string[] { StopBits.One.ToString(), StopBits.OnePointFive.ToString(), StopBits.Two.ToString() }, CultureStrings.StopBitsDescription));
				parameters.Add(new Parameter((int)SettingsParameter.Parity, this._parity.ToString(), new string[] { Parity.Even.ToString(), Parity.Mark.ToString(), Parity.None.ToString(), Parity.Odd.ToString(), Parity.Space.ToString() }, CultureStrings.ParityDescription));
				return parameters.ToArray();
			}
			set
			{
				// Unknown keys are ignored and absent keys keep their values. Enum names are
				// parsed case-insensitively, and a name that matches no member makes Enum.Parse
				// throw, leaving the earlier entries of the array already applied.
				foreach (Parameter parameter in value)
				{
					switch ((SettingsParameter)(parameter.Key))
					{
						case SettingsParameter.Baudrate: { this._baudrate = (uint)parameter.IntValue; break; }
						case SettingsParameter.Databits: { this._databits = (byte)parameter.IntValue; break; }
						case SettingsParameter.FlowControl: { this._flowControl = (FlowControl)System.Enum.Parse(typeof(FlowControl), parameter.StringValue, true); break; }
						case SettingsParameter.Parity: { this._parity = (Parity)System.Enum.Parse(typeof(Parity), parameter.StringValue, true); break; }
						case SettingsParameter.StopBits: { this._stopbits = (StopBits)System.Enum.Parse(typeof(StopBits), parameter.StringValue, true); break; }
					}
				}
			}
		}

		public Parameter[] GetParameters(PortType portType)
		{
			return this.Parameters;
		}

		/// <summary>
		/// Returns the current values, not the constructor's, so after a Parameters set these
		/// defaults reflect the change.
		/// </summary>
		public Parameter[] GetDefaultParameters(PortType portType)
		{
			return this.GetParameters(portType);
		}

		public bool IsPortSupported(PortType portType)
		{
			foreach (PortType type in this.PortTypes)
			{
				if (type == portType)
				{
					return true;
				}
			}

			return false;
		}

		public bool IsOpened
		{
			get { return this._isOpen; }
		}

		#endregion

		#region Protected

		/// <summary>
		/// These values are the Parameter keys: Baudrate is 1, then Databits 2, FlowControl 3,
		/// Parity 4 and StopBits 5.
		/// </summary>
		protected enum SettingsParameter
		{ 
			Baudrate = 1,
		    Databits,
			FlowControl,
		    Parity,
			StopBits
		}

		#endregion

		#region Private

		private void ThreadFunction()
		{
			try 
            {
				while (true)
                {
                    try
                    {
                        // Each round sends one request; a DeviceException from a missing, refused
                        // or empty answer is logged and polling goes on.
                        Packet answer = this._scale.SendPacket(new Packet(Command.GetScaleChanelState, System.Text.Encoding.ASCII.GetBytes("0030")));

                        // A reading is used only when at least 6 bytes came back and bits 0x01 and
                        // 0x10 of the first byte are both set; otherwise the round is skipped
                        // silently.
                        if ((answer.RecivedData.Length >= 6) && ((answer.RecivedData[0] & 0x01) > 0) && ((answer.RecivedData[0] & 0x10) > 0))
                        {
                            // The weight is the integer that Packet.ConvertByteArrayToInt forms
                            // from the received data at offset 2 with count 4, taken as grams.
                            int weight = Packet.ConvertByteArrayToInt(answer.RecivedData, 2, 4);

                            // Zero and negative readings raise no event.
                            if (weight > 0)
                            {
                                this.OnWeightInputed(new Quantity(weight, Quantity.QuantityTypes.Gram));
                            }
                        }
                    }
                    catch (DeviceException ex)
                    {
                        Log.Write(ex, this);
                    }

                    System.Threading.Thread.Sleep(100);
				}
			}
            catch (System.Threading.ThreadAbortException) { }
			catch (System.Exception ex)
			{
				// Any other exception is logged and ends the loop and the thread, so no further
				// weights are raised until the device is opened again.
				Log.Write(ex, this);
			}
		}

		#endregion

		#region Events

		public event WeightInputedEventHandler WeightInputed;

		/// <summary>
		/// Runs on the polling thread, so handlers are called there and not on the thread that
		/// called Open.
		/// </summary>
		private void OnWeightInputed(Quantity weight)
		{
			WeightInputedEventArgs e = new WeightInputedEventArgs(weight);

			if (this.WeightInputed != null)
			{
				this.WeightInputed(this, e);
			}
		}
		#endregion
	}
}
