using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win
{
	/// <summary>
	/// The child elements of an element, in drawing order (the last is on top).
	/// </summary>
	public class UIElementsCollection : ArrayList, IEnumerable<UIElement>
	{
		public UIElementsCollection(int capacity)
			: base(capacity)
		{
		}

		public new UIElement this[int index]
		{
			get { return (UIElement)base[index]; }
			set { base[index] = value; }
		}

		/// <summary>
		/// Disposes every element held and empties the collection.
		/// </summary>
		public void DisposeElements()
		{
			UIElement[] elements = (UIElement[])this.ToArray(typeof(UIElement));

			this.Clear();

			foreach (UIElement element in elements)
			{
				if (element != null)
					element.Dispose();
			}
		}

		IEnumerator<UIElement> IEnumerable<UIElement>.GetEnumerator()
		{
			for (int i = 0; i < this.Count; i++)
				yield return this[i];
		}
	}
}
