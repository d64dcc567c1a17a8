using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Base of a row's cell area: one cell element for each visible column, left to right (in a card, one below the other).</summary>
	public abstract class RowCellAreaUIElementBase : UIElement
	{
		protected RowCellAreaUIElementBase( UIElement parent ) : base( parent )
		{
		}

		public UltraGridRow Row
		{
			get { return ( (RowUIElementBase)this.Parent ).Row; }
		}

		protected abstract CellUIElementBase CreateCellUIElement( UIElementsCollection oldElems );

		/// <summary>The row's border, drawn around its cells.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.Parent.BorderStyle; }
		}

		public override Border3DSide BorderSides
		{
			get { return this.Parent.BorderSides; }
		}

		protected override void PositionChildElements( )
		{
			UltraGridRow row = this.Row;
			UIElementsCollection oldElems = new UIElementsCollection( this.ChildElements.Count );
			ColScrollRegion csr = (ColScrollRegion)this.GetContext( typeof( ColScrollRegion ), true );
			int top = 0;
			// A row that leaves out its top border lies on the border line above it, where its cells' slice starts.
			int sharedLine = 0 == ( this.BorderSides & Border3DSide.Top ) ? 1 : 0;

			oldElems.AddRange( this.ChildElements );
			this.ChildElements.Clear( );
			Infragistics.Win.Layout.GridBagLayoutItemDimensionsCollection dims = row.Band.UseRowLayoutResolved ? row.GetLayoutItemDimensions( ) : null;

			// A card shows its cells one below the other, leaving out those its style doesn't show.
			bool card = this.Parent.Parent is CardAreaUIElement;

			foreach ( System.Collections.Generic.KeyValuePair<HeaderBase, int> placed in row.Band.GetHeadersInDrawOrder( csr, row.Band.OrderedColumnHeaders ) )
			{
				HeaderBase header = placed.Key;
				int left = this.Rect.Left + placed.Value;

				if ( card && !header.Column.ShouldCellValueBeDisplayedInCard( row ) )
					continue;

				// A merged cell's element shows alone over the cells of its rows.
				if ( null != header.Column.GetMergedCell( row ) )
				{
					top += row.Band.RowHeightResolved;
					continue;
				}

				CellUIElementBase cell = this.CreateCellUIElement( oldElems );
				cell.InitializeCell( header.Column, row );
				Rectangle itemRect;
				if ( card )
					cell.Rect = new Rectangle( this.Rect.Left, this.Rect.Top + top, this.Rect.Width, row.Band.RowHeightResolved );
				else if ( null == dims )
					cell.Rect = GetCellRect( header.Column, row, new Rectangle( left, this.Rect.Top - sharedLine, header.Column.Width, this.Rect.Height + sharedLine ) );
				else if ( dims.TryGetValue( header.Column, out itemRect ) )
					cell.Rect = new Rectangle( this.Rect.Left + itemRect.X, this.Rect.Top + itemRect.Y, itemRect.Width, itemRect.Height );
				else
					continue;
				cell.DirtyChildElements( );
				this.ChildElements.Add( cell );
				top += row.Band.RowHeightResolved;
			}

			oldElems.DisposeElements( );
		}

		/// <summary>Under fixed headers the unfixed cells scroll, cut off at the area's edges.</summary>
		protected override bool ClipChildren
		{
			get { return this.Row.Band.UseFixedHeaders; }
		}

		/// <summary>The cell's part of the column's slice of the row: inside the row's borders, at the column's level, less the cell spacing.</summary>
		internal static Rectangle GetCellRect( UltraGridColumn column, UltraGridRow row, Rectangle rect )
		{
			column.AdjustForRowBorders( ref rect );
			column.AdjustForCellLevel( ref rect, row );
			column.AdjustForCellSpacing( ref rect );
			return rect;
		}

		/// <summary>How far right of the cell area the column's cell starts.</summary>
		internal static int GetCellOffset( UltraGridColumn column )
		{
			int offset = 0;

			foreach ( ColumnHeader header in column.Band.OrderedColumnHeaders )
			{
				if ( header.Column == column )
					break;

				offset += header.Column.Width;
			}

			return offset;
		}

		/// <summary>The part of the cell area its row draws.</summary>
		internal Rectangle DrawingRect
		{
			get { return Rectangle.Intersect( this.Rect, ( (RowUIElementBase)this.Parent ).GetResolvedClipSelfRect( ) ); }
		}

		/// <summary>The size the row layout places the cells in.</summary>
		internal Size GetLayoutContainerSize( )
		{
			return this.RectInsideBorders.Size;
		}

		/// <summary>Redraws the element the mouse enters or leaves where its band hot-tracks, so that the hot-tracked look follows the mouse.</summary>
		internal static void OnMouseEnterLeaveHelper( UIElement element, bool enter )
		{
			HeaderBase header = element.GetContext( typeof( HeaderBase ) ) as HeaderBase;
			UltraGridRow row = element.GetContext( typeof( UltraGridRow ) ) as UltraGridRow;
			UltraGridBand band = null != header ? header.Band : null != row ? row.Band : null;

			if ( null != band && UltraGridOverride.HotTracks( band ) )
				element.Invalidate( );
		}
	}
}
