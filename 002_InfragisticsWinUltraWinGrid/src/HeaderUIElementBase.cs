using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Base of the header-like elements (column headers, row selectors): raised, in the control colour.</summary>
	public abstract class HeaderUIElementBase : UIElement
	{
		protected HeaderUIElementBase( UIElement parent ) : base( parent )
		{
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Raised; }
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
	}
}
