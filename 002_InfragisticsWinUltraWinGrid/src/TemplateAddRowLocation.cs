namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Where a rows collection shows its template add-row.</summary>
	public enum TemplateAddRowLocation
	{
		Hidden,
		Top,
		Bottom
	}
}
