/*
 * Carries one PropChangeInfo to the handlers of property-change events; the info holds the changed
 * object, the property and its trigger chain.
 */
using System;

namespace Infragistics.Shared
{
	public delegate void PropChangeEventHandler(object sender, PropChangeEventArgs e);

	/// <summary>
	/// Data of the SubObjectPropChanged event.
	/// </summary>
	public class PropChangeEventArgs : EventArgs
	{
		private PropChangeInfo changeInfo;

		public PropChangeEventArgs(PropChangeInfo changeInfo)
		{
			this.changeInfo = changeInfo;
		}

		public PropChangeInfo ChangeInfo
		{
			get { return this.changeInfo; }
		}
	}
}
