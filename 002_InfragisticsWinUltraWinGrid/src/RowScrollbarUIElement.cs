#region Using directives
using Infragistics.Win;
using Infragistics.Win.UltraWinScrollBar;
using Infragistics.Win.UltraWinGrid;
#endregion Using directives

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The behavior specific elements that are in the <see cref="DataAreaUIElement"/> for the grids.
	/// </summary>
	public class RowScrollbarUIElement : ScrollBarUIElement
	{
		#region Private Members

		private RowScrollRegion rowScrollRegion;

		#endregion Private Members

		#region Constructors

		internal RowScrollbarUIElement(UIElement parent, ScrollBarInfo scrollInfo) : base(parent, scrollInfo)
		{
		}

		#endregion Constructors

		#region Implementation

		internal void initialize(RowScrollRegion rowScrollRegion, ScrollBarInfo scrollInfo)
		{
			// The region is stored before Reset is called, so the region is already in place for
			// any work Reset does.
			this.rowScrollRegion = rowScrollRegion;
			
			// Set the primary context.  This will by default be inherited by
			// all scrollbar child elements
			//
			this.PrimaryContext = rowScrollRegion;

			// Call the element's reset method so it can sync up its
			// scroll situation with the scroll info
			//
			this.Reset(scrollInfo);
		}

		#endregion Implementation

		#region Infragistics Use Only

		#region RowScrollRegion

		/// <summary>
		/// An exposed pointer to the row scroll region for this row scrollbar, this
		/// is just a convenience method.
		/// </summary>
		public RowScrollRegion RowScrollRegion
		{
			get
			{
				// This returns null until initialize has been called.
				return this.rowScrollRegion;
			}
		}
		#endregion RowScrollRegion

		#endregion Infragistics Use Only

	}
}
