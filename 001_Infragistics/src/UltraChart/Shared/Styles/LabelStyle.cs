using System.Drawing;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// How a label's text is drawn: font, colour, alignment, orientation, offset, clipping and wrapping.
	/// </summary>
	public class LabelStyle : AppearanceHelper
	{
		private Font font = DefaultConstants.D_TextFont;
		private Color fontColor = Color.Black;
		/// <summary>
		/// This can be set only through the constructor. Match, Clone and Reset still carry it.
		/// </summary>
		private bool fontSizeBestFit;
		private bool clipText = true;
		private bool wrapText;
		private StringAlignment horizontalAlign = StringAlignment.Near;
		private StringAlignment verticalAlign = StringAlignment.Near;
		private TextOrientation orientation = TextOrientation.Horizontal;
		private int rotationAngle;
		private int dx;
		private int dy;

		public LabelStyle()
		{
		}

		public LabelStyle(Font font, Color fontColor, bool fontSizeBestFit, bool clipText, bool wrapText,
			StringAlignment horizontalAlign, StringAlignment verticalAlign, TextOrientation orientation)
		{
			this.font = font;
			this.fontColor = fontColor;
			this.fontSizeBestFit = fontSizeBestFit;
			this.clipText = clipText;
			this.wrapText = wrapText;
			this.horizontalAlign = horizontalAlign;
			this.verticalAlign = verticalAlign;
			this.orientation = orientation;
		}

		public Font Font
		{
			get { return this.font; }
			set
			{
				this.font = value;
				this.UpdateParentProperty();
			}
		}

		public Color FontColor
		{
			get { return this.fontColor; }
			set
			{
				this.fontColor = value;
				this.UpdateParentProperty();
			}
		}

		public bool ClipText
		{
			get { return this.clipText; }
			set
			{
				this.clipText = value;
				this.UpdateParentProperty();
			}
		}

		public bool WrapText
		{
			get { return this.wrapText; }
			set
			{
				this.wrapText = value;
				this.UpdateParentProperty();
			}
		}

		public StringAlignment HorizontalAlign
		{
			get { return this.horizontalAlign; }
			set
			{
				this.horizontalAlign = value;
				this.UpdateParentProperty();
			}
		}

		public StringAlignment VerticalAlign
		{
			get { return this.verticalAlign; }
			set
			{
				this.verticalAlign = value;
				this.UpdateParentProperty();
			}
		}

		public TextOrientation Orientation
		{
			get { return this.orientation; }
			set
			{
				this.orientation = value;
				this.UpdateParentProperty();
			}
		}

		/// <summary>The angle of Custom orientation, in degrees.</summary>
		public int RotationAngle
		{
			get { return this.rotationAngle; }
			set
			{
				// Any integer is accepted; the value is not reduced to 0 to 359.
				this.rotationAngle = value;
				this.UpdateParentProperty();
			}
		}

		public int Dx
		{
			get { return this.dx; }
			set
			{
				this.dx = value;
				this.UpdateParentProperty();
			}
		}

		public int Dy
		{
			get { return this.dy; }
			set
			{
				this.dy = value;
				this.UpdateParentProperty();
			}
		}

		public LabelStyle Clone()
		{
			// MemberwiseClone copies every field, including any held by AppearanceHelper. The copy
			// shares the same Font instance.
			return (LabelStyle)this.MemberwiseClone();
		}

		/// <summary>True when every setting equals the other style's.</summary>
		public bool Match(LabelStyle other)
		{
			// object.Equals accepts a null font on either side and otherwise uses Font.Equals.
			// Every other field is compared by value. A new field must be added here, in Reset and
			// in the full constructor.
			return other != null && object.Equals(this.font, other.font) && this.fontColor == other.fontColor
				&& this.fontSizeBestFit == other.fontSizeBestFit && this.clipText == other.clipText && this.wrapText == other.wrapText
				&& this.horizontalAlign == other.horizontalAlign && this.verticalAlign == other.verticalAlign
				&& this.orientation == other.orientation && this.rotationAngle == other.rotationAngle
				&& this.dx == other.dx && this.dy == other.dy;
		}

		/// <summary>True when a setting differs from a new LabelStyle's.</summary>
		public bool ShouldSerialize()
		{
			// This compares against a fresh default rather than constants, so changing a field
			// initializer also changes what counts as default.
			return !this.Match(new LabelStyle());
		}

		public void Reset()
		{
			// Copying from a fresh instance keeps the defaults in the field initializers alone.
			LabelStyle fresh = new LabelStyle();
			this.font = fresh.font;
			this.fontColor = fresh.fontColor;
			this.fontSizeBestFit = fresh.fontSizeBestFit;
			this.clipText = fresh.clipText;
			this.wrapText = fresh.wrapText;
			this.horizontalAlign = fresh.horizontalAlign;
			this.verticalAlign = fresh.verticalAlign;
			this.orientation = fresh.orientation;
			this.rotationAngle = fresh.rotationAngle;
			this.dx = fresh.dx;
			this.dy = fresh.dy;
			// The fields are assigned directly rather than through the setters, so one reset
			// raises a single update instead of eleven.
			this.UpdateParentProperty();
		}
	}
}
