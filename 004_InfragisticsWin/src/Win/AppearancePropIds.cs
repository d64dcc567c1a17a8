namespace Infragistics.Win
{
	/// <summary>
	/// Ids of the appearance properties, as named in property change notifications.
	/// </summary>
	public enum AppearancePropIds
	{
		Appearances = 0,
		BackColor,
		BackColor2,
		ForeColor,
		BorderColor,
		Image,
		ImageBackground,
		ImageHAlign,
		ImageVAlign,
		TextHAlign,
		TextVAlign,
		FontData
	}
}
