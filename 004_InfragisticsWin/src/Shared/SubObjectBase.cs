using System;
using System.ComponentModel;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base of the objects that a control's property holds, which tell their owner when one of their properties changes.
	/// </summary>
	public class SubObjectBase
	{
		/// <summary>
		/// Raised with the name of the property that changed.
		/// </summary>
		public event PropertyChangedEventHandler SubObjectPropChanged;

		protected void NotifyPropChange(Enum propertyId)
		{
			PropertyChangedEventHandler handler = this.SubObjectPropChanged;

			if (handler != null)
				handler(this, new PropertyChangedEventArgs(propertyId.ToString()));
		}
	}
}
