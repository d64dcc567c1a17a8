namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Which part of a visible row a rectangle is asked for.</summary>
	internal enum VisibleRowDimensions
	{
		OutsideRow
	}

	/// <summary>What a visible row's rectangle is measured from.</summary>
	internal enum DimOriginBase
	{
		OnScreen
	}
}
