using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// Summary description for ColumnChooserGridDrawFilter.
	/// </summary>
	internal class ColumnChooserGridDrawFilter: IUIElementDrawFilter
	{
		private UltraGridColumnChooser ultraGridColumnChooser;
		
		internal ColumnChooserGridDrawFilter( UltraGridColumnChooser ultraGridColumnChooser )
		{
			GridUtils.ValidateNull( ultraGridColumnChooser );

			this.ultraGridColumnChooser = ultraGridColumnChooser;
		}

		#region IUIElementDrawFilter implementation

		/// <summary>
		/// Returns the phases that the DrawElement method for this filter should be called for.
		/// </summary>
		public DrawPhase GetPhasesToFilter(ref UIElementDrawParams drawParams)
		{
			// Only the grid's root element is filtered for the drop-target border, and only the
			// check elements for their image background. Every other element draws normally.
			if ( drawParams.Element is UltraGridUIElement )
				return DrawPhase.AfterDrawElement;
			else if ( drawParams.Element is Infragistics.Win.EmbeddableCheckUIElement )
				return DrawPhase.BeforeDrawImageBackground;
			else
				return DrawPhase.None;
        }

		/// <summary>
		/// Called after the specified draw phase for the element has completed.
		/// </summary>
		public bool DrawElement(DrawPhase drawPhase, ref UIElementDrawParams drawParams)
		{
			UIElement element = drawParams.Element;
			// drawAsActive is set by the chooser while the grid is receiving drag data. The two
			// nested one-pixel rectangles make a two-pixel red border.
			if ( drawPhase == DrawPhase.AfterDrawElement && element is UltraGridUIElement && this.ultraGridColumnChooser.drawAsActive )
			{	
				// Draw the border only if the grid is actively receiving drag data.
				// 
				// ----------------------------------------------------------------------------
				drawParams.AppearanceData.BorderColor = Color.Red;

				Rectangle rectInner = element.Rect;
				drawParams.AdjustForDrawing( ref rectInner );
				drawParams.DrawBorders( UIElementBorderStyle.Solid, Border3DSide.All, rectInner );
				rectInner.Inflate( -1, -1 );
				drawParams.DrawBorders( UIElementBorderStyle.Solid, Border3DSide.All, rectInner );
				// ----------------------------------------------------------------------------
            }

			if ( drawPhase == DrawPhase.BeforeDrawImageBackground && drawParams.Element is Infragistics.Win.EmbeddableCheckUIElement )
				return true;

            return false;   // Draw it without returning true.. 
        }
        #endregion IUIElementDrawFilter implementation
    }
}
