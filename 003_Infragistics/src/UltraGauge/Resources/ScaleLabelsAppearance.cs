namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// The labels of a scale: one every Frequency values at Extent across it.
	/// </summary>
	public class ScaleLabelsAppearance : GaugeScaleLabelsAppearance
	{
		public ScaleLabelsAppearance()
			: base(null)
		{
		}

		internal void CopyTo(ScaleLabelsAppearance labels)
		{
			labels.Frequency = this.Frequency;
			labels.PostInitial = this.PostInitial;
			labels.PreTerminal = this.PreTerminal;
			labels.Extent = this.Extent;
			labels.EqualFontScaling = this.EqualFontScaling;
			labels.FormatString = this.FormatString;
			labels.Font = this.Font;
			labels.RotationAngle = this.RotationAngle;
			if (this.BrushElement != null)
				labels.BrushElement = (BrushElement)this.BrushElement.OnClone();
		}
	}
}
