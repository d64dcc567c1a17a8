using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The box left of a child band's headers; child bands show while their parent row is expanded, so it shows a minus.</summary>
	public class ChildBandExpansionIndicatorHeaderUIElement : UIElement
	{
		public ChildBandExpansionIndicatorHeaderUIElement( UIElement parent ) : base( parent )
		{
		}

		internal void Initialize( UltraGridChildBand childBand )
		{
			this.PrimaryContext = childBand;
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			Rectangle box = new Rectangle( rect.X + ( rect.Width - 9 ) / 2, rect.Y + ( rect.Height - 9 ) / 2, 8, 8 );

			drawParams.Graphics.DrawRectangle( SystemPens.ControlDark, box );
			drawParams.Graphics.DrawLine( SystemPens.ControlText, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4 );
		}
	}
}
