using System.Drawing;
using System.Windows.Automation.Provider;
using System.Windows.Forms;

namespace Infragistics.Win.UIAutomation.Stubs
{
	/// <summary>
	/// Stands for the element a control owns, the root of the control's UI Automation tree.
	/// </summary>
	public class FragmentRootUIAProviderStub : UIElementUIAProviderStub
	{
		public FragmentRootUIAProviderStub(UIElement controlElement)
			: base(controlElement)
		{
		}

		public override IRawElementProviderFragmentRoot GetFragmentRoot()
		{
			return (IRawElementProviderFragmentRoot)this.Provider;
		}

		internal override FragmentProvider CreateProvider()
		{
			return new FragmentRootProvider(this);
		}

		/// <summary>
		/// The provider of the UI Automation element under a point in screen coordinates, or the root's own.
		/// </summary>
		private IRawElementProviderFragment ElementProviderFromPoint(Point screenPoint)
		{
			UIElement root = (UIElement)this.Context;
			Control control = root.Control;

			if (control != null)
			{
				for (UIElement element = root.ElementFromPoint(control.PointToClient(screenPoint)); element != null && element != root; element = element.Parent)
				{
					if (element.IsUiaElement)
						return element.UIAutomationProvider;
				}
			}

			return this.Provider;
		}

		private class FragmentRootProvider : FragmentProvider, IRawElementProviderFragmentRoot
		{
			internal FragmentRootProvider(FragmentRootUIAProviderStub stub)
				: base(stub)
			{
			}

			public IRawElementProviderFragment ElementProviderFromPoint(double x, double y)
			{
				FragmentRootUIAProviderStub stub = (FragmentRootUIAProviderStub)this.Stub;

				return stub.Invoke(() => stub.ElementProviderFromPoint(new Point((int)x, (int)y)));
			}
		}
	}
}
