namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The button in a row selector that fixes or unfixes its row.</summary>
	public class FixedRowIndicatorUIElement : UIElement
	{
		public FixedRowIndicatorUIElement( UIElement parent ) : base( parent )
		{
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Raised; }
		}
	}
}
