using System.ComponentModel;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// One of the chart's four titles: the side it sits on, its text direction and the room it takes.
	/// </summary>
	public class TitleAppearance : ChartAppearance
	{
		private const int DEFAULT_EXTENT = 26;
		internal TitleLocation location;
		internal TextOrientation orientation;
		private int extent = DEFAULT_EXTENT;

		public TitleAppearance(IChartComponent component, TitleLocation location, TextOrientation orientation) : base(component)
		{
			this.location = location;
			this.orientation = orientation;
		}

		/// <summary>Pixels the title takes from the chart's edge.</summary>
		[DefaultValue(DEFAULT_EXTENT), NotifyParentProperty(true)]
		public int Extent
		{
			get { return this.extent; }
			set
			{
				this.ValidatePropertyInt("Extent", value, 0, 10000);
				this.extent = value;
				this.UpdateParentProperty();
			}
		}

		public void SetTitleLocation(TitleLocation location)
		{
			this.location = location;
		}

		public bool ShouldSerialize()
		{
			return this.extent != DEFAULT_EXTENT;
		}
	}
}
