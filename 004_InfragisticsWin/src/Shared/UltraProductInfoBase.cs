namespace Infragistics.Shared
{
	/// <summary>
	/// Base of the product descriptions a licence attribute lists.
	/// </summary>
	public abstract class UltraProductInfoBase
	{
		public abstract string ProductName { get; }

		public abstract ProductType Type { get; }
	}
}
