using System;

namespace Infragistics.Win
{
	/// <summary>
	/// A value list whose items are held in ValueListItems; texts match without regard to case.
	/// </summary>
	[Serializable]
	public class ValueList : IValueList
	{
		private readonly ValueListItemsCollection items = new ValueListItemsCollection();

		public ValueListItemsCollection ValueListItems
		{
			get { return this.items; }
		}

		/// <summary>
		/// The id under which the collection that holds the list knows it; 0 where none does.
		/// </summary>
		internal int InternalID { get; set; }

		public string GetText(object dataValue, out int index)
		{
			for (index = 0; index < this.items.Count; index++)
			{
				if (object.Equals(this.items[index].DataValue, dataValue))
					return this.items[index].DisplayText;
			}

			index = -1;
			return null;
		}

		public object GetValue(string text, out int index)
		{
			for (index = 0; index < this.items.Count; index++)
			{
				if (string.Equals(this.items[index].DisplayText, text, StringComparison.CurrentCultureIgnoreCase))
					return this.items[index].DataValue;
			}

			index = -1;
			return null;
		}
	}
}
