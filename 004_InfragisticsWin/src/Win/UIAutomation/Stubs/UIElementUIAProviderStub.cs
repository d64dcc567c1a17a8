/*
 * Maps a tree of UI elements onto the UI Automation fragment tree, with elements that are not UI
 * Automation elements left out. Children are found by a depth-first walk that looks through such
 * elements, and the parent by walking up the ancestors. Each navigation call rebuilds the child
 * list, so it reflects the elements as they are at that moment. Bounds come from the owning
 * control, which turns the element's client rectangle into screen coordinates.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

namespace Infragistics.Win.UIAutomation.Stubs
{
	/// <summary>
	/// Stands for a UI element: its children are the nearest descendant elements that are UI Automation elements, its parent the nearest such ancestor.
	/// </summary>
	public class UIElementUIAProviderStub : FragmentUIAProviderStub
	{
		public UIElementUIAProviderStub(UIElement element)
			: base(element)
		{
		}

		private UIElement Element
		{
			get { return (UIElement)this.Context; }
		}

		#region Navigation

		public override IRawElementProviderFragment GetFirstChild()
		{
			List<UIElement> children = this.GetUiaChildren();

			return children.Count == 0 ? null : children[0].UIAutomationProvider;
		}

		public override IRawElementProviderFragment GetLastChild()
		{
			List<UIElement> children = this.GetUiaChildren();

			return children.Count == 0 ? null : children[children.Count - 1].UIAutomationProvider;
		}

		public override IRawElementProviderFragment NavigateChildren(FragmentUIAProviderStub childStub, bool forward)
		{
			List<UIElement> children = this.GetUiaChildren();
			// A stub whose context is not in this list, such as a deeper descendant, gives -1 here
			// and so null.
			int index = children.IndexOf(childStub.Context as UIElement);

			if (index < 0)
				return null;

			// With children A, B, C: from B forward gives index 2, C; from A backward gives -1,
			// null.
			index += forward ? 1 : -1;

			return index >= 0 && index < children.Count ? children[index].UIAutomationProvider : null;
		}

		public override IRawElementProviderFragment GetParent()
		{
			for (UIElement ancestor = this.Element.Parent; ancestor != null; ancestor = ancestor.Parent)
			{
				if (ancestor.IsUiaElement)
					return ancestor.UIAutomationProvider;
			}

			return null;
		}

		public override IRawElementProviderFragmentRoot GetFragmentRoot()
		{
			return Utilities.GetFragmentRootFromUIElement(this.Element);
		}

		/// <summary>
		/// The UI Automation elements under this element, in order, looking through elements that are not.
		/// </summary>
		private List<UIElement> GetUiaChildren()
		{
			List<UIElement> children = new List<UIElement>();
			AddUiaChildren(this.Element, children);

			return children;
		}

		private static void AddUiaChildren(UIElement element, List<UIElement> children)
		{
			// A non-UIA child is replaced by its own UIA descendants, keeping order: child X
			// holding B, C, then child D, yields B, C, D.
			foreach (UIElement child in element.ChildElements)
			{
				if (child.IsUiaElement)
					children.Add(child);
				else
					AddUiaChildren(child, children);
			}
		}

		#endregion //Navigation

		#region Properties

		public override Rectangle GetBoundingRectangle()
		{
			Control control = this.Element.Control;

			// A missing or disposed control yields an empty rectangle instead of a call to
			// RectangleToScreen.
			if (control == null || control.Disposing || control.IsDisposed)
				return Rectangle.Empty;

			return control.RectangleToScreen(this.Element.Rect);
		}

		protected override bool GetIsEnabled()
		{
			return this.Element.Enabled;
		}

		protected override Control GetMarshallingControl()
		{
			return this.Element.Control;
		}

		#endregion //Properties
	}
}
