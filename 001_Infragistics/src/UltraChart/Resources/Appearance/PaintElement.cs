/*
 * Holds the fill and stroke settings for one chart area or line, and turns them into GDI+ brushes
 * and pens. Every constructor copies its starting values from a DefaultPaintElement template in
 * initFields. The ShouldSerializeX and ResetX pairs mostly compare against, or restore from, that
 * same template, so designer serialization writes only values that changed. Drawing code calls the
 * static GetBrush overloads, which switch on ElementType to build a solid, gradient, hatch, image,
 * texture or custom brush, and GetPen, which scales the stroke alpha by StrokeOpacity. Images come
 * from FillImage first, or else are loaded from ImagePath by GetImage.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Reflection;
using Infragistics.UltraChart.Shared.Styles;
using Boolean = System.Boolean;
using GradientStyle = Infragistics.UltraChart.Shared.Styles.GradientStyle;
using TexturePresets = Infragistics.UltraChart.Shared.Styles.TexturePresets;
using TextureApplicationStyle = Infragistics.UltraChart.Shared.Styles.TextureApplicationStyle;
namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// PaintElement defines how an area that is only one color (background) or defined by a line(chart data) should be filled.
	/// </summary>
	[TypeConverter(typeof(PaintElementConverter))]
	public class PaintElement : AppearanceHelper, ICloneable
	{
		/// <summary>
		/// Base fill color. GetBrush replaces its alpha with fill_opacity, uses it as the start
		/// color of gradients and the center of path gradients, and passes it as the HatchBrush
		/// foreground.
		/// </summary>
		private Color fill;
		/// <summary>
		/// Second fill color: the gradient end color, the surround color of path gradients, and the
		/// HatchBrush background.
		/// </summary>
		private Color fill_stop_color;
		/// <summary>
		/// Alpha from 0 to 255 that GetBrush puts on fill. Zero makes several element types return
		/// Brushes.Transparent instead of building a brush.
		/// </summary>
		private byte fill_opacity;
		/// <summary>
		/// The 255 initializer is overwritten by initFields, which every constructor calls, so the
		/// template's value is what an instance starts with.
		/// </summary>
		private byte fill_stop_opacity = 255;
		private Infragistics.UltraChart.Shared.Styles.GradientStyle fill_gradient_style;
		/// <summary>
		/// Image assigned directly. GetImage returns it in preference to loading ImagePath.
		/// </summary>
		private System.Drawing.Image fill_image;

		private System.Drawing.Color stroke;
		/// <summary>
		/// GetPen multiplies the stroke color's own alpha by this value rather than replacing it.
		/// </summary>
		private byte stroke_opacity;
		/// <summary>
		/// Pen width passed to GetPen. The StrokeWidth setter refuses negative values, so this
		/// stays at zero or above unless set through a constructor path.
		/// </summary>
		private int stroke_width;
		/// <summary>
		/// Backs the obsolete Shadow property. ShouldSerializeShadow always returns false, so it is
		/// never written by the designer.
		/// </summary>
		private bool shadow;

		/// <summary>
		/// Hatch choice. GetBrush subtracts two from its numeric value, clamped at zero, to get the
		/// GDI+ HatchStyle.
		/// </summary>
		private Infragistics.UltraChart.Shared.Styles.FillHatchStyle hatch;

		/// <summary>
		/// Selects which branch of the GetBrush switch builds the brush. The constructors that take
		/// a gradient style or an image set it for you.
		/// </summary>
		private Infragistics.UltraChart.Shared.Styles.PaintElementType elementType;

		// imaging
		private System.Drawing.Drawing2D.WrapMode imageWrapMode;

		/// <summary>
		/// Chooses how the Image element type places the picture: stretched by a transform,
		/// centered on a bitmap, or tiled with imageWrapMode.
		/// </summary>
		private Infragistics.UltraChart.Shared.Styles.ImageFitStyle imageFitStyle;

		// default vals
		private DefaultPaintElement defaultPE;
		/// <summary>
		/// Chooses between the normal and the inverted texture math in GetTextureBrush. initFields
		/// does not set it, so it starts at the enum's zero value.
		/// </summary>
		private Infragistics.UltraChart.Shared.Styles.TextureApplicationStyle _textureApplication;
		/// <summary>
		/// initFields does not touch this field, so LightGrain from the initializer is the starting
		/// value. It matches the constant that ShouldSerializeTexture compares against.
		/// </summary>
		private TexturePresets _texture = TexturePresets.LightGrain;
		/// <summary>
		/// Returned as-is for the CustomBrush element type. It is never serialized, and Match
		/// compares it by reference.
		/// </summary>
		private Brush _CustomBrush;

		/// <summary>
		/// Starts at PenAlignment.Center, the enum's zero value, which matches its DefaultValue
		/// attribute.
		/// </summary>
		private System.Drawing.Drawing2D.PenAlignment _StrokeAlignment;
		/// <summary>
		/// Empty means no file. GetImage reads it only when FillImage is null.
		/// </summary>
		private string _imagePath = "";

		/// <summary>
		///  Returns an indication to whether the specified <see cref="PaintElement"/> is equivalent to this instance
		/// </summary>
		/// <param name="paintElementB"></param>
		/// <returns></returns>
		public bool Match(PaintElement paintElementB)
		{
			// Compares the members one by one with ==. Colors compare equal only if both value and
			// name state agree, so Color.Red and Color.FromArgb(255, 0, 0) differ. Images and
			// brushes compare by reference, and a null argument throws at the first member access.
			return
				this.CustomBrush == paintElementB.CustomBrush &&
				this.ElementType == paintElementB.ElementType &&
				this.Fill == paintElementB.Fill &&
				this.FillGradientStyle == paintElementB.FillGradientStyle &&
				this.FillImage == paintElementB.FillImage &&
				this.FillOpacity == paintElementB.FillOpacity &&
				this.FillStopColor == paintElementB.FillStopColor &&
				this.FillStopOpacity == paintElementB.FillStopOpacity &&
				this.Hatch == paintElementB.Hatch &&
				this.ImageFitStyle == paintElementB.ImageFitStyle &&
				this.ImagePath == paintElementB.ImagePath &&
				this.ImageWrapMode == paintElementB.ImageWrapMode &&
				this.Stroke == paintElementB.Stroke &&
				this.StrokeOpacity == paintElementB.StrokeOpacity &&
				this.StrokeWidth == paintElementB.StrokeWidth &&
				this.Texture == paintElementB.Texture &&
				this.TextureApplication == paintElementB.TextureApplication &&
				this.StrokeAlignment == paintElementB.StrokeAlignment;
		}
		#region Constructors

		/// <summary>
		/// Builds a <see cref="PaintElement"/>.
		/// </summary>
		internal PaintElement(ChartAppearance parent, string property)
			:
			base(parent, property)
		{
			// defaultPE must be assigned before initFields, because initFields reads every
			// starting value from it.
			defaultPE = standardPE;
			initFields();
		}


		/// <summary>
		/// Builds a <see cref="PaintElement"/>.
		/// </summary>
		public PaintElement()
		{
			defaultPE = standardPE;
			initFields();
		}

		/// <summary>
		/// Builds a <see cref="PaintElement"/>.
		/// </summary>
		/// <param name="fillColor">The solid fill <see cref="Color"/>.</param>
		public PaintElement(Color fillColor)
		{
			defaultPE = standardPE;
			initFields();
			// Assigned after initFields so the explicit color replaces the template's Fill. The
			// field is written directly, so UpdateParentProperty is not called.
			this.fill = fillColor;
		}

		/// <summary>
		/// Builds a <see cref="PaintElement"/>.
		/// </summary>
		/// <param name="fillColor">The beginning <see cref="Color"/> in a graduated fill or the foreground <see cref="Color"/> in a hatch fill.</param>
		/// <param name="fillStopColor">The ending <see cref="Color"/> in a graduated fill or the foreground <see cref="Color"/> in a hatch fill.</param>
		public PaintElement(Color fillColor, Color fillStopColor)
		{
			defaultPE = standardPE;
			initFields();
			this.fill = fillColor;
			this.fill_stop_color = fillStopColor;
		}

		/// <summary>
		/// Builds a <see cref="PaintElement"/>.
		/// </summary>
		/// <param name="fillColor">The beginning <see cref="Color"/> in a graduated fill or the foreground <see cref="Color"/> in a hatch fill.</param>
		/// <param name="fillStopColor">The ending <see cref="Color"/> in a graduated fill or the foreground <see cref="Color"/> in a hatch fill.</param>
		/// <param name="gradientStyle">Which type of <see cref="GradientStyle"/> to use.</param>
		public PaintElement(Color fillColor, Color fillStopColor, Infragistics.UltraChart.Shared.Styles.GradientStyle gradientStyle)
		{
			defaultPE = standardPE;
			initFields();
			// Forces the Gradient type so that GetBrush takes the gradient branch. Otherwise the
			// template's SolidFill would ignore the stop color and the style.
			elementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient;
			this.fill = fillColor;
			this.fill_stop_color = fillStopColor;
			this.fill_gradient_style = gradientStyle;
		}

		/// <summary>
		/// Builds an image PaintElement.
		/// </summary>
		/// <param name="image">The image to be painted by this <see cref="PaintElement"/>.</param>
		public PaintElement(Image image)
		{
			defaultPE = standardPE;
			initFields();
			fill_image = image;
			// Sets the Image type so that GetBrush's image branch picks this picture up through
			// GetImage.
			elementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.Image;
		}

		/// <summary>
		/// Builds a fully specified fill. Unlike the other constructors, it assigns through the
		/// property setters, so each value also passes through UpdateParentProperty.
		/// </summary>
		public PaintElement(Color fill, Color fillStopColor, byte fillOpacity, byte fillStopOpacity, Infragistics.UltraChart.Shared.Styles.GradientStyle fillGradientStyle, Infragistics.UltraChart.Shared.Styles.PaintElementType elementType)
		{
			defaultPE = standardPE;
			initFields();
			this.Fill = fill;
			this.FillStopColor = fillStopColor;
			this.FillOpacity = fillOpacity;
			this.FillStopOpacity = fillStopOpacity;
			this.FillGradientStyle = fillGradientStyle;
			this.ElementType = elementType;
		}

		/// <summary>
		/// Builds a <see cref="PaintElement"/>.
		/// </summary>
		internal PaintElement(DefaultPaintElement defaultPETemplate)
		{
			// Uses the supplied template instead of standardPE. Both initFields and the
			// ShouldSerialize and Reset methods that read defaultPE then measure against this
			// template.
			defaultPE = defaultPETemplate;
			initFields();
		}

		/// <summary>
		/// Returns the element type, which is one of: Gradient, Hatch, SolidFill, or Image.  
		/// </summary>
		public override System.String ToString()
		{
			// Reports the ElementType enum name; for example, a gradient element returns
			// "Gradient".
			return this.ElementType.ToString();
		}

		#endregion

		#region Private Methods

		/// <summary>
		/// Copies thirteen starting values from defaultPE. FillImage, Texture, TextureApplication,
		/// CustomBrush, ImagePath and StrokeAlignment keep their field initializers or default
		/// values.
		/// </summary>
		private void initFields()
		{
			fill_stop_opacity = defaultPE.FillStopOpacity;
			fill_opacity = defaultPE.FillOpacity;
			stroke_opacity = defaultPE.StrokeOpacity;
			stroke_width = defaultPE.StrokeWidth;
			stroke = defaultPE.Stroke;
			shadow = defaultPE.Shadow;
			fill = defaultPE.Fill;
			fill_stop_color = defaultPE.FillStopColor;
			imageWrapMode = defaultPE.ImageWrapMode;
			hatch = defaultPE.Hatch;
			fill_gradient_style = defaultPE.FillGradientStyle;
			elementType = defaultPE.ElementType;
			imageFitStyle = defaultPE.ImageFitStyle;
		}
		#endregion //Private Methods

		#region Public Properties/Methods
		/// <summary>
		/// Specifies the way in which a texture should be applied with respect to the background color of the <see cref="FilledAxisLayer"/>.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        LocalizedDescription("SR_356"),
		Infragistics.UltraChart.Resources.Editor.BrowsableForPaintElementType(Infragistics.UltraChart.Shared.Styles.PaintElementType.Texture),
        DefaultValue(TextureApplicationStyle.Normal),
		NotifyParentProperty(true)
		]
		public TextureApplicationStyle TextureApplication
		{
			get { return _textureApplication; }
			set
			{
				_textureApplication = value;
				// Like most setters here, it stores the value first and then calls
				// UpdateParentProperty, so the parent sees the new value.
				this.UpdateParentProperty();
			}
		}

        /// <summary>
        /// Compares with the constant Normal rather than with defaultPE, so a template cannot
        /// change what counts as the default here.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected Boolean ShouldSerializeTextureApplication() { return !(this.TextureApplication == TextureApplicationStyle.Normal); }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetTextureApplication() { this.TextureApplication = TextureApplicationStyle.Normal; }

		/// <summary>
		/// Specifies which texture preset should be used when the PaintElement is set to a texture.  
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		NotifyParentProperty(true),
        LocalizedDescription("SR_357"),
		Infragistics.UltraChart.Resources.Editor.BrowsableForPaintElementType(Infragistics.UltraChart.Shared.Styles.PaintElementType.Texture)]
		[DefaultValue(TexturePresets.LightGrain)]
		[Editor("Infragistics.UltraChart.Resources.Editor.TextureEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
		public TexturePresets Texture
		{
			get { return _texture; }
			set
			{
				_texture = value;
				this.UpdateParentProperty();
			}
		}

        /// <summary>
        /// Compares with the constant LightGrain, the same value as the field initializer, rather
        /// than with defaultPE.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected Boolean ShouldSerializeTexture() { return !(this.Texture == TexturePresets.LightGrain); }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetTexture() { this.Texture = TexturePresets.LightGrain; }

		/// <summary>
		/// Defines how the <see cref="FillImage"/> in relation to the target bounding box.  
		/// </summary>
		[NotifyParentProperty(true),
        LocalizedDescription("SR_244"),
		Infragistics.UltraChart.Resources.Editor.WizardBrowsable(false),
		Infragistics.UltraChart.Resources.Editor.BrowsableForPaintElementType(Infragistics.UltraChart.Shared.Styles.PaintElementType.Image),
		DefaultValue(Infragistics.UltraChart.Shared.Styles.ImageFitStyle.StretchedFit),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Infragistics.UltraChart.Shared.Styles.ImageFitStyle ImageFitStyle
		{
			get { return imageFitStyle; }
			set
			{
				imageFitStyle = value;
				this.UpdateParentProperty();
			}
		}
        
        /// <summary>
        /// Serialized only when the fit style differs from the template's.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected Boolean ShouldSerializeImageFitStyle() { return !(imageFitStyle == defaultPE.ImageFitStyle); }

        /// <summary>
        /// Writes the field directly, so unlike most resets it does not call UpdateParentProperty.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetImageFitStyle() { imageFitStyle = defaultPE.ImageFitStyle; }

		/// <summary>
		/// <see cref="PaintElementType"/> is a property that indicates whether the graphics being drawn are of typeof <see cref="PaintElementType.Gradient"/>, <see cref="PaintElementType.Hatch"/>, <see cref="PaintElementType.Image"/> or <see cref="PaintElementType.SolidFill"/>.  This property is generated by setting other properties on <see cref="PaintElement"/>, such as <see cref="PaintElement.FillImage"/> or <see cref="PaintElement.FillGradientStyle"/>.
		/// </summary>
		[
        LocalizedDescription("SR_221"),
		NotifyParentProperty(true),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public Infragistics.UltraChart.Shared.Styles.PaintElementType ElementType
		{
			get { return elementType; }
			set
			{
				// GetBrush reads this directly, so changing it switches the brush kind without
				// touching any of the other fill settings.
				elementType = value;
				this.UpdateParentProperty();
			}
		}

		/// <summary>
		/// For an IconAppearance parent, or for the "GridPE" property, any type other than None is
		/// always serialized, even if it equals the template. For example, GridPE with SolidFill
		/// returns true although the template is also SolidFill. Every other case is serialized
		/// only when the type differs from the template.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected Boolean ShouldSerializeElementType()
		{
			if ((!(this.parentAppearance is IconAppearance) || (this.elementType == Shared.Styles.PaintElementType.None))
				&& (!(this.appearanceProperty == "GridPE") || this.elementType == Shared.Styles.PaintElementType.None))
				return this.elementType != this.defaultPE.ElementType;
			else
				return true;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetElementType()
		{
			// Goes through the setter, so the reset also calls UpdateParentProperty.
			this.ElementType = defaultPE.ElementType;
		}




		/// <summary>
		/// Sets the image wrapping mode a two dimensional Graphics image if the <see cref="PaintElement"/> is painting an <see cref="Infragistics.UltraChart.Shared.Styles.PaintElementType.Image"/> PaintElementType.  
		/// </summary>
		[LocalizedDescription("SR_222"),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
		Infragistics.UltraChart.Resources.Editor.WizardBrowsable(false),
		Infragistics.UltraChart.Resources.Editor.BrowsableForPaintElementType(Infragistics.UltraChart.Shared.Styles.PaintElementType.Image),
		DefaultValue(WrapMode.Tile),
		NotifyParentProperty(true)
		]
		public WrapMode ImageWrapMode
		{
			get { return imageWrapMode; }
			set
			{
				imageWrapMode = value;
				this.UpdateParentProperty();
			}
		}

		/// <summary>
		/// Serialized only when the wrap mode differs from the template's. The tiled image branch
		/// of GetBrush passes this mode to the TextureBrush.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected Boolean ShouldSerializeImageWrapMode() { return !(imageWrapMode == defaultPE.ImageWrapMode); }

		/// <summary>
		/// Restores the template's wrap mode through the setter.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetImageWrapMode() { ImageWrapMode = defaultPE.ImageWrapMode; }

		/// <summary>
		/// Sets the <see cref="PaintElement.Fill"/>, <see cref="PaintElement.FillOpacity"/>, <see cref="PaintElement.FillStopColor"/> and <see cref="PaintElement.FillStopOpacity"/> properties to one of the 50 predefined <see cref="FillHatchStyle"/>.  
		/// </summary>
		[LocalizedDescription("SR_223"),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
		Editor("Infragistics.UltraChart.Resources.Editor.HatchEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor )),
		Infragistics.UltraChart.Resources.Editor.BrowsableForPaintElementType(Infragistics.UltraChart.Shared.Styles.PaintElementType.Hatch),
		DefaultValue(Shared.Styles.FillHatchStyle.None),
		NotifyParentProperty(true)
		]
		public Shared.Styles.FillHatchStyle Hatch
		{
			get { return hatch; }
			set
			{
				hatch = value;
				this.UpdateParentProperty();
			}
		}
		/// <summary>
		/// Serialized only when the hatch differs from the template's.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected Boolean ShouldSerializeHatch() { return !(hatch == defaultPE.Hatch); }
		/// <summary>
		/// Restores the template's hatch through the setter.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetHatch() { Hatch = defaultPE.Hatch; }

		/// <summary>
		/// Sets the solid color of the interior field area of a figure.  This is a <i>background</i> color when used with two color gradients or <see cref="PaintElement.Hatch"/>.
		/// </summary>
		[NotifyParentProperty(true),
		Browsable(true),
		LocalizedDescription("SR_224"),
		Infragistics.UltraChart.Resources.Editor.BrowsableForPaintElementType(Infragistics.UltraChart.Shared.Styles.PaintElementType.SolidFill | Infragistics.UltraChart.Shared.Styles.PaintElementType.Hatch | Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient | Infragistics.UltraChart.Shared.Styles.PaintElementType.Texture),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public Color Fill
		{
			get
			{
				return fill;
			}
			set
			{
				fill = value;
				this.UpdateParentProperty();
			}
		}
        /// <summary>
        /// Color inequality also looks at name state, so a FromArgb copy of a named default color
        /// counts as changed and is serialized.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected Boolean ShouldSerializeFill() { return fill != defaultPE.Fill; }

        /// <summary>
        /// Restores the template's fill color through the setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetFill() { Fill = defaultPE.Fill; }

		/// <summary>
		/// Sets a Brush instance.  This is useful if you want to do gradient bevel effects in your paintstyleto achieve advanced results.
		/// </summary>
        [Browsable(false)
        ,LocalizedDescription("SR_264")
        ,DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ]
		public Brush CustomBrush
		{
			get
			{
				return this._CustomBrush;
			}
			// Stores the reference only. It does not call UpdateParentProperty, and Clone copies
			// it with Brush.Clone.
			set
			{
				this._CustomBrush = value;
			}
		}

		/// <summary>
		/// Always false, so a custom brush is never written. It is also hidden from the designer by
		/// its attributes.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCustomBrush() { return false; }

		/// <summary>
		/// Sets the secondary fill color for hatch or <see cref="PaintElement.FillGradientStyle"/>.  Use <see cref="PaintElement.Fill"/> to set the background or base color. 
		/// </summary>
		[NotifyParentProperty(true),
		LocalizedDescription("SR_225"),
		Infragistics.UltraChart.Resources.Editor.BrowsableForPaintElementType(Infragistics.UltraChart.Shared.Styles.PaintElementType.Hatch | Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient),
		DefaultValue(typeof(Color), "Transparent"),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public Color FillStopColor
		{
			get
			{
				return fill_stop_color;
			}
			set
			{
				fill_stop_color = value;
				this.UpdateParentProperty();
			}
		}

        /// <summary>
        /// Serialized only when the stop color differs from the template's.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected Boolean ShouldSerializeFillStopColor() { return fill_stop_color != defaultPE.FillStopColor; }

        /// <summary>
        /// Restores the template's stop color through the setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetFillStopColor() { FillStopColor = defaultPE.FillStopColor; }

		/// <summary>
		/// Sets the opacity of the second color in a gradient or hatch fill.  
		/// </summary>
		/// <Remarks>
		/// <p class="body">When opacity is at 255, the layer beneath is completely hidden by the color and when opacity is at 0, the beneath layer completely shows through, as if no color were filling it at all.</p>
		/// </Remarks>
		[Infragistics.UltraChart.Resources.Editor.BrowsableForPaintElementType(Infragistics.UltraChart.Shared.Styles.PaintElementType.Hatch | Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        LocalizedDescription("SR_226"),
		Editor("Infragistics.UltraChart.Resources.Editor.OpacityEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor )),
		DefaultValue((byte)255),
		NotifyParentProperty(true)
		]
		public byte FillStopOpacity
		{
			get
			{
				return fill_stop_opacity;
			}
			set
			{
				fill_stop_opacity = value;
				this.UpdateParentProperty();
			}
		}
        /// <summary>
        /// Serialized only when the stop opacity differs from the template's.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected Boolean ShouldSerializeFillStopOpacity() { return fill_stop_opacity != defaultPE.FillStopOpacity; }

        /// <summary>
        /// Restores the template's stop opacity through the setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetFillStopOpacity() { FillStopOpacity = defaultPE.FillStopOpacity; }

		/// <summary>
		/// Sets the opacity of the first fill color in two color fills, or the only fill color for a solid fill.
		/// </summary>
		/// <Remarks>
		/// <p class="body">When opacity is at 255, the layer beneath is completely hidden by the color and when opacity is at 0, the beneath layer completely shows through, as if no color were filling it at all.</p>
		/// </Remarks>
		[Editor("Infragistics.UltraChart.Resources.Editor.OpacityEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor )),
		NotifyParentProperty(true),
        LocalizedDescription("SR_227"),
		Infragistics.UltraChart.Resources.Editor.BrowsableForPaintElementType(Infragistics.UltraChart.Shared.Styles.PaintElementType.SolidFill | Infragistics.UltraChart.Shared.Styles.PaintElementType.Hatch | Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient | Infragistics.UltraChart.Shared.Styles.PaintElementType.Texture),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		public byte FillOpacity
		{
			get
			{
				return fill_opacity;
			}
			set
			{
				fill_opacity = value;
				this.UpdateParentProperty();
			}
		}
        /// <summary>
        /// Serialized only when the fill opacity differs from the template's.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected Boolean ShouldSerializeFillOpacity() { return fill_opacity != defaultPE.FillOpacity; }

        /// <summary>
        /// Restores the template's fill opacity through the setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetFillOpacity() { FillOpacity = defaultPE.FillOpacity; }

		/// <summary>
		/// Sets the direction of the color gradient if the <see cref="PaintElementType"/> == <see cref="Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient"/>.  
		/// </summary>
		[
		DefaultValue(Infragistics.UltraChart.Shared.Styles.GradientStyle.None),
		NotifyParentProperty(true),
		LocalizedDescription("SR_229"),
		Infragistics.UltraChart.Resources.Editor.BrowsableForPaintElementType(Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient),
		Editor("Infragistics.UltraChart.Resources.Editor.GradientEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor )),
		DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public Infragistics.UltraChart.Shared.Styles.GradientStyle FillGradientStyle
		{
			get
			{
				return fill_gradient_style;
			}
			set
			{
				fill_gradient_style = value;
				this.UpdateParentProperty();
			}
		}
		/// <summary>
		/// Serialized only when the gradient style differs from the template's.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected Boolean ShouldSerializeFillGradientStyle() { return fill_gradient_style != defaultPE.FillGradientStyle; }
		/// <summary>
		/// Restores the template's gradient style through the setter.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFillGradientStyle() { FillGradientStyle = defaultPE.FillGradientStyle; }

		/// <summary>
		/// Gets or sets the <see cref="Image"/> tha will be painted when the <see cref="PaintElement"/> is of type <see cref="PaintElementType.Image"/>. 
		/// </summary>
		[
		Browsable(true),
		Infragistics.UltraChart.Resources.Editor.WebBrowsable(false),
		Infragistics.UltraChart.Resources.Editor.WizardBrowsable(false),
		LocalizedDescription("SR_265"),
		Infragistics.UltraChart.Resources.Editor.BrowsableForPaintElementType(Infragistics.UltraChart.Shared.Styles.PaintElementType.Image | Infragistics.UltraChart.Shared.Styles.PaintElementType.Texture),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)
		]
		public Image FillImage
		{
			get
			{
				return fill_image;
			}
			set
			{
				// Once set, this image wins over ImagePath in GetImage.
				fill_image = value;
				this.UpdateParentProperty();
			}
		}

        /// <summary>
        /// Hidden from the property grid, but still serialized through ShouldSerializeImagePath.
        /// GetImage reads it when FillImage is null.
        /// </summary>
        [
        Browsable(false),
        NotifyParentProperty(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
        Infragistics.UltraChart.Resources.Editor.WinBrowsable(false)
        , Editor("System.Windows.Forms.Design.FileNameEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))
        , DefaultValue("")
        , Infragistics.UltraChart.Resources.Editor.WizardBrowsable(false)
        ]
		public string ImagePath
		{
			get
			{

				return this._imagePath;
			}
			set
			{
				// Unlike the fill setters, this one does not call UpdateParentProperty.
				this._imagePath = value;
			}
		}


		/// <summary>
		/// Resolves the picture used by the Image and CustomImage-texture brushes. FillImage wins;
		/// otherwise a non-empty ImagePath is loaded from disk; otherwise it returns null.
		/// </summary>
		private Image GetImage()
		{
			if (null != this.FillImage)
				return this.FillImage;
			// A null or empty path skips loading entirely and falls through to return null.
			if (null != this.ImagePath && 0 < this.ImagePath.Length)
			{
				try
				{
					// Loads a new Image on every call, so each brush built from a path reads the
					// file again.
					return Image.FromFile(this._imagePath);
				}
				catch (ArgumentException ex)
				{
					// An ArgumentException raised inside Image itself is turned into an
					// InvalidOperationException with a localized message. The same exception from
					// anywhere else is thrown again.
					if (ex.TargetSite != null && ex.TargetSite.DeclaringType == typeof(Image))
					{
						throw new InvalidOperationException(SR.GetString("SR_377"));
					}
					else
					{
						throw ex;
					}
				}
				catch (OutOfMemoryException ex)
				{
					// GDI+ reports unreadable or unsupported image data as OutOfMemoryException.
					// When Image raised it, it is translated to the same
					// InvalidOperationException.
					if (ex.TargetSite != null && ex.TargetSite.DeclaringType == typeof(Image))
					{
						throw new InvalidOperationException(SR.GetString("SR_377"));
					}
					else
					{
						throw ex;
					}
				}
				catch (System.IO.FileNotFoundException ex)
				{
					// A missing file reported by Image is translated to the same
					// InvalidOperationException as the other load failures.
					if (ex.TargetSite != null && ex.TargetSite.DeclaringType == typeof(Image))
					{
						throw new InvalidOperationException(SR.GetString("SR_377"));
					}
					else
					{
						throw ex;
					}
				}
			}
			// With neither source set, callers fall back: a custom-image texture becomes a solid
			// brush, and the Image type becomes Brushes.Transparent.
			return null;
		}

		/// <summary>
		/// Any non-null image is serialized. There is no template comparison for images.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected Boolean ShouldSerializeFillImage() { return (fill_image != null); }

		/// <summary>
		/// Compares with "" only, so a null path also returns true.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected Boolean ShouldSerializeImagePath() { return (ImagePath != ""); }

		/// <summary>
		/// Clears the field directly, without UpdateParentProperty.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetFillImage() { fill_image = null; }


		/// <summary>
		/// Specifies the color of <see cref="Graphic"/> borders, strokes, and lines.  
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
        LocalizedDescription("SR_228"),
		Infragistics.UltraChart.Resources.Editor.BrowsableForPaintElementType(Infragistics.UltraChart.Shared.Styles.PaintElementType.SolidFill | Infragistics.UltraChart.Shared.Styles.PaintElementType.Image | Infragistics.UltraChart.Shared.Styles.PaintElementType.Hatch | Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient | Infragistics.UltraChart.Shared.Styles.PaintElementType.Texture),
		DefaultValue(typeof(System.Drawing.Color), "Black"),
		NotifyParentProperty(true)
		]
		public System.Drawing.Color Stroke
		{
			get
			{
				return stroke;
			}
			set
			{
				stroke = value;
				this.UpdateParentProperty();
			}
		}
        /// <summary>
        /// Serialized only when the stroke color differs from the template's.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected Boolean ShouldSerializeStroke() { return stroke != defaultPE.Stroke; }

        /// <summary>
        /// Restores the template's stroke color through the setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetStroke() { Stroke = defaultPE.Stroke; }

		/// <summary>
		/// Specifies the opacity of the <see cref="Graphic"/> strokes, borders, and lines.  
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
		Infragistics.UltraChart.Resources.Editor.BrowsableForPaintElementType(Infragistics.UltraChart.Shared.Styles.PaintElementType.SolidFill | Infragistics.UltraChart.Shared.Styles.PaintElementType.Image | Infragistics.UltraChart.Shared.Styles.PaintElementType.Hatch | Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient | Infragistics.UltraChart.Shared.Styles.PaintElementType.Texture),
		Editor( "Infragistics.UltraChart.Resources.Editor.OpacityEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor )),
        LocalizedDescription("SR_230"),
		DefaultValue((byte)255),
		NotifyParentProperty(true)
		]
		public byte StrokeOpacity
		{
			get
			{
				return stroke_opacity;
			}
			set
			{
				stroke_opacity = value;
				this.UpdateParentProperty();
			}
		}
        /// <summary>
        /// Serialized only when the stroke opacity differs from the template's.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected Boolean ShouldSerializeStrokeOpacity() { return stroke_opacity != defaultPE.StrokeOpacity; }

        /// <summary>
        /// Restores the template's stroke opacity through the setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetStrokeOpacity() { StrokeOpacity = defaultPE.StrokeOpacity; }

		/// <summary>
		/// Sets the width of strokes, borders, and lines in pixels.  
		/// </summary>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible ),
        LocalizedDescription("SR_231"),
		NotifyParentProperty(true),
		Infragistics.UltraChart.Resources.Editor.BrowsableForPaintElementType(Infragistics.UltraChart.Shared.Styles.PaintElementType.SolidFill | Infragistics.UltraChart.Shared.Styles.PaintElementType.Image | Infragistics.UltraChart.Shared.Styles.PaintElementType.Hatch | Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient | Infragistics.UltraChart.Shared.Styles.PaintElementType.Texture),
		Editor("Infragistics.UltraChart.Resources.Editor.LineThicknessEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof( System.Drawing.Design.UITypeEditor )),
		DefaultValue(1)
		]
		public int StrokeWidth
		{
			get
			{
				return stroke_width;
			}
			set
			{
				// Negative widths are silently ignored. Setting -3 leaves the old width in place
				// and sends no notification, while zero is accepted.
				if (value >= 0)
				{
					stroke_width = value;
					this.UpdateParentProperty();
				}
			}
		}
        /// <summary>
        /// Serialized only when the width differs from the template's.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected Boolean ShouldSerializeStrokeWidth() { return stroke_width != defaultPE.StrokeWidth; }

        /// <summary>
        /// Restores the template's width through the setter; a template width is never negative
        /// here, or the guard would drop it.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetStrokeWidth() { StrokeWidth = defaultPE.StrokeWidth; }
		/// <summary>
		/// Shadow Effects are no longer supported in this version of UltraChart.  To achieve shadow effects, use Layers to draw the shadows.
		/// </summary>
		/// <Remarks>
		/// This feature was found to be easier to use Layers to do rather than using PaintElements.
		/// </Remarks>
        [Browsable(false)
		,EditorBrowsable(EditorBrowsableState.Never)
        ,Obsolete("PaintElement.Shadow is obsolete.  Please use a shadow Effect or a custom layer to create shadows.")
        ,DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
        ,LocalizedDescription("SR_266"),
		NotifyParentProperty(true)
		]
		public bool Shadow
		{
			get
			{
				return shadow;
			}
			set
			{
				shadow = value;
                this.UpdateParentProperty();
			}
		}
        /// <summary>
        /// Always false, so Shadow is never written, even after it changes.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected Boolean ShouldSerializeShadow() { return false; }

        /// <summary>
        /// Restores the template's shadow flag through the obsolete setter.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public void ResetShadow() { Shadow = defaultPE.Shadow; }

		/// <summary>
		/// Sets the <b>stroke</b> alignment with respect to the <b>fill</b> boundary.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		LocalizedDescription("SR_382"),
		DefaultValue(typeof(PenAlignment), "Center"),
		NotifyParentProperty(true)
		]
		public virtual PenAlignment StrokeAlignment
		{
			get { return this._StrokeAlignment; }
			// Stores the value without calling UpdateParentProperty. The property is virtual, so a
			// subclass can change this behaviour.
			set { this._StrokeAlignment = value; }
		}

        #endregion

		/// <summary>
		/// Determines whether the enduser of the designer changed any properties.  
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public bool ShouldSerialize()
		{
			// Returns true as soon as any listed check is true. The Shadow and CustomBrush checks
			// are constant false, so they never change the result.
			return ShouldSerializeElementType() ||
				ShouldSerializeFill() ||
				ShouldSerializeFillGradientStyle() ||
				ShouldSerializeFillOpacity() ||
				ShouldSerializeFillStopColor() ||
				ShouldSerializeStrokeWidth() ||
				ShouldSerializeStrokeOpacity() ||
				ShouldSerializeStroke() ||
				ShouldSerializeHatch() ||
				ShouldSerializeImageWrapMode() ||
				ShouldSerializeShadow() ||
				ShouldSerializeTexture() ||
				ShouldSerializeTextureApplication() ||
				ShouldSerializeCustomBrush();
		}

		[EditorBrowsable(EditorBrowsableState.Advanced)]
		public void ResetAll()
		{
			// Each call restores one value from defaultPE through its Reset method.
			ResetElementType();
			ResetFill();
			ResetFillGradientStyle();
			ResetFillOpacity();
			ResetFillStopColor();
			ResetStrokeWidth();
			ResetStrokeOpacity();
			ResetStroke();
			ResetHatch();
			ResetImageWrapMode();
			ResetShadow();
		}

		#region Common Methods Used To Convert to Graphic

		#region GetPen

		/// <summary>
		/// Returns a graphics Pen (stroke) based on the user specated backcolor, forecolor, strokeWidth and default stroke line type.
		/// </summary>
		/// <param name="ele"></param>
		/// <returns></returns>
		public static Pen GetPen(PaintElement ele)
		{
			// The stroke's own alpha is scaled by StrokeOpacity. For example, A=255 with opacity
			// 128 gives 128, and A=128 with opacity 128 gives 16384/255 = 64. The width is taken
			// as is, and the caller owns and disposes the Pen.
			Pen outline = new Pen(Color.FromArgb(ele.stroke.A * ele.stroke_opacity / 255, ele.stroke), ele.stroke_width);
			return outline;
		}

		#endregion //GetPen

		#region GetBrush

		/// <summary>
		/// Builds a tiled bitmap brush: it shifts the fill color toward black (normal) or toward
		/// white (inverted), then adds or subtracts each byte of the texture pattern per pixel. The
		/// caller has already put FillOpacity into fillColor's alpha, and FillOpacity is used again
		/// as the alpha of every pixel.
		/// </summary>
		private static Brush GetTextureBrush(Color fillColor, PaintElement ele)
		{
			System.Drawing.Image texturePresetImage = null;
			byte[,] texturePattern = null;
			// A custom image replaces the preset pattern. If GetImage finds nothing, the result is
			// a solid brush of the already-alpha-applied fill color.
			var useCustomImage = ele.Texture == TexturePresets.CustomImage;
			if (useCustomImage)
			{
				texturePresetImage = ele.GetImage();
				if (null == texturePresetImage)
					return new SolidBrush(fillColor);
				// Any mode other than Normal uses the inverted pattern, which pairs with the
				// subtract-from-white math further down.
				if (ele.TextureApplication == TextureApplicationStyle.Normal)
					texturePattern = Infragistics.UltraChart.Resources.Textures.TextureValues.FromImage(texturePresetImage as Bitmap);
				else
					texturePattern = Infragistics.UltraChart.Resources.Textures.TextureValues.Invert(Infragistics.UltraChart.Resources.Textures.TextureValues.FromImage(texturePresetImage as Bitmap));
			}
			else
			{
				// Preset patterns follow the same rule: raw for Normal, inverted for any other
				// application style.
				if (ele.TextureApplication == TextureApplicationStyle.Normal)
					texturePattern = Infragistics.UltraChart.Resources.Textures.TextureValues.FromPreset(ele.Texture);
				else
					texturePattern = Infragistics.UltraChart.Resources.Textures.TextureValues.Invert(Infragistics.UltraChart.Resources.Textures.TextureValues.FromPreset(ele.Texture));
			}
			// The pattern is indexed [row, column], so dimension 1 is the width and dimension 0 is
			// the height of the bitmap.
			int width = texturePattern.GetLength(1);
			int height = texturePattern.GetLength(0);

			Bitmap texture = new Bitmap(width, height);
			if (ele.TextureApplication == TextureApplicationStyle.Normal)
			{
				// Subtracts the smallest channel from every channel so that at least one channel
				// becomes zero. For example, fill (200,150,100) becomes (100,50,0), which leaves
				// room to add the pattern.
				byte minRGB = Math.Min(fillColor.R, Math.Min(fillColor.G, fillColor.B));
				fillColor = Color.FromArgb(ele.FillOpacity, fillColor.R - minRGB, fillColor.G - minRGB, fillColor.B - minRGB); // ensure that the initial color is rather black, so that white textures can be rendered in "color" as well.
				// Each pattern byte is added to every channel and capped at 255. With base
				// (100,50,0), byte 80 gives (180,130,80) and byte 200 gives (255,250,200).
				for (int row = 0; row < height; row++)
				{
					for (int col = 0; col < width; col++)
					{
						byte rgb = texturePattern[row, col];
						int r = Math.Min(fillColor.R + rgb, 255);  // catch overflow, so that the image can better preserve texture patterns .. which are usually in the inverse spectrum.
						int g = Math.Min(fillColor.G + rgb, 255); // catch overflow, so that the image can better preserve texture patterns .. which are usually in the inverse spectrum.
						int b = Math.Min(fillColor.B + rgb, 255); // catch overflow, so that the image can better preserve texture patterns .. which are usually in the inverse spectrum.
						texture.SetPixel(col, row, Color.FromArgb(ele.FillOpacity, r, g, b));
					}
				}
			}
			else
			{
				// Adds the smallest headroom to every channel so at least one reaches 255. For
				// example, fill (200,150,100) has headroom (55,105,155), so it becomes
				// (255,205,155).
				byte maxRGB = Convert.ToByte(Math.Min(255 - fillColor.R, Math.Min(255 - fillColor.G, 255 - fillColor.B)));
				fillColor = Color.FromArgb(ele.FillOpacity, fillColor.R + maxRGB, fillColor.G + maxRGB, fillColor.B + maxRGB); // ensure that the initial color is rather white, so that black textures can be rendered in "color" as well.
				for (int row = 0; row < height; row++)
				{
					for (int col = 0; col < width; col++)
					{
						// Each pattern byte is subtracted from every channel and floored at 0.
						// With base (255,205,155), byte 80 gives (175,125,75).
						byte rgb = texturePattern[row, col];
						int r = Math.Max(fillColor.R - rgb, 0); // catch under-flow, so that the image can better preserve texture patterns.
						int g = Math.Max(fillColor.G - rgb, 0); // catch under-flow, so that the image can better preserve texture patterns.
						int b = Math.Max(fillColor.B - rgb, 0); // catch under-flow, so that the image can better preserve texture patterns.
						texture.SetPixel(col, row, Color.FromArgb(ele.FillOpacity, r, g, b));
					}
				}
			}
			// TextureBrush tiles the bitmap by default, so a small pattern repeats across the
			// whole filled area.
			return new TextureBrush(texture);
		}


		/// <summary>
		/// Builds the fill brush for an arbitrary path, sizing gradients and images from the path's
		/// bounding box. Some branches return the shared Brushes.Transparent or the element's own
		/// CustomBrush, so callers must not dispose every result blindly.
		/// </summary>
		public static Brush GetBrush(PaintElement ele, GraphicsPath path)
		{
			Brush fill = null;
			GraphicsPath fillPath = null;

			// add alpha
			Color fillColor = Color.FromArgb(ele.FillOpacity, ele.Fill);
			// FromArgb replaces each color's alpha outright with its opacity byte, including for
			// named colors.
			Color fillStopColor = Color.FromArgb(ele.FillStopOpacity, ele.FillStopColor);

			// A path narrower or shorter than 2 units, such as a 1.5-wide sliver, gets no brush at
			// all.
			RectangleF rect = path.GetBounds();
			if (rect.Width < 2 || rect.Height < 2)
				return Brushes.Transparent;

			// Used only by the Elliptical branch, to enlarge the ellipse until it covers the
			// corners of the bounds.
			double sqrt2 = Math.Sqrt(2);

			switch (ele.ElementType)
			{
				// None still paints a solid fill unless the resulting alpha is zero.
				case Infragistics.UltraChart.Shared.Styles.PaintElementType.None:
					if (fillColor.A == 0)
						return Brushes.Transparent;
					return new SolidBrush(fillColor);
				// Returns the stored instance itself, not a copy, and the result can be null.
				case Infragistics.UltraChart.Shared.Styles.PaintElementType.CustomBrush:
					return ele.CustomBrush;

				// A FillOpacity of zero makes the texture transparent without building a bitmap.
				case Infragistics.UltraChart.Shared.Styles.PaintElementType.Texture:
					if (ele.FillOpacity <= 0)
						return Brushes.Transparent;
					return GetTextureBrush(fillColor, ele);

				case Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient:
					// The gradient is skipped only when both ends are fully transparent; one
					// visible end is enough to draw it.
					if (ele.FillOpacity <= 0 && ele.FillStopOpacity <= 0)
					{
						return Brushes.Transparent;
					}
					switch (ele.FillGradientStyle)
					{

						// Default is drawn exactly like BackwardDiagonal.
						case Infragistics.UltraChart.Shared.Styles.GradientStyle.Default:
							fill = new LinearGradientBrush(path.GetBounds(), fillColor, fillStopColor, LinearGradientMode.BackwardDiagonal);
							break;
						case Infragistics.UltraChart.Shared.Styles.GradientStyle.BackwardDiagonal:
							fill = new LinearGradientBrush(path.GetBounds(), fillColor, fillStopColor, LinearGradientMode.BackwardDiagonal);
							break;
						case Infragistics.UltraChart.Shared.Styles.GradientStyle.ForwardDiagonal:
							fill = new LinearGradientBrush(path.GetBounds(), fillColor, fillStopColor, LinearGradientMode.ForwardDiagonal);
							break;
						case Infragistics.UltraChart.Shared.Styles.GradientStyle.Horizontal:
							fill = new LinearGradientBrush(path.GetBounds(), fillColor, fillStopColor, LinearGradientMode.Horizontal);
							break;
						case Infragistics.UltraChart.Shared.Styles.GradientStyle.Vertical:
							fill = new LinearGradientBrush(path.GetBounds(), fillColor, fillStopColor, LinearGradientMode.Vertical);
							break;
						case Infragistics.UltraChart.Shared.Styles.GradientStyle.VerticalBump:
							// At angle 90 the gradient runs vertically.
							// SetBlendTriangularShape(.5, 1) puts the stop color at full strength
							// in the middle and the fill color at both edges.
							fill = new LinearGradientBrush(path.GetBounds(), fillColor, fillStopColor, 90, true);
							(fill as LinearGradientBrush).SetBlendTriangularShape(.5F, 1.0F);
							break;
						case Infragistics.UltraChart.Shared.Styles.GradientStyle.HorizontalBump:
							// Same bump as above, run horizontally with angle 0.
							fill = new LinearGradientBrush(path.GetBounds(), fillColor, fillStopColor, 0, true);
							(fill as LinearGradientBrush).SetBlendTriangularShape(.5F, 1.0F);
							break;
						case Infragistics.UltraChart.Shared.Styles.GradientStyle.Circular:
							// The circle's diameter is the bounds' diagonal plus 2, centered on
							// the bounds, so it covers every corner. For 30x40 bounds, d=50 and
							// roundedD=52, and the inflate by (11,6) gives a 52x52 circle.
							fillPath = new GraphicsPath();
							double d = Math.Sqrt(rect.Width * rect.Width + rect.Height * rect.Height);
							int roundedD = (int)(d) + 2;
							Rectangle rctCircle = Rectangle.Truncate(rect);
							rctCircle.Inflate((roundedD - (int)rect.Width) / 2, (roundedD - (int)rect.Height) / 2);
							fillPath.AddEllipse(rctCircle);
							fill = GetPathGradientBrush(fillPath, fillColor, fillStopColor, rect);
							break;
						case Infragistics.UltraChart.Shared.Styles.GradientStyle.Rectangular:
							// The path is the bounds rectangle itself, so the stop color reaches
							// the rectangle's edges.
							fillPath = new GraphicsPath();
							fillPath.AddRectangle(rect);
							fill = GetPathGradientBrush(fillPath, fillColor, fillStopColor, rect);
							break;
						case Infragistics.UltraChart.Shared.Styles.GradientStyle.Elliptical:
							// Each side is scaled by √2 and padded by 2, so the ellipse passes
							// outside the corners. For 30x40 bounds, d2=44 and d1=58, and the
							// inflate by (7,9) gives a 44x58 ellipse.
							fillPath = new GraphicsPath();
							Rectangle rectEllipse = Rectangle.Truncate(rect);
							int d1 = (int)(rect.Height * sqrt2) + 2;
							int d2 = (int)(rect.Width * sqrt2) + 2;
							rectEllipse.Inflate((d2 - (int)rect.Width) / 2, (d1 - (int)rect.Height) / 2);
							fillPath.AddEllipse(rectEllipse);
							fill = GetPathGradientBrush(fillPath, fillColor, fillStopColor, rect);
							break;
						// None and any unrecognised style fall back to a solid brush of the fill
						// color.
						default:
							return new SolidBrush(fillColor);
					}

					break;
				case Infragistics.UltraChart.Shared.Styles.PaintElementType.SolidFill:
					if (fillColor.A == 0)
						return Brushes.Transparent;
					return new SolidBrush(fillColor);
				case Infragistics.UltraChart.Shared.Styles.PaintElementType.Image:
					Image image = ele.GetImage();
					// The rounded bounds are where the image is placed; the image is then
					// translated to their top-left corner.
					Rectangle destRect = Rectangle.Round(path.GetBounds());
					if (image != null)
					{
						TextureBrush textureBrush;
						// Offset it by the offset defined within the path
						using (Matrix matrix = new Matrix())
						{
							matrix.Translate(destRect.X, destRect.Y);

							switch (ele.ImageFitStyle)
							{
								// Scales the image to the bounds. A 50x50 image in a 200x100 area
								// gets scale (4,2). Because Scale prepends, the image is scaled
								// first and then moved to the corner.
								case Infragistics.UltraChart.Shared.Styles.ImageFitStyle.StretchedFit:
									textureBrush = new TextureBrush(image);
									float scaleX = (float)(destRect.Width) / image.Width;
									float scaleY = (float)(destRect.Height) / image.Height;
									// scale the matrix to sqrueeze the image
									matrix.Scale(scaleX, scaleY);
									break;
								case Infragistics.UltraChart.Shared.Styles.ImageFitStyle.Centered:
									// Draws the image once, centered on a bitmap the size of the
									// bounds. A 50x50 image on 200x100 lands at (75,25); a larger
									// image gets a negative offset and is cropped.
									Bitmap bitmap = new Bitmap(destRect.Width, destRect.Height);
									bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
									Graphics graph = Graphics.FromImage(bitmap);
									Point pLocation = new Point(destRect.Width / 2 - image.Width / 2, destRect.Height / 2 - image.Height / 2);
									graph.DrawImage(image, pLocation);
									textureBrush = new TextureBrush(bitmap);
									break;
								case Shared.Styles.ImageFitStyle.Tiled:
								default:
									// create a TextureBrush with the Image and the WrapMode
									textureBrush = new TextureBrush(image, ele.ImageWrapMode);
									break;
							}
							// Applied after the brush is chosen, so every fit style is offset to
							// the path's position.
							textureBrush.MultiplyTransform(matrix);
						}

						return textureBrush;
					}
					else
						return Brushes.Transparent;
				case Infragistics.UltraChart.Shared.Styles.PaintElementType.Hatch:
					// No brush is built when no hatch is chosen or both colors are fully
					// transparent.
					if (ele.Hatch == Infragistics.UltraChart.Shared.Styles.FillHatchStyle.None || (ele.FillOpacity <= 0 && ele.FillStopOpacity <= 0))
						return Brushes.Transparent;
					// Shifts the chart's hatch value down by two and clamps at zero. A value of 10
					// becomes HatchStyle 8, while both 1 and 2 become 0.
					int hatch = Math.Max((int)ele.Hatch - 2, 0);
					return new HatchBrush((HatchStyle)hatch, fillColor, fillStopColor);
				// Any other element type paints a solid fill unless its alpha is zero.
				default:
					if (fillColor.A == 0)
						return Brushes.Transparent;
					return new SolidBrush(fillColor);
			}

			return fill;
		}

		/// <summary>
		/// One center color fading to one surround color. The center point is the middle of the
		/// graphic's bounds, which also sits at the middle of the enlarged circle or ellipse paths
		/// built above.
		/// </summary>
		private static PathGradientBrush GetPathGradientBrush(GraphicsPath graphicsPath, Color fillColor, Color fillStopColor, RectangleF rectOfGraphic)
		{
			return new PathGradientBrush(graphicsPath)
			{
				CenterColor = fillColor,
				SurroundColors = new Color[] { fillStopColor },
				CenterPoint = new PointF(rectOfGraphic.Left + rectOfGraphic.Width / 2, rectOfGraphic.Top + rectOfGraphic.Height / 2)
			};

		}

		/// <summary>
		/// Returns a graphics brush (fill) based on the user specified PaintElement and whether it represents gradient, hatch or solid.
		/// </summary>
		/// <param name="ele"></param>
		/// <param name="rect"></param>
		/// <returns></returns>
		public static Brush GetBrush(PaintElement ele, Rectangle rect)
		{
			// The Rectangle counterpart of the path overload. It differs mainly in how opacity is
			// applied and in falling back to a solid brush when no brush was built.
			Brush fill = null;

			// add alpha
			Color fillColor = ele.Fill;
			Color fillStopColor = ele.FillStopColor;

			// Opacity is applied only to real colors. The named Transparent and Empty colors keep
			// their zero alpha, whatever FillOpacity is.
			if (fillColor != Color.Transparent && fillColor != Color.Empty)
				fillColor = Color.FromArgb(ele.FillOpacity, fillColor);

			// Same rule for the stop color, so a Transparent stop keeps fading to nothing.
			if (fillStopColor != Color.Transparent && fillStopColor != Color.Empty)
				fillStopColor = Color.FromArgb(ele.FillStopOpacity, fillStopColor);

			// A rectangle smaller than 2 in either direction yields Brushes.Transparent through
			// the return at the end.
			if (rect.Width < 2 || rect.Height < 2)
			{
				fill = Brushes.Transparent;
			}
			else
			{

				double sqrt2 = Math.Sqrt(2);

				switch (ele.ElementType)
				{
					case Infragistics.UltraChart.Shared.Styles.PaintElementType.SolidFill:
						// Matches only the named Transparent color, since it is left untouched
						// above. A FromArgb color with alpha 0 still gets a SolidBrush.
						if (fillColor == Color.Transparent)
							return Brushes.Transparent;
						return new SolidBrush(fillColor);
					case Infragistics.UltraChart.Shared.Styles.PaintElementType.Image:
						Image image = ele.GetImage();
						if (image != null)
						{
							TextureBrush textureBrush;
							// Offset it by the offset defined within the path
							using (Matrix matrix = new Matrix())
							{
								// Offsets the image to the rectangle's corner; the fit-style rules
								// below match the path overload's image branch.
								matrix.Translate(rect.X, rect.Y);

								switch (ele.ImageFitStyle)
								{
									case Infragistics.UltraChart.Shared.Styles.ImageFitStyle.StretchedFit:
										textureBrush = new TextureBrush(image);
										// For example, a 50x50 image in a 200x100 rectangle gets
										// scale (4,2), applied before the translation.
										float scaleX = (float)(rect.Width) / image.Width;
										float scaleY = (float)(rect.Height) / image.Height;
										// scale the matrix to sqrueeze the image
										matrix.Scale(scaleX, scaleY);
										break;
									case Infragistics.UltraChart.Shared.Styles.ImageFitStyle.Centered:
										Bitmap bitmap = new Bitmap(rect.Width, rect.Height);
										bitmap.SetResolution(image.HorizontalResolution, image.VerticalResolution);
										Graphics graph = Graphics.FromImage(bitmap);
										// Centers the image on a bitmap the size of the rectangle.
										// A larger image gets a negative offset and is cropped.
										Point pLocation = new Point(rect.Width / 2 - image.Width / 2, rect.Height / 2 - image.Height / 2);
										graph.DrawImage(image, pLocation);
										textureBrush = new TextureBrush(bitmap);
										break;
									default:
										// create a TextureBrush with the Image and the WrapMode
										textureBrush = new TextureBrush(image, ele.ImageWrapMode);
										break;
								}
								textureBrush.MultiplyTransform(matrix);
							}

							return textureBrush;
						}
						else
							return Brushes.Transparent;
					case Infragistics.UltraChart.Shared.Styles.PaintElementType.Gradient:
						// This overload does no opacity-zero shortcut; fully transparent gradients
						// are still built.
						switch (ele.fill_gradient_style)
						{

							// Default shares BackwardDiagonal's brush.
							case Infragistics.UltraChart.Shared.Styles.GradientStyle.Default:
							case Infragistics.UltraChart.Shared.Styles.GradientStyle.BackwardDiagonal:
								fill = new LinearGradientBrush(rect, fillColor, fillStopColor, LinearGradientMode.BackwardDiagonal);
								break;
							case Infragistics.UltraChart.Shared.Styles.GradientStyle.ForwardDiagonal:
								fill = new LinearGradientBrush(rect, fillColor, fillStopColor, LinearGradientMode.ForwardDiagonal);
								break;
							case Infragistics.UltraChart.Shared.Styles.GradientStyle.Horizontal:
								fill = new LinearGradientBrush(rect, fillColor, fillStopColor, LinearGradientMode.Horizontal);
								break;
							case Infragistics.UltraChart.Shared.Styles.GradientStyle.Vertical:
								fill = new LinearGradientBrush(rect, fillColor, fillStopColor, LinearGradientMode.Vertical);
								break;
							case Infragistics.UltraChart.Shared.Styles.GradientStyle.VerticalBump:
								// SetBlendTriangularShape(.5, 1) puts the stop color in the middle
								// and the fill color at both ends.
								fill = new LinearGradientBrush(rect, fillColor, fillStopColor, 90, true);
								((LinearGradientBrush)fill).SetBlendTriangularShape(.5F, 1.0F);
								break;
							case Infragistics.UltraChart.Shared.Styles.GradientStyle.HorizontalBump:
								fill = new LinearGradientBrush(rect, fillColor, fillStopColor, 0, true);
								((LinearGradientBrush)fill).SetBlendTriangularShape(.5F, 1.0F);
								break;
							case Infragistics.UltraChart.Shared.Styles.GradientStyle.Circular:
							case Infragistics.UltraChart.Shared.Styles.GradientStyle.Rectangular:
							case Infragistics.UltraChart.Shared.Styles.GradientStyle.Elliptical:
								// The three path styles first build their shape here, then share
								// one PathGradientBrush setup.
								GraphicsPath path = new GraphicsPath();
								switch (ele.fill_gradient_style)
								{
									case Infragistics.UltraChart.Shared.Styles.GradientStyle.Circular:
										// The products are computed in double so that large sizes
										// cannot overflow int. For a 30x40 rectangle, d=50 and the
										// circle is inflated to 52x52.
										double d = Math.Sqrt((double)rect.Width * rect.Width + (double)rect.Height * rect.Height);
										int roundedD = (int)(d) + 2;
										Rectangle rctCircle = rect;
										rctCircle.Inflate((roundedD - rect.Width) / 2, (roundedD - rect.Height) / 2);
										path.AddEllipse(rctCircle);
										break;
									case Infragistics.UltraChart.Shared.Styles.GradientStyle.Rectangular:
										path.AddRectangle(rect);
										break;
									case Infragistics.UltraChart.Shared.Styles.GradientStyle.Elliptical:
										Rectangle rectEllipse = rect;
										// For a 30x40 rectangle, d1=58 and d2=44, so the ellipse
										// is inflated by (7,9) to 44x58.
										int d1 = (int)(rect.Height * sqrt2) + 2;
										int d2 = (int)(rect.Width * sqrt2) + 2;
										rectEllipse.Inflate((d2 - rect.Width) / 2, (d1 - rect.Height) / 2);
										path.AddEllipse(rectEllipse);
										break;
									case Infragistics.UltraChart.Shared.Styles.GradientStyle.None:
									default:
										return new SolidBrush(fillColor);
								}

								PathGradientBrush pathBrush = new PathGradientBrush(path);
								fill = pathBrush;
								pathBrush.CenterColor = fillColor;
								pathBrush.SurroundColors = new Color[] { fillStopColor };
								// Integer division can place the center half a unit left or up.
								// For example, a width of 31 at Left 0 gives x = 15.
								pathBrush.CenterPoint = (PointF)new Point(rect.Left + rect.Width / 2, rect.Top + rect.Height / 2);
								break;
						}

						break;
					case Infragistics.UltraChart.Shared.Styles.PaintElementType.CustomBrush:
						// A null CustomBrush is replaced by a solid fill brush at the end of the
						// method.
						fill = ele.CustomBrush;
						break;
					case Infragistics.UltraChart.Shared.Styles.PaintElementType.Texture:
						// Unlike the path overload, there is no FillOpacity check here; opacity
						// zero still builds a texture bitmap with transparent pixels.
						return GetTextureBrush(fillColor, ele);
					case Infragistics.UltraChart.Shared.Styles.PaintElementType.Hatch:
						if (ele.Hatch == Infragistics.UltraChart.Shared.Styles.FillHatchStyle.None)
							return Brushes.Transparent;
						// Same two-step hatch offset as the path overload. Unlike that overload,
						// there is no opacity shortcut.
						int hatch = Math.Max((int)ele.Hatch - 2, 0);
						return new HatchBrush((HatchStyle)hatch, fillColor, fillStopColor);
					default:
						return new SolidBrush(fillColor);
				}

			}
			// Catches every branch that left fill unset, for example Gradient with style None or a
			// null CustomBrush, and returns a solid brush of the fill color.
			if (null == fill) fill = new SolidBrush(fillColor);
			return fill;
		}

		/// <summary>
		/// Public entry point that always uses the non-square focus.
		/// </summary>
		public static Brush GetHilightBrush(PaintElement ele, GraphicsPath strokePath, System.Drawing.Color lightColor)
		{
			return GetHilightBrush(ele, strokePath, lightColor, false);
		}
		#endregion //GetBrush

		/// <summary>
		/// Builds a glow over strokePath that fades from lightColor at the center to transparent at
		/// the edge. FocusScales of .95 keeps the full light color over most of the shape.
		/// </summary>
		internal static Brush GetHilightBrush(PaintElement ele, GraphicsPath strokePath, System.Drawing.Color lightColor, bool square)
		{
			PathGradientBrush lightPathBrush = new PathGradientBrush(strokePath);
			lightPathBrush.CenterColor = lightColor;
			lightPathBrush.SurroundColors = new Color[] { Color.Transparent };

			float xFocus = .95f;
			float yFocus = .95f;
			if (square)
			{
				// In square mode, the longer axis keeps .95 and the shorter one is scaled by the
				// aspect ratio. For 200x100 bounds, yFocus = .95 × 0.5 = .475, so the bright core
				// stays square.
				RectangleF prect = strokePath.GetBounds();
				if (prect.Width > prect.Height)
					yFocus *=  prect.Height / prect.Width;
				else
					xFocus *= prect.Width / prect.Height;
			}
			lightPathBrush.FocusScales = new PointF(xFocus, yFocus);
			return lightPathBrush;
		}

		#endregion //Common Methods Used To Convert to Graphic

		#region ToXml
		/// <summary>
		/// Writes one attribute per browsable, writable property found by TypeDescriptor, using the
		/// property name as the key. Convert.ToString turns a null value into an empty string.
		/// Properties marked Browsable(false), such as CustomBrush, ImagePath and Shadow, are left
		/// out.
		/// </summary>
		public System.Xml.XmlElement ToXml(System.Xml.XmlDocument doc)
		{
			System.Xml.XmlElement ele = doc.CreateElement("PaintElement");

			PropertyDescriptorCollection props = TypeDescriptor.GetProperties(this);
			foreach (PropertyDescriptor prop in props)
			{
				if (prop.IsBrowsable && !prop.IsReadOnly)
				{
					ele.SetAttribute(prop.Name, Convert.ToString(prop.GetValue(this)));
				}
			}

			return ele;
		}
		#endregion

		#region ICloneable Members

		/// <summary>
		/// Explicit ICloneable implementation that returns the strongly typed copy.
		/// </summary>
		object ICloneable.Clone()
		{
			return Clone();
		}

		public PaintElement Clone()
		{
			// The copy is built with standardPE as its template and no parent, whatever template
			// or parent this instance has. Its ShouldSerialize results are measured against
			// standardPE.
			PaintElement ele = new PaintElement();
			if (this.CustomBrush != null)
				ele.CustomBrush = this.CustomBrush.Clone() as Brush;
			ele.ElementType = this.ElementType;
			ele.Fill = this.Fill;
			ele.FillGradientStyle = this.FillGradientStyle;
			if (this.FillImage != null)
				ele.FillImage = this.FillImage.Clone() as Image;
			ele.ImagePath = this.ImagePath;
			ele.FillOpacity = this.FillOpacity;
			ele.FillStopColor = this.FillStopColor;
			ele.FillStopOpacity = this.FillStopOpacity;
			ele.Hatch = this.Hatch;
			ele.ImageFitStyle = this.ImageFitStyle;
			ele.ImageWrapMode = this.ImageWrapMode;
			ele.Stroke = this.Stroke;
			ele.StrokeOpacity = this.StrokeOpacity;
			ele.StrokeWidth = this.StrokeWidth;
			ele.Texture = this.Texture;
			ele.TextureApplication = this.TextureApplication;
			ele.StrokeAlignment = this.StrokeAlignment;
			return ele;
		}

		/// <summary>
		/// Shared template for every constructor except the one that takes a DefaultPaintElement.
		/// Static initializers run before any instance constructor, so it is always set when
		/// initFields reads it.
		/// </summary>
		private static DefaultPaintElement standardPE = new DefaultPaintElement(255, 255, 255,
			1, Color.Black, false, Color.Transparent, Color.Transparent, WrapMode.Tile, FillHatchStyle.None,
			GradientStyle.None, PaintElementType.SolidFill);
        #endregion
    }
}
