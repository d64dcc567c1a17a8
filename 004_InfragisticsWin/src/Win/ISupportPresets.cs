namespace Infragistics.Win
{
	/// <summary>
	/// An object whose settings can be saved and applied as a preset.
	/// </summary>
	public interface ISupportPresets
	{
	}
}
