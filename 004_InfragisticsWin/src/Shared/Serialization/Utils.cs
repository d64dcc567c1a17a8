using System;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;

namespace Infragistics.Shared.Serialization
{
	/// <summary>
	/// Writes and reads the properties of the suite's objects in their ISerializable members.
	/// </summary>
	public static class Utils
	{
		/// <summary>
		/// Saves a property whose type is serializable.
		/// </summary>
		public static void SerializeProperty(SerializationInfo info, string name, object value)
		{
			info.AddValue(name, value);
		}

		/// <summary>
		/// Saves a property whose runtime type varies; a value the formatter cannot save is left out.
		/// </summary>
		public static void SerializeObjectProperty(SerializationInfo info, string name, object value)
		{
			if (value == null || value.GetType().IsSerializable)
				info.AddValue(name, value);
		}

		/// <summary>
		/// Reads a saved value as the given type; a value that does not convert gives defaultValue.
		/// </summary>
		public static object DeserializeProperty(SerializationEntry entry, Type type, object defaultValue)
		{
			object value = entry.Value;

			if (value == null)
				return defaultValue;

			if (type.IsInstanceOfType(value))
				return value;

			try
			{
				if (type.IsEnum)
					return value is string ? Enum.Parse(type, (string)value) : Enum.ToObject(type, value);

				return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
			}
			catch (Exception e) when (e is FormatException || e is InvalidCastException || e is ArgumentException || e is OverflowException)
			{
				return defaultValue;
			}
		}

		public static object DeserializeObjectProperty(SerializationEntry entry)
		{
			return entry.Value;
		}

		/// <summary>
		/// A copy of value made by saving and reading it, its ISerializable members seeing context; null for null.
		/// </summary>
		internal static object Clone(object value, StreamingContext context = default(StreamingContext))
		{
			if (value == null)
				return null;

			BinaryFormatter formatter = new BinaryFormatter(null, context);

			using (MemoryStream stream = new MemoryStream())
			{
				formatter.Serialize(stream, value);
				stream.Position = 0;
				return formatter.Deserialize(stream);
			}
		}

		/// <summary>
		/// True for a serializable type of the suite's own namespaces, which a saved layout can always load again.
		/// </summary>
		public static bool IsSafelyInfragisticsSerializable(Type type)
		{
			string root = typeof(Utils).Namespace.Split('.')[0] + ".";

			return type.IsSerializable && type.FullName.StartsWith(root, StringComparison.Ordinal);
		}
	}
}
