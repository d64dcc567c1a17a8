/*
 * Carves a legend band off one side of the chart bounds and fills it with a coloured swatch and a
 * label for each data row. Add works out the band, builds a LegendLayer for it, fills the scene at
 * once and returns the bounds left over for the rest of the chart. The swatch colours come from
 * the data layer's paint elements for rows, so the legend matches the row colours that layer uses.
 */
using System;
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// The legend: a swatch of each row's colour in the data layer and the row's label.
	/// </summary>
	public class LegendLayer : ChartLayer
	{
		private const int ItemHeight = 16;
		private ChartLayer dataLayer;

		public LegendLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		/// <summary>Draws the legend in its share of bounds on its side; returns what is left of bounds.</summary>
		internal static Rectangle Add(IChartComponent component, ChartCore core, LegendAppearance legend, ChartLayer dataLayer, IChartData data, Rectangle bounds, SceneGraph scene)
		{
			// The band takes SpanPercentage of the bounds: 25% of a width of 400 gives 100 pixels.
			int across = bounds.Width * legend.SpanPercentage / 100;
			int down = bounds.Height * legend.SpanPercentage / 100;
			Rectangle band;
			switch (legend.Location)
			{
				case LegendLocation.Left:
					band = new Rectangle(bounds.Left, bounds.Top, across, bounds.Height);
					bounds = Rectangle.FromLTRB(bounds.Left + across, bounds.Top, bounds.Right, bounds.Bottom);
					break;
				case LegendLocation.Top:
					band = new Rectangle(bounds.Left, bounds.Top, bounds.Width, down);
					bounds = Rectangle.FromLTRB(bounds.Left, bounds.Top + down, bounds.Right, bounds.Bottom);
					break;
				case LegendLocation.Bottom:
					band = new Rectangle(bounds.Left, bounds.Bottom - down, bounds.Width, down);
					// A bottom band only shortens the bounds; their top stays where it was.
					bounds.Height -= down;
					break;
				// Right and any other location put the band at the right edge.
				default:
					band = new Rectangle(bounds.Right - across, bounds.Top, across, bounds.Height);
					bounds.Width -= across;
					break;
			}
			LegendLayer layer = new LegendLayer(component, core);
			layer.dataLayer = dataLayer;
			layer.SetAppearance(legend);
			layer.SetData(data);
			layer.OuterBound = band;
			layer.FillSceneGraph(scene);
			return bounds;
		}

		public override void FillSceneGraph(SceneGraph scene)
		{
			if (this.data == null)
				return;
			LegendAppearance legend = (LegendAppearance)this.GetAppearance();
			LabelStyle style = new LabelStyle();
			style.Font = legend.Font;
			style.VerticalAlign = StringAlignment.Center;
			// Rows that do not fit are dropped: a height of 100 holds (100-4)/16 = 6 rows.
			// Math.Max keeps the count at zero when the band is under 4 pixels tall.
			int rows = Math.Min(this.data.GetRowCount(), Math.Max(0, (this.outerBounds.Height - 4) / ItemHeight));
			for (int row = 0; row < rows; row++)
			{
				int top = this.outerBounds.Top + 4 + row * ItemHeight;
				// The swatch is a 10-pixel square, 3 pixels below the row's top, which centres it
				// in the 16-pixel row.
				Box swatch = new Box(new Rectangle(this.outerBounds.Left + 4, top + 3, ItemHeight - 6, ItemHeight - 6));
				swatch.Row = row;
				// With forLine true and no series, the row index picks the palette colour and sets
				// Stroke, which the swatch fills with. Without a data layer, this layer's own
				// palette is used.
				PaintElement pe = (this.dataLayer ?? this).GetPE(swatch, null, null, true);
				swatch.PE = new PaintElement(pe.Stroke);
				swatch.Layer = this;
				swatch.Path = "Legend";
				scene.Add(swatch);
				// The label runs from 4 pixels past the swatch to 4 pixels short of the band's
				// right edge.
				Text label = new Text(new Rectangle(swatch.rect.Right + 4, top, this.outerBounds.Right - swatch.rect.Right - 8, ItemHeight), Convert.ToString(this.data.GetRowLabel(row)), style);
				label.Row = row;
				label.Layer = this;
				label.Path = "Legend";
				label.FitsInBox = false;
				scene.Add(label);
			}
		}
	}
}
