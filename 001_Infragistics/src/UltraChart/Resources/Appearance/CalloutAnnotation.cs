/*
 * Describes a speech-bubble annotation: a text bubble joined to an origin point, drawn as a
 * Callout primitive with a Text primitive laid over the bubble. Every RenderAnnotation overload
 * resolves Primitive arguments to points through GetRenderPointFromParent and ends in
 * RenderCallout. With an offset point, the bubble's top-left corner sits on that point; without
 * one, the bubble is centred horizontally over the render point and ends 10 pixels above it.
 * GetBubbleSize scales the measured text by 1.1 unless Height or Width is non-negative. Setters
 * call Invalidate and attach the chart component to the nested Border, PE and TextStyle, which
 * SetComponent keeps current.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.ComponentModel.Design.Serialization;
using System.Xml.Serialization;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Util;
using System.Windows.Forms;
using Infragistics.Win.UltraWinChart;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Core;

namespace Infragistics.UltraChart.Resources.Appearance
{
	public class CalloutAnnotation : OffsetableAnnotation, IProvidePaintElement
	{
		#region Private Variables

		/// <summary>
		/// -1 means automatic, so GetBubbleSize uses 1.1 times the measured text height;
		/// ShouldSerializeHeight and ResetHeight treat -1 as the default.
		/// </summary>
		private int _height = -1;
		/// <summary>
		/// -1 means automatic, so GetBubbleSize uses 1.1 times the measured text width.
		/// </summary>
		private int _width = -1;
		private BorderAppearance _border;
		private string _text;
		private PaintElement _pE;
        PaintElement IProvidePaintElement.PE { get { return this.PE; } }
		private LabelStyle _textStyle ;

		#endregion // Private Variables

		#region Constructor

		/// <summary>
		/// Defaults are centred text, a white fill and a black border with corner radius 3;
		/// TextStyle and Border are created before their members are set.
		/// </summary>
		public CalloutAnnotation() : base()
		{
			this.TextStyle = new LabelStyle();
			Border = new BorderAppearance();
			PE = new PaintElement( System.Drawing.Color.White );
			TextStyle.HorizontalAlign = StringAlignment.Center;
			TextStyle.VerticalAlign = StringAlignment.Center;
			Border.Color = Color.Black;
			Border.CornerRadius = 3;
		}
		#endregion // Constructor

		#region Properties

		[LocalizedDescription("SR_303")]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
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
		/// <summary>
		/// The designer persists Height only when it differs from the automatic -1, which
		/// ResetHeight restores.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeHeight()
		{
			return this.Height != -1;
		}
		[EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
		public void ResetHeight()
		{
			Height = -1;
		}

		[LocalizedDescription("SR_304")]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		[PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute) ]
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
		/// <summary>
		/// Width is persisted only when not -1, which ResetWidth restores.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeWidth()
		{
			return Width != -1;
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetWidth()
		{
			Width = -1;
		}

		[LocalizedDescription("SR_305")]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
		public Color FillColor
		{
			get
			{
				if (PE != null)
				{
					return PE.Fill;
				}
				return Color.Empty;
			}
			set
			{
				// Without a PE, the new PaintElement goes through the PE setter, which attaches
				// the component and invalidates.
				if (PE == null)
				{
					PE = new PaintElement(value);
				}
				else
				{
					PE.Fill = value;
				}
			}
		}

		[LocalizedDescription("SR_306")]
		[NotifyParentProperty(true)]
		[PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		public BorderAppearance Border
		{
			get
			{
				return _border;
			}
			set
			{
				_border = value;
				if ( value != null ) value.SetComponent( this.Component );
				this.Invalidate();
			}
		}

		[LocalizedDescription("SR_307")]
		[Localizable(true)]
		[NotifyParentProperty(true)]
		[PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.Attribute)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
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

		[LocalizedDescription("SR_308")]
		[TypeConverter (typeof(PaintElementConverter))]
		[NotifyParentProperty(true)]
		[PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
		public PaintElement PE
		{
			get
			{
				return _pE;
			}
			set
			{
				_pE = value;
				if ( value != null ) value.SetComponent( this.Component );
				this.Invalidate();
			}
		}
		[LocalizedDescription("SR_309")]
		[NotifyParentProperty(true)]
		[TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
		[PersistenceMode(Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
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

		#endregion // Properties
		
		#region Methods
		/// <summary>
		/// The text is measured without a width limit even when a Width is set. Example: text
		/// measured at 80 by 15 gives (int)(15*1.1)=16 high and (int)(80*1.1)=88 wide; a
		/// non-negative Height or Width is used unchanged.
		/// </summary>
		private Size GetBubbleSize()
		{
			int width, height;
			SizeF rSize;
			if ( this.TextStyle != null )
			{
				rSize = Platform.GetStringSizePixels(this.Text, this.TextStyle.Font);
			}
			else
			{
				rSize = Platform.GetStringSizePixels(this.Text, DefaultConstants.D_TextFont );
			}
			if (this.Height < 0)
				height = (int)(rSize.Height * 1.1);
			else
				height = this.Height;

			if (this.Width < 0)
				width = (int)(rSize.Width * 1.1);
			else
				width = this.Width;

			return new Size(width, height);
		}
		
		public override void RenderAnnotation(SceneGraph scene, Primitive parent)
		{
			// With no offset, the bubble is placed relative to the parent's point by the Point
			// overload.
			Point renderPoint = GetRenderPointFromParent(parent);
			this.RenderAnnotation(scene, renderPoint);
		}
        
		public override void RenderAnnotation(SceneGraph scene, Primitive parent, Primitive offsetParent)
		{
			// Both the anchor and the bubble position come from primitives; the bubble's corner
			// lands on the offset primitive's point.
			Point renderPoint = GetRenderPointFromParent(parent);
			Point offsetPoint = GetRenderPointFromParent(offsetParent);

			this.RenderAnnotation(scene, renderPoint, offsetPoint);
		}
        
		public override void RenderAnnotation(SceneGraph scene, Primitive parent, Point offsetPoint)
		{
			Point renderPoint = GetRenderPointFromParent(parent);
			this.RenderAnnotation(scene, renderPoint, offsetPoint);
		}
        
		public override void RenderAnnotation(SceneGraph scene, Point renderPoint, Primitive offsetParent)
		{
			Point offsetPoint = GetRenderPointFromParent ( offsetParent );
			this.RenderAnnotation (scene, renderPoint, offsetPoint);
		}
        
		/// <summary>
		/// The offset point becomes the bubble's top-left corner, not its centre.
		/// </summary>
		public override void RenderAnnotation(SceneGraph scene, Point renderPoint, Point offsetPoint)
		{
			Size b = GetBubbleSize();
			int width = b.Width;
			int height = b.Height;

			int x = offsetPoint.X;
			int y = offsetPoint.Y;

			//Get the Bubble rectangle
			Rectangle bubbleRect = new Rectangle(x, y, width, height);

			RenderCallout( scene , renderPoint , bubbleRect );
		}
        
		public override void RenderAnnotation(SceneGraph scene, Point renderPoint)
		{
			// Example: an 88 by 16 bubble for render point (200,100) spans x 156 to 244 with top
			// at y 74, so its bottom edge at 90 is 10 pixels above the point.
			int offset = 10;
			
			//Get the size for the bubble
			Size b = GetBubbleSize();
			int width = b.Width;
			int height = b.Height;
		
			int x = renderPoint.X - width / 2 ;
			int y = renderPoint.Y - offset - height;

			//Get the Bubble rectangle
			Rectangle bubbleRect = new Rectangle(x, y, width, height);
			RenderCallout( scene , renderPoint , bubbleRect );
		}

		private void RenderCallout( SceneGraph scene , Point calloutRoot , Rectangle bubbleRect )
		{
			Callout callout = new Callout();
			
			// With no PE the callout gets a new PaintElement with an empty fill; otherwise it
			// shares the annotation's PE, so the stroke writes below also change this annotation's
			// PE.
			if (PE == null)
			{
				callout.PE = new PaintElement(Color.Empty);
			}
			else
			{
				callout.PE = PE;
			}

			if (callout.PE.Fill == Color.Empty)
			{
				callout.PE.Fill = this.FillColor;
			}

			// The callout's origin is the anchor point, separate from the bubble rectangle.
			callout.Origin = calloutRoot;

			callout.BubbleRectangle = bubbleRect;
			if (callout.LineStyle == null)
			{
				callout.LineStyle = new LineStyle();
			}
			if (Border != null)
			{
				callout.LineStyle.DrawStyle = Border.DrawStyle;
				// Stroke thickness, colour and alpha come from Border, written while SetNoUpdate
				// is true; afterwards it is set to false rather than to its earlier state.
				callout.PE.SetNoUpdate(true);
				{
                    callout.PE.StrokeWidth = Border.Thickness;
                    callout.PE.Stroke = Border.Color;
					callout.PE.StrokeOpacity = Border.Color.A;
				}
				callout.PE.SetNoUpdate(false);
				callout.CornerRadius = Border.CornerRadius;
			}

			// The style is cloned, or a new LabelStyle is created when there is none, so
			// labelStyle is non-null for the orientation write below and this annotation's
			// TextStyle stays unchanged.
			Text text = new Text(bubbleRect, this.Text , this.TextStyle != null ? this.TextStyle.Clone() : new LabelStyle() );
			this.SetTextSetting(text);


			// Nothing is added for a bubble with zero or negative width or height, such as an
			// explicit Width of 0; otherwise the text is forced horizontal whatever
			// TextStyle.Orientation says.
			if (bubbleRect.Width > 0 && bubbleRect.Height > 0)
			{
				text.labelStyle.SetNoUpdate(true);
				{
					text.labelStyle.Orientation = TextOrientation.Horizontal;
				}
				text.labelStyle.SetNoUpdate(false);
				scene.Add(callout);
				scene.Add(text);
			}
		}

        /// <summary>
        /// <see cref="Infragistics.UltraChart.Resources.Appearance.Annotation.Clone()"/>
        /// </summary>
        public override Annotation Clone()
        {
            // Nested objects are copied with their own Clone; a null member leaves the clone's
            // constructor default, and OffsetMode, an enum, is copied directly.
            CalloutAnnotation clone = new CalloutAnnotation();
            if (this.Location != null) clone.Location = this.Location.Clone();
            if (this.Border != null) clone.Border = this.Border.Clone();
            if (this.Offset != null) clone.Offset = this.Offset.Clone();
            clone.OffsetMode = this.OffsetMode;
            clone.Height = this.Height;
            clone.Width = this.Width;
            clone.Text = this.Text;
            if (this.TextStyle != null) clone.TextStyle = this.TextStyle.Clone();
            if (this.PE != null) clone.PE = this.PE.Clone();
            return clone;
        }

		/// <summary>
		/// Keeps the nested appearance objects on the same chart component as the annotation after
		/// the base call.
		/// </summary>
		protected internal override void SetComponent(Infragistics.UltraChart.Resources.IChartComponent chartComponent)
		{
			base.SetComponent(chartComponent);

			// PE, TextStyle and Border are each checked for null before use.
			if (this.PE != null) this.PE.SetComponent(chartComponent);
			if (this.TextStyle != null) this.TextStyle.SetComponent(chartComponent);
			if (this.Border != null) this.Border.SetComponent(chartComponent);
		}

		#endregion //Methods
	}
}
