using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The swap button of a column header: a press drops down the columns it may trade places with (and its fix or unfix item), and picking one swaps or fixes.</summary>
	public class SwapDropDownButtonUIElement : UIElement
	{
		public SwapDropDownButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>Two arrows, pointing left and right.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			drawParams.AdjustForDrawing( ref rect );

			int x = rect.X + rect.Width / 2;
			int y = rect.Y + rect.Height / 2;

			using ( Brush brush = new SolidBrush( SystemColors.ControlText ) )
			{
				drawParams.Graphics.FillPolygon( brush, new Point[] { new Point( x - 1, y - 5 ), new Point( x - 1, y + 1 ), new Point( x - 4, y - 2 ) } );
				drawParams.Graphics.FillPolygon( brush, new Point[] { new Point( x + 1, y - 1 ), new Point( x + 1, y + 5 ), new Point( x + 4, y + 2 ) } );
			}
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( MouseButtons.Left != e.Button || null != this.Parent.GetAdjustableCursor( e.Location ) )
				return false;

			ColumnHeader header = (ColumnHeader)this.Parent.PrimaryContext;
			ValueList swapList = new ValueList( );
			header.Column.CreateSwapList( swapList );
			FilterDropDownButtonUIElement.DropDownList( this.Parent, swapList, delegate( ValueListItem item )
			{
				UltraGridColumn column = item.DataValue as UltraGridColumn;

				if ( null != column )
					header.Swap( column.Header );
				else
					( (HeaderBase)item.DataValue ).Fixed = ! ( (HeaderBase)item.DataValue ).Fixed;
			} );
			return true;
		}
	}
}
