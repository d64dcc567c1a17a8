using System;
using System.Drawing;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// The polar chart's layer; it draws no data, and gives the cross hair the circle of its plot area.
	/// </summary>
	public class PolarLayer : ChartLayer
	{
		public PolarLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		public Point CenterResolved
		{
			get { return new Point(this.outerBounds.X + this.outerBounds.Width / 2, this.outerBounds.Y + this.outerBounds.Height / 2); }
		}

		public int RadiusResolved
		{
			get { return Math.Min(this.outerBounds.Width, this.outerBounds.Height) / 2; }
		}
	}
}
