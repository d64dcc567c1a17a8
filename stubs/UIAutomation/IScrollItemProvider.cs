// Stand-in for System.Windows.Automation.Provider.IScrollItemProvider (UIAutomationProvider), which Mono lacks.
namespace System.Windows.Automation.Provider
{
	/// <summary>The ScrollItem pattern: scrolls the element into view.</summary>
	public interface IScrollItemProvider
	{
		void ScrollIntoView( );
	}
}
