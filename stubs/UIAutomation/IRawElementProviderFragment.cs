// Stand-in for System.Windows.Automation.Provider.IRawElementProviderFragment (UIAutomationProvider), which Mono lacks: navigation within a fragment of the element tree.
namespace System.Windows.Automation.Provider
{
	/// <summary>An element in a tree of elements that a control provides.</summary>
	public interface IRawElementProviderFragment : IRawElementProviderSimple
	{
		IRawElementProviderFragmentRoot FragmentRoot { get; }

		/// <summary>Returns the element in the given direction, or null.</summary>
		IRawElementProviderFragment Navigate( NavigateDirection direction );
	}

	public enum NavigateDirection
	{
		Parent = 0,
		NextSibling = 1,
		PreviousSibling = 2,
		FirstChild = 3,
		LastChild = 4,
	}
}
