namespace Infragistics.Win.UIAutomation
{
	/// <summary>
	/// The UI Automation properties that the providers answer, with their UI Automation ids.
	/// </summary>
	public enum AutomationPropertyIds
	{
		BoundingRectangle = 30001,
		ControlType = 30003,
		Name = 30005,
		IsKeyboardFocusable = 30009,
		IsEnabled = 30010,
		AutomationId = 30011,
		IsPassword = 30019,
		IsOffscreen = 30022,
		ValueValue = 30045,
		ExpandCollapseExpandCollapseState = 30070,
	}
}
