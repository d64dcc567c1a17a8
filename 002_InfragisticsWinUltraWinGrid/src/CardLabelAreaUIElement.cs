using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The column captions down the left of a card, beside the card's cells.</summary>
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

			foreach ( ColumnHeader header in this.Band.OrderedColumnHeaders )
			{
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
