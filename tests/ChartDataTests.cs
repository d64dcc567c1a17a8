/*
 * Checks how bound sources become chart data. DataAppearance.DataBind picks an adapter by the
 * source's type, and the resulting IChartData answers row and column counts, labels, numeric
 * checks, values and the data range. Bind runs the binding and asserts the dirty flag before and
 * after it. Series collections, candle series and Gantt entries are exercised directly, without
 * DataAppearance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Xunit;

namespace Tests
{
	public class ChartDataTests
	{
		/// <summary>
		/// Its public properties are what the object-list adapter turns into columns: one string
		/// and two numbers.
		/// </summary>
		public class Sale
		{
			public string Region { get; set; }
			public int Units { get; set; }
			public double Price { get; set; }
		}

		/// <summary>
		/// Setting the source and member marks the appearance dirty, and DataBind clears the flag
		/// and records that it ran. The adapter it built is returned, which is null for a null
		/// source.
		/// </summary>
		private static IChartData Bind(object source, string member = "")
		{
			DataAppearance data = new DataAppearance(null);
			data.DataSource = source;
			data.DataMember = member;
			Assert.True(data.IsDirty());
			data.DataBind();
			Assert.True(data.GetDataBindCalled());
			Assert.False(data.IsDirty());
			return data.ChartData;
		}

		private static DataTable SalesTable(string name)
		{
			DataTable table = new DataTable(name);
			table.Columns.Add("Region", typeof(string));
			table.Columns.Add("Units", typeof(int));
			table.Columns.Add("Price", typeof(double));
			table.Rows.Add("North", 12, 2.5);
			// South's Price is DBNull, which the cell-level numeric check below reports as not
			// numeric.
			table.Rows.Add("South", 3, DBNull.Value);
			table.Rows.Add("East", 40, -1.5);
			return table;
		}

		[Fact]
		public void TablesViewsAndDataSetsBecomeRowsColumnsLabelsAndRange()
		{
			IChartData data = Bind(SalesTable("Sales"));
			Assert.IsType<DataTableToChartAdapter>(data);
			Assert.Equal(3, data.GetRowCount());
			Assert.Equal(3, data.GetColumnCount());
			Assert.Equal("South", data.GetRowLabel(1));
			Assert.Equal("Units", data.GetColumnLabel(1));
			Assert.False(data.IsColumnNumeric(0));
			Assert.True(data.IsColumnNumeric(2));
			// Arguments are row then column, so row 1, column 2 is South's missing Price.
			Assert.False(data.IsColumnNumeric(1, 2));
			Assert.Equal(0, data.GetValue(0, 0));
			Assert.Equal(40, data.GetValue(2, 1));
			Assert.Equal(-1.5, data.GetDataMin());
			// The range covers the numeric cells only, from East's price of -1.5 to East's 40
			// units; the string column reads as 0.
			Assert.Equal(40, data.GetDataMax());

			// The filter keeps North (12) and East (40), and the descending sort puts East first.
			DataView view = new DataView(SalesTable("Sales"), "Units > 10", "Units DESC", DataViewRowState.CurrentRows);
			data = Bind(view);
			Assert.Equal(2, data.GetRowCount());
			Assert.Equal("East", data.GetRowLabel(0));

			DataSet set = new DataSet();
			DataTable other = new DataTable("Other");
			other.Columns.Add("X", typeof(decimal));
			other.Rows.Add(7m);
			set.Tables.Add(SalesTable("Sales"));
			set.Tables.Add(other);
			data = Bind(set, "Other");
			Assert.Equal(1, data.GetRowCount());
			Assert.Equal("X", data.GetColumnLabel(0));
			// With no string column, the row label falls back to Row0.
			Assert.Equal("Row0", data.GetRowLabel(0));
			Assert.Equal(7, data.GetDataMax());
			// With no DataMember, the first table, Sales, is the one bound.
			Assert.Equal(3, Bind(set).GetRowCount());
		}

		[Fact]
		public void ListsOfNumbersAndOfObjectsBecomeRowsColumnsLabelsAndRange()
		{
			IChartData data = Bind(new int[] { 4, -2, 9 });
			Assert.IsType<IListToChartAdapter>(data);
			Assert.Equal(3, data.GetRowCount());
			Assert.Equal(1, data.GetColumnCount());
			// Labels are the DataConstString demo prefixes followed by the index.
			Assert.Equal(DataConstString.DemoRowLabel + 2, data.GetRowLabel(2));
			Assert.Equal(DataConstString.DemoColLabel + 0, data.GetColumnLabel(0));
			Assert.True(data.IsColumnNumeric(2, 0));
			Assert.Equal(-2, data.GetDataMin());
			Assert.Equal(9, data.GetDataMax());

			List<Sale> sales = new List<Sale>
			{
				new Sale { Region = "North", Units = 5, Price = 1.25 },
				null,
				new Sale { Region = null, Units = 8, Price = -3 }
			};
			data = Bind(sales);
			Assert.IsType<IListToChartAdapter2>(data);
			// The null entry is skipped, leaving two rows, and the null Region is labelled with
			// the text null.
			Assert.Equal(2, data.GetRowCount());
			Assert.Equal(3, data.GetColumnCount());
			Assert.Equal("North", data.GetRowLabel(0));
			Assert.Equal("null", data.GetRowLabel(1));
			Assert.Equal("Units", data.GetColumnLabel(1));
			Assert.False(data.IsColumnNumeric(0));
			Assert.True(data.IsColumnNumeric(1));
			// The range spans Units and Price alike: -3 to 8.
			Assert.Equal(-3, data.GetDataMin());
			Assert.Equal(8, data.GetDataMax());
		}

		[Fact]
		public void EmptyListsAndNonNumericColumnsAreHandledAsTheAdaptersSay()
		{
			IChartData data = Bind(new List<Sale>());
			Assert.IsType<IListToChartAdapter2>(data);
			Assert.Equal(0, data.GetRowCount());
			Assert.Equal(0, data.GetColumnCount());
			// An empty list gives zero counts, a zero range, no numeric column and a null column
			// label.
			Assert.False(data.IsColumnNumeric(0));
			Assert.Equal(0, data.GetDataMin());
			Assert.Equal(0, data.GetDataMax());
			Assert.Null(data.GetColumnLabel(0));

			IListToChartAdapter numbers = new IListToChartAdapter(new ArrayList());
			Assert.Equal(0, numbers.GetRowCount());
			// On an empty ArrayList this adapter reports no rows, and asking whether column 0 is
			// numeric throws NullReferenceException.
			Assert.Throws<NullReferenceException>(() => numbers.IsColumnNumeric(0));

			IListToChartAdapter2 words = new IListToChartAdapter2(new[] { new Sale { Region = "West", Units = 3, Price = 2 } });
			Assert.False(words.IsColumnNumeric(0, 0));
			// The Region string cannot be read as a number, so GetValue throws FormatException.
			// The range still comes from Price 2 and Units 3.
			Assert.Throws<FormatException>(() => words.GetValue(0, 0));
			Assert.Equal(2, words.GetDataMin());
			Assert.Equal(3, words.GetDataMax());
			Assert.Null(Bind(null));
		}

		[Fact]
		public void SeriesCollectionIsChartDataWithASeriesPerRowAndEmptyPointsLeftOut()
		{
			NumericSeries a = new NumericSeries();
			a.Label = "A";
			a.Points.Add(new NumericDataPoint(5, "Jan", false));
			a.Points.Add(new NumericDataPoint(-9, "Feb", true));
			a.Points.Add(new NumericDataPoint(2, "Mar", false));
			NumericSeries b = new NumericSeries();
			b.Label = "B";
			b.Visible = false;
			b.Points.Add(new NumericDataPoint(11, "Jan", false));
			SeriesCollection series = new SeriesCollection(null);
			series.AddRange(new ISeries[] { a, b });

			IChartData data = series;
			// Each series is a row, and the longest point list sets the column count.
			Assert.Equal(2, data.GetRowCount());
			Assert.Equal(3, data.GetColumnCount());
			Assert.Equal("B", data.GetRowLabel(1));
			Assert.Equal("Mar", data.GetColumnLabel(2));
			// Row 0, column 1 is Feb, which is marked empty. Series B has no third point, so its
			// object value at column 2 is null.
			Assert.False(data.IsColumnNumeric(0, 1));
			Assert.Null(data.GetObjectValue(1, 2));
			// The empty -9 is left out, but hidden series B still counts, giving a range of 2 to
			// 11.
			Assert.Equal(2, data.GetDataMin());
			Assert.Equal(11, data.GetDataMax());

			// ItemCountTotal counts every point, empty or not: 3 + 1.
			Assert.Equal(4, series.ItemCountTotal);
			Assert.Equal(11d, series.GetDataMaximum(AxisDataType.Numeric));
			a.Points[0].Value = -4;
			Assert.Equal(-4d, series.GetDataMinimum(AxisDataType.Numeric));
			// For a log axis only positive values count, so -4 is passed over and 2 is the lowest.
			Assert.Equal(2d, series.GetDataMinimumHelper(AxisDataType.Numeric, NumericAxisType.Logarithmic));

			NumericTimeSeries times = new NumericTimeSeries();
			DateTime day = new DateTime(2024, 1, 1);
			times.Points.Add(new NumericTimeDataPoint { TimeValue = day.AddDays(3) });
			times.Points.Add(new NumericTimeDataPoint { TimeValue = day, Empty = true });
			times.Points.Add(new NumericTimeDataPoint { TimeValue = day.AddDays(1) });
			series.Add(times);
			// The empty first day is left out, so the time range runs from day + 1 to day + 3.
			Assert.Equal(day.AddDays(1), series.GetDataMinimum(AxisDataType.Time));
			Assert.Equal(day.AddDays(3), series.GetDataMaximum(AxisDataType.Time));

			SeriesCollection visible = series.GetVisibleSeries();
			// Only B is hidden, so A and the time series remain, in their order.
			Assert.Equal(new ISeries[] { a, times }, visible.ToArray());
			SeriesCollection copy = series.Clone();
			copy.Clear();
			// Clearing the clone leaves the original's three series in place.
			Assert.Equal(3, series.Count);
		}

		[Fact]
		public void CandleSeriesBindsItsPointsFromTheNamedColumnsAndRebindsInPlace()
		{
			DataTable table = new DataTable();
			table.Columns.Add("Day", typeof(DateTime));
			table.Columns.Add("O", typeof(double));
			table.Columns.Add("H", typeof(double));
			table.Columns.Add("L", typeof(double));
			table.Columns.Add("C", typeof(string));
			table.Columns.Add("V", typeof(int));
			table.Rows.Add(new DateTime(2024, 3, 4), 10.0, 14.0, 9.0, "12", 500);
			table.Rows.Add(new DateTime(2024, 3, 1), 12.0, 13.0, 8.5, "n/a", 300);

			CandleSeries series = new CandleSeries();
			CandleDataPoint manual = new CandleDataPoint(new DateTime(2024, 2, 1), 1, 2, 3, 0.5, 10, "m", false);
			series.Points.Add(manual);
			// The columns are named as close, date, high, low, open and volume. Binding twice
			// still leaves one bound point per row after the manual point.
			series.DataBind(table, "C", "Day", "H", "L", "O", "V");
			series.DataBind(table, "C", "Day", "H", "L", "O", "V");

			Assert.Equal(3, series.Points.Count);
			Assert.Same(manual, series.Points[0]);
			CandleDataPoint first = series.Points[1];
			Assert.True(first.DataBound);
			Assert.Equal(new DateTime(2024, 3, 4), first.Date);
			// The close column holds text: "12" is parsed, and "n/a" on the second row becomes 0.
			Assert.Equal(new double[] { 10, 14, 9, 12, 500 }, new[] { first.Open, first.High, first.Low, first.Close, first.Volume });
			Assert.Equal(0, series.Points[2].Close);
			Assert.Same(series.Points, series.GetPoints());
			// The manual point has the earliest date, so it starts the range; bound points keep
			// the table's row order.
			Assert.Equal(new DateTime(2024, 2, 1), series.GetStartDate());
			Assert.Equal(new DateTime(2024, 3, 4), series.GetEndDate());
			// The unparsable close of 0 sets the minimum, and 14 is the highest high.
			Assert.Equal(0, series.GetDataMinimumForOpenLowHighClose());
			Assert.Equal(14, series.GetDataMaximumForOpenLowHighClose());
			Assert.Equal(500, series.GetDataMaximumForVolume());
			Assert.Equal("m", series.Clone().Points[0].Label);

			// The extra column name supplies the point labels.
			series.DataBind(table, "C", "Day", "H", "L", "O", "V", "C");
			Assert.Equal("n/a", series.Points[2].Label);
		}

		[Fact]
		public void GanttEntriesHoldStartEndAndPercentCompleteAndAnnounceAdds()
		{
			DateTime start = new DateTime(2024, 5, 1, 9, 0, 0);
			GanttTimeEntryCollection entries = new GanttTimeEntryCollection();
			List<ListChangedType> changes = new List<ListChangedType>();
			((IBindingList)entries).ListChanged += (s, e) => changes.Add(e.ListChangedType);

			// Adding with only a start and an end gives a two-hour entry whose ID is -1.
			entries.Add(start, start.AddHours(2));
			entries.Add(new GanttTimeEntry(start.AddDays(1), start.AddDays(3), 7, 1, "Ann", 40));
			GanttTimeEntry added = (GanttTimeEntry)((IBindingList)entries).AddNew();

			Assert.Equal(3, entries.Count);
			Assert.Same(added, entries[2]);
			// Add, Add and AddNew each raise one ItemAdded change.
			Assert.Equal(3, changes.Count);
			Assert.All(changes, change => Assert.Equal(ListChangedType.ItemAdded, change));
			Assert.Equal(TimeSpan.FromHours(2), entries[0].Length);
			Assert.Equal(-1, entries[0].ID);
			Assert.Equal(start.AddDays(3), entries[1].End);
			Assert.Equal(40, entries[1].PercentComplete);
			Assert.Equal(1, ((IProvideDataPoints)entries).IndexOf(entries[1]));

			GanttTimeEntryCollection copy = entries.Clone();
			// The clone holds new entry objects with the same owner and percent complete, whereas
			// CopyTo copies the same references.
			Assert.NotSame(entries[1], copy[1]);
			Assert.Equal("Ann", copy[1].Owner);
			Assert.Equal(40, copy[1].PercentComplete);
			GanttTimeEntry[] array = new GanttTimeEntry[3];
			entries.CopyTo(array, 0);
			Assert.Same(entries[1], array[1]);
			entries.Insert(0, new GanttTimeEntry(start, start.AddHours(1)));
			// Insert raises one more list change.
			Assert.Equal(4, changes.Count);
		}
	}
}
