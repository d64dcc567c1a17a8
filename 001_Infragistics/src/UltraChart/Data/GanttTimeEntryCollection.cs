using System;
using Infragistics.UltraChart.Data.Series;
using System.ComponentModel;
using System.Drawing.Design;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Data
{
	/// <summary>
	/// A collection of Gantt time entries
	/// </summary>
	[Editor("Infragistics.UltraChart.Resources.Editor.GanttTimeEntryCollectionEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(System.Drawing.Design.UITypeEditor))]
	public class GanttTimeEntryCollection : DataPointCollection
	{
		/// <summary>
		/// Inserts a time range into the collection.
		/// </summary>
		/// <param name="index">The index to insert to.</param>
		/// <param name="timeEntry">The time range to insert.</param>
		public virtual void Insert(int index, GanttTimeEntry timeEntry)
		{
			// Like Add, this raises a ListChanged notification.
			List.Insert(index, timeEntry);
			OnListChanged(ListChangedType.ItemAdded, index);
		}

		/// <summary>
		/// Returns a boolean value indicating whether the collection contains the specified time range.
		/// </summary>
		/// <param name="timeEntry">The time range to check for.</param>
		/// <returns></returns>
		public virtual bool Contains(GanttTimeEntry timeEntry)
		{
			return List.Contains(timeEntry);
		}

		/// <summary>
		/// Copies the collection to the given array at the given index.
		/// </summary>
		/// <param name="timeEntries"></param>
		/// <param name="index"></param>
		public virtual void CopyTo(GanttTimeEntry[] timeEntries, int index)
		{
			base.CopyTo(timeEntries, index);
		}

		/// <summary>
		/// Initializes a new instance of the <b>GanttTimeEntryCollection</b> class.
		/// </summary>
		public GanttTimeEntryCollection()
            : this(null)
		{ }

        public GanttTimeEntryCollection(Resources.IChartComponent chartComponent)
            : base(chartComponent)
        { }


		/// <summary>
		/// Adds a time range to the colleciton.
		/// </summary>
		/// <param name="startTime">The start date of the time range.</param>
		/// <param name="endTime">The end date of the time range.</param>
		/// <returns></returns>
		public int Add(System.DateTime startTime, System.DateTime endTime)
		{
			return Add( new GanttTimeEntry(startTime, endTime) );
		}

		/// <summary>
		/// Adds a time range to the colleciton.
		/// </summary>
		/// <param name="timeEntry">The time range to add.</param>
		/// <returns></returns>
		public int Add(GanttTimeEntry timeEntry)
		{
			int index = List.Add(timeEntry);
			// Listeners hear about the new item only through this call. Any other path that adds
			// items must raise it as well.
			OnListChanged(ListChangedType.ItemAdded, index);
			return index;
		}

		/// <summary>
		/// Returns the time range at the given index.
		/// </summary>
		public GanttTimeEntry this[int index]
		{
			get
			{
				// Returns null, rather than throwing, when the stored item is not a
				// GanttTimeEntry.
				return List[index] as GanttTimeEntry;
			}
			set
			{
				List[index] = value;
			}
		}

        #region Clone
        protected override DataPointCollection OnClone()
        {
            return this.Clone();
        }

        /// <summary>
        /// This is a deep copy: every entry is cloned. The copy is built with no chart component,
        /// so it is not attached to any chart.
        /// </summary>
        public GanttTimeEntryCollection Clone()
        {
            GanttTimeEntryCollection newList = new GanttTimeEntryCollection();
            for (int i = 0; i < this.Count; i++)
            {
                // A null or non-Gantt item at i makes this[i] null, and the Clone call then
                // throws.
                newList.Add( this[i].Clone() );
            }
            return newList;
        }
        #endregion // Clone

        /// <summary>
        /// Used when a designer or binding list adds a new row. It creates a zero-length entry at
        /// the current time and returns the stored instance.
        /// </summary>
        protected override object OnAddNew()
        {
            return this[this.Add(DateTime.Now, DateTime.Now)];
        }
	}

    
}
