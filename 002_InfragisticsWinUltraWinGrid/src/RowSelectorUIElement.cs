using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A data row's row selector: it shows an arrow while its row is the active row, in the room its number and icons leave.</summary>
	public class RowSelectorUIElement : RowSelectorUIElementBase
	{
		internal RowSelectorUIElement( UIElement parent ) : base( parent )
		{
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			if ( !this.Row.IsActiveRow || this.rowIndicatorIconRect.Width < 5 )
				return;

			Rectangle rect = this.rowIndicatorIconRect;
			drawParams.AdjustForDrawing( ref rect );

			int x = rect.X + rect.Width / 2 - 2;
			int y = rect.Y + rect.Height / 2;

			using ( Brush brush = new SolidBrush( drawParams.AppearanceData.ForeColor ) )
				drawParams.Graphics.FillPolygon( brush, new Point[] { new Point( x, y - 4 ), new Point( x + 4, y ), new Point( x, y + 4 ) } );
		}
	}
}
