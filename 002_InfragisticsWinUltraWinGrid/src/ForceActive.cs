namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether a cell's appearance is resolved as active regardless of the active cell.</summary>
	internal enum ForceActive
	{
		None,
		Cell
	}
}
