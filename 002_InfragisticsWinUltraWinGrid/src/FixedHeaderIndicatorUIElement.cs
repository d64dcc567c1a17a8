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

		/// <summary>A pin, upright while the header is fixed, lying on its side while not.</summary>
		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			FixedRowIndicatorUIElement.DrawPin( ref drawParams, this.Rect, this.Header.Fixed );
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
