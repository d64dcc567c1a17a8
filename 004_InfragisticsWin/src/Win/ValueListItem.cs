namespace Infragistics.Win
{
	/// <summary>
	/// An item of a value list: a data value and the text shown for it.
	/// </summary>
	[System.Serializable]
	public class ValueListItem
	{
		public ValueListItem(object dataValue, string displayText)
		{
			this.DataValue = dataValue;
			this.DisplayText = displayText ?? (dataValue == null ? string.Empty : dataValue.ToString());
		}

		public object DataValue { get; }

		/// <summary>The text shown for the value; the value's own text where none was given.</summary>
		public string DisplayText { get; }

		public override string ToString()
		{
			return this.DisplayText;
		}
	}
}
