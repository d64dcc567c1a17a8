using System.ComponentModel;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The four axes of a chart that is not composite, laid out as a chart area lays out its axis items.
	/// </summary>
	public class AxesAppearance : ChartAppearance
	{
		private readonly AxisItem[] axes = { new AxisItem(), new AxisItem(), new AxisItem(), new AxisItem() };

		public AxesAppearance(IChartComponent component) : base(component)
		{
			foreach (AxisItem axis in this.axes)
				axis.SetComponent(component);
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public AxisItem X
		{
			get { return this.axes[0]; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public AxisItem Y
		{
			get { return this.axes[1]; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public AxisItem X2
		{
			get { return this.axes[2]; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public AxisItem Y2
		{
			get { return this.axes[3]; }
		}
	}
}
