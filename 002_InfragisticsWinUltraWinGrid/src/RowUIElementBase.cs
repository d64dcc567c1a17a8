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
			UIElement element = UIElement.ExtractExistingElement( oldElems, typeof( RowCellAreaUIElement ), true );
			return null == element ? new RowCellAreaUIElement( this ) : (RowCellAreaUIElementBase)element;
		}

		protected virtual RowSelectorUIElementBase CreateRowSelectorUIElement( UIElementsCollection oldElems )
		{
			UIElement element = UIElement.ExtractExistingElement( oldElems, typeof( RowSelectorUIElement ), true );
			return null == element ? new RowSelectorUIElement( this ) : (RowSelectorUIElementBase)element;
		}

		protected virtual PreRowAreaUIElement CreatePreRowAreaUIElement( UIElementsCollection oldElems )
		{
			UIElement element = UIElement.ExtractExistingElement( oldElems, typeof( PreRowAreaUIElement ), true );
			return null == element ? new PreRowAreaUIElement( this ) : (PreRowAreaUIElement)element;
		}

		protected override void PositionChildElements( )
		{
			UltraGridRow row = this.Row;
			UltraGridBand band = row.Band;
			UIElementsCollection oldElems = new UIElementsCollection( this.ChildElements.Count );
			Rectangle rect = this.Rect;
			int left = rect.Left;

			oldElems.AddRange( this.ChildElements );
			this.ChildElements.Clear( );

			if ( !band.CardView )
			{
				if ( band.PreRowAreaExtent > 0 )
					left = this.AddChild( this.CreatePreRowAreaUIElement( oldElems ), rect, left, band.PreRowAreaExtent );

				if ( band.RowSelectorExtent > 0 )
					left = this.AddChild( this.CreateRowSelectorUIElement( oldElems ), rect, left, band.RowSelectorExtent );
			}
			else if ( this.Parent is CardAreaUIElement )
			{
				// A card: its caption across the top in the Compressed style, then its labels beside its cells unless the card area merges them.
				if ( row.IsCardStyleCompressed )
				{
					Rectangle caption = new Rectangle( rect.Left, rect.Top, rect.Width, band.RowHeightResolved );
					this.AddChild( UIElement.ExtractExistingElement( oldElems, typeof( CardCaptionUIElement ), true ) ?? new CardCaptionUIElement( this ), caption, left, rect.Width );
					rect.Y += caption.Height;
					rect.Height -= caption.Height;
				}

				if ( CardStyle.MergedLabels != band.CardSettings.StyleResolved && rect.Height > 0 )
				{
					UIElement labels = UIElement.ExtractExistingElement( oldElems, typeof( CardLabelAreaUIElement ), true ) ?? new CardLabelAreaUIElement( this );
					labels.PrimaryContext = row;
					left = this.AddChild( labels, rect, left, band.CardLabelWidthResolvedHelper( false ) );
				}
			}

			if ( rect.Height > 0 )
				this.AddChild( this.CreateRowCellAreaUIElement( oldElems ), rect, left, rect.Right - left );

			oldElems.DisposeElements( );
		}

		private int AddChild( UIElement element, Rectangle rect, int left, int width )
		{
			element.Rect = new Rectangle( left, rect.Top, width, rect.Height );
			element.DirtyChildElements( );
			this.ChildElements.Add( element );
			return left + width;
		}
	}
}
