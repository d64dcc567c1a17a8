/*
 * Draws and handles the box before a row with child rows: the row comes from the element's
 * grandparent row element, the box always has a solid border in window colours, the foreground
 * draws a plus or a minus from the row's Expanded state, and a mouse down flips that state.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The box with a plus (collapsed) or a minus (expanded) before a row with child rows; a click expands or collapses the row.</summary>
	public class ExpansionIndicatorUIElement : UIElement
	{
		public ExpansionIndicatorUIElement( UIElement parent ) : base( parent )
		{
		}

		public UltraGridRow Row
		{
			get { return ( (RowUIElementBase)this.Parent.Parent ).Row; }
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Solid; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			appearance.BackColor = SystemColors.Window;
			appearance.ForeColor = SystemColors.WindowText;
			// Clearing these flags keeps the base resolution from replacing the window colours set
			// here.
			requestedProps &= ~( AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			drawParams.AdjustForDrawing( ref rect );

			int x = rect.X + rect.Width / 2;
			int y = rect.Y + rect.Height / 2;

			using ( Pen pen = new Pen( drawParams.AppearanceData.ForeColor ) )
			{
				// The horizontal bar is always drawn, and the vertical one only while the row is
				// collapsed, making a plus; in a 9-pixel box at 0, x = 4 and both bars run from 2
				// to 6.
				drawParams.Graphics.DrawLine( pen, rect.X + 2, y, rect.Right - 3, y );

				if ( !this.Row.Expanded )
					drawParams.Graphics.DrawLine( pen, x, rect.Y + 2, x, rect.Bottom - 3 );
			}
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			// Any mouse button toggles the row; the button isn't checked.
			this.Row.Expanded = !this.Row.Expanded;
			return true;
		}
	}
}
