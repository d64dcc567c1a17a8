/*
 * Draws the rows of a stacked line chart as polylines set at running column sums.
 * FillSceneGraphStacked reads the layer's ChartData. It maps each column index through axisX and
 * each running sum through axisY, and collects the points of a row into a run. AddStackedLine
 * turns that run into one styled Polyline and then empties it.
 */
using System.Drawing;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Core.Layers
{
	/// <summary>
	/// The area chart's layer; it draws no areas, and stacks the lines of a stacked line chart.
	/// </summary>
	public class AreaLayer : ChartLayer
	{
		public AreaLayer(IChartComponent component, ChartCore core) : base(component, core)
		{
		}

		/// <summary>
		/// Draws each row as a line at the running sum of the rows up to it (percents for a Complete stack).
		/// </summary>
		public static void FillSceneGraphStacked(ChartLayer layer, StackStyle stackStyle, NullHandling nullHandling, IAdvanceAxis axisY, IAdvanceAxis axisX, float splineTension, SceneGraph scene, int thickness, LineStyle lineStyle)
		{
			IChartData data = layer.ChartData;
			int rows = data.GetRowCount(), columns = data.GetColumnCount();
			// Each column's running total carries across rows, so row i is drawn at the sum of
			// rows 0 through i.
			double[] sums = new double[columns];
			// Sums of absolute values per column are the 100 percent base of a Complete stack:
			// values 30 and -10 give 40, so they stack as 75 and then 50.
			double[] totals = new double[columns];
			for (int j = 0; j < columns; j++)
			{
				for (int i = 0; i < rows; i++)
					totals[j] += data.GetObjectValue(i, j) == null ? 0 : System.Math.Abs(data.GetValue(i, j));
			}
			for (int i = 0; i < rows; i++)
			{
				PrimitiveCollection run = new PrimitiveCollection();
				for (int j = 0; j < columns; j++)
				{
					bool empty = data.GetObjectValue(i, j) == null;
					double value = empty ? 0 : data.GetValue(i, j);
					// A column whose total is zero keeps its raw values, so nothing is divided by
					// zero.
					if (stackStyle == StackStyle.Complete && totals[j] != 0)
						value = value * 100 / totals[j];
					// A missing value adds 0, so the rows above it stack as though it were zero.
					sums[j] += value;
					if (empty && nullHandling == NullHandling.DontPlot)
					{
						// Under DontPlot a missing value ends the row's current polyline, and the
						// next column starts a new one, which leaves a gap.
						AddStackedLine(layer, run, i, splineTension, scene, thickness, lineStyle);
						continue;
					}
					DataPoint point = new DataPoint((int)axisX.Map(j), (int)NumericAxis.ConstrainForGdi(axisY.Map(sums[j])));
					point.Row = i;
					point.Column = j;
					point.Value = sums[j];
					point.Layer = layer;
					point.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
					run.Add(point);
				}
				AddStackedLine(layer, run, i, splineTension, scene, thickness, lineStyle);
			}
		}

		private static void AddStackedLine(ChartLayer layer, PrimitiveCollection run, int row, float splineTension, SceneGraph scene, int thickness, LineStyle lineStyle)
		{
			if (run.Count > 0)
			{
				Polyline line = new Polyline((DataPoint[])run.ToArray(typeof(DataPoint)));
				// Both Row and Column take the row index.
				line.Row = line.Column = row;
				line.Layer = layer;
				line.Path = layer.Path;
				line.Chart = layer.ChartCore.ChartType;
				line.splineTension = splineTension;
				line.lineStyle = lineStyle;
				line.PE = layer.GetPE(line, null, null, true).Clone();
				line.PE.StrokeWidth = thickness;
				line.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
				scene.Add(line);
			}
			// The run is emptied even when nothing was drawn, so the caller reuses it for the next
			// run.
			run.Clear();
		}
	}
}
