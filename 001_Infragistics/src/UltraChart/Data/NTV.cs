using System;
using System.ComponentModel;
using System.Data;
using System.Reflection;

namespace Infragistics.UltraChart.Data
{
    /// <summary>
    /// A class that represents a name, type, value triple.
    /// </summary>
	internal class NTV
	{
		private string _Name;
		private Type _Type;
		private object _Value;

        /// <summary>
        /// The name of the field.
        /// </summary>
		public string Name
		{
			get
			{
				return _Name;
			}
			set
			{
				_Name = value;
			}
		}
        /// <summary>
        /// The type of the field.
        /// </summary>
		public Type Type
		{
			get
			{
				return _Type;
			}
			set
			{
				_Type = value;
			}
		}
        /// <summary>
        /// The value of the field.
        /// </summary>
		public object Value
		{
			get
			{
				return _Value;
			}
			set
			{
				_Value = value;
			}
		}

        /// <summary>
        /// Creates a new NTV
        /// </summary>
        /// <param name="name">The name of the field</param>
        /// <param name="type">The Type of the field</param>
        /// <param name="val">The value of the field.</param>
		public NTV(string name, Type type, object val)
		{
			Name = name;
			Type = type;
			Value = val;
		}

        /// <summary>
        /// Inspects the specified DataRow and returns an array of NTVs, one for each field.
        /// </summary>
        /// <param name="objectUnderObservation">The object to inspect for NTVs.</param>
        /// <returns>An array of NTVs inspected from the given data row.</returns>
		static public NTV[] GetNTV( object objectUnderObservation )
		{
			return GetNTV(objectUnderObservation, null);
		}

		static public NTV[] GetNTV( object objectUnderObservation, PropertyDescriptorCollection props)
		{
			// Without a shared property set, the properties of this object are read through
			// TypeDescriptor. That follows custom type descriptors, such as DataRowView columns.
			if (props == null) props = TypeDescriptor.GetProperties(objectUnderObservation);

			NTV[] NTVs = new NTV[props.Count];

			for(int i =0; i < props.Count; i++)
			{
				object val = props[i].GetValue(objectUnderObservation);
				// DBNull from a data row is stored as null, so callers have only one empty value
				// to test for.
				if (val is DBNull) 
					val = null;
				// The declared property type is kept even when val is null. The adapter's type
				// checks rely on it.
				NTVs[i] = new NTV( props[i].Name, props[i].PropertyType, val);
			}

			return NTVs;
		}
	}
}
