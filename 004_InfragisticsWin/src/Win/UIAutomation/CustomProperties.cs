using System.Collections.Generic;

namespace Infragistics.Win.UIAutomation
{
	/// <summary>
	/// Values of the properties an element publishes beyond the standard ones, by name; clients read them under the id that GetPropertyId gives.
	/// </summary>
	public class CustomProperties
	{
		/// <summary>Custom property ids start above the range of the standard ones.</summary>
		private const int FirstPropertyId = 0x10000;

		private static readonly List<string> registeredNames = new List<string>();

		private readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public object this[string name]
		{
			get
			{
				object value;
				this.values.TryGetValue(name, out value);
				return value;
			}
			set
			{
				this.values[name] = value;
			}
		}

		/// <summary>
		/// Returns the property id under which clients read the custom property of this name.
		/// </summary>
		public static int GetPropertyId(string name)
		{
			lock (registeredNames)
			{
				int index = registeredNames.IndexOf(name);

				if (index < 0)
				{
					index = registeredNames.Count;
					registeredNames.Add(name);
				}

				return FirstPropertyId + index;
			}
		}

		/// <summary>
		/// Returns the name registered under a property id, or null.
		/// </summary>
		internal static string GetPropertyName(int propertyId)
		{
			lock (registeredNames)
			{
				int index = propertyId - FirstPropertyId;

				return index >= 0 && index < registeredNames.Count ? registeredNames[index] : null;
			}
		}
	}
}
