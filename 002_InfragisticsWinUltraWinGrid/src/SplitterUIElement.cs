using System;
using System.Collections;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A scroll region splitter: the bar after a region, dragged to size it and the next or to an edge to remove one, or the box on its scroll bar, dragged to split it.</summary>
	public class SplitterUIElement : UIElement
	{
		private readonly ScrollRegionBase region;
		private readonly bool box;

		internal SplitterUIElement(UIElement parent, ScrollRegionBase region, bool box) : base(parent)
		{
			this.region = region;
			this.box = box;
			this.PrimaryContext = region;
		}

		/// <summary>Puts the region's splitter, the one of the old elements or a new one, into the parent at rect.</summary>
		internal static void Add(UIElement parent, ArrayList oldElements, ScrollRegionBase region, bool box, Rectangle rect)
		{
			SplitterUIElement element = oldElements.OfType<SplitterUIElement>().FirstOrDefault(old => old.region == region && old.box == box) ?? new SplitterUIElement(parent, region, box);
			element.Rect = rect;
			parent.ChildElements.Add(element);
		}

		/// <summary>True for a row region's splitter, dragged up and down.</summary>
		private bool Vertical
		{
			get { return this.region is RowScrollRegion; }
		}

		public override UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.Raised; }
		}

		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (0 != (requestedProps & AppearancePropFlags.BackColor))
			{
				appearance.BackColor = SystemColors.Control;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			base.InitAppearance(ref appearance, ref requestedProps);
		}

		public override bool Adjustable
		{
			get { return true; }
		}

		public override Cursor GetAdjustableCursor(Point point)
		{
			return this.Rect.Contains(point) ? (this.Vertical ? Cursors.HSplit : Cursors.VSplit) : null;
		}

		/// <summary>The box moves within its region, the bar within its region and the next, a bar across the data area showing where it goes.</summary>
		public override void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
		{
			Rectangle rect = this.Rect;
			Rectangle area = this.Parent.Rect;
			ScrollRegionBase last = this.box ? this.region : this.region.Next;
			int end = last.Origin + last.Extent;
			range = new UIElementAdjustmentRangeParams();

			if (this.Vertical)
			{
				range.maxDeltaUp = this.region.Origin - rect.Y;
				range.maxDeltaDown = end - rect.Bottom;
				range.upDownAdjustmentBar = new Rectangle(area.X, rect.Y, area.Width, rect.Height);
			}
			else
			{
				range.maxDeltaLeft = this.region.Origin - rect.X;
				range.maxDeltaRight = end - rect.Right;
				range.leftRightAdjustmentBar = new Rectangle(rect.X, area.Y, rect.Width, area.Height);
			}
		}

		/// <summary>A dragged box splits its region where it is dropped; a dragged bar sizes or removes regions.</summary>
		public override void ApplyAdjustment(Point delta)
		{
			int distance = this.Vertical ? delta.Y : delta.X;

			if (!this.box)
				this.region.MoveSplitterBar(distance);
			else if (this.Vertical)
				((RowScrollRegion)this.region).Split(distance);
			else
				((ColScrollRegion)this.region).Split(distance);
		}
	}
}
