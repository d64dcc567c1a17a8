using System.Drawing;
using System.Drawing.Drawing2D;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The dotted line down the left of a band that joins a row to its next sibling, or a child row up to its parent.</summary>
	public class SiblingRowConnectorUIElement : UIElement
	{
		private UltraGridBand parentBand;
		private bool rowAboveTip;
		private bool rowBelowTip;

		public SiblingRowConnectorUIElement( UIElement parent ) : base( parent )
		{
		}

		internal void Initialize( UltraGridBand parentBand, UltraGridRow parentRow, bool firstChildConnector )
		{
			this.parentBand = parentBand;
			this.PrimaryContext = parentRow;
			this.rowAboveTip = false;
			this.rowBelowTip = false;
		}

		/// <summary>The band of the row the line starts from.</summary>
		public UltraGridBand ParentBand
		{
			get { return this.parentBand; }
		}

		/// <summary>The row the line starts from.</summary>
		public UltraGridRow ParentRow
		{
			get { return this.PrimaryContext as UltraGridRow; }
		}

		/// <summary>With the tip, the line reaches the top of the element (a row above it joins it); else it starts a pixel lower.</summary>
		internal void SetRowAboveTipEnabled( bool enabled )
		{
			this.rowAboveTip = enabled;
		}

		/// <summary>With the tip, the line reaches the bottom of the element (rows go on below); else it stops a pixel short.</summary>
		internal void SetRowBelowTipEnabled( bool enabled )
		{
			this.rowBelowTip = enabled;
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			int x = rect.X + rect.Width / 2;

			using ( Pen pen = new Pen( SystemColors.ControlDark ) )
			{
				pen.DashStyle = DashStyle.Dot;
				drawParams.Graphics.DrawLine( pen, x, this.rowAboveTip ? rect.Top : rect.Top + 1, x, this.rowBelowTip ? rect.Bottom : rect.Bottom - 1 );
			}
		}
	}
}
