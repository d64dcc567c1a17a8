namespace Infragistics.Win
{
	/// <summary>
	/// A list that pairs data values with the texts shown for them.
	/// </summary>
	public interface IValueList
	{
		/// <summary>Returns the text shown for a data value, or null where no item holds it; index is the item's, or -1.</summary>
		string GetText(object dataValue, out int index);

		/// <summary>Returns the data value of the item showing this text, or null where none does; index is the item's, or -1.</summary>
		object GetValue(string text, out int index);
	}
}
