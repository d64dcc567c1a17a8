using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Base of the row elements: the pre-row area with the expansion indicator, the row selector and the cell area, left to right; a card shows only its cells.</summary>
	public abstract class RowUIElementBase : UIElement
	{
		private Rectangle clipSelfRect = Rectangle.Empty;
		private bool overlapTopBorder;
		private bool topBorderOverlappedWithHeaders;

		protected RowUIElementBase( UIElement parent ) : base( parent )
		{
		}

		public UltraGridRow Row
		{
			get { return this.PrimaryContext as UltraGridRow; }
		}

		/// <summary>True when the row's top border lies on the bottom border of the row above.</summary>
		internal bool OverlapTopBorder
		{
			get { return this.overlapTopBorder; }
		}

		internal void InitializeOverlapTopBorder( bool overlapTopBorder )
		{
			this.overlapTopBorder = overlapTopBorder;
			this.topBorderOverlappedWithHeaders = false;
		}

		/// <summary>True when the band's headers above the row draw its top border.</summary>
		internal void InitializeTopBorderOverlappedWithHeaders( bool overlapped )
		{
			this.topBorderOverlappedWithHeaders = overlapped;
		}

		public override Border3DSide BorderSides
		{
			get { return this.overlapTopBorder || this.topBorderOverlappedWithHeaders ? Border3DSide.Left | Border3DSide.Right | Border3DSide.Bottom : Border3DSide.All; }
		}

		/// <summary>Cuts the row's drawing to the rectangle (rows under fixed headers); empty draws it whole.</summary>
		internal void InternalSetClipSelfRegion( Rectangle clipSelfRect )
		{
			this.clipSelfRect = clipSelfRect;
		}

		/// <summary>The part of the row it draws in: cut by fixed headers or the row's clip, else its rectangle.</summary>
		internal Rectangle GetResolvedClipSelfRect( )
		{
			Rectangle rect = this.clipSelfRect;

			if ( rect.IsEmpty && null != this.Row )
				rect = this.Row.GetElementClipSelfRect( this );

			return rect.IsEmpty ? this.Rect : rect;
		}

		protected override bool ClipSelf
		{
			get { return this.GetResolvedClipSelfRect( ) != this.Rect; }
		}

		public override Region Region
		{
			get { return new Region( this.GetResolvedClipSelfRect( ) ); }
		}

		protected override void OnMouseEnter( )
		{
			RowCellAreaUIElementBase.OnMouseEnterLeaveHelper( this, true );
		}

		protected override void OnMouseLeave( )
		{
			RowCellAreaUIElementBase.OnMouseEnterLeaveHelper( this, false );
		}

		protected virtual RowCellAreaUIElementBase CreateRowCellAreaUIElement( UIElementsCollection oldElems )
		{
			UIElement element = UIElement.ExtractExistingElement( (ArrayList)oldElems, typeof( RowCellAreaUIElement ), true );
			return null == element ? new RowCellAreaUIElement( this ) : (RowCellAreaUIElementBase)element;
		}

		protected virtual RowSelectorUIElementBase CreateRowSelectorUIElement( UIElementsCollection oldElems )
		{
			UIElement element = UIElement.ExtractExistingElement( (ArrayList)oldElems, typeof( RowSelectorUIElement ), true );
			return null == element ? new RowSelectorUIElement( this ) : (RowSelectorUIElementBase)element;
		}

		protected virtual PreRowAreaUIElement CreatePreRowAreaUIElement( UIElementsCollection oldElems )
		{
			UIElement element = UIElement.ExtractExistingElement( (ArrayList)oldElems, typeof( PreRowAreaUIElement ), true );
			return null == element ? new PreRowAreaUIElement( this ) : (PreRowAreaUIElement)element;
		}

		protected override void PositionChildElements( )
		{
			UltraGridBand band = this.Row.Band;
			UIElementsCollection oldElems = new UIElementsCollection( this.ChildElements.Count );
			Rectangle rect = this.Rect;
			int left = rect.Left;

			oldElems.AddRange( this.ChildElements );
			this.ChildElements.Clear( );

			if ( !band.CardView )
			{
				if ( band.PreRowAreaExtent > 0 )
					left = this.AddChild( this.CreatePreRowAreaUIElement( oldElems ), left, band.PreRowAreaExtent );

				if ( band.RowSelectorExtent > 0 )
					left = this.AddChild( this.CreateRowSelectorUIElement( oldElems ), left, band.RowSelectorExtent );
			}

			this.AddChild( this.CreateRowCellAreaUIElement( oldElems ), left, rect.Right - left );
			oldElems.DisposeElements( );
		}

		private int AddChild( UIElement element, int left, int width )
		{
			element.Rect = new Rectangle( left, this.Rect.Top, width, this.Rect.Height );
			element.DirtyChildElements( );
			this.ChildElements.Add( element );
			return left + width;
		}
	}
}
