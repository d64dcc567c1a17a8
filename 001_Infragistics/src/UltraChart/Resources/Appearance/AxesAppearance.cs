using System.ComponentModel;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The four axes of a chart that is not composite, laid out as a chart area lays out its axis items; X2 and Y2 start hidden.
	/// </summary>
	public class AxesAppearance : ChartAppearance
	{
		private readonly AxisItem[] axes = { new AxisItem(), new AxisItem(), new AxisItem(), new AxisItem() };

		public AxesAppearance(IChartComponent component) : base(component)
		{
			for (int i = 0; i < this.axes.Length; i++)
			{
				this.axes[i].axisNumber = (AxisNumber)i;
				this.axes[i].SetComponent(component);
			}
			this.X2.Visible = this.Y2.Visible = false;
		}

		/// <summary>The axis on the side the number names.</summary>
		internal AxisItem this[AxisNumber number]
		{
			get { return this.axes[(int)number]; }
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
