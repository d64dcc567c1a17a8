using System.Collections.ObjectModel;

namespace Infragistics.Win
{
	/// <summary>
	/// The items of a value list, in the order shown.
	/// </summary>
	[System.Serializable]
	public class ValueListItemsCollection : Collection<ValueListItem>
	{
		public ValueListItem Add(object dataValue, string displayText)
		{
			ValueListItem item = new ValueListItem(dataValue, displayText);
			this.Add(item);

			return item;
		}
	}
}
