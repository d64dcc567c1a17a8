using System.Drawing;

using Infragistics.Win;
using Infragistics.Shared;
using Infragistics.Win.Layout;
using System.Windows.Forms;
namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>
	/// The EmptyRowsAreaUIElement class represents the area in which the <see cref="Infragistics.Win.UltraWinGrid.EmptyRowUIElement"/>s are displayed.
	///</summary>
	public class EmptyRowsAreaUIElement : UIElement
    {
        #region Private Members

        /// <summary>
        /// Holds the layout's row child elements cache version seen at the end of the last full
        /// positioning pass. -1 means no pass has finished yet, so the first pass never reports the
        /// cache as verified.
        /// </summary>
        private int verifiedRowChildElementsCacheVersion = -1;

        #endregion // Private Members

        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="parent">Parent <see cref="UIElement"/>.</param>
        public EmptyRowsAreaUIElement(UIElement parent)
            : base(parent)
        {
        }

        #endregion Constructor

        #region InitAppearance
        /// <summary>
        /// Resolves the <see cref="UIElement.InitAppearance"/> appearance of the current <see cref="Win.UIElement"/>. This API resolves the appearances from its parent's appearance up to the root element. While resolving this appearance, this API uses the <b>AppStyling</b> engine. 
        /// </summary>
        /// <param name="appData"><see cref="AppearanceData"/> struct with the resolved values.</param>
        /// <param name="flags"><see cref="AppearancePropFlags"/>The <b>AppearancePropFlags</b> that should be resolved.</param>
        /// <remarks>
        /// 	<para class="body">Since this API uses <b>AppStyling</b> internally, for the element applicable image and background colors this API will return values resolved off the <b>AppStyling Role</b> that is associated with this element and its parent elements.</para>		
        /// <seealso cref="UIElement.InitAppearance"/>
        /// </remarks>
        protected override void InitAppearance(ref AppearanceData appData, ref AppearancePropFlags flags) 
		{
			// Empty row settings appearance.
			//
            UltraGridLayout layout = this.Layout;

            // Optimization - check for settings being present first
            if (layout != null && layout.HasEmptyRowSettings)
                layout.EmptyRowSettings.ResolveEmptyAreaAppearance(ref appData, ref flags);

			// The empty-area appearance is resolved first so its values take priority over
			// anything the base resolves from parent elements.
			base.InitAppearance( ref appData, ref flags );
		}
		#endregion InitAppearance

        #region Layout

        internal UltraGridLayout Layout
		{ 
			get { return (UltraGridLayout)this.GetContext( typeof( UltraGridLayout ), true ); }
		}
		#endregion Layout

		#region ClipChildren

		/// <summary>
		/// Indicates whether non-client child elements are clipped to the client area of its parent element.
		/// </summary>
		protected override bool ClipChildren
		{
			get { return true; }
		}
		#endregion ClipChildren

		#region PositionChildElements

		private UIElement AddEmptyRowElemHelper( Rectangle rect, UIElementsCollection oldElems,
			VisibleRow vr,
			RowColRegionIntersectionUIElement rcrElem )
		{
			// The last argument tells AddRowHelper whether the layout's row cache version still
			// matches the one recorded after the previous pass.
			return rcrElem.AddRowHelper( this, oldElems, ref rect, vr, vr.SkipDblTopBorderDisplay( ), this.verifiedRowChildElementsCacheVersion == rcrElem.RowScrollRegion.Layout.RowChildElementsCacheVersion );
		}

		/// <summary>
		/// Positions the child elements.
		/// </summary>
		protected override void PositionChildElements()
		{
			// The old children are detached here so AddRowHelper can pull reusable elements from
			// them. The finally block disposes whatever was not reused.
			UIElementsCollection oldElems = this.childElementsCollection;
			this.childElementsCollection = null;

			RowColRegionIntersectionUIElement rcrElem = (RowColRegionIntersectionUIElement)this.Parent.GetAncestor( typeof( RowColRegionIntersectionUIElement ) );

			RowScrollRegion rsr = null == rcrElem ? null : rcrElem.RowScrollRegion;
			ColScrollRegion csr = null == rcrElem ? null : rcrElem.ColScrollRegion;

			try
			{
				if ( null != rsr && null != csr && null != rsr.Layout )
				{
					UltraGridLayout layout = rsr.Layout;

					Rectangle insideRect = this.RectInsideBorders;
					EmptyRowSettings ers = layout.EmptyRowSettings;
					ViewStyleBase viewStyleImpl = layout.ViewStyleImpl;

					// This is the last scrollable data row. Empty rows are oriented after it so
					// they continue its band header positions and its alternation.
					VisibleRow vrLast = rsr.VisibleRows.GetFirstLastScrollableRow( false, false );
					VisibleRow lastRowBeforeAddingEmptyRows = vrLast;

					// For the first row, we simply start at the top.
					//
					int top = insideRect.Y - rsr.Origin;

					VisibleRowFetchRowContext ctx = new VisibleRowFetchRowContext( rsr );

					bool firstRowToBeProcessed = true;

					// To determine whether empty row should be an alternate.
					bool empyRowIsAlternate = null != vrLast && !vrLast.Row.IsAlternate;

					// Filler rows are added until their tops pass the bottom of the area, so the
					// last row may be clipped (ClipChildren is true).
					while ( top < insideRect.Bottom )
					{
						VisibleRow vr = new VisibleRow( rsr );

						UltraGridEmptyRow emptyRow;
						if ( firstRowToBeProcessed )
						{
							emptyRow = ers.FirstEmptyRow;
							emptyRow.IsAlternateEmptyRow = empyRowIsAlternate;
						}
						else
							emptyRow = ! empyRowIsAlternate ? ers.EmptyRow : ers.AlternateEmptyRow;

						// The flag flips after every row, so later empty rows alternate between
						// EmptyRow and AlternateEmptyRow.
						empyRowIsAlternate = ! empyRowIsAlternate;

						vr.Initialize( null, emptyRow );
						vr.SetTop( top );
						if ( null != vrLast )
						{
							ctx.lastRowInserted = vrLast;

							// Call OrientVisibleRowForward in ViewStyleBase which does some stuff
							// like saving band header positions etc... so that things so that
							// dependents can get those for positioning.
							//
							viewStyleImpl.InternalOrientVisibleRowForward( ref ctx, vr );
						}

						// Figure out the rectangle for the empty row.
						//
						Rectangle rcRow = vr.GetDimensions( csr, 
							VisibleRowDimensions.OutsideRow,
							DimOriginBase.OnScreen );

						AddEmptyRowElemHelper( rcRow, oldElems, vr, rcrElem );

						// This advance must stay positive or the loop would never end.
						top += vr.GetTotalHeight( );

						// Dispose the empty visible row created in the previous iteration.
						//
						if ( null != vrLast && vrLast != lastRowBeforeAddingEmptyRows )
						{
							// We need to call Dispose so the object pool is updated.
							//
							vrLast.Dispose( );
						}

						// Save it so we can orient other
						// rows based on it in the next
						// iteration for the loop.
						//
						vrLast = vr;

						firstRowToBeProcessed = false;
					}

					// Make sure to dispose the last row if one was created.
					// This is cruicial for object pools to function properly.
					//
					if ( null != vrLast && vrLast != lastRowBeforeAddingEmptyRows )
					{
						vrLast.Dispose( );
					}

					// The version is recorded only after a complete pass, so a pass that skips the
					// block above leaves the previous value in place.
					this.verifiedRowChildElementsCacheVersion = layout.RowChildElementsCacheVersion;
				}
			}
			finally
			{
				if ( null != oldElems )
					oldElems.DisposeElements();
			}
		}
		#endregion PositionChildElements

        #region UIRole

        /// <summary>
        /// Returns the associated AppStyling UIRole for the element represented by this UIElement
        /// </summary>
        public override AppStyling.UIRole UIRole
        {
            get { return StyleUtils.GetRole(this.Layout, StyleUtils.Role.EmptyRowsArea); }
        }
        #endregion //UIRole
    }
}
