// Stand-in for System.Windows.Automation.Provider.IRawElementProviderSimple (UIAutomationProvider), which Mono lacks: the members the grid's providers serve.
namespace System.Windows.Automation.Provider
{
	/// <summary>An element that answers UI Automation property and pattern requests.</summary>
	public interface IRawElementProviderSimple
	{
		ProviderOptions ProviderOptions { get; }

		/// <summary>Returns the object that serves the pattern with this UI Automation id, or null.</summary>
		object GetPatternProvider( int patternId );

		/// <summary>Returns the value of the property with this UI Automation id, or null when not supported.</summary>
		object GetPropertyValue( int propertyId );
	}

	/// <summary>Where a provider runs.</summary>
	[Flags]
	public enum ProviderOptions
	{
		ServerSideProvider = 2,
	}
}
