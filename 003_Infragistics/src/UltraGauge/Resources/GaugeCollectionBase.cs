using System;
using System.Collections.Generic;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Base of the gauge collections: keeps the items and attaches the component to each new one.
	/// </summary>
	public abstract class GaugeCollectionBase
	{
		#region Private members

		private IGaugeComponent _GaugeComponent;
		private List<GaugeCollectionObject> _InternalList = new List<GaugeCollectionObject>();

		#endregion

		#region Constructor

		protected GaugeCollectionBase(IGaugeComponent gaugeComponent)
		{
			this._GaugeComponent = gaugeComponent;
		}

		#endregion

		#region Events

		/// <summary>
		/// Raised for each item put in the list, so that its owner can set itself on it.
		/// </summary>
		internal event EventHandler<GaugeCollectionItemAddedEventArgs> ItemAdded;

		#endregion

		#region Properties

		public int Count
		{
			get { return this._InternalList.Count; }
		}

		#endregion

		#region Methods

		public void Clear()
		{
			this._InternalList.Clear();
		}

		/// <summary>
		/// Returns the first item with the key, or null.
		/// </summary>
		public virtual GaugeCollectionObject FromKey(string key)
		{
			foreach (GaugeCollectionObject item in this._InternalList)
			{
				if (item != null && key != null && item.Key == key)
					return item;
			}

			return null;
		}

		protected GaugeCollectionObject GetItem(int index)
		{
			return this._InternalList[index];
		}

		protected void SetItem(int index, GaugeCollectionObject item)
		{
			this._InternalList[index] = item;
			this.OnItemAdded(item);
		}

		/// <summary>
		/// Adds the item (null is kept as an empty slot) and returns its index.
		/// </summary>
		protected virtual int AddItem(GaugeCollectionObject item)
		{
			this._InternalList.Add(item);
			this.OnItemAdded(item);
			return this._InternalList.Count - 1;
		}

		private void OnItemAdded(GaugeCollectionObject item)
		{
			if (item == null)
				return;

			if (this.ItemAdded != null)
				this.ItemAdded(this, new GaugeCollectionItemAddedEventArgs(item));

			if (this._GaugeComponent != null)
				item.SetComponent(this._GaugeComponent);
		}

		/// <summary>
		/// Attaches the component to the collection, its items and the items added later.
		/// </summary>
		internal void SetComponent(IGaugeComponent gaugeComponent)
		{
			this._GaugeComponent = gaugeComponent;
			foreach (GaugeCollectionObject item in this._InternalList)
			{
				if (item != null)
					item.SetComponent(gaugeComponent);
			}
		}

		internal bool ShouldSerialize()
		{
			return this.Count > 0;
		}

		#endregion
	}
}
