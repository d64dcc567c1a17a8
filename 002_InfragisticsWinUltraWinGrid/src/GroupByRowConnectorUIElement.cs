using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The line down from an expanded group-by row along the rows of its group.</summary>
	public class GroupByRowConnectorUIElement : UIElement
	{
		public GroupByRowConnectorUIElement( UIElement parent ) : base( parent )
		{
		}

		internal void Initialize( UltraGridGroupByRow groupByRow )
		{
			this.PrimaryContext = groupByRow;
		}

		protected override void DrawForeground( ref UIElementDrawParams drawParams )
		{
			Rectangle rect = this.Rect;
			int x = rect.X + rect.Width / 2;

			drawParams.Graphics.DrawLine( SystemPens.ControlDark, x, rect.Top, x, rect.Bottom - 1 );
		}
	}
}
