using System;

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// Data of a gesture event, handed to the control's default action.
	/// </summary>
	public class GestureEventArgs : EventArgs
	{
	}
}
