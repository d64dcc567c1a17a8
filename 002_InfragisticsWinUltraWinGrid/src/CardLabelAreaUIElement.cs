using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The column captions down the left of a card, beside the card's cells; with merged labels, once before all the cards.</summary>
	public class CardLabelAreaUIElement : UIElement
	{
		public CardLabelAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		public UltraGridBand Band
		{
			get { return this.CardAreaElement.Band; }
		}

		/// <summary>The card area the card is in.</summary>
		public CardAreaUIElement CardAreaElement
		{
			get { return (CardAreaUIElement)this.GetAncestor( typeof( CardAreaUIElement ) ); }
		}

		protected override void PositionChildElements( )
		{
			UIElementsCollection oldElems = new UIElementsCollection( this.ChildElements.Count );
			Rectangle rect = this.RectInsideBorders;
			int top = rect.Top;

			oldElems.AddRange( this.ChildElements );
			this.ChildElements.Clear( );

			UltraGridRow row = this.PrimaryContext as UltraGridRow;

			foreach ( ColumnHeader header in this.Band.OrderedColumnHeaders )
			{
				// A card's own labels go with the cells it shows; merged labels stand for every column.
				if ( null != row && !header.Column.ShouldCellValueBeDisplayedInCard( row ) )
					continue;

				UIElement element = UIElement.ExtractExistingElement( oldElems, typeof( HeaderUIElement ), true, header ) ?? new HeaderUIElement( this, header );
				int height = this.Band.RowHeightResolved;

				element.Rect = new Rectangle( rect.Left, top, rect.Width, height );
				element.DirtyChildElements( );
				this.ChildElements.Add( element );
				top += height;
			}

			oldElems.DisposeElements( );
		}
	}
}
