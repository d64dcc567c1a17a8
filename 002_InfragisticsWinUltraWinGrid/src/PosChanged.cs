namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>How a header's position changed.</summary>
	public enum PosChanged
	{
		Moved,
		Swapped,
		Sized,
	}
}
