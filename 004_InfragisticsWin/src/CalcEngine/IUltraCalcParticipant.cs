namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// A control that takes part in calculations through a calc manager.
	/// </summary>
	public interface IUltraCalcParticipant
	{
	}
}
