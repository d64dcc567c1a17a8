// Stand-in for System.Windows.Automation.Provider.IItemContainerProvider (UIAutomationProvider), which Mono lacks.
namespace System.Windows.Automation.Provider
{
	/// <summary>The ItemContainer pattern: finds a child item by a property value.</summary>
	public interface IItemContainerProvider
	{
		IRawElementProviderSimple FindItemByProperty( IRawElementProviderSimple startAfter, int propertyId, object value );
	}
}
