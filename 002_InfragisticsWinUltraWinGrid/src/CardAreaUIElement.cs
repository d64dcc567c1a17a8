using System.Drawing;
using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The area a band in card view shows its rows in, as cards side by side: the labels, then the row's cells one below the other.</summary>
	public class CardAreaUIElement : UIElement
	{
		internal const int CardSpacing = 4;

		internal ScrollBarInfo hScrollBarInfo;
		private ScrollBarInfo vScrollBarInfo;

		public CardAreaUIElement( UIElement parent ) : base( parent )
		{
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

		/// <summary>The width all the shown cards need side by side, spacing included.</summary>
		internal int CalculateRequiredCardAreaWidth( int availableWidth )
		{
			int count = 0;

			foreach ( UltraGridRow row in this.Rows )
			{
				if ( !row.HiddenResolved )
					count++;
			}

			return CardSpacing + count * ( this.Band.CardWidthResolved + CardSpacing );
		}

		protected override void PositionChildElements( )
		{
			UltraGridBand band = this.Band;
			UIElementsCollection oldElems = new UIElementsCollection( this.ChildElements.Count );
			Rectangle rect = this.RectInsideBorders;
			int labelWidth = band.CardLabelWidthResolvedHelper( false );
			int cellsWidth = band.CardWidthResolved - labelWidth;
			int height = band.OrderedColumnHeaders.Count * band.RowHeightResolved;
			int left = rect.Left + CardSpacing;

			oldElems.AddRange( this.ChildElements );
			this.ChildElements.Clear( );

			foreach ( UltraGridRow row in this.Rows )
			{
				if ( row.HiddenResolved )
					continue;

				if ( labelWidth > 0 )
				{
					UIElement labels = UIElement.ExtractExistingElement( oldElems, typeof( CardLabelAreaUIElement ), true ) ?? new CardLabelAreaUIElement( this );
					labels.Rect = new Rectangle( left, rect.Top + CardSpacing, labelWidth, height );
					this.ChildElements.Add( labels );
				}

				UIElement card = UIElement.ExtractExistingElement( oldElems, typeof( RowUIElement ), true, row ) ?? new RowUIElement( this );
				row.InitializeUIElement( card );
				card.Rect = new Rectangle( left + labelWidth, rect.Top + CardSpacing, cellsWidth, height );
				card.DirtyChildElements( );
				this.ChildElements.Add( card );
				left += labelWidth + cellsWidth + CardSpacing;
			}

			oldElems.DisposeElements( );
		}
	}
}
