using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The button in a row selector that fixes or unfixes its row: a pin, upright while the row is fixed; a press pins or unpins the row.</summary>
	public class FixedRowIndicatorUIElement : UIElement
	{
		public FixedRowIndicatorUIElement( UIElement parent ) : base( parent )
		{
		}

		public UltraGridRow Row
		{
			get { return ( (RowSelectorUIElementBase)this.Parent ).Row; }
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Raised; }
		}

		/// <summary>A pin, upright while the row is fixed, lying on its side while it scrolls.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			DrawPin( ref drawParams, this.Rect, this.Row.Fixed );
		}

		/// <summary>Draws a pin (head, bar and needle) in the middle of rect: upright, or lying on its side.</summary>
		internal static void DrawPin( ref UIElementDrawParams drawParams, Rectangle rect, bool upright )
		{
			drawParams.AdjustForDrawing( ref rect );

			Graphics graphics = drawParams.Graphics;
			GraphicsState state = graphics.Save( );
			graphics.TranslateTransform( rect.X + rect.Width / 2, rect.Y + rect.Height / 2 );

			if ( ! upright )
				graphics.RotateTransform( 90 );

			using ( Pen pen = new Pen( drawParams.AppearanceData.ForeColor ) )
			{
				graphics.DrawRectangle( pen, -2, -4, 4, 4 );
				graphics.DrawLine( pen, -3, 0, 3, 0 );
				graphics.DrawLine( pen, 0, 0, 0, 4 );
			}

			graphics.Restore( state );
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( MouseButtons.Left != e.Button || null != this.Parent.GetAdjustableCursor( e.Location ) )
				return false;

			this.Row.Fixed = ! this.Row.Fixed;
			return true;
		}
	}
}
