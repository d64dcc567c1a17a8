namespace Infragistics.Win
{
	/// <summary>
	/// The style of the border drawn around an element.
	/// </summary>
	public enum UIElementBorderStyle
	{
		Default = 0,
		None = 1,
		Solid = 2,
		Dashed = 3,
		Dotted = 4,
		Inset = 5,
		Raised = 6,
		InsetSoft = 7,
		RaisedSoft = 8,
		Etched = 9
	}
}
