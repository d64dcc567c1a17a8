using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Base of the settings that belong to one chart type.
	/// </summary>
	public class ChartTypeAppearance : ChartAppearance
	{
		public ChartTypeAppearance()
		{
		}

		public ChartTypeAppearance(IChartComponent component) : base(component)
		{
		}

		[Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IChartComponent ChartComponent
		{
			get { return this.component; }
		}

		/// <summary>True when a setting differs from its default; the base holds none.</summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual bool ShouldSerialize()
		{
			return false;
		}
	}
}
