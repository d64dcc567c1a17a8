namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// The properties that CalcSettings reports changes of.
	/// </summary>
	public enum PropertyIds
	{
		Formula,
		PropertyName,
		Alias,
		ErrorValue,
		TreatAsType,
	}
}
