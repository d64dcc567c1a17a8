using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// An element that draws a check box at its appearance's image alignment and toggles it when clicked.
	/// </summary>
	public class CheckBoxUIElement : UIElement
	{
		private const int GlyphSize = 13;

		private CheckState checkState;

		public CheckBoxUIElement(UIElement parent)
			: base(parent)
		{
		}

		/// <summary>
		/// The state shown; a click sets it to Unchecked when Checked, else to Checked.
		/// </summary>
		public virtual CheckState CheckState
		{
			get { return this.checkState; }
			set
			{
				if (value != this.checkState)
				{
					this.checkState = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// Left empty: the element is transparent, showing its parent's background.
		/// </summary>
		protected override void DrawBackColor(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Left empty: the element is transparent, showing its parent's background.
		/// </summary>
		protected override void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
		}

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			Rectangle rect = this.RectInsideBorders;
			Rectangle glyph = new Rectangle(rect.Location, new Size(System.Math.Min(GlyphSize, rect.Width), System.Math.Min(GlyphSize, rect.Height)));
			HAlign hAlign = drawParams.AppearanceData.ImageHAlign;
			VAlign vAlign = drawParams.AppearanceData.ImageVAlign;

			if (glyph.Width <= 0 || glyph.Height <= 0)
				return;

			DrawUtility.AdjustHAlign(hAlign == HAlign.Default ? HAlign.Center : hAlign, ref glyph, rect);
			DrawUtility.AdjustVAlign(vAlign == VAlign.Default ? VAlign.Middle : vAlign, ref glyph, rect);
			drawParams.AdjustForDrawing(ref glyph);

			ButtonState state = ButtonState.Normal;
			CheckState checkState = this.CheckState;

			if (checkState != CheckState.Unchecked)
				state |= ButtonState.Checked;
			if (!this.Enabled)
				state |= ButtonState.Inactive;
			else if (this.HasCapture)
				state |= ButtonState.Pushed;

			if (checkState == CheckState.Indeterminate)
				ControlPaint.DrawMixedCheckBox(drawParams.Graphics, glyph, state);
			else
				ControlPaint.DrawCheckBox(drawParams.Graphics, glyph, state);
		}

		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			if (e.Button != MouseButtons.Left || !this.Enabled)
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			captureMouseForElement = this;
			this.Invalidate();
			return true;
		}

		protected override bool OnMouseUp(MouseEventArgs e)
		{
			this.Invalidate();

			if (e.Button != MouseButtons.Left || !this.Enabled || !this.Contains(e.Location, false))
				return false;

			this.CheckState = this.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
			return true;
		}
	}
}
