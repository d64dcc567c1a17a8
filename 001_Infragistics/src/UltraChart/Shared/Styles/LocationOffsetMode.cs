namespace Infragistics.UltraChart.Shared.Styles
{
	/// <summary>
	/// Whether an annotation's offset is chosen for it or set by hand.
	/// </summary>
	public enum LocationOffsetMode
	{
		Automatic,
		Manual
	}
}
