// Stand-in for System.Windows.Automation.Provider.IExpandCollapseProvider (UIAutomationProvider) and System.Windows.Automation.ExpandCollapseState (UIAutomationTypes), which Mono lacks.
namespace System.Windows.Automation.Provider
{
	/// <summary>The ExpandCollapse pattern.</summary>
	public interface IExpandCollapseProvider
	{
		void Collapse( );

		void Expand( );

		ExpandCollapseState ExpandCollapseState { get; }
	}
}

namespace System.Windows.Automation
{
	public enum ExpandCollapseState
	{
		Collapsed = 0,
		Expanded = 1,
		LeafNode = 3,
	}
}
