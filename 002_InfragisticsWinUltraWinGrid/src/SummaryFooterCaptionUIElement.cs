/*
 * Styles and lays out a summary footer's caption, taking its border style, appearance and text
 * from the band of the parent footer's rows; the parent must be a SummaryFooterUIElement, or each
 * cast fails.
 */
namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The caption strip at the top of a summary footer, showing the band's footer caption.</summary>
	public class SummaryFooterCaptionUIElement : UIElement
	{
		public SummaryFooterCaptionUIElement( UIElement parent ) : base( parent )
		{
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return ( (SummaryFooterUIElement)this.Parent ).Rows.Band.BorderStyleSummaryFooterCaptionResolved; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			UltraGridOverride.ResolveAppearance( ( (SummaryFooterUIElement)this.Parent ).Rows.Band, PropertyIds.SummaryFooterCaptionAppearance, ref appearance, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override void PositionChildElements( )
		{
			// Reuses the text element from the last layout and makes one only when none exists;
			// the Clear below drops any other children.
			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( TextUIElement ), true ) ?? new TextUIElement( this, null );

			this.ChildElements.Clear( );
			text.Text = ( (SummaryFooterUIElement)this.Parent ).Rows.Band.SummaryFooterCaption;
			// The text sits inside the borders so it never covers the border drawn for
			// BorderStyle.
			text.Rect = this.RectInsideBorders;
			this.ChildElements.Add( text );
		}
	}
}
