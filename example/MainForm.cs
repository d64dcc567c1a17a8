using System.Drawing;
using System.Windows.Forms;
using Infragistics.Win.UltraWinCalcManager;

namespace Example
{
	/// <summary>
	/// The example's window: a tab for each part, each placing that part's control as a user would.
	/// </summary>
	internal class MainForm : Form
	{
		private TabControl tabs = new TabControl();
		private UltraCalcManager calcManager = new UltraCalcManager();

		public MainForm()
		{
			this.Text = "Controls example";
			this.Width = 800;
			this.Height = 600;
			this.tabs.Dock = DockStyle.Fill;
			this.Controls.Add(this.tabs);
			this.tabs.TabPages.Add(this.CreateCalcTab());
		}

		/// <summary>
		/// Two inputs and a label whose text the calc manager computes from them, and a grid with a computed column.
		/// </summary>
		private TabPage CreateCalcTab()
		{
			TabPage page = new TabPage("Calc");
			TextBox price = new TextBox { Name = "price", Text = "12.5", Location = new Point(10, 10) };
			TextBox quantity = new TextBox { Name = "quantity", Text = "4", Location = new Point(10, 40) };
			Label total = new Label { Name = "total", Location = new Point(10, 70), AutoSize = true };
			page.Controls.AddRange(new Control[] { price, quantity, total });

			DataGridView grid = new DataGridView { Name = "orders", Location = new Point(10, 100), Size = new Size(360, 150) };
			page.Controls.Add(grid);
			foreach (string column in new[] { "Price", "Qty", "Total" })
				grid.Columns.Add(column, column);
			grid.Rows.Add(2.5, 4);
			grid.Rows.Add(10, 3);
			grid.Rows.Add(7.25, 2);

			this.calcManager.BeginInit();
			this.calcManager.GetCalcSettings(price).PropertyName = "Text";
			this.calcManager.GetCalcSettings(quantity).PropertyName = "Text";
			this.calcManager.GetCalcSettings(total).Formula = "[price]*[quantity]";
			this.calcManager.EndInit();
			this.calcManager.GetColumnCalcSettings(grid.Columns["Total"]).Formula = "[Price]*[Qty]";
			return page;
		}
	}
}
