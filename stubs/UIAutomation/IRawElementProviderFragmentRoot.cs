// Stand-in for System.Windows.Automation.Provider.IRawElementProviderFragmentRoot (UIAutomationProvider), which Mono lacks: the root of a control's element tree.
namespace System.Windows.Automation.Provider
{
	/// <summary>The root element of a control's tree of elements.</summary>
	public interface IRawElementProviderFragmentRoot : IRawElementProviderFragment
	{
		/// <summary>Returns the element at a point in screen coordinates.</summary>
		IRawElementProviderFragment ElementProviderFromPoint( double x, double y );
	}
}
