namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// An ellipse filled and outlined within its bounds.
	/// </summary>
	public class Ellipse : Primitive
	{
		private StrokeElement _StrokeElement;

		public StrokeElement StrokeElement
		{
			get { return this._StrokeElement; }
			set { this._StrokeElement = value; }
		}
	}
}
