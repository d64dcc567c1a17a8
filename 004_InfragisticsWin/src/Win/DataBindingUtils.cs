using System;
using System.Collections.Generic;

namespace Infragistics.Win
{
	/// <summary>
	/// Helpers for data binding.
	/// </summary>
	public static class DataBindingUtils
	{
		/// <summary>
		/// True when the type is or implements IEnumerable&lt;T&gt;, a string aside (its characters are no list).
		/// </summary>
		public static bool ImplementsGenericIEnumerable(Type type)
		{
			if (type == null || type == typeof(string))
				return false;

			if (type.IsGenericType && type.GetGenericTypeDefinition() == typeof(IEnumerable<>))
				return true;

			foreach (Type interfaceType in type.GetInterfaces())
			{
				if (interfaceType.IsGenericType && interfaceType.GetGenericTypeDefinition() == typeof(IEnumerable<>))
					return true;
			}

			return false;
		}
	}
}
