using System.ComponentModel;
using System.Drawing;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The chart's legend: whether it shows, the side it takes and how much of the chart it takes.
	/// </summary>
	public class LegendAppearance : ChartAppearance
	{
		private const int DEFAULT_SPAN = 25;
		private bool visible;
		private LegendLocation location = LegendLocation.Right;
		private int spanPercentage = DEFAULT_SPAN;
		private Font font = DefaultConstants.D_TextFont;

		public LegendAppearance(IChartComponent component) : base(component)
		{
		}

		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				this.visible = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(LegendLocation.Right), NotifyParentProperty(true)]
		public LegendLocation Location
		{
			get { return this.location; }
			set
			{
				this.location = value;
				this.UpdateParentProperty();
			}
		}

		/// <summary>Percent of the chart's width (or height, at the top or bottom) the legend takes.</summary>
		[DefaultValue(DEFAULT_SPAN), NotifyParentProperty(true)]
		public int SpanPercentage
		{
			get { return this.spanPercentage; }
			set
			{
				this.ValidatePropertyInt("SpanPercentage", value, 0, 100);
				this.spanPercentage = value;
				this.UpdateParentProperty();
			}
		}

		[NotifyParentProperty(true)]
		public Font Font
		{
			get { return this.font; }
			set
			{
				this.font = value;
				this.UpdateParentProperty();
			}
		}

		public bool ShouldSerialize()
		{
			return this.visible || this.location != LegendLocation.Right || this.spanPercentage != DEFAULT_SPAN || this.font != DefaultConstants.D_TextFont;
		}
	}

	public enum LegendLocation
	{
		Left,
		Right,
		Top,
		Bottom
	}
}
