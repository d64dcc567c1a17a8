using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// An element of a chart's scene, with the data it shows and how it is painted.
	/// </summary>
	public abstract class Primitive
	{
		public int Row;
		public int Column;
		public ChartLayer Layer;
		/// <summary>Where the primitive sits in the chart, such as "Legend".</summary>
		public string Path;
		public object Value;
		public bool Visible = true;
		public ChartType Chart;
		public PrimitiveCaps Caps;
		public IDataPoint DataPoint;
		public ISeries Series;
		public PaintElement PE;
		public LineStyle lineStyle;

		/// <summary>The outline in pixels; null for a primitive that has no shape.</summary>
		internal virtual GraphicsPath GetPath()
		{
			return null;
		}

		/// <summary>Whether the outline is filled, or only stroked.</summary>
		internal virtual bool Filled
		{
			get { return true; }
		}
	}
}
