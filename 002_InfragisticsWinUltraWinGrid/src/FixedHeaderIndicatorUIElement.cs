using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The pin of a header under fixed headers: upright while its column (or group) is fixed; a click fixes or unfixes it.</summary>
	public class FixedHeaderIndicatorUIElement : UIElement
	{
		public FixedHeaderIndicatorUIElement( UIElement parent ) : base( parent )
		{
		}

		private HeaderBase Header
		{
			get { return ( (HeaderBase)this.Parent.PrimaryContext ).FixingHeader; }
		}

		/// <summary>A pin: its head above its point while fixed, beside it while not.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			drawParams.AdjustForDrawing( ref rect );

			int x = rect.X + rect.Width / 2;
			int y = rect.Y + rect.Height / 2;
			Graphics g = drawParams.Graphics;

			using ( Pen pen = new Pen( SystemColors.ControlText ) )
			{
				if ( this.Header.Fixed )
				{
					g.DrawRectangle( pen, x - 2, y - 6, 4, 5 );
					g.DrawLine( pen, x - 4, y - 1, x + 4, y - 1 );
					g.DrawLine( pen, x, y, x, y + 5 );
				}
				else
				{
					g.DrawRectangle( pen, x, y - 2, 5, 4 );
					g.DrawLine( pen, x, y - 4, x, y + 4 );
					g.DrawLine( pen, x - 5, y, x - 1, y );
				}
			}
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( MouseButtons.Left != e.Button || null != this.Parent.GetAdjustableCursor( e.Location ) )
				return false;

			this.Header.Fixed = ! this.Header.Fixed;
			return true;
		}
	}
}
