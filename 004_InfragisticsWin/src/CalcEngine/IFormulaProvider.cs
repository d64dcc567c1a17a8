namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// An object that holds a formula: its reference, its participant and its calc manager.
	/// </summary>
	public interface IFormulaProvider
	{
		IUltraCalcReference Reference { get; }

		IUltraCalcParticipant Participant { get; }

		IUltraCalcManager CalcManager { get; }
	}
}
