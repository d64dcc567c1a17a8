namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// A named item whose value formulas read, and a formula's result is written to, such as a cell or a control property.
	/// </summary>
	public interface IUltraCalcReference
	{
		UltraCalcValue Value { get; set; }

		/// <summary>
		/// True when the reference stands for a set of references, such as a column.
		/// </summary>
		bool IsEnumerable { get; }

		IUltraCalcReferenceCollection References { get; }

		/// <summary>
		/// The reference that the text names, read relative to this one.
		/// </summary>
		IUltraCalcReference CreateReference(string referenceString);

		/// <summary>
		/// True when the given reference is this one or one of those it stands for.
		/// </summary>
		bool ContainsReference(IUltraCalcReference reference);
	}
}
