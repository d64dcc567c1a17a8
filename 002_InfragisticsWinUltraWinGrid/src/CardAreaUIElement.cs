using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The area a band in card view shows its rows in, as cards side by side (after the labels, where the style merges them), with the card scroll bar below them where they don't fit.</summary>
	public class CardAreaUIElement : UIElement
	{
		internal const int CardSpacing = 4;

		internal ScrollBarInfo hScrollBarInfo;
		private ScrollBarInfo vScrollBarInfo;

		public CardAreaUIElement( UIElement parent ) : base( parent )
		{
			this.hScrollBarInfo = new ScrollBarInfo( Orientation.Horizontal );
			this.hScrollBarInfo.ValueChanged += this.OnCardScroll;
		}

		public ScrollBarInfo HScrollBarInfo
		{
			get { return this.hScrollBarInfo; }
		}

		public ScrollBarInfo VScrollBarInfo
		{
			get { return this.vScrollBarInfo; }
		}

		/// <summary>The rows the cards show: the collection of the row the area stands for.</summary>
		public RowsCollection Rows
		{
			get { return ( (UltraGridRow)this.PrimaryContext ).ParentCollection; }
		}

		public UltraGridBand Band
		{
			get { return this.Rows.Band; }
		}

		/// <summary>The area answers for its rows and their band too.</summary>
		public override object GetContext( Type type, bool checkParentElementContexts )
		{
			if ( type == typeof( RowsCollection ) )
				return this.Rows;

			return type == typeof( UltraGridBand ) ? this.Band : base.GetContext( type, checkParentElementContexts );
		}

		/// <summary>The width all the shown cards need side by side, spacing included.</summary>
		internal int CalculateRequiredCardAreaWidth( int availableWidth )
		{
			return GetRequiredWidth( this.Rows );
		}

		private static List<UltraGridRow> GetShownRows( RowsCollection rows )
		{
			List<UltraGridRow> shown = new List<UltraGridRow>( );

			foreach ( UltraGridRow row in rows )
			{
				if ( !row.HiddenResolved )
					shown.Add( row );
			}

			return shown;
		}

		/// <summary>The width of the labels shown once before the cards, where the style merges them.</summary>
		private static int GetMergedLabelsWidth( UltraGridBand band )
		{
			return CardStyle.MergedLabels == band.CardSettings.StyleResolved ? band.CardLabelWidthResolvedHelper( false ) : 0;
		}

		/// <summary>A card's width: its labels, unless merged, and its widest cell.</summary>
		private static int GetCardWidth( UltraGridBand band )
		{
			return band.CardWidthResolved - GetMergedLabelsWidth( band );
		}

		private static int GetRequiredWidth( RowsCollection rows )
		{
			return CardSpacing + GetMergedLabelsWidth( rows.Band ) + GetShownRows( rows ).Count * ( GetCardWidth( rows.Band ) + CardSpacing );
		}

		/// <summary>The height of the row's card: its caption in the Compressed style, then a label and cell for each column whose cell the card shows.</summary>
		internal static int GetCardHeight( UltraGridRow row )
		{
			UltraGridBand band = row.Band;
			int height = row.IsCardStyleCompressed ? band.RowHeightResolved : 0;

			foreach ( ColumnHeader header in band.OrderedColumnHeaders )
			{
				if ( header.Column.ShouldCellValueBeDisplayedInCard( row ) )
					height += band.RowHeightResolved;
			}

			return height;
		}

		private static int GetCardsHeight( List<UltraGridRow> rows )
		{
			int height = 0;

			foreach ( UltraGridRow row in rows )
				height = Math.Max( height, GetCardHeight( row ) );

			return height;
		}

		/// <summary>The height of a card area: its tallest card with the spacing around it, and the card scroll bar where the cards need more than the width given.</summary>
		internal static int GetCardAreaHeight( RowsCollection rows, int availableWidth )
		{
			int height = GetCardsHeight( GetShownRows( rows ) ) + 2 * CardSpacing;

			return GetRequiredWidth( rows ) > availableWidth ? height + rows.Layout.HorizontalScrollBarHeightResolved : height;
		}

		private void OnCardScroll( object sender, EventArgs e )
		{
			this.Rows.FirstCardIndex = this.hScrollBarInfo.Value;
			this.DirtyChildElements( );
		}

		protected override void PositionChildElements( )
		{
			UltraGridBand band = this.Band;
			List<UltraGridRow> rows = GetShownRows( this.Rows );
			UIElementsCollection oldElems = new UIElementsCollection( this.ChildElements.Count );
			Rectangle rect = this.RectInsideBorders;
			int labelWidth = GetMergedLabelsWidth( band );
			int cardWidth = GetCardWidth( band );
			int top = rect.Top + CardSpacing;
			int left = rect.Left + CardSpacing;

			oldElems.AddRange( this.ChildElements );
			this.ChildElements.Clear( );

			if ( labelWidth > 0 )
			{
				UIElement labels = UIElement.ExtractExistingElement( oldElems, typeof( CardLabelAreaUIElement ), true ) ?? new CardLabelAreaUIElement( this );
				labels.Rect = new Rectangle( left, top, labelWidth, band.OrderedColumnHeaders.Count * band.RowHeightResolved );
				labels.DirtyChildElements( );
				this.ChildElements.Add( labels );
				left += labelWidth;
			}

			// The scroll bar scrolls a card at a time, a page being the cards that fit.
			this.hScrollBarInfo.Maximum = rows.Count - 1;
			this.hScrollBarInfo.LargeChange = Math.Max( 1, ( rect.Right - left ) / ( cardWidth + CardSpacing ) );
			this.hScrollBarInfo.Value = this.Rows.FirstCardIndex;

			for ( int i = this.hScrollBarInfo.Value; i < rows.Count && left < rect.Right; i++ )
			{
				UIElement card = UIElement.ExtractExistingElement( oldElems, typeof( RowUIElement ), true, rows[ i ] ) ?? new RowUIElement( this );
				rows[ i ].InitializeUIElement( card );
				card.Rect = new Rectangle( left, top, cardWidth, GetCardHeight( rows[ i ] ) );
				card.DirtyChildElements( );
				this.ChildElements.Add( card );
				left += cardWidth + CardSpacing;
			}

			if ( this.hScrollBarInfo.EnabledResolved )
			{
				UIElement bar = UIElement.ExtractExistingElement( oldElems, typeof( ScrollBarUIElement ), true ) ?? new ScrollBarUIElement( this, this.hScrollBarInfo );
				bar.Rect = new Rectangle( rect.Left, top + GetCardsHeight( rows ) + CardSpacing, rect.Width, band.Layout.HorizontalScrollBarHeightResolved );
				this.ChildElements.Add( bar );
			}

			oldElems.DisposeElements( );
		}
	}
}
