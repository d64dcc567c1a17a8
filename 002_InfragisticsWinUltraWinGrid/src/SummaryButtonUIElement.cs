/*
 * Draws a sigma in a column header and turns a left click that both starts and ends on it into the
 * column's summary dialog. Mouse down captures the mouse so the matching mouse up returns here.
 * The dialog is built on mouse up, inside the element only, and shown through
 * GridUtils.ShowDialog.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The summary button of a column header: a click shows the summary dialog of the column, unless BeforeSummaryDialog cancels it.</summary>
	public class SummaryButtonUIElement : UIElement
	{
		public SummaryButtonUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>A sigma.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			drawParams.AdjustForDrawing( ref rect );

			int x = rect.X + rect.Width / 2;
			int y = rect.Y + rect.Height / 2;

			using ( Pen pen = new Pen( SystemColors.ControlText ) )
				drawParams.Graphics.DrawLines( pen, new Point[] { new Point( x + 3, y - 4 ), new Point( x - 3, y - 4 ), new Point( x + 1, y ), new Point( x - 3, y + 4 ), new Point( x + 3, y + 4 ) } );
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// A non-left press, or one where the parent offers an adjustable cursor, returns false
			// and captures nothing.
			if ( MouseButtons.Left != e.Button || null != this.Parent.GetAdjustableCursor( e.Location ) )
				return false;

			captureMouseForElement = this;
			return true;
		}

		protected override bool OnMouseUp( MouseEventArgs e )
		{
			// Releasing outside the element drops the click.
			if ( MouseButtons.Left != e.Button || ! this.Contains( e.Location, false ) )
				return false;

			UltraGridColumn column = ( (HeaderBase)this.Parent.PrimaryContext ).Column;
			SummaryDialog dialog = new SummaryDialog( column );
			GridUtils.ShowDialog( column.Layout.Grid, dialog, GridEventIds.BeforeSummaryDialog, new BeforeSummaryDialogEventArgs( column, dialog ) );
			return true;
		}
	}
}
