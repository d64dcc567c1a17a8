namespace Infragistics.Win
{
	/// <summary>
	/// The check glyph drawn in a check box: none, checked, unchecked or indeterminate.
	/// </summary>
	public enum GlyphType
	{
		None = 0,
		Checked = 1,
		UnChecked = 2,
		Indeterminate = 3
	}
}
