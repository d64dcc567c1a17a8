/*
 * Builds a histogram chart layer with an optional bell-curve overlay. InitializeChartData collects
 * numeric values from the chart's series, or from its data grid, into Data and counts them into
 * Bins: by exact value, or into equal-width ranges on a numeric X axis. It also computes the mean,
 * the population standard deviation and the curve's range. FillSceneGraph runs that step first,
 * then draws each bin as a Box column on the X/Y axes. When the line appearance is visible, it
 * samples a normal-distribution curve at 21 points onto the X2 (or X) and Y2 axes, drawn as a
 * Polyline or a filled Polygon. Bins, Data and the statistics are rebuilt on each fill, but
 * BinSize keeps its last value when the axis tickmark style does not set it.
 */
using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Collections.Generic;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Core.Primitives;

namespace Infragistics.UltraChart.Core.Layers
{
	#region HistogramLayer

	public class HistogramLayer : ChartLayer
	{
        #region Member variables

        private IChartData _histogramData;
        private IChartData _lineData;
        /// <summary>
        /// Keys are ascending bin lower bounds, or exact data values when no bin size is applied;
        /// values are how many data values fall in that bin. SortedList order lets the column loop
        /// and the table builder walk the bins left to right.
        /// </summary>
        private SortedList<double, int> _bins;
        private double _linePeak;
        private double _lineMin;
        private double _lineMax;
        /// <summary>
        /// Population mean of Data, set by InitializeChartData and read by the curve formula in
        /// FillSceneGraph.
        /// </summary>
        private double _mean;
        private double _stdDev;
        /// <summary>
        /// Width of one numeric bin in X-axis units; it persists between calls, and a computed size
        /// of zero is replaced by 1.
        /// </summary>
        private double _binSize;

        #endregion //Member variables

        #region Properties

        /// <summary>
        /// Chart data collection.
        /// </summary>
        internal ArrayList Data
        {
            get;
            set;
        }

        /// <summary>
        /// The underlying scene passed down from the control.
        /// </summary>
        internal SceneGraph Scene
        {
            get;
            set;
        }

        /// <summary>
        /// Chart data for the bins.
        /// </summary>
        internal IChartData HistogramData
        {
            get { return _histogramData; }            
            set { _histogramData = value; }
        }

        /// <summary>
        /// Chart data for the line series.
        /// </summary>
        internal IChartData LineData
        {
            get { return _lineData; }            
            set { _lineData = value; }
        }

        /// <summary>
        /// A collection of bins mapping lower bin values to value counts for the bin.
        /// </summary>
        internal SortedList<double, int> Bins
        {
            get { return _bins; }
            set { _bins = value; }
        }

        /// <summary>
        /// The peak of the bell curve.
        /// </summary>
        internal double LinePeak
        {
            get { return _linePeak; }
            set { _linePeak = value; }
        }

        /// <summary>
        /// The minimum value for bell values.
        /// </summary>
        internal double LineMin
        {
            get { return _lineMin; }
            set { _lineMin = value; }
        }

        /// <summary>
        /// The maximum value for bell values.
        /// </summary>
        internal double LineMax
        {
            get { return _lineMax; }
            set { _lineMax = value; }
        }

        /// <summary>
        /// The mean value of the set of data.
        /// </summary>
        internal double Mean
        {
            get { return _mean; }
            set { _mean = value; }
        }

        /// <summary>
        /// The standard deviation of the set of data.
        /// </summary>
        internal double StdDev
        {
            get { return _stdDev; }
            set { _stdDev = value; }
        }

        /// <summary>
        /// The size of the histogram bin.
        /// </summary>
        internal double BinSize
        {
            get { return _binSize; }
            set { _binSize = value; }
        }

        #endregion //Properties

        #region Constructor

        public HistogramLayer(IChartComponent component, ChartCore core)
            : base(component, core)
        {
            // Both collections must exist before InitializeChartData, which clears and refills
            // them on every fill.
            Data = new ArrayList();
            Bins = new SortedList<double, int>();
        }

        #endregion //Constructor

        #region Methods

        public override void FillSceneGraph(SceneGraph scene)
        {
            base.FillSceneGraph(scene);

            #region Initialize Chart Data and Containers

            // Rebuilds Bins, Data and the statistics from the current data before any drawing;
            // everything below reads that state.
            InitializeChartData();

            // Columns are collected here first, so their position in the scene relative to the
            // curve can be chosen later.
            PrimitiveCollection pc = new PrimitiveCollection();

            #endregion //Initialize Chart Data and Containers

            #region Create the Bell Curve Points

            DataPoint[] points = new DataPoint[21];
            // Twenty-one fractions from 0 to 1 in steps of 0.05; each places one curve sample at
            // LineMin + fraction × (LineMax − LineMin), so 0.25 over 10..30 gives x = 15.
            double[] distributions = { 0, 0.05, 0.1, 0.15, 0.2, 0.25, 0.3, 0.35, 0.4, 0.45, 0.5, 0.55, 0.6, 0.65, 0.7, 0.75, 0.8, 0.85, 0.9, 0.95, 1 };
            double mappedX, xValue, value;

            IAdvanceAxis chartAxisX = (IAdvanceAxis)Grid["X"];
            IAdvanceAxis chartAxisY = (IAdvanceAxis)Grid["Y"];
            // A composite chart's layer has one X axis, which the curve then shares.
            IAdvanceAxis lineAxisX = (IAdvanceAxis)(Grid["X2"] ?? Grid["X"]);
            // The curve's densities are mapped on Y2, separate from the Y axis used for bin
            // counts.
            IAdvanceAxis lineAxisY = (IAdvanceAxis)Grid["Y2"];

            // Without all four axes nothing is added to the scene, not even the columns.
            if (chartAxisX == null || chartAxisY == null || lineAxisX == null || lineAxisY == null)
            {
                return;
            }

            #endregion //Create the Bell Curve Points

            #region Grab the Appearance

            // Cast with as, so a non-histogram appearance yields null; both drawing blocks are
            // then skipped, and only the empty collection is added.
            HistogramChartAppearance appearance = this.GetAppearance() as HistogramChartAppearance;

            #endregion //Grab the Appearance

            #region Bins

            // Columns are built only when the column appearance is visible; otherwise pc stays
            // empty but is still added to the scene below.
            if (appearance != null && appearance.ColumnAppearance != null &&
                appearance.ColumnAppearance.Visible)
            {
                double dataPointValue = 0;

                double spacing = appearance.ColumnAppearance.ColumnSpacing;
                // Negative spacing is clamped so the string-axis width formula never divides by
                // less than Bins.Count column widths.
                if (spacing < 0.0)
                {
                    spacing = 0.0;
                }

                double effClusterWidth = Bins.Count;

                if (!appearance.ColumnAppearance.StringAxis && this.BinSize > 0)
                {
                    effClusterWidth *= this.BinSize;
                }

                double markerWidth = 0.0;
                double axisXRange = chartAxisX.MapMaximum - chartAxisX.MapMinimum;
                
                if (appearance.ColumnAppearance.StringAxis)
                {
                    // The X range holds Bins.Count columns plus Bins.Count − 1 gaps of spacing ×
                    // column width; a 400-pixel range, 5 bins and spacing 0.25 give 400 / (5 + 4 ×
                    // 0.25) = 66.67 pixels per column.
                    markerWidth = axisXRange / (Bins.Count + (Bins.Count - 1) * spacing);
                }
                else
                {
                    // Since the bins are numbers, we need to get the width from the axis.
                    markerWidth = Math.Abs( chartAxisX.Map( 2d ) - chartAxisX.Map( 1d ) ) * this.BinSize;
                }

                // draw column markers                             
                double reachX, reachY;
                int index = 0;
                NumericSeries clusterSeries = new NumericSeries();

                foreach (KeyValuePair<double, int> kvp in this.Bins)
                {
                    value = Convert.ToDouble(kvp.Value);
                    // Column height in pixels is the distance between the mapped count and
                    // MapMinimum; MapMinimum 300 and Map(value) 180 give a 120-pixel column whose
                    // top is at 180.
                    reachY = chartAxisY.MapMinimum - chartAxisY.Map(value);
                    
                    // String-axis columns sit at their ordinal position; numeric-axis columns sit
                    // at their bin's lower bound, so a bin keyed 5 starts at Map(5).
                    dataPointValue = index;
                    if (!appearance.ColumnAppearance.StringAxis && this.BinSize > 0)
                        dataPointValue = kvp.Key;

                    reachX = chartAxisX.Map(dataPointValue);

                    // Position and width are truncated to whole pixels, while the height is
                    // rounded up, so a fractional height such as 0.4 still draws one pixel.
                    Rectangle r = new Rectangle((int)reachX,
                            (int)(chartAxisY.Map(value)),
                            (int)(markerWidth),
                            (int)(Math.Ceiling(reachY)));

                    // Create the box
                    Box box = new Box(r);
                    
                    // The data point carries the bin's count as its value and the bin key as its
                    // label.
                    NumericDataPoint ndp = new NumericDataPoint(value, kvp.Key.ToString(), false);

                    // All columns share this one series, which grows as the loop runs, so every
                    // box's Series refers to the same collection.
                    clusterSeries.Points.Add(ndp);
                    
                    box.Row = 0;
                    box.Column = index;
                    box.Layer = this;
                    box.Path = string.Empty;
                    box.Value = value;
                    box.Visible = true;
                    box.Chart = ChartType.HistogramChart;
                    box.Caps =
                        PCaps.HitTest |
                        PCaps.Skin |
                        PCaps.Tooltip;

                    // Support the toollip formatting, etc ...
                    ChartCore.Environment["DATA_VALUE"] = value;
                    ChartCore.Environment["ITEM_LABEL"] = kvp.Key;									
					
                    // The environment entries set just above hold this box's count and key while
                    // its data point, series and paint element are assigned; the next iteration
                    // overwrites them.
                    box.DataPoint = ndp;
                    box.Series = clusterSeries;

                    // Pull the PE
                    PaintElement pe = GetPE(box, box.DataPoint, box.Series);
                    box.PE = pe;
                    
                    pc.Add(box);

                    // index tracks the position in the sorted Bins; it is both the string-axis X
                    // value and the box's Column.
                    index++;
                }
            }

            #endregion // Bins

            #region Bell Curve

            // Only work with the data if it has been loading in properly earlier in the method
            if (appearance != null && appearance.LineAppearance != null && appearance.LineAppearance.Visible && this.Data.Count > 0 && this.LineData != null)
            {		        
                if ( lineAxisX != null )
                {
                    // The bell curve values must not affect the user's data range.
                    // Smart axis doesn't consider this line series since the chart engine
                    // gets the max/min values from the dataset instead of querying the layers for
                    // their max/min values. As such, fall back on the custom axis handling.
                    if ( lineAxisX.RangeType == AxisRangeType.Custom ||
                        ((AxisAppearance)((Axis)lineAxisX).GetAppearance()).TickmarkStyle == AxisTickStyle.Smart ) 
                    {
						// With a custom range or Smart tickmarks, the curve spans the axis limits
						// instead of the data minimum and maximum set by InitializeChartData.
						this.LineMin = (double)lineAxisX.Minimum;
						this.LineMax = (double)lineAxisX.Maximum;
					}
                }

                    // Samples are evenly spaced across LineMin..LineMax, and every point shares
                    // this one series.
                    NumericSeries lineSeries = new NumericSeries();
                    for (int z = 0; z < distributions.Length; z++)
                    {
                        //Formula for the normal distribution function
                        xValue = LineMin + ((LineMax - LineMin) * distributions[z]);                        
                        // Normal density e^(−(x−μ)²/(2σ²)) / (σ√(2π)); for μ = 5, σ = 2 and x = 5
                        // this is about 0.1995 (equal to LinePeak), and at x = 7 it drops to about
                        // 0.121.
                        value = 1 / (StdDev * Math.Sqrt(2 * Math.PI)) * (Math.Pow(Math.E, (Math.Pow((xValue - this.Mean), 2) / (2 * StdDev * StdDev)) * -1));
                        
                        mappedX = lineAxisX.Map(xValue);

                        double dblY = lineAxisY.Map(value);
                        int intX, intY;

                        // Pixel positions are capped at Int32.MaxValue before conversion;
                        // Convert.ToInt32 rounds to the nearest integer, with ties going to even.
                        if (mappedX <= Int32.MaxValue)                        
                            intX = Convert.ToInt32(mappedX);                        
                        else                        
                            intX = Int32.MaxValue;
                        
                        if (dblY <= Int32.MaxValue)                        
                            intY = Convert.ToInt32(dblY);                        
                        else                        
                            intY = Int32.MaxValue;  
                        
                        points[z] = new DataPoint(intX, intY);
                        // Curve values are labelled with up to two decimals, so 0.19947 shows as
                        // 0.2.
                        NumericDataPoint ndp = new NumericDataPoint(value, value.ToString("0.##"), false);

                        lineSeries.Points.Add(ndp);

                        points[z].Row = z;
                        points[z].Column = 0;
                        points[z].Layer = this;
                        points[z].Path = "";
                        points[z].Value = value;
                        points[z].Visible = true;
                        points[z].Chart = ChartType.HistogramChart;
                        points[z].Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;                        

                        points[z].DataPoint = ndp;
                        points[z].Series = lineSeries;
                    }

                    if (appearance.LineAppearance.FillArea)
                    {
                        // Two extra slots close the shape: after the 21 curve points come the
                        // bottom-right and then the bottom-left corner of OuterBound, so the area
                        // under the curve is filled down to the layer's bottom edge.
                        DataPoint[] polyPoints = new DataPoint[points.Length + 2];

                        polyPoints[polyPoints.Length - 1] = new DataPoint(OuterBound.Left, OuterBound.Bottom);
                        polyPoints[polyPoints.Length - 2] = new DataPoint(OuterBound.Right, OuterBound.Bottom);

                        for (int y = 0; y < points.Length; y++)
                        {
                            polyPoints[y] = points[y];
                        }

                        Polygon p = new Polygon(polyPoints);
                        p.PE = appearance.LineAppearance.PE;
                        p.splineTension = 0.5f;
                        p.flatBottom = true;
                        p.lineStyle = new LineStyle(appearance.LineAppearance.StartStyle, appearance.LineAppearance.EndStyle, appearance.LineAppearance.DrawStyle);

                        p.Row = p.Column = 0;
                        p.Layer = this;
                        p.Path = "";
                        p.Value = 0;
                        p.Visible = true;
                        p.Chart = ChartType.HistogramChart;
                        p.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;

                        // The filled curve goes into the scene before the columns; in the unfilled
                        // branch below, the columns go first and the line follows.
                        scene.Add(p);

                        // Add the histogram columns to the scene graph.
                        scene.AddRange(pc.ToArray());
                    }
                    else
                    {
                        // Add the histogram columns to the scene graph.
						scene.AddRange(pc.ToArray());

                        Polyline poly = new Polyline(points);
						poly.PE = appearance.LineAppearance.PE;
						poly.splineTension = 0.5f;
						poly.lineStyle = new LineStyle(appearance.LineAppearance.StartStyle, appearance.LineAppearance.EndStyle, appearance.LineAppearance.DrawStyle);

						poly.Row = poly.Column = 0;
						poly.Layer = this;
						poly.Path = string.Empty;
						poly.Value = 0;
						poly.Visible = true;
						poly.Chart = ChartType.HistogramChart;
						poly.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;

                        scene.Add(poly);
                    }
            }
            else
            {
                // Add the histogram columns to the scene graph.
				scene.AddRange(pc.ToArray());
            }

            #endregion //Bell Curve
        }

        protected override void ValidateDataForChart()
        {
            // Adds no histogram-specific checks; validation rests entirely with the base layer.
            base.ValidateDataForChart();
        }

        /// <summary>
        /// The message describing why the data that was assigned to the chart was invalid.
        /// </summary>
        /// <returns></returns>
        public override string GetDataInvalidMessage()
        {
            #region Histogram Message

            // Fixed text, the same whatever made the data invalid.
            return "Histogram Chart Error: You must provide at least one row and one numeric column.";

            #endregion //Histogram Message
        }

        /// <summary>
        /// Retrieves the largest value in the collection.
        /// </summary>
        /// <param name="list">The collection.</param>
        /// <returns>The largest value.</returns>
        private int GetLargestTotal(SortedList list)
        {
            // Starts at 0, so an empty list or one holding only zero or negative counts returns 0;
            // every value must be a boxed int for the cast to succeed.
            int max = 0;

            foreach (DictionaryEntry de in list)
            {
                if ((int)de.Value > max)
                    max = (int)de.Value;
            }

            return max;
        }
       
        internal void InitializeChartData()
        {
            // Filled at the end with one column per bin and a single row of counts.
            DataTable table          = new DataTable();
            // Cleared first, so repeated fills do not accumulate values from earlier data.
            this.Bins.Clear();
            this.Data.Clear();

            HistogramChartAppearance appearance = this.GetAppearance( ) as HistogramChartAppearance;	

            // Use the column index and series when determining the column to use.
            //
            SeriesCollection seriesColl = this.component.GetChartAppearance( ChartAppearanceTypes.Series ) as SeriesCollection;
            // When ColumnIndex names a valid series, a clone is narrowed to that one series, so
            // the shared collection is left untouched. A null series collection skips this
            // check and is handled by the later null test.
            if ( null != appearance && null != seriesColl && appearance.ColumnIndex >= 0 && appearance.ColumnIndex < seriesColl.Count )
            {
                seriesColl = seriesColl.Clone( );
                ISeries series = seriesColl[ appearance.ColumnIndex ];
                seriesColl.Clear( );
                seriesColl.Add( series );
            }
            if ( null != seriesColl && seriesColl.Count > 0 )
            {
                // Only NumericSeries contribute, and other series types are skipped. Each value
                // goes into Data and is counted in Bins by its exact value, so 3, 3, 4 gives {3:
                // 2, 4: 1}; these bins stay unless range bins replace them below.
                foreach ( ISeries series in seriesColl.ToArray( ) )
                {
                    NumericSeries numSeries = series as NumericSeries;
                    if ( null != numSeries )
                    {
                        foreach ( NumericDataPoint ndp in numSeries.Points )
                        {
                            this.Data.Add( ndp.Value );

                            double binValue2 = ndp.Value;
                            if ( !Bins.ContainsKey( binValue2 ) )
                            {
                                Bins.Add( binValue2, 1 );
                            }
                            else
                            {
                                Bins[ binValue2 ] = Bins[ binValue2 ] + 1;
                            }
                        }
                    }
                }
            }
            else
            {
                //fill the data array with our values from the data structure
                for (int i = 0; i < data.GetRowCount(); i++)
            {
                // Without series, the raw data grid is read: with a valid ColumnIndex, one value
                // per row from that column; otherwise every cell of every row.
                for (int j = 0; j < data.GetColumnCount(); j++)
                {
                        double value;

                        // Use the column index when determining the column to use.
                        //
                        if ( null != appearance && appearance.ColumnIndex >= 0 && appearance.ColumnIndex < data.GetColumnCount( ) )
                        {
                            value = Convert.ToDouble( data.GetObjectValue( i, appearance.ColumnIndex ) );
                            // Setting j to the column count ends the inner loop after this single
                            // value, so the chosen column is read once per row.
                            j = data.GetColumnCount( );
                        }
                        else
                        {
                            value = Convert.ToDouble( data.GetObjectValue( i, j ) );
                        }

						this.Data.Add(value);
					
						// Build the bins
						double binValue = Convert.ToDouble(value);
					
						if (!Bins.ContainsKey(binValue))
						{
							Bins.Add(binValue, 1);
						}
						else
						{
							Bins[binValue] = Bins[binValue] + 1;
						}
				}
            }
            }

                // With no values, the method returns before HistogramData, LineData or the
                // statistics are reassigned.
                if (this.Data.Count == 0)
                    return;

            // Sorting ascending makes Data[0] the minimum and the last entry the maximum, which
            // both the bin range and the curve range rely on.
            this.Data.Sort();

            #region Bin Size
            
            double min, max;                        
            AxisAppearance axisAppearance = null;

            // Range bins are built only when columns are not on a string axis; otherwise the
            // exact-value bins above are kept.
            if ( null != appearance && !appearance.ColumnAppearance.StringAxis )
            {
                min = Convert.ToDouble(this.Data[0]);
                max = Convert.ToDouble(this.Data[this.Data.Count - 1]);                           
            
                Axis axis = Grid[ "X" ] as Axis;

                // Only a NumericAxis sets axisAppearance; when it stays null, the rebinning below
                // is skipped as well.
                if( axis is NumericAxis )
                {					
                    axisAppearance = axis.GetAppearance( ) as AxisAppearance;
                    axisAppearance.SetNoUpdate( true );
					
					// If a custom labels format is being defined, do not modify the ItemFormat.
					if (axisAppearance.Labels.ItemFormat != AxisItemLabelFormat.Custom)
						axisAppearance.Labels.ItemFormat = AxisItemLabelFormat.DataValue;

                    axisAppearance.SetNoUpdate( false );				
                }
            
                if (axisAppearance != null)
                {
                    if (axisAppearance.RangeType == AxisRangeType.Custom)
                    {
                        // A custom axis range replaces the data extremes, so values outside it are
                        // skipped or piled into the last bin; a reversed range collapses to max.
                        min = (double)axisAppearance.RangeMin;
                        max = (double)axisAppearance.RangeMax;

					    if ( min > max )						
						    min = max;
                    }
				
                    // Only DataInterval and Percentage set BinSize; Percentage 10 over 0..50 gives
                    // (50 − 0) × 10 / 100 = 5. Any other style keeps the previous BinSize.
                    switch (axisAppearance.TickmarkStyle)
                    {
                        case AxisTickStyle.DataInterval:
                            this.BinSize = axisAppearance.TickmarkInterval;
                            break;
                        case AxisTickStyle.Percentage:
                            if (axisAppearance.TickmarkPercentage != 0)
							    this.BinSize = (max - min) * axisAppearance.TickmarkPercentage / 100;
                            else
                                this.BinSize = 1d;
                            break;
                    }

				    if ( this.BinSize == 0.0d )
					    this.BinSize = 1.0d; // Fail safe
                            
                    Bins.Clear( );
                    decimal binStart = Convert.ToDecimal(min);
                    decimal binEnd = Convert.ToDecimal(max);
                    decimal binStep = Convert.ToDecimal(this.BinSize);

                    // Bounds are stepped in decimal, so repeated steps of 0.1 land exactly on 0.1,
                    // 0.2, 0.3 without drift. Keys run from min while below max: min 0, max 10 and
                    // size 2.5 give 0, 2.5, 5 and 7.5. When min equals max, no bins are created
                    // and nothing is counted.
                    for (decimal i = binStart; i < binEnd; i += binStep)
                        Bins.Add(Convert.ToDouble(i), 0);                
				 
                    if (Bins.Count > 0)
                    {
                      for (int i = 0; i < this.Data.Count; i++)
                      {
                            double d = Convert.ToDouble(this.Data[i]);
                            // Values below min, which only a custom range allows, are not counted.
                            if (d < min)
                                continue;
                            // Floor the value rather than round since we don't want to return
                            // Bins.Count value.
                            int index = (int)Math.Min(Bins.Count - 1, Math.Floor(Math.Round(System.Math.Abs(d - min) / BinSize, 5)));
                            // The quotient is rounded to 5 decimals before flooring, so floating
                            // error does not push a value into the bin below; with min 0, size 0.1
                            // and d = 0.3, 2.9999999999999996 becomes 3, which picks key 0.3. A
                            // value equal to max (10 / 2.5 = 4 with four bins) lands in the last
                            // bin.
                            double binKey = Bins.Keys[index];

                            Bins[binKey] = Bins[binKey] + 1;
                      }
		            }
                }
            }
            #endregion //Bin Size

            #region Set the Histogram Bins
            
            if (Bins.Count > 0)
            {
                // One row of counts aligned with the columns: SortedList enumerates keys in
                // ascending order, so IndexOfKey gives the same position as the column just added.
                object[] row = new Object[Bins.Count];

                foreach (KeyValuePair<double, int> kvp in Bins)
                {
                    table.Columns.Add(kvp.Key.ToString(), typeof(System.Double));
                    row[Bins.IndexOfKey(kvp.Key)] = kvp.Value;
                }

                table.Rows.Add(row);
            }

            // Assigned even when Bins is empty, which gives an adapter over a table with no
            // columns.
            this.HistogramData = new DataTableToChartAdapter(table);

            #endregion //Set the Histogram Bins

            #region Set the Bell Curve Values

            if (this.Data.Count > 0)
            {
                this.LineMin = Convert.ToDouble(this.Data[0]);
                this.LineMax = Convert.ToDouble(this.Data[this.Data.Count - 1]);
                // When every value is the same there is no spread for a curve. LineData is
                // cleared, which turns the curve off in FillSceneGraph, and Mean, StdDev and
                // LinePeak keep their old values.
                if (this.LineMin == this.LineMax)
                {
                    this.LineData = null;
                    return;
                }

                int dataCount = this.Data.Count;
                double dataSum = 0;
                for (int i = 0; i < dataCount; i++)
                {
                    dataSum += Convert.ToDouble(this.Data[i]);
                }

                this.Mean = dataSum / dataCount;

                double sumOfMeanDifferencesSquard = 0;
                for (int i = 0; i < dataCount; i++)
                {
                    sumOfMeanDifferencesSquard += System.Math.Pow(Convert.ToDouble(this.Data[i]) - this.Mean, 2);
                }

                // Population standard deviation, dividing by n rather than n − 1: for 2, 4, 4, 4,
                // 5, 5, 7, 9 the mean is 5, the squared differences sum to 32, and 32 / 8 = 4, so
                // StdDev = 2.
                this.StdDev = Math.Sqrt(sumOfMeanDifferencesSquard / dataCount);

                // Height of the density at the mean; with StdDev 2 this is about 0.1995.
                this.LinePeak = 1f / (StdDev * Math.Sqrt(2 * Math.PI));

                // A non-null LineData is one of the conditions FillSceneGraph checks before
                // drawing the curve.
                this.LineData = new IListToChartAdapter(this.Data);	
             }

            #endregion //Set the Bell Curve Values
        }

        /// <summary>
        /// Retrieves the histogram chart appearance information.
        /// </summary>
        /// <returns>A Histogram chart appearance instance.</returns>
        public override ChartAppearance GetAppearance()
        {
            // A layer-level appearance takes precedence. The component's histogram appearance is
            // the fallback, and because that cast is explicit, the fallback must be a
            // HistogramChartAppearance or null.
            ChartAppearance layerAppearance = base.GetAppearance();

            if (layerAppearance != null)
            {
                return layerAppearance;
            }

            return (HistogramChartAppearance)component.GetChartAppearance(ChartAppearanceTypes.Histogram);
        }

        #endregion //Methods
	}

	#endregion //HistogramLayer
}
