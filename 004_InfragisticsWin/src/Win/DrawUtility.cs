using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// Drawing helpers shared by the elements.
	/// </summary>
	public static class DrawUtility
	{
		#region Members

		private static int graphicsCachingCount;
		private static Bitmap measureBitmap;
		private static Graphics cachedGraphics;

		#endregion //Members

		#region Alignment

		/// <summary>
		/// Moves rect across container to the alignment given; Default aligns left.
		/// </summary>
		public static void AdjustHAlign(HAlign hAlign, ref Rectangle rect, Rectangle container)
		{
			switch (hAlign)
			{
				case HAlign.Center:
					rect.X = container.X + (container.Width - rect.Width) / 2;
					break;
				case HAlign.Right:
					rect.X = container.Right - rect.Width;
					break;
				default:
					rect.X = container.X;
					break;
			}
		}

		/// <summary>
		/// Moves rect up or down in container to the alignment given; Default aligns to the top.
		/// </summary>
		public static void AdjustVAlign(VAlign vAlign, ref Rectangle rect, Rectangle container)
		{
			switch (vAlign)
			{
				case VAlign.Middle:
					rect.Y = container.Y + (container.Height - rect.Height) / 2;
					break;
				case VAlign.Bottom:
					rect.Y = container.Bottom - rect.Height;
					break;
				default:
					rect.Y = container.Y;
					break;
			}
		}

		#endregion //Alignment

		#region Graphics caching

		/// <summary>
		/// From now until the matching EndGraphicsCaching, GetCachedGraphics hands out one measuring Graphics.
		/// </summary>
		public static void BeginGraphicsCaching()
		{
			graphicsCachingCount++;
		}

		/// <summary>
		/// Ends a BeginGraphicsCaching; the last one frees the cached Graphics.
		/// </summary>
		public static void EndGraphicsCaching()
		{
			if (graphicsCachingCount > 0 && --graphicsCachingCount == 0 && cachedGraphics != null)
			{
				cachedGraphics.Dispose();
				cachedGraphics = null;
			}
		}

		/// <summary>
		/// A Graphics to measure text with; give it back with ReleaseCachedGraphics.
		/// </summary>
		public static Graphics GetCachedGraphics()
		{
			if (measureBitmap == null)
				measureBitmap = new Bitmap(1, 1);

			if (graphicsCachingCount == 0)
				return Graphics.FromImage(measureBitmap);

			if (cachedGraphics == null)
				cachedGraphics = Graphics.FromImage(measureBitmap);

			return cachedGraphics;
		}

		/// <summary>
		/// Gives back a Graphics from GetCachedGraphics; frees it unless it is the cached one.
		/// </summary>
		public static void ReleaseCachedGraphics(Graphics graphics)
		{
			if (graphics != null && graphics != cachedGraphics)
				graphics.Dispose();
		}

		#endregion //Graphics caching

		#region Borders

		/// <summary>
		/// The width in pixels of a border of the style given.
		/// </summary>
		internal static int GetBorderThickness(UIElementBorderStyle style)
		{
			switch (style)
			{
				case UIElementBorderStyle.Default:
				case UIElementBorderStyle.None:
					return 0;
				case UIElementBorderStyle.Inset:
				case UIElementBorderStyle.Raised:
				case UIElementBorderStyle.Etched:
					return 2;
				default:
					return 1;
			}
		}

		/// <summary>
		/// Draws a border of the style given on the sides given of rect; the line styles use color, or the control's dark shade when empty.
		/// </summary>
		internal static void DrawBorders(Graphics graphics, UIElementBorderStyle style, Border3DSide sides, Rectangle rect, Color color)
		{
			if (rect.Width <= 0 || rect.Height <= 0)
				return;

			// Middle would fill the inside with the control colour over what is drawn there.
			sides &= ~Border3DSide.Middle;

			switch (style)
			{
				case UIElementBorderStyle.Default:
				case UIElementBorderStyle.None:
					return;
				case UIElementBorderStyle.Inset:
					ControlPaint.DrawBorder3D(graphics, rect, Border3DStyle.Sunken, sides);
					return;
				case UIElementBorderStyle.Raised:
					ControlPaint.DrawBorder3D(graphics, rect, Border3DStyle.Raised, sides);
					return;
				case UIElementBorderStyle.InsetSoft:
					ControlPaint.DrawBorder3D(graphics, rect, Border3DStyle.SunkenOuter, sides);
					return;
				case UIElementBorderStyle.RaisedSoft:
					ControlPaint.DrawBorder3D(graphics, rect, Border3DStyle.RaisedInner, sides);
					return;
				case UIElementBorderStyle.Etched:
					ControlPaint.DrawBorder3D(graphics, rect, Border3DStyle.Etched, sides);
					return;
			}

			using (Pen pen = new Pen(color.IsEmpty ? SystemColors.ControlDark : color))
			{
				if (style == UIElementBorderStyle.Dashed)
					pen.DashStyle = DashStyle.Dash;
				else if (style == UIElementBorderStyle.Dotted)
					pen.DashStyle = DashStyle.Dot;

				int right = rect.Right - 1;
				int bottom = rect.Bottom - 1;

				if (0 != (sides & Border3DSide.Left))
					graphics.DrawLine(pen, rect.X, rect.Y, rect.X, bottom);
				if (0 != (sides & Border3DSide.Top))
					graphics.DrawLine(pen, rect.X, rect.Y, right, rect.Y);
				if (0 != (sides & Border3DSide.Right))
					graphics.DrawLine(pen, right, rect.Y, right, bottom);
				if (0 != (sides & Border3DSide.Bottom))
					graphics.DrawLine(pen, rect.X, bottom, right, bottom);
			}
		}

		#endregion //Borders
	}
}
