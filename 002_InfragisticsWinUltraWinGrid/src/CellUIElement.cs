using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The element of a data row's cell: a click activates the cell, and edits it where the band's CellClickAction says so.</summary>
	public class CellUIElement : CellUIElementBase
	{
		public CellUIElement( UIElement parent ) : base( parent )
		{
		}

		public UltraGridCell Cell
		{
			get { return this.Row.Cells[ this.Column ]; }
		}

		/// <summary>The part of the cell its row draws: the cell cut by the row's clip.</summary>
		internal System.Drawing.Rectangle GetResolvedClipSelfRect( )
		{
			RowUIElementBase rowElement = (RowUIElementBase)this.GetAncestor( typeof( RowUIElementBase ) );
			return null == rowElement ? this.Rect : System.Drawing.Rectangle.Intersect( this.Rect, rowElement.GetResolvedClipSelfRect( ) );
		}

		/// <summary>True when the cell's border on the side lies on its neighbour's: solid borders and no cell spacing.</summary>
		internal bool CanMergeBorderSide( Border3DSide side )
		{
			return 0 == this.Row.Band.CellSpacingResolved && this.Row.Layout.CanMergeAdjacentBorders( this.BorderStyle );
		}

		/// <summary>The cells the element's position shows, left to right: its own cell.</summary>
		internal UltraGridCell[] GetAllCellsFromPosition( bool rightToLeft )
		{
			return new UltraGridCell[] { this.Cell };
		}

		/// <summary>With the band's CellClickAction RowSelect a click on the cell selects its row.</summary>
		public override Infragistics.Shared.ISelectableItem SelectableItem
		{
			get { return CellClickAction.RowSelect == this.Row.Band.Override.CellClickActionResolved( this.Row.Band ) ? this.Row : null; }
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( MouseButtons.Left != e.Button || adjustableArea )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			UltraGridCell cell = this.Cell;
			CellClickAction action = this.Row.Band.Override.CellClickActionResolved( this.Row.Band );

			if ( cell.Activate( ) && ( CellClickAction.Edit == action || CellClickAction.EditAndSelectText == action ) )
				cell.EnterEditMode( );

			return true;
		}

		protected override void OnDoubleClick( bool adjustableArea )
		{
			this.Cell.EnterEditMode( );
		}
	}
}
