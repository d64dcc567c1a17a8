using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Automation.Provider;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.UIAutomation;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win
{
	/// <summary>
	/// A rectangle of a control's display: it keeps its child elements, draws itself in phases and takes the mouse.
	/// </summary>
	public abstract class UIElement : IDisposable
	{
		#region Members

		private UIElement parent;
		private object primaryContext;
		private bool enabled = true;
		private bool disposed;
		private bool childElementsDirty = true;
		private IRawElementProviderFragment uiaProvider;

		/// <summary>The child elements; null until ChildElements is read.</summary>
		protected UIElementsCollection childElementsCollection;

		/// <summary>The element's rectangle, in the control's client coordinates.</summary>
		protected Rectangle rectValue;

		private delegate void PhaseDrawer(ref UIElementDrawParams drawParams);

		#endregion //Members

		#region Constructor

		protected UIElement(UIElement parent)
		{
			this.parent = parent;
		}

		#endregion //Constructor

		#region Tree

		public UIElement Parent
		{
			get { return this.parent; }
		}

		/// <summary>
		/// The element of the control at the root of this element's tree, or null.
		/// </summary>
		public ControlUIElementBase ControlElement
		{
			get
			{
				UIElement element = this;

				while (element.parent != null)
					element = element.parent;

				return element as ControlUIElementBase;
			}
		}

		public Control Control
		{
			get
			{
				ControlUIElementBase controlElement = this.ControlElement;
				return controlElement == null ? null : controlElement.OwnerControl;
			}
		}

		public UIElementsCollection ChildElements
		{
			get
			{
				if (this.childElementsCollection == null)
					this.childElementsCollection = new UIElementsCollection(4);

				return this.childElementsCollection;
			}
		}

		public bool HasChildElements
		{
			get { return this.childElementsCollection != null && this.childElementsCollection.Count > 0; }
		}

		/// <summary>
		/// The first element in elements of the type given (or derived from it) whose primary context is context, if one is given; removed from elements when remove is true.
		/// </summary>
		public static UIElement ExtractExistingElement(System.Collections.ArrayList elements, Type type, bool remove, object context)
		{
			if (elements == null)
				return null;

			for (int i = 0; i < elements.Count; i++)
			{
				UIElement element = elements[i] as UIElement;

				if (element != null && type.IsInstanceOfType(element) && (context == null || element.primaryContext == context))
				{
					if (remove)
						elements.RemoveAt(i);

					return element;
				}
			}

			return null;
		}

		public static UIElement ExtractExistingElement(System.Collections.ArrayList elements, Type type, bool remove)
		{
			return ExtractExistingElement(elements, type, remove, null);
		}

		/// <summary>
		/// This element or its nearest ancestor of the type given.
		/// </summary>
		public UIElement GetAncestor(Type type)
		{
			for (UIElement element = this; element != null; element = element.parent)
			{
				if (type.IsInstanceOfType(element))
					return element;
			}

			return null;
		}

		public UIElement GetDescendant(Type type)
		{
			return this.FindDescendant(type, null);
		}

		/// <summary>
		/// The first descendant of the type given that has context among its contexts.
		/// </summary>
		public UIElement GetDescendant(Type type, object context)
		{
			return this.FindDescendant(type, context == null ? null : new object[] { context });
		}

		private UIElement FindDescendant(Type type, object[] contexts)
		{
			if (this.childElementsCollection == null)
				return null;

			foreach (UIElement child in this.childElementsCollection)
			{
				if (type.IsInstanceOfType(child) && child.HasContexts(contexts))
					return child;

				if (child.ContinueDescendantSearch(type, contexts))
				{
					UIElement found = child.FindDescendant(type, contexts);

					if (found != null)
						return found;
				}
			}

			return null;
		}

		private bool HasContexts(object[] contexts)
		{
			if (contexts != null)
			{
				foreach (object context in contexts)
				{
					if (context != null && this.GetContext(context.GetType(), true) != context)
						return false;
				}
			}

			return true;
		}

		/// <summary>
		/// False keeps a descendant search out of this element's children.
		/// </summary>
		protected virtual bool ContinueDescendantSearch(Type type, object[] contexts)
		{
			return true;
		}

		/// <summary>
		/// Marks the child elements to be positioned again, and repaints the element.
		/// </summary>
		public void DirtyChildElements()
		{
			this.childElementsDirty = true;
			this.Invalidate();
		}

		/// <summary>
		/// Positions the child elements if they are out of date, and with recursive their descendants too.
		/// </summary>
		public void VerifyChildElements(bool recursive)
		{
			this.VerifyChildElements(this.ControlElement, recursive);
		}

		/// <summary>
		/// Positions the child elements if they are out of date, between the calls of the control's creation filter.
		/// </summary>
		protected virtual void VerifyChildElements(ControlUIElementBase controlElement, bool recursive)
		{
			if (this.childElementsDirty && !this.disposed)
			{
				this.childElementsDirty = false;

				IUIElementCreationFilter filter = controlElement == null ? null : controlElement.CreationFilter;

				if (filter == null || !filter.BeforeCreateChildElements(this))
					this.PositionChildElements();

				if (filter != null)
					filter.AfterCreateChildElements(this);
			}

			UIElementsCollection children = this.childElementsCollection;

			if (recursive && children != null)
			{
				for (int i = 0; i < children.Count; i++)
					children[i].VerifyChildElements(controlElement, true);
			}
		}

		/// <summary>
		/// Creates, reuses and places the child elements.
		/// </summary>
		protected virtual void PositionChildElements()
		{
		}

		#endregion //Tree

		#region Context

		/// <summary>
		/// The object this element shows, such as a row.
		/// </summary>
		public object PrimaryContext
		{
			get { return this.primaryContext; }
			set { this.primaryContext = value; }
		}

		/// <summary>
		/// The context of the type given, here or in the ancestors.
		/// </summary>
		public object GetContext(Type type)
		{
			return this.GetContext(type, true);
		}

		/// <summary>
		/// The primary context if it is of the type given, else with checkParentElementContexts the parent's context of that type.
		/// </summary>
		public virtual object GetContext(Type type, bool checkParentElementContexts)
		{
			if (type.IsInstanceOfType(this.primaryContext))
				return this.primaryContext;

			if (checkParentElementContexts && this.parent != null)
				return this.parent.GetContext(type, true);

			return null;
		}

		#endregion //Context

		#region Rectangles

		/// <summary>
		/// The element's rectangle; a new size or place marks the child elements to be positioned again.
		/// </summary>
		public Rectangle Rect
		{
			get { return this.rectValue; }
			set
			{
				if (value != this.rectValue)
				{
					this.rectValue = value;
					this.childElementsDirty = true;
				}
			}
		}

		/// <summary>
		/// Rect less the borders.
		/// </summary>
		public Rectangle RectInsideBorders
		{
			get
			{
				Rectangle rect = this.rectValue;
				int thickness = DrawUtility.GetBorderThickness(this.BorderStyle);

				if (thickness > 0)
				{
					Border3DSide sides = this.BorderSides;

					if (0 != (sides & Border3DSide.Left))
					{
						rect.X += thickness;
						rect.Width -= thickness;
					}

					if (0 != (sides & Border3DSide.Top))
					{
						rect.Y += thickness;
						rect.Height -= thickness;
					}

					if (0 != (sides & Border3DSide.Right))
						rect.Width -= thickness;

					if (0 != (sides & Border3DSide.Bottom))
						rect.Height -= thickness;

					rect.Width = Math.Max(0, rect.Width);
					rect.Height = Math.Max(0, rect.Height);
				}

				return rect;
			}
		}

		/// <summary>
		/// Rect cut to the insides of the ancestors that clip their children.
		/// </summary>
		public Rectangle ClipRect
		{
			get
			{
				Rectangle rect = this.rectValue;

				for (UIElement ancestor = this.parent; ancestor != null; ancestor = ancestor.parent)
				{
					if (ancestor.ClipChildren)
						rect.Intersect(ancestor.RectInsideBorders);
				}

				return rect;
			}
		}

		/// <summary>
		/// rect cut to the part of this element that is not clipped away.
		/// </summary>
		public Rectangle AdjustRectForClipping(Rectangle rect)
		{
			return Rectangle.Intersect(rect, this.ClipRect);
		}

		/// <summary>
		/// True where the control lays itself out right to left: elements are then drawn and hit mirrored.
		/// </summary>
		public bool RightToLeftResolved
		{
			get
			{
				Control control = this.Control;
				return control != null && control.RightToLeft == RightToLeft.Yes;
			}
		}

		/// <summary>
		/// Turns rect from element coordinates into client coordinates, mirrored in the control element when right to left.
		/// </summary>
		public Rectangle AdjustRectForRightToLeft(Rectangle rect)
		{
			if (this.RightToLeftResolved)
				UIElementDrawParams.MirrorRect(this.ControlElement.rectValue, ref rect, false);

			return rect;
		}

		/// <summary>
		/// The sides that have a border.
		/// </summary>
		public virtual Border3DSide BorderSides
		{
			get { return Border3DSide.All; }
		}

		public virtual UIElementBorderStyle BorderStyle
		{
			get { return UIElementBorderStyle.None; }
		}

		/// <summary>
		/// True clips the children's drawing and hit testing to RectInsideBorders.
		/// </summary>
		protected virtual bool ClipChildren
		{
			get { return false; }
		}

		/// <summary>
		/// True clips this element's drawing to Region.
		/// </summary>
		protected virtual bool ClipSelf
		{
			get { return false; }
		}

		/// <summary>
		/// The area this element draws in when ClipSelf is true.
		/// </summary>
		public virtual Region Region
		{
			get { return new Region(this.rectValue); }
		}

		/// <summary>
		/// The part of invalidRect that this element covers, its rectangle being moved by rightToLeftOffset and scaled by zoomFactor.
		/// </summary>
		protected virtual Rectangle IntersectInvalidRect(Rectangle invalidRect, int rightToLeftOffset, float zoomFactor)
		{
			Rectangle rect = this.rectValue;
			rect.Offset(rightToLeftOffset, 0);

			return Rectangle.Intersect(Utilities.GetRectangleForZoomFactor(rect, zoomFactor, false), invalidRect);
		}

		/// <summary>
		/// Moves the element, and with recursive its descendants, without positioning anything again.
		/// </summary>
		public virtual void Offset(int deltaX, int deltaY, bool recursive)
		{
			this.rectValue.Offset(deltaX, deltaY);

			if (recursive && this.childElementsCollection != null)
			{
				foreach (UIElement child in this.childElementsCollection)
					child.Offset(deltaX, deltaY, true);
			}
		}

		/// <summary>
		/// True if point, in client coordinates, is on this element, within its clip rectangle unless ignoreClipping.
		/// </summary>
		public virtual bool Contains(Point point, bool ignoreClipping)
		{
			return this.AdjustRectForRightToLeft(ignoreClipping ? this.rectValue : this.ClipRect).Contains(point);
		}

		/// <summary>
		/// The deepest element at point, in client coordinates: the last child drawn wins.
		/// </summary>
		public UIElement ElementFromPoint(Point point)
		{
			if (this.disposed || !this.Contains(point, false))
				return null;

			if (this.childElementsDirty)
				this.VerifyChildElements(this.ControlElement, false);

			UIElementsCollection children = this.childElementsCollection;

			if (children != null)
			{
				for (int i = children.Count - 1; i >= 0; i--)
				{
					UIElement hit = children[i].ElementFromPoint(point);

					if (hit != null)
						return hit;
				}
			}

			return this;
		}

		#endregion //Rectangles

		#region State

		/// <summary>
		/// False if this element, an ancestor or the control is disabled.
		/// </summary>
		public bool Enabled
		{
			get
			{
				if (!this.enabled)
					return false;

				if (this.parent != null)
					return this.parent.Enabled;

				Control control = this.Control;
				return control == null || control.Enabled;
			}
			set
			{
				if (value != this.enabled)
				{
					this.enabled = value;
					this.Invalidate();
				}
			}
		}

		/// <summary>
		/// True while this element has the mouse captured.
		/// </summary>
		public bool HasCapture
		{
			get
			{
				ControlUIElementBase controlElement = this.ControlElement;
				return controlElement != null && controlElement.CaptureElement == this;
			}
		}

		/// <summary>
		/// The item a selection strategy selects through this element, if any.
		/// </summary>
		public virtual ISelectableItem SelectableItem
		{
			get { return null; }
		}

		/// <summary>
		/// The role this element plays in the control's look.
		/// </summary>
		public virtual AppStyling.UIRole UIRole
		{
			get { return null; }
		}

		public bool Disposed
		{
			get { return this.disposed; }
		}

		/// <summary>
		/// Repaints the element.
		/// </summary>
		public void Invalidate()
		{
			Control control = this.Control;
			Rectangle rect = this.AdjustRectForRightToLeft(this.ClipRect);

			if (control != null && !this.disposed && rect.Width > 0 && rect.Height > 0)
				control.Invalidate(rect);
		}

		/// <summary>
		/// Disposes the element and its child elements.
		/// </summary>
		public void Dispose()
		{
			if (this.disposed)
				return;

			this.disposed = true;
			this.OnDispose();

			if (this.childElementsCollection != null)
				this.childElementsCollection.DisposeElements();
		}

		protected virtual void OnDispose()
		{
		}

		#endregion //State

		#region Accessibility

		/// <summary>
		/// The accessible object of this element, or null where the element has none of its own.
		/// </summary>
		public virtual AccessibleObject AccessibilityInstance
		{
			get { return null; }
		}

		/// <summary>
		/// The accessible object of this element or of its nearest ancestor that has one, else the control's.
		/// </summary>
		public AccessibleObject AccessibilityInstanceResolved
		{
			get
			{
				for (UIElement element = this; element != null; element = element.parent)
				{
					AccessibleObject accessible = element.AccessibilityInstance;

					if (accessible != null)
						return accessible;
				}

				Control control = this.Control;
				return control == null ? null : control.AccessibilityObject;
			}
		}

		/// <summary>
		/// True if the element stands as an element of its own in the UI Automation tree.
		/// </summary>
		public virtual bool IsUiaElement
		{
			get { return false; }
		}

		/// <summary>
		/// The element's UI Automation provider, created on first use.
		/// </summary>
		public virtual IRawElementProviderFragment UIAutomationProvider
		{
			get
			{
				if (this.uiaProvider == null)
					this.uiaProvider = this.CreateUIAutomationProvider();

				return this.uiaProvider;
			}
		}

		protected virtual IRawElementProviderFragment CreateUIAutomationProvider()
		{
			return new UIElementUIAProviderStub(this).Provider;
		}

		/// <summary>Tells the UI Automation clients of an event on this element; only an element whose provider was handed out can have any.</summary>
		protected void RaiseUIAutomationEvent(AutomationEventIds eventId)
		{
			if (this.uiaProvider != null)
				AutomationInteropProvider.RaiseAutomationEvent((int)eventId, this.uiaProvider);
		}

		/// <summary>Tells the UI Automation clients that a property of this element changed.</summary>
		protected void RaiseUIAutomationPropertyChangedEvent(AutomationPropertyIds propertyId, object oldValue, object newValue)
		{
			if (this.uiaProvider != null)
				AutomationInteropProvider.RaiseAutomationPropertyChangedEvent(this.uiaProvider, (int)propertyId, oldValue, newValue);
		}

		#endregion //Accessibility

		#region Appearance

		/// <summary>
		/// Fills the properties still requested in flags, taking each out as it is set; by default the parent's appearance is used.
		/// </summary>
		protected virtual void InitAppearance(ref AppearanceData appearance, ref AppearancePropFlags requestedProps)
		{
			if (this.parent != null)
				this.parent.InitAppearance(ref appearance, ref requestedProps);
		}

		#endregion //Appearance

		#region Drawing

		/// <summary>
		/// Draws this element and its children where they meet invalidRect.
		/// </summary>
		internal void DrawElement(Graphics graphics, Rectangle invalidRect, ControlUIElementBase controlElement)
		{
			if (this.disposed)
				return;

			this.VerifyChildElements(controlElement, false);

			Rectangle drawRect = this.AdjustRectForRightToLeft(this.rectValue);
			Rectangle visible = this.IntersectInvalidRect(invalidRect, drawRect.X - this.rectValue.X, 1f);

			if (visible.Width <= 0 || visible.Height <= 0)
				return;

			UIElementDrawParams drawParams = new UIElementDrawParams(this, graphics, invalidRect);
			AppearancePropFlags flags = AppearancePropFlags.AllRender;
			this.InitAppearance(ref drawParams.AppearanceData, ref flags);

			IUIElementDrawFilter filter = controlElement.DrawFilter;
			DrawPhase phases = filter == null ? DrawPhase.None : filter.GetPhasesToFilter(ref drawParams);

			if (0 != (phases & DrawPhase.BeforeDrawElement) && filter.DrawElement(DrawPhase.BeforeDrawElement, ref drawParams))
				return;

			GraphicsState state = graphics.Save();

			try
			{
				if (this.ClipSelf)
				{
					using (Region region = this.Region)
					{
						if (this.RightToLeftResolved)
						{
							Rectangle container = controlElement.rectValue;

							using (Matrix mirror = new Matrix(-1, 0, 0, 1, container.Left + container.Right, 0))
								region.Transform(mirror);
						}

						graphics.SetClip(region, CombineMode.Intersect);
					}
				}

				if (!this.DrawTheme(ref drawParams))
				{
					this.DrawStep(DrawPhase.BeforeDrawBackColor, this.DrawBackColor, filter, phases, ref drawParams);
					this.DrawStep(DrawPhase.BeforeDrawImageBackground, this.DrawImageBackground, filter, phases, ref drawParams);
					this.DrawStep(DrawPhase.BeforeDrawBorders, this.DrawBorders, filter, phases, ref drawParams);
					this.DrawStep(DrawPhase.BeforeDrawImage, this.DrawImage, filter, phases, ref drawParams);
					this.DrawStep(DrawPhase.BeforeDrawForeground, this.DrawForeground, filter, phases, ref drawParams);
				}

				this.DrawStep(DrawPhase.BeforeDrawChildElements, this.DrawChildElements, filter, phases, ref drawParams);
			}
			finally
			{
				graphics.Restore(state);
			}

			this.OnAfterDraw(ref drawParams);

			if (0 != (phases & DrawPhase.AfterDrawElement))
				filter.DrawElement(DrawPhase.AfterDrawElement, ref drawParams);
		}

		/// <summary>
		/// Runs one phase: the filter before it (which may skip the drawer), the drawer, the filter after it.
		/// </summary>
		private void DrawStep(DrawPhase before, PhaseDrawer drawer, IUIElementDrawFilter filter, DrawPhase phases, ref UIElementDrawParams drawParams)
		{
			if (0 == (phases & before) || !filter.DrawElement(before, ref drawParams))
				drawer(ref drawParams);

			DrawPhase after = (DrawPhase)((int)before << 1);

			if (0 != (phases & after))
				filter.DrawElement(after, ref drawParams);
		}

		private void DrawChildElements(ref UIElementDrawParams drawParams)
		{
			UIElementsCollection children = this.childElementsCollection;

			if (children == null || children.Count == 0)
				return;

			Graphics graphics = drawParams.Graphics;
			GraphicsState state = graphics.Save();

			try
			{
				if (this.ClipChildren)
					graphics.SetClip(this.AdjustRectForRightToLeft(this.RectInsideBorders), CombineMode.Intersect);

				ControlUIElementBase controlElement = this.ControlElement;

				for (int i = 0; i < children.Count; i++)
					children[i].DrawElement(graphics, drawParams.InvalidRect, controlElement);
			}
			finally
			{
				graphics.Restore(state);
			}
		}

		/// <summary>
		/// Draws the whole element in the system's theme; true means it did, and the other phases are skipped.
		/// </summary>
		protected virtual bool DrawTheme(ref UIElementDrawParams drawParams)
		{
			return false;
		}

		/// <summary>
		/// Fills the element with the back colour, fading to BackColor2 when that is set.
		/// </summary>
		protected virtual void DrawBackColor(ref UIElementDrawParams drawParams)
		{
			Color backColor = drawParams.AppearanceData.BackColor;
			Color backColor2 = drawParams.AppearanceData.BackColor2;
			Rectangle rect = this.rectValue;
			drawParams.AdjustForDrawing(ref rect);

			if (backColor.IsEmpty || backColor.A == 0 || rect.Width <= 0 || rect.Height <= 0)
				return;

			using (Brush brush = backColor2.IsEmpty ? (Brush)new SolidBrush(backColor) : new LinearGradientBrush(rect, backColor, backColor2, LinearGradientMode.Vertical))
				drawParams.Graphics.FillRectangle(brush, rect);
		}

		/// <summary>
		/// Stretches the appearance's background image over the element.
		/// </summary>
		protected virtual void DrawImageBackground(ref UIElementDrawParams drawParams)
		{
			Image image = drawParams.AppearanceData.ImageBackground;
			Rectangle rect = this.rectValue;
			drawParams.AdjustForDrawing(ref rect);

			if (image != null)
				drawParams.Graphics.DrawImage(image, rect);
		}

		/// <summary>
		/// Draws the border in BorderStyle on BorderSides.
		/// </summary>
		protected virtual void DrawBorders(ref UIElementDrawParams drawParams)
		{
			Rectangle rect = this.rectValue;
			drawParams.AdjustForDrawing(ref rect);
			drawParams.DrawBorders(this.BorderStyle, this.BorderSides, rect);
		}

		/// <summary>
		/// Draws the element's image; elements that show one override it.
		/// </summary>
		protected virtual void DrawImage(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Draws the element's content, such as text; elements that have some override it.
		/// </summary>
		protected virtual void DrawForeground(ref UIElementDrawParams drawParams)
		{
		}

		/// <summary>
		/// Called after the element and its children are drawn.
		/// </summary>
		protected virtual void OnAfterDraw(ref UIElementDrawParams drawParams)
		{
		}

		#endregion //Drawing

		#region Mouse

		/// <summary>
		/// True if the element can be resized by dragging: see GetAdjustableCursor, GetAdjustmentRange and ApplyAdjustment.
		/// </summary>
		public virtual bool Adjustable
		{
			get { return false; }
		}

		/// <summary>
		/// The sizing cursor where point (client coordinates) is on an adjustable edge, by default the right or bottom one, else null.
		/// </summary>
		public virtual Cursor GetAdjustableCursor(Point point)
		{
			if (!this.Adjustable)
				return null;

			Rectangle rect = this.AdjustRectForRightToLeft(this.rectValue);

			if (Math.Abs(point.X - (rect.Right - 1)) <= 2)
				return Cursors.SizeWE;

			if (Math.Abs(point.Y - (rect.Bottom - 1)) <= 2)
				return Cursors.SizeNS;

			return null;
		}

		/// <summary>
		/// How far the element may be dragged from point; by default not at all, with bars along its bottom and right edges.
		/// </summary>
		public virtual void GetAdjustmentRange(Point point, out UIElementAdjustmentRangeParams range)
		{
			Rectangle rect = this.AdjustRectForRightToLeft(this.rectValue);

			range = new UIElementAdjustmentRangeParams();
			range.upDownAdjustmentBar = new Rectangle(rect.X, rect.Bottom - 1, rect.Width, 2);
			range.leftRightAdjustmentBar = new Rectangle(rect.Right - 1, rect.Y, 2, rect.Height);
		}

		/// <summary>
		/// Applies a finished drag of delta pixels.
		/// </summary>
		public virtual void ApplyAdjustment(Point delta)
		{
		}

		/// <summary>
		/// Called when a button is pressed over the element or one of its children; true ends the search up the ancestors. By default a left press on an adjustable edge starts a drag.
		/// </summary>
		protected virtual bool OnMouseDown(MouseEventArgs e, bool adjustableArea, ref UIElement captureMouseForElement)
		{
			ControlUIElementBase controlElement = this.ControlElement;

			if (!adjustableArea || e.Button != MouseButtons.Left || controlElement == null)
				return false;

			controlElement.StartAdjustment(this, e.Location);
			captureMouseForElement = this;
			return true;
		}

		/// <summary>
		/// Called when a button is released over the element, or on the element with the capture; true ends the search up the ancestors.
		/// </summary>
		protected virtual bool OnMouseUp(MouseEventArgs e)
		{
			return false;
		}

		/// <summary>
		/// Called when the mouse moves over the element, or on the element with the capture.
		/// </summary>
		protected virtual void OnMouseMove(MouseEventArgs e)
		{
		}

		/// <summary>
		/// Called on a double click; by default passed on to the parent.
		/// </summary>
		protected virtual void OnDoubleClick(bool adjustableArea)
		{
			if (this.parent != null)
				this.parent.OnDoubleClick(false);
		}

		protected virtual void OnMouseEnter()
		{
		}

		protected virtual void OnMouseLeave()
		{
		}

		/// <summary>
		/// True if a middle-button pan over the element scrolls it up and down.
		/// </summary>
		protected virtual bool SupportsVerticalMousePanning
		{
			get { return false; }
		}

		protected virtual bool SupportsHorizontalMousePanning
		{
			get { return false; }
		}

		/// <summary>
		/// Called again and again while panning, with the distance in pixels of the mouse below the point where panning started.
		/// </summary>
		protected virtual void OnMousePanVertical(int delta)
		{
		}

		protected virtual void OnMousePanHorizontal(int delta)
		{
		}

		/// <summary>
		/// This element or the nearest ancestor that point is on an adjustable edge of, or null.
		/// </summary>
		private UIElement AdjustableElementAt(Point point)
		{
			for (UIElement element = this; element != null; element = element.parent)
			{
				if (element.Adjustable && element.GetAdjustableCursor(point) != null)
					return element;
			}

			return null;
		}

		/// <summary>
		/// Offers a press to this element and then its ancestors until one takes it.
		/// </summary>
		internal void DispatchMouseDown(MouseEventArgs e, ref UIElement captureMouseForElement)
		{
			UIElement adjustable = this.AdjustableElementAt(e.Location);

			for (UIElement element = this; element != null; element = element.parent)
			{
				if (element.OnMouseDown(e, element == adjustable, ref captureMouseForElement))
					return;
			}
		}

		/// <summary>
		/// Offers a release to this element (and, with bubble, its ancestors) until one takes it.
		/// </summary>
		internal void DispatchMouseUp(MouseEventArgs e, bool bubble)
		{
			for (UIElement element = this; element != null; element = bubble ? element.parent : null)
			{
				if (element.OnMouseUp(e))
					return;
			}
		}

		internal void DispatchMouseMove(MouseEventArgs e)
		{
			this.OnMouseMove(e);
		}

		internal void DispatchDoubleClick(Point point)
		{
			UIElement adjustable = this.AdjustableElementAt(point);

			if (adjustable != null)
				adjustable.OnDoubleClick(true);
			else
				this.OnDoubleClick(false);
		}

		internal void DispatchMouseEnterLeave(bool enter)
		{
			if (enter)
				this.OnMouseEnter();
			else
				this.OnMouseLeave();
		}

		/// <summary>
		/// This element or the nearest ancestor that supports mouse panning.
		/// </summary>
		internal UIElement GetPanningElement()
		{
			for (UIElement element = this; element != null; element = element.parent)
			{
				if (element.SupportsVerticalMousePanning || element.SupportsHorizontalMousePanning)
					return element;
			}

			return null;
		}

		internal void DispatchPan(Size delta)
		{
			if (delta.Height != 0 && this.SupportsVerticalMousePanning)
				this.OnMousePanVertical(delta.Height);

			if (delta.Width != 0 && this.SupportsHorizontalMousePanning)
				this.OnMousePanHorizontal(delta.Width);
		}

		#endregion //Mouse
	}
}
