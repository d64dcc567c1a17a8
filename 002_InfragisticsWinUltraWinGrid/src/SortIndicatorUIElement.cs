using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The arrow in a sorted column's header: up when ascending, down when descending.</summary>
	public class SortIndicatorUIElement : UIElement
	{
		/// <summary>The width the arrow takes in a header.</summary>
		internal const int SORTIND_WIDTH = 12;

		public SortIndicatorUIElement( UIElement parent ) : base( parent )
		{
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			HeaderBase header = (HeaderBase)this.Parent.PrimaryContext;
			Rectangle rect = this.Rect;
			drawParams.AdjustForDrawing( ref rect );

			int x = rect.X + rect.Width / 2;
			int y = rect.Y + rect.Height / 2;
			Point[] arrow = SortIndicator.Descending == header.SortIndicator
				? new Point[] { new Point( x - 4, y - 2 ), new Point( x + 4, y - 2 ), new Point( x, y + 2 ) }
				: new Point[] { new Point( x - 4, y + 2 ), new Point( x + 4, y + 2 ), new Point( x, y - 2 ) };

			using ( Brush brush = new SolidBrush( SystemColors.ControlDark ) )
				drawParams.Graphics.FillPolygon( brush, arrow );
		}
	}
}
