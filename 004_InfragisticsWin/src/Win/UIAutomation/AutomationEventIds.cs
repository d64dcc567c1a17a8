namespace Infragistics.Win.UIAutomation
{
	/// <summary>
	/// The UI Automation events that an element raises, with their UI Automation ids.
	/// </summary>
	public enum AutomationEventIds
	{
		AutomationFocusChanged = 20005,
	}
}
