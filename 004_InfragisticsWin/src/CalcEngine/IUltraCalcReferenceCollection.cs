using System.Collections;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// The references that an enumerable reference stands for.
	/// </summary>
	public interface IUltraCalcReferenceCollection : IEnumerable
	{
	}
}
