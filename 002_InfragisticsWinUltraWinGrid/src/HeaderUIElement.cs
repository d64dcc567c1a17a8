using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A column header: its caption with its appearance's image, and the sort indicator when the column is sorted.</summary>
	public class HeaderUIElement : HeaderUIElementBase
	{
		public HeaderUIElement( UIElement parent, HeaderBase header ) : base( parent )
		{
			this.PrimaryContext = header;
		}

		public HeaderBase Header
		{
			get { return (HeaderBase)this.PrimaryContext; }
		}

		/// <summary>The band's header border; sunk while pressed.</summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return 0 != ( this.HeaderState & UIElementButtonState.MouseDown ) || null == this.Header.Band ? base.BorderStyle : this.Header.Band.BorderStyleHeaderResolved; }
		}

		/// <summary>The header's look: the override's HotTrackHeaderAppearance while the mouse is over it, then the header's own.</summary>
		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			HeaderUIElement hot = GridUtils.GetHotTrackedElement( this, typeof( HeaderUIElement ) ) as HeaderUIElement;

			if ( null != hot && hot.Header == this.Header && null != this.Header.Band )
				UltraGridOverride.ResolveAppearance( this.Header.Band, PropertyIds.HotTrackHeaderAppearance, ref appearance, ref requestedProps );

			this.Header.ResolveAppearance( ref appearance, requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		/// <summary>A click on a column header ends the edit in progress, then sorts by its column as the band's HeaderClickAction says, or edits its caption.</summary>
		protected override bool OnMouseUp( MouseEventArgs e )
		{
			ColumnHeader header = this.Header as ColumnHeader;

			if ( this.startDragging )
				return this.EndDragHelper( false );

			if ( MouseButtons.Left != e.Button || null == header || ! this.sortClickPending )
				return false;

			this.sortClickPending = false;
			UIElement caption = this.GetDescendant( typeof( TextUIElement ) );

			// Where captions are edited, a click on the caption edits it instead of sorting.
			if ( this.CanEnterEditMode && null != caption && caption.Rect.Contains( e.Location ) )
				return header.Band.Layout.ExitEditModeHelper( true, false ) && header.Editor.EnterEditMode( header.Band.Layout.HeaderEditorOwner, header, caption.Rect );

			return header.Band.Layout.ExitEditModeHelper( true, false ) && header.Column.ClickSortIndicator( );
		}

		/// <summary>Set by a press that may sort on release; cleared when the release is handled.</summary>
		internal bool sortClickPending;

		/// <summary>Set when a drag of the header has been started from elsewhere.</summary>
		internal bool startDragging;

		protected override void OnMouseEnter( )
		{
			base.OnMouseEnter( );
			RowCellAreaUIElementBase.OnMouseEnterLeaveHelper( this, true );
		}

		protected override void OnMouseLeave( )
		{
			base.OnMouseLeave( );
			RowCellAreaUIElementBase.OnMouseEnterLeaveHelper( this, false );
		}

		internal void InternalInitAppearance( ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			this.InitAppearance( ref appData, ref flags );
		}

		/// <summary>True for the header-like elements a column chooser draws in its rows.</summary>
		internal virtual bool IsColumnChooserHeader
		{
			get { return false; }
		}

		internal virtual bool IsMultiSelectColumnChooserHeader
		{
			get { return false; }
		}

		/// <summary>Ends a header drag, dropping its headers unless canceled; returns whether a drag was ended.</summary>
		internal virtual bool EndDragHelper( bool canceled )
		{
			if ( ! this.startDragging )
				return false;

			this.startDragging = false;
			( (UltraGrid)this.Header.Band.Layout.Grid ).DragEffect.EndDrag( canceled );
			return true;
		}

		protected virtual bool CanEnterEditMode
		{
			get { return this.Header.CanEnterEditMode; }
		}

		/// <summary>A column header's right edge drags to size its column.</summary>
		public override bool Adjustable
		{
			get { return this.Header is ColumnHeader; }
		}

		public override void GetAdjustmentRange( Point point, out UIElementAdjustmentRangeParams range )
		{
			base.GetAdjustmentRange( point, out range );
			range.maxDeltaLeft = 1 - ( (ColumnHeader)this.Header ).Column.Width;
			range.maxDeltaRight = this.Control.Width;
		}

		public override void ApplyAdjustment( Point delta )
		{
			ColumnHeader header = (ColumnHeader)this.Header;

			if ( header.Band.UseRowLayoutResolved )
			{
				header.Band.ResizeLayoutItem( null, header.Column, Size.Empty, new Point( delta.X, 0 ) );
				return;
			}

			if ( ! header.FireBeforePosChanged( PosChangedType.Sized ) )
				return;

			header.Column.Width += delta.X;
			header.Column.Layout.DirtyGridElement( true );
			header.FireAfterPosChanged( PosChangedType.Sized );
		}

		protected override void PositionChildElements( )
		{
			HeaderBase header = this.Header;
			UltraGridBand band = header.Band;
			UIElementsCollection oldElems = new UIElementsCollection( this.ChildElements.Count );
			Rectangle rect = this.RectInsideBorders;

			oldElems.AddRange( this.ChildElements );
			this.ChildElements.Clear( );

			// The first header also spans the row selectors.
			rect.X += header.RowSelectorExtent;
			rect.Width -= header.RowSelectorExtent;

			if ( null != header.Column && header.Column.HeaderCheckBoxVisible )
			{
				Size size = band.GetHeaderCheckBoxSize( GlyphType.None, this );
				HeaderCheckBoxAlignment alignment = header.Column.HeaderCheckBoxAlignmentResolved;
				this.AddChild( oldElems, typeof( HeaderCheckBoxUIElement ), ref rect, alignment, HeaderCheckBoxAlignment.Top == alignment || HeaderCheckBoxAlignment.Bottom == alignment ? size.Height : size.Width + 3 );
			}

			if ( SortIndicator.Ascending == header.SortIndicator || SortIndicator.Descending == header.SortIndicator )
				this.AddChild( oldElems, typeof( SortIndicatorUIElement ), ref rect, HeaderCheckBoxAlignment.Right, SortIndicatorUIElement.SORTIND_WIDTH );

			if ( header.HasFilterIcons )
				this.AddChild( oldElems, typeof( FilterDropDownButtonUIElement ), ref rect, HeaderCheckBoxAlignment.Right, band.FilterDropdownButtonWidth );

			if ( header.AllowRowSummaries )
				this.AddChild( oldElems, typeof( SummaryButtonUIElement ), ref rect, HeaderCheckBoxAlignment.Right, band.RowSummariesButtonWidth );

			if ( header.AllowSwapping && header is ColumnHeader )
				this.AddChild( oldElems, typeof( SwapDropDownButtonUIElement ), ref rect, HeaderCheckBoxAlignment.Right, band.SwapDropDownButtonWidth );

			if ( band.UseFixedHeaders && FixedHeaderIndicator.Button == header.FixedHeaderIndicatorResolved )
				this.AddChild( oldElems, typeof( FixedHeaderIndicatorUIElement ), ref rect, HeaderCheckBoxAlignment.Right, header.Column == null ? SortIndicatorUIElement.SORTIND_WIDTH : header.Column.FixedHeaderIndicatorWidth );

			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( oldElems, typeof( TextUIElement ), true ) ?? new TextUIElement( this, null );
			text.Text = header.Caption;
			text.Rect = Rectangle.Inflate( rect, -1, 0 );
			this.ChildElements.Add( text );
			AppearanceData appData = new AppearanceData( );
			header.ResolveAppearance( ref appData );
			CellUIElementBase.AddImage( this, oldElems, text, appData, band.Layout.Grid.ImageList );
			oldElems.DisposeElements( );
		}

		/// <summary>Under fixed headers an unfixed header scrolling left is cut off at the row selectors, which stay in place.</summary>
		protected override bool ClipSelf
		{
			get { return this.Parent is BandHeadersUIElement && this.Header.Band.UseFixedHeaders && FixedState.None == this.Header.FixedState; }
		}

		public override Region Region
		{
			get { return new Region( Rectangle.FromLTRB( this.Parent.Rect.Left + this.Header.Band.RowSelectorExtent, this.Rect.Top, this.Rect.Right, this.Rect.Bottom ) ); }
		}

		/// <summary>Adds the element of the type (the one shown before, else a new one) in a strip of the size cut from the side of rect given.</summary>
		private void AddChild( UIElementsCollection oldElems, System.Type type, ref Rectangle rect, HeaderCheckBoxAlignment side, int size )
		{
			UIElement element = UIElement.ExtractExistingElement( oldElems, type, true ) ?? (UIElement)System.Activator.CreateInstance( type, this );
			Rectangle strip = rect;

			switch ( side )
			{
				case HeaderCheckBoxAlignment.Left:
					strip.Width = size;
					rect.X += size;
					rect.Width -= size;
					break;
				case HeaderCheckBoxAlignment.Right:
					rect.Width -= size;
					strip.X = rect.Right;
					strip.Width = size;
					break;
				case HeaderCheckBoxAlignment.Top:
					strip.Height = size;
					rect.Y += size;
					rect.Height -= size;
					break;
				default:
					rect.Height -= size;
					strip.Y = rect.Bottom;
					strip.Height = size;
					break;
			}

			element.Rect = strip;
			this.ChildElements.Add( element );
		}

		protected override void OnClick( )
		{
			this.sortClickPending = true;
		}

		/// <summary>Where the last left press on the header was.</summary>
		private Point pressPoint;

		/// <summary>A left press on a column chooser's header, or on a grid's column header off its edge, keeps the mouse, so that a drag can carry its column.</summary>
		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( MouseButtons.Left == e.Button && ( this.IsColumnChooserHeader || ! adjustableArea && this.Header is ColumnHeader ) )
			{
				captureMouseForElement = this;
				this.pressPoint = e.Location;
			}

			return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );
		}

		/// <summary>Dragging a column chooser's header carries its column (or the drag the chooser started) to the source grid's header under the mouse; a grid's own header, once moved a few pixels, to a header or the group-by box of its grid.</summary>
		protected override void OnMouseMove( MouseEventArgs e )
		{
			ColumnChooserGrid chooser = this.Control as ColumnChooserGrid;
			UltraGrid owner = this.Control as UltraGrid;

			if ( null == chooser && null != owner && MouseButtons.Left == e.Button && this.HasCapture && this.Header is ColumnHeader )
			{
				if ( this.sortClickPending && ( System.Math.Abs( e.X - this.pressPoint.X ) > 3 || System.Math.Abs( e.Y - this.pressPoint.Y ) > 3 ) )
				{
					DragStrategyColumn drag = new DragStrategyColumn( this.Header.Band, owner );
					drag.DragItems.Add( (ColumnHeader)this.Header );
					owner.DragEffect.Setup( drag );
					this.sortClickPending = false;
					this.startDragging = true;
				}

				if ( this.startDragging )
					owner.DragEffect.DragMove( e.Location );

				return;
			}

			if ( null == chooser || ! this.IsColumnChooserHeader || MouseButtons.Left != e.Button )
				return;

			if ( ! this.startDragging && this.HasCapture && this.Header is ColumnHeader )
				this.startDragging = chooser.StartDrag( new ColumnHeader[] { (ColumnHeader)this.Header } );

			UltraGrid grid = (UltraGrid)this.Header.Band.Layout.Grid;

			if ( this.startDragging )
				grid.DragEffect.DragMove( grid.PointToClient( chooser.PointToScreen( e.Location ) ) );
		}
	}
}
