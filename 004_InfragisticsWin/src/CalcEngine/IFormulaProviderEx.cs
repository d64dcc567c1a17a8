namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// A formula provider whose formula can be switched off, as a grid column's is.
	/// </summary>
	public interface IFormulaProviderEx : IFormulaProvider
	{
	}
}
