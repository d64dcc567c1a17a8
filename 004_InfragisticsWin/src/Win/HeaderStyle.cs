namespace Infragistics.Win
{
	/// <summary>
	/// The look of a header.
	/// </summary>
	public enum HeaderStyle
	{
		Default = 0,
		Standard = 1,
		XPThemed = 2,
		WindowsXPCommand = 3,
		Office2007 = 4
	}
}
