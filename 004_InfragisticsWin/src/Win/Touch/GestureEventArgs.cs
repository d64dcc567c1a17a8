using System;
using System.Drawing;

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// A touch gesture as the window's touch messages give it: the event, where it is (client coordinates) and how far a pan moved since its last event.
	/// </summary>
	public class GestureEventArgs : EventArgs
	{
		public GestureEventArgs(GestureEventIds gestureEventId, Point location, Point delta)
		{
			this.GestureEventId = gestureEventId;
			this.Location = location;
			this.Delta = delta;
		}

		public GestureEventIds GestureEventId { get; }

		public Point Location { get; }

		public Point Delta { get; }
	}
}
