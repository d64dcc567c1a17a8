using System;
using System.Collections;
using System.Collections.Generic;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A row's child band islands: one for each child band of the row's band.</summary>
	public class ChildBandsCollection : IEnumerable
	{
		private readonly UltraGridRow parentRow;
		private readonly List<UltraGridChildBand> list = new List<UltraGridChildBand>();

		internal ChildBandsCollection(UltraGridRow parentRow)
		{
			this.parentRow = parentRow;

			// A group-by row has one island, of its own band: the rows of its group.
			foreach (UltraGridBand band in parentRow.Layout.Bands)
			{
				if (parentRow.IsGroupByRow ? band == parentRow.Band : band.ParentBand == parentRow.Band)
					this.list.Add(new UltraGridChildBand(parentRow, band));
			}
		}

		public int Count
		{
			get { return this.list.Count; }
		}

		public UltraGridChildBand this[int index]
		{
			get { return this.list[index]; }
		}

		public UltraGridChildBand this[string key]
		{
			get { return this.list.Find(c => c.Band.KeyMatches(key)); }
		}

		public UltraGridChildBand this[UltraGridBand band]
		{
			get { return this.list.Find(c => c.Band == band); }
		}

		public int IndexOf(UltraGridChildBand childBand)
		{
			return this.list.IndexOf(childBand);
		}

		/// <summary>The first row not hidden in the child bands, in band order.</summary>
		internal UltraGridRow GetFirstVisibleRow()
		{
			foreach (UltraGridChildBand childBand in this.list)
			{
				UltraGridRow row = childBand.Rows.GetFirstVisibleRow();

				if (null != row)
					return row;
			}

			return null;
		}

		/// <summary>The last row not hidden in the child bands, in band order.</summary>
		internal UltraGridRow GetLastVisibleRow()
		{
			for (int i = this.list.Count - 1; i >= 0; i--)
			{
				UltraGridRow row = this.list[i].Rows.GetLastVisibleRow();

				if (null != row)
					return row;
			}

			return null;
		}

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}
	}
}
