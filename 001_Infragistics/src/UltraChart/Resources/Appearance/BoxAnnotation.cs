/*
 * Describes a rectangular text annotation and turns it into scene primitives: rendering builds a
 * Box and a Text from its settings and adds both to a SceneGraph. GetBoxSize measures the text
 * with Platform.GetStringSizePixels and pads it by 4 pixels, except where Height or Width is set
 * to a non-negative value. The Primitive-based RenderAnnotation turns the parent into a point and
 * hands off to the Point-based one, which centres the box on that point. Every property setter
 * calls Invalidate, and the Border, TextStyle and PE setters also attach the chart component,
 * which SetComponent later refreshes on all three.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Drawing.Design;
using System.Xml.Serialization;
using System.ComponentModel.Design.Serialization;
using System.Windows.Forms;
using System.ComponentModel.Design;
using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core;


namespace Infragistics.UltraChart.Resources.Appearance
{
	public class BoxAnnotation : Annotation, IProvidePaintElement
	{
		#region Private Variables

		/// <summary>
		/// A negative value, such as the constructor's -1, makes GetBoxSize use the measured text
		/// height plus 4 pixels; RenderAnnotation grows the box by TextStyle.Dy only when this is
		/// exactly -1.
		/// </summary>
		private int _height;
		/// <summary>
		/// A negative value makes GetBoxSize use the measured text width plus 4 pixels;
		/// RenderAnnotation grows the box by TextStyle.Dx only when this is exactly -1.
		/// </summary>
		private int _width;
		private BorderAppearance _border;
		private string _text;
		private LabelStyle _textStyle;
		/// <summary>
		/// RenderAnnotation hands this same object to the rendered Box unless a raised border
		/// forces a copy, so its stroke fields are overwritten from Border on each render.
		/// </summary>
		private PaintElement _pE;
        PaintElement IProvidePaintElement.PE { get { return this.PE; } }
		#endregion

		#region Constructor

		/// <summary>
		/// Defaults give centred text, a default border and fill, and -1 for both dimensions so
		/// that the box sizes itself from its text.
		/// </summary>
		public BoxAnnotation()
		{
			Border = new BorderAppearance();
			TextStyle = new LabelStyle();
			PE = new PaintElement();
			TextStyle.VerticalAlign = System.Drawing.StringAlignment.Center;
			TextStyle.HorizontalAlign = System.Drawing.StringAlignment.Center;
			Height = -1;
			Width = -1;
		}
		#endregion

		#region Properties

		[LocalizedDescription("SR_296")]
		[PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[NotifyParentProperty(true)]
		public int Height
		{
			get
			{
				return _height;
			}
			set
			{
				_height = value;
				this.Invalidate();
			}
		}

		[LocalizedDescription("SR_297")]
		[PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[NotifyParentProperty(true)]
		public int Width
		{
			get
			{
				return _width;
			}
			set
			{
				_width = value;
				this.Invalidate();
			}
		}

		[LocalizedDescription("SR_298")]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public BorderAppearance Border
		{
			get
			{
				return _border;
			}
			set
			{
				_border = value;
				// A null border is stored without attaching a component; RenderAnnotation then
				// skips stroke, roundness, draw style and raised settings.
				if (value != null) value.SetComponent(this.Component);
				this.Invalidate();
			}
		}

		[LocalizedDescription("SR_299")]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public Color FillColor
		{
			get
			{
				// Returns Color.Empty when there is no PE.
				if (PE != null)
				{
					return PE.Fill;
				}
				return Color.Empty;
			}
			set
			{
				// With no PE, a new PaintElement built from the colour goes through the PE setter,
				// which attaches the component and invalidates; the other branch only sets Fill on
				// the existing PE.
				if (PE == null)
				{
					PE = new PaintElement(value);
					return;
				}
				PE.Fill = value;
			}
		}

		[LocalizedDescription("SR_300")]
		[Localizable(true)]
		[PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[NotifyParentProperty(true)]
		public string Text
		{
			get
			{
				return _text;
			}
			set
			{
				_text = value;
				this.Invalidate();
			}
		}

		[LocalizedDescription("SR_301")]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[NotifyParentProperty(true)]
		public LabelStyle TextStyle
		{
			get
			{
				return _textStyle;
			}
			set
			{
				_textStyle = value;
				if (value != null) value.SetComponent(this.Component);
				this.Invalidate();
			}
		}

		[LocalizedDescription("SR_302")]
		[TypeConverter(typeof(PaintElementConverter))]
		[PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[NotifyParentProperty(true)]
		public PaintElement PE
		{
			get
			{
				return _pE;
			}
			set
			{
				_pE = value;
				if (value != null) value.SetComponent(this.Component);
				this.Invalidate();
			}
		}

		#endregion //Properties

        /// <summary>
        /// <see cref="Infragistics.UltraChart.Resources.Appearance.Annotation.Clone()"/>
        /// </summary>
        public override Annotation Clone()
        {
            BoxAnnotation clone = new BoxAnnotation();
            // Nested objects are copied with their own Clone, so the copy shares no Border,
            // TextStyle, Location or PE with this instance; a null member here leaves the clone's
            // constructor default in place instead of null.
            if (this.Border != null) clone.Border = this.Border.Clone();
            clone.Text = this.Text;
            if (this.TextStyle != null) clone.TextStyle = this.TextStyle.Clone();
            clone.Height = this.Height;
            if (this.Location != null) clone.Location = this.Location.Clone();
            if (this.PE != null) clone.PE = this.PE.Clone();
            clone.Width = this.Width;
            return clone;
        }

        #region Methods


		/// <summary>
		/// Takes into consideration the Text, Width and Height in deciding the dimentions of the outerbox
		/// </summary>
		public Size GetBoxSize()
		{
			int height, width;
			// Pixels added to the measured text size for each automatic dimension.
			int defaultBuffer = 4;
			SizeF rSize;
			if (this.TextStyle != null)
			{
                // Measurement is constrained to Width only when wrapping is on, a fixed Width is
                // given and the height is automatic; otherwise the text is measured without a
                // width limit.
                if (this.TextStyle.WrapText && this.Width >= 0 && this.Height < 0)
                {
                    rSize = Platform.GetStringSizePixels(this.Text, this.TextStyle.Font, Width, null);
                }
                else
                {
				    rSize = Platform.GetStringSizePixels(this.Text, this.TextStyle.Font);
                }
			}
			else
			{
				// Without a TextStyle the default text font from DefaultConstants is used.
				rSize = Platform.GetStringSizePixels(this.Text, DefaultConstants.D_TextFont);
			}
			// Example: text measured at 57.6 by 14.3 with both dimensions automatic gives
			// (int)(14.3+4)=18 high and (int)(57.6+4)=61 wide, the cast truncating; a Height of 30
			// is used unchanged.
			if (this.Height < 0)
				height = (int)(rSize.Height + defaultBuffer);
			else
				height = this.Height;

			if (this.Width < 0)
				width = (int)(rSize.Width + defaultBuffer);
			else
				width = this.Width;

			return new Size(width, height);
		}

		/// <summary>
		/// <see cref="Infragistics.UltraChart.Resources.Appearance.Annotation.RenderAnnotation(Infragistics.UltraChart.Core.SceneGraph, Infragistics.UltraChart.Core.Primitives.Primitive)"/>
		/// </summary>
		public override void RenderAnnotation( SceneGraph scene,  Primitive parent)
		{
			// The base helper resolves the parent primitive to a point, then rendering proceeds
			// exactly as for an explicit point.
			Point renderPoint = GetRenderPointFromParent(parent);
			this.RenderAnnotation(scene, renderPoint);
		}

		/// <summary>
		/// <see cref="Infragistics.UltraChart.Resources.Appearance.Annotation.RenderAnnotation(Infragistics.UltraChart.Core.SceneGraph, System.Drawing.Point)"/>
		/// </summary>
		public override void RenderAnnotation(SceneGraph scene, Point renderPoint)
		{
			// A null scene renders nothing.
			if (scene == null) return;
			
			//for the Outer Box
			Size w = GetBoxSize();
			// Centres the box on the render point: a 61 by 18 box at (100,50) gets its corner at
			// (70,41), integer division dropping the half pixel.
			Point r = new Point(renderPoint.X - w.Width / 2, renderPoint.Y - w.Height / 2);

			Box boxOuter = new Box(new Rectangle(r, w));
			// The PE's current no-update state is saved here so it can be put back after the
			// stroke writes below, which run with SetNoUpdate(true).
			bool noUpdateFillElement = PE != null && PE.GetNoUpdate();
			{
				if ( PE != null )
				{
					PE.SetNoUpdate(true);
					boxOuter.PE = PE;
					if (Border != null)
					{
						// Border thickness, colour and alpha are written onto the shared PE,
						// replacing any stroke set on PE directly.
						boxOuter.PE.StrokeWidth = Border.Thickness;
						boxOuter.PE.Stroke = Border.Color;
						boxOuter.PE.StrokeOpacity = Border.Color.A;
					}
				}
				if (Border != null)
				{
					boxOuter.Roundness = Border.CornerRadius;
					if (boxOuter.lineStyle == null)
					{
						boxOuter.lineStyle = new LineStyle();
					}
					boxOuter.lineStyle.DrawStyle = Border.DrawStyle;
					if (boxOuter.PE != null && Border.Raised)
					{
						// A raised border clones the PE before switching it to a Raise gradient,
						// so the annotation's own PE keeps its fill type and gradient style.
						boxOuter.PE = boxOuter.PE.Clone();
						boxOuter.PE.FillGradientStyle = GradientStyle.Raise;
						boxOuter.PE.ElementType = PaintElementType.Gradient;
					}
				}
			}
			// Restores the saved state, leaving the PE as it was apart from the stroke values.
			if (PE != null) PE.SetNoUpdate(noUpdateFillElement);

			// Rectangle is a struct, so the text keeps the box rectangle as it is before the Dx
			// and Dy growth below; the style is cloned so SetTextSetting cannot alter this
			// annotation's TextStyle.
			Text text = new Text(boxOuter.rect, this.Text, this.TextStyle != null ? this.TextStyle.Clone() : null );
			this.SetTextSetting(text);
			if (text.labelStyle == null)
			{
				text.labelStyle = new LabelStyle();
			}
			//for the Text of the Annotation
			if (this.Width == -1 && this.TextStyle != null )
			{
				if ( this.TextStyle.Dx < 0 )
				{
					boxOuter.rect.X += this.TextStyle.Dx; 
				}
				boxOuter.rect.Width += Math.Abs(this.TextStyle.Dx );
			}

			if (this.Height == -1 && this.TextStyle != null )
			{
				if ( this.TextStyle.Dy < 0 )
				{
					boxOuter.rect.Y += this.TextStyle.Dy; 
				}
				boxOuter.rect.Height += Math.Abs(this.TextStyle.Dy );
			}

			// Orientation maps to a box rotation: VerticalUpward 90, VerticalRightFacing -90,
			// Custom the negated RotationAngle, and anything else, including a null TextStyle, 0.
			int angle = 0;
			if (this.TextStyle != null && this.TextStyle.Orientation == TextOrientation.VerticalUpward)
			{
				angle = 90;
			}
			else if ( this.TextStyle != null && this.TextStyle.Orientation == TextOrientation.VerticalRightFacing )
			{
				angle = -90;
			}
			else if ( this.TextStyle != null && this.TextStyle.Orientation == TextOrientation.Custom)
			{
				angle = -this.TextStyle.RotationAngle ;
			
			}
				
			boxOuter.RotationAngle = angle;
	
			// The box is added before the text.
			scene.Add(boxOuter);
			scene.Add( text );
		}

		/// <summary>
		/// Pushes a new chart component to the base and to each non-null nested appearance object,
		/// as the property setters do when these objects are assigned.
		/// </summary>
		protected internal override void SetComponent(Infragistics.UltraChart.Resources.IChartComponent chartComponent)
		{
			base.SetComponent(chartComponent);

            if (null != this.PE)
                this.PE.SetComponent(chartComponent);

            if (null != this.TextStyle)
                this.TextStyle.SetComponent(chartComponent);

            if (null != this.Border)
                this.Border.SetComponent(chartComponent);
		}

		#endregion //Methods
	}
}
