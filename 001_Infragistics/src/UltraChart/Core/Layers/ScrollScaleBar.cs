using System;
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// The scroll bar along an axis whose ScrollScale is visible: a thumb over the shown part of the range with a grip at each end; dragging the thumb scrolls, dragging a grip scales.
	/// </summary>
	internal class ScrollScaleBar
	{
		private readonly ScrollScaleAppearance appearance;
		private readonly Rectangle track;
		private readonly bool horizontal;
		/// <summary>What the drag moves: 0 nothing, 1 the thumb, 2 the grip at its start, 3 the grip at its end.</summary>
		private int dragPart;
		private double dragFrom;
		private double dragScroll;
		private double dragScale;

		/// <summary>A bar ScrollScale.Width thick along the axis's pixel range, at the outer edge of the bounds the axis takes its room from.</summary>
		public ScrollScaleBar(Axis axis, ScrollScaleAppearance appearance, Rectangle bounds)
		{
			this.appearance = appearance;
			this.horizontal = axis.AxisNumber == AxisNumber.X_Axis || axis.AxisNumber == AxisNumber.X2_Axis;
			int start = (int)Math.Min(axis.MapMinimum, axis.MapMaximum), length = (int)Math.Abs(axis.MapMaximum - axis.MapMinimum), width = appearance.Width;
			int across = axis.AxisNumber == AxisNumber.X_Axis ? bounds.Bottom - width : axis.AxisNumber == AxisNumber.Y2_Axis ? bounds.Right - width : this.horizontal ? bounds.Top : bounds.Left;
			this.track = this.horizontal ? new Rectangle(start, across, length, width) : new Rectangle(across, start, width, length);
		}

		/// <summary>True while a grip is dragged: the drag scales rather than scrolls.</summary>
		public bool Scaling
		{
			get { return this.dragPart > 1; }
		}

		private int Length
		{
			get { return Math.Max(1, this.horizontal ? this.track.Width : this.track.Height); }
		}

		/// <summary>The share of the track a grip takes: ScrollScale.Height pixels, at most half the thumb.</summary>
		private double Grip
		{
			get { return Math.Min((double)this.appearance.Height / this.Length, this.appearance.Scale / 2); }
		}

		/// <summary>Where the point lies along the track, as a share of its length from the axis minimum.</summary>
		private double Along(Point point)
		{
			return (double)(this.horizontal ? point.X - this.track.Left : this.track.Bottom - point.Y) / this.Length;
		}

		public void FillSceneGraph(SceneGraph scene)
		{
			double scroll = this.appearance.Scroll, scale = this.appearance.Scale;
			scene.Add(this.Part(0, 1, Color.Gainsboro));
			scene.Add(this.Part(scroll, scale, Color.DarkGray));
			scene.Add(this.Part(scroll, this.Grip, Color.DimGray));
			scene.Add(this.Part(scroll + scale - this.Grip, this.Grip, Color.DimGray));
		}

		/// <summary>A box over the share of the track from start, share long.</summary>
		private Box Part(double start, double share, Color color)
		{
			int from = (int)Math.Round(start * this.Length), to = (int)Math.Round((start + share) * this.Length);
			Box box = new Box(this.horizontal ? new Rectangle(this.track.Left + from, this.track.Top, to - from, this.track.Height)
				: new Rectangle(this.track.Left, this.track.Bottom - to, this.track.Width, to - from));
			box.PE = new PaintElement(color);
			return box;
		}

		/// <summary>Starts a drag when the point is on the thumb or one of its grips; true if it is.</summary>
		public bool StartDrag(Point point)
		{
			double at = this.Along(point);
			this.dragFrom = at;
			this.dragScroll = this.appearance.Scroll;
			this.dragScale = this.appearance.Scale;
			this.dragPart = !this.track.Contains(point) || at < this.dragScroll || at > this.dragScroll + this.dragScale ? 0
				: at < this.dragScroll + this.Grip ? 2 : at > this.dragScroll + this.dragScale - this.Grip ? 3 : 1;
			return this.dragPart != 0;
		}

		/// <summary>Moves the dragged part by the mouse's move since StartDrag, within the track and keeping room for both grips; true when the axis changed.</summary>
		public bool DragTo(Point point)
		{
			double move = this.Along(point) - this.dragFrom, scroll = this.appearance.Scroll, scale = this.appearance.Scale;
			double end = Math.Min(1, this.dragScroll + this.dragScale), least = Math.Min(this.dragScale, 2d * this.appearance.Height / this.Length);
			if (this.dragPart == 1)
				this.appearance.Scroll = Math.Max(0, Math.Min(1 - this.dragScale, this.dragScroll + move));
			else if (this.dragPart == 2)
			{
				this.appearance.Scroll = Math.Max(0, Math.Min(end - least, this.dragScroll + move));
				this.appearance.Scale = end - this.appearance.Scroll;
			}
			else if (this.dragPart == 3)
				this.appearance.Scale = Math.Max(least, Math.Min(1 - this.dragScroll, this.dragScale + move));
			return this.appearance.Scroll != scroll || this.appearance.Scale != scale;
		}
	}
}
