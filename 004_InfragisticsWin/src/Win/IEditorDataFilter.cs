namespace Infragistics.Win
{
	/// <summary>
	/// Takes over an editor's conversions of values between its owner, itself and the text it displays.
	/// </summary>
	public interface IEditorDataFilter
	{
		/// <summary>Converts value in place in the given direction; returns false to leave the conversion to the editor.</summary>
		bool Convert(ConversionDirection direction, ref object value, EmbeddableEditorOwnerBase owner, object ownerContext);
	}
}
