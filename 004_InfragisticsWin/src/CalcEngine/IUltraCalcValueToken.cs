namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// A token that pushes a value.
	/// </summary>
	public interface IUltraCalcValueToken : IUltraCalcFormulaToken
	{
		UltraCalcValue Value { get; }
	}
}
