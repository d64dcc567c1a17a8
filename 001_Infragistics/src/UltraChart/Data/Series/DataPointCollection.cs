/*
 * Keeps a series' points in a CollectionBase and reports changes through ListChanged, then asks
 * the chart to drop its layer cache so it redraws. Adds made through AddPoint are announced as
 * ItemAdded, removals as ItemDeleted, replacements as ItemChanged and a clear as Reset. A point
 * that is inserted or set gets this collection as its owner. Subclasses supply typed indexers and
 * Add methods that go through AddPoint, plus cloning and AddNew.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Data.Series
{
	/// <summary>
	/// The points of a series as a binding list: a change is announced by ListChanged and redraws the chart.
	/// </summary>
	public abstract class DataPointCollection : CollectionBase, IProvideDataPoints, IBindingList, ICloneable
	{
		/// <summary>
		/// May be null, as in the collections the typed clones make. Then changes still raise
		/// ListChanged but redraw nothing until SetComponent gives a chart.
		/// </summary>
		private IChartComponent chartComponent;

		public event ListChangedEventHandler ListChanged;

		protected DataPointCollection(IChartComponent chartComponent)
		{
			this.chartComponent = chartComponent;
		}

		/// <summary>Sets the chart that a change of the points redraws.</summary>
		internal void SetComponent(IChartComponent chartComponent)
		{
			this.chartComponent = chartComponent;
		}

		/// <summary>
		/// Gives null when the item at the index is not an IDataPoint. An index out of range throws
		/// from List.
		/// </summary>
		IDataPoint IProvideDataPoints.this[int index]
		{
			get { return this.List[index] as IDataPoint; }
		}

		public int IndexOf(object point)
		{
			return this.InnerList.IndexOf(point);
		}

		public void CopyTo(Array array, int index)
		{
			this.InnerList.CopyTo(array, index);
		}

		/// <summary>
		/// Adds the point and announces it.
		/// </summary>
		protected int AddPoint(DataPointBase point)
		{
			// List.Add runs the CollectionBase hooks, so OnInsertComplete has set the owner before
			// the change is announced.
			int index = this.List.Add(point);
			this.OnListChanged(ListChangedType.ItemAdded, index);
			return index;
		}

		/// <summary>
		/// Listeners hear of the change before the chart cache is invalidated. With no chart set,
		/// only the event fires.
		/// </summary>
		protected internal void OnListChanged(ListChangedType type, int index)
		{
			if (this.ListChanged != null)
				this.ListChanged(this, new ListChangedEventArgs(type, index));
			if (this.chartComponent != null)
				this.chartComponent.Invalidate(CacheLevel.LayerLevelCache);
		}

		/// <summary>
		/// Only sets the owner; announcing an add is left to AddPoint. A value that is not a
		/// DataPointBase throws InvalidCastException here.
		/// </summary>
		protected override void OnInsertComplete(int index, object value)
		{
			((DataPointBase)value).owner = this;
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			this.OnListChanged(ListChangedType.ItemDeleted, index);
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			((DataPointBase)newValue).owner = this;
			this.OnListChanged(ListChangedType.ItemChanged, index);
		}

		/// <summary>
		/// An index of -1 with Reset marks a change to the whole list rather than to one item.
		/// </summary>
		protected override void OnClearComplete()
		{
			this.OnListChanged(ListChangedType.Reset, -1);
		}

		/// <summary>A deep copy of the collection.</summary>
		protected abstract DataPointCollection OnClone();

		/// <summary>Adds a new default point and returns it.</summary>
		protected abstract object OnAddNew();

		object ICloneable.Clone()
		{
			return this.OnClone();
		}

		#region IBindingList

		/// <summary>
		/// The subclass adds the new point through its Add, so the binding list hears of it as
		/// ItemAdded.
		/// </summary>
		object IBindingList.AddNew()
		{
			return this.OnAddNew();
		}

		/// <summary>
		/// Adding, editing and removing are allowed and changes are announced. Searching and
		/// sorting are not: Find, ApplySort and RemoveSort throw NotSupportedException, and
		/// AddIndex and RemoveIndex do nothing.
		/// </summary>
		bool IBindingList.AllowNew { get { return true; } }
		bool IBindingList.AllowEdit { get { return true; } }
		bool IBindingList.AllowRemove { get { return true; } }
		bool IBindingList.SupportsChangeNotification { get { return true; } }
		bool IBindingList.SupportsSearching { get { return false; } }
		bool IBindingList.SupportsSorting { get { return false; } }
		bool IBindingList.IsSorted { get { return false; } }
		PropertyDescriptor IBindingList.SortProperty { get { return null; } }
		ListSortDirection IBindingList.SortDirection { get { return ListSortDirection.Ascending; } }
		void IBindingList.AddIndex(PropertyDescriptor property) { }
		void IBindingList.RemoveIndex(PropertyDescriptor property) { }

		void IBindingList.ApplySort(PropertyDescriptor property, ListSortDirection direction)
		{
			throw new NotSupportedException();
		}

		void IBindingList.RemoveSort()
		{
			throw new NotSupportedException();
		}

		int IBindingList.Find(PropertyDescriptor property, object key)
		{
			throw new NotSupportedException();
		}

		#endregion
	}
}
