namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// A compiled formula.
	/// </summary>
	public interface IUltraCalcFormula
	{
		bool HasSyntaxError { get; }

		string SyntaxError { get; }
	}
}
