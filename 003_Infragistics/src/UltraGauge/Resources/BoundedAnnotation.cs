using System;
using System.ComponentModel;
using System.Drawing;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Contains properties to define a bounded annotation.
	/// </summary>
	public abstract class BoundedAnnotation : GaugeAnnotation
	{
		#region Private members

		/// <summary>
		/// The default enum value is used, which must equal Measure.Pixels to match the
		/// DefaultValue attribute and ShouldSerialize.
		/// </summary>
		private Measure _BoundsMeasure;
		private StrokeElement _StrokeElement;
		/// <summary>
		/// An empty rectangle means the size is taken from the text; see GetBounds.
		/// </summary>
		private Rectangle _Bounds = Rectangle.Empty;
		private BrushElementCollection _BrushElements = new BrushElementCollection();

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new <strong>BoundedAnnotation</strong>.
		/// </summary>
		protected BoundedAnnotation( IGaugeComponent gaugeComponent )
			: base( gaugeComponent )
		{
			// The stroke is created with the constructor's component, which may be null.
			// SetComponent later updates it.
			_StrokeElement = new StrokeElement( gaugeComponent );
		}

		#endregion

		#region Properties

		#region Public properties

		#region Bounds

		/// <summary>
		/// Gets or sets the value of Bounds. Returns rectangle that defines the bounds of the annotation.
		/// </summary>
		/// <seealso cref="BoundsMeasure"/>
		[LocalizedDescription( "SR_BoundedAnnotation_Bounds" )]
		[DefaultValue( typeof( Rectangle ), "0, 0, 0, 0" )]
		public virtual Rectangle Bounds
		{
			get
			{
				return _Bounds;
			}
			set
			{
				_Bounds = value;
				this.Invalidate();
			}
		}

		#endregion 

		#region BoundsMeasure

		/// <summary>
		/// Returns or sets a value that indicates the measure of the bounding rectangle used to render the annotation.
		/// </summary>
		[DefaultValue( Measure.Pixels )]
		[LocalizedDescription( "SR_BoundedAnnotation_Measure" )]
		public virtual Measure BoundsMeasure
		{
			get
			{
				return _BoundsMeasure;
			}
			set
			{
				_BoundsMeasure = value;
				this.Invalidate();
			}
		}

		#endregion 

		#region BrushElement

		/// <summary>
		/// Gets or sets the BrushElement used to paint the background area.
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
		[LocalizedDescription( "SR_BoundedAnnotation_BrushElement" )]
		public virtual BrushElement BrushElement
		{
			// Return the first brush element when there are more than one brush element.
			// In the indicator the property the BrushElement property is being rendered
			// evenhough the Text property is set to SolidFillBrushElement.
			//
			get
			{
				// Only the first brush is exposed, even if the collection holds several.
				return this.BrushElements != null && this.BrushElements.Count > 0
					? this.BrushElements[0]
					: null;
			}
			set
			{
				// Clear the collection and add this brush element.
				//
				this.BrushElements.Clear();
				// A null value is still added, so the collection then holds one null entry and the
				// getter returns null.
				this.BrushElements.Add( value );
				if ( null != value )
					value.SetComponent( this.GaugeComponent );

				this.Invalidate();
			}
		}

		#endregion
		#region BrushElements

		/// <summary>
		/// Returns BrushElements collection.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never ), Browsable( false )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		public BrushElementCollection BrushElements
		{
			get
			{
				return _BrushElements;
			}
		}

		/// <exclude/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeBrushElements()
		{
			return null != _BrushElements && _BrushElements.ShouldSerialize();
		}

		#endregion 
		#region StrokeElement

		/// <summary>
		/// Gets or sets the StrokeElement used to paint the border.
		/// </summary>
		[LocalizedDescription( "SR_BoundedAnnotation_StrokeElement" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public virtual StrokeElement StrokeElement
		{
			get
			{
				return _StrokeElement;
			}
			set
			{
				_StrokeElement = value;
				this.Invalidate();
			}
		}

		/// <exclude/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeStrokeElement()
		{
			// A replaced stroke of null is never serialized.
			return null != _StrokeElement && _StrokeElement.ShouldSerialize();
		}
		#endregion

		#endregion

		#endregion 

		#region Methods

		#region Protected Methods

		#region GetBounds

		/// <summary>
		/// Returns the bounding rectangle in pixel based on the measure setting.
		/// </summary>
		/// <param name="text">Text used to calculate the bounding rectangle.</param>
		/// <param name="font">Font used in bounding calculation.</param>
		/// <param name="sourceRect">Area contained in gauge control.</param>
		/// <returns>Rectangle for the annotation label.</returns>
		protected virtual Rectangle GetBounds( string text, Font font, Rectangle sourceRect )
		{
			Rectangle rect;

			if ( this.BoundsMeasure == Measure.Percent )
			{
				// In Percent mode every Bounds value is a percentage of sourceRect and is
				// truncated. For example, a Left of 10 on a source 200 wide at x = 0 gives x = 20.
				rect = new Rectangle(
					(int)( sourceRect.Left + sourceRect.Width * ( this.Bounds.Left / 100d ) ),
					(int)( sourceRect.Top + sourceRect.Height * ( this.Bounds.Top / 100d ) ),
					(int)( sourceRect.Width * ( this.Bounds.Width / 100d ) ),
					(int)( sourceRect.Height * ( this.Bounds.Height / 100d ) ) );
			}
			else
			{
				rect = this.Bounds;
			}

			// The text is measured even when both sides are already set, because the fallback
			// needs it.
			SizeF requiredArea = Platform.GetStringSizePixels( text, font );

            // Round up the calculations so that with a sufficiently low resolution we don't wind up with 0 for width or height
            requiredArea = Geometry.Inflate(requiredArea, 1.1f);

            // Only a zero side is replaced by the text size. A negative side is kept as it is, and
            // a percentage that truncates to 0 also falls back to the text size.
            if ( rect.Height == 0 )
                rect.Height = (int)Math.Ceiling(requiredArea.Height);

			if ( rect.Width == 0 )
				rect.Width = (int)Math.Ceiling(requiredArea.Width);

			return rect;
		} 
		#endregion

		#endregion 

		#region Internal Methods

		#region ShouldSerialize

		// Made method internal to keep API clean and to also ensure that
		// derived classes have teh method overridden.
		internal override bool ShouldSerialize()
		{
			// The checks are ORed, so any difference from the defaults in this class or a base
			// class causes the whole annotation to be persisted.
			return base.ShouldSerialize()
				|| this.ShouldSerializeBrushElements()
				|| this.ShouldSerializeStrokeElement()
				|| !this._Bounds.IsEmpty
				|| this._BoundsMeasure != Measure.Pixels;
		}

		#endregion 

		#endregion

		#region Overloaded Methods

		#region SetComponent

		/// <summary>
		/// Sets the gauge component for this object.
		/// </summary>
		/// <param name="gaugeComponent">The associated gauge component.</param>
		protected internal override void SetComponent( IGaugeComponent gaugeComponent )
		{
			base.SetComponent( gaugeComponent );

			// The getter returns only the first brush, so any other brushes in the collection keep
			// their old component.
			if ( null != this.BrushElement )
				this.BrushElement.SetComponent( gaugeComponent );

			if ( null != this.StrokeElement )
				this.StrokeElement.SetComponent( gaugeComponent );
		}

		#endregion

		#endregion

		#endregion
	}
}
