using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The button in a row selector that offers the row's edit template: a press activates the row and shows the template for it.</summary>
	public class RowSelectorEditTemplateUIElement : UIElement
	{
		public RowSelectorEditTemplateUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>A small form: a frame with two lines of fields.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			drawParams.AdjustForDrawing( ref rect );

			int y = rect.Y + rect.Height / 2;

			using ( Pen pen = new Pen( drawParams.AppearanceData.ForeColor ) )
			{
				drawParams.Graphics.DrawRectangle( pen, rect.X + 1, y - 4, rect.Width - 3, 8 );
				drawParams.Graphics.DrawLine( pen, rect.X + 3, y - 2, rect.Right - 4, y - 2 );
				drawParams.Graphics.DrawLine( pen, rect.X + 3, y + 1, rect.Right - 4, y + 1 );
			}
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			UltraGridRow row = ( (RowSelectorUIElementBase)this.Parent ).Row;

			if ( MouseButtons.Left != e.Button || null != this.Parent.GetAdjustableCursor( e.Location ) || ! row.IsDataRow )
				return false;

			if ( row.Activate( ) )
				row.RowEditTemplateResolved.Show( row );

			return true;
		}
	}
}
