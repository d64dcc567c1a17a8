using System.Drawing;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// A string drawn within its bounds, rotated by RotationAngle degrees.
	/// </summary>
	public class Text : Primitive
	{
		private string _TextString;
		private Font _Font;
		private double _RotationAngle;

		public string TextString
		{
			get { return this._TextString; }
			set { this._TextString = value; }
		}

		public Font Font
		{
			get { return this._Font; }
			set { this._Font = value; }
		}

		public double RotationAngle
		{
			get { return this._RotationAngle; }
			set { this._RotationAngle = value; }
		}
	}
}
