/*
 * Draws a chart title as one Text primitive and carves the title's space out of the chart area.
 * Add skips hidden or empty titles. Otherwise it cuts a band Extent pixels deep from the side
 * named by the title's location and gives a new layer that band and the appearance, and
 * FillSceneGraph turns them into text. Titles added one after another each take their band from
 * the bounds the previous one returned.
 */
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// A chart title, written along its side in the band of its Extent.
	/// </summary>
	public class TitleLayer : ChartLayer
	{
		public TitleLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		/// <summary>Draws a visible title with text in its band of bounds; returns what is left of bounds.</summary>
		internal static Rectangle Add(IChartComponent component, ChartCore core, TitleAppearance title, Rectangle bounds, SceneGraph scene)
		{
			if (title == null || !title.Visible || title.Text.Length == 0)
				return bounds;

			int extent = title.Extent;
			Rectangle band;
			switch (title.location)
			{
				case TitleLocation.Top:
					// With bounds (0,0,400,300) and Extent 30, the band is (0,0,400,30) and the
					// bounds left over are (0,30,400,270).
					band = new Rectangle(bounds.Left, bounds.Top, bounds.Width, extent);
					bounds = Rectangle.FromLTRB(bounds.Left, bounds.Top + extent, bounds.Right, bounds.Bottom);
					break;
				case TitleLocation.Bottom:
					band = new Rectangle(bounds.Left, bounds.Bottom - extent, bounds.Width, extent);
					bounds.Height -= extent;
					break;
				case TitleLocation.Left:
					band = new Rectangle(bounds.Left, bounds.Top, extent, bounds.Height);
					bounds = Rectangle.FromLTRB(bounds.Left + extent, bounds.Top, bounds.Right, bounds.Bottom);
					break;
				// Any location other than Top, Bottom or Left takes its band from the right edge.
				default:
					band = new Rectangle(bounds.Right - extent, bounds.Top, extent, bounds.Height);
					bounds.Width -= extent;
					break;
			}
			TitleLayer layer = new TitleLayer(component, core);
			// The appearance has to be set first, because FillSceneGraph casts GetAppearance back
			// to TitleAppearance.
			layer.SetAppearance(title);
			layer.OuterBound = band;
			layer.FillSceneGraph(scene);
			return bounds;
		}

		public override void FillSceneGraph(SceneGraph scene)
		{
			TitleAppearance title = (TitleAppearance)this.GetAppearance();
			LabelStyle style = new LabelStyle();
			style.Font = title.Font;
			style.FontColor = title.FontColor;
			style.Orientation = title.orientation;
			style.HorizontalAlign = title.HorizontalAlign;
			style.VerticalAlign = StringAlignment.Center;
			Text text = new Text(this.outerBounds, title.Text, style);
			text.Layer = this;
			text.Path = "Title";
			// Under Text's rule, this leaves the rectangle behind the title unfilled.
			text.FitsInBox = false;
			scene.Add(text);
		}
	}
}
