using System.Collections;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The summary values of a rows collection, one for each summary of its band.</summary>
	public class SummaryValuesCollection : IEnumerable
	{
		private readonly RowsCollection rows;
		private readonly Hashtable values = new Hashtable();

		internal SummaryValuesCollection(RowsCollection rows)
		{
			this.rows = rows;
		}

		public int Count
		{
			get { return this.rows.Band.Summaries.Count; }
		}

		public SummaryValue this[int index]
		{
			get { return this.GetValue(this.rows.Band.Summaries[index]); }
		}

		public SummaryValue this[string key]
		{
			get
			{
				foreach (SummaryValue value in this)
				{
					if (value.Key == key)
						return value;
				}

				return null;
			}
		}

		private SummaryValue GetValue(SummarySettings summary)
		{
			SummaryValue value = (SummaryValue)this.values[summary];
			if (null == value)
				this.values[summary] = value = new SummaryValue(this.rows, summary);

			return value;
		}

		/// <summary>The index-th summary value shown at the position (under the column for UseSummaryPositionColumn) in one of the areas, or null.</summary>
		internal SummaryValue GetSummaryValueFromPosition(SummaryPosition position, UltraGridColumn column, int index, SummaryDisplayAreas areas)
		{
			return this.GetSummaryValueFromPosition(position, column, index, new SummaryDisplayAreaContext(areas));
		}

		/// <summary>The index-th summary value shown at the position (under the column for UseSummaryPositionColumn) in the footer, or null.</summary>
		internal SummaryValue GetSummaryValueFromPosition(SummaryPosition position, UltraGridColumn column, int index, SummaryDisplayAreaContext context)
		{
			foreach (SummaryValue value in this)
			{
				SummarySettings summary = value.SummarySettings;
				if (position == summary.SummaryPosition && context.Contains(summary)
					&& (SummaryPosition.UseSummaryPositionColumn != position || column == summary.SummaryPositionColumnResolved)
					&& 0 == index--)
					return value;
			}

			return null;
		}

		/// <summary>The summaries' values now, for FireValuesChanged to compare with after a change.</summary>
		internal object[] GetValues()
		{
			ArrayList list = new ArrayList();
			foreach (SummaryValue value in this)
				list.Add(value.Value);

			return list.ToArray();
		}

		/// <summary>Raises SummaryValueChanged for each summary whose value is no longer the one GetValues gave.</summary>
		internal void FireValuesChanged(object[] oldValues)
		{
			UltraGridBase grid = this.rows.Layout.Grid;
			int i = 0;

			if (null == grid)
				return;

			foreach (SummaryValue value in this)
			{
				if (i < oldValues.Length && !object.Equals(oldValues[i++], value.Value))
					grid.FireEvent(GridEventIds.SummaryValueChanged, new SummaryValueChangedEventArgs(value));
			}
		}

		public int IndexOf(SummaryValue value)
		{
			for (int i = 0; i < this.Count; i++)
			{
				if (this[i] == value)
					return i;
			}

			return -1;
		}

		/// <summary>The height of the footer's caption, or 0 without one.</summary>
		internal int GetCaptionAreaHeight(SummaryDisplayAreaContext context)
		{
			UltraGridBand band = this.rows.Band;

			if (context.IsGroupByRowSummaries || GridUtils.IsEmpty(band.SummaryFooterCaption))
				return 0;

			UltraGridBase grid = band.Layout.Grid;
			return (null == grid ? System.Windows.Forms.Control.DefaultFont : grid.Font).Height + 2 * band.Layout.GetBorderThickness(band.BorderStyleSummaryFooterCaptionResolved) + 2;
		}

		/// <summary>The height of the footer's area under the columns: its shown column with the most summaries.</summary>
		internal int GetFixedFooterAreaHeight(SummaryDisplayAreaContext context)
		{
			int height = 0;

			foreach (ColumnHeader header in this.rows.Band.OrderedColumnHeaders)
				height = System.Math.Max(height, this.GetStackHeight(SummaryPosition.UseSummaryPositionColumn, header.Column, context));

			return height;
		}

		/// <summary>The height of the footer: caption, the area under the columns, the left/centre/right area and the borders; 0 when no summary shows in it.</summary>
		internal int GetSummaryFooterHeight(SummaryDisplayAreaContext context)
		{
			UltraGridBand band = this.rows.Band;
			SummarySettingsCollection summaries = band.Summaries;
			bool hasFixed = summaries.HasFixedSummaries(context);
			int freeForm = 0;

			for (int p = 0; p < 3; p++)
				freeForm = System.Math.Max(freeForm, this.GetStackHeight((SummaryPosition)p, null, context));

			if (!hasFixed && 0 == freeForm)
				return 0;

			int fixedHeight = hasFixed ? this.GetFixedFooterAreaHeight(context) : 0;
			return this.GetCaptionAreaHeight(context) + fixedHeight + freeForm + 2 * band.Layout.GetBorderThickness(band.GetBorderStyleSummaryFooterResolved(context));
		}

		private int GetStackHeight(SummaryPosition position, UltraGridColumn column, SummaryDisplayAreaContext context)
		{
			int height = 0;
			SummaryValue value;

			for (int i = 0; null != (value = this.GetSummaryValueFromPosition(position, column, i, context)); i++)
				height += value.SummarySettings.LineHeight;

			return height;
		}

		/// <summary>The footer's look: the control colours, as the grid's other non-cell areas.</summary>
		internal void ResolveSummaryFooterAppearance(SummaryDisplayAreaContext context, ref AppearanceData appData, ref AppearancePropFlags requestedProps)
		{
			GridUtils.ResolveColors(ref appData, ref requestedProps, System.Drawing.SystemColors.Control, System.Drawing.SystemColors.ControlText);
		}

		public IEnumerator GetEnumerator()
		{
			ArrayList list = new ArrayList();
			foreach (SummarySettings summary in this.rows.Band.Summaries)
				list.Add(this.GetValue(summary));

			return list.GetEnumerator();
		}
	}
}
