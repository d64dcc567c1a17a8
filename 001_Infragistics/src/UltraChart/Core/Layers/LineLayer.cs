namespace Infragistics.UltraChart.Core.Layers {
    using scg = System.Collections.Generic;
    using System;
	using System.Collections;
    using System.Drawing;
	using System.Drawing.Design;
	
    using Infragistics.UltraChart.Core;
    using Infragistics.UltraChart.Core.Primitives;
	using Infragistics.UltraChart.Shared.Styles;
	using Infragistics.UltraChart.Resources;
	using Infragistics.UltraChart.Data.Series;
	using Infragistics.UltraChart.Resources.Appearance;
	using IAppearance = Infragistics.UltraChart.Resources.Appearance.ChartAppearance;
	using Infragistics.UltraChart.Core.Util;
	using Infragistics.UltraChart.Shared.Events;

	public class LineLayer : ChartLayer, IMultiEmptyStyles {
		private ArrayList _EmptyStylesUsed = new ArrayList();
		internal ArrayList EmptyStylesUsed { 
			get { return _EmptyStylesUsed; }
		}
		ArrayList IMultiEmptyStyles.EmptyStylesUsed { 
			get { return EmptyStylesUsed; }
		}
		#region layerID
		private delegate string getLayerID();
		/// <summary>
		/// Note well: This algorithm must be tied to ChartCore.addDataLayers
		/// </summary>
		private getLayerID goGetLayerID;
		/// <summary>
		/// Note well: This algorithm must be tied to ChartCore.addDataLayers
		/// </summary>
		private string getLayerStandardID() {
			return base.LayerID;
		}
		/// <summary>
		/// Note well: This algorithm must be tied to ChartCore.addDataLayers
		/// </summary>
		private string getLayerHybridID() {
			// Hybrid charts use the fixed ID "03"; this must match the ID assigned when data
			// layers are added.
			return 3.ToString("D2");
		}
		public override string LayerID {
			get {
				return goGetLayerID();
			}
			set {
				base.LayerID = value;
			}
		}
		#endregion layerID

		protected float splineTension;

		#region constructor
		/// <summary>
		/// Instantiates a LineLayer object, serving as a IDataChart component for level chart styles.
		/// </summary>
		/// <param name="component">an IChartComponent</param>
		/// <param name="core">a ChartCore object</param>
		public LineLayer( Infragistics.UltraChart.Resources.IChartComponent component, ChartCore core ) : base( component, core ) {
			goGetLayerID = new getLayerID(getLayerStandardID);
			// Column-line and scatter-line charts switch to the fixed hybrid layer ID.
			if (core != null && (core.ChartType == Infragistics.UltraChart.Shared.Styles.ChartType.ColumnLineChart || core.ChartType == ChartType.ScatterLineChart)) {
				goGetLayerID = new getLayerID(getLayerHybridID);
			}
		}
		#endregion constructor

		#region S-chart-data

		/// <summary>
		/// Stacked data must be all non-negative or all non-positive; a series collection must
		/// contain at least one numeric series.
		/// </summary>
		public override string GetDataInvalidMessage() {
			if (Stacked) {
				double v1 = data.GetDataMin();
				double v2 = data.GetDataMax();
				// ensure that we have a consistent pos or neg matrix.
				if (!(v1 >= 0 && v2 >= 0 || v1 <= 0 && v2 <= 0))
					return SR.GetString("SR_1073");	// invalid 
			}
			SeriesCollection sc = this.data as SeriesCollection;
			if (sc != null) {
				bool bHasNumDataSeries = false;
				foreach (ISeries ser in sc) {
					bHasNumDataSeries |= ser is NumericSeries;
				}
				if (!bHasNumDataSeries) {
					return SR.GetString("SR_20071_1");
				}
			}
			return SR.GetString("SR_1014");	// invalid 
		}

		#endregion // S-chart-data

		protected internal override InterpolateValuesEventArgs InterpolateValues(PrimitiveCollection primitives, Type type, int arrayWidth) {
			if (type == typeof(object[])) {
				return ChartLayer.InterpolateNumericTimeValues(primitives, type, this);
			}
			return (base.InterpolateValues(primitives, type, arrayWidth));
		}

		#region S-scene

		public override Infragistics.UltraChart.Resources.Appearance.ChartAppearance GetAppearance() {
			IAppearance app = base.GetAppearance();
			if (app != null)
				return app;
			if (this.Core.ChartType == ChartType.LineChart || this.ChartCore.ChartType == ChartType.StackLineChart)
				return this.component.GetChartAppearance(Infragistics.UltraChart.Resources.Appearance.ChartAppearanceTypes.Line);
			else if (this.Core.ChartType == ChartType.ScatterLineChart)
				return ((Infragistics.UltraChart.Resources.Appearance.ScatterLineAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.ScatterLine)).Line;
			else
				return ((Infragistics.UltraChart.Resources.Appearance.ColumnLineChartAppearance)this.component.GetChartAppearance(ChartAppearanceTypes.ColumnLine)).Line;
		}

		/// <summary>
		/// NaN maps to 0; other values are clamped to a range GDI can draw before truncation to
		/// int.
		/// </summary>
		private static int ConstrainMapY(double mapY)
		{
			if (double.IsNaN(mapY))
				return 0;
			return (int)NumericAxis.ConstrainForGdi(mapY);
		}

		public override void FillSceneGraph(SceneGraph scene) {
			base.FillSceneGraph(scene);
			Infragistics.UltraChart.Resources.Appearance.LineChartAppearance lineApp = (Infragistics.UltraChart.Resources.Appearance.LineChartAppearance )GetAppearance();
		
			bool bHybrid = this.ChartCore.ChartType == Infragistics.UltraChart.Shared.Styles.ChartType.ScatterLineChart
				|| this.ChartCore.ChartType == Infragistics.UltraChart.Shared.Styles.ChartType.ColumnLineChart;
			// Column-line and scatter-line charts draw the line on the secondary axes X2/Y2; all
			// other line charts use X/Y.
			IAdvanceAxis ax = (IAdvanceAxis)(bHybrid ? Grid["X2"] : Grid["X"]);
			IAdvanceAxis ay = (IAdvanceAxis)(bHybrid ? Grid["Y2"] : Grid["Y"]);
			this.EmptyStylesUsed.Clear();

			if (ax == null || ay == null)
				return;
			this.NullHandling = lineApp.NullHandling;
			
			// Stacked lines are drawn entirely by the area layer's stacked routine; the per-row
			// code below does not run in that case.
			if (lineApp != null && Stacked) {
				StackAppearance stackApp = ChartComponent.GetChartAppearance(ChartAppearanceTypes.Stack) as StackAppearance;
				if (stackApp != null) {
					LineStyle ls = new LineStyle(lineApp.StartStyle, lineApp.EndStyle, lineApp.DrawStyle);
					ls.MidPointAnchors = lineApp.MidPointAnchors;
					AreaLayer.FillSceneGraphStacked(this, stackApp.StackStyle, lineApp.NullHandling, ay, ax, this.splineTension, scene, lineApp.Thickness, ls);
					return ;
				}
			}
			// CHANGE: instead of enumerating grid series, enumerate the data series, as the grid series will often have extraneous
			// data which misleads the graphical representation of the data. This behavior is to facilitate horizontal line charts. 
			int numLines = data.GetRowCount();

			int numLinePoints = data.GetColumnCount();

			double scaled_max = (double) ay.Maximum;
			double scaled_min = (double) ay.Minimum;

			double baseLine = 0;

			// Baseline is the axis value nearest zero within the visible range: the minimum for an
			// all-positive range, the maximum for an all-negative one, otherwise zero. E.g. range
			// 10..50 gives 10, range -50..-10 gives -10, range -5..20 gives 0.
			if (scaled_max >= 0 && scaled_min >=0)
				baseLine = scaled_min;
			else if (scaled_max <= 0 && scaled_min <=0)
				baseLine = scaled_max;
			else
				if (scaled_max >= 0 && scaled_min <= 0)
				baseLine = 0.0d;


            baseLine = ay.Map(baseLine);
            
			PrimitiveCollection pointsForLineUnderConstruction = new PrimitiveCollection();

			// DateTime XAxis
			Data.Series.SeriesCollection seriesColl = this.data as SeriesCollection;

			DataAppearance dataApp = (DataAppearance)this.ChartComponent.GetChartAppearance( ChartAppearanceTypes.Data );

			GraphicsContext clipContext = new GraphicsContext();
			clipContext.ResetClip();

			// Takes the clip bounds of the most recently added graphics context in the scene, so
			// labels that turn clipping back on restore that same clip.
			for (int ii = scene.Count - 1; ii >= 0; ii--)
			{
				GraphicsContext gc = scene[ii] as GraphicsContext;

				if (gc != null)
				{
					clipContext.SetClipBounds(gc.GetClipBounds());
					break;
				}
			}

			for ( int i = 0; i < numLines; i++ )
			{
				// DateTime XAxis
				//
				Data.Series.IProvideDataPoints points = null;
				Data.Series.ISeries ser = null;

				if (seriesColl != null && seriesColl.Count > i)
				{
					ser = seriesColl[i];

					if (ser != null)
						points = ser.GetPoints();
				}

				// On a time axis each series may have its own point count, so the column count of
				// the data is replaced per series.
				if (points != null && ax is TimeAxis)
					numLinePoints = points.Count;

				pointsForLineUnderConstruction.Clear();
				bool bInterpolateLine = false;

				for ( int j = 0; j < numLinePoints; j++ )
				{
					// Remove expensive and unnecessary culture conversions.
					//
					this.Core.Environment["DATA_COLUMN"] = j;
					this.Core.Environment["DATA_ROW"] = i;

					// DateTime XAxis
					NumericDataPoint numPoint = null;
					NumericTimeDataPoint numTimePoint = null;
					
					// A column past the end of a shorter series is read from the data, as a missing value.
					if (points != null && j < points.Count)
					{
						numPoint = points[j] as NumericDataPoint;
						numTimePoint = points[j] as NumericTimeDataPoint;

						// skip past series that are of invalid type for this axis, otherwise
						// we will just end up with empty values for the non-timedatapoints
						if (ax is TimeAxis && numTimePoint == null)
							continue;
					}

					// If the TreatDateTimeAsString flag is turned on, just use the label and the
					// value even though there is a time axis in the chart.
					if (numPoint == null && numTimePoint == null)
					{
						// With no series points, the column label is parsed as a date; columns
						// whose label does not parse (MinValue) are skipped entirely.
						if (false == lineApp.TreatDateTimeAsString)
						{
							numTimePoint = new NumericTimeDataPoint();
							numTimePoint.Label = this.data.GetColumnLabel(j) as string;
							numTimePoint.TimeValue = Infragistics.UltraChart.Data.Util.DateTimeFromObject(this.data.GetColumnLabel(j));

							if (numTimePoint.TimeValue == DateTime.MinValue)
								continue;

							double value = double.NaN;
							object rawValue  = this.data.GetObjectValue(i, j);

							// Non-double raw values are parsed from their text with any number
							// style; anything unparseable becomes NaN and so marks the point
							// empty.
							if (rawValue is double)
								numTimePoint.NumericValue = value = (double)rawValue;
							else if (rawValue != null && double.TryParse(rawValue.ToString(), System.Globalization.NumberStyles.Any, null, out value))
								numTimePoint.NumericValue = value;
							else
								numTimePoint.NumericValue = double.NaN;

							numTimePoint.Empty = DateTime.MinValue == numTimePoint.TimeValue || double.IsNaN(numTimePoint.NumericValue);
						}
						else
						{
							numPoint = new NumericDataPoint();
							numPoint.Label = this.data.GetColumnLabel(j) as string;
							numPoint.Empty = this.data.GetObjectValue(i, j) == null;
							if (!numPoint.Empty)
								numPoint.Value = this.data.GetValue(i, j);
						}
					}

					IDataPoint dataPoint = null;

					if (numTimePoint != null)
						dataPoint = numTimePoint;
					else
						dataPoint = numPoint;

					// if the current datapoint is empty,
					if (dataPoint.Empty)
					{
						switch (this.NullHandling)
						{
							case NullHandling.DontPlot:
					            // Emits the points gathered so far as a finished line and clears
					            // them, so the next non-empty point starts a new line and the gap
					            // stays unplotted.
					            this.RenderPointsToScene(lineApp, scene, pointsForLineUnderConstruction, i, (int)baseLine, ser);
								// don't add the current primitive which will mean the current 
								// will be a "new" line
								continue;
							case NullHandling.Zero:
								this.EmptyValues = true;
								if (numPoint != null)
									numPoint.Value = 0.0;
								else if (numTimePoint != null)
									numTimePoint.NumericValue = 0.0;
								break;
							case NullHandling.InterpolateCustom:
							case NullHandling.InterpolateSimple:
						    	// prepare the scene for interpolating primitive data points - no interpolation occurs on datapoints
								this.EmptyValues = bInterpolateLine = true;
								break;
						}
					}

					DataPoint pt = new DataPoint();

					// for an empty datapoint that still needs to be plotted - according to the NullHandling -
					// set the datapoint's chart row and column and mark it empty but don't set the mapped 
					// x,y values - this ensures the appearance and formatting still work
					if (dataPoint.Empty)
					{
						pt.Empty = true;

						// NullHandling.Zero with stacked lines
						if (this.NullHandling == NullHandling.Zero)
						{
							object objX; 
							double numY;

							if (numTimePoint != null)
							{
								objX = (ax is TimeAxis)
									? (object)numTimePoint.TimeValue 
									: (object)j;

								numY = numTimePoint.NumericValue;
							}
							else
							{
								objX = (object)j;
								numY = numPoint.Value;
							}

							pt.point.X = (int)ax.Map( objX );

							double mapVal = ay.Map(numY);
							pt.point.Y = ConstrainMapY(mapVal);

							if (numTimePoint != null)
								pt.Value = numTimePoint.NumericValue;
							else
								pt.Value = numPoint.Value;
						}
						else
						{
							// Empty points under other null handling keep no position here;
							// interpolation or the empty-style drawing supplies it later.
							pt.point = Point.Empty;
							pt.Value = null;
						}
						
						//Although he primitive is marked as empty, and the appearance may not have an EmptyAppearance specified, the 
						// datapoint that is marked as empty doesn't have a PE on it and and isn't likely to get one, return a 
						// PaintElement containing the line and point appearance/shadow
						
						// The "empty" datapoint does need a Paint Element for the 
						// shadow effect in Skins when used in the Area Layer.

						pt.Caps = Infragistics.UltraChart.Core.Primitives.PCaps.Skin;
					}
					else
					{
						object objX;
						double numY;					

						if (numTimePoint != null)
						{
							objX = (ax is TimeAxis)
								? (object)numTimePoint.TimeValue 
								: (object)j;

							numY = numTimePoint.NumericValue;
						}
						else
						{
							objX = (object)j;
							numY = numPoint.Value;
						}

						// translate the datapoint's value to screen coordinates
						// force the conversion of these to ints if the scratch variable
						// is used the line will not fit the contour nicely sometimes
						pt.point.X = (int)ax.Map( objX );

						double mapVal = ay.Map(numY);
						pt.point.Y = ConstrainMapY( mapVal );

						if (numTimePoint != null)
							pt.Value = numTimePoint.NumericValue;
						else
							pt.Value = numPoint.Value;

						pt.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
					}

					// prepare datapoint for scene inclusion
					pt.Row = i;
					pt.Column = j;
					pt.Chart = ChartCore.ChartType;
					pt.Layer = this;
					pt.DataPoint = dataPoint;
					pt.Series = ser;

					// don't add points that are out of range for the data appearance
					// don't add numerical points that are too small for a logarithmic scale
					// to the scene
					double val;
                    if (numTimePoint != null)
                    {
                        val = numTimePoint.NumericValue;
                    }
                    else
                        val = numPoint.Value;
                

					// With UseMinMax on, points outside MinValue..MaxValue are left out of the
					// line but can still receive labels below; NaN values pass this test.
					if ( false == dataApp.UseMinMax || ( !(val < dataApp.MinValue) && !(val > dataApp.MaxValue) ) )
					{
						// Values of zero or below cannot be mapped on a logarithmic axis, so such
						// time points are dropped.
						if ( false == (numTimePoint != null && ay.RulerType == NumericAxisType.Logarithmic && numTimePoint.NumericValue <= 0) )
							pointsForLineUnderConstruction.Add( pt );
					}
			
					bool labelsUnclipped = false;
					for ( int k = 0; k < lineApp.ChartText.Count; k++ ) 
					{
						if ( lineApp.ChartText[k].Match( i , j ) && (lineApp.ChartText[k].Visible && ay.ItemVisible(pt.Value))  ) 
						{
							// Non-clipping labels go in after a context whose bounds span from the
							// top of the control, and clipContext is re-added afterwards so later
							// primitives are clipped again; labelsUnclipped tracks which of the two is in
							// effect.
							if (  !lineApp.ChartText[k].ClipText){
								if ( false == labelsUnclipped ){
									GraphicsContext unclippedContext = new GraphicsContext ();
									// ensure the gc doesn't clip the labels here - that will happen
									// later - SEE LineLayer.putText
									unclippedContext.SetClipBounds( new Rectangle( this.outerBounds.X,0,
										this.outerBounds.Width, 
										this.outerBounds.Height + this.outerBounds.Y));
									scene.Add( unclippedContext );
									labelsUnclipped = true;
								}
							}
							else{
								if ( labelsUnclipped ){
									scene.Add( clipContext );
									labelsUnclipped = false;}
							}
							this.putText( pt , scene, lineApp.ChartText[k] );							
						}
					}
					if ( labelsUnclipped )
						scene.Add( clipContext );
				}

				// if we have a single point and there we are plotting
				// no lines - create a second point aligned with the data
				//			- ensure all other elements are in the proper state
				//			- make sure the second point has the same equivalent
				//			- attributes as the first point
				if ( bInterpolateLine ){
					if ( ax is TimeAxis )
						pointsForLineUnderConstruction = InterpolatePrimitives( pointsForLineUnderConstruction, typeof(object[]), 2 );
					else
						pointsForLineUnderConstruction = InterpolatePrimitives( pointsForLineUnderConstruction, typeof(double));
				}

				// A single plotted point cannot form a line, so a copy is placed at the right edge
				// of the x axis at the same height, giving a horizontal segment; e.g. one value
				// mapped to Y=120 draws from its X to MapMaximum at Y=120.
				if ( pointsForLineUnderConstruction.Count == 1 && numLinePoints == 1 ) 
				{
					DataPoint midPoint = (DataPoint )pointsForLineUnderConstruction[0];

					DataPoint secondPoint = new DataPoint();

					secondPoint.point.X = (int)ax.MapMaximum; 
					secondPoint.point.Y = midPoint.point.Y;

					secondPoint.Row = midPoint.Row;
					secondPoint.Column = midPoint.Column;
					secondPoint.Caps = midPoint.Caps;
					secondPoint.Chart = midPoint.Chart;
					secondPoint.Layer = midPoint.Layer;
					secondPoint.Value = midPoint.Value;
					secondPoint.DataPoint = midPoint.DataPoint;

					pointsForLineUnderConstruction.Add( secondPoint );
				}
				this.RenderPointsToScene( lineApp, scene, pointsForLineUnderConstruction, i, (int)baseLine, ser );
			}
		}

        private PaintElement GetPE(int row, LineChartAppearance lineApp, Primitive line, IDataPoint point, ISeries series)
        {
			// The base paint element is cloned so changing the stroke width does not alter a
			// shared instance.
			PaintElement pe = base.GetPE(line, point, series, true).Clone();

			if (lineApp.LineAppearances != null && lineApp.LineAppearances.Count > 0)
				pe.StrokeWidth = lineApp.LineAppearances[row % lineApp.LineAppearances.Count].Thickness;
			else
				pe.StrokeWidth = lineApp.Thickness;

			return pe;
		}

		private LineStyle GetLineStyle(LineChartAppearance lineApp) {
			LineStyle line = new Infragistics.UltraChart.Shared.Styles.LineStyle(lineApp.StartStyle, lineApp.EndStyle, lineApp.DrawStyle);
			line.MidPointAnchors = lineApp.MidPointAnchors;
			return line;}
	
		internal static void ApplyCurrentLineStyle(LineAppearance currentLineApp, Primitive prim, IList scene) {
            
			DataPoint[] pts;
			Polyline polylineprim = prim as Polyline;
			Polygon polygonprim = prim as Polygon;
			if (polylineprim != null) {
				polylineprim.splineTension = currentLineApp.SplineTension;
				polylineprim.PE.StrokeWidth = currentLineApp.Thickness;
				pts = polylineprim.points;
			} else if (polygonprim != null) {
				polygonprim.splineTension = currentLineApp.SplineTension;
				pts = polygonprim.DataPoints;
			} else {
				return;
			}
			// this is true if this is not an area layer, or if it is the filled shape of an area layer
			if (!(prim.Layer is AreaLayer) || polylineprim == null) {
				PointSet pointSet;
				if (currentLineApp.IconAppearance.Icon == SymbolIcon.None) {
					//if the iconappearance symbolicon is none, we'll make the points symbols charfonts.
					pointSet = new PointSet(pts, currentLineApp.IconAppearance.CharacterFont, currentLineApp.IconAppearance.Character);
				}
				else
				{
					SymbolIcon symbolicon;
					if(currentLineApp.IconAppearance.Icon == SymbolIcon.Random)
						symbolicon = (SymbolIcon)Infragistics.UltraChart.Core.ChartCore.RANDOM.Next(2,8);
					else
						symbolicon = currentLineApp.IconAppearance.Icon;
					SymbolIconSize size;
					if(currentLineApp.IconAppearance.IconSize == SymbolIconSize.Auto)
					{
						int pointCount;
						if(prim.Series != null)
							pointCount = prim.Series.GetPoints().Count;
						else if(prim.Layer != null && prim.Layer.ChartData != null)
							pointCount = prim.Layer.ChartData.GetColumnCount();
						else
							pointCount = -1;
						// Auto icon size shrinks as points grow: fewer than 6 gives Large, 6 to 10
						// Medium, 11 or more Small; an unknown count gives Medium.
						if(pointCount < 0)
							size = SymbolIconSize.Medium;
						else if(pointCount < 6)
							size = SymbolIconSize.Large;
						else if(pointCount < 11)
							size = SymbolIconSize.Medium;
						else
							size = SymbolIconSize.Small;
					}
					else
						size = currentLineApp.IconAppearance.IconSize;
					pointSet = new PointSet(pts, symbolicon, size);}
				// The icon's own paint element is used only when it exists and has a type other
				// than None; otherwise symbols share the line's paint.
				if (currentLineApp.IconAppearance.PE != null && currentLineApp.IconAppearance.PE.ElementType != PaintElementType.None) {
					pointSet.PE = currentLineApp.IconAppearance.PE;
				} else {
					pointSet.PE = prim.PE;
				}
				scene.Add(pointSet);
			}
		}

		protected virtual void AddLineToScene(Polyline line, int row, bool empty, SceneGraph scene) {
			this.AddLineToScene(line, row, empty, scene, null);
		}

		protected virtual void AddLineToScene(Polyline line, int row, bool empty, SceneGraph scene, ISeries series) {
			LineChartAppearance lineApp = this.GetAppearance() as LineChartAppearance;		
			line.Column = line.Row = row;
			line.Layer = this;
			
			// style the line
			if (empty) {
				// this is the special modification to the ChartAppearance for Empty attributes
				Infragistics.UltraChart.Resources.Appearance.EmptyAppearance emptyApp;
				if (lineApp.EmptyStyles.Count > 0) {
					// Empty styles cycle by row, and each style that actually draws something is
					// recorded once in EmptyStylesUsed.
					emptyApp = lineApp.EmptyStyles[row % lineApp.EmptyStyles.Count];
					if (!this.EmptyStylesUsed.Contains(emptyApp) && (emptyApp.EnablePE || emptyApp.EnablePoint))
						this.EmptyStylesUsed.Add(emptyApp);
				} else {
					emptyApp = this.ChartComponent.GetChartAppearance(Infragistics.UltraChart.Resources.Appearance.ChartAppearanceTypes.Empty) as Infragistics.UltraChart.Resources.Appearance.EmptyAppearance;
				}
				if (emptyApp.EnablePE) {
					line.PE = emptyApp.PE.Clone();
				} else {
					line.PE = this.GetPE(row, lineApp, line, line.DataPoint, series);
				}
				if (emptyApp.EnableLineStyle) {
					line.lineStyle = emptyApp.LineStyle.Clone();
				} else if (lineApp.LineAppearances.Count > 0) {
					line.lineStyle = lineApp.LineAppearances[row % lineApp.LineAppearances.Count].LineStyle;
				} else {
					line.lineStyle = this.GetLineStyle(lineApp);
				}
				if (lineApp.LineAppearances.Count > 0) {
					ApplyCurrentLineStyle(lineApp.LineAppearances[row % lineApp.LineAppearances.Count], line, scene);
				} else if (lineApp is SplineChartAppearance) {
					line.splineTension = ((SplineChartAppearance)lineApp).SplineTension;
				}
				ArrayList emptyPoints = new ArrayList();
                // Only the points flagged empty get empty-point symbols; the neighbouring points
                // joined to the segment are not flagged and get none.
                for (int i = 0; i < line.points.Length; i++) {
                    if (line.points[i] != null && line.points[i].Empty)
                    {
						emptyPoints.Add(new DataPoint(line.points[i].point));
					}
				}
					if (emptyApp.EnablePoint) {
					DataPoint[] poses = new DataPoint[emptyPoints.Count];
					emptyPoints.CopyTo(poses);
					PointSet ps = emptyApp.GetPointSet(poses);
					scene.Add(ps);
				}
			} else {
				line.PE = this.GetPE(row, lineApp, line, line.DataPoint, series);
				if (lineApp.LineAppearances.Count > 0) {
					LineAppearance currentLineApp = lineApp.LineAppearances[row % lineApp.LineAppearances.Count];
					line.lineStyle = currentLineApp.LineStyle;
					ApplyCurrentLineStyle(currentLineApp, line, scene);
				} else {
					line.lineStyle = this.GetLineStyle(lineApp);
					line.splineTension = this.splineTension;
				}
			}
			
			line.Caps = PCaps.HitTest | PCaps.Skin | PCaps.Tooltip;
			line.Chart = ChartType.LineChart;
			line.Path = this.Path;
			// The chart type set just above is overwritten here, so the final value is the core's
			// chart type.
			line.Chart = ChartCore.ChartType;

			// Setting this manually avoids looking up the 
			// attribute at plot time
			line.HighLightLine = lineApp.HighLightLines;
	
			scene.Add(line);
		}

		/// <summary>
		/// Packages raw points of data for plotting and sends them onto the scene
		/// </summary>
		protected virtual void RenderPointsToScene(LineChartAppearance lineApp, SceneGraph scene, PrimitiveCollection pointsForLineUnderConstruction, int row, int baseLineDataMapped) {
			this.RenderPointsToScene(lineApp, scene, pointsForLineUnderConstruction, row, baseLineDataMapped, null);
		}

		protected virtual void RenderPointsToScene(LineChartAppearance lineApp, SceneGraph scene, PrimitiveCollection pointsForLineUnderConstruction, int row, int baseLineDataMapped, ISeries series) {

			// just render if we have some points generated
			if ( pointsForLineUnderConstruction.Count > 0 ) {

				// DateTime XAxis
				IDataPoint dataPoint = null;
				
				if (series != null)
				{
					IProvideDataPoints points = series.GetPoints();
					if (points != null && points.Count > 0)
						dataPoint = points[0];
				}

				DataPoint[] pts = (DataPoint[])pointsForLineUnderConstruction.ToArray(typeof(DataPoint));

				bool bHybrid = this.ChartCore.ChartType == ChartType.ScatterLineChart 
					|| this.ChartCore.ChartType == ChartType.ColumnLineChart;
				IAdvanceAxis ax = (IAdvanceAxis)(bHybrid ? Grid["X2"] : Grid["X"]);

				LineStyle ls = new LineStyle(lineApp.StartStyle, lineApp.EndStyle, lineApp.DrawStyle);
				ls.MidPointAnchors = lineApp.MidPointAnchors;

				int startIndX = 0;
				int count = 0;
				ArrayList list = new ArrayList();
				while ( startIndX < pts.Length ) {
					PrimitiveCollection subrange = new PrimitiveCollection();
					list.Add( subrange );
					// collect similar primitives which
					// occur in the same region
					bool groupValue = pts[startIndX].Empty;
					// Since this is called for every line generally, we don't want to
					// use the Contains method since it is slowers dramatically for
					// large amounts of points.
					//

					// find the next 
					bool finished = false;
					// Collects the longest run of points sharing the same Empty flag; the run ends
					// at the last point or where the next point's flag differs, so each run is at
					// least one point long.
					while (!finished) {

						finished = startIndX == pts.Length - 1 || pts[startIndX].Empty != pts[startIndX + 1].Empty;

						subrange.Add( pts[startIndX] );
						startIndX++;
					}

					// Line series gaps are connected using a straight line.
					// 
					// In cases where the group of values is considered empty,
					// the neighbouring points are added so that the empty
					// segment joins the surrounding lines.
					// 
					int dataIndex;
					// An empty run gets its neighbouring non-empty points prepended and appended
					// so the empty-styled segment visually joins the lines on either side; the
					// first run (count == 0) has no left neighbour and the last run has no right
					// one.
					if ( groupValue ) {
						if ( count > 0 ){
							// IndexOf finds the run's first point by reference in the original
							// collection; the point before it belongs to the previous, non-empty
							// run.
							dataIndex = pointsForLineUnderConstruction.IndexOf(subrange[0]) - 1;
							subrange.Insert(0,pts[dataIndex]);}
						if ( startIndX < pts.Length ){
							subrange.Add( pts[startIndX]);}
					}
					DataPoint[] ds = new DataPoint[subrange.Count];
					subrange.CopyTo( ds );
					Polyline pline = new Polyline( ds );
					pline.Series = series;

					// DateTime XAxis
					pline.DataPoint = dataPoint;

					AddLineToScene( pline, row, groupValue, scene, series );					
					count++;
				}

				// remove the points - this function will no longer use those points
				pointsForLineUnderConstruction.Clear();
			}
		}
		#endregion // S-scene


		#region text
		protected internal override void putText(DataPoint dp, SceneGraph scene, ChartTextAppearance chartTextAppearance) {
				base.putText(dp, scene, chartTextAppearance);
				string t = chartTextAppearance.ItemFormatString;
				// DATA_VALUE and ITEM_LABEL are placed in the environment before the format
				// string's keywords are replaced.
				this.ChartCore.Environment[ "DATA_VALUE" ] = dp.Value;
				if (dp.DataPoint != null)
					this.ChartCore.Environment["ITEM_LABEL"] = dp.DataPoint.Label;
				string s = LabelFormatter.replaceKeywords(this.Core.Environment, t );
				LabelStyle ls = new Infragistics.UltraChart.Shared.Styles.LabelStyle();
				ls.ClipText = chartTextAppearance.ClipText;
				ls.Font = chartTextAppearance.ChartTextFont;
				ls.FontColor = chartTextAppearance.FontColor;
				ls.VerticalAlign = chartTextAppearance.VerticalAlign;
				ls.HorizontalAlign = chartTextAppearance.HorizontalAlign;				
				Text txt = new Text( dp.point, s, ls);
				scene.Add( txt );
		}
		#endregion
		

		// Exposed _validateDataForChart to allow
		// other derivations to provide data validation beyond the base
		//
		protected override void ValidateDataForChart() {
			base.ValidateDataForChart();

			if ( this.Stacked ) {
				double v1 = this.data.GetDataMin();
				double v2 = this.data.GetDataMax();

				// ensure that we have a consistent pos or neg matrix.
				if ( !(v1 >= 0 && v2 >= 0 || v1 <= 0 && v2 <= 0 ) )
					dataIsValid = false;
			}

			// if we're using a DateTime axis
			LineChartAppearance lineApp = GetAppearance() as LineChartAppearance;
			// Unless date/time values are treated as strings, a series collection needs at least
			// one time series, and plain data needs at least one column label that parses as a
			// date.
			if (lineApp != null && false == lineApp.TreatDateTimeAsString)
			{
				Infragistics.UltraChart.Data.Series.SeriesCollection seriesColl = this.ChartData as Infragistics.UltraChart.Data.Series.SeriesCollection;
				
				// we're looking for datetime/time data
				if (seriesColl != null)
				{
					bool foundDateType = false;
					foreach (Data.Series.ISeries ser in seriesColl)
					{
						if (ser is NumericTimeSeries)
							foundDateType = true;
					}

					this.dataIsValid &= foundDateType;
				}
				else if (this.ChartData != null)
				{
					// see if the data can be parsed
					int count = this.ChartData.GetColumnCount();
					bool isDateTimeSource = false;

					for (int i = 0; i < count; i++)
					{
						// attempt to convert the label
						if (Infragistics.UltraChart.Data.Util.DateTimeFromObject(this.ChartData.GetColumnLabel(i)) != DateTime.MinValue)
						{
							isDateTimeSource = true;
							break;
						}
					}

					if (false == isDateTimeSource)
						this.dataIsValid = false;
				}
			}

		}


	}
}
