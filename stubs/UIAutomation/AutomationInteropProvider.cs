// Stand-in for System.Windows.Automation.Provider.AutomationInteropProvider (UIAutomationProvider), which Mono lacks: hands the events providers raise to the clients in the process that listen.
namespace System.Windows.Automation.Provider
{
	/// <summary>Where providers raise UI Automation events.</summary>
	public static class AutomationInteropProvider
	{
		/// <summary>Raised for each event: the provider, the event or property id, and for a property its old and new values.</summary>
		public static event Action<IRawElementProviderSimple, int, object, object> AutomationEvent;

		public static void RaiseAutomationEvent( int eventId, IRawElementProviderSimple provider )
		{
			AutomationEvent?.Invoke( provider, eventId, null, null );
		}

		public static void RaiseAutomationPropertyChangedEvent( IRawElementProviderSimple element, int propertyId, object oldValue, object newValue )
		{
			AutomationEvent?.Invoke( element, propertyId, oldValue, newValue );
		}
	}
}
