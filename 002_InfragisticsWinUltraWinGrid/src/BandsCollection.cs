using System;
using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The bands of a layout: band 0 for the bound list, then one for each child list; tells its layout of each band's changes.</summary>
	public class BandsCollection : Infragistics.Shared.SubObjectBase, IEnumerable
	{
		private readonly UltraGridLayout layout;
		private readonly ArrayList list = new ArrayList();

		internal BandsCollection(UltraGridLayout layout)
		{
			this.layout = layout;
		}

		public int Count
		{
			get { return this.list.Count; }
		}

		public UltraGridBand this[int index]
		{
			get { return (UltraGridBand)this.list[index]; }
		}

		public int IndexOf(UltraGridBand band)
		{
			return this.list.IndexOf(band);
		}

		public IEnumerator GetEnumerator()
		{
			return this.list.GetEnumerator();
		}

		/// <summary>The band that shows the child lists of a chaptered column, or null.</summary>
		internal UltraGridBand GetChildBand(UltraGridColumn column)
		{
			foreach (UltraGridBand band in this.list)
			{
				if (band.ParentColumn == column)
					return band;
			}

			return null;
		}

		/// <summary>Adds the band of a parent band's column (null for band 0), reusing an old band of the same key and parent.</summary>
		internal UltraGridBand InternalAdd(UltraGridBand parentBand, UltraGridColumn parentColumn, UltraGridBand[] oldBands, out bool bandCreated)
		{
			UltraGridBand band = null;
			string key = null == parentColumn ? null : parentColumn.Key;

			if (null != oldBands)
			{
				foreach (UltraGridBand oldBand in oldBands)
				{
					if (!this.list.Contains(oldBand) && (null == key ? null == oldBand.ParentBand : oldBand.KeyMatches(key) && null != oldBand.ParentBand && null != parentBand && oldBand.ParentBand.KeyMatches(parentBand.Key)))
					{
						band = oldBand;
						break;
					}
				}
			}

			bandCreated = null == band;

			if (bandCreated)
				band = new UltraGridBand(this.layout);

			band.InitParent(parentBand, parentColumn);
			band.SubObjectPropChanged -= this.SubObjectPropChangeHandler;
			band.SubObjectPropChanged += this.SubObjectPropChangeHandler;
			this.list.Add(band);
			return band;
		}

		protected override void OnSubObjectPropChanged(Infragistics.Shared.PropChangeInfo propChange)
		{
			this.NotifyPropChange(PropertyIds.Band, propChange);
		}

		internal UltraGridBand[] ToArray()
		{
			return (UltraGridBand[])this.list.ToArray(typeof(UltraGridBand));
		}

		internal void OnBaseFontChanged()
		{
			foreach (UltraGridBand band in this.list)
				band.ClearCachedHeightValues();
		}

		internal void InternalClear()
		{
			this.list.Clear();
		}
	}
}
