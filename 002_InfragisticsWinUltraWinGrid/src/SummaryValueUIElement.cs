using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using Infragistics.Shared;
using Infragistics.Win.AppStyling;

namespace Infragistics.Win.UltraWinGrid
{
	#region SummaryValueUIElement

	/// <summary>
	/// A UIElement that represents an individual summary within a SummaryFooterUIElement. Child element of the <see cref="SummaryFooterUIElement"/>.
	/// </summary>
    public class SummaryValueUIElement : UIElement
    {
        #region Protected Variables

		/// <summary>
		/// Set only by Initialize, which rejects null.
		/// </summary>
		private SummaryValue	summaryValue			= null;

		#endregion Protected Variables

		#region CreateUIAutomationProvider

		/// <summary>
		/// Returns the <see cref="System.Windows.Automation.Provider.IRawElementProviderFragment"/> object
		/// denoting the element in the UIA tree corresponding to this element.
		/// </summary>
		protected override System.Windows.Automation.Provider.IRawElementProviderFragment CreateUIAutomationProvider()
		{
			// The summary row is found through the footer ancestor. The row/column intersection
			// then supplies that row's stub, which yields the provider for this value. The stub is
			// cast, so a stub of another type throws InvalidCastException.
			SummaryFooterUIElement summaryFooterElem = this.GetAncestor(typeof(SummaryFooterUIElement)) as SummaryFooterUIElement;

			if ( null == summaryFooterElem )
				return null;

			UltraGridSummaryRow summaryRow = summaryFooterElem.GetSummaryRow();			
			
			RowColRegionIntersectionUIElement parentRowElem = this.GetAncestor(typeof(RowColRegionIntersectionUIElement)) as RowColRegionIntersectionUIElement;
			
			if ( null != parentRowElem )
			{
				var rowStub = (RowColRegionIntersectionUIElement.SummaryRowUiaProviderStub)parentRowElem.GetRowUiaProviderStub(summaryRow);

				if ( null != rowStub )
				{
					return rowStub.GetSummaryValueUiaProviderStub( this.SummaryValue ).Provider;
				}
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

		#region clipSelfRect

		private System.Drawing.Rectangle clipSelfRect = System.Drawing.Rectangle.Empty;

		#endregion // clipSelfRect

		#region Constructor

		/// <summary>
		/// Creates a new SummaryValueUIElement
		/// </summary>
		/// <param name="summaryValue"></param>
		internal SummaryValueUIElement(
			UIElement parent,
			SummaryValue summaryValue
		) : base(parent)
		{
			this.Initialize(summaryValue);
		}
		#endregion Constructor

		#region Initialize

		internal void Initialize(SummaryValue summaryValue) 
		{
			// Make sure the context is non-null
			//
			if (null == summaryValue)
				throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_345"), SR.GetString("LE_ArgumentNullException_346"));

			// The field and the primary context are set together so that SummaryValue and context
			// lookups agree.
			this.summaryValue     = summaryValue;
			base.PrimaryContext   = summaryValue;

			// When summary values are initialized, we verify their label and text elements and reposition
			// them. In the process set the size also. So if there has been any changes to the 
			// clipped rect, it needs to be recalculated.
			//
			this.clipSelfRect = System.Drawing.Rectangle.Empty;
		}
		#endregion Initialize

		#region SummaryValue

		/// <summary>
		/// Returns the SummaryValue object of the element. 
		/// </summary>
        public SummaryValue SummaryValue
        {
            get { return this.summaryValue; }
        }
		#endregion SummaryValue

		#region ParentRows

        private RowsCollection Rows 
        {
            // Rows is not stored; it is found by a context lookup that includes parents. UIRole
            // depends on this lookup succeeding.
            get { return (RowsCollection)this.GetContext(typeof(RowsCollection), true); }
        }

		#endregion ParentRow

		#region SummaryDisplayAreaContext

		internal SummaryDisplayAreaContext SummaryDisplayAreaContext
		{
			get
			{
				// SummaryFooterUIElement answers this context type in its GetContext override.
				return (SummaryDisplayAreaContext)this.GetContext(typeof(SummaryDisplayAreaContext));
			}
		}		
		#endregion SummaryDisplayAreaContext

		#region InternalSetClipSelfRegion 

		internal void InternalSetClipSelfRegion(System.Drawing.Rectangle clipSelfRect)
		{
			this.clipSelfRect = clipSelfRect;
		}		
		#endregion InternalSetClipSelfRegion 

		#region ClipSelfRect

		internal System.Drawing.Rectangle ClipSelfRect
		{
			get
			{
				return this.clipSelfRect;
			}
		}		
		#endregion ClipSelfRect

		#region Overrriden Properties/Methods

		#region InitAppearance

		/// <summary>
		/// Initializes the appearance of this UIElement from its summary value.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (null != this.SummaryValue)
				this.SummaryValue.ResolveAppearance(ref appearance, ref requestedProps, this.SummaryDisplayAreaContext );
		}
		#endregion InitAppearance

		#region BorderStyle

		/// <summary>
		/// Returns the border style for this summary element
		/// </summary>
		public override UIElementBorderStyle BorderStyle
		{
			get { return this.SummaryValue.BorderStyleResolved; }
		}
		#endregion // BorderStyle

		#region PositionChildElements

		/// <summary>
		/// Positions the child elements of the UIElement. Derived classes that have children
		/// element must override this
		/// </summary>
		protected override void PositionChildElements()
		{
			SummaryValue summaryValue = this.SummaryValue;
			// Lines above 1 makes the text multi-line. Word wrap stays off in either case, so long
			// text is not broken into extra lines.
			bool multiLine = summaryValue.SummarySettings.Lines > 1;
			bool wrapText = false;

			// The text element is pulled out before the clear so it can be reused. Any image
			// element is always recreated.
			TextUIElement		summaryTextElem		= (TextUIElement)UIElement.ExtractExistingElement(
				this.ChildElements, typeof( TextUIElement ), true );

			this.ChildElements.Clear();

			// unless explicitly requested otherwise, we setup the text element without word wrap
			//
			if (null == summaryTextElem)
				summaryTextElem	= new TextUIElement(this, summaryValue.SummaryText );
			else
				summaryTextElem.Text = summaryValue.SummaryText;

			summaryTextElem.MultiLine	= multiLine;    
			summaryTextElem.WrapText	= wrapText;
			
			// Set the padding of the text element if it's going to be parented in a
			// column with a specific text alignment
			//
			SummarySettings settings = summaryValue.SummarySettings;
			// Only a summary positioned by column takes the band's cell padding; for example,
			// padding 2 gives a Size of (2,2).
			UltraGridColumn column		= settings.SummaryPosition == SummaryPosition.UseSummaryPositionColumn ? settings.SummaryPositionColumnResolved : null;

			if ( null != column )
			{
				int padding = column.Band.CellPaddingResolved;

				summaryTextElem.Padding = new System.Drawing.Size( padding, padding );
			}	

			// Set the text element's position		
			summaryTextElem.Rect		= this.RectInsideBorders;
			this.ChildElements.Add(summaryTextElem);

			ImageUIElement	imageElem					= null; 
			// rectInside starts as the text rectangle. The image takes a slice of it, and the rest
			// goes back to the text at the end.
			Rectangle		rectInside = summaryTextElem.Rect;

			// Create the image element if there is a valid image
			//
			AppearanceData appearanceData       = new AppearanceData();
			AppearancePropFlags requestedProps  = AppearancePropFlags.Image | 
				AppearancePropFlags.ImageHAlign | 
				AppearancePropFlags.ImageVAlign | 
				AppearancePropFlags.TextHAlign  | 
				AppearancePropFlags.TextVAlign;

			if (null != summaryValue)
				summaryValue.ResolveAppearance(ref appearanceData, ref requestedProps);
			else
				this.InitAppearance(ref appearanceData, ref requestedProps);

			if (null != appearanceData.Image)
			{	    	    
				Image theImage = appearanceData.GetImage(((UltraGridBase)this.Control).ImageList);

				if (theImage != null)
				{
					if (null == imageElem)
						imageElem	= new ImageUIElement(this, theImage);
					else
						imageElem.Image = theImage;

					imageElem.Scaled = true;

					System.Drawing.Size imageSize = theImage.Size;

					// Make sure the image fits within our header
					//
					if (rectInside.Height > 2)
						if ( imageSize.Height > rectInside.Height - 2 )
						{
							imageSize.Width=(int)(imageSize.Width * ((double)(rectInside.Height-2) / (double)(imageSize.Height)));
							imageSize.Height=rectInside.Height-2;
						}

					// A too-wide image is only narrowed; its height is left as is.
					if ( rectInside.Width > 2 && imageSize.Width > rectInside.Width - 2 )
						imageSize.Width=rectInside.Width-2;

					// Figure out the position of the image
					//
					Rectangle imageRect = rectInside;

					imageRect.Width		= imageSize.Width;
					imageRect.Height	= imageSize.Height;


					DrawUtility.AdjustHAlign(appearanceData.ImageHAlign, ref imageRect, rectInside);

					DrawUtility.AdjustVAlign(appearanceData.ImageVAlign, ref imageRect, rectInside);


					// If top or bottom aligned then sify the rectangle up or down so it
					// can touch the edge.
					//
					if (imageRect.Top == rectInside.Top)
						imageRect.Y++;
					else if (imageRect.Bottom == rectInside.Bottom)
						imageRect.Y--;

					// Center leaves the text rectangle unchanged, so the image overlaps the text.
					// Right shrinks the text by image width + 1, and any other alignment also
					// shifts the text past the image. Example: rect X 0, width 100, a 16-wide
					// image placed at X 0 moves to X 1, and the text becomes X 17, width 83.
					switch (appearanceData.ImageHAlign)
					{
						case HAlign.Center:
							break;

						case HAlign.Right:

							// Bump the rect to the left by 1
							//
							imageRect.X--;

							// Adjust the text rectangle
							//
							rectInside.Width -= imageRect.Width +1;

							break;
						default:

							// Bump the rect to the right by 1
							//
							imageRect.X++;

							// Adjust the rect if we are drawing the image to the left of the text
							//
							rectInside.Width -= imageRect.Width +1;

							// Adjust the text rect to the right of the image rect
							//
							rectInside.X += imageRect.Width+1;
							break;
					}

					imageElem.Rect = imageRect;
					this.ChildElements.Add(imageElem);
				}	    
			}

			// Set again because the earlier Rect only seeded rectInside, and the image may have
			// taken part of it.
			summaryTextElem.Rect = rectInside;

			GridUtils.SetupElementToolTip(this, summaryValue.ToolTipTextResolved, true);
		}
		#endregion PositionChildElements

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
		protected override bool ClipSelf { get { return false == this.clipSelfRect.IsEmpty; } }
		#endregion ClipSelfRect
       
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

				return new System.Drawing.Region(this.clipSelfRect);
			}
		}		
		#endregion Region

		#region Contains

		/// <summary>
		/// Checks if the point is contained within the UIElement. This method considers
		/// <see cref="ClipSelf"/> property. Does a hit test based on the point and
		/// whether the point falls within the internal clipped region.
		/// </summary>
		/// <param name="ignoreClipping">If true the <see cref="ClipChildren"/> and
		/// <see cref="ClipSelf"/> properties will be ignored when hit testing this UIElement and 
		/// its children</param>
		/// <param name="point">Point to be checked for containment</param>
		/// <returns></returns>		
		public override bool Contains(System.Drawing.Point point,
			bool ignoreClipping)
		{
			// The clip rectangle goes through AdjustRectForRightToLeft before the test. A point
			// outside it misses even when it lies inside Rect.
			System.Drawing.Rectangle clipSelfRect = this.clipSelfRect;
				
			if (false == clipSelfRect.IsEmpty)
			{
				// Translate the coordinates

				clipSelfRect = this.AdjustRectForRightToLeft(clipSelfRect);
				
				if (false == clipSelfRect.Contains(point))
					return false;
            }	
        
			return base.Contains(point, ignoreClipping);
		}		
		#endregion Contains	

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
			// This exposes the settings of this summary to context lookups from descendants.
			if ( typeof( SummarySettings ) == type && null != this.SummaryValue )
				return this.SummaryValue.SummarySettings;

			return base.GetContext (type, checkParentElementContexts);
		}
		#endregion GetContext


		#region Offset

		/// <summary>
		/// Offsets the UIElement by the specified amount.
		/// </summary>
		/// <param name="deltaX">Horizontal amount to offset</param>
		/// <param name="deltaY">Vertical amount to offset</param>
		public override void Offset(int deltaX, int deltaY, bool recursive)
		{
			// The guard matters: offsetting Rectangle.Empty would make it non-empty and turn
			// clipping on.
			if (false == this.clipSelfRect.IsEmpty)
				this.clipSelfRect.Offset(deltaX, deltaY);			

			base.Offset (deltaX, deltaY, recursive);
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
				// Needs a RowsCollection context on this element or an ancestor; without one, this
				// throws NullReferenceException.
				return StyleUtils.GetRole( this.Rows.Band, StyleUtils.Role.SummaryValue ); 
			}
		}
		#endregion // UIRole

		#endregion Overrriden Properties/Methods

	}
	#endregion SummaryValueUIElement
}
