/*
 * Lays out a group-by row. At the left is a pre-row area as wide as the band's resolved group-by
 * indentation, and a text element with the row's description fills the rest. Elements from the
 * previous layout are reused where they match, and the leftovers are disposed.
 */
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The element of a group-by row: its expansion indicator, then its description across the row.</summary>
	public class GroupByRowUIElement : RowUIElementBase
	{
		internal GroupByRowUIElement( UIElement parent ) : base( parent )
		{
		}

		protected override void PositionChildElements( )
		{
			UIElementsCollection oldElems = new UIElementsCollection( this.ChildElements.Count );
			Rectangle rect = this.Rect;
			// With an indentation of 20 and a row 300 wide, the description starts 20 pixels in
			// and is 280 wide.
			int width = this.Row.Band.IndentationGroupByRowResolved;

			oldElems.AddRange( this.ChildElements );
			this.ChildElements.Clear( );

			PreRowAreaUIElement preRowArea = this.CreatePreRowAreaUIElement( oldElems );
			preRowArea.Rect = new Rectangle( rect.Left, rect.Top, width, rect.Height );
			preRowArea.DirtyChildElements( );
			this.ChildElements.Add( preRowArea );

			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( oldElems, typeof( TextUIElement ), true ) ?? new TextUIElement( this, null );
			text.Text = this.Row.Description;
			text.Rect = new Rectangle( rect.Left + width, rect.Top, rect.Width - width, rect.Height );
			this.ChildElements.Add( text );
			oldElems.DisposeElements( );
		}
	}
}
