/*
 * Builds the example window: a tab control filling the form with four pages, each made by its own
 * method that creates controls, fills them with small in-memory data and sets them up. The calc
 * manager field is shared. The Calc page points it at text boxes, a label and a plain grid column,
 * and the Grid page assigns it to the grid whose lines band has a formula column. The constructor
 * adds the pages in the order Calc, Gauge, Chart, Grid, which is also the order the tabs appear.
 */
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraGauge.Resources;
using Infragistics.Win.UltraWinCalcManager;
using Infragistics.Win.UltraWinChart;
using Infragistics.Win.UltraWinGauge;
using Infragistics.Win.UltraWinGrid;

namespace Example
{
	/// <summary>
	/// The example's window: a tab for each part, each placing that part's control as a user would.
	/// </summary>
	internal class MainForm : Form
	{
		private TabControl tabs = new TabControl();
		/// <summary>
		/// One instance serves both the Calc and Grid pages.
		/// </summary>
		private UltraCalcManager calcManager = new UltraCalcManager();

		public MainForm()
		{
			this.Text = "Controls example";
			this.Width = 800;
			this.Height = 600;
			this.tabs.Dock = DockStyle.Fill;
			this.Controls.Add(this.tabs);
			this.tabs.TabPages.Add(this.CreateCalcTab());
			this.tabs.TabPages.Add(this.CreateGaugeTab());
			this.tabs.TabPages.Add(this.CreateChartTab());
			this.tabs.TabPages.Add(this.CreateGridTab());
		}

		/// <summary>
		/// Two inputs and a label whose text the calc manager computes from them, and a grid with a computed column.
		/// </summary>
		private TabPage CreateCalcTab()
		{
			TabPage page = new TabPage("Calc");
			// The Name values match the bracketed references in the formula below.
			TextBox price = new TextBox { Name = "price", Text = "12.5", Location = new Point(10, 10) };
			TextBox quantity = new TextBox { Name = "quantity", Text = "4", Location = new Point(10, 40) };
			Label total = new Label { Name = "total", Location = new Point(10, 70), AutoSize = true };
			page.Controls.AddRange(new Control[] { price, quantity, total });

			DataGridView grid = new DataGridView { Name = "orders", Location = new Point(10, 100), Size = new Size(360, 150) };
			page.Controls.Add(grid);
			foreach (string column in new[] { "Price", "Qty", "Total" })
				grid.Columns.Add(column, column);
			// Each row fills only Price and Qty; Total is left for the formula.
			grid.Rows.Add(2.5, 4);
			grid.Rows.Add(10, 3);
			grid.Rows.Add(7.25, 2);

			// The control settings are made between BeginInit and EndInit; the column formula is
			// set after EndInit.
			this.calcManager.BeginInit();
			this.calcManager.GetCalcSettings(price).PropertyName = "Text";
			this.calcManager.GetCalcSettings(quantity).PropertyName = "Text";
			// With the starting texts 12.5 and 4 the label should read 50.
			this.calcManager.GetCalcSettings(total).Formula = "[price]*[quantity]";
			this.calcManager.EndInit();
			// For the three rows this gives 10, 30 and 14.5.
			this.calcManager.GetColumnCalcSettings(grid.Columns["Total"]).Formula = "[Price]*[Qty]";
			return page;
		}

		/// <summary>
		/// Orders and their lines (two bands), the lines over a Price of 1 with a computed Total summed below each order, a template add-row under each order's lines, the group-by box, a column chooser and a combo of customers above them; the other settings each show one more of the grid's features.
		/// </summary>
		private TabPage CreateGridTab()
		{
			TabPage page = new TabPage("Grid");
			DataSet data = new DataSet();
			DataTable orders = data.Tables.Add("Orders");
			orders.Columns.Add("OrderID", typeof(int));
			orders.Columns.Add("Customer", typeof(string));
			orders.Columns.Add("Date", typeof(System.DateTime));
			orders.Columns.Add("Paid", typeof(bool));
			DataTable lines = data.Tables.Add("Lines");
			lines.Columns.Add("OrderID", typeof(int));
			lines.Columns.Add("Product", typeof(string));
			lines.Columns.Add("Price", typeof(decimal));
			lines.Columns.Add("Qty", typeof(int));
			// The relation on OrderID links each line to its order and gives the grid its second
			// band, reached as Bands[1] below.
			data.Relations.Add("OrderLines", orders.Columns["OrderID"], lines.Columns["OrderID"]);
			orders.Rows.Add(1, "Alder & Sons", new System.DateTime(2024, 3, 1), true);
			orders.Rows.Add(2, "Birch Ltd", new System.DateTime(2024, 3, 4), false);
			orders.Rows.Add(3, "Cedar Co", new System.DateTime(2024, 3, 9), false);
			// Line totals are 100, 50, 108 and 57; the Price filter further down hides the 0.1
			// line.
			lines.Rows.Add(1, "Hinges", 2.5m, 40);
			lines.Rows.Add(1, "Screws", 0.1m, 500);
			lines.Rows.Add(2, "Panels", 18m, 6);
			lines.Rows.Add(3, "Handles", 4.75m, 12);

			UltraGrid grid = new UltraGrid { Name = "ordersGrid", Dock = DockStyle.Fill };
			page.Controls.Add(grid);
			// Binding comes before the band lookups, since the bands come from the bound tables
			// and relation.
			grid.SetDataBinding(data, "Orders");
			grid.CalcManager = this.calcManager;
			UltraGridBand linesBand = grid.DisplayLayout.Bands[1];
			// Total is a column added to the lines band, not in the table; its formula uses the
			// calc manager assigned just above.
			linesBand.Columns.Add("Total").Formula = "[Price]*[Qty]";
			// {0} in the display format is replaced by the summed total.
			linesBand.Summaries.Add("TotalSum", SummaryType.Sum, linesBand.Columns["Total"]).DisplayFormat = "Sum = {0}";
			linesBand.SummaryFooterCaption = "Order total";
			linesBand.ColumnFilters["Price"].FilterConditions.Add(FilterComparisionOperator.GreaterThan, 1);
			linesBand.Override.TemplateAddRowLocation = TemplateAddRowLocation.Bottom;
			linesBand.Override.AllowRowSummaries = AllowRowSummaries.BasedOnDataType;
			// The AddNewBox is made visible in addition to the template add-row under the lines.
			grid.DisplayLayout.AddNewBox.Hidden = false;
			UltraGridOverride look = grid.DisplayLayout.Override;
			look.RowAlternateAppearance.BackColor = Color.AliceBlue;
			look.HotTrackRowAppearance.BackColor = Color.LightYellow;
			look.ActiveCellBorderThickness = 2;
			look.ActiveCellAppearance.BorderColor = Color.DarkBlue;
			// The first order starts expanded so its lines show.
			grid.Rows[0].Expanded = true;
			// Orders are edited in a template with only Customer and Date, opened from the row
			// selector image.
			UltraGridRowEditTemplate orderTemplate = new UltraGridRowEditTemplate();
			orderTemplate.AddColumn("Customer");
			orderTemplate.AddColumn("Date");
			grid.DisplayLayout.Bands[0].Override.RowEditTemplate = orderTemplate;
			grid.DisplayLayout.Bands[0].Override.RowEditTemplateUIType = RowEditTemplateUIType.RowSelectorImage;
			grid.DisplayLayout.Bands[0].Override.FixedRowIndicator = FixedRowIndicator.Button;
			grid.DisplayLayout.Bands[0].Override.FilterUIType = FilterUIType.FilterRow;
			// The orders band uses a filter row, whose Customer operator defaults to Contains;
			// Product in the lines band can also be filtered.
			grid.DisplayLayout.Bands[0].Columns["Customer"].FilterOperatorDefaultValue = FilterOperatorDefaultValue.Contains;
			linesBand.Columns["Product"].AllowRowFiltering = Infragistics.Win.DefaultableBoolean.True;
			// The group-by box, with its prompt, comes with the OutlookGroupBy view style.
			grid.DisplayLayout.ViewStyleBand = ViewStyleBand.OutlookGroupBy;
			grid.DisplayLayout.GroupByBox.Prompt = "Drag a column header here to group by that column";
			// Added after the Fill-docked grid, so under WinForms docking the chooser, and later
			// the top bar, take their edges and the grid fills what is left.
			UltraGridColumnChooser chooser = new UltraGridColumnChooser { Dock = DockStyle.Right, Width = 160 };
			page.Controls.Add(chooser);
			chooser.SourceGrid = grid;
			// The chooser lists the lines band's columns.
			chooser.CurrentBand = linesBand;
			// Fixed headers are turned on for the layout, and Product's header is fixed in the
			// lines band; lines columns can be swapped only within that band.
			grid.DisplayLayout.UseFixedHeaders = true;
			linesBand.Columns["Product"].Header.Fixed = true;
			linesBand.Override.AllowColSwapping = AllowColSwapping.WithinBand;
			grid.DisplayLayout.Bands[0].Columns["Paid"].HeaderCheckBoxVisibility = HeaderCheckBoxVisibility.Always;

			DataTable customers = new DataTable("Customers");
			customers.Columns.Add("CustomerID", typeof(int));
			customers.Columns.Add("Name", typeof(string));
			customers.Columns.Add("City", typeof(string));
			customers.Rows.Add(1, "Alder & Sons", "Leeds");
			customers.Rows.Add(2, "Birch Ltd", "York");
			customers.Rows.Add(3, "Cedar Co", "Hull");
			// A bar 28 high holds the 22-high combo at 3, leaving 3 pixels above and below.
			Panel customerBar = new Panel { Dock = DockStyle.Top, Height = 28 };
			page.Controls.Add(customerBar);
			UltraCombo customerCombo = new UltraCombo { Name = "customerCombo", Location = new Point(4, 3), Size = new Size(200, 22) };
			customerBar.Controls.Add(customerCombo);
			customerCombo.DataSource = customers;
			customerCombo.ValueMember = "CustomerID";
			customerCombo.DisplayMember = "Name";
			// Value matches on ValueMember, so 2 selects the second customer and the combo shows
			// that row's Name.
			customerCombo.Value = 2;
			return page;
		}

		/// <summary>
		/// A gauge control holding a radial gauge with a red range and a needle, a linear gauge with a bar, and a digital readout.
		/// </summary>
		private TabPage CreateGaugeTab()
		{
			TabPage page = new TabPage("Gauge");
			UltraGauge gauge = new UltraGauge { Dock = DockStyle.Fill, BackColor = Color.White };
			page.Controls.Add(gauge);

			RadialGauge radial = gauge.Gauges.AddRadialGauge();
			// The radial gauge takes the left 300 by 300; the linear and digital gauges sit beside
			// it at x 330, one above the other.
			radial.Bounds = new Rectangle(10, 10, 300, 300);
			radial.BrushElement = new SolidFillBrushElement(Color.WhiteSmoke);
			RadialGaugeScale dial = new RadialGaugeScale();
			radial.Scales.Add(dial);
			// Major ticks fall every 10, minor every 2 and labels every 20, with a red range from
			// 80 to 100 and the needle at 62.
			dial.MajorTickmarks.Frequency = 10;
			dial.MajorTickmarks.StrokeElement.Thickness = 2;
			dial.MinorTickmarks.Frequency = 2;
			dial.MinorTickmarks.StartExtent = 85;
			dial.Labels.Frequency = 20;
			dial.Labels.Extent = 68;
			dial.Ranges.Add(new ScaleRange { StartValue = 80, EndValue = 100, InnerExtent = 80, OuterExtent = 90, BrushElement = new SolidFillBrushElement(Color.Red) });
			dial.Markers.Add(new NeedleMarker { Value = 62, EndExtent = 85, BrushElement = new SolidFillBrushElement(Color.DarkBlue) });

			LinearGauge linear = gauge.Gauges.AddLinearGauge();
			linear.Bounds = new Rectangle(330, 10, 400, 100);
			linear.BrushElement = new SolidFillBrushElement(Color.WhiteSmoke);
			LinearGaugeScale bar = new LinearGaugeScale();
			linear.Scales.Add(bar);
			// The bar scale has major ticks and labels every 25 and minor ticks every 5, a gold
			// range from 0 to 20 and a bar marker at 45.
			bar.MajorTickmarks.Frequency = 25;
			bar.MajorTickmarks.StartExtent = 55;
			bar.MajorTickmarks.EndExtent = 70;
			bar.MinorTickmarks.Frequency = 5;
			bar.MinorTickmarks.StartExtent = 60;
			bar.MinorTickmarks.EndExtent = 70;
			bar.Labels.Frequency = 25;
			bar.Labels.Extent = 82;
			bar.Ranges.Add(new ScaleRange { StartValue = 0, EndValue = 20, InnerExtent = 20, OuterExtent = 50, BrushElement = new SolidFillBrushElement(Color.Gold) });
			bar.Markers.Add(new BarMarker { Value = 45, StartExtent = 25, EndExtent = 45, BrushElement = new SolidFillBrushElement(Color.SeaGreen) });

			SegmentedDigitalGauge digital = gauge.Gauges.AddSegmentedDigitalGauge();
			digital.Bounds = new Rectangle(330, 130, 400, 100);
			digital.BrushElement = new SolidFillBrushElement(Color.Black);
			digital.FontBrushElement = new SolidFillBrushElement(Color.Lime);
			// The readout shows this text as it is.
			digital.Text = "1234";
			return page;
		}

		/// <summary>
		/// A line chart of a small table of monthly sales, and beside it a histogram of a table of test scores with the X2 and Y2 axes of its curve.
		/// </summary>
		private TabPage CreateChartTab()
		{
			TabPage page = new TabPage("Chart");
			DataTable sales = new DataTable();
			sales.Columns.Add("Region", typeof(string));
			// Region plus one column per month; each row holds one region's six values.
			foreach (string month in new[] { "Jan", "Feb", "Mar", "Apr", "May", "Jun" })
				sales.Columns.Add(month, typeof(double));
			sales.Rows.Add("North", 12, 18, 15, 24, 30, 27);
			sales.Rows.Add("South", 20, 14, 22, 19, 16, 25);
			// The two charts sit side by side, 10 to 380 and 390 to 760, inside the 800-wide form.
			UltraChart lines = new UltraChart { Bounds = new Rectangle(10, 10, 370, 420), ChartType = ChartType.LineChart, EnableCrossHair = true };
			lines.TitleTop.Text = "Sales by month";
			lines.DataSource = sales;
			lines.DataBind();

			DataTable scores = new DataTable();
			scores.Columns.Add("Score", typeof(double));
			// Fifteen scores from 52 to 93 give the histogram its data.
			foreach (double score in new double[] { 52, 61, 64, 68, 70, 71, 73, 75, 75, 78, 80, 81, 84, 88, 93 })
				scores.Rows.Add(score);
			UltraChart histogram = new UltraChart { Bounds = new Rectangle(390, 10, 370, 420), ChartType = ChartType.HistogramChart };
			histogram.TitleTop.Text = "Test scores";
			histogram.DataSource = scores;
			histogram.DataBind();
			// Both secondary axes are switched on together.
			histogram.Axis.X2.Visible = histogram.Axis.Y2.Visible = true;

			// The charts are added to the page only after they are bound.
			page.Controls.AddRange(new Control[] { lines, histogram });
			return page;
		}
	}
}
