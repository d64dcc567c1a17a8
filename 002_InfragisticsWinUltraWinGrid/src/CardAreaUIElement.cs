using Infragistics.Win.UltraWinScrollBar;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The area a band in card view shows its cards in, with its own scroll bars (card view is not written yet).</summary>
	public class CardAreaUIElement : UIElement
	{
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
	}
}
