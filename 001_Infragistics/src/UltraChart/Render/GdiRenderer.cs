/*
 * Renders a SceneGraph with GDI+, either into a bitmap kept between calls or onto a Graphics the
 * caller gives. The shadow scene is drawn first, then the scene. Each visible primitive raises
 * ChartDrawItem and goes to the SVG and Flash containers while they are set. Then a
 * GraphicsContext resets and narrows the clip, text is drawn rotated about its box's centre, and
 * any other primitive is filled and stroked from its PaintElement. The virtual brush, pen and text
 * colour methods let subclasses change how elements are painted.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Render
{
	/// <summary>
	/// Draws a chart's scene with GDI+, handing each primitive to the SVG or Flash container while one is set.
	/// </summary>
	public class GdiRenderer
	{
		/// <summary>The image of the last scene rendered by RenderChart without a Graphics.</summary>
		public Bitmap chartImage;
		private Color backColor = Color.White;
		/// <summary>
		/// Starts empty and is drawn before the scene on each RenderChart, so shadows lie beneath.
		/// </summary>
		private SceneGraph shadowScene = new SceneGraph();
		private FlashContainer flashContainer;
		private SvgContainer svgContainer;

		public event ChartDrawItemEventHandler ChartDrawItem;

		/// <summary>The colour the chart image is cleared to.</summary>
		public Color BackColor
		{
			get { return this.backColor; }
			set { this.backColor = value; }
		}

		/// <summary>Primitives drawn beneath the scene, such as shadows.</summary>
		public SceneGraph ShadowScene
		{
			get { return this.shadowScene; }
		}

		public FlashContainer FlashContainer
		{
			get { return this.flashContainer; }
			set { this.flashContainer = value; }
		}

		public SvgContainer SvgContainer
		{
			get { return this.svgContainer; }
			set { this.svgContainer = value; }
		}

		public Bitmap GetImage()
		{
			return this.chartImage;
		}

		public void RenderChart(SceneGraph scene, int width, int height)
		{
			this.RenderChart(scene, new Size(width, height), SizeF.Empty);
		}

		/// <summary>
		/// Renders into the chart image at the size, and at the DPI unless it is empty.
		/// </summary>
		public void RenderChart(SceneGraph scene, Size size, SizeF dpi)
		{
			// Bitmap rejects a zero size, so each side is at least 1; 0 by 300 becomes 1 by 300.
			size = new Size(Math.Max(size.Width, 1), Math.Max(size.Height, 1));
			// The bitmap is kept across calls of the same size. When the size changes it is
			// replaced and the old one disposed.
			if (this.chartImage == null || this.chartImage.Size != size)
			{
				if (this.chartImage != null)
					this.chartImage.Dispose();
				this.chartImage = new Bitmap(size.Width, size.Height);
				// A new bitmap reports 0 DPI under libgdiplus; a Graphics on it has the screen's.
				using (Graphics screen = Graphics.FromImage(this.chartImage))
					this.chartImage.SetResolution(screen.DpiX, screen.DpiY);
			}
			// A given DPI overrides the screen DPI and stays on the bitmap for later calls of the
			// same size.
			if (!dpi.IsEmpty)
				this.chartImage.SetResolution(dpi.Width, dpi.Height);

			using (Graphics g = Graphics.FromImage(this.chartImage))
			{
				// Clearing first means nothing of the previous render shows through.
				g.Clear(this.backColor);
				this.RenderSceneGraph(this.shadowScene, g);
				this.RenderSceneGraph(scene, g);
			}
		}

		/// <summary>Renders onto the Graphics, such as a printed page.</summary>
		public void RenderChart(SceneGraph scene, int width, int height, Graphics g)
		{
			// Saving and restoring leaves the caller's clip and transform as they were. The
			// rectangle only narrows what the Graphics already clips to.
			GraphicsState state = g.Save();
			g.SetClip(new Rectangle(0, 0, width, height), CombineMode.Intersect);
			this.RenderSceneGraph(this.shadowScene, g);
			this.RenderSceneGraph(scene, g);
			g.Restore(state);
		}

		/// <summary>
		/// Draws each visible primitive in order, raising ChartDrawItem before it.
		/// </summary>
		public void RenderSceneGraph(SceneGraph scene, Graphics g)
		{
			if (scene == null)
				return;

			// The clip at entry is the base each GraphicsContext starts from. Graphics.Clip
			// returns a copy, which is disposed at the end.
			GraphicsState state = g.Save();
			Region clip = g.Clip;
			foreach (Primitive primitive in scene)
			{
				if (!primitive.Visible)
					continue;

				// Handlers see each primitive before it is drawn. The containers receive every
				// visible primitive, contexts and text included.
				if (this.ChartDrawItem != null)
					this.ChartDrawItem(this, new ChartDrawItemEventArgs(g, primitive));
				if (this.svgContainer != null)
					this.svgContainer.Add(primitive);
				if (this.flashContainer != null)
					this.flashContainer.Add(primitive);

				GraphicsContext context = primitive as GraphicsContext;
				if (context != null)
				{
					// A context replaces the clip rather than nesting: it resets to the entry clip
					// and, when it clips, intersects its bounds. Later primitives draw under it
					// until the next context.
					g.Clip = clip.Clone();
					if (context.Clips)
						g.SetClip(context.GetClipBounds(), CombineMode.Intersect);
				}
				else if (primitive is Text)
					this.DrawText(g, (Text)primitive);
				else
					this.DrawShape(g, primitive);
			}
			g.Restore(state);
			clip.Dispose();
		}

		private void DrawShape(Graphics g, Primitive primitive)
		{
			PaintElement pe = primitive.PE;
			PointSet set = primitive as PointSet;
			// A point set with a font is drawn only as its character centred on each non-empty
			// point. It uses the fill colour, or black without a paint element.
			if (set != null && set.font != null)
			{
				using (Brush brush = new SolidBrush(pe != null ? pe.Fill : Color.Black))
				using (StringFormat format = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center })
				{
					foreach (DataPoint dp in set.points)
					{
						if (!dp.Empty)
							g.DrawString(set.character.ToString(), set.font, brush, dp.point, format);
					}
				}
				return;
			}

			if (pe == null)
				return;

			using (GraphicsPath path = primitive.GetPath())
			{
				if (path == null)
					return;

				// Fill and stroke are independent, so a primitive may get either, both or neither.
				if (primitive.Filled && pe.ElementType != PaintElementType.None)
				{
					Brush brush = this.GetBrush(pe, Rectangle.Round(path.GetBounds()));
					g.FillPath(brush, path);
					// The shared transparent brush and the element's custom brush are owned
					// elsewhere, so only other brushes are disposed here.
					if (brush != Brushes.Transparent && brush != pe.CustomBrush)
						brush.Dispose();
				}
				if (pe.StrokeWidth > 0)
				{
					using (Pen pen = this.GetPen(pe))
					{
						pen.DashStyle = GetDashStyle(primitive.lineStyle);
						LineCap cap;
						// A cap is set only when the style's name parses as a LineCap member;
						// otherwise the pen keeps its default.
						if (primitive.lineStyle != null && Enum.TryParse(primitive.lineStyle.StartStyle.ToString(), out cap))
							pen.StartCap = cap;
						if (primitive.lineStyle != null && Enum.TryParse(primitive.lineStyle.EndStyle.ToString(), out cap))
							pen.EndCap = cap;
						g.DrawPath(pen, path);
					}
				}
			}
		}

		private void DrawText(Graphics g, Text text)
		{
			// A missing style falls back to a default LabelStyle.
			LabelStyle style = text.labelStyle ?? new LabelStyle();
			if (string.IsNullOrEmpty(text.text))
				return;

			Rectangle r = text.bounds;
			bool inBox = r.Width > 0 && r.Height > 0;
			// The white background covers the box before the Dx and Dy offset is applied.
			if (text.FitsInBox && inBox)
				g.FillRectangle(Brushes.White, r);

			r.Offset(style.Dx, style.Dy);
			float angle = GetAngle(style);
			GraphicsState state = g.Save();
			// The text is drawn about the centre of the shifted box, so rotation turns it in
			// place.
			g.TranslateTransform(r.X + r.Width / 2f, r.Y + r.Height / 2f);
			g.RotateTransform(angle);
			using (Brush brush = new SolidBrush(this.GetTextColor(style.FontColor)))
			using (StringFormat format = GetFormat(style))
			{
				if (inBox)
				{
					// At 90 or 270 degrees the box's width and height swap so the rotated text
					// fills the same area: a 20 by 100 box at -90 lays text along the 100.
					SizeF size = Math.Abs(angle) % 180 == 90 ? new SizeF(r.Height, r.Width) : (SizeF)r.Size;
					g.DrawString(text.text, style.Font, brush, new RectangleF(-size.Width / 2, -size.Height / 2, size.Width, size.Height), format);
				}
				else
					g.DrawString(text.text, style.Font, brush, PointF.Empty, format);
			}
			g.Restore(state);
		}

		/// <summary>The brush for a fill of the element over the bounds.</summary>
		protected virtual Brush GetBrush(PaintElement pe, Rectangle bounds)
		{
			// These virtual methods are where a subclass changes brushes, pens and text colours.
			return PaintElement.GetBrush(pe, bounds);
		}

		protected virtual Pen GetPen(PaintElement pe)
		{
			return PaintElement.GetPen(pe);
		}

		protected virtual Color GetTextColor(Color color)
		{
			return color;
		}

		/// <summary>The text's rotation in degrees, clockwise.</summary>
		internal static float GetAngle(LabelStyle style)
		{
			// Custom angles are negated for the clockwise RotateTransform, so a RotationAngle of
			// 45 gives -45.
			switch (style.Orientation)
			{
				case TextOrientation.VerticalLeftFacing:
				case TextOrientation.VerticalUpward:
					return -90;
				case TextOrientation.VerticalRightFacing:
					return 90;
				case TextOrientation.Custom:
					return -style.RotationAngle;
				default:
					return 0;
			}
		}

		internal static StringFormat GetFormat(LabelStyle style)
		{
			// The caller owns the returned StringFormat and must dispose it.
			StringFormat format = new StringFormat();
			format.Alignment = style.HorizontalAlign;
			format.LineAlignment = style.VerticalAlign;
			if (!style.WrapText)
				format.FormatFlags |= StringFormatFlags.NoWrap;
			if (!style.ClipText)
				format.FormatFlags |= StringFormatFlags.NoClip;
			return format;
		}

		internal static DashStyle GetDashStyle(LineStyle lineStyle)
		{
			DashStyle dash;
			// A null style, a name DashStyle lacks, and Custom, which would need a dash pattern
			// the pen is not given, all become Solid.
			if (lineStyle == null || !Enum.TryParse(lineStyle.DrawStyle.ToString(), out dash) || dash == DashStyle.Custom)
				return DashStyle.Solid;
			return dash;
		}
	}
}
