using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	#region SummaryFooterUIElement

    /// <summary>
    /// A UIElement for the summaries footer across the bottom of grid rows.
    /// This UIElement contains <see cref="SummaryValueUIElement"/>s, 
    /// <see cref="FixedSummaryAreaUIElement"/>s, 
    /// <see cref="FreeFormSummaryAreaUIElement"/>s, 
    /// and <see cref="SummaryFooterCaptionUIElement"/>s as children.
    /// </summary>
    public class SummaryFooterUIElement : UIElement
    {
        #region Private Variables

        // These aren't private so the FixedFooterUIElement can read them
        // too and be offset correctly. 
        //
        internal bool usingFixedHeaders      = false;

		/// <summary>
		/// Empty means no extra clipping: ClipSelf, Region and IntersectInvalidRect then fall back
		/// to the element's own Rect. It is set through InternalSetClipSelfRegion and reset by
		/// Initialize.
		/// </summary>
		private System.Drawing.Rectangle clipSelfRect = System.Drawing.Rectangle.Empty;

		internal System.Drawing.Rectangle lastClipRect = System.Drawing.Rectangle.Empty;

        #endregion Private Variables       

        #region CreateUIAutomationProvider

        /// <summary>
        /// Returns the <see cref="System.Windows.Automation.Provider.IRawElementProviderFragment"/> object
        /// denoting the element in the UIA tree corresponding to this element.
        /// </summary>
        protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
        {
            // The UIA provider belongs to the summary row stub held by the enclosing row/column
            // intersection, so the footer never creates one itself. The result is null when there
            // is no intersection ancestor or no stub for the row.
            var parentRowElem = this.GetAncestor(typeof(RowColRegionIntersectionUIElement)) as RowColRegionIntersectionUIElement;
            if (null != parentRowElem)
            {
                UltraGridSummaryRow summaryRow = this.GetSummaryRow();
                var rowStub = parentRowElem.GetRowUiaProviderStub(summaryRow);
                if (null != rowStub)
                    return rowStub.Provider;
            }

            return null;   
        }

        /// <summary>
        /// Returns the <see cref="System.Windows.Automation.Provider.IRawElementProviderFragment"/> object
        /// denoting the element in the UIA tree corresponding to this element.
        /// </summary>
        public override System.Windows.Automation.Provider.IRawElementProviderFragment UIAutomationProvider
        {
            get 
            {
                // The provider is looked up again on every get instead of being cached, so it
                // always follows the current summary row and stub.
                return this.CreateUIAutomationProvider();                 
            }
        }

        /// <summary>
        /// Whether a UIA element is created to represent this element.
        /// </summary>
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        [Browsable(false)]
        public override bool IsUiaElement
        {
            get  { return true; }
        }

        #endregion //CreateUIAutomationProvider

        #region Constructors

        /// <summary>
        /// Creates a new <see cref="SummaryFooterUIElement"/> with the specified parameters
        /// </summary>
        /// <param name="parent">UIElement that will become this element's parent</param>
        /// <param name="rows">UltraGridRow context of the element</param>
        public SummaryFooterUIElement(
            UIElement parent, 
            RowsCollection rows
        )
            : this(parent, rows, SummaryDisplayAreas.Top | SummaryDisplayAreas.TopFixed | SummaryDisplayAreas.Bottom | SummaryDisplayAreas.BottomFixed) { }

        /// <summary>
        /// Creates a new <see cref="SummaryFooterUIElement"/> initialized with the specified parameters
        /// </summary>
        internal SummaryFooterUIElement(UIElement parent, RowsCollection rows, SummaryDisplayAreaContext summaryDisplayAreaContext) : base(parent)
        {
            // Every constructor ends up here, so Initialize is the single place that checks rows
            // and stores the display area context.
            this.Initialize(rows, summaryDisplayAreaContext);
        }

        /// <summary>
        /// Creates a new <see cref="SummaryFooterUIElement"/> with the specified parameters.
        /// </summary>
        /// <param name="parent">UIElement that will become this element's parent</param>
        /// <param name="rows">UltraGridRow context of the element</param>
        /// <param name="summaryDisplayArea">Determines whether the summaries correspond to top or bottom and or fixed or not fixed summaries.</param>
        public SummaryFooterUIElement(
            UIElement parent, 
            RowsCollection rows,
            SummaryDisplayAreas summaryDisplayArea
        ) : this(parent, rows, new SummaryDisplayAreaContext(summaryDisplayArea))
        {
            
        }

        #endregion Constructors

        #region GetSummaryRow

        /// <summary>
        /// Group-by row summaries come from the group-by row context. Every other footer searches
        /// the top or bottom special rows, according to IsDisplayAreaTop.
        /// </summary>
        internal UltraGridSummaryRow GetSummaryRow()
        {
            // Check summary display area context.
            // 
            SummaryDisplayAreaContext displayAreaContext = this.SummaryDisplayAreaContext;
            // Without a display area context there is no summary row, and both UIA provider
            // lookups then return null.
            if (displayAreaContext == null)
                return null;

            if (displayAreaContext.IsGroupByRowSummaries)
            {
                return UltraGridSummaryRow.GetInGroupByRowSummaryContext(displayAreaContext.GroupByRowContext);
            }

            // Check rows.
            // 
            RowsCollection rows = this.Rows;
            if (rows == null)
                return null;

            bool isDisplayAreaTop = displayAreaContext.IsDisplayAreaTop;

            // Get the special rows collection from which we need to get the summary row.
            //
			UltraGridRow[] specialRows = !isDisplayAreaTop ? rows.GetBottomSpecialRows() : rows.GetTopSpecialRows();

			// Get the summary row from the special rows. We may have more than
            // one special rows and each could be a summary row, but for the purpose of 
            // UIA, we don't need to worry about that and we can simply return the 
            // first summary row.
            // 
            foreach ( UltraGridRow row in specialRows )
				if ( row.IsSummaryRow )
					return (UltraGridSummaryRow)row;						

			// No summary row among the special rows, which makes the UIA provider lookups return
			// null.
			return null;            
        }

        #endregion // GetSummaryRow

        #region Initialize

        /// <summary>
        /// Initializes the UIElement with the specified parameters
        /// </summary>
        /// <param name="rows">RowsCollection context of the element</param>
        /// <param name="summaryDisplayArea">Determines top or bottom summaries and/or fixed or not fixed summaries.</param>
        public void Initialize(
            RowsCollection rows, 
            SummaryDisplayAreas summaryDisplayArea)
        {
            // The flags are wrapped in a new context, so the element ends up with a context built
            // only from these flags.
            this.Initialize(rows, new SummaryDisplayAreaContext(summaryDisplayArea)); 
        }

        /// <summary>
        /// Rows must not be null. The context is passed through GridUtils.ValidateNull before it is
        /// stored. Reusing an element through this path also clears any clip rectangle left from
        /// its previous layout.
        /// </summary>
        internal void Initialize(RowsCollection rows, SummaryDisplayAreaContext summaryDisplayAreaContext)
        {
            // Verify that rows is not null
            //
            if (rows == null)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_342"), SR.GetString("LE_ArgumentNullException_343"));

            // Set primary context to the passed in parameters
            //
            base.PrimaryContext = rows;

            GridUtils.ValidateNull(summaryDisplayAreaContext);
            this.summaryDisplayAreaContext = summaryDisplayAreaContext;

			// Clear the clipRect.
			//
			this.clipSelfRect = System.Drawing.Rectangle.Empty;
        }

        #endregion Initialize

        #region Properties

        #region Rows

        /// <summary>
        /// Returns the RowsCollection this UIElement uses as its primary context
        /// </summary>
        public RowsCollection Rows
        {
            // The cast is unchecked; within this class PrimaryContext is only assigned in
            // Initialize, which stores a RowsCollection.
            get { return (RowsCollection)base.PrimaryContext; }
        }

        #endregion Rows
    
        #region SummaryValues

        /// <summary>
        /// <see cref="SummaryValuesCollection"/> of the parent uielement.
        /// </summary>
        internal SummaryValuesCollection SummaryValues
        {
            get
            {
                RowsCollection rows = this.Rows;
                if( null == rows )
                    return null;

                return rows.SummaryValues;
            }
        }

        #endregion // SummaryValues

        #region SummaryDisplayAreaTop
        private SummaryDisplayAreaContext summaryDisplayAreaContext;
        internal SummaryDisplayAreaContext SummaryDisplayAreaContext
        {
            get { return this.summaryDisplayAreaContext; }
        }
        #endregion //SummaryDisplayAreaTop

        #endregion
        
        #region Overridden properties

        #region GetContext

        /// <summary>
        /// Called when we need to know if we contain a certain context.
        /// </summary>
        /// <param name="type">Context type which is being queried.</param>
        /// <param name="checkParentElementContexts">
        ///		Indicates whether we should also check the parent element contexts.
        /// </param>
        /// <returns></returns>
        public override object GetContext(Type type, bool checkParentElementContexts)
        {
            // The footer answers these two context types itself so that child elements can find
            // them by context lookup. SummaryValueUIElement reads its display area context this
            // way.
            if (type == typeof(SummaryValuesCollection))
            {
                if (null == this.Rows)
                    return null;

                return this.Rows.SummaryValues;
            }
            
            // A null context is not returned here; the query falls through to the base lookup
            // instead.
            if (type == typeof(SummaryDisplayAreaContext) && this.SummaryDisplayAreaContext != null )
                return this.SummaryDisplayAreaContext;

            return base.GetContext(type, checkParentElementContexts);
        }
        #endregion GetContext

        #region ContinueDescendantSearch

        /// <summary>
        /// This function is overridden from the UIElement and says that the element
        /// contains the summary values contexts and as a result, it can contain
        /// individual summary values.
        /// </summary>
        /// <param name="type"></param>
        /// <param name="contexts"></param>
        /// <returns></returns>
        protected override bool ContinueDescendantSearch(Type type, object[] contexts)
        {
            // Returning false prunes this subtree from a descendant search. A footer holds no rows
            // or cells, so searches for either skip it, and so does a search naming another
            // SummaryValuesCollection or another instance of the primary context's type. Null
            // contexts and unrelated types don't narrow the search.
            if (contexts == null)
                return true;

            object primaryContext = this.PrimaryContext;
            Type primaryContextType = null != primaryContext ? primaryContext.GetType() : null;

            for (int i = 0; i < contexts.Length; i++)
            {
                object currContext = contexts[i];

                if (null == currContext)
                    continue;

                if (currContext is UltraGridRow ||
                    currContext is UltraGridCell)
                {
                    return false;
                }

                Type currContextType = currContext.GetType();

                if (typeof(SummaryValuesCollection) == currContextType)
                {
                    if (currContext != this.SummaryValues)
                        return false;
                }
                else if (primaryContextType == currContextType)
                {
                    if (currContext != primaryContext)
                        return false;
                }
            }

            return true;
        }

        #endregion ContinueDescendantSearch

        #region InitAppearance

        /// <summary>
        /// Initializes the specified AppearanceData object with the AppearanceData
        /// of this UIElement.
        /// </summary>
        /// <param name="appearance">AppearanceData object that should be initialized</param>
        /// <param name="requestedProps">AppearancePropFlags containing all of the properties
        /// that are being requested for resolution.</param>
        protected override void InitAppearance(
            ref AppearanceData appearance,
            ref AppearancePropFlags requestedProps)
        {           
            // Resolution depends on the display area context, so top, bottom, fixed and group-by
            // footers of the same rows can look different.
            SummaryValuesCollection summaryValues = this.SummaryValues;
            
            if (null != summaryValues)
                summaryValues.ResolveSummaryFooterAppearance(this.SummaryDisplayAreaContext, ref appearance, ref requestedProps);
        }
        #endregion //InitAppearance

        #region BorderStyle

        /// <summary>
        /// Returns the appropriate Infragistics.Win.UIElementBorderStyle value for this type of element. Derived
        /// classes must override this in order to provided the appropriate return value
        /// </summary>
        public override UIElementBorderStyle BorderStyle
        {
            // Rows is dereferenced without a check; Initialize requires rows to be non-null.
            get { return this.Rows.Band.GetBorderStyleSummaryFooterResolved(this.SummaryDisplayAreaContext); }
        }
        #endregion //BorderStyle

        #region ClipChildren

        /// <summary>
        /// Determines whether or not to clip child elements when doing hittesting, etc.
        /// </summary>
		protected override bool ClipChildren
        { 
			// If we are using fixed headers then we must always clip because we are shifting the footer 
			// element to the left by the scroller width. We set usingFixedHeaders field in 
			// PositionChildElements method of this element.
			// 		
			get 
			{ 
				if ( this.usingFixedHeaders )
					return true;

				return base.ClipChildren;
			}
		}
        #endregion //ClipChildren

        #region PositionChildElements

        /// <summary>
        /// Positions the child elements of the UIElement.
        /// </summary>
        protected override void PositionChildElements()
        {
            // Check if the ColScrollRegion uses fixed headers
            //
            ColScrollRegion csr = (ColScrollRegion)this.GetContext(typeof(ColScrollRegion), true);

            // Computed before the early returns so that ClipChildren reflects the current column
            // scroll region even when no children are laid out.
            this.usingFixedHeaders = null != csr && null != this.Rows && this.Rows.Band.UseFixedHeadersResolved(csr);

			// The old children are kept aside so that the caption and area elements can be reused
			// through ExtractExistingElement. Because the field is nulled first, any early return
			// below leaves the footer with no children.
			UIElementsCollection oldChildElements = childElementsCollection;
			childElementsCollection = null;

			RowsCollection rows = this.Rows;
			if (null == rows)
				return;

			UltraGridBand band = rows.Band;

			if (!band.HasSummaries)
				return;

			SummaryValuesCollection summaryValues = rows.SummaryValues;
			
			if (null == summaryValues)
				return;

			SummarySettingsCollection summaries = band.Summaries;

			bool hasFixedSummaries = summaries.HasFixedSummaries(this.SummaryDisplayAreaContext);
			bool hasFreeFormSummaries = summaries.HasFreeFormSummaries(this.SummaryDisplayAreaContext);

			// rectInsideBorders is used up from top to bottom. The caption, then the fixed area,
			// then the free-form area each take a slice, and Y and Height move below each slice.
			Rectangle rectInsideBorders = this.RectInsideBorders;

			int captionAreaHeight = summaryValues.GetCaptionAreaHeight(this.SummaryDisplayAreaContext);
			bool hasCaptionArea = captionAreaHeight > 0;

			// Add the caption element.
			//
			if (hasCaptionArea)
			{
				int captionElementHeight = captionAreaHeight;

				SummaryFooterCaptionUIElement captionElement =
					(SummaryFooterCaptionUIElement)UIElement.ExtractExistingElement(
					  oldChildElements
					, typeof(SummaryFooterCaptionUIElement)
					, true);

				if (null == captionElement)
					captionElement = new SummaryFooterCaptionUIElement(this);

				Rectangle captionElementRect = rectInsideBorders;
				captionElementRect.Height = captionElementHeight;

				// When the footer and caption borders can merge, the caption grows by one border
				// thickness up, left and right, so its border lies on the footer's. Example: with
				// thickness 1, a 20-high caption in (10,5,200,…) becomes (9,4,202,20).
				if (band.Layout.CanMergeAdjacentBorders(this.BorderStyle) &&
					band.Layout.CanMergeAdjacentBorders(band.BorderStyleSummaryFooterCaptionResolved))
				{
					int borderThickness = band.Layout.GetBorderThickness(this.BorderStyle);

					rectInsideBorders.Y -= borderThickness;
					rectInsideBorders.Height += borderThickness;

					// Y was moved up by one thickness. Without this, a caption with nothing below
					// it would end one thickness short of the footer's bottom (21 high instead of
					// 20 in the example above).
					if (false == hasFixedSummaries && false == hasFreeFormSummaries)
						captionElementHeight += borderThickness;

					captionElementRect.Y = rectInsideBorders.Y;
					captionElementRect.Height = captionElementHeight;

					captionElementRect.X -= borderThickness;
					captionElementRect.Width += borderThickness * 2;
				}

				// The remaining rectangle always starts at the caption's bottom, whatever
				// adjustments were made above.
				rectInsideBorders.Height = rectInsideBorders.Bottom - captionElementRect.Bottom;
				rectInsideBorders.Y = captionElementRect.Bottom;

				captionElement.Rect = captionElementRect;
				this.ChildElements.Add(captionElement);
			}

			// If summary value borders merge with the footer border, the value area reaches one
			// thickness past the left, right and bottom edges, and past the top as well when there
			// is no caption. Example: thickness 1 turns (10,30,200,40) into (9,30,202,41) with a
			// caption, or (9,29,202,42) without one.
			if (band.Layout.CanMergeAdjacentBorders(this.BorderStyle, band.BorderStyleSummaryValueResolved ))
			{
				int borderThickness = band.Layout.GetBorderThickness(band.BorderStyleSummaryValueResolved);

				rectInsideBorders.X -= borderThickness;
				rectInsideBorders.Width += borderThickness * 2;

				if (false == hasCaptionArea)
				{
					rectInsideBorders.Y -= borderThickness;
					rectInsideBorders.Height += borderThickness;
				}


				rectInsideBorders.Height += borderThickness;
			}

			// The top border of the value areas overlaps the caption's bottom border.
			if (hasCaptionArea && band.Layout.CanMergeAdjacentBorders(band.BorderStyleSummaryFooterCaptionResolved, band.BorderStyleSummaryValueResolved ) )
			{
				int borderThickness = band.Layout.GetBorderThickness(band.BorderStyleSummaryValueResolved);

				rectInsideBorders.Y -= borderThickness;
				rectInsideBorders.Height += borderThickness;
			}

			// Add the fixed summaries area.
			//
			if (hasFixedSummaries)
			{
				int fixedAreaHeight = summaryValues.GetFixedFooterAreaHeight(this.SummaryDisplayAreaContext);

				FixedSummaryAreaUIElement fixedSummariesElement =
					(FixedSummaryAreaUIElement)UIElement.ExtractExistingElement(
					oldChildElements
					, typeof(FixedSummaryAreaUIElement)
					, true);

				if (null == fixedSummariesElement)
					fixedSummariesElement = new FixedSummaryAreaUIElement(this);

				Rectangle fixedSummariesElementRect = rectInsideBorders;

				// With no free-form area below it, the fixed area takes all remaining height
				// rather than its computed height.
				if (false == hasFreeFormSummaries)
					fixedAreaHeight = rectInsideBorders.Height;

				fixedSummariesElementRect.Height = fixedAreaHeight;

				rectInsideBorders.Height = rectInsideBorders.Bottom - fixedSummariesElementRect.Bottom;
				rectInsideBorders.Y = fixedSummariesElementRect.Bottom;
 
				fixedSummariesElement.Rect = fixedSummariesElementRect;
				this.ChildElements.Add(fixedSummariesElement);
			}

			// Add the free-form summaries area
			// 
			if (hasFreeFormSummaries)
			{
				FreeFormSummaryAreaUIElement freeFormAreaElement =
					(FreeFormSummaryAreaUIElement)UIElement.ExtractExistingElement(
					oldChildElements
					, typeof(FreeFormSummaryAreaUIElement)
					, true);

				if (null == freeFormAreaElement)
					freeFormAreaElement = new FreeFormSummaryAreaUIElement(this);

				// The free-form area moves up one thickness so that its top border overlaps the
				// fixed area's bottom border.
				if ( hasFixedSummaries && band.Layout.CanMergeAdjacentBorders(band.BorderStyleSummaryValueResolved ) )
				{
					int borderThickness = band.Layout.GetBorderThickness(band.BorderStyleSummaryValueResolved);
					rectInsideBorders.Y -= borderThickness;
					rectInsideBorders.Height += borderThickness;
				}

				freeFormAreaElement.Rect = rectInsideBorders;
				this.ChildElements.Add(freeFormAreaElement);
			}

			// Elements not extracted for reuse above are discarded together with the old
			// collection.
			if (null!=oldChildElements)
				oldChildElements.Clear();

			oldChildElements = null;
        }
        #endregion //PositionChildElements

        #region DrawBackColor

        /// <summary>
        /// Draws the BackColor for this UIElement based on its initialized AppearanceData.
        /// By overriding thse methods and drawing append anything we need to, we
        /// can do custom drawing for certain elements based on their inherent needs.
        /// </summary>
        protected override void DrawBackColor(ref UIElementDrawParams drawParams)
        {
            // Group-by row summary footers skip the back color fill; every other footer paints it.
            if (!this.SummaryDisplayAreaContext.IsGroupByRowSummaries)
                base.DrawBackColor(ref  drawParams);
        }

        #endregion // DrawBackColor

		#region ClipSelf

		/// <summary>
		/// Gets a value indicating whether clipping should occur.
		/// </summary>
		/// <remarks>
		/// <p class="body">ClipSelf is specific to the elements managed within a particular element. This virtual method is inherited from the <see cref="UIElement"/> class where it is overridden to check for clipping based on the the public <see cref="Rect"/> property. In the <b>UltraGrid</b> the UIElement class is derived to create custom implementations where we use region objects for more complex clipping. With regions we can do non-rectangular clipping and have the clip region composed of more than one  <see cref="Rectangle"/>. This version returns true if the <see cref="ClipSelfRect"/> is not empty.</p>
		/// </remarks>
		/// <seealso cref="ClipSelfRect"/>
		/// <seealso cref="ClipChildren"/>
		/// <seealso cref="Region"/>
		/// <seealso cref="ContinueEnumerateRecursiveExecution"/>
		/// <seealso cref="UIElement.ClipSelf"/>
		/// <seealso cref="UIElement.ClipChildren"/>
		/// <seealso cref="UIElement.Region"/>
		/// <seealso cref="UIElement.ContinueEnumerateRecursiveExecution"/>
		/// <seealso cref="UIElement.Rect"/>
		/// <seealso cref="UIElement.Contains(Rectangle)"/>
		protected override bool ClipSelf 
		{ 
			get { return false == this.clipSelfRect.IsEmpty; }
		}		
		#endregion ClipSelf

		#region Region

		/// <summary>
		/// Returns the clipping region for this element.
		/// </summary>
		/// <remarks>
		/// <p class="body">UIElements that want to further clipped should return a clipping region when overriding this property that will limit the painting area for thie element. This property is inherited from the base <see cref="UIElement"/> class where it simply returns the element's <see cref="Rect"/> automatically converted to a region object.</p>
		/// </remarks>
		/// <seealso cref="ClipSelf"/>
		/// <seealso cref="ClipChildren"/>
		/// <seealso cref="ClipSelfRect"/>
		/// <seealso cref="ContinueEnumerateRecursiveExecution"/>
		/// <seealso cref="UIElement.ClipSelf"/>
		/// <seealso cref="UIElement.ClipChildren"/>
		/// <seealso cref="UIElement.ClipSelfRect"/>
		/// <seealso cref="UIElement.ContinueEnumerateRecursiveExecution"/>
		/// <seealso cref="UIElement.Rect"/>
		/// <seealso cref="UIElement.Contains(Rectangle)"/>
		public override System.Drawing.Region Region
		{
			get 
			{ 
				if (this.clipSelfRect.IsEmpty)
					return base.Region;

				// Region is a disposable GDI+ object, and a new one is built on every get.
				return new System.Drawing.Region(this.clipSelfRect);
			}
		}		
		#endregion Region

		#region IntersectInvalidRect

		/// <summary>
		/// Checks if the specified rectangle intersects with the element.
		/// </summary>
		/// <param name="invalidRect">Rectangle to check for intersection with.</param>
		/// <param name="rightToLeftOffset">If the RightToLeft property is BiDi then its the
		/// width of the element. Otherwise its 0. This is used to adjust the element rect
		/// because the element's position if mirrored for RightToLeft being set to RightToLeft.Yes.
		/// We pass this in so we don't call UIElement.RightToLeftResolved repeatedly from
		/// child elements.</param>
		/// <param name="zoomFactor">Zoom factor based on the top level element's zoom.
		/// We pass this in so we don't call CalcZoomFactor repeatedly which in turn calls
		/// RightToLeftResolved on the element each time.</param>
		/// <returns>Intersection of the invalidRect and the element's rect.</returns>
		protected override System.Drawing.Rectangle IntersectInvalidRect(
			System.Drawing.Rectangle invalidRect, int rightToLeftOffset, float zoomFactor)
		{
			if (this.clipSelfRect.IsEmpty)
				return base.IntersectInvalidRect(invalidRect, rightToLeftOffset, zoomFactor);

			// Copy the clipping rect.
			//
			System.Drawing.Rectangle intersectRect = this.clipSelfRect;

			// The clipping rect is in the document view mode coordinates so it might 
			// need to be mirrored before the intersection is calculated.
			//
			if (this.RightToLeftResolved)
				Infragistics.Win.UIElementDrawParams.MirrorRect(this.rectValue, ref intersectRect, false);

			// Use width to adjust the element rect because the element's position if mirrored 
			// for RightToLeft being set to RightToLeft.Yes.
			//
			intersectRect.Offset(rightToLeftOffset, 0);

			// Zoom scaling is applied after mirroring and offsetting, so clipSelfRect itself stays
			// unzoomed.
			return System.Drawing.Rectangle.Intersect(
				Infragistics.Win.Utilities.GetRectangleForZoomFactor(intersectRect, zoomFactor, false), invalidRect);
		}		
		#endregion IntersectInvalidRect

        #region InternalSetClipSelfRegion

        /// <summary>
        /// Passing Rectangle.Empty turns the extra clipping off again.
        /// </summary>
        internal void InternalSetClipSelfRegion(System.Drawing.Rectangle clipSelfRect)
        {
            this.clipSelfRect = clipSelfRect;
        }

		#endregion InternalSetClipSelfRegion

        #region Offset

        /// <summary>
        /// Offsets the UIElement by the specified amount.
        /// </summary>
        /// <param name="deltaX">Horizontal amount to offset</param>
        /// <param name="deltaY">Vertical amount to offset</param>
        /// <param name="recursive">If true the UIElements children will also be offset.</param>
        public override void Offset(int deltaX, int deltaY, bool recursive)
        {
			// The guard matters: Rectangle.Empty offset by (5,5) becomes (5,5,0,0), which is no
			// longer IsEmpty and would switch clipping on.
			if (false == this.clipSelfRect.IsEmpty)
				this.clipSelfRect.Offset(deltaX, deltaY);			

            base.Offset(deltaX, deltaY, recursive);
        }

		#endregion Offset

		#region UIRole

		/// <summary>
		/// Returns the UIRole that this element represents.
		/// Assists in applying appropriate styling. 
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		[Browsable( false )]
		[Description( "Returns the UIRole that this element represents. Assists in applying appropriate styling." )]
		[Category( "Behavior" )]
		public override UIRole UIRole
		{
			get 
			{ 
				return StyleUtils.GetRole( this.Rows.Band, StyleUtils.Role.SummaryFooter ); 
			}
		}
		#endregion // UIRole

		#endregion Overridden properties

    }
	#endregion SummaryFooterUIElement
}
