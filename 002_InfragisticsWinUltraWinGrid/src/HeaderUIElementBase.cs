using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Base of the header-like elements (column headers, row selectors): raised in the control colour, pressed while the mouse is down on them.</summary>
	public abstract class HeaderUIElementBase : UIElement
	{
		private bool mouseOver;

		protected HeaderUIElementBase( UIElement parent ) : base( parent )
		{
		}

		/// <summary>The two flags of the row selectors' call are for the themed header drawing, which is not written.</summary>
		protected HeaderUIElementBase( UIElement parent, bool flag1, bool flag2 ) : base( parent )
		{
		}

		/// <summary>True while the mouse is over a header that tracks it.</summary>
		protected bool IsHotTracking
		{
			get { return this.mouseOver && this.ActiveThemeMouseTracking; }
		}

		protected virtual bool ActiveThemeMouseTracking
		{
			get { return false; }
		}

		protected virtual UIElementButtonState HeaderState
		{
			get { return this.HasCapture ? UIElementButtonState.MouseDownAndOver : this.IsHotTracking ? UIElementButtonState.MouseOver : UIElementButtonState.Normal; }
		}

		protected virtual HeaderStyle HeaderStyle
		{
			get { return HeaderStyle.Default; }
		}

		/// <summary>True when a line is drawn inside the header's border, as for a pressed header.</summary>
		protected virtual bool RequiresSeparator
		{
			get { return false; }
		}

		/// <summary>True when the point is on the element's bottom edge, where it is sized up and down.</summary>
		protected bool SupportsUpDownAdjustmentsFromPoint( Point point )
		{
			return System.Math.Abs( point.Y - ( this.Rect.Bottom - 1 ) ) <= 2;
		}

		/// <summary>Called on a left press on the header outside its adjustable edge.</summary>
		protected virtual void OnClick( )
		{
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( MouseButtons.Left != e.Button || adjustableArea )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			this.OnClick( );
			return true;
		}

		protected override void OnMouseEnter( )
		{
			this.mouseOver = true;
		}

		protected override void OnMouseLeave( )
		{
			this.mouseOver = false;
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return 0 != ( this.HeaderState & UIElementButtonState.MouseDown ) ? UIElementBorderStyle.Inset : UIElementBorderStyle.Raised; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			if ( 0 != ( requestedProps & AppearancePropFlags.BackColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.BackColor ) )
				appearance.BackColor = SystemColors.Control;

			if ( 0 != ( requestedProps & AppearancePropFlags.ForeColor ) && !appearance.HasPropertyBeenSet( AppearancePropFlags.ForeColor ) )
				appearance.ForeColor = SystemColors.ControlText;

			requestedProps &= ~( AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override void OnAfterDraw( ref UIElementDrawParams drawParams )
		{
			if ( !this.RequiresSeparator )
				return;

			Rectangle rect = this.RectInsideBorders;
			drawParams.AdjustForDrawing( ref rect );
			drawParams.DrawBorders( UIElementBorderStyle.Solid, Border3DSide.Top | Border3DSide.Left, rect );
		}
	}
}
