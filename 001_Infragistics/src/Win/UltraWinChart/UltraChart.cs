#region Using directives

using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Windows.Forms;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart.WinChartHelper;
using Infragistics.Win.UltraWinChart.WinChartHelper.Shared;

#endregion Using directives

namespace Infragistics.Win.UltraWinChart {
	public partial class UltraChart : UserControl, IChartComponent, ISupportInitialize, ISupportPresetSerialization
		, IUltraLicensedComponent
	{
		#region EmptyChartText

		/// <summary>
		/// Text displayed when the chart has no data to show.
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[Localizable(true)]
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("Win_SR_3")]
		public string EmptyChartText
		{
			get { return chartCore.DataBindNotCalledMessage; }
			set
			{
				if (value == null)
					value = "";

				chartCore.DataBindNotCalledMessage = value;
				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Determines if the EmptyChartText property needs to be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeEmptyChartText()
		{
			return chartCore.DataBindNotCalledMessage != SR.GetString("Win_SR_31");
		}

		/// <summary>
		/// Resets the EmptyChartText property to its default component value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetEmptyChartText()
		{
			chartCore.DataBindNotCalledMessage = SR.GetString("Win_SR_31");
		}

		#endregion

		#region Drill

		/// <summary>
		/// Gets the drill down appearance of the chart.
		/// </summary>
		[LocalizedDescription("Win_SR_42")]
		[LocalizedCategory("Win_SR_1")]
		[EditorBrowsable(EditorBrowsableState.Always)]
		[Browsable(false)]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public DrillDownAppearance Drill
		{
			get { return drillDownAppearance; }
		}

		#endregion

		#region Sizing and Painting

		/// <summary>
		/// Resizes the chart together with the control.
		/// </summary>
		protected override void OnResize(EventArgs e)
		{
			base.OnResize(e);
			chartCore.SetSize(this.Width, this.Height);
		}

		/// <summary>
		/// Resizes the chart together with the control.
		/// </summary>
		protected override void OnSizeChanged(EventArgs e)
		{
			base.OnSizeChanged(e);
			chartCore.SetSize(this.Width, this.Height);
		}

		/// <summary>
		/// Paints the chart, its highlight adornments and, if enabled, the cross hair.
		/// </summary>
		protected override void OnPaint(PaintEventArgs e)
		{
			base.OnPaint(e);

			// Binds lazily on the first paint when data was set but DataBind was never called, so
			// assigning Data or a DataSource is enough to show values without an explicit DataBind
			// call.
			if (!dataAppearance.GetDataBindCalled() && dataAppearance.IsDirty())
				dataAppearance.DataBind();

			// The lock covers the render target's cached chart image from re-render through the
			// copy onto the screen, so a concurrent render cannot swap or redraw the image while
			// it is being drawn.
			lock (renderCS)
			{
				if (this.Parent != null)
					renderCS.BackColor = this.Parent.BackColor;

				// With cacheLevel 0 the existing scene graph is re-rendered on every paint;
				// otherwise the scene graph is rebuilt only when the core is dirty, and a clean
				// chart reuses the last rendered image.
				if (cacheLevel == 0)
				{
					renderCS.RenderChart(chartCore.SceneGraph, this.Width, this.Height);
				}
				else if (chartCore.Dirty)
				{
					// The scene graph is cleared before DrawChart so primitives from the previous
					// layout are not drawn again on top of the new ones.
					chartCore.SceneGraph.Clear();
					chartCore.DrawChart();
					renderCS.RenderChart(chartCore.SceneGraph, this.Width, this.Height);
				}

				e.Graphics.DrawImageUnscaled(renderCS.chartImage, 0, 0);
			}

			// Highlights go through a separate renderer straight onto the paint surface, after the
			// cached image, so they are never baked into that image and disappear on the next
			// paint once the highlight scene is emptied.
			renderCSForAdornments.RenderSceneGraph(HilightSceneGraph, e.Graphics);

			// The cross hair is skipped for 3D views and for Pie, Radar and Doughnut charts; Polar
			// charts keep it but need the layer's resolved centre and radius.
			if (EnableCrossHair && !chartCore.Is3D
				&& chartType != ChartType.PieChart
				&& chartType != ChartType.RadarChart
				&& chartType != ChartType.DoughnutChart)
			{
				// A fresh scene graph is built on every paint so cross hair primitives never
				// accumulate between paints.
				SceneGraph crossHairScene = new SceneGraph();
				crossHair.ChartType = chartType;
				if (chartType == ChartType.PolarChart)
				{
					// The cast assumes chartLayer is a PolarLayer whenever the chart type is
					// PolarChart; ChartTypeSetting refreshes chartLayer together with the type,
					// which keeps the two in step.
					crossHair.Center = ((PolarLayer)chartLayer).CenterResolved;
					crossHair.Radius = ((PolarLayer)chartLayer).RadiusResolved;
				}
				crossHair.SetBounds(0, 0, this.Width, this.Height);
				crossHair.FillSceneGraph(crossHairScene);
				renderCSForAdornments.RenderSceneGraph(crossHairScene, e.Graphics);
			}

			// Clip bounds for the adornment layer are set up once, on the first paint, when the
			// control has a real size.
			if (!_HasPainted)
				adornmentLayer.InitializeClipBounds();

			_HasPainted = true;
			WatermarkUtils.WatermarkControlSize = this.ClientSize;
			WatermarkUtils.DrawWatermark(e.Graphics, this.DesignMode, this);
		}

		#endregion

		#region IPrintable Interface Implementation

		/// <summary>
		/// Shows Printer settings and prints the chart printer document.
		/// </summary>
		/// <param name="printer">Printer document settings.</param>
		/// <param name="page">Page document settings.</param>
		public void PrintChart(System.Drawing.Printing.PrinterSettings printer, System.Drawing.Printing.PageSettings page)
		{
			try 
			{
				// A null printer or page argument leaves the PrintDocument defaults in place.
				PrintDocument pd = new PrintDocument();
				if (printer != null)
					pd.PrinterSettings = printer;
				if (page != null)
					pd.DefaultPageSettings = page;

				pd.PrintPage += new PrintPageEventHandler(Chart_PrintPage);
				pd.Print();
			}
			catch (Exception ex) 
			{
				System.Windows.Forms.MessageBox.Show(ex.Message);
			}
		}

		/// <summary>
		/// Gets the print document object.
		/// </summary>
		[ Browsable ( false ) ]
		[ DesignerSerializationVisibility ( DesignerSerializationVisibility.Hidden ) ]
		public System.Drawing.Printing.PrintDocument PrintDocument
		{
			// Every get returns a new PrintDocument with its own PrintPage handler; callers own
			// and configure the instance they receive.
			get
			{
				System.Drawing.Printing.PrintDocument temp = new System.Drawing.Printing.PrintDocument();
				temp.PrintPage += new PrintPageEventHandler(Chart_PrintPage);
				return temp;
			}
		}

		/// <summary>
		/// Shows Printer settings and prints the chart printer document.
		/// </summary>
		public void PrintChart()
		{
			PrintChart(null, null);
		}


		/// <summary>
		/// Lays the chart out at the page's margin size, draws it offset to the margin origin, then
		/// restores the control's size. The saved size is read before SetSize so the on-screen
		/// layout can be restored afterwards. The chart always fits on one page.
		/// </summary>
		private void Chart_PrintPage(object sender, System.Drawing.Printing.PrintPageEventArgs ev)
		{
			Size size = this.Size;

			int width = ev.MarginBounds.Width;
			int height = ev.MarginBounds.Height;

			chartCore.SetSize(width, height);
			chartCore.DrawChart();

			GraphicsState state = ev.Graphics.Save();
			ev.Graphics.TranslateTransform(ev.MarginBounds.X, ev.MarginBounds.Y);
			renderCS.RenderChart(chartCore.SceneGraph, width, height, ev.Graphics);
			// The graphics state is restored so the margin translation does not leak into later
			// drawing on the same print graphics.
			ev.Graphics.Restore(state);

			// Only the size is restored here; the scene graph still holds the print layout until
			// the chart is next redrawn.
			chartCore.SetSize(size.Width, size.Height);
			ev.HasMorePages = false;
		}
		#endregion

		/// <summary>
		/// Copies chart's image to clipboard.
		/// </summary>	
		/// <exception cref="System.Runtime.InteropServices.ExternalException">
		/// Thrown in clipboard is been used by another process. If so, try again a little later.
		/// </exception>
		public void CopyToClipboard() 
		{
			Bitmap b = null;
			// The chart is redrawn and re-rendered at the control size so the copied image matches
			// the current state, whether or not the cached image is current.
			chartCore.DrawChart();
			renderCS.RenderChart( chartCore.SceneGraph, this.Width, this.Height );

			try 
			{
				b = renderCS.GetImage();
			}
			catch (Exception ex)
			{
				throw ex;
			}

			try 
			{
				// The first attempt asks for the data to stay on the clipboard after the
				// application exits. If that raises ExternalException, it retries without that
				// request; an exception from the retry reaches the caller.
				System.Windows.Forms.Clipboard.SetDataObject(b, true);
			}
			catch (System.Runtime.InteropServices.ExternalException)
			{
				System.Windows.Forms.Clipboard.SetDataObject(b);
			}
		}

		#region Renderers

		/// <summary>
		/// Forces an immediate rendering of UltraChart control on the specified Graphics.
		/// </summary>
		/// <param name="g">Graphics object representing the object onto which the chart will be drawn.</param>
		public void RenderPdfFriendlyGraphics(Graphics g)
		{
			this.RenderPdfFriendlyGraphics(g, this.Width, this.Height);
		}

		/// <summary>
		/// Forces an immediate rendering of UltraChart control on the specified Graphics.
		/// </summary>
		/// <param name="g">Graphics object representing the object onto which the chart will be drawn.</param>
		public void RenderPdfFriendlyGraphics(Graphics g, int width, int height)
		{
			// Lays the chart out at the requested size and renders through the PDF renderer
			// straight onto g, bypassing the cached screen image.
			this.ChartCore.SetSize(width, height);
			this.ChartCore.DrawChart();
			this.renderPDF.RenderChart(this.ChartCore.SceneGraph, width, height, g);

			// When the requested size differs from the control size, the layout is rebuilt at the
			// control size so the screen does not show the export layout.
			if (width != this.Width || height != this.Height)
			{
				this.ChartCore.SetSize(this.Width, this.Height);
				this.ChartCore.DrawChart();
			}
			// Setting Dirty makes the next paint (with a nonzero cacheLevel) rebuild the scene
			// graph and re-render the cached image instead of reusing it.
			this.ChartCore.Dirty = true;
		}
		#endregion

		#region LabelHash

		/// <summary>
		/// Gets or sets the table of labels used by the chart.
		/// </summary>
		[DefaultValue(null)]
		[EditorBrowsable(EditorBrowsableState.Advanced)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		[LocalizedCategory("Win_SR_1")]
		[Browsable(false)]
		[LocalizedDescription("Win_SR_4")]
		public Hashtable LabelHash
		{
			get { return chartCore.LabelHash; }
			set { chartCore.LabelHash = value; }
		}

		#endregion

		#region ChartType

		/// <summary>
		/// The ChartType property is used to specify the charting style.
		/// </summary>
		/// <value>
		/// <b>Remarks</b>
		/// 
		/// <para>
		/// The value assigned to this property must be of the <b>ChartType</b> enumeration.
		/// </para><para>
		/// <b>Note:</b> Circular or Semi circular charts inlcudes Doughnut, Pie, Radar and Polar charts.
		/// </para>
		/// </value>
		[LocalizedDescription("Win_SR_5")]
		[LocalizedCategory("Win_SR_1")]
		[Editor("Infragistics.UltraChart.Design.ChartTypeEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[RefreshProperties(RefreshProperties.All)]
		public ChartType ChartType 
		{
			get
			{
				return chartCore.ChartType;
			}
			set 
			{
				ChartTypeSetting(value);
			}
		}

		/// <summary>
		/// Applies a new chart type between BeginInit and EndInit, refreshes the chart layer,
		/// clears the shadow scene, hides the highlight and the tooltip, resets the stack
		/// transform, then raises ChartTypeChanged and OnUpdated.
		/// </summary>
		private void ChartTypeSetting(Infragistics.UltraChart.Shared.Styles.ChartType value)
		{
			((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
			// Values outside 0 to 52 are rejected before any state changes. EndInit on the next
			// lines is then skipped, because the exception leaves the method after BeginInit has
			// run.
			if ((int)value < 0 || (int)value > 52) 
			{
				throw new ArgumentException("The value assigned to this property must be of the enumeration, ChartType.");
			} 
			else 
			{
				this.chartType = value;
				this.chartCore.ChartType = value;
				// The layer is fetched again after the core type changes, because OnPaint casts it
				// to PolarLayer for polar charts.
				this.chartLayer = chartCore.GetChartLayer();
			}  			
			this.InitializeChartTypeAppearance(value);
			((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);

			if (this.renderCS != null && this.renderCS.ShadowScene != null)
				this.renderCS.ShadowScene.Clear();

			this.HideHilight();

			if (this.Tooltip != null)
				this.Tooltip.Hide();

			// The transform is reset to identity first so the scaling for a previous stacked 3D
			// type does not carry over. For example, Stack3DBarChart scales y by 0.25 and
			// Stack3DColumnChart scales x by 0.25.
			this.stackXform.unit();
			if (value == ChartType.Stack3DBarChart) 
			{
				this.stackXform.scale(1, (float)0.25, 1);
			}
			if (value == ChartType.Stack3DColumnChart) 
			{
				this.stackXform.scale((float)0.25, 1, 1);
			}

			((System.ComponentModel.ISupportInitialize)(this)).EndInit();
			// Handlers are looked up in the Events list; with no subscriber the event is skipped.
			EventHandler h = (EventHandler)this.Events[UltraChart.EVENT_CHARTTYPECHANGED];
			if (h != null) 
			{
				h(this, new EventArgs());
			}
			this.OnUpdated();
		}

		/// <summary>
		/// Determines if the ChartType property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeChartType() 
		{
			return ChartType != ChartType.ColumnChart;
		}

		/// <summary>
		/// Resets the ChartType property to its default component value.
		/// </summary>
		public void ResetChartType() 
		{
			this.ChartType = ChartType.ColumnChart;
		}

		/// <summary>
		/// Designer updates happen only once the chart reports it is ready, so chart type changes
		/// made earlier, during initialization, do not reach the designer.
		/// </summary>
		private void InitializeChartTypeAppearance( ChartType type )
		{
			if ( this.ultraChartReady )
			{
                this.UpdateComponentDesigner();
			}
		}

		#endregion
			#region BackColor
		/// <summary>
		/// The BackColor represents the control's background color.
		/// </summary>
		[LocalizedDescription("Win_SR_6")]
		[LocalizedCategory("Win_SR_1")]
		public override Color BackColor
		{
			get 
			{
				return this.borderLayer.GetBackgroundColor();
			}
			set 
			{
				// The event argument is built from the incoming value, before the border layer is
				// updated.
				// The change event is raised before the background layer is set, so handlers that
				// read BackColor still see the previous colour.
				OnBackColorChanged(new Infragistics.UltraChart.Shared.Events.ChartBackColorChangedEventArgs(value));

				this.borderLayer.SetBackgroundColor( value );
				((IChartComponent)this).Invalidate( CacheLevel.LayerLevelCache );
			}
		}

		/// <summary>
		/// Determines if the BackColor property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeBackColor() 
		{
			// The default comparison uses the title layer's default background colour.
			return this.BackColor != DefaultConstants.D_TitleLayerBackgroundColor;
		}

		/// <summary>
		/// Resets the BackColor property to its default component value.
		/// </summary>
		public override void ResetBackColor() 
		{
			this.BackColor = DefaultConstants.D_TitleLayerBackgroundColor;
		}


		#endregion
	
		#region Transform3D (View3D)

		/// <summary>
		/// Used to get/set the 3D transform used in rendering the chart.
		/// </summary>
		[LocalizedDescription("Win_SR_7")]
		[LocalizedCategory("Win_SR_1")]
		[Editor("Infragistics.UltraChart.Resources.Editor.View3DEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[NotifyParentProperty( true )]
		[TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
		public View3DAppearance Transform3D
		{
			get { return view3dAppearance; }
			set
			{
				// Null becomes a fresh default appearance, so the getter never returns null after
				// a set.
				if (value == null)
					value = new View3DAppearance(this);

				this.view3dAppearance = value;
				// The appearance is attached to this control so its later changes invalidate this
				// chart.
				this.view3dAppearance.SetComponent(this);

				((IChartComponent) this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Determines if the Transform3D property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeTransform3D() 
		{
			return view3dAppearance.ShouldSerialize();
		}


		/// <summary>
		/// Resets the Transform3D property to its default component value.
		/// </summary>
		public void ResetTransform3D() 
		{
			// The reset replaces the field directly without calling SetComponent; the constructor
			// receives this control instead.
			view3dAppearance = new View3DAppearance(this);
			((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
		}

		#endregion

		#region BackgroundOverride
		/// <summary>
		/// This property is disabled since the BackgroundImageLayout is always set to Center.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		public override ImageLayout BackgroundImageLayout
		{
			get	{ return base.BackgroundImageLayout; }
			// Any assigned value is replaced by Center; only the image fit style controls layout.
			set	{ base.BackgroundImageLayout = ImageLayout.Center; }
		}

		/// <summary>
		/// The BackgroundImage represents the image used on the background layer.
		/// </summary>
		[LocalizedDescription("Win_SR_8")]
		[LocalizedCategory("Win_SR_1")]
		[TypeConverter(typeof(ImageConverter))]
		public override Image BackgroundImage 
		{
			get 
			{ 
				// The null check guards reads made before the border layer exists; the setter and
				// ShouldSerialize have no such guard.
				if (this.borderLayer != null)
					return this.borderLayer.GetBackgroundImage();
				else
					return null;
			}
			set 
			{
				// As with BackColor, the event is raised with the new image before it is applied.
				OnBackgroundImageChanged(new Infragistics.UltraChart.Shared.Events.ChartBackgroundImageChangedEventArgs(value));

				this.borderLayer.SetBackgroundImage( value );
				((IChartComponent)this).Invalidate( CacheLevel.LayerLevelCache );
			}
		}

		/// <summary>
		/// Determines if the BackgroundImage property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeBackgroundImage() 
		{
			return this.borderLayer.GetBackgroundImage() != null;
		}


		/// <summary>
		/// Resets the BackgroundImage property to its default component value.
		/// </summary>
		public void ResetBackgroundImage() 
		{
			this.BackgroundImage = null;
		}
		#endregion
			#region EnableCrossHair
		/// <summary>
		/// The EnableCrossHair property specifies whether the chart will display cross hairs when the mouse hovers over it.
		/// </summary>
		[LocalizedDescription("Win_SR_9")]
		[LocalizedCategory("Win_SR_1")]
		public bool EnableCrossHair
		{
			get { return enableCrossHair; }
			set
			{
				enableCrossHair = value;
				((IChartComponent)this).Invalidate( CacheLevel.LayerLevelCache );
			}
		}

		/// <summary>
		/// Determines if the EnableCrossHair property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeEnableCrossHair() 
		{
			// Cross hair is serialized only when it is enabled, which matches a default of false.
			return enableCrossHair;
		}

		/// <summary>
		/// Resets the EnableCrossHair property to its default component value.
		/// </summary>
		public void ResetEnableCrossHair() 
		{
			// Reset does not invalidate, so the cross hair can stay visible until the next
			// repaint.
			enableCrossHair = false;
		}

		#endregion
			#region BackgroundImageStyle
		/// <summary>
		/// The BackgroundImageStyle property specifies how the BackImage should be laid out in respect to the image given in the BackImage property.
		/// </summary>
		/// <value>
		/// <b>Remarks</b>
		/// 
		/// <para>
		/// The value assigned to this property must be of the <b>ImageFitStyle</b> enumeration.
		/// </para>
		/// </value>
		[LocalizedDescription("Win_SR_10")]
		[LocalizedCategory("Win_SR_1")]
		public ImageFitStyle BackgroundImageStyle
		{
			get { return this.borderLayer.BackgroundImageStyle; }
			set 
			{
				this.borderLayer.BackgroundImageStyle = value;
				((IChartComponent)this).Invalidate( CacheLevel.LayerLevelCache );
			}
		}

		/// <summary>
		/// Determines if the BackgroundImageStyle property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeBackgroundImageStyle() 
		{
			return this.borderLayer.BackgroundImageStyle != ImageFitStyle.StretchedFit;
		}


		/// <summary>
		/// Resets the BackgroundImageStyle property to its default component value.
		/// </summary>
		public void ResetBackgroundImageStyle() 
		{
			this.borderLayer.BackgroundImageStyle = ImageFitStyle.StretchedFit;
			((IChartComponent)this).Invalidate( CacheLevel.LayerLevelCache );
		}


		#endregion

		#region Border
		/// <summary>
		/// The Border property is used for showing and changing properties (custom shadow, shadow color, 3D effects, border color, visibility)  about the control's border.
		/// </summary>
		[LocalizedDescription("Win_SR_11")]
		[LocalizedCategory("Win_SR_1")]
		[PersistenceMode( PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
		public BorderAppearance Border
		{
			get { return borderAppearance; }
			set
			{
				if (value == null)
					value = new BorderAppearance(this);

				this.borderAppearance = value;
				this.borderAppearance.SetComponent(this);

				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Resets the Border property to its default component value.
		/// </summary>
		public void ResetBorder() 
		{
			borderAppearance = new BorderAppearance(this);
			((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
		}

		/// <summary>
		/// Determines if the Border property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeBorder() 
		{
			return borderAppearance.ShouldSerialize();
		}

		#endregion

		#region Legend
		/// <summary>
		/// The Legend structure is used to set/get the properties of the legend.
		/// </summary>
		[LocalizedDescription("Win_SR_12")]
		[LocalizedCategory("Win_SR_1")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
		public LegendAppearance Legend
		{
			get { return legendAppearance; }
			set
			{
				if (value == null)
					value = new LegendAppearance(this);

				this.legendAppearance = value;
				this.legendAppearance.SetComponent(this);

				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Resets the Legend property to its default component value.
		/// </summary>
		public void ResetLegend() 
		{
			legendAppearance = new LegendAppearance(this);
			((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
		}

		/// <summary>
		/// Determines if the Legend property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeLegend() 
		{
			return legendAppearance.ShouldSerialize();
		}


		#endregion
		#region Data
		/// <summary>
		/// The Data property is used for setting/getting data values for the chart.
		/// </summary>
		[LocalizedDescription("Win_SR_13")]
		[LocalizedCategory("Win_SR_1")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
		public DataAppearance Data
		{
			get { return dataAppearance; }
			set
			{
				if (value == null)
					value = new DataAppearance(this);

				this.dataAppearance = value;
				this.dataAppearance.SetComponent(this);
				// A replaced data object is marked dirty so the next paint rebinds it when
				// DataBind has not yet run.
				dataAppearance.SetDirty(true);

				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Determines if the Data property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeData() 
		{
			return dataAppearance.ShouldSerialize();
		}


		/// <summary>
		/// Resets the Data property to its default component value.
		/// </summary>
		public void ResetData() 
		{
			Data = null;
		}
		#endregion
			#region DataSource
		/// <summary>
		/// The DataSource property is used to get/set the data source of the chart field.
		/// </summary>
		/// <value>
		/// <b>Remarks</b>
		/// 
		/// <para>
		/// Supported data sources types include: DataTable, DataSet, DataView, DataViewManager objects or arrays of numbers. This property works at the design time and runtime.
		/// <br></br>
		/// When you set the DataSource property to a DataSource such as DataSet, you must also set the DataMember property to specify one table within the DataSet, or call DataBind to load one of the tables into the control. 
		/// If the DataSource is set to a DataTable or DataView, however, the chart control will automatically use the DataTable or DataView.
		/// </para>
		/// </value>
		[ DefaultValue( null ) ]
		[ LocalizedDescription( "SR_20053CLR2_24" ) ]
		[ LocalizedCategory( "Win_SR_1" ) ]
		[ TypeConverter( "System.Windows.Forms.Design.DataSourceConverter, System.Design" ) ]
		[ Bindable( true ) ]
		[ RefreshProperties( RefreshProperties.All ) ]
		public Object DataSource 
		{
			get { return dataAppearance.DataSource; }
			set
			{
				// The tool's remembered primitive is dropped because it belongs to the old data
				// source's scene.
				DefaultTool dt = Tool;
				if (dt != null)
					dt.oldPrimitive = null;

				// A null dataAppearance is replaced with a default one through the Data setter
				// before the source is assigned.
				if (dataAppearance == null)
					Data = null;
				dataAppearance.DataSource = value;
			}
		}

		/// <summary>
		/// Determines if the DataSource property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeDataSource() 
		{
			return this.dataAppearance.DataSource != null;
		}


		/// <summary>
		/// Resets the DataSource property to its default component value.
		/// </summary>
		public void ResetDataSource() 
		{
			this.DataSource = null;
		}

		#endregion
			#region DataMember
		/// <summary>
		/// The DataMember property is used to get/set the data member to retrieve chart data from the data source.
		/// </summary>
		[LocalizedCategory("Win_SR_1")]
		[LocalizedDescription("LD_DataMember")]
		[DefaultValue("")]
		[Bindable(true)]
		[Editor("System.Windows.Forms.Design.DataMemberListEditor, System.Design", typeof(System.Drawing.Design.UITypeEditor))]
		public string DataMember 
		{
			get { return dataAppearance.DataMember; }
			set 
			{
				if (dataAppearance == null)
					Data = null;

				dataAppearance.DataMember = value;
			}
		}

		/// <summary>
		/// Determines if the DataMember property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeDataMember()
		{
			// Null and empty members are both treated as the default and are not serialized.
			return dataAppearance.DataMember != null && dataAppearance.DataMember.Length > 0;
		}


		/// <summary>
		/// Resets the DataMember property to its default component value.
		/// </summary>
		public void ResetDataMember()
		{
			dataAppearance.DataMember = String.Empty;
		}
		#endregion
		/// <summary>
		/// The DataBind method fills the chart data from the data source.
		/// </summary>
		public void DataBind() 
		{
			dataAppearance.DataBind();
		}
		#region TitleAppearances

		/// <summary>
		/// The TitleTop structure is used to set/get the properties of title top.
		/// </summary>
		[LocalizedDescription("Win_SR_14")]
		[LocalizedCategory("Win_SR_1")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
		public TitleAppearance TitleTop
		{
			// Title slots are fixed: 0 top, 1 left, 2 right, 3 bottom. Each setter forces its own
			// location, whatever the assigned object held.
			get { return titleAppearance[0]; }
			set
			{
				if (value == null)
					value = new TitleAppearance(this, TitleLocation.Top, TextOrientation.Horizontal);

				titleAppearance[0] = value;
				titleAppearance[0].SetComponent(this);
				// The location is set after attaching, so an appearance built for another side is
				// moved to the top.
				titleAppearance[0].SetTitleLocation(TitleLocation.Top);

				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Determines if the TitleTop property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeTitleTop() 
		{
			return TitleTop.ShouldSerialize();
		}


		/// <summary>
		/// Resets the TitleTop property to its default component value.
		/// </summary>
		public void ResetTitleTop() 
		{
			TitleTop = null;
		}

		/// <summary>
		/// The TitleLeft structure is used to set/get the properties of title left.
		/// </summary>
		[LocalizedDescription("Win_SR_14")]
		[LocalizedCategory("Win_SR_1")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
		public TitleAppearance TitleLeft
		{
			get { return titleAppearance[1]; }
			set
			{
				if (value == null)
					value = new TitleAppearance(this, TitleLocation.Left, TextOrientation.VerticalLeftFacing);

				titleAppearance[1] = value;
				titleAppearance[1].SetComponent(this);
				titleAppearance[1].SetTitleLocation( TitleLocation.Left );

				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Determines if the TitleLeft property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeTitleLeft() 
		{
			return TitleLeft.ShouldSerialize();
		}


		/// <summary>
		/// Resets the TitleLeft property to its default component value.
		/// </summary>
		public void ResetTitleLeft() 
		{
			TitleLeft = null;
		}

		/// <summary>
		/// The TitleRight structure is used to set/get the properties of title right.
		/// </summary>
		[LocalizedDescription("Win_SR_14")]
		[LocalizedCategory("Win_SR_1")]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) )]
		public TitleAppearance TitleRight
		{
			get { return titleAppearance[2]; }
			set
			{
				if (value == null)
					value = new TitleAppearance(this, TitleLocation.Right, TextOrientation.VerticalRightFacing);

				titleAppearance[2] = value;
				titleAppearance[2].SetComponent(this);
				titleAppearance[2].SetTitleLocation( TitleLocation.Right );

				((IChartComponent)this).Invalidate(CacheLevel.LayerLevelCache);
			}
		}

		/// <summary>
		/// Determines if the TitleRight property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeTitleRight() 
		{
			return TitleRight.ShouldSerialize();
		}


		/// <summary>
		/// Resets the TitleRight property to its default component value.
		/// </summary>
		public void ResetTitleRight() 
		{
			TitleRight = null;
		}


		/// <summary>
		/// The TitleBottom structure is used to set/get the properties of title Bottom.
		/// </summary>
		[ LocalizedDescription( "Win_SR_14" ) ]
		[ LocalizedCategory( "Win_SR_1" ) ]
		[ PersistenceMode( PersistenceMode.InnerProperty ) ]
		[ DesignerSerializationVisibility( DesignerSerializationVisibility.Content ) ]
		[ TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter ) ) ]
		[ Browsable( true ) ]
		[ EditorBrowsable( EditorBrowsableState.Always ) ]
		public TitleAppearance TitleBottom
		{
			get
			{
				return this.titleAppearance[ 3 ];
			}
			set
			{
				if ( value == null )
					value = new TitleAppearance( this, TitleLocation.Bottom, TextOrientation.Horizontal );

				this.titleAppearance[3] = value;
				this.titleAppearance[3].SetComponent( this );
				this.titleAppearance[3].SetTitleLocation(Infragistics.UltraChart.Shared.Styles.TitleLocation.Bottom);

				( (IChartComponent) this ).Invalidate( CacheLevel.LayerLevelCache );
			}
		}

		/// <summary>
		/// Determines if the TitleBottom property needs to be serialized.
		/// </summary>
		protected bool ShouldSerializeTitleBottom()
		{
			return TitleBottom.ShouldSerialize();
		}


		/// <summary>
		/// Resets the TitleBottom property to its default component value.
		/// </summary>
		public void ResetTitleBottom()
		{
			TitleBottom = null;
		}

		#endregion
	}
}
