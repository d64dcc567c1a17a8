namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The calc network that references and formulas report to: it compiles formulas and recalculates them when what they read changes.
	/// </summary>
	public interface IUltraCalcManager
	{
		void AddReference(IUltraCalcReference reference);

		void RemoveReference(IUltraCalcReference reference);

		/// <summary>
		/// A row was added to an enumerable reference, such as a cell of a new grid row.
		/// </summary>
		void AddRowReference(IUltraCalcReference reference);

		void RemoveRowReference(IUltraCalcReference reference);

		void NotifyValueChanged(IUltraCalcReference reference);

		/// <summary>
		/// The reference of that absolute name, or a reference error.
		/// </summary>
		IUltraCalcReference GetReference(string absoluteName);

		IUltraCalcFormula CompileFormula(IUltraCalcReference baseReference, string formula);

		void AddFormula(IUltraCalcFormula formula);

		void RemoveFormula(IUltraCalcFormula formula);

		void RowsCollectionVisibilityChanged(IUltraCalcReference reference);

		void RowsCollectionReferenceSorted(IUltraCalcReference reference);

		void RowsCollectionReferenceResynched(IUltraCalcReference reference);
	}
}
