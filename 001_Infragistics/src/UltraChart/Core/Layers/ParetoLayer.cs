using System.Collections;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// The Pareto layer's columns: each data column's total, largest first; it draws no data.
	/// </summary>
	public class ParetoLayer : ChartLayer
	{
		private readonly ArrayList columns = new ArrayList();

		public ParetoLayer(IChartComponent component, ChartCore core)
			: base(component, core)
		{
		}

		/// <summary>The column totals, largest first.</summary>
		public ArrayList Columns
		{
			get { return this.columns; }
		}

		public void InitializeColumns()
		{
			this.columns.Clear();
			IChartData data = this.ChartData;
			for (int column = 0; data != null && column < data.GetColumnCount(); column++)
			{
				double total = 0;
				for (int row = 0; row < data.GetRowCount(); row++)
				{
					if (data.IsColumnNumeric(row, column))
						total += data.GetValue(row, column);
				}
				this.columns.Add(total);
			}
			this.columns.Sort();
			this.columns.Reverse();
		}
	}
}
