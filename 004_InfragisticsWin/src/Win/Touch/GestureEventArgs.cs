using System;

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// Data of a gesture event.
	/// </summary>
	public class GestureEventArgs : EventArgs
	{
		private Gesture gesture;

		public GestureEventArgs(Gesture gesture)
		{
			this.gesture = gesture;
		}

		public Gesture Gesture
		{
			get { return this.gesture; }
		}
	}
}
