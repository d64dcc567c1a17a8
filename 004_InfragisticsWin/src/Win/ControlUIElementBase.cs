using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win
{
	/// <summary>
	/// The root element of a control: the control's OnPaint calls Draw, and its mouse handlers call the Process methods.
	/// </summary>
	public class ControlUIElementBase : UIElement
	{
		#region Members

		private Control control;
		private IUIElementDrawFilter drawFilter;
		private IUIElementCreationFilter creationFilter;
		private UIElement captureElement;
		private UIElement mouseElement;
		private Cursor savedCursor;
		private bool showingAdjustableCursor;

		private UIElement adjustElement;
		private Point adjustStart;
		private Point adjustDelta;
		private UIElementAdjustmentRangeParams adjustRange;

		private UIElement panElement;
		private Point panStart;
		private Point panLocation;
		private Timer panTimer;

		#endregion //Members

		#region Constructor

		public ControlUIElementBase(Control control)
			: base(null)
		{
			this.control = control;
		}

		#endregion //Constructor

		#region Properties

		internal Control OwnerControl
		{
			get { return this.control; }
		}

		/// <summary>
		/// Takes part in the drawing of every element of the control.
		/// </summary>
		public IUIElementDrawFilter DrawFilter
		{
			get { return this.drawFilter; }
			set
			{
				this.drawFilter = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Takes part in the positioning of every element's children.
		/// </summary>
		public IUIElementCreationFilter CreationFilter
		{
			get { return this.creationFilter; }
			set
			{
				this.creationFilter = value;
				DirtyAll(this);
			}
		}

		internal UIElement CaptureElement
		{
			get { return this.captureElement; }
		}

		/// <summary>The element the mouse was last over, or null once it has left the control.</summary>
		internal UIElement MouseElement
		{
			get { return this.mouseElement; }
		}

		#endregion //Properties

		#region Drawing

		/// <summary>
		/// Draws the elements that meet invalidRect (client coordinates), and the bar of a drag under way.
		/// </summary>
		public void Draw(Graphics graphics, Rectangle invalidRect)
		{
			GraphicsState state = graphics.Save();

			try
			{
				graphics.SetClip(invalidRect, CombineMode.Intersect);
				this.DrawElement(graphics, invalidRect, this);

				if (this.adjustElement != null)
				{
					using (HatchBrush brush = new HatchBrush(HatchStyle.Percent50, SystemColors.ControlDarkDark, Color.Transparent))
					{
						foreach (Rectangle bar in this.GetAdjustmentBars())
							graphics.FillRectangle(brush, bar);
					}
				}
			}
			finally
			{
				graphics.Restore(state);
			}
		}

		/// <summary>
		/// The appearance of the control itself: its back and fore colours.
		/// </summary>
		protected override void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.control == null)
				return;

			if (0 != (requestedProps & AppearancePropFlags.BackColor) && !appearance.HasPropertyBeenSet(AppearancePropFlags.BackColor))
			{
				appearance.BackColor = this.control.BackColor;
				requestedProps &= ~AppearancePropFlags.BackColor;
			}

			if (0 != (requestedProps & AppearancePropFlags.ForeColor) && !appearance.HasPropertyBeenSet(AppearancePropFlags.ForeColor))
			{
				appearance.ForeColor = this.control.ForeColor;
				requestedProps &= ~AppearancePropFlags.ForeColor;
			}
		}

		private static void DirtyAll(UIElement element)
		{
			element.DirtyChildElements();

			if (element.HasChildElements)
			{
				foreach (UIElement child in element.ChildElements)
					DirtyAll(child);
			}
		}

		#endregion //Drawing

		#region UI Automation

		/// <summary>
		/// The control element is the root of the control's UI Automation tree.
		/// </summary>
		public override bool IsUiaElement
		{
			get { return true; }
		}

		protected override IRawElementProviderFragment CreateUIAutomationProvider()
		{
			return new FragmentRootUIAProviderStub(this).Provider;
		}

		#endregion //UI Automation

		#region Mouse

		/// <summary>
		/// Sends the mouse to element until the buttons are released; null releases it.
		/// </summary>
		public void CaptureMouseForElement(UIElement element)
		{
			this.captureElement = element;

			if (this.control != null)
				this.control.Capture = element != null;
		}

		internal void StartAdjustment(UIElement element, Point point)
		{
			this.adjustElement = element;
			this.adjustStart = point;
			this.adjustDelta = Point.Empty;
			element.GetAdjustmentRange(point, out this.adjustRange);
			this.InvalidateAdjustmentBars();
		}

		/// <summary>
		/// The bars of the drag under way, moved by the drag, along the axes it may move on.
		/// </summary>
		private List<Rectangle> GetAdjustmentBars()
		{
			List<Rectangle> bars = new List<Rectangle>();

			if (this.adjustRange.maxDeltaUp != 0 || this.adjustRange.maxDeltaDown != 0)
			{
				Rectangle bar = this.adjustRange.upDownAdjustmentBar;
				bar.Offset(0, this.adjustDelta.Y);
				bars.Add(bar);
			}

			if (this.adjustRange.maxDeltaLeft != 0 || this.adjustRange.maxDeltaRight != 0)
			{
				Rectangle bar = this.adjustRange.leftRightAdjustmentBar;
				bar.Offset(this.adjustDelta.X, 0);
				bars.Add(bar);
			}

			return bars;
		}

		private void InvalidateAdjustmentBars()
		{
			if (this.control == null)
				return;

			foreach (Rectangle bar in this.GetAdjustmentBars())
				this.control.Invalidate(bar);
		}

		public void ProcessMouseDown(MouseEventArgs e)
		{
			if (this.panElement != null)
			{
				this.EndPanning();
				return;
			}

			UIElement element = this.ElementFromPoint(e.Location);

			if (element == null)
				return;

			if (e.Button == MouseButtons.Middle)
			{
				this.StartPanning(element, e.Location);
				return;
			}

			UIElement capture = null;
			element.DispatchMouseDown(e, ref capture);

			if (capture != null)
				this.CaptureMouseForElement(capture);
		}

		public void ProcessMouseMove(MouseEventArgs e)
		{
			if (this.panElement != null)
			{
				this.panLocation = e.Location;
				return;
			}

			if (this.adjustElement != null)
			{
				int x = Math.Max(this.adjustRange.maxDeltaLeft, Math.Min(this.adjustRange.maxDeltaRight, e.X - this.adjustStart.X));
				int y = Math.Max(this.adjustRange.maxDeltaUp, Math.Min(this.adjustRange.maxDeltaDown, e.Y - this.adjustStart.Y));

				if (x != this.adjustDelta.X || y != this.adjustDelta.Y)
				{
					this.InvalidateAdjustmentBars();
					this.adjustDelta = new Point(x, y);
					this.InvalidateAdjustmentBars();
				}

				return;
			}

			if (this.captureElement != null)
			{
				this.captureElement.DispatchMouseMove(e);
				return;
			}

			UIElement element = this.ElementFromPoint(e.Location);
			this.SetMouseElement(element);
			this.ShowAdjustableCursor(element, e.Location);

			if (element != null)
				element.DispatchMouseMove(e);
		}

		public void ProcessMouseUp(MouseEventArgs e)
		{
			if (this.panElement != null)
			{
				if (e.Button == MouseButtons.Middle && this.panLocation != this.panStart)
					this.EndPanning();

				return;
			}

			UIElement adjusted = this.adjustElement;
			UIElement captured = this.captureElement;

			this.CaptureMouseForElement(null);

			if (adjusted != null)
			{
				this.InvalidateAdjustmentBars();
				this.adjustElement = null;

				if (this.adjustDelta != Point.Empty && !adjusted.Disposed)
					adjusted.ApplyAdjustment(this.adjustDelta);

				return;
			}

			if (captured != null && !captured.Disposed)
				captured.DispatchMouseUp(e, false);
			else
			{
				UIElement element = this.ElementFromPoint(e.Location);

				if (element != null)
					element.DispatchMouseUp(e, true);
			}
		}

		public void ProcessDoubleClick(MouseEventArgs e)
		{
			UIElement element = this.ElementFromPoint(e.Location);

			if (element != null)
				element.DispatchDoubleClick(e.Location);
		}

		/// <summary>
		/// Call when the mouse leaves the control.
		/// </summary>
		public void ProcessMouseLeave()
		{
			if (this.captureElement == null && this.panElement == null)
			{
				this.SetMouseElement(null);
				this.ShowAdjustableCursor(null, Point.Empty);
			}
		}

		/// <summary>
		/// Tells the elements the mouse has left that it has, and those it has entered that it has, outer ones first.
		/// </summary>
		private void SetMouseElement(UIElement element)
		{
			if (element == this.mouseElement)
				return;

			List<UIElement> left = Chain(this.mouseElement);
			List<UIElement> entered = Chain(element);

			this.mouseElement = element;

			foreach (UIElement old in left)
			{
				if (!entered.Contains(old) && !old.Disposed)
					old.DispatchMouseEnterLeave(false);
			}

			for (int i = entered.Count - 1; i >= 0; i--)
			{
				if (!left.Contains(entered[i]))
					entered[i].DispatchMouseEnterLeave(true);
			}
		}

		private static List<UIElement> Chain(UIElement element)
		{
			List<UIElement> chain = new List<UIElement>();

			for (; element != null; element = element.Parent)
				chain.Add(element);

			return chain;
		}

		/// <summary>
		/// Shows the sizing cursor while the mouse is on an adjustable edge, and puts the control's own back after.
		/// </summary>
		private void ShowAdjustableCursor(UIElement element, Point point)
		{
			if (this.control == null)
				return;

			Cursor cursor = null;

			for (; element != null && cursor == null; element = element.Parent)
				cursor = element.GetAdjustableCursor(point);

			if (cursor != null)
			{
				if (!this.showingAdjustableCursor)
					this.savedCursor = this.control.Cursor;

				this.showingAdjustableCursor = true;
				this.control.Cursor = cursor;
			}
			else if (this.showingAdjustableCursor)
			{
				this.showingAdjustableCursor = false;
				this.control.Cursor = this.savedCursor;
			}
		}

		/// <summary>
		/// A middle press over an element that pans starts panning: until the next press, or the release after a move, the element is panned by the mouse's distance from here.
		/// </summary>
		private void StartPanning(UIElement element, Point point)
		{
			this.panElement = element.GetPanningElement();

			if (this.panElement == null)
				return;

			this.panStart = this.panLocation = point;
			this.CaptureMouseForElement(this.panElement);

			this.panTimer = new Timer();
			this.panTimer.Interval = 100;
			this.panTimer.Tick += this.OnPanTimerTick;
			this.panTimer.Start();
		}

		private void OnPanTimerTick(object sender, EventArgs e)
		{
			const int deadZone = 5;

			UIElement element = this.panElement;
			int dx = this.panLocation.X - this.panStart.X;
			int dy = this.panLocation.Y - this.panStart.Y;

			if (element == null || element.Disposed)
				this.EndPanning();
			else
				element.DispatchPan(new Size(Math.Abs(dx) > deadZone ? dx : 0, Math.Abs(dy) > deadZone ? dy : 0));
		}

		private void EndPanning()
		{
			if (this.panElement == null)
				return;

			this.panTimer.Dispose();
			this.panTimer = null;
			this.panElement = null;
			this.CaptureMouseForElement(null);
		}

		#endregion //Mouse
	}
}
