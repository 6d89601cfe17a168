// Stand-in for the host program's globals (QuaneRen.Globals): the log, quantities and device
// parameters. Only the members that the drivers and the host example call.
using System;

namespace QuaneRen.Globals
{
	public static class Log
	{
		public static void Write(Exception ex)
		{
			Write(ex, null);
		}

		/// <summary>
		/// One line to standard error: the sender's type, if any, the exception's type and message.
		/// </summary>
		public static void Write(Exception ex, object sender)
		{
			Console.Error.WriteLine("{0}{1}: {2}", sender == null ? "" : sender.GetType().Name + ": ", ex.GetType().Name, ex.Message);
		}
	}

	public class Quantity
	{
		public enum QuantityTypes
		{
			Gram
		}

		public Quantity(decimal value, QuantityTypes type)
		{
			Value = value;
			Type = type;
		}

		public decimal Value { get; private set; }
		public QuantityTypes Type { get; private set; }
	}
}

// A type and a namespace can't share one full name, so Quantity itself sits in QuaneRen.Globals.
namespace QuaneRen.Globals.Units.Quantity
{
	public enum QuantityTypes
	{
		Weight
	}
}

namespace QuaneRen.Globals.Parameters
{
	/// <summary>
	/// A device setting: an integer or a string value under an integer key, with its description.
	/// The allowed values and limits are the host's to check; this stand-in does not keep them.
	/// </summary>
	public class Parameter
	{
		public Parameter(int key, int value, int[] values, string description) : this(key, description) { IntValue = value; }

		public Parameter(int key, int value, int min, int max, string description) : this(key, description) { IntValue = value; }

		public Parameter(int key, string value, string[] values, string description) : this(key, description) { StringValue = value; }

		public Parameter(int key, string value, int minLength, int maxLength, string description) : this(key, description) { StringValue = value; }

		private Parameter(int key, string description)
		{
			Key = key;
			Description = description;
		}

		public int Key { get; private set; }
		public int IntValue { get; private set; }
		public string StringValue { get; private set; }
		public string Description { get; private set; }
	}
}
