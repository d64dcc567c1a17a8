using System.Collections.Generic;
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>One cell drawn over the cells of a merged cell's rows in its column, showing their common value.</summary>
	public class MergedCellUIElement : UIElement
	{
		private readonly List<RowUIElement> rowElements = new List<RowUIElement>( );

		public MergedCellUIElement( UIElement parent ) : base( parent )
		{
		}

		/// <summary>Places the element over the column's cells from the top, for the height given.</summary>
		internal void Initialize( MergedCell mergedCell, int top, int height )
		{
			ColScrollRegion csr = ( (RowColRegionIntersectionUIElement)this.Parent ).ColScrollRegion;
			UltraGridBand band = mergedCell.Column.Band;

			this.PrimaryContext = mergedCell;
			this.rowElements.Clear( );
			int fixedDelta = band.GetFixedHeaders_OriginDelta( csr ) - band.GetFixedHeaders_HeaderDelta( csr, mergedCell.Column.Header );
			this.Rect = new Rectangle( csr.Origin - csr.Position + fixedDelta + csr.GetBandOrigin( band ) + band.PreRowAreaExtent + band.RowSelectorExtent + RowCellAreaUIElementBase.GetCellOffset( mergedCell.Column ), top, mergedCell.Column.Width, height );
		}

		public MergedCell MergedCell
		{
			get { return (MergedCell)this.PrimaryContext; }
		}

		/// <summary>The elements of the merged cell's rows in view.</summary>
		internal List<RowUIElement> RowElements
		{
			get { return this.rowElements; }
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return this.MergedCell.Column.Band.BorderStyleCellResolved; }
		}

		/// <summary>The override's MergedCellAppearance, then the look of the cell of the merged cell's first row, over the window colours.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraGridColumn column = this.MergedCell.Column;
			UltraGridOverride.ResolveAppearance( column.Band, PropertyIds.MergedCellAppearance, ref appearance, ref requestedProps );

			if ( 0 < this.rowElements.Count )
				this.rowElements[0].Row.ResolveCellAppearance( column, ref appearance, ref requestedProps, false, false, ForceActive.None, false, false, false, false );

			GridUtils.ResolveColors( ref appearance, ref requestedProps, SystemColors.Window, SystemColors.WindowText );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override void PositionChildElements( )
		{
			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( TextUIElement ), true ) ?? new TextUIElement( this, null );

			this.ChildElements.Clear( );

			if ( 0 == this.rowElements.Count )
				return;

			text.Text = this.MergedCell.Column.GetCellText( this.rowElements[0].Row );
			text.Rect = Rectangle.Inflate( this.RectInsideBorders, -1, 0 );
			this.ChildElements.Add( text );
		}
	}
}
