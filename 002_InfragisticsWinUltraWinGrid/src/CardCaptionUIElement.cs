/*
 * Draws a raised caption bar across a card, showing the description of the row owned by the parent
 * row element. A left click flips that row's IsCardCompressed and reports the click handled; other
 * buttons go to the base handling. The text element is reused where one is already a child, and it
 * is inset 2 pixels from the left and right edges inside the border.
 */
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The caption across the top of a card of the Compressed style, with the row's description; a click expands the card, or compresses it again.</summary>
	public class CardCaptionUIElement : UIElement
	{
		public CardCaptionUIElement( UIElement parent ) : base( parent )
		{
		}

		public UltraGridRow Row
		{
			get { return ( (RowUIElementBase)this.Parent ).Row; }
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Raised; }
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			GridUtils.ResolveColors( ref appearance, ref requestedProps, SystemColors.Control, SystemColors.ControlText );
			base.InitAppearance( ref appearance, ref requestedProps );
		}

		protected override void PositionChildElements( )
		{
			TextUIElement text = (TextUIElement)UIElement.ExtractExistingElement( this.ChildElements, typeof( TextUIElement ), false ) ?? new TextUIElement( this, null );
			text.Text = this.Row.Description;
			// Negative inflation shrinks only the width, so the text keeps the caption's full
			// inner height.
			text.Rect = Rectangle.Inflate( this.RectInsideBorders, -2, 0 );
			this.ChildElements.Clear( );
			this.ChildElements.Add( text );
		}

		protected override bool OnMouseDown( MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement )
		{
			if ( MouseButtons.Left != e.Button )
				return base.OnMouseDown( e, adjustableArea, ref captureMouseForElement );

			// Each left click toggles the state, so a second click undoes the first.
			this.Row.IsCardCompressed = !this.Row.IsCardCompressed;
			return true;
		}
	}
}
