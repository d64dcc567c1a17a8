/*
 * Checks how an UltraGrid turns bound data into bands, columns and rows, and how it keeps them in
 * step with that data afterwards. Each test puts a fresh grid on a Form, binds it through Bind or
 * SetDataBinding to a DataTable, a DataSet or a list of Order objects, then reads DisplayLayout,
 * Rows and cells back. Later tests cover two-way cell values, sorting, cloning and copying a
 * layout, serializing an override, and row errors that merge Order's IDataErrorInfo with errors
 * set on the grid. Disposing each form at the end of its using block disposes the grid on it too.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;
using Infragistics.Win;
using Infragistics.Win.UltraWinGrid;
using Xunit;

namespace Tests
{
	public class GridModelTests
	{
		public class Line
		{
			public string Name { get; set; }
		}

		/// <summary>
		/// A list object with a child list and error info: the grid shows Items as each order's
		/// child band, and a negative Qty makes both Error and the Qty column error non-empty.
		/// </summary>
		public class Order : IDataErrorInfo
		{
			public string Name { get; set; }
			public int Qty { get; set; }
			public List<Line> Items { get; } = new List<Line>();

			/// <summary>
			/// Row-level error: "bad order" while Qty is below zero, otherwise the empty string,
			/// which IDataErrorInfo reads as no error.
			/// </summary>
			public string Error
			{
				get { return this.Qty < 0 ? "bad order" : string.Empty; }
			}

			/// <summary>
			/// Only the "Qty" column with a negative Qty yields "negative"; any other name, or Qty
			/// at zero or above, yields the empty string, so GetColumnsInError lists Qty alone.
			/// </summary>
			public string this[string columnName]
			{
				get { return columnName == "Qty" && this.Qty < 0 ? "negative" : string.Empty; }
			}
		}

		/// <summary>
		/// The grid is added to the form before binding, and the caller disposes the form; passing
		/// null leaves the grid unbound.
		/// </summary>
		private static UltraGrid Bind(Form form, object dataSource)
		{
			UltraGrid grid = new UltraGrid();
			form.Controls.Add(grid);
			grid.DataSource = dataSource;
			return grid;
		}

		/// <summary>
		/// A new table on each call, so no test sees another's edits; tea at 2 then coffee at 5, so
		/// coffee is row 1 in table order and row 0 once sorted by price descending.
		/// </summary>
		private static DataTable Products()
		{
			DataTable table = new DataTable("Products");
			// The caption differs from the key, so the header is shown to take DataColumn.Caption
			// while the key stays "Name".
			table.Columns.Add("Name", typeof(string)).Caption = "Product name";
			table.Columns.Add("Price", typeof(decimal));
			table.Rows.Add("tea", 2m);
			table.Rows.Add("coffee", 5m);
			return table;
		}

		[Fact]
		public void DataTableGivesABandWithItsColumnsAndARowPerRecord()
		{
			using (Form form = new Form())
			{
				UltraGrid grid = Bind(form, Products());
				UltraGridBand band = grid.DisplayLayout.Bands[0];

				Assert.Equal(1, grid.DisplayLayout.Bands.Count);
				Assert.Equal("Products", band.Key);
				Assert.Equal(new[] { "Name", "Price" }, new[] { band.Columns[0].Key, band.Columns[1].Key });
				Assert.Equal("Product name", band.Columns["Name"].Header.Caption);
				Assert.Equal(typeof(decimal), band.Columns["Price"].DataType);
				Assert.Equal(2, grid.Rows.Count);
				Assert.Equal("coffee", grid.Rows[1].Cells["Name"].Value);
			}
		}

		[Fact]
		public void ChildListGivesASecondBandAndEachRowItsChildRows()
		{
			Order first = new Order { Name = "a" };
			first.Items.Add(new Line { Name = "a1" });
			first.Items.Add(new Line { Name = "a2" });

			using (Form form = new Form())
			{
				UltraGrid grid = Bind(form, new List<Order> { first, new Order { Name = "b" } });

				// Both orders share the one child band even though order b has no lines; its child
				// rows are just empty, as the last assertion checks.
				Assert.Equal(2, grid.DisplayLayout.Bands.Count);
				UltraGridBand child = grid.DisplayLayout.Bands[1];
				Assert.Same(grid.DisplayLayout.Bands[0], child.ParentBand);
				Assert.Equal("Items", child.Key);

				RowsCollection childRows = grid.Rows[0].ChildBands["Items"].Rows;
				Assert.Equal(2, childRows.Count);
				Assert.Equal("a2", childRows[1].Cells["Name"].Value);
				Assert.Same(grid.Rows[0], childRows[0].ParentRow);
				Assert.Equal(0, grid.Rows[1].ChildBands[0].Rows.Count);
			}
		}

		[Fact]
		public void EmptyParentTableGivesTheRelationsBandTheChildTablesColumns()
		{
			DataSet data = new DataSet();
			DataTable orders = data.Tables.Add("Orders");
			orders.Columns.Add("Id", typeof(int));
			DataTable lines = data.Tables.Add("Lines");
			lines.Columns.Add("OrderId", typeof(int));
			lines.Columns.Add("Item", typeof(string));
			// The relation's name, not the child table's, becomes the key of the child band and of
			// each row's ChildBands entry.
			data.Relations.Add("OrderLines", orders.Columns["Id"], lines.Columns["OrderId"]);

			using (Form form = new Form())
			{
				UltraGrid grid = new UltraGrid();
				form.Controls.Add(grid);
				grid.SetDataBinding(data, "Orders");

				Assert.Equal(2, grid.DisplayLayout.Bands.Count);
				// Bands[1] takes its columns from the Lines schema though no order row exists yet.
				Assert.Equal(new[] { "OrderId", "Item" }, grid.DisplayLayout.Bands[1].Columns.Cast<UltraGridColumn>().Select(c => c.Key));

				orders.Rows.Add(1);
				Assert.Equal(1, grid.Rows.Count);
				Assert.Equal(0, grid.Rows[0].ChildBands["OrderLines"].Rows.Count);
			}
		}

		[Fact]
		public void ADataMemberTheSourceLacksIsRefusedAndAGoodOneBindsAfterIt()
		{
			DataSet data = new DataSet();
			data.Tables.Add(Products());

			using (Form form = new Form())
			{
				UltraGrid grid = Bind(form, null);

				// An unknown data member throws ArgumentException and leaves the grid able to bind
				// again, as the next line shows.
				Assert.Throws<ArgumentException>(() => grid.SetDataBinding(data, "NoSuchTable"));
				grid.SetDataBinding(data, "Products");
				Assert.Equal("coffee", grid.Rows[1].Cells["Name"].Value);
			}
		}

		[Fact]
		public void CellValueWritesTheSourceAndShowsItsChanges()
		{
			DataTable table = Products();

			using (Form form = new Form())
			{
				UltraGrid grid = Bind(form, table);
				UltraGridRow row = grid.Rows[0];

				// The int 3 is converted to the column's decimal type, so the table holds 3m.
				row.Cells["Price"].Value = 3;
				Assert.Equal(3m, table.Rows[0]["Price"]);

				table.Rows[0]["Price"] = 7m;
				Assert.Equal(7m, row.Cells["Price"].Value);
			}
		}

		[Fact]
		public void CellValueThatDoesNotConvertIsRefusedWithAnError()
		{
			DataTable table = Products();

			using (Form form = new Form())
			{
				UltraGrid grid = Bind(form, table);

				// "much" does not convert to decimal; any exception type is accepted, and the
				// table must keep 2m.
				Assert.ThrowsAny<Exception>(() => grid.Rows[0].Cells["Price"].Value = "much");
				Assert.Equal(2m, table.Rows[0]["Price"]);
			}
		}

		[Fact]
		public void RowsFollowRowsAddedToAndRemovedFromTheSource()
		{
			DataTable table = Products();

			using (Form form = new Form())
			{
				UltraGrid grid = Bind(form, table);
				// Keeps coffee's row object to check that removing tea above it moves that same
				// object to index 0 rather than making a new one.
				UltraGridRow coffee = grid.Rows[1];

				table.Rows.Add("milk", 1m);
				Assert.Equal(3, grid.Rows.Count);
				Assert.Equal("milk", grid.Rows[2].Cells["Name"].Value);

				table.Rows.RemoveAt(0);
				Assert.Equal(2, grid.Rows.Count);
				Assert.Same(coffee, grid.Rows[0]);
			}
		}

		[Fact]
		public void SortedColumnReordersTheRowsAndKeepsNewRowsInOrder()
		{
			DataTable table = Products();

			using (Form form = new Form())
			{
				UltraGrid grid = Bind(form, table);
				UltraGridBand band = grid.DisplayLayout.Bands[0];

				band.SetSortedColumn(band.Columns["Price"], SortIndicator.Descending, true);
				Assert.Equal("coffee", grid.Rows[0].Cells["Name"].Value);

				// A row added while sorted goes to its sorted place: cocoa at 9 comes first.
				table.Rows.Add("cocoa", 9m);
				Assert.Equal("cocoa", grid.Rows[0].Cells["Name"].Value);

				band.SetSortedColumn(band.Columns["Price"], SortIndicator.None, true);
				Assert.Equal("tea", grid.Rows[0].Cells["Name"].Value);
			}
		}

		[Fact]
		public void ALayoutsCloneKeepsItsSettingsAndACopyPutsThemBackOnTheGrid()
		{
			using (Form form = new Form())
			{
				UltraGrid grid = Bind(form, Products());
				UltraGridLayout layout = grid.DisplayLayout;
				UltraGridColumn price = layout.Bands[0].Columns["Price"];
				layout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
				layout.UseFixedHeaders = true;
				layout.Appearance.BackColor = Color.Navy;
				layout.Override.RowAppearance.BackColor = Color.Lime;
				price.ValueList = new ValueList();
				price.Header.Appearance.ForeColor = Color.Red;

				// The value list is held by reference in the clone, hence Same rather than Equal.
				UltraGridLayout saved = layout.Clone();
				Assert.Equal(ViewStyleBand.OutlookGroupBy, saved.ViewStyleBand);
				Assert.True(saved.UseFixedHeaders);
				Assert.Equal(Color.Navy, saved.Appearance.BackColor);
				Assert.Same(price.ValueList, saved.Bands[0].Columns["Price"].ValueList);
				Assert.Equal(Color.Red, saved.Bands[0].Columns["Price"].Header.Appearance.ForeColor);
				Assert.Null(layout.Clone(0).Bands[0].Columns["Price"].ValueList);

				// The clone's appearances are its own; a copy puts its settings back on the grid's bands and columns, defaults included.
				layout.Override.RowAppearance.BackColor = Color.Red;
				price.Header.Appearance.ForeColor = Color.Blue;
				price.CellActivation = Activation.NoEdit;
				price.SortIndicator = SortIndicator.Descending;
				layout.ViewStyleBand = ViewStyleBand.Vertical;
				layout.CopyFrom(saved);
				// CellActivation and SortIndicator were never set before cloning, so the copy
				// restores None, leaving no sorted column and the rows in table order, and
				// AllowEdit.
				Assert.Equal(SortIndicator.None, price.SortIndicator);
				Assert.Equal("tea", grid.Rows[0].Cells["Name"].Value);
				Assert.Equal(0, layout.Bands[0].SortedColumns.Count);
				Assert.Equal(Color.Lime, layout.Override.RowAppearance.BackColor);
				Assert.Equal(Color.Red, price.Header.Appearance.ForeColor);
				Assert.Equal(Activation.AllowEdit, price.CellActivation);
				Assert.Equal(ViewStyleBand.OutlookGroupBy, layout.ViewStyleBand);

				// A saved and read-back override keeps its appearances.
				BinaryFormatter formatter = new BinaryFormatter();
				MemoryStream stream = new MemoryStream();
				formatter.Serialize(stream, layout.Override);
				stream.Position = 0;
				Assert.Equal(Color.Lime, ((UltraGridOverride)formatter.Deserialize(stream)).RowAppearance.BackColor);
			}
		}

		[Fact]
		public void RowReportsTheErrorsOfItsListObjectAndItsOwn()
		{
			using (Form form = new Form())
			{
				UltraGrid grid = Bind(form, new List<Order> { new Order { Name = "a", Qty = -1 }, new Order { Name = "b", Qty = 1 } });
				UltraGridRow bad = grid.Rows[0];
				UltraGridRow good = grid.Rows[1];

				// These come straight from Order's Error and indexer, as the grid holds no error
				// of its own for this row yet.
				Assert.Equal("bad order", bad.DataErrorInfoResolved.RowError);
				Assert.Equal("negative", bad.DataErrorInfoResolved.GetColumnError("Qty"));
				Assert.Equal(new[] { bad.Band.Columns["Qty"] }, bad.DataErrorInfoResolved.GetColumnsInError());
				Assert.False(good.DataErrorInfoResolved.HasErrors);

				// The grid's own error for a row comes before the list object's.
				good.DataErrorInfo.SetColumnError("Name", "taken");
				Assert.Equal("taken", good.DataErrorInfoResolved.GetColumnError("Name"));
				// HasErrors turns true from the grid's own error alone, since this order reports
				// none.
				Assert.True(good.DataErrorInfoResolved.HasErrors);
				// A column of the Items band does not belong to this row's band and is refused.
				Assert.Throws<ArgumentException>(() => good.DataErrorInfo.SetColumnError(grid.DisplayLayout.Bands[1].Columns[0], "x"));
			}
		}
	}
}
