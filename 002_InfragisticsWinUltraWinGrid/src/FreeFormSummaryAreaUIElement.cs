/*
 * Lays out a summary footer's free-form summaries in three equal side-by-side columns, one for
 * each of the SummaryPosition values 0, 1 and 2, each stacked from the top. Elements that showed a
 * value before are reused, and the rest are disposed. The layout is redone when a shown summary
 * text changes.
 */
using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The part of a summary footer that shows the summaries placed left, centre or right, each third stacking its summaries.</summary>
	public class FreeFormSummaryAreaUIElement : UIElement
	{
		public FreeFormSummaryAreaUIElement( UIElement parent ) : base( parent )
		{
		}

		protected override void PositionChildElements( )
		{
			SummaryFooterUIElement footer = (SummaryFooterUIElement)this.Parent;
			UIElementsCollection oldElems = new UIElementsCollection( this.ChildElements.Count );
			Rectangle rect = this.RectInsideBorders;
			// Integer division: in a 100-pixel area each column is 33 wide, placed at 0, 33 and
			// 66, so the rightmost pixel stays empty.
			int width = rect.Width / 3;

			oldElems.AddRange( this.ChildElements );
			this.ChildElements.Clear( );

			for ( int p = 0; p < 3; p++ )
				FixedSummaryAreaUIElement.AddSummaryValueElements( this, oldElems, footer, (SummaryPosition)p, null, rect.Left + p * width, rect.Top, width );

			oldElems.DisposeElements( );
		}

		protected override void VerifyChildElements( ControlUIElementBase controlElement, bool recursive )
		{
			if ( FixedSummaryAreaUIElement.SummaryTextsChanged( this ) )
				this.DirtyChildElements( );

			base.VerifyChildElements( controlElement, recursive );
		}
	}
}
