using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The area before a row in a band with child bands: it holds the expansion indicator of a row with child rows.</summary>
	public class PreRowAreaUIElement : UIElement
	{
		public PreRowAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		protected override void PositionChildElements( )
		{
			UIElement indicator = UIElement.ExtractExistingElement( this.childElementsCollection, typeof( ExpansionIndicatorUIElement ), true );
			UltraGridRow row = ( (RowUIElementBase)this.Parent ).Row;

			this.ChildElements.Clear( );

			if ( !row.HasExpansionIndicator )
				return;

			if ( null == indicator )
				indicator = new ExpansionIndicatorUIElement( this );

			Rectangle rect = this.Rect;
			indicator.Rect = new Rectangle( rect.X + ( rect.Width - 9 ) / 2, rect.Y + ( rect.Height - 9 ) / 2, 9, 9 );
			this.ChildElements.Add( indicator );
		}
	}
}
