using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The element of a data row's cell: a click activates the cell, and edits it where the band's CellClickAction says so.</summary>
	public class CellUIElement : CellUIElementBase
	{
		public CellUIElement( UIElement parent ) : base( parent )
		{
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( MouseButtons.Left != e.Button || adjustableArea )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			UltraGridCell cell = this.Row.Cells[ this.Column ];
			CellClickAction action = this.Row.Band.Override.CellClickActionResolved( this.Row.Band );

			if ( cell.Activate( ) && ( CellClickAction.Edit == action || CellClickAction.EditAndSelectText == action ) )
				cell.EnterEditMode( );

			return true;
		}

		protected override void OnDoubleClick( bool adjustableArea )
		{
			this.Row.Cells[ this.Column ].EnterEditMode( );
		}
	}
}
