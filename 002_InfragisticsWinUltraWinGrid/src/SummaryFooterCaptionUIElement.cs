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

		protected override void PositionChildElements( )
		{
			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( this.childElementsCollection, typeof( TextUIElement ), true ) ?? new TextUIElement( this, null );

			this.ChildElements.Clear( );
			text.Text = ( (SummaryFooterUIElement)this.Parent ).Rows.Band.SummaryFooterCaption;
			text.Rect = this.RectInsideBorders;
			this.ChildElements.Add( text );
		}
	}
}
