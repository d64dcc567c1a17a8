/*
 * Paints the background and frame of a rectangle as one Box in the scene. The fill comes from the
 * PE paint element when one is set, otherwise from the background image or, with no image, the
 * background colour. The rectangle is the outer bounds, which InitializeClipBounds sets to the
 * whole chart or a caller sets through OuterBound. The frame's thickness, colour, corner radius
 * and line style come from the layer's appearance when it is a BorderAppearance; with any other
 * appearance there is no stroke, no rounding and a solid line.
 */
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// The background and the frame of the chart or a chart area; what lies inside the frame is its inner bounds.
	/// </summary>
	public class BorderLayer : ChartLayer
	{
		private Color backgroundColor = Color.White;
		private Image backgroundImage;
		private ImageFitStyle backgroundImageStyle = ImageFitStyle.StretchedFit;
		private PaintElement pe;

		public BorderLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		public void SetBackgroundColor(Color color)
		{
			this.backgroundColor = color;
		}

		public Color GetBackgroundColor()
		{
			return this.backgroundColor;
		}

		public void SetBackgroundImage(Image image)
		{
			this.backgroundImage = image;
		}

		public Image GetBackgroundImage()
		{
			return this.backgroundImage;
		}

		public ImageFitStyle BackgroundImageStyle
		{
			get { return this.backgroundImageStyle; }
			set { this.backgroundImageStyle = value; }
		}

		/// <summary>The background's paint; when null the background colour or image fills it.</summary>
		public PaintElement PE
		{
			get { return this.pe; }
			set { this.pe = value; }
		}

		public Rectangle GetOuterBounds()
		{
			return this.outerBounds;
		}

		public Rectangle GetInnerBounds()
		{
			// The inner bounds shrink by the border thickness on every side: outer (0,0,100,50)
			// with thickness 3 gives (3,3,94,44).
			Rectangle inner = this.outerBounds;
			int thickness = this.Border != null ? this.Border.Thickness : 0;
			inner.Inflate(-thickness, -thickness);
			return inner;
		}

		/// <summary>Takes the whole chart as the layer's bounds, once the control has its size.</summary>
		public void InitializeClipBounds()
		{
			if (this.ChartCore != null)
				this.outerBounds = new Rectangle(0, 0, this.ChartCore.Width, this.ChartCore.Height);
		}

		private BorderAppearance Border
		{
			get { return this.GetAppearance() as BorderAppearance; }
		}

		public override void FillSceneGraph(SceneGraph scene)
		{
			// A PE that has been set is cloned, so the stroke written below goes on the copy and
			// not on the element the caller holds.
			PaintElement fill = this.pe;
			if (fill == null)
			{
				fill = this.backgroundImage != null ? new PaintElement(this.backgroundImage) : new PaintElement(this.backgroundColor);
				fill.ImageFitStyle = this.backgroundImageStyle;
			}
			else
				fill = fill.Clone();

			BorderAppearance border = this.Border;
			Rectangle rect = this.outerBounds;
			fill.StrokeWidth = border != null ? border.Thickness : 0;
			if (border != null)
			{
				fill.Stroke = border.Color;
				// The stroke opacity is the border colour's alpha.
				fill.StrokeOpacity = border.Color.A;
				// The box is inset by half the thickness, rounded up (5 gives 2+1=3, 4 gives 2),
				// so a stroke centred on the box edge stays within the outer bounds.
				rect.Inflate(-border.Thickness / 2 - border.Thickness % 2, -border.Thickness / 2 - border.Thickness % 2);
			}
			Box box = new Box(rect);
			box.PE = fill;
			box.Roundness = border != null ? border.CornerRadius : 0;
			box.lineStyle = new LineStyle(LineCapStyle.NoAnchor, LineCapStyle.NoAnchor, border != null ? border.DrawStyle : LineDrawStyle.Solid);
			box.Layer = this;
			box.Path = this.Path;
			scene.Add(box);
		}
	}
}
