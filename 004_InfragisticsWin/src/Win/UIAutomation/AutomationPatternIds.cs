namespace Infragistics.Win.UIAutomation
{
	/// <summary>
	/// The UI Automation control patterns that the providers serve, with their UI Automation ids.
	/// </summary>
	public enum AutomationPatternIds
	{
		ValuePatternId = 10002,
		ScrollPatternId = 10004,
		ExpandCollapsePatternId = 10005,
		ScrollItemPatternId = 10017,
		ItemContainerPatternId = 10019,
	}
}
