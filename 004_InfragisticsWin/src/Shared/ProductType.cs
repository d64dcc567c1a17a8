namespace Infragistics.Shared
{
	/// <summary>
	/// The kind of product a licence names.
	/// </summary>
	public enum ProductType
	{
		NetAdvantage,
		WinFormsComponent,
		WebFormsComponent
	}
}
