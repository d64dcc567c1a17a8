/*
 * Draws the scroll bar described by a ScrollBarInfo and turns mouse input into scrolling on it.
 * GetPartRect splits the bar into two square arrows and a track, and works out where the thumb
 * lies in the track from the info's range and value. Drawing and hit testing both use that layout.
 * A left press on an arrow or track half runs a line or page action, while a press on the thumb
 * records where it was grabbed. Later moves and the release map the thumb back to a value through
 * ValueAtThumb and ScrollTo. Reset is the only place the ValueChanged subscription is made or
 * dropped; OnDispose calls it with null.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinScrollBar
{
	/// <summary>
	/// Draws a ScrollBarInfo as a scroll bar (two arrows, the track and the thumb) and scrolls it: arrows a line, the track a page, the thumb as dragged.
	/// </summary>
	public class ScrollBarUIElement : UIElement
	{
		#region Members

		/// <summary>
		/// Shortest thumb, in pixels, so that a small view over a long range can still be grabbed.
		/// </summary>
		private const int MinimumThumbLength = 8;

		private ScrollBarInfo scrollInfo;
		private Part pressedPart = Part.None;
		/// <summary>
		/// Distance from the thumb's leading edge to the press, so dragging keeps the thumb under
		/// the same point of the mouse.
		/// </summary>
		private int thumbGrabOffset;
		private AccessibleObject accessibilityObject;

		private enum Part
		{
			None,
			ArrowFirst,
			ArrowLast,
			TrackFirst,
			TrackLast,
			Thumb
		}

		#endregion //Members

		#region Constructor

		public ScrollBarUIElement(UIElement parent, ScrollBarInfo scrollInfo)
			: base(parent)
		{
			this.Reset(scrollInfo);
		}

		#endregion //Constructor

		#region Properties

		private bool Vertical
		{
			get { return this.scrollInfo.Orientation == Orientation.Vertical; }
		}

		/// <summary>The scroll bar as accessibility clients see it.</summary>
		public override AccessibleObject AccessibilityInstance
		{
			// Created on first use and kept, with a null name.
			get
			{
				if (this.accessibilityObject == null)
					this.accessibilityObject = new UIElementAccessibleObject(this, AccessibleRole.ScrollBar, null);

				return this.accessibilityObject;
			}
		}

		#endregion //Properties

		#region Methods

		/// <summary>
		/// Shows scrollInfo from now on, as it is now.
		/// </summary>
		public void Reset(ScrollBarInfo scrollInfo)
		{
			// The old info is unhooked before the new one is taken, so a replaced info no longer
			// repaints this element.
			if (this.scrollInfo != null)
				this.scrollInfo.ValueChanged -= this.OnScrollInfoValueChanged;

			this.scrollInfo = scrollInfo;
			// A press in progress is dropped, since its grab offset belongs to the old layout.
			this.pressedPart = Part.None;

			if (scrollInfo != null)
				scrollInfo.ValueChanged += this.OnScrollInfoValueChanged;

			this.Invalidate();
		}

		private void OnScrollInfoValueChanged(object sender, EventArgs e)
		{
			this.Invalidate();
		}

		protected override void OnDispose()
		{
			this.Reset(null);
		}

		/// <summary>
		/// The rectangle of a part in client coordinates; the track halves lie before and after the thumb.
		/// </summary>
		private Rectangle GetPartRect(Part part)
		{
			Rectangle rect = this.AdjustRectForRightToLeft(this.RectInsideBorders);
			bool vertical = this.Vertical;
			int length = vertical ? rect.Height : rect.Width;
			// Each arrow is as long as the bar is thick, but never more than half its length. For
			// example, a horizontal bar 20 wide and 17 high gets arrows of 10 and a track of 0.
			int arrow = Math.Min(vertical ? rect.Width : rect.Height, length / 2);
			int trackStart = arrow;
			int trackLength = length - 2 * arrow;
			int thumbStart = trackStart;
			int thumbLength = 0;
			ScrollBarInfo info = this.scrollInfo;

			// Without a scrollable range the thumb length stays 0 and TrackFirst takes the whole
			// track. EnabledResolved also guarantees MaximumValue > Minimum, so the division below
			// is never by zero.
			if (info.EnabledResolved)
			{
				int range = info.Maximum - info.Minimum + 1;
				// The long casts keep the products from overflowing. For example, with a track of
				// 166, Minimum 0, Maximum 99 and LargeChange 10, the thumb is max(8, 166*10/100 =
				// 16) = 16. At Value 45 with MaximumValue 90, thumbStart = 17 + 150*45/90 = 92.
				thumbLength = Math.Min(trackLength, Math.Max(MinimumThumbLength, (int)((long)trackLength * info.LargeChange / range)));
				thumbStart += (int)((long)(trackLength - thumbLength) * (info.Value - info.Minimum) / (info.MaximumValue - info.Minimum));
			}

			int start, size;

			switch (part)
			{
				case Part.ArrowFirst:
					start = 0;
					size = arrow;
					break;
				case Part.ArrowLast:
					start = length - arrow;
					size = arrow;
					break;
				case Part.TrackFirst:
					start = trackStart;
					// The track halves meet the thumb's edges; in the example above TrackFirst
					// runs 17 to 92 and TrackLast 108 to 183.
					size = thumbLength == 0 ? trackLength : thumbStart - trackStart;
					break;
				case Part.TrackLast:
					start = thumbLength == 0 ? trackStart + trackLength : thumbStart + thumbLength;
					size = trackStart + trackLength - start;
					break;
				case Part.Thumb:
					start = thumbStart;
					size = thumbLength;
					break;
				default:
					return Rectangle.Empty;
			}

			return vertical ? new Rectangle(rect.X, rect.Y + start, rect.Width, size) : new Rectangle(rect.X + start, rect.Y, size, rect.Height);
		}

		private Part PartAt(Point point)
		{
			// Parts are tried in enum order and the first containing rectangle wins; since
			// Contains excludes the right and bottom edges, a point on a shared edge belongs to
			// the later part.
			for (Part part = Part.ArrowFirst; part <= Part.Thumb; part++)
			{
				if (this.GetPartRect(part).Contains(point))
					return part;
			}

			return Part.None;
		}

		#endregion //Methods

		#region Drawing

		protected override void DrawForeground(ref UIElementDrawParams drawParams)
		{
			if (this.scrollInfo == null)
				return;

			Graphics graphics = drawParams.Graphics;
			bool enabled = this.Enabled && this.scrollInfo.EnabledResolved;
			bool vertical = this.Vertical;

			// Tracks are filled first and the thumb last, so the thumb is drawn over the track;
			// the pressed half is darker.
			for (Part part = Part.TrackFirst; part <= Part.TrackLast; part++)
			{
				Rectangle track = this.GetPartRect(part);

				if (track.Width > 0 && track.Height > 0)
				{
					using (Brush brush = new SolidBrush(part == this.pressedPart ? SystemColors.ControlDark : SystemColors.ScrollBar))
						graphics.FillRectangle(brush, track);
				}
			}

			for (Part part = Part.ArrowFirst; part <= Part.ArrowLast; part++)
			{
				Rectangle arrow = this.GetPartRect(part);
				ScrollButton button = part == Part.ArrowFirst ? (vertical ? ScrollButton.Up : ScrollButton.Left) : (vertical ? ScrollButton.Down : ScrollButton.Right);
				// Arrows look inactive whenever the element or its info can't scroll, and pushed
				// while pressed.
				ButtonState state = !enabled ? ButtonState.Inactive : part == this.pressedPart ? ButtonState.Pushed : ButtonState.Normal;

				if (arrow.Width > 0 && arrow.Height > 0)
					ControlPaint.DrawScrollButton(graphics, arrow, button, state);
			}

			Rectangle thumb = this.GetPartRect(Part.Thumb);

			// A disabled bar shows no thumb.
			if (enabled && thumb.Width > 0 && thumb.Height > 0)
				ControlPaint.DrawButton(graphics, thumb, ButtonState.Normal);
		}

		#endregion //Drawing

		#region Mouse

		/// <summary>
		/// A left press on an arrow scrolls a line, on the track a page, and on the thumb starts dragging it.
		/// </summary>
		protected override bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			// Anything else, such as a right click or a bar with nothing to scroll, is left to the
			// base class.
			if (e.Button != MouseButtons.Left || this.scrollInfo == null || !this.Enabled || !this.scrollInfo.EnabledResolved)
				return base.OnMouseDown(e, adjustableArea, ref captureMouseForElement);

			Part part = this.PartAt(e.Location);

			if (part == Part.None)
				return false;

			this.pressedPart = part;
			// Capturing the mouse makes later moves and the release come to this element even
			// outside it.
			captureMouseForElement = this;

			switch (part)
			{
				case Part.ArrowFirst:
					this.scrollInfo.PerformAction(ScrollBarAction.LineFirst);
					break;
				case Part.ArrowLast:
					this.scrollInfo.PerformAction(ScrollBarAction.LineLast);
					break;
				case Part.TrackFirst:
					this.scrollInfo.PerformAction(ScrollBarAction.PageFirst);
					break;
				case Part.TrackLast:
					this.scrollInfo.PerformAction(ScrollBarAction.PageLast);
					break;
				case Part.Thumb:
					Rectangle thumb = this.GetPartRect(Part.Thumb);
					// The thumb doesn't scroll on press; only the grab offset is stored for
					// OnMouseMove and OnMouseUp.
					this.thumbGrabOffset = this.Vertical ? e.Y - thumb.Y : e.X - thumb.X;
					break;
			}

			this.Invalidate();
			return true;
		}

		/// <summary>
		/// While the thumb is dragged, scrolls to the value under it.
		/// </summary>
		protected override void OnMouseMove(MouseEventArgs e)
		{
			// HasCapture stops tracking once the capture is lost, even if pressedPart is still
			// Thumb.
			if (this.pressedPart == Part.Thumb && this.HasCapture)
			{
				int value = this.ValueAtThumb(e.Location);

				if (value != this.scrollInfo.Value)
				{
					// ThumbTrack marks an intermediate position; the release below sends
					// ThumbPosition with the final one.
					this.scrollInfo.ScrollTo(value, ScrollEventType.ThumbTrack);
					this.Invalidate();
				}
			}
		}

		protected override bool OnMouseUp(MouseEventArgs e)
		{
			Part part = this.pressedPart;
			this.pressedPart = Part.None;
			this.Invalidate();

			if (part == Part.Thumb && this.scrollInfo != null)
			{
				this.scrollInfo.ScrollTo(this.ValueAtThumb(e.Location), ScrollEventType.ThumbPosition);
				return true;
			}

			// True when this element handled the press.
			return part != Part.None;
		}

		/// <summary>
		/// The value that puts the thumb, grabbed where it was pressed, at point.
		/// </summary>
		private int ValueAtThumb(Point point)
		{
			ScrollBarInfo info = this.scrollInfo;
			Rectangle trackFirst = this.GetPartRect(Part.TrackFirst);
			Rectangle thumb = this.GetPartRect(Part.Thumb);
			Rectangle trackLast = this.GetPartRect(Part.TrackLast);
			bool vertical = this.Vertical;
			int trackStart = vertical ? trackFirst.Y : trackFirst.X;
			// free is the room the thumb can move in, the whole track less the thumb.
			int free = vertical ? trackLast.Bottom - trackFirst.Y - thumb.Height : trackLast.Right - trackFirst.X - thumb.Width;
			int offset = (vertical ? point.Y : point.X) - this.thumbGrabOffset - trackStart;

			if (free <= 0)
				return info.Value;

			offset = Math.Max(0, Math.Min(free, offset));
			// The offset is clamped to 0..free and scaled to Minimum..MaximumValue. With a free
			// length of 150, a track start of 17, a grab offset of 5 and the mouse at 100, the
			// offset is 78 and the value is round(78*90/150) = 47.
			return info.Minimum + (int)Math.Round((double)offset * (info.MaximumValue - info.Minimum) / free);
		}

		#endregion //Mouse
	}
}
