using System;
using System.Collections;
using System.ComponentModel;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The rows of a child band under one parent row: the child list its chaptered column holds.</summary>
	public class UltraGridChildBand : KeyedSubObjectBase
	{
		private readonly UltraGridRow parentRow;
		private readonly UltraGridBand band;
		private RowsCollection rows;

		internal UltraGridChildBand(UltraGridRow parentRow, UltraGridBand band)
		{
			this.parentRow = parentRow;
			this.band = band;
		}

		public UltraGridRow ParentRow
		{
			get { return this.parentRow; }
		}

		public UltraGridBand Band
		{
			get { return this.band; }
		}

		/// <summary>The position of the island among the parent row's child bands.</summary>
		public int Index
		{
			get { return this.parentRow.ChildBands.IndexOf(this); }
		}

		public override string Key
		{
			get { return this.band.Key; }
			set { }
		}

		private bool expanded = true;

		/// <summary>Whether the child band's rows show under the expanded parent row, where child bands collapse on their own.</summary>
		public bool Expanded
		{
			get { return this.expanded; }
			set
			{
				if (this.expanded == value)
					return;

				this.expanded = value;
				this.band.Layout.BumpScrollableRowCountVersion();
			}
		}

		public RowsCollection Rows
		{
			get
			{
				if (null == this.rows)
					this.rows = new RowsCollection(this.band, this.parentRow, this.parentRow.IsGroupByRow ? this.parentRow.ParentCollection.List : GetList(this.parentRow.GetCellValue(this.band.ParentColumn)));

				return this.rows;
			}
		}

		internal System.Windows.Forms.AccessibleObject RowsCollectionAccessibilityObject
		{
			get { return this.Rows.RowsAccessibleObject; }
		}

		internal bool HasRowsAllocated
		{
			get { return null != this.rows; }
		}

		/// <summary>The list a chaptered cell value stands for.</summary>
		private static IList GetList(object value)
		{
			IListSource source = value as IListSource;

			if (null != source)
				return source.GetList();

			IList list = value as IList;

			if (null != list || null == value)
				return list;

			ArrayList items = new ArrayList();

			foreach (object item in (IEnumerable)value)
				items.Add(item);

			return items;
		}

		/// <summary>The accessible object of the card labels shown for these rows, or null where none are.</summary>
		internal System.Windows.Forms.AccessibleObject CardLabelsAccessibilityObject
		{
			get
			{
				UIElement element = this.Band.Layout.UIElementInternal.GetDescendant(typeof(CardLabelAreaUIElement), this.Rows);

				return null == element ? null : element.AccessibilityInstance;
			}
		}
	}
}
