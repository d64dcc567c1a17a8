using System.Drawing;
using System.Windows.Forms;

namespace Infragistics.Win
{
	/// <summary>
	/// The accessible object of a UI element: its bounds on screen, state, parent and hit testing come from the element.
	/// </summary>
	public class UIElementAccessibleObject : AccessibleObjectWrapper
	{
		private UIElement element;
		private AccessibleRole role;
		private string name;

		public UIElementAccessibleObject(UIElement element, AccessibleRole role, string name)
		{
			this.element = element;
			this.role = role;
			this.name = name;
		}

		public UIElement UIElement
		{
			get { return this.element; }
		}

		public override AccessibleRole Role
		{
			get { return this.role; }
		}

		public override string Name
		{
			get { return this.name; }
			set { this.name = value; }
		}

		public override Rectangle Bounds
		{
			get
			{
				Control control = this.element.Control;

				if (control == null || control.IsDisposed)
					return Rectangle.Empty;

				return control.RectangleToScreen(this.element.AdjustRectForRightToLeft(this.element.ClipRect));
			}
		}

		public override AccessibleObject Parent
		{
			get
			{
				UIElement parent = this.element.Parent;

				if (parent != null)
					return parent.AccessibilityInstanceResolved;

				Control control = this.element.Control;
				return control == null ? null : control.AccessibilityObject;
			}
		}

		/// <summary>
		/// Unavailable when the element is disabled, invisible when it is clipped away or disposed.
		/// </summary>
		public override AccessibleStates State
		{
			get
			{
				AccessibleStates state = AccessibleStates.None;
				Rectangle clip = this.element.ClipRect;

				if (!this.element.Enabled)
					state |= AccessibleStates.Unavailable;

				if (this.element.Disposed || clip.Width <= 0 || clip.Height <= 0)
					state |= AccessibleStates.Invisible;

				return state;
			}
		}

		protected override Control GetMarshallingControl()
		{
			return this.element.Control;
		}
	}
}
