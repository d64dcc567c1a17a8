/*
 * Part of the chart control that maps a series data point back to its drawn shape, exposes the
 * per-chart-type appearance objects, and exports the chart to a stream. CompositeHitTest walks the
 * scene graph that chartCore builds and returns the outline points of the matching primitive. The
 * appearance properties all keep their objects in the shared chartTypeAppearance array, bind each
 * one to this control, and invalidate the layer cache when one is replaced. The export methods
 * briefly change shared renderer and layout state (renderCS containers, Platform.DPI, axis and
 * title extents, ChartCore.Dirty) and put it back once the export is done.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Drawing.Text;
using System.IO;
using System.Windows.Forms;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Render;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Events;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart.WinChartHelper;
using Infragistics.Win.UltraWinChart.WinChartHelper.Shared;
using Path = Infragistics.UltraChart.Core.Primitives.Path;

namespace Infragistics.Win.UltraWinChart {
    public partial class UltraChart : UserControl, IChartComponent, ISupportInitialize, ISupportPresetSerialization, IUltraLicensedComponent {

        /// <summary>
        /// Rounds one vertex of a closed outline to whole pixels, moving each coordinate toward the
        /// midpoint of its two neighbours. Example: with points (0,0), (10.4,5.6), (20,0) and index
        /// 1, the midpoint is (10,0), so X 10.4 floors to 10 and Y 5.6 floors to 5. An empty array
        /// throws for index 0, because 0 &gt; -1.
        /// </summary>
        private Point RoundCoordinates(PointF[] points, int index) {
            if (index > (points.Length - 1)) {
                throw new ArgumentException("Index out of PointF array.", "index");
            }
            // Both coordinates are overwritten below; the zero start value is never returned.
            Point roundedPoint = new Point(0, 0);
            PointF pointBefore;
            // The outline is treated as closed, so the first and last vertices are each other's
            // neighbours. With a single point, both neighbours are that point itself.
            if (index == 0) {
                pointBefore = points[points.Length - 1];
            }
            else {
                pointBefore = points[index - 1];
            }
            PointF pointAfter;
            if (index == (points.Length - 1)) {
                pointAfter = points[0];
            }
            else {
                pointAfter = points[index + 1];
            }
            // This is the midpoint of the two neighbours, not of the whole outline.
            PointF averagePoint = new PointF(
                ((pointBefore.X + pointAfter.X) / 2),
                ((pointBefore.Y + pointAfter.Y) / 2)
            );
            PointF originalPoint = points[index];

            // When the coordinate equals the midpoint, the else branch applies and it is rounded
            // up. A one-point array always takes this branch.
            if (originalPoint.X > averagePoint.X) {
                roundedPoint.X = (int)Math.Floor(originalPoint.X);
            }
            else {
                roundedPoint.X = (int)Math.Ceiling(originalPoint.X);
            }
            if (originalPoint.Y > averagePoint.Y) {
                roundedPoint.Y = (int)Math.Floor(originalPoint.Y);
            }
            else {
                roundedPoint.Y = (int)Math.Ceiling(originalPoint.Y);
            }
            return roundedPoint;
        }

        /// <summary>
        /// Finds the drawn primitive for the data point at indexOfDataPoint in series seriesKey on
        /// layer layerId, and collects its outline as integer points. If nothing matches, both
        /// points and primitive stay null and are passed on that way. A directly matching primitive
        /// replaces any earlier match, so the last one in scene-graph order wins. The search inside
        /// container primitives runs only while no points have been found yet.
        /// </summary>
        public ReverseHitTest CompositeHitTest(string layerId, string seriesKey, int indexOfDataPoint) {
            Point[] points = null;
            Primitive primitive = null;
            // The scene graph has to be built already. Every primitive is visited, even after a
            // match.
            foreach (Primitive p in chartCore.SceneGraph) {
                // This is a bitwise test, so a primitive that carries either flag, data point or
                // series, qualifies.
                if (((p.Caps & (PrimitiveCaps.HasDataPoint | PrimitiveCaps.HasSeries)) > 0)) {
                    // ignore legend stuff
                    if ((p.Path != null) && (p.Path.IndexOf("Legend") >= 0)) {
                        continue;
                    }
                    // The data point is identified by its position in the series' point list. A
                    // point that is not in that list gives -1 and never matches a valid index.
                    if ((p.Layer != null) && (p.Layer.LayerID == layerId)
                        && (p.Series != null) && (p.Series.Key == seriesKey)
                        && (p.Series.GetPoints() != null) && (p.Series.GetPoints().IndexOf(p.DataPoint) == indexOfDataPoint)) {
                        primitive = p;
                        // find the points
                        if (p is Box) {
                            // Boxes and wedges supply their own hull polygons.
                            points = ((Box)p).GetHull();
                        }
                        else if (p is Ellipse) {
                            // p2 is added to p1 as a width and height, which gives the four
                            // corners of the bounding rectangle, starting at p1 and going
                            // clockwise on screen. The ellipse curve itself is not followed.
                            points = new Point[] {
                                      ((Ellipse)p).p1,
                                      new Point( ((Ellipse)p).p1.X + ((Ellipse)p).p2.X, ((Ellipse)p).p1.Y),
                                      new Point( ((Ellipse)p).p1.X + ((Ellipse)p).p2.X,  ((Ellipse)p).p1.Y + ((Ellipse)p).p2.Y),
                                      new Point(((Ellipse)p).p1.X, ((Ellipse)p).p1.Y + ((Ellipse)p).p2.Y)
                                  };
                        }
                        else if (p is Wedge) {
                            points = ((Wedge)p).GetHull();
                        }
                        else if (p is Path) {
                            // A path's float points are truncated toward zero, not rounded; for
                            // example 3.7 becomes 3 and -1.5 becomes -1. If the path has no
                            // GraphicsPath, primitive is still set but points keeps its earlier
                            // value.
                            Path path = (Path)p;
                            if (path.GraphicsPath != null && path.GraphicsPath.PathPoints != null) {
                                points = new Point[path.GraphicsPath.PathPoints.Length];
                                for (int i = 0; i < path.GraphicsPath.PathPoints.Length; ++i) {
                                    points[i] = new Point((int)path.GraphicsPath.PathPoints[i].X, (int)path.GraphicsPath.PathPoints[i].Y);
                                }
                            }
                        }
                    }
                }
                // Container primitives hold one child primitive per data point. In each of them
                // the first matching child stops the inner loop and gives a one-element points
                // array.
                if (points == null) {
                    if (p is PointSet) {
                        // The point set's children come from its points array, and each child's
                        // point field is the returned location.
                        Primitive[] primitives = ((PointSet)p).points;
                        for (int i = 0; i < primitives.Length; ++i) {
                            Primitive pc = primitives[i];
                            if ((pc.Layer != null) && (pc.Layer.LayerID == layerId)
                                && (pc.Series != null) && (pc.Series.Key == seriesKey)
                                && (pc.Series.GetPoints() != null) && (pc.Series.GetPoints().IndexOf(pc.DataPoint) == indexOfDataPoint)) {
                                points = new Point[] {((PointSet)p).points[i].point};
                                primitive = primitives[i];
                                break;
                            }
                        }
                    }
                    else if (p is Polyline) {
                        // Handled the same way as PointSet, but over the polyline's vertex
                        // children.
                        Primitive[] primitives = ((Polyline)p).points;
                        for (int i = 0; i < primitives.Length; ++i) {
                            Primitive pc = primitives[i];
                            if ((pc.Layer != null) && (pc.Layer.LayerID == layerId)
                                && (pc.Series != null) && (pc.Series.Key == seriesKey)
                                && (pc.Series.GetPoints() != null) && (pc.Series.GetPoints().IndexOf(pc.DataPoint) == indexOfDataPoint)) {
                                points = new Point[] { ((Polyline)p).points[i].point };
                                primitive = primitives[i];
                                break;
                            }
                        }
                    }
                    else if (p is Polygon) {
                    
                        // A polygon is matched either through its per-vertex DataPoints or, when
                        // it has none, as a whole.
                        Polygon poly = (Polygon) p;
                        if (poly.DataPoints != null && poly.DataPoints.Length > 0) {
                            for (int i = 0; i < poly.DataPoints.Length; ++i) {
                                Primitive pc = poly.DataPoints[i];
                                if ((pc.Layer != null) && (pc.Layer.LayerID == layerId)
                                    && (pc.Series != null) && (pc.Series.Key == seriesKey)
                                    && (pc.Series.GetPoints() != null) && (pc.Series.GetPoints().IndexOf(pc.DataPoint) == indexOfDataPoint)) {
                                    points = new Point[] { poly.DataPoints[i].point };
                                    primitive = poly.DataPoints[i];
                                    break;
                                }
                            }
                        }
                        else if ((poly.Layer != null) && (poly.Layer.LayerID == layerId)
                             && (poly.Series != null) && (poly.Series.Key == seriesKey)
                             && (poly.Series.GetPoints() != null) && (poly.Series.GetPoints().IndexOf(poly.DataPoint) == indexOfDataPoint))
                            {
                                // A polygon without per-vertex data returns its full vertex list
                                // along with the polygon itself.
                                points = poly.Points;
                                primitive = poly;
                            }
                    }

                }
            }
            // ResolveExclusivePoint runs on the result before it is returned, including the case
            // where nothing matched.
            ReverseHitTest hitTest = new ReverseHitTest(points, primitive);
            ResolveExclusivePoint(hitTest);
            return hitTest;
        }

        // Fires when an item is drawn.
        public event ChartDrawItemEventHandler ChartDrawItem {
            // Each handler is attached to both renderers, so it fires whichever renderer draws.
            add {
                renderCS.ChartDrawItem += value;
                renderPDF.ChartDrawItem += value;
            }
            // Removal mirrors add, so a handler is detached from both renderers together.
            remove {
                renderCS.ChartDrawItem -= value;
                renderPDF.ChartDrawItem -= value;
            }
        }

        /// <summary>
        /// Read-only pass-through to the composite chart's collection. The designer does not
        /// serialize it here, because CompositeChart, which holds the same collection, is
        /// serialized as content.
        /// </summary>
        [LocalizedDescription("SR_20053_4")]
        [Editor("Infragistics.UltraChart.Resources.Editor.SeriesCollectionEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public SeriesCollection Series {
            get { return CompositeChart.Series; }
        }

        // -- COMPOSITE CHART --

        [LocalizedDescription("SR_20053_5")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public CompositeChartAppearance CompositeChart {
            get {
                return _CompositeChart;
            }
            // A null assignment is ignored and the current appearance is kept. Any other value is
            // bound to this control before it replaces the field.
            set {
                if (value == null) {
                    return;
                }
                value.SetComponent(this);
                _CompositeChart = value;
            }
        }

        /// <summary>
        /// Raises the tooltip along with the control so it is not left behind the control.
        /// </summary>
        public virtual void BringToFront() {
            base.BringToFront();
            if (Tooltip != null) {
                Tooltip.BringToFront();
            }
        }

        /// <summary>
        /// The getter and setter only store the value. Nothing shown here invalidates or redraws
        /// when it changes.
        /// </summary>
        [DefaultValue(TextRenderingHint.SystemDefault)]
        public virtual TextRenderingHint TextRenderingHint {
            get {
                return _TextRenderingHint;
            }
            set {
                _TextRenderingHint = value;
            }
        }

        #region POINT CHART 3D
        /// <summary>
        /// Stored in slot 42 of chartTypeAppearance. The getter casts, so that slot must hold this
        /// appearance type.
        /// </summary>
        [LocalizedDescription("SR_20062_54")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public PointChart3DAppearance PointChart3D {
            get {
                return (PointChart3DAppearance)chartTypeAppearance[42];
            }
            // Null is replaced with a fresh default appearance, so the slot never holds null and
            // the ShouldSerialize and Reset members below can dereference the getter. Binding and
            // layer-cache invalidation make the new settings take effect on the next draw.
            set {
                if (value == null) {
                    value = new PointChart3DAppearance(this);
                }
                chartTypeAppearance[42] = value;
                chartTypeAppearance[42].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
        /// Determines whether to serialize the object.
        /// </summary>
        /// <returns>True if the property is not empty, non-null or has a value set</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializePointChart3D() {
            // Delegates to the appearance, so the designer writes this property only when the
            // appearance reports non-default content.
            return PointChart3D.ShouldSerialize();
        }
        /// <summary>
        /// Resets the object to a non-overridden state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetPointChart3D() {
            // Resets the existing appearance object in place; the slot keeps the same instance.
            PointChart3D.Reset();
        }
        #endregion POINT CHART 3D

        #region FUNNEL
        /// <summary>
        /// Kept in slot 44. It follows the same null-to-default, bind and invalidate pattern as the
        /// other chart-type appearances.
        /// </summary>
        [LocalizedDescription("SR_20062_47")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public FunnelChartAppearance FunnelChart {
            get {
                return (FunnelChartAppearance)chartTypeAppearance[44];
            }
            set {
                if (value == null) {
                    value = new FunnelChartAppearance(this);
                }
                // Binding through value or through the slot reaches the same object, since the
                // slot was just assigned.
                chartTypeAppearance[44] = value;
                value.SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
        /// Determines whether to serialize the object.
        /// </summary>
        /// <returns>True if the property is not empty, non-null or has a value set</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeFunnelChart() {
            return FunnelChart.ShouldSerialize();
        }
        /// <summary>
        /// Resets the object to a non-overridden state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetFunnelChart() {
            FunnelChart.Reset();
        }
        #endregion FUNNEL

        #region FUNNEL 3D
        /// <summary>
        /// Kept in slot 45, with a default created when the value is null.
        /// </summary>
        [LocalizedDescription("SR_20062_48")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Funnel3DAppearance FunnelChart3D {
            get {
                return (Funnel3DAppearance)chartTypeAppearance[45];
            }
            set {
                if (value == null) {
                    value = new Funnel3DAppearance(this);
                }
                chartTypeAppearance[45] = value;
                chartTypeAppearance[45].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
        /// Determines whether to serialize the object.
        /// </summary>
        /// <returns>True if the property is not empty, non-null or has a value set</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeFunnelChart3D() {
            return FunnelChart3D.ShouldSerialize();
        }
        /// <summary>
        /// Resets the object to a non-overridden state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetFunnelChart3D() {
            FunnelChart3D.Reset();
        }
        #endregion FUNNEL 3D

        #region PYRAMID
        /// <summary>
        /// Kept in slot 46. Replacing it invalidates only the layer-level cache.
        /// </summary>
        [LocalizedDescription("SR_20062_49")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public PyramidChartAppearance PyramidChart {
            get {
                return (PyramidChartAppearance)chartTypeAppearance[46];
            }
            set {
                if (value == null) {
                    value = new PyramidChartAppearance(this);
                }
                chartTypeAppearance[46] = value;
                chartTypeAppearance[46].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
        /// Determines whether to serialize the object.
        /// </summary>
        /// <returns>True if the property is not empty, non-null or has a value set</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializePyramidChart() {
            return PyramidChart.ShouldSerialize();
        }
        /// <summary>
        /// Resets the object to a non-overridden state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetPyramidChart() {
            PyramidChart.Reset();
        }
        #endregion PYRAMID

        #region PYRAMID 3D
        /// <summary>
        /// Kept in slot 47, handled like the 2D pyramid.
        /// </summary>
        [LocalizedDescription("SR_20062_50")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Pyramid3DAppearance PyramidChart3D {
            get {
                return (Pyramid3DAppearance)chartTypeAppearance[47];
            }
            set {
                if (value == null) {
                    value = new Pyramid3DAppearance(this);
                }
                chartTypeAppearance[47] = value;
                chartTypeAppearance[47].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
        /// Determines whether to serialize the object.
        /// </summary>
        /// <returns>True if the property is not empty, non-null or has a value set</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializePyramidChart3D() {
            return PyramidChart3D.ShouldSerialize();
        }
        /// <summary>
        /// Resets the object to a non-overridden state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetPyramidChart3D() {
            PyramidChart3D.Reset();
        }
        #endregion PYRAMID 3D

        #region CONE 3D
        /// <summary>
        /// Kept in slot 48.
        /// </summary>
        [LocalizedDescription("SR_20062_51")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public Cone3DAppearance ConeChart3D {
            get {
                return (Cone3DAppearance)chartTypeAppearance[48];
            }
            set {
                if (value == null) {
                    value = new Cone3DAppearance(this);
                }
                chartTypeAppearance[48] = value;
                chartTypeAppearance[48].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
        /// Determines whether to serialize the object.
        /// </summary>
        /// <returns>True if the property is not empty, non-null or has a value set</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeConeChart3D() {
            return ConeChart3D.ShouldSerialize();
        }
        /// <summary>
        /// Resets the object to a non-overridden state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetConeChart3D() {
            ConeChart3D.Reset();
        }
        #endregion CONE 3D

        // EXPORTS
        public virtual void SaveTo(Stream stream, RenderingType renderingType) {
            // The current dirty flag is saved so the export can force a fresh render when the
            // requested format differs from the active one, and then restore the flag afterwards.
            bool dirty = this.ChartCore.Dirty;
            ChartCore.Dirty = ChartCore.Dirty || (renderingType != this.RenderingType);

            switch (renderingType) {
                case RenderingType.Flash:
                    // The lock keeps two exports from swapping renderCS containers under each
                    // other. While the container is set, RenderingType reports Flash.
                    lock (renderCS) {
                        renderCS.FlashContainer = new FlashContainer();
                        renderCS.FlashContainer.CreateFile(null, this, Width, Height, null);
                        renderCS.RenderChart(Scene, Width, Height);
                        renderCS.FlashContainer.CloseFile(stream, this);
                        // Clearing the container switches RenderingType back to Image for later
                        // on-screen renders.
                        renderCS.FlashContainer = null;
                    }
                    break;
                case RenderingType.Svg:
                    lock (renderCS) {
                        // Unlike Flash, the SVG container receives the stream when it is created
                        // rather than when it is closed.
                        renderCS.SvgContainer = new SvgContainer();
                        renderCS.SvgContainer.CreateFile(stream, null, this, Width, Height, null);
                        renderCS.RenderChart(Scene, Width, Height);
                        renderCS.SvgContainer.CloseFile(false);
                        renderCS.SvgContainer = null;
                    }
                    break;
                case RenderingType.Image:
                default:
                    // Image, and any value not listed, goes to the bitmap-format overload.
                    SaveTo(stream, ImageFormat.Bmp);
                    break;
            }
            // Restored whatever the format was, so an export does not leave the chart marked dirty
            // or clean against its earlier state.
            ChartCore.Dirty = dirty;
        }

        /// <summary>
        /// Renders the chart offscreen at imageSize and resolution and writes it in the given image
        /// format. The screen DPI is read from the renderer's current image before anything
        /// changes, so the on-screen render afterwards can use it.
        /// </summary>
        public virtual void SaveTo(Stream stream, ImageFormat format, Size imageSize, SizeF resolution, bool autoScaleExtents = false) {
            System.Drawing.SizeF normalDPI = new System.Drawing.SizeF(renderCS.chartImage.HorizontalResolution, renderCS.chartImage.VerticalResolution);

            List<Tuple<ChartAppearance, int>> actualValues = null;

            // Layout is suspended while the control's size and DPI are switched temporarily.
            this.SuspendLayout();
            try {
                // Platform.DPI is shared rendering state. The finally block resets it even if
                // rendering or saving throws.
                Platform.DPI = resolution;
                if (autoScaleExtents) {
                    // actualValues receives the original extents of every axis and title that was
                    // scaled, for restoring later.
                    ScaleExtents(normalDPI, resolution, out actualValues);
                }

                // The scene is rebuilt at the export size before rendering; the control's own Size
                // is not touched.
                chartCore.SetSize(imageSize.Width, imageSize.Height);
                chartCore.DrawChart();
                renderCS.RenderChart(chartCore.SceneGraph, imageSize, resolution);

                renderCS.GetImage().Save(stream, format);
            } finally {
                // Empty returns the platform to its default DPI handling.
                Platform.DPI = System.Drawing.SizeF.Empty;
                if (actualValues != null) {
                    // Each tuple pairs an axis or title appearance with its extent before scaling,
                    // so the user's settings survive the export.
                    foreach (Tuple<ChartAppearance, int> tuple in actualValues) {
                        AxisAppearance axis = tuple.Item1 as AxisAppearance;
                        if (axis != null) {
                            axis.Extent = tuple.Item2;
                        }
                        TitleAppearance title = tuple.Item1 as TitleAppearance;
                        if (title != null) {
                            title.Extent = tuple.Item2;
                        }
                    }
                }
            }
            // Lays the scene out again for the on-screen size and DPI and renders it, so the
            // displayed chart does not keep the export's layout.
            chartCore.SetSize(this.Width, this.Height);
            // The extents are already restored here, so this layout uses the user's values.
            chartCore.DrawChart();
            renderCS.RenderChart(chartCore.SceneGraph, this.Size, normalDPI);

            // Pairs with SuspendLayout above. It runs only if the export did not throw.
            this.ResumeLayout();
        }

        /// <summary>
        /// Re-entrancy guard for ScaleExtents; it is true only while a scaling pass is running.
        /// </summary>
        internal bool IsScalingExtents {
            get;
            private set;
        }

        /// <summary>
        /// Scales axis and title extents from normalDPI to targetDPI and reports the original
        /// values through actualValues. It leaves actualValues null when both resolutions are equal
        /// or when a scaling pass is already running.
        /// </summary>
        private void ScaleExtents(SizeF normalDPI, SizeF targetDPI, out List<Tuple<ChartAppearance, int>> actualValues) {
            actualValues = null;
            if (normalDPI.Width == targetDPI.Width && normalDPI.Height == targetDPI.Height) {
                return;
            }
            if (this.IsScalingExtents) {
                return;
            }

            try {
                this.IsScalingExtents = true;
                // The control's own axes are scaled as the axes of one more chart area.
                ChartAreaCollection chartAreas = new ChartAreaCollection(this);
                foreach (ChartArea area in this.CompositeChart.ChartAreas) {
                    chartAreas.Add(area);
                }
                // A temporary area holds X, Y, X2 and Y2, which lets the static helper treat them
                // like composite-area axes.
                ChartArea axes = new ChartArea(this);
                foreach (AxisItem axis in new AxisItem[] { this.Axis.X, this.Axis.Y, this.Axis.X2, this.Axis.Y2 }) {
                    axes.Axes.Add(axis);
                }
                chartAreas.Add(axes);
                // A title is passed only when its ShouldSerialize check is true; otherwise null is
                // passed for that title.
                ChartArea.ScaleExtents(normalDPI, targetDPI,
                                       chartAreas,
                                       ShouldSerializeTitleLeft() ? this.TitleLeft : null,
                                       ShouldSerializeTitleTop() ? this.TitleTop : null,
                                       ShouldSerializeTitleBottom() ? this.TitleBottom : null,
                                       ShouldSerializeTitleRight() ? this.TitleRight : null,
                                       out actualValues
                    );
            } finally {
                // Cleared in finally so an exception does not block later scaling.
                this.IsScalingExtents = false;
            }
        }

        /// <summary>
        /// Uses the control's current screen DPI as the source. The Graphics object is disposed
        /// after the DPI is read.
        /// </summary>
        public Size ScaleSize(SizeF targetDpi) {
            using (Graphics g = this.CreateGraphics()) {
                var sourceDpi = new SizeF(g.DpiX, g.DpiY);
                return ScaleSize(this.Size, targetDpi, sourceDpi);
            }
        }

        /// <summary>
        /// Scales a size in proportion to the DPI ratio and truncates to whole pixels. Example:
        /// 400x300 going from 96 to 300 DPI scales by 3.125, giving 1250x937 (937.5 truncated). The
        /// source DPI must be positive to avoid division by zero. A target of zero is allowed and
        /// gives a zero size.
        /// </summary>
        internal static Size ScaleSize(Size naturalSize, SizeF targetDpi, SizeF sourceDpi) {
            if (sourceDpi.Width <= 0 || sourceDpi.Height <= 0) {
                throw new ArgumentOutOfRangeException("sourceDpi");
            }
            if (targetDpi.Width < 0 || targetDpi.Height < 0) {
                throw new ArgumentOutOfRangeException("targetDpi");
            }
            var scaleX = targetDpi.Width / sourceDpi.Width;
            var scaleY = targetDpi.Height / sourceDpi.Height;
            // A zero dimension stays zero without multiplying.
            var width = naturalSize.Width == 0 ? 0 : (int)(naturalSize.Width * scaleX);
            var height = naturalSize.Height == 0 ? 0 : (int)(naturalSize.Height * scaleY);
            return new Size(width, height);
        }

        /// <summary>
        /// Derived from which export container renderCS currently holds. Flash is checked before
        /// SVG, and when neither is set, or renderCS is null, the result is Image.
        /// </summary>
        private RenderingType RenderingType {
            get {
                if(renderCS !=null) {
                    if (renderCS.FlashContainer != null) {
                        return RenderingType.Flash;
                    }
                    if (renderCS.SvgContainer != null) {
                        return RenderingType.Svg;
                    }
                }
                return RenderingType.Image;
            }
        }

        /// <summary>
        /// Explicit interface member that returns the private property, so both report the same
        /// value.
        /// </summary>
        RenderingType IChartComponent.RenderingType {
            get {
                return RenderingType;
            }
        }

        #region Spline 3D charts
        #region SplineAreaChart3D
        /// <summary>
        /// Kept in slot 50, handled with the same default, bind and invalidate steps.
        /// </summary>
        [LocalizedDescription("SR_SplineAreaChart3D")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public SplineAreaChart3DAppearance SplineAreaChart3D {
            get {
                return (SplineAreaChart3DAppearance) chartTypeAppearance[50];
            }
            set {
                if (value == null) {
                    value = new SplineAreaChart3DAppearance(this);
                }
                chartTypeAppearance[50] = value;
                chartTypeAppearance[50].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
        /// Determines whether to serialize the object.
        /// </summary>
        /// <returns>True if the property is not empty, non-null or has a value set</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeSplineAreaChart3D() {
            return SplineAreaChart3D.ShouldSerialize();
        }
        /// <summary>
        /// Resets the object to a non-overridden state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetSplineAreaChart3D() {
            SplineAreaChart3D.Reset();
        }
        #endregion SplineAreaChart3D
        #region SplineChart3D
        /// <summary>
        /// Kept in slot 49, one below the spline area appearance.
        /// </summary>
        [LocalizedDescription("SR_SplineChart3D")]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public SplineChart3DAppearance SplineChart3D {
            get {
                return (SplineChart3DAppearance) chartTypeAppearance[49];
            }
            set {
                if (value == null) {
                    value = new SplineChart3DAppearance(this);
                }
                chartTypeAppearance[49] = value;
                chartTypeAppearance[49].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
        /// Determines whether to serialize the object.
        /// </summary>
        /// <returns>True if the property is not empty, non-null or has a value set</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeSplineChart3D() {
            return SplineChart3D.ShouldSerialize();
        }
        /// <summary>
        /// Resets the object to a non-overridden state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetSplineChart3D() {
            SplineChart3D.Reset();
        }
        #endregion SplineChart3D
        #endregion Spline 3D charts

        #region TreeMapChart
        /// <summary>
        /// Kept in slot 52. Unlike the other appearances, this property is virtual and has no
        /// localized description attribute.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public virtual TreeMapChartAppearance TreeMapChart {
            get {
                return (TreeMapChartAppearance) chartTypeAppearance[52];
            }
            set {
                if (value == null) {
                    value = new TreeMapChartAppearance(this);
                }
                chartTypeAppearance[52] = value;
                chartTypeAppearance[52].SetComponent(this);
                ((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
            }
        }
        /// <summary>
        /// Determines whether to serialize the object.
        /// </summary>
        /// <returns>True if the property is not empty, non-null or has a value set</returns>
        [EditorBrowsable(EditorBrowsableState.Never)]
        protected virtual bool ShouldSerializeTreeMapChart() {
            return TreeMapChart.ShouldSerialize();
        }
        /// <summary>
        /// Resets the object to a non-overridden state.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never)]
        public virtual void ResetTreeMapChart() {
            TreeMapChart.Reset();
        }
        #endregion TreeMapChart
    }
}
