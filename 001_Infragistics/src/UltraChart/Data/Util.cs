using System;
using System.Collections.Generic;

namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// Type and value helpers for chart data.
	/// </summary>
	public class Util
	{
		/// <summary>The numeric value types.</summary>
		public static readonly Dictionary<Type, bool> NumericTypes = new Dictionary<Type, bool>
		{
			{ typeof(byte), true }, { typeof(sbyte), true }, { typeof(short), true }, { typeof(ushort), true },
			{ typeof(int), true }, { typeof(uint), true }, { typeof(long), true }, { typeof(ulong), true },
			{ typeof(float), true }, { typeof(double), true }, { typeof(decimal), true }
		};

		/// <summary>
		/// The date the object is or reads as, DateTime.MinValue when it is none.
		/// </summary>
		public static DateTime DateTimeFromObject(object o)
		{
			if (o is DateTime)
				return (DateTime)o;

			DateTime result;
			if (o != null && DateTime.TryParse(o.ToString(), out result))
				return result;

			return DateTime.MinValue;
		}
	}
}
