using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Contains properties to define the ellipse shaped annotation.
	/// </summary>
	public class EllipseAnnotation : BoundedAnnotation
	{
		#region Private Members

		private LabelAppearance _Label;

		#endregion

		#region Constructor

		/// <summary>
		/// Initializes a new <strong>EllipseAnnotation</strong>.
		/// </summary>
		protected internal EllipseAnnotation( IGaugeComponent gaugeComponent )
			:base( gaugeComponent )
		{
			// The label shares the constructor's component. The parameterless constructor passes
			// null, so a component must be set before rendering.
			_Label = new LabelAppearance( gaugeComponent );
		}

        /// <summary>
        /// Constructor
        /// </summary>
        public EllipseAnnotation()
            : this((IGaugeComponent)null)
        {
        }

		#endregion

		#region Properties

		#region Public Properties

		#region Label

		/// <summary>
		/// Gets or sets the label properties.
		/// </summary>
		/// <seealso cref="LabelAppearance"/>
		[LocalizedDescription( "SR_EllipseAnnotation_Label" )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		public virtual LabelAppearance Label
		{
			get { return _Label; }
		}

		/// <exclude/>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public bool ShouldSerializeLabel()
		{
			// The Label property is read-only, so it is serialized by content rather than
			// replaced.
			return null != _Label && _Label.ShouldSerialize();
		}

		#endregion 

		#endregion

		#endregion 

		#region Methods

		#region Public Methods

		#region Clone

		/// <summary>
		/// Shallow cloning of the instance.
		/// </summary>
		public virtual EllipseAnnotation Clone()
		{
			// Clone always sets the bounds before the other properties. Each setter invalidates
			// the still-null component, which does nothing.
			EllipseAnnotation newEllipse = new EllipseAnnotation();
			newEllipse.Bounds = this.Bounds;
			newEllipse.BoundsMeasure = this.BoundsMeasure;
			// Instead of copying the brush element, clone it.
			// 
			if ( null != this.BrushElement )
				newEllipse.BrushElement = this.BrushElement.OnClone() as BrushElement;

			if ( null != this.StrokeElement )
				newEllipse.StrokeElement = this.StrokeElement.Clone();

			// Set after the brush and stroke are assigned, so the clones receive this component as
			// well.
			newEllipse.SetComponent( this.GaugeComponent );
			newEllipse.Visible = this.Visible;
			newEllipse.Key = this.Key;
			// Assigned to the field directly because Label has no setter. This also replaces the
			// label that the constructor created with no component.
			newEllipse._Label = this.Label.Clone();

			return newEllipse;
		}

		#endregion

		#region Render

		/// <summary>
		/// Adds the necessary primitives to the collection.
		/// </summary>
		/// <param name="scene">Collection to which to added the primitive.</param>
		/// <param name="sourceRect">Reference rectangle.</param>
		public override void Render( PrimitiveCollection scene, Rectangle sourceRect )
		{
			// The label is formatted once, and that text is used both to size the bounds and as
			// the string drawn.
			string text = LabelFormatter.ReplaceKeywords( this.GaugeComponent, null, this.Label.FormatString );
			Rectangle bounds = this.GetBounds( text, this.Label.Font, sourceRect );

			// ellipse to render fill and strokes
			Ellipse ellipse = new Ellipse();
			ellipse.Element = this;
			ellipse.BrushElement = this.BrushElement;
			ellipse.StrokeElement = this.StrokeElement;
			ellipse.Bounds = bounds;
			// The ellipse is added before the text, so the label appears on top of the fill in the
			// scene order.
			scene.Add( ellipse );

			// text for the label
			Text textPrimitive = new Text();
			// The text shares the ellipse's bounds, so the label is laid out in the same rectangle
			// as the ellipse.
			textPrimitive.Bounds = bounds;
			textPrimitive.BrushElement = this.Label.BrushElement;
			textPrimitive.TextString = text;
			textPrimitive.Font = this.Label.Font;
			textPrimitive.Element = this;
			textPrimitive.RotationAngle = this.Label.RotationAngle;
			scene.Add( textPrimitive );
		}

		#endregion

		/// <exclude/>
		protected internal override GaugeCollectionObject OnClone()
		{
			return this.Clone();
		}

		/// <exclude/>
		public override string ToString()
		{
			// A key that is null or empty shows only the type label.
			string key = "Ellipse Annotation";
			if ( this.Key != null && this.Key.Length > 0 )
				key += ": " + this.Key;

			return key;
		}

		#endregion 

		#region Internal methods

		#region ShouldSerialize

		// Made method internal to keep API clean and to also ensure that
		// derived classes have teh method overridden.
		internal override bool ShouldSerialize()
		{
			return base.ShouldSerialize() || this.ShouldSerializeLabel();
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
			// Label is dereferenced without a check. A clone always sets it, and so does the
			// constructor.
			this.Label.SetComponent( gaugeComponent );
		}

		#endregion

		#endregion

		#endregion 
	}
}
