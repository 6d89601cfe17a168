// Stand-in for the host program's device framework (QuaneRen.Devices): ports, device
// exceptions, the device interfaces the drivers implement and their events. Only the
// members that the drivers and the host example call.
using System;
using System.Data;
using QuaneRen.Globals;
using QuaneRen.Globals.Parameters;

namespace QuaneRen.Devices
{
	public enum PortType
	{
		Com,
		Tty,
		LAN
	}

	public class Port
	{
		public Port(PortType type, int number) : this(type, number, null) { }

		public Port(PortType type, int number, string ipAddress)
		{
			Type = type;
			Number = number;
			IPAddress = ipAddress;
		}

		public PortType Type { get; private set; }
		public int Number { get; private set; }
		public string IPAddress { get; private set; }

		/// <summary>
		/// The serial device name: /dev/ttyS{n} (Com) or /dev/ttyUSB{n} (Tty) on Unix, COM{n} elsewhere.
		/// </summary>
		public override string ToString()
		{
			if (Environment.OSVersion.Platform != PlatformID.Unix)
				return "COM" + Number;
			return (Type == PortType.Tty ? "/dev/ttyUSB" : "/dev/ttyS") + Number;
		}
	}

	public class DeviceException : Exception
	{
		public DeviceException(string message) : base(message) { }
		public DeviceException(string message, Exception innerException) : base(message, innerException) { }
	}

	public class ScaleException : DeviceException
	{
		public ScaleException(string message) : base(message) { }
		public ScaleException(string message, Exception innerException) : base(message, innerException) { }
	}

	public interface IDevice
	{
		string DeviceName { get; }
		string DeviceFriendlyName { get; }
		Port DefaultPort { get; }
		PortType[] PortTypes { get; }
		void Open(Port port);
		void Close();
		bool IsOpened { get; }
		Parameter[] Parameters { get; set; }
		Parameter[] GetParameters(PortType portType);
		Parameter[] GetDefaultParameters(PortType portType);
		bool IsPortSupported(PortType portType);
	}

	public interface IScaleInput : IDevice
	{
		event WeightInputedEventHandler WeightInputed;
	}

	public interface ILabelPrintScale : IDevice
	{
		string[] NomDirsList { get; }
		string[] ReportDirsList { get; }
		void WriteDir(DataRow record);
		DataTable ReadDir(string dirName);
		bool HasDir(string dirName);
		void ClearAllDirs();
		void ClearReports();
		void ClearDir(string dirName);
		event ScaleMessageEventHandler ScaleMessage;
	}

	public delegate void WeightInputedEventHandler(object sender, WeightInputedEventArgs e);

	public class WeightInputedEventArgs : EventArgs
	{
		public WeightInputedEventArgs(Quantity weight) { Weight = weight; }
		public Quantity Weight { get; private set; }
	}

	public delegate void ScaleMessageEventHandler(object sender, ScaleMessageArgs e);

	public class ScaleMessageArgs : EventArgs
	{
		public ScaleMessageArgs(string message) { Message = message; }
		public string Message { get; private set; }
	}
}

namespace QuaneRen.Devices.IO
{
	public enum FlowControl
	{
		None,
		Rts,
		Xon
	}
}
