using System.Windows.Automation.Provider;
using Infragistics.Win.UIAutomation.Stubs;

namespace Infragistics.Win.UIAutomation
{
	/// <summary>
	/// Helpers for the UI Automation providers.
	/// </summary>
	public static class Utilities
	{
		/// <summary>
		/// Returns the stub behind a provider that a stub handed out, or null.
		/// </summary>
		public static FragmentUIAProviderStub GetStub(IRawElementProviderSimple provider)
		{
			FragmentUIAProviderStub.FragmentProvider fragmentProvider = provider as FragmentUIAProviderStub.FragmentProvider;

			return fragmentProvider == null ? null : fragmentProvider.Stub;
		}

		/// <summary>
		/// Returns the provider of the root of the element's tree, the element its control owns.
		/// </summary>
		public static IRawElementProviderFragmentRoot GetFragmentRootFromUIElement(UIElement element)
		{
			ControlUIElementBase controlElement = element == null ? null : element.ControlElement;

			return controlElement == null ? null : controlElement.UIAutomationProvider as IRawElementProviderFragmentRoot;
		}
	}
}
