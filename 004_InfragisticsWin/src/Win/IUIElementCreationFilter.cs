namespace Infragistics.Win
{
	/// <summary>
	/// Takes part in the creation of an element's child elements.
	/// </summary>
	public interface IUIElementCreationFilter
	{
		/// <summary>
		/// Called before the parent positions its child elements; true skips the parent's own positioning.
		/// </summary>
		bool BeforeCreateChildElements(UIElement parent);

		/// <summary>
		/// Called after the parent's child elements are positioned.
		/// </summary>
		void AfterCreateChildElements(UIElement parent);
	}
}
