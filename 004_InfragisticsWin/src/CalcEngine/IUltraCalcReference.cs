namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// A named item whose value formulas read, such as a cell or a control property.
	/// </summary>
	public interface IUltraCalcReference
	{
		UltraCalcValue Value { get; }

		/// <summary>
		/// True when the reference stands for a set of references, such as a column.
		/// </summary>
		bool IsEnumerable { get; }

		IUltraCalcReferenceCollection References { get; }
	}
}
