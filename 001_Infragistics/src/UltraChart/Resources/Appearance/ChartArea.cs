/*
 * Lays out and draws one region of a chart. The region's rectangle comes from Bounds, read either
 * as pixels or as percentages of the chart border layer's outer bounds. FillSceneGraph draws the
 * region's border and background, then shrinks it by a fixed margin and by the extent of each
 * visible axis to get the plot rectangle kept in InnerBounds. It then builds a runtime Axis for
 * each configured AxisItem, gives it the visible series of the layers plotted against it, and
 * picks its range from the chart types involved. Last, each layer that belongs to this area is
 * drawn, clipped to the plot rectangle. Layer appearances are bound to axes by key during this
 * pass. ScaleExtents rescales axis and title extents for a DPI change and returns the original
 * values paired with their owners.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Util;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Data.Series;

using Infragistics.UltraChart.Resources.Editor;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	///   <para>Defines a region of the chart that holds axes and chart layers.</para>
	/// </summary>
	/// <seealso cref="ChartArea"/>
	[ TypeConverter(typeof( ChartCollectionObjectConverter )) ]
	public class ChartArea	: ChartAppearance, System.ICloneable
	{
		#region Axes
		/// <summary>
		/// The axes configured for this area. FillSceneGraph turns each item into a runtime Axis
		/// and binds each layer to it whose axis key matches.
		/// </summary>
		AxisCollection _Axes;
		#endregion Axes

		#region Key
		/// <summary>
		/// Shown by ToString and used as the prefix of the border layer's path ("Key.Border").
		/// Layers are matched to this area by reference, not by this key.
		/// </summary>
		string _Key;
		#endregion Key

		#region Visible
		/// <summary>
		/// Defaults to true and is serialized only when false.
		/// </summary>
		bool _Visible = true;
		#endregion Visible

		#region Bounds
		/// <summary>
		/// An empty rectangle means the area fills the chart border layer's outer bounds. Otherwise
		/// it is read in pixels or percentages, according to BoundsMeasureType.
		/// </summary>
		Rectangle _Bounds = Rectangle.Empty;
		/// <summary>
		/// The plot rectangle left after the margin and the axis extents are removed. It stays
		/// empty until FillSceneGraph has run.
		/// </summary>
		Rectangle _InnerBounds = Rectangle.Empty;
		#endregion Bounds

		#region BoundsMeasureType
		/// <summary>
		/// Pixels counts as the default for serialization and reset.
		/// </summary>
		MeasureType _BoundsMeasureType;
		#endregion BoundsMeasureType

		#region PE
		/// <summary>
		/// Fill of the whole area. It also supplies the border layer's background color.
		/// </summary>
		PaintElement _PE;
		#endregion PE

		#region GridPE
		/// <summary>
		/// Fill of the plot rectangle only. It is painted as a separate box only when its
		/// ElementType is not None.
		/// </summary>
		PaintElement _GridPE;
		#endregion GridPE

		#region Border
		BorderAppearance _Border;
		#endregion Border

		#region InnerBoundsMargin
		/// <summary>
		/// Removed from each side of the border's inner bounds before axis extents are carved out.
		/// Example: a 400x300 rectangle at (0,0) becomes (10,10,380,280). It is rescaled when
		/// Platform.DPI is set.
		/// </summary>
		private static readonly Size InnerBoundsMargin = new Size( 10, 10 );
		#endregion InnerBoundsMargin

		#region Axis styles
		/// <summary>
		/// Flag values passed to Axis.setStyle together with a bool in FillSceneGraph. Each one is
		/// a distinct power of two, so they can be combined without overlapping.
		/// </summary>
		private const int MajorGridLinesStyle = 256;
		private const int MajorLabelsStyle = 262144;
		private const int MinorGridLinesStyle = 512;
		private const int MinorLabelsStyle = 524288;
		private const int TickPercentageStyle = 4;
		private const int StripLinesStyle = 2097152;
		private const int XAxisStyle = 32768;
		private const int YAxisStyle = 65536;
		#endregion Axis styles

		#region SetComponent
		/// <summary>
		///   <para>Sets the object that is considered to be the parent of the appearance instance.</para>
		/// </summary>
		/// <param name="component">Object that is considered to be the parent of an appearance instance.</param>
		public override void SetComponent( IChartComponent component )
		{
			// The base class is set first, then the same component is handed to each child
			// appearance, so the whole tree shares one owner.
			base.SetComponent( component );

			Axes.SetComponent( component );
			Border.SetComponent( component );
			PE.SetComponent( component );
			GridPE.SetComponent( component );
		}
		#endregion SetComponent

		#region ToString
		/// <summary>
		///   <para>Returns a string representation of the ChartArea.</para>
		/// </summary>
		/// <returns>A <see cref="System.String"/> representation of this instance of ChartArea.</returns>
		///
		public override string ToString()
		{
			// Returns the key as it is, which is null when no key was set.
			return Key;
		}
		#endregion ToString

		#region ChartArea
		/// <summary>
		/// <para>Initializes a new <see cref="ChartArea"/> instance.</para>
		/// </summary>
		public ChartArea()
			: this( null )
		{
		}

		/// <summary>
		/// <para>Initializes a new <see cref="ChartArea"/> instance.</para>
		/// </summary>
		/// <param name="chartComponent">The UltraChart control</param>
		public ChartArea( IChartComponent chartComponent )
			: base( chartComponent )
		{
			// Children get the same component as this area. PE and GridPE are created with this
			// area as their parent, under their property names.
			_Axes = new AxisCollection( chartComponent );
			this._PE = new PaintElement( this, "PE" );

			// initializes to be transparent (and gridlines and angular axis will be drawn)
			this._GridPE = new PaintElement( this, "GridPE");
			// With None, FillSceneGraph adds no grid background box, so only PE shows behind the
			// plot.
			_GridPE.ElementType = PaintElementType.None;

			this._Border = new BorderAppearance( chartComponent );
		}
		#endregion ChartArea

		#region Axes
		/// <summary>
		/// <para>Gets or sets a <see cref="Resources.Appearance.AxisCollection"/> used to define the axes for the plot area.</para>
		/// </summary>
		[
			PersistenceMode(PersistenceMode.InnerProperty),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
			LocalizedDescription("SR_20053_9")
		]
		public AxisCollection Axes
		{
			// There is no setter. Clone writes the backing field directly.
			get { return this._Axes; }
		}

		// The underlying member could be null.
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeAxes()
		{
			// An empty collection is not written out.
			return Axes != null && Axes.Count > 0;
		}

		/// <summary>
		/// Resets the axes in this chart area to the 
		/// default which is an empty collection.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetAxes()
		{
			// Clears the collection in place. Unlike the other Reset methods, it does not call
			// UpdateAll itself.
			this.Axes.Clear();
		}
		#endregion Axes

		#region Key
		/// <summary>
		/// <para>Gets or sets the string which identifies this <see cref="ChartArea"/> in the overall chart <see cref="ChartArea"/> collection.</para>
		/// </summary>
		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
			PersistenceMode(PersistenceMode.Attribute),
			LocalizedDescription("SR_20053_10")
		]
		public string Key
		{
			get{ return _Key;}
			set{ _Key = value;}
		}
		#endregion Key

		#region ICloneable members
		object ICloneable.Clone()
		{
			// Explicit interface member that forwards to the strongly typed Clone.
			return Clone();
		}
		
		/// <summary>
		/// Clones an instance of ChartArea.
		/// </summary>
		/// <returns>A copy of this ChartArea object.</returns>
		public ChartArea Clone()
		{
			// The object initializer runs the public setters, so each assignment calls UpdateAll
			// on the new instance. Axes is assigned through the field because the property is
			// read-only. InnerBounds is not copied and stays empty until the clone is rendered.
			return	new ChartArea( this.component )
			{
				_Axes = this.Axes.Clone(),
				Key = this.Key,
				Bounds = new Rectangle( this.Bounds.Location, this.Bounds.Size ),
				BoundsMeasureType = this.BoundsMeasureType,
				Border = this.Border.Clone(),
				PE = this.PE.Clone(),
				Visible = this.Visible,
				GridPE = this.GridPE.Clone()
			};
		}
		#endregion ICloneable members

		#region Visible
		/// <summary>
		/// Gets or sets a boolean controlling whether or not the graph objects in this ChartArea are rendered.
		/// </summary>
		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
			PersistenceMode(PersistenceMode.Attribute),
			LocalizedDescription("SR_20053_11")
		]
		public bool Visible
		{
			get{ return _Visible;}
			set
			{
				_Visible = value;
				// Every layout-affecting setter here calls UpdateAll with the same arguments after
				// storing the value.
				UpdateAll( false, true );
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeVisible()
		{
			// Written out only when it differs from the default of true.
			return !this.Visible;
		}

		/// <summary>
		/// Resets the visible to the default value which is true.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetVisible()
		{
			this.Visible = true;
		}
		#endregion Visible

		#region Bounds

		/// <summary>
		/// Gets or sets the object bounds
		/// </summary>
		/// <remarks>
		/// This property can be specified in pixels or as a percentage of the enclosing rectangle,
		/// depending on the BoundsMeasureType parameter.
		/// </remarks>
		/// <seealso cref="BoundsMeasureType"/>
		[
		LocalizedDescription("SR_20053_12")
		]
		public Rectangle Bounds
		{
			get
			{
				return _Bounds;
			}
			set
			{
				_Bounds = value;
				// Assigning a Rectangle copies the struct, so later changes to the caller's
				// variable do not affect the area.
				UpdateAll( false, true );
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeBounds()
		{
			// Empty is the default and means "use the whole chart area", so it is not written out.
			return this.Bounds != System.Drawing.Rectangle.Empty;
		}

		/// <summary>
		/// Resets the bounds to the default which is an empty Rectangle.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetBounds()
		{
			this.Bounds = System.Drawing.Rectangle.Empty;
		}

		#endregion Bounds

		#region BoundsMeasureType
		/// <summary>
		/// Gets or sets whether or not the element bounds are measured in pixels or as percentages.
		/// </summary>
		[
		PersistenceMode(PersistenceMode.Attribute),
		DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
		LocalizedDescription("SR_20053_13")
		]
		public MeasureType BoundsMeasureType
		{
			get
			{
				return _BoundsMeasureType;
			}
			set
			{
				_BoundsMeasureType = value;
				UpdateAll( false, true );
			}
		}

		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeBoundsMeasureType()
		{
			// Written out only when it is something other than Pixels.
			return this.BoundsMeasureType != MeasureType.Pixels;
		}
	
		/// <summary>
		/// Resets the boundsmeasuretype to the default which is pixels.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetBoundsMeasureType()
		{
			this.BoundsMeasureType = MeasureType.Pixels;
		}
		#endregion BoundsMeasureType

		#region PE
		/// <summary>
		/// Gets or sets fill attributes for this ChartArea.
		/// </summary>
		[
			TypeConverter(typeof( PaintElementConverter )),
			NotifyParentProperty( true ),
			PersistenceMode(PersistenceMode.InnerProperty),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
			LocalizedDescription("SR_20053_14")
		]
		public PaintElement PE
		{
			get { return this._PE; }
			set
			{
				_PE = value;

				// The element is adopted only when it has no parent yet. An element already owned
				// by another appearance keeps that parent and property name.
				if( _PE.GetParentAppearance() == null )
				{
					_PE.SetParentAppearance(this);
					_PE.SetParentProperty( "PE" );
				}

				UpdateAll( false, true );
			}
		}
		#endregion PE

		#region GridPE
		/// <summary>
		/// Gets or sets fill attributes for the inner area of this ChartArea.
		/// </summary>
		[
			TypeConverter(typeof( PaintElementConverter )),
			NotifyParentProperty( true ),
			PersistenceMode(PersistenceMode.InnerProperty),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Visible),
			LocalizedDescription("SR_20053_14")
		]
		public PaintElement GridPE
		{
			get { return this._GridPE; }
			set
			{
				_GridPE = value;

				// Same adoption rule as PE, recorded under the name "GridPE".
				if( _GridPE.GetParentAppearance() == null )
				{
					_GridPE.SetParentAppearance(this);
					_GridPE.SetParentProperty( "GridPE" );
				}

				UpdateAll( false, true );
			}
		}
		#endregion GridPE

		#region Border
		/// <summary>
		/// Gets or sets border attributes for this ChartArea.
		/// </summary>
		[
			DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
			PersistenceMode(PersistenceMode.InnerProperty),
			LocalizedDescription("SR_20053_15")
		]
		public BorderAppearance Border
		{
			get { return this._Border; }
			set
			{
				// Replaces the border wholesale. Its component is not reassigned here.
				_Border = value;
				UpdateAll( false, true );
			}
		}
		#endregion Border

		#region InnerBounds
		/// <summary>
		/// Gets the area leftover after partitioning by axis with visibility set to true.
		/// </summary>
		/// <value>Read only</value>
		[ 
			Browsable(false),
			DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)
		]
		public Rectangle InnerBounds
		{
			// Meaningful only after FillSceneGraph. CorrectChartLayerBounds, the axis mapping and
			// each layer's OuterBound read it from there.
			get { return _InnerBounds; }
		}

		/// <summary>
		/// Only FillSceneGraph calls this: first with the margined rectangle, then with the
		/// rectangle reduced by axis extents.
		/// </summary>
		private void SetInnerBounds( Rectangle innerBounds )
		{
			this._InnerBounds = innerBounds;
		}
		#endregion InnerBounds

		#region CorrectChartLayerBounds
		/// <summary>
		/// Sorts the layer's three axis references into the X, Y, X2 and Y2 slots by each axis's
		/// own OrientationType, not by which property holds it. AxisX can fill only X or X2 and
		/// AxisY only Y or Y2. AxisY2 then fills whichever Y slot is still empty and matches its
		/// orientation. Example: if AxisY is oriented as Y2 and AxisY2 as Y, the result is axisY =
		/// AxisY2 and axisY2 = AxisY. Axes with any other orientation fill no slot.
		/// </summary>
		private Rectangle CorrectChartLayerBounds(Rectangle chartLayerBounds, ChartLayerAppearance layerApp)
		{
			AxisAppearance axisX;
			AxisAppearance axisY;
			AxisAppearance axisX2;
			AxisAppearance axisY2;

			if (layerApp.AxisX != null)
			{
				if (layerApp.AxisX.OrientationType == AxisNumber.X_Axis)
					axisX = layerApp.AxisX;
				else
					axisX = null;

				if (layerApp.AxisX.OrientationType == AxisNumber.X2_Axis)
					axisX2 = layerApp.AxisX;
				else 
					axisX2 = null;
			}
			else
			{
				axisX2 = null;
				axisX = null;
			}

			if (layerApp.AxisY != null)
			{
				if (layerApp.AxisY.OrientationType == AxisNumber.Y_Axis)
					axisY = layerApp.AxisY;
				else
					axisY = null;

				if (layerApp.AxisY.OrientationType == AxisNumber.Y2_Axis)
					axisY2 = layerApp.AxisY;
				else
					axisY2 = null;
			}
			else
			{
				axisY = null;
				axisY2 = null;
			}

			// AxisY takes precedence. AxisY2 only fills a slot that AxisY left empty, so two axes
			// with the same orientation never both land in it.
			if (layerApp.AxisY2 != null)
			{
				if (axisY == null && layerApp.AxisY2.OrientationType == AxisNumber.Y_Axis)
					axisY = layerApp.AxisY2;

				if (axisY2 == null && layerApp.AxisY2.OrientationType == AxisNumber.Y2_Axis)
					axisY2 = layerApp.AxisY2;
			}

			// Slots left null mean no axis of that kind, and the core decides how the layer
			// rectangle is adjusted.
			return ChartCore.CorrectChartLayerBounds( chartLayerBounds, axisX, axisY, axisX2, axisY2 );
		}
		#endregion CorrectChartLayerBounds

		#region FillSceneGraph
		/// <summary>
		/// Steps run in a fixed order: border and background, area clip, margin, axis extents, grid
		/// box, layer collection, per-axis build and range, axis line reordering, then per-layer
		/// drawing. Axes must be built before layers, because each layer's Grid entries are taken
		/// from axesTable. It has side effects on the layer appearances: it sets their
		/// AxisX/AxisY/AxisY2 when keys match, and calls CreateChartLayer on every layer of the
		/// chart, including layers of other areas.
		/// </summary>
		public void FillSceneGraph( SceneGraph scene, IChartComponent chartComponent,ChartCore core )
		{
			// The reference rectangle for both the empty-bounds case and the percentage case.
			Rectangle parentForegroundBounds = core.GetBorderLayer().GetOuterBounds();

			Rectangle bounds;
			if( Bounds == Rectangle.Empty )
			{
				// Without specified bounds for the ChartArea, use the Chart Area
				bounds = parentForegroundBounds;
			}
			else
			{
				// Percentages scale the parent's width and height and are measured from (0,0); the
				// parent's location is not added. Example: a parent of 800x600 with Bounds
				// (10,20,50,50) gives (80,120,400,300). The casts truncate, so 33.3 becomes 33.
				if( BoundsMeasureType == MeasureType.Percentage )
				{
					// Do not use the Round method because it can result in off-by-one errors.
					int x = (int)((double)parentForegroundBounds.Width * (Bounds.X * 0.01));
					int y = (int)((double)parentForegroundBounds.Height * (Bounds.Y * 0.01));
					int width = (int)((double)parentForegroundBounds.Width * (Bounds.Width * 0.01));
					int height = (int)((double)parentForegroundBounds.Height * (Bounds.Height * 0.01));

					bounds = new Rectangle( x, y, width, height );
				}
				else
				{
					// Pixel bounds are used exactly as given.
					bounds = Bounds;
				}
			}

			// The border layer draws the outer box with PE as its fill. Its inner bounds then
			// become the starting rectangle for everything else.
			BorderLayer borderLayer = new BorderLayer( chartComponent, core );
			borderLayer.SetBackgroundColor( PE.Fill );
			borderLayer.Path = Key + ".Border";
			borderLayer.SetAppearance( Border );
			borderLayer.OuterBound = bounds;
			borderLayer.PE = PE;			
			borderLayer.FillSceneGraph( scene );

			bounds = borderLayer.GetInnerBounds(); // ChartArea.InnerBounds does not contain margins

			// Kept aside so the clip can be reset to the area interior after each layer narrows
			// it.
			Rectangle	compositeAreaExtent = bounds;

			GraphicsContext clipContext = new GraphicsContext ();
			// Everything added after this context is clipped to the area's interior.
			clipContext.SetClipBounds (compositeAreaExtent, true);

			scene.Add (clipContext);

			Size innerBoundsMargin = InnerBoundsMargin;
			// When a design DPI is recorded, the 10x10 margin is converted from that DPI to the
			// control's current screen DPI with UltraChart.ScaleSize.
			if (!Platform.DPI.IsEmpty)
			{
				Infragistics.Win.UltraWinChart.UltraChart ultraChartControl = chartComponent as Infragistics.Win.UltraWinChart.UltraChart;
				using (Graphics graphics = ultraChartControl.CreateGraphics())
				{
					SizeF dpiTarget = new SizeF(graphics.DpiX, graphics.DpiY);
					innerBoundsMargin = Infragistics.Win.UltraWinChart.UltraChart.ScaleSize(innerBoundsMargin, Platform.DPI, dpiTarget);
				}
			}
			// A negative inflate shrinks each side. Example: (0,0,400,300) becomes (10,10,380,280)
			// with the unscaled margin.
			bounds.Inflate( innerBoundsMargin.Width * -1, innerBoundsMargin.Height * -1 );

			SetInnerBounds( bounds );

			// Clip the usable area by the needed sizes for axis extents
			int left = bounds.Left;
			int right = bounds.Right;
			int top = bounds.Top;
			int bottom = bounds.Bottom;

			// Each visible axis pushes the edge on its side inward by its Extent, measured from
			// the margined rectangle. Several axes on one side take the largest extent, not the
			// sum. Example: with bounds.Bottom = 290, an X axis of extent 40 gives bottom 250, and
			// a second X axis of extent 20 leaves it at 250. Hidden axes take no room.
			foreach( AxisItem axis in Axes )
			{
				if( axis.Visible )
				{
					switch( axis.OrientationType )
					{
						case AxisNumber.X_Axis: bottom = Math.Min( bottom, bounds.Bottom - axis.Extent ); break;
						case AxisNumber.X2_Axis: top = Math.Max( top, bounds.Top + axis.Extent ); break;
						case AxisNumber.Y_Axis: left = Math.Max( left, bounds.Left + axis.Extent ); break;
						case AxisNumber.Y2_Axis: right = Math.Min( right, bounds.Right - axis.Extent ); break;
					}
				}
			}

			// Nothing limits the result. If the extents exceed the rectangle, the width or height
			// comes out zero or negative.
			SetInnerBounds( new Rectangle( left, top, right - left, bottom - top ) );

			// A GridPE with ElementType None does not paint the extra background.
			if( null != this.GridPE && PaintElementType.None != this.GridPE.ElementType )
			{
				// Added after the area clip and before axes and layers, so axes and layers are
				// added on top of it.
				Box gridPEBox = new Box( this.InnerBounds );
				gridPEBox.PE = this.GridPE;
				scene.Add( gridPEBox );
			}

			// Layers are defined on the composite appearance for the whole chart. The cast expects
			// that appearance to be a CompositeChartAppearance.
			ChartLayerCollection parentchartLayers = ( ( CompositeChartAppearance )chartComponent.GetChartAppearance( ChartAppearanceTypes.Composite )).ChartLayers;
			ChartLayerCollection currentchartLayers = new ChartLayerCollection( chartComponent );

			// Compile the chart layers that belong to this ChartArea
			foreach( ChartLayerAppearance layerApp in parentchartLayers )
			{
				// Runs for every layer before the ownership check. Layers belonging to other areas
				// get their runtime layer created here as well.
				layerApp.CreateChartLayer( chartComponent, core );

				// Ownership is decided by reference to this area object.
				if (layerApp.ChartArea == this)
				{
					// The collection's previous NoUpdate state is saved and restored, so adding
					// layers does not trigger an update.
					bool wasNoUpdate = currentchartLayers.GetNoUpdate();
					currentchartLayers.SetNoUpdate( true );
					currentchartLayers.Add( layerApp );
					currentchartLayers.SetNoUpdate( wasNoUpdate );
				}
			}

			// only the visible series are used to fill the scene
			Hashtable viewableSeriesLayerTable	= new Hashtable ();

			// Maps each layer appearance to its visible series, transposed when SwapRowsAndColumns
			// is set. The axis data and the layer data below both read this table, so they see the
			// same set.
			foreach (ChartLayerAppearance layerApp in currentchartLayers)
			{
				SeriesCollection	viewableSeries = layerApp.Series.GetVisibleSeries();
				if (layerApp.SwapRowsAndColumns)
					viewableSeriesLayerTable[layerApp] = SeriesSwap.Swap( viewableSeries );
				else
					viewableSeriesLayerTable[layerApp] = viewableSeries;
			}

			// Maps each AxisItem to the runtime Axis built for it. Layers look up their grid axes
			// here at the end.
			Hashtable axesTable = new Hashtable ();

			foreach (AxisItem axis in this.Axes)
			{
				// Collects the series of every layer plotted against this axis.
				SeriesCollection seriesAxis = new SeriesCollection (chartComponent);
				seriesAxis.SetNoUpdate (true);

				// These flags are set by the chart types found below and choose the range rule
				// later on.
				bool isBubbleOrScatterWithNumericXAxis	= false;
				ChartLayerAppearance	candleLayerApp	= null;
				bool isCompositeMinorYAxis				= false;
				bool isCompositeMajorYAxis				= false;
				bool isGanttChartAxis					= false;
				bool isParetoYAxis						= false;
				bool isBoxChartXAxis					= false;

				ChartLayerCollection layerAppAxisCollection = new ChartLayerCollection (chartComponent);
				layerAppAxisCollection.SetNoUpdate (true);

				// Obtain the series associated with this axis
				foreach (ChartLayerAppearance layerApp in currentchartLayers)
				{
					// Key matches are written onto the layer here, so a layer bound only by key
					// becomes attached to an axis during rendering. A direct reference that was
					// already set also matches the check below.
					if (layerApp.AxisXKey == axis.Key)
						layerApp.AxisX = axis;
					
					if (layerApp.AxisYKey == axis.Key)
						layerApp.AxisY = axis;

					if (layerApp.AxisY2Key == axis.Key)
						layerApp.AxisY2 = axis;

					if (layerApp.AxisX == axis || layerApp.AxisY == axis || layerApp.AxisY2 == axis)
					{
						seriesAxis.AddRange( ((SeriesCollection)viewableSeriesLayerTable[layerApp]).ToArray() ); 

						layerAppAxisCollection.Add (layerApp);

						// When several layers share the axis, later layers overwrite the flags. A
						// stacked line after a stacked column clears isCompositeMajorYAxis again.
						switch( layerApp.ChartType )
						{
							case ChartType.StackBarChart:
							case ChartType.StackColumnChart:
							{
								isCompositeMajorYAxis = true;
								isCompositeMinorYAxis = true;
							}
								break;

							case ChartType.StackAreaChart:
							case ChartType.StackLineChart:
							case ChartType.StackSplineChart:
							case ChartType.StackSplineAreaChart:
							{
								isCompositeMajorYAxis = false;
								isCompositeMinorYAxis = true;
							}
								break;

							case ChartType.CandleChart:
							{
								// Only the last candle layer seen is remembered.
								candleLayerApp = layerApp;
							}
								break;

							case ChartType.BubbleChart:
							case ChartType.ScatterChart:
							case ChartType.ProbabilityChart:
							{
								// Time-based X axes are excluded, so those keep the default range
								// rule.
								if( layerApp.AxisX != null && layerApp.AxisX.DataType != AxisDataType.Time )
									isBubbleOrScatterWithNumericXAxis = true;
							}
								break;

							case ChartType.GanttChart:
							{
								isGanttChartAxis = true;
							}
								break;

							case ChartType.ParetoChart:
							{
								// for vertical paretos the axis must be equal to Y2
								if( axis == layerApp.AxisY2 )
									isParetoYAxis = true;
							}
								break;

							case ChartType.BoxChart:
							{
								// Marks only the box layer's X axis, whose range becomes the
								// number of box sets.
								if (axis == layerApp.AxisX)
									isBoxChartXAxis = true;

								break;
							}
						}

						// stop at the first layer that brings data to a numeric axis
						if( ( AxisDataType.Numeric == axis.DataType ) && ( 0 < ((SeriesCollection)viewableSeriesLayerTable[layerApp]).Count ) )
						{
							break;
						}
					}
				}

				Axis thisAxis = null;
				// Time gives a TimeAxis. String gives a GroupedLabelAxis for Gantt data and a
				// SetLabelAxis otherwise. Any other data type gives a NumericAxis.
				switch( axis.DataType )
				{
					case AxisDataType.Time :
						thisAxis = new TimeAxis (chartComponent, core, axis.OrientationType);
						break;
					case AxisDataType.String :
						if( isGanttChartAxis )
							thisAxis = new GroupedLabelAxis (chartComponent, core, axis.OrientationType);
						else
							thisAxis = new SetLabelAxis (chartComponent, core, axis.OrientationType, axis.SetLabelAxisType);
						break;
					case AxisDataType.Numeric :
					default :
						thisAxis = new NumericAxis (chartComponent, core, axis.OrientationType, LinearAxisType.NumericData);
						break;
				}

				// use the first layer plotted against this axis
				if (thisAxis != null && currentchartLayers.Count > 0)
				{
					// Uses the bindings just made in the loop above, in the order of
					// currentchartLayers.
					foreach (ChartLayerAppearance layerApp in currentchartLayers)
					{
						if (layerApp.AxisX == axis || layerApp.AxisY == axis || layerApp.AxisY2 == axis)
						{
							thisAxis.MainChartLayer = layerApp.ChartLayer;
							thisAxis.ChartLayerAppearance = layerApp.ChartTypeAppearance;
							break;
						}
					}
				}

				// Hashtable.Add throws if the same AxisItem object appears twice in Axes.
				axesTable.Add (axis, thisAxis);

				thisAxis.SetAppearance (axis);

				thisAxis.LogBase = axis.LogBase;

				// Set outer bounds for axis
				thisAxis.OuterBound = bounds;

				// Set the axis ruler type
				thisAxis.RulerType = axis.NumericAxisType;

				// Set up drawing flags
				thisAxis.setStyle (MajorGridLinesStyle, axis.MajorGridLines.Visible );

				// One label visibility setting drives both the major and the minor label flags.
				thisAxis.setStyle (MajorLabelsStyle, axis.Labels.Visible );

				thisAxis.setStyle (MinorGridLinesStyle, axis.MinorGridLines.Visible );

				thisAxis.setStyle (MinorLabelsStyle, axis.Labels.Visible );

				thisAxis.setStyle (TickPercentageStyle, axis.TickmarkStyle == AxisTickStyle.Percentage);

				thisAxis.setStyle (StripLinesStyle, axis.StripLines.Visible );

				thisAxis.seriesLabelFormat = axis.Labels.SeriesLabels.FormatString;

				thisAxis.itemLabelFormat = axis.Labels.ItemFormatString;

				thisAxis.LogNegativeHandling = axis.LogNegativeHandling;

				// flag area bounds to individual axes
				switch (axis.OrientationType)
				{
					// X axes map values from left to right. Y axes map the minimum to the bottom
					// pixel, so larger values rise. Example: for InnerBounds (50,10,300,200), a Y
					// axis maps from 210 down to 10 and spans x from 50 to 350.
					case AxisNumber.X_Axis:
					case AxisNumber.X2_Axis:
						thisAxis.MapMinimum = InnerBounds.Left;
						thisAxis.MapMaximum = InnerBounds.Right;
						thisAxis.span_1 = InnerBounds.Top;
						thisAxis.span_2 = InnerBounds.Bottom;

						thisAxis.setStyle (XAxisStyle, true);
						break;

					case AxisNumber.Y_Axis:
					case AxisNumber.Y2_Axis:
						thisAxis.MapMinimum = InnerBounds.Bottom;
						thisAxis.MapMaximum = InnerBounds.Top;
						thisAxis.span_1 = InnerBounds.Left;
						thisAxis.span_2 = InnerBounds.Right;

						thisAxis.setStyle (YAxisStyle, true);
						break;
				}

				switch ( axis.OrientationType )
				{
					// The axis line sits at the margined edge offset by this axis's own extent,
					// not at the InnerBounds edge. Example: with bounds.Bottom = 290 and an extent
					// of 40, an X axis line is drawn at y = 250 from InnerBounds.Left to
					// InnerBounds.Right.
					case AxisNumber.X_Axis:
						thisAxis.axisLineStart = new Point (InnerBounds.Left, bounds.Bottom - axis.Extent);
						thisAxis.axisLineEnd = new Point (InnerBounds.Right, bounds.Bottom - axis.Extent);
						break;

					case AxisNumber.X2_Axis :
						thisAxis.axisLineStart = new Point (InnerBounds.Left, bounds.Top + axis.Extent);
						thisAxis.axisLineEnd = new Point (InnerBounds.Right, bounds.Top + axis.Extent);
						break;

					case AxisNumber.Y_Axis :
						thisAxis.axisLineStart = new Point (bounds.Left + axis.Extent, InnerBounds.Bottom);
						thisAxis.axisLineEnd = new Point (bounds.Left + axis.Extent, InnerBounds.Top);
						break;

					case AxisNumber.Y2_Axis :
						thisAxis.axisLineStart = new Point (bounds.Right - axis.Extent, InnerBounds.Bottom);
						thisAxis.axisLineEnd = new Point (bounds.Right - axis.Extent, InnerBounds.Top);
						break;
				}

				// All ranges below read from this data.
				thisAxis.SetData (seriesAxis);

				// The pareto layer loads its own visible series and builds its columns here,
				// before the range step, because the ContinuousData case reads Columns.Count.
				ParetoLayer paretoLayer = thisAxis.MainChartLayer as ParetoLayer;
				if (paretoLayer != null)
				{
					SeriesCollection paretoSeries = paretoLayer.ChartData as SeriesCollection;
					if (paretoSeries != null)
						paretoLayer.SetData (paretoSeries.GetVisibleSeries());

					paretoLayer.InitializeColumns();
				}

				// Range rules apply only when any series reached this axis. Otherwise the axis
				// keeps whatever range it has.
				if (seriesAxis.Count > 0)
				{
					if( thisAxis is SetLabelAxis )
					{
						( ( SetLabelAxis )thisAxis ).stackIt = isCompositeMajorYAxis;

						// Automatic label axes start at Zero. Stacked major axes take their
						// extremes from the group spacing. The others take a count-based maximum.
						if(axis.RangeType == AxisRangeType.Automatic)
						{
							thisAxis.Minimum = thisAxis.Zero;

							if( isCompositeMajorYAxis )
							{
								SetLabelAxis	setLabelAxis = thisAxis as SetLabelAxis;

								if (setLabelAxis != null)
								{
									IGroupSpacing	groupSpacing = setLabelAxis.GetGroupSpacing();
									setLabelAxis.SetMinAndMax (groupSpacing);
								}
							}
							else
							{
								switch(axis.SetLabelAxisType)
								{
									case SetLabelAxisType.DateData :
										// With a candle layer present, the maximum is the point
										// count of its first CandleSeries.
										if (candleLayerApp != null)
										{
											SeriesCollection allSC;
											if (candleLayerApp.SwapRowsAndColumns)
											{
												allSC = SeriesSwap.Swap(candleLayerApp.Series);
											}
											else
											{
												allSC = candleLayerApp.Series;
											}
											foreach (ISeries series in allSC)
											{
												if (series is CandleSeries)
												{
													CandleSeries candleSeries = (CandleSeries)series;
													thisAxis.Maximum = candleSeries.Points.Count;
													break;
												}
											}
										}
										else
											thisAxis.Maximum = ((IProvideGroupedLabels)seriesAxis).ItemCountTotal;				
										break;

									case SetLabelAxisType.GroupBySeries:
										// The maximum is the total number of grouped label items.
										thisAxis.Maximum = ((IProvideGroupedLabels)seriesAxis).ItemCountTotal;
										break;
									
									case SetLabelAxisType.ContinuousData:
										// Continuous label axes count slots. A box chart uses its
										// number of box sets, a pareto its number of columns, and
										// a lone heat map its rows or columns minus one. Anything
										// else uses the column count minus one. Example: 12
										// columns give a maximum of 11, so positions run from 0 to
										// 11.
										if( isBoxChartXAxis )
										{
											foreach( ISeries series in seriesAxis )
											{
												if( series is BoxSetSeries )
												{
													thisAxis.Maximum = ((BoxSetSeries)series).BoxSets.Count;
													break;
												}
											}
										}
										else if (paretoLayer != null)
										{
											thisAxis.Maximum = paretoLayer.Columns.Count;
										}
										else if ( currentchartLayers.Count == 1 &&
											currentchartLayers[0].ChartType == ChartType.HeatMapChart )
										{
											// For vertical axes, we want to use 
											// rows instead of columns, and vice versa, 
											// for the horizontal axis.
											IChartData data = seriesAxis;

											// A heat map's vertical axis counts rows and its
											// horizontal axis counts columns.
											switch ( thisAxis.AxisNumber )
											{
												case AxisNumber.Y_Axis :
												case AxisNumber.Y2_Axis :
													thisAxis.Maximum = data.GetRowCount()-1;
													break;
												case AxisNumber.X_Axis :
												default:
													thisAxis.Maximum = data.GetColumnCount()-1;
													break;
											}
										}
										else
											thisAxis.Maximum = ( (IChartData)seriesAxis ).GetColumnCount( ) - 1;	
										break;
								}
							}
						}
					}
					else if (thisAxis is NumericAxis)
					{
						// Automatic ranges follow the first matching rule: candle, pareto,
						// stacked, bubble/scatter, then the generic data range. Custom ranges take
						// RangeMin and RangeMax.
						switch (axis.RangeType)
						{
							case AxisRangeType.Automatic:
							{
								// set the range of the candle series if it is present in collection
								if (candleLayerApp != null)
								{
									SeriesCollection allSC;
									if (candleLayerApp.SwapRowsAndColumns)
									{
										allSC = SeriesSwap.Swap(candleLayerApp.Series);
									}
									else
									{
										allSC = candleLayerApp.Series;
									}
									foreach (ISeries series in allSC)
									{
										if (series is CandleSeries)
										{
											CandleSeries candleSeries = (CandleSeries)series;
											// to ensure correct plotting of the data
											// points on the respective axes (X/Y and X2/Y2)
											if (axis.OrientationType == AxisNumber.Y_Axis)
											{
												thisAxis.Minimum = 
													candleSeries.GetDataMinimumForOpenLowHighClose();
												thisAxis.Maximum = 
													candleSeries.GetDataMaximumForOpenLowHighClose();
											}
											else if (axis.OrientationType == AxisNumber.Y2_Axis)
											{
												thisAxis.Minimum = 
													candleSeries.GetDataMinimumForVolume();
												thisAxis.Maximum = 
													candleSeries.GetDataMaximumForVolume();
											}
											break;
										}
									}
								}
								else
								{
									if( isParetoYAxis )
									{
										// Pareto percentage axes always run from 0 to 100.
										thisAxis.Minimum = thisAxis.Zero;
										thisAxis.Maximum = (double)100;		
									}
									else if (isCompositeMinorYAxis)
									{
										// get the combined data min and max for all layers
										double minOverAll = (double)layerAppAxisCollection
											.GetDataMinimum( AxisDataType.Numeric );
										double maxOverAll = (double)layerAppAxisCollection
											.GetDataMaximum( AxisDataType.Numeric );
										
										// The range straddles zero. A linear axis uses the
										// combined extremes. A log axis uses this axis's raw data
										// extremes divided by LogBase. Example: combined values
										// from -20 to 50 on a linear axis give a range of -20 to
										// 50.
										if (minOverAll < 0 && maxOverAll >= 0)
										{
											if( thisAxis.RulerType == NumericAxisType.Logarithmic )
											{
												double minData = (double)seriesAxis.GetDataMinimum( AxisDataType.Numeric );
												double maxData = (double)seriesAxis.GetDataMaximum( AxisDataType.Numeric );

												thisAxis.Minimum = minData / thisAxis.LogBase;
												thisAxis.Maximum = maxData / thisAxis.LogBase;
											}
											else
											{
												thisAxis.Minimum = minOverAll;
												thisAxis.Maximum = maxOverAll;
											}											
										}
										else if( minOverAll < 0 && maxOverAll < 0 )
										{
											// All values are negative. The minimum is the combined
											// minimum and the maximum is Zero, or data maximum /
											// LogBase on a log axis.
											thisAxis.Minimum = minOverAll; 

											if( thisAxis.RulerType == NumericAxisType.Logarithmic )
											{
												double maxData = (double)seriesAxis.GetDataMaximum( AxisDataType.Numeric );

												thisAxis.Maximum = maxData / thisAxis.LogBase;
											}
											else
												thisAxis.Maximum = thisAxis.Zero;
										}
										else
										{
											// All values are non-negative. The range runs from
											// Zero to the combined maximum, or from data minimum /
											// LogBase on a log axis. When the combined minimum and
											// maximum are both 0, the current minimum and maximum
											// are each widened by one instead.
											if( thisAxis.RulerType == NumericAxisType.Logarithmic )
											{
												double minData = (double)seriesAxis.GetDataMinimum( AxisDataType.Numeric );

												thisAxis.Minimum = minData / thisAxis.LogBase;
												thisAxis.Maximum = maxOverAll;
											}
											else if( minOverAll == maxOverAll && 0 == maxOverAll )
											{
												thisAxis.Minimum = (double)thisAxis.Minimum - 1;
												thisAxis.Maximum = (double)thisAxis.Maximum + 1;
											} 
											else
											{
												thisAxis.Minimum = thisAxis.Zero;
												thisAxis.Maximum = maxOverAll;
											}
										}
									}
									else if (isBubbleOrScatterWithNumericXAxis == true)
									{
										// Point charts use the X values for horizontal axes and
										// the Y values for vertical axes.
										switch (axis.OrientationType)
										{
											case AxisNumber.X_Axis :
											case AxisNumber.X2_Axis :
												thisAxis.Maximum = seriesAxis.GetMaximum( DataDimension.XValues );
												thisAxis.Minimum = seriesAxis.GetMinimum( DataDimension.XValues );
												break;
											case AxisNumber.Y_Axis :
											case AxisNumber.Y2_Axis :
												thisAxis.Maximum = seriesAxis.GetMaximum( DataDimension.YValues );
												thisAxis.Minimum = seriesAxis.GetMinimum( DataDimension.YValues );
												break;
											default :
												thisAxis.Minimum = seriesAxis.GetDataMinimum( AxisDataType.Numeric );
												thisAxis.Maximum = seriesAxis.GetDataMaximum( AxisDataType.Numeric );
												break;
										}

										// compute a min and max that gives a 5% buffer for the points
										// at the edges of the graph
										double dMin = (double) thisAxis.Minimum;
										double dMax = (double) thisAxis.Maximum;
										
										// Each end moves 5% away from zero in the direction of its
										// sign. Examples: a minimum of 20 becomes 19, a minimum of
										// -20 becomes -21, a maximum of 100 becomes 105, a maximum
										// of -10 becomes -9.5. Ends at zero stay at zero.
										int signMin = Math.Sign( dMin ); // how minimum will be shifted
										int signMax = Math.Sign( dMax ); // how maximum will be shifted
										thisAxis.Minimum = dMin - ( dMin * 0.05 * signMin);
										thisAxis.Maximum = dMax + ( dMax * 0.05 * signMax);
									}
									else
									{
										// The minimum helper is given the ruler type, so a log
										// ruler can get a different minimum than a linear one.
										thisAxis.Minimum = seriesAxis.GetDataMinimumHelper( AxisDataType.Numeric, thisAxis.RulerType );

										thisAxis.Maximum = seriesAxis.GetDataMaximum( AxisDataType.Numeric );

										// if min and max are equal and not equal to 0,
										// set minimum to max - 5% of |max|
										// set maximum to max + 5% of |max|
										if( thisAxis.Minimum is double && thisAxis.Maximum is double &&
											(double) thisAxis.Minimum == (double) thisAxis.Maximum )
										{
											// A flat range is widened so the axis has a span.
											// Example: 0 becomes -1 to 1, and 40 becomes 38 to 42.
											if( (double)thisAxis.Minimum == 0d )
											{
												thisAxis.Minimum = (double) thisAxis.Minimum - 1;
												thisAxis.Maximum = (double) thisAxis.Maximum + 1;
											}
											else
											{
												thisAxis.Minimum = (double) thisAxis.Minimum - Math.Abs((double) thisAxis.Minimum * 0.05);
												thisAxis.Maximum = (double) thisAxis.Maximum + Math.Abs((double) thisAxis.Maximum * 0.05);
											}
										}
									}
								}
								break;
							}

							case AxisRangeType.Custom:
								// Custom ranges replace the computed extremes as given.
								thisAxis.Minimum = axis.RangeMin;

								thisAxis.Maximum = axis.RangeMax;
								break;
						}
					}
					else if ( thisAxis is TimeAxis)
					{

						switch(axis.RangeType)
						{
							case AxisRangeType.Custom:
								// For time axes, RangeMin and RangeMax are read as tick counts and
								// turned into DateTime values.
								thisAxis.Minimum = new  DateTime((long) axis.RangeMin);

								thisAxis.Maximum = new  DateTime((long) axis.RangeMax);
							break;

							case AxisRangeType.Automatic:
								thisAxis.Minimum = seriesAxis.GetDataMinimum( AxisDataType.Time );

								thisAxis.Maximum = seriesAxis.GetDataMaximum( AxisDataType.Time );
								break;
						}
					}
				}

				// Runs for every axis, with or without data. Margins and tickmarks adjust the
				// range just set, and then the log fix and the scroll scale are applied to the
				// result.
				axis.Margin.FixMargin (thisAxis);
				axis.SmartAxisTickmarks (thisAxis);
			
				// Ensure we don't zoom an axis with a minimum value 
				// which is <= zero when Log axis is in use.
				TwoDGridLayer.FixMinimumForLogAxis( thisAxis, axis );

				// The axis shows the part of its range that its ScrollScale chooses; a visible axis
				// is drawn, with the scroll bar along it when that is visible.
				ChartCore.ShowScrollScale (thisAxis);
				// Hidden axes are still built and placed in axesTable so their layers can map
				// values; they are just not drawn.
				if (axis.Visible)
					core.FillAxis (thisAxis, bounds, scene);
			} // foreach axis

			// Once every axis is filled, each axis line already in the scene is removed and added
			// again. Hashtable order means the lines among themselves come in no set order.
			foreach (object obj in axesTable.Values)
			{
				Axis thisAxis = obj as Axis;

				if (thisAxis != null && thisAxis.AxisLinePrimitive != null && scene.Contains(thisAxis.AxisLinePrimitive) )
				{
					scene.Remove( thisAxis.AxisLinePrimitive );
					scene.Add( thisAxis.AxisLinePrimitive );
				}
			}

			foreach (ChartLayerAppearance layerApp in currentchartLayers)
			{
				string	validMessage;

				// Layers with invalid axes are skipped entirely, including their clip contexts.
				// The message is not used here.
				if( false == layerApp.AxesValidForLayer( out validMessage ) )
					continue;

				GraphicsContext layerClipContext = new GraphicsContext ();

				// Each layer is clipped to the plot rectangle as corrected for its own axes.
				layerClipContext.SetClipBounds (CorrectChartLayerBounds(InnerBounds, layerApp));

				scene.Add (layerClipContext);

				if (layerApp.ChartLayer != null)
				{
					layerApp.ChartLayer.LayerID = layerApp.Key; //Added this for use in IndexedColorMapping scheme
					// Stacked is true when the chart type's name contains "Stack".
					// StackColumnChart matches, ColumnChart does not.
					layerApp.ChartLayer.Stacked	= layerApp.ChartType.ToString().IndexOf("Stack") >= 0 ;
				
					// The Hashtable indexer returns null for an axis that is not in this area's
					// Axes, so that grid entry becomes null.
					if (layerApp.AxisX != null)
						layerApp.ChartLayer.Grid[ "X" ] = axesTable[ layerApp.AxisX ];

					if (layerApp.AxisY != null)
						layerApp.ChartLayer.Grid[ "Y" ] = axesTable[ layerApp.AxisY ];

					if (layerApp.AxisY2 != null)
						layerApp.ChartLayer.Grid[ "Y2" ] = axesTable[ layerApp.AxisY2 ];

					layerApp.ChartLayer.ChartColorModel = core.ChartColorModel;

					// Gets the same visible and possibly transposed series that were fed to its
					// axes.
					layerApp.ChartLayer.SetData ((SeriesCollection)viewableSeriesLayerTable[layerApp]);

					layerApp.ChartLayer.OuterBound = InnerBounds;

					layerApp.ChartLayer.SetAppearance (layerApp.ChartTypeAppearance);
                    
					// Invisible layers are still fully configured but add nothing to the scene.
					if (layerApp.Visible)
						layerApp.ChartLayer.FillSceneGraph (scene);
				}

				// Resets the clip to the area interior, so the next layer's clip and later scene
				// items start from the whole area.
				GraphicsContext activeClipContext = new GraphicsContext ();

				activeClipContext.SetClipBounds (compositeAreaExtent, true);

				scene.Add (activeClipContext);
			}
		}
		#endregion FillSceneGraph

		#region ScaleExtents
		/// <summary>
		/// Rescales the extents of every axis in every area and of the four titles by the ratio of
		/// target DPI to normal DPI. When both DPI values match, it returns at once and
		/// actualValues stays null. Otherwise actualValues gets each original extent paired with
		/// its owner, recorded before the change, in this order: axes area by area, then the top,
		/// bottom, left and right titles.
		/// </summary>
		internal static
		void ScaleExtents(SizeF normalDPI, SizeF targetDPI, 
						  ChartAreaCollection chartAreas, 
						  TitleAppearance titleLeft, 
						  TitleAppearance titleTop, 
						  TitleAppearance titleBottom, 
						  TitleAppearance titleRight, 
						  out List<System.Tuple<ChartAppearance, int>> actualValues)
		{
			actualValues = null;

			// nothing to do if the parameters are the same
			//
			if (normalDPI.Width == targetDPI.Width && normalDPI.Height == targetDPI.Height)
				return;

			// Example: going from 96 to 144 DPI gives a ratio of 1.5.
			float scaleHorizontal = targetDPI.Width / normalDPI.Width;
			float scaleVertical = targetDPI.Height / normalDPI.Height;

			actualValues = new List<System.Tuple<ChartAppearance, int>>();

			Nullable<System.Windows.Forms.Orientation> orientation;
			float scale;

			foreach (ChartArea chartArea in chartAreas)
			{
				foreach (AxisItem axis in chartArea.Axes)
				{
					int originalExtent = axis.Extent;
					actualValues.Add(new System.Tuple<ChartAppearance, int>(axis, originalExtent));

					// Axes with no horizontal or vertical orientation are recorded in actualValues
					// but keep their extent.
					orientation = OrientationFromAxisNumber(axis.axisNumber);

					if (orientation.HasValue)
					{
						// the extent of a horizontal axis is measured vertically
						scale = orientation.Value == System.Windows.Forms.Orientation.Horizontal ? scaleVertical : scaleHorizontal;

						// The cast truncates. Example: 25 * 1.5 = 37.5 gives 37, and 40 * 1.5
						// gives 60.
						axis.Extent = (int)(originalExtent * scale);
					}
				}
			}

			// titles
			//
			if (null != titleTop)
			{
				// Top and bottom title extents are heights and use the vertical ratio. Left and
				// right extents are widths and use the horizontal ratio. Null titles are skipped
				// and not recorded.
				actualValues.Add( new System.Tuple<ChartAppearance, int>(titleTop, titleTop.Extent) );
				titleTop.Extent = (int)(titleTop.Extent * scaleVertical);
			}
			if (null != titleBottom)
			{
				actualValues.Add( new System.Tuple<ChartAppearance, int>(titleBottom, titleBottom.Extent) );
				titleBottom.Extent = (int)(titleBottom.Extent * scaleVertical);
			}
			if (null != titleLeft)
			{
				actualValues.Add( new System.Tuple<ChartAppearance, int>(titleLeft, titleLeft.Extent) );
				titleLeft.Extent = (int)(titleLeft.Extent * scaleHorizontal);
			}
			if (null != titleRight)
			{
				actualValues.Add( new System.Tuple<ChartAppearance, int>(titleRight, titleRight.Extent) );
				titleRight.Extent = (int)(titleRight.Extent * scaleHorizontal);
			}
		}
		#endregion //ScaleExtents

		#region OrientationFromAxisNumber

		/// <summary>
		/// X and X2 map to Horizontal, Y and Y2 map to Vertical, and every other AxisNumber maps to
		/// null.
		/// </summary>
		internal static Nullable<System.Windows.Forms.Orientation> OrientationFromAxisNumber(AxisNumber value)
		{
			Nullable<System.Windows.Forms.Orientation> orientation = null;

			switch (value)
			{
				case AxisNumber.X_Axis:
				case AxisNumber.X2_Axis:
					orientation = System.Windows.Forms.Orientation.Horizontal;
					break;

				case AxisNumber.Y_Axis:
				case AxisNumber.Y2_Axis:
					orientation = System.Windows.Forms.Orientation.Vertical;
					break;
			}
			return orientation;
		}

		#endregion //OrientationFromAxisNumber
	}
}
