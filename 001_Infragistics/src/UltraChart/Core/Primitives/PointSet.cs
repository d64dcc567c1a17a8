/*
 * Holds a marker for each data point, either one font character or one icon shape, depending on
 * which constructor ran. GetPath gives an outline only for icons. Each non-empty point gets a
 * square box of 5, 7 or 11 pixels centred on it, with Small at 5, Large at 11 and any other size
 * at 7. The icon's shape is built inside that box, and all the shapes go into one path.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Primitives
{
	/// <summary>
	/// A symbol at each data point: a character of a font, or a drawn icon.
	/// </summary>
	public class PointSet : Primitive
	{
		public DataPoint[] points;
		internal Font font;
		internal char character;
		internal SymbolIcon icon;
		internal SymbolIconSize iconSize;

		public PointSet(DataPoint[] points, Font font, char character)
		{
			this.points = points;
			this.font = font;
			this.character = character;
		}

		public PointSet(DataPoint[] points, SymbolIcon icon, SymbolIconSize iconSize)
		{
			this.points = points;
			this.icon = icon;
			this.iconSize = iconSize;
		}

		/// <summary>The icons' outlines; null for a set of characters or of no icon.</summary>
		internal override GraphicsPath GetPath()
		{
			// A character set, an icon of None or a null points array yields no path.
			if (this.font != null || this.icon == SymbolIcon.None || this.points == null)
				return null;

			int size = this.iconSize == SymbolIconSize.Small ? 5 : this.iconSize == SymbolIconSize.Large ? 11 : 7;
			string name = this.icon.ToString();
			// Winding fill keeps the two bars of a cross filled where they overlap.
			GraphicsPath path = new GraphicsPath(FillMode.Winding);
			foreach (DataPoint dp in this.points)
			{
				if (dp.Empty)
					continue;

				Rectangle r = new Rectangle(dp.point.X - size / 2, dp.point.Y - size / 2, size, size);
				// The shape is chosen by the icon's enum name, so any name holding Square, Diamond
				// or Triangle gets that outline. Names matching none of these and neither cross
				// get a circle.
				if (name.Contains("Square"))
					path.AddRectangle(r);
				else if (name.Contains("Diamond"))
					path.AddPolygon(new Point[] { new Point(dp.point.X, r.Top), new Point(r.Right, dp.point.Y), new Point(dp.point.X, r.Bottom), new Point(r.Left, dp.point.Y) });
				else if (name.Contains("Triangle"))
					path.AddPolygon(new Point[] { new Point(dp.point.X, r.Top), new Point(r.Right, r.Bottom), new Point(r.Left, r.Bottom) });
				else if (this.icon == SymbolIcon.Cross || this.icon == SymbolIcon.X)
				{
					using (GraphicsPath cross = new GraphicsPath(FillMode.Winding))
					using (Matrix turn = new Matrix())
					{
						// At size 7 each bar is 3 pixels thick and starts 1 pixel above or left of
						// the point. X is the same cross turned 45 degrees about the point.
						cross.AddRectangle(new Rectangle(r.Left, dp.point.Y - size / 6, size, size / 3 + 1));
						cross.AddRectangle(new Rectangle(dp.point.X - size / 6, r.Top, size / 3 + 1, size));
						turn.RotateAt(this.icon == SymbolIcon.X ? 45 : 0, dp.point);
						cross.Transform(turn);
						path.AddPath(cross, false);
					}
				}
				else
					path.AddEllipse(r);
				// Closing each symbol keeps it a separate figure, so it is not joined to the next
				// one.
				path.CloseFigure();
			}
			return path;
		}
	}
}
