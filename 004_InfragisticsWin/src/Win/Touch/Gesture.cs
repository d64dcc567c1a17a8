using System.Drawing;

namespace Infragistics.Win.Touch
{
	/// <summary>
	/// A touch gesture: its kind and where, in client coordinates, it started.
	/// </summary>
	public class Gesture
	{
		private GestureModes mode;
		private Point location;

		public Gesture(GestureModes mode, Point location)
		{
			this.mode = mode;
			this.location = location;
		}

		public GestureModes Mode
		{
			get { return this.mode; }
		}

		public Point Location
		{
			get { return this.location; }
		}
	}
}
