/*
 * Tests UltraCalcManager formulas over a plain DataGridView. A column formula fills Total for
 * every row and follows edits, added rows and removed rows. Formulas on labels read a row picked
 * by index or by a column value. A missing reference gives #REF!, and clearing the formula stops
 * updates. xUnit makes a new instance for each test, so the constructor builds a fresh form and
 * grid each time, and Dispose frees the form and the manager.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Win.UltraWinCalcManager;
using Xunit;

namespace Tests
{
	public class GridFormulaTests : IDisposable
	{
		private readonly Form form = new Form();
		/// <summary>
		/// Formulas reach the grid by this name, as in //grid(1).
		/// </summary>
		private readonly DataGridView grid = new DataGridView { Name = "grid" };
		private readonly UltraCalcManager manager = new UltraCalcManager();

		public GridFormulaTests()
		{
			this.form.Controls.Add(this.grid);
			foreach (string name in new[] { "Price", "Qty", "Total" })
				this.grid.Columns.Add(name, name);

			// The values are doubles, so computed Totals are doubles too. Total is left empty for
			// the formula to fill.
			this.grid.Rows.Add(2.0, 3.0);
			this.grid.Rows.Add(5.0, 1.0);
			this.grid.Rows.Add(4.0, 2.0);
		}

		public void Dispose()
		{
			this.form.Dispose();
			this.manager.Dispose();
		}

		private object[] Column(string name)
		{
			// Skips the grid's new-row placeholder so only the entered rows appear.
			return this.grid.Rows.Cast<DataGridViewRow>().Where(r => !r.IsNewRow).Select(r => r.Cells[name].Value).ToArray();
		}

		[Fact]
		public void FormulaColumnFollowsEveryRow()
		{
			this.manager.GetColumnCalcSettings(this.grid.Columns["Total"]).Formula = "[Price]*[Qty]";
			// Price times Qty: 2*3=6, 5*1=5 and 4*2=8.
			Assert.Equal(new object[] { 6.0, 5.0, 8.0 }, this.Column("Total"));

			this.grid.Rows[1].Cells["Price"].Value = 7.0;
			Assert.Equal(new object[] { 6.0, 7.0, 8.0 }, this.Column("Total"));

			this.grid.Rows.Add(1.5, 2.0);
			Assert.Equal(3.0, this.grid.Rows[3].Cells["Total"].Value);

			// After the first row is removed, the rows give 7*2=14, 4*2=8 and 1.5*2=3.
			this.grid.Rows.RemoveAt(0);
			this.grid.Rows[0].Cells["Qty"].Value = 2.0;
			Assert.Equal(new object[] { 14.0, 8.0, 3.0 }, this.Column("Total"));
		}

		[Fact]
		public void FormulasReadWholeColumnsAndChosenRows()
		{
			this.manager.GetColumnCalcSettings(this.grid.Columns["Total"]).Formula = "median([Price])+[Qty]";
			// The median of the prices 2, 5 and 4 is 4. Adding Qty 3, 1 and 2 gives 7, 5 and 6.
			Assert.Equal(new object[] { 7.0, 5.0, 6.0 }, this.Column("Total"));

			Label second = new Label { Name = "second" }, qtyTwo = new Label { Name = "qtyTwo" };
			this.form.Controls.Add(second);
			this.form.Controls.Add(qtyTwo);
			// (1) picks row index 1, whose Price is 5. (Qty=2) picks the row with Qty 2, whose
			// Price 4 times 10 gives 40.
			this.manager.GetCalcSettings(second).Formula = "[//grid(1)/Price]";
			this.manager.GetCalcSettings(qtyTwo).Formula = "[//grid(Qty=2)/Price]*10";
			Assert.Equal("5", second.Text);
			Assert.Equal("40", qtyTwo.Text);

			this.grid.Rows[1].Cells["Price"].Value = 9.0;
			Assert.Equal("9", second.Text);
			// The median of 2, 9 and 4 is still 4, so Total does not change while the label does.
			Assert.Equal(new object[] { 7.0, 5.0, 6.0 }, this.Column("Total"));
		}

		[Fact]
		public void MissingColumnGivesErrorValue()
		{
			this.manager.GetColumnCalcSettings(this.grid.Columns["Total"]).Formula = "[Nope]*2";
			Assert.Equal(new object[] { "#REF!", "#REF!", "#REF!" }, this.Column("Total"));
		}

		[Fact]
		public void RemovedFormulaLeavesCellsAlone()
		{
			DataGridViewColumnCalcSettings settings = this.manager.GetColumnCalcSettings(this.grid.Columns["Total"]);
			settings.Formula = "[Price]+[Qty]";
			settings.Formula = null;

			this.grid.Rows[0].Cells["Price"].Value = 100.0;
			// Total keeps the sums computed before the formula was cleared (2+3, 5+1, 4+2); 100+3
			// is never written.
			Assert.Equal(new object[] { 5.0, 6.0, 6.0 }, this.Column("Total"));
		}
	}
}
