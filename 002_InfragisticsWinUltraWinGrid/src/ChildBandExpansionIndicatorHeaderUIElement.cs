using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The box left of a child band's headers: a minus while the child band is expanded, a plus while collapsed; a click expands or collapses it.</summary>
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

			if ( !this.ChildBand.Expanded )
				drawParams.Graphics.DrawLine( SystemPens.ControlText, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2 );
		}

		private UltraGridChildBand ChildBand
		{
			get { return (UltraGridChildBand)this.PrimaryContext; }
		}

		protected override bool OnMouseDown( System.Windows.Forms.MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			this.ChildBand.Expanded = !this.ChildBand.Expanded;
			return true;
		}
	}
}
