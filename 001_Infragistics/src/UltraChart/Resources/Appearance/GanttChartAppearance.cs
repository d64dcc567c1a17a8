using System;
using System.Windows.Forms;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;
using System.ComponentModel;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Appearance settings for a GanttChart: spacing, completion fills, link lines and owner
	/// labels. Each setting has a ShouldSerialize/Reset pair so the designer writes only changed
	/// values and can restore defaults.
	/// </summary>
	public class GanttChartAppearance : ChartTypeAppearance
	{
		private GanttColumnAppearance		_columns;
		/// <summary>
		/// Defaults here must match the DefaultValue attributes and the values the ShouldSerialize
		/// and Reset methods compare against and restore. Otherwise the designer will persist or
		/// drop values inconsistently.
		/// </summary>
		private int							_itemSpacing					=	1;
		private int							_seriesSpacing					=	1;
		private bool						_showCompletePercentages		= false;
		private PaintElement				_completePercentagesPE; 
		private PaintElement				_emptyPercentagesPE;
		private bool						_showLinks						= false;
		private System.Drawing.Color		_linkLineColor					= System.Drawing.Color.Black;
		private int							_linkLineWidth					= 1;
		private LineStyle					_linkLineStyle;
		private bool						_showOwners						=	false;
		/// <summary>
		/// Cloned so that edits made through OwnersLabelStyle change this instance, not the shared
		/// default object.
		/// </summary>
		private LabelStyle					_ownersLabelStyle				=	DefaultConstants.D_GanttChartOwnersLabelStyle.Clone();

		/// <summary>
		/// The parameterless form passes a null component. SetComponent can attach one later and
		/// passes it on to the child objects.
		/// </summary>
		public GanttChartAppearance() : this( null )
		{}

		public GanttChartAppearance( IChartComponent component) : base ( component )
		{
			// Columns shares this appearance's component so both notify the same chart.
			_columns = new GanttColumnAppearance( this.component );

			_emptyPercentagesPE = new PaintElement( this, "EmptyPercentagesPE" );
			// Updates are suspended while the defaults are applied, so the setters below do not
			// each trigger a refresh. They are re-enabled after the last one.
			_emptyPercentagesPE.SetNoUpdate( true );
			_emptyPercentagesPE.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.SolidFill;
			_emptyPercentagesPE.Fill = System.Drawing.Color.White;
			// 255 is fully opaque, so the empty part of an item covers whatever is behind it.
			_emptyPercentagesPE.FillOpacity = 255;
			// This must run after the defaults; otherwise later edits to this element would never
			// notify the chart.
			_emptyPercentagesPE.SetNoUpdate( false );

			_completePercentagesPE = new PaintElement( this, "CompletePercentagesPE" );
			// Same suspend/resume bracket as the empty fill, for the same reason.
			_completePercentagesPE.SetNoUpdate( true );
			_completePercentagesPE.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.SolidFill;
			_completePercentagesPE.Fill = System.Drawing.Color.Yellow;
			_completePercentagesPE.SetNoUpdate( false );

			// The label style is attached to this appearance under its property name, so changes
			// made inside it are reported as changes to OwnersLabelStyle.
			_ownersLabelStyle.component = this.component;
			_ownersLabelStyle.SetParentAppearance( this );
			_ownersLabelStyle.SetParentProperty( "OwnersLabelStyle" );
			// Default link line: no cap at the start, an arrow at the end, drawn solid.
			// ResetLinkLineStyle builds the same style.
			_linkLineStyle = new LineStyle(  LineCapStyle.NoAnchor, LineCapStyle.ArrowAnchor, LineDrawStyle.Solid );
			_linkLineStyle.SetComponent( component );
		}

		/// <summary>
		/// Returns or sets properties specific to the columns for a <b>GanttChart</b>.
		/// </summary>
		/// <remarks>
		/// <P>Use the <b>Columns</b> property to gain access to the individual attributes of <b>GanttChart</b> columns.</P>
		/// </remarks>
		/// <seealso cref="GanttColumnAppearance"/>
		[NotifyParentProperty( true ), TypeConverter( typeof( ExpandableObjectConverter ) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription("SR_1039")]
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty )]
		public GanttColumnAppearance Columns 
		{
			get 
			{
				return _columns;
			}			
		}

		/// <summary>
		/// Returns true if property has changed from default value.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColumns()
		{
			return Columns.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Properties of the object to their default values
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColumns()
		{
			Columns.Reset();
		}

		/// <summary>
		/// Returns or sets a value that determines the amount of empty space between the items of a series.
		/// </summary>
		/// <remarks>
		/// <p class="body">The item spacing value indicates the number of pixels between the edge of one item and the edge 
		/// of the previous item in the series.  An item is a marker for a given period of time of a series.  If <b>ItemSpacing</b>
		/// is 0 then there is no spacing between the items and the marker and each item will be separated by a line
		/// to indicate the beginning and the end of the item's time period on the time axis.</p>
		/// </remarks>
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute )]
		[NotifyParentProperty( true )]
		[DefaultValue( 1 ),DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription("SR_1040")]
		public int ItemSpacing
		{
			get
			{
				return _itemSpacing;						
			}
			set
			{
				_itemSpacing = value;
				// Every spacing or display setter ends with UpdateAll(false, true) so the chart
				// refreshes. The value is stored as given, with no range check.
				this.UpdateAll( false, true );				
			}
		}

        
        /// <summary>
        /// Returns true if property has changed from default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]       
		protected bool ShouldSerializeItemSpacing()
		{
			// True only when the value differs from the default of 1. For example, 1 is not
			// written and 3 is.
			return !ItemSpacing.Equals( 1 );
		}

        /// <summary>
        /// Resets the Properties of the object to their default values
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]    		
		public void ResetItemSpacing()
		{
			ItemSpacing = 1;
		}

		/// <summary>
		/// Returns or sets a value that determines the amount of empty space between the series of a <b>GanttChart</b>.
		/// </summary>
		/// <remarks>
		/// <p class="body">The series spacing value indicates the number of pixels between the edge of one series and the edge of
		/// the previous series.  A series is comprised of items (markers) where each item would represent a phase (indicated by
		/// the <b>SeriesLabelsColumnIndex</b> column of the connected data source).</p>
		/// </remarks>
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute )]
		[NotifyParentProperty( true )]
		[DefaultValue( 1 ),DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription("SR_1041")]		
		public int SeriesSpacing
		{
			get
			{
				return _seriesSpacing;						
			}
			set
			{
				_seriesSpacing = value;

				this.UpdateAll( false, true );				
			}
		}

        /// <summary>
        /// Returns true if property has changed from default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]       
		protected bool ShouldSerializeSeriesSpacing()
		{
			// Same rule as ItemSpacing: only values other than 1 are persisted.
			return !SeriesSpacing.Equals( 1 );
		}

        /// <summary>
        /// Resets the Properties of the object to their default values
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]		
		public void ResetSeriesSpacing()
		{
			SeriesSpacing = 1;			
		}

		/// <summary>
		/// Returns or sets a boolean value that determines whether to display percentages complete in the Gantt items.
		/// </summary>
		/// <remarks>
		/// <p class="body">When set to true, the <b>GanttChart</b> will look for a column in the connected data source that defines the
		/// percentage completes of the items.  The column is indicated by the PercentCompleteColumnIndex property.  If set, each item in 
		/// a series will be filled with a fill defined by the <see cref="Infragistics.UltraChart.Resources.Appearance.GanttChartAppearance.EmptyPercentagesPE"/> and the <see cref="Infragistics.UltraChart.Resources.Appearance.GanttChartAppearance.CompletePercentagesPE"/> properties.</p>
		/// </remarks>
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute )]
		[NotifyParentProperty( true )]
		[DefaultValue( false ),DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription("SR_1042")]		
		public bool ShowCompletePercentages
		{
			get
			{
				return _showCompletePercentages;						
			}
			set
			{
				_showCompletePercentages = value;

				this.UpdateAll( false, true );				
			}
		}

        /// <summary>
        /// Returns true if property has changed from default value.
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeShowCompletePercentages()
		{
			// The default is false, so returning the flag itself means only true is persisted.
			return this.ShowCompletePercentages;
		}

        /// <summary>
        /// Resets the Properties of the object to their default values
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void ResetShowCompletePercentages()
		{
			ShowCompletePercentages = false;
		}

		/// <summary>
		/// Returns or sets a paint element for a completed percentage.
		/// </summary>
		/// <remarks>
		/// <p class="body">The percentage complete for an item is given by the connected data source using the PercentCompleteColumnIndex property.  The value
		/// must be a number between 0 and 1.  The amount filled with the CompletedPercentagesPE is proportional to the value of the percentage complete.</p>
		/// </remarks>
		[NotifyParentProperty( true ), TypeConverter(typeof(PaintElementConverter) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription("SR_1043")]
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty )]
		public PaintElement CompletePercentagesPE 
		{
			get 
			{
				return this._completePercentagesPE;
			}
			set 
			{
				_completePercentagesPE = value;
				// A newly assigned element is attached to this appearance only if it has no
				// component yet. An element already bound elsewhere keeps its own parent. A null
				// value reaches the member access and throws.
				if ( _completePercentagesPE.component == null )
				{
					_completePercentagesPE.component = this.component;
					_completePercentagesPE.SetParentAppearance( this );
					_completePercentagesPE.SetParentProperty("CompletePercentagesPE");
				}
				// The refresh runs whether or not the element was attached above.
				this.UpdateAll( false, true );				
			}
		}

		/// <summary>
		/// Returns true if property has changed from default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeCompletePercentagesPE()
		{
			return CompletePercentagesPE.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Properties of the object to their default values
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetCompletePercentagesPE()
		{
			// Assigning through the setter attaches the new element. The following two lines then
			// configure that same attached element.
			CompletePercentagesPE = new PaintElement( this, "CompletePercentagesPE" );			
			CompletePercentagesPE.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.SolidFill;
			CompletePercentagesPE.Fill = System.Drawing.Color.Yellow;
		}


		/// <summary>
		/// Returns or sets a paint element for an empty percentage.
		/// </summary>
		/// <remarks>
		/// <p class="body">Every item in a series will be painted with empty percentages and the completed percentages if PercentCompleteColumnIndex
		/// is set and a valid value exists in the Data source.  The value
		/// must be a number between 0 and 1.  The amount filled with the EmptyPercentagesPE is proportional to 1 minus
		/// the value of the percentage complete.</p>
		/// </remarks>
		[NotifyParentProperty( true ), TypeConverter(typeof(PaintElementConverter) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription("SR_1044")]
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty )]
		public PaintElement EmptyPercentagesPE 
		{
			get 
			{
				return this._emptyPercentagesPE;
			}
			set 
			{
				_emptyPercentagesPE = value;
				// Same attach-once rule as CompletePercentagesPE.
				if ( _emptyPercentagesPE.component == null )
				{
					_emptyPercentagesPE.component = this.component;					
					_emptyPercentagesPE.SetParentAppearance( this );
					_emptyPercentagesPE.SetParentProperty("EmptyPercentagesPE");
				}
				this.UpdateAll( false, true );				
			}
		}

		/// <summary>
		/// Returns true if property has changed from default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeEmptyPercentagesPE()
		{
			return EmptyPercentagesPE.ShouldSerialize();
		}

		/// <summary>
		/// Resets the Properties of the object to their default values
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetEmptyPercentagesPE()
		{			
			// The reset element is a solid fill with opacity 0 and a transparent colour. The
			// constructor instead sets opaque white.
			EmptyPercentagesPE = new PaintElement( this, "EmptyPercentagesPE" );			
			EmptyPercentagesPE.ElementType = Infragistics.UltraChart.Shared.Styles.PaintElementType.SolidFill;
			EmptyPercentagesPE.FillOpacity = 0;
			EmptyPercentagesPE.Fill = System.Drawing.Color.Transparent;			
		}

		/// <summary>
		/// Returns or sets a boolean value that determines whether to display link lines between items.
		/// </summary>
		/// <remarks>
		/// <p class="body">When set to true, the <b>GanttChart</b> will look for a column in the connected data source that defines the
		/// links between items.  The column is indicated by the <see cref="Infragistics.UltraChart.Resources.Appearance.GanttColumnAppearance.IDColumnIndex"/> property of the Columns property.</p>
		/// </remarks>
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute )]
		[NotifyParentProperty( true )]
		[DefaultValue( false ),DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription("SR_1045")]			
		public bool ShowLinks
		{
			get
			{
				return _showLinks;						
			}
			set
			{
				_showLinks = value;

				this.UpdateAll( false, true );				
			}
		}
		/// <summary>
		/// Returns true if property has changed from default value.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		protected bool ShouldSerializeShowLinks()
		{
		
			// Only true is persisted, because false is the default.
			return this.ShowLinks;
		}

        /// <summary>
        /// Resets the Properties of the object to their default values
        /// </summary>
        [ EditorBrowsable( EditorBrowsableState.Never ) ]		
		public void ResetShowLinks()
		{
			ShowLinks = false;
		}

		/// <summary>
		/// Returns or sets the line style used to draw link lines between items.
		/// </summary>
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty )]
		[NotifyParentProperty( true ), TypeConverter( typeof( ExpandableObjectConverter ) )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription("SR_1046")]
		public LineStyle LinkLineStyle 
		{
			get 
			{
				return this._linkLineStyle;
			}
			set 
			{
				_linkLineStyle = value;
				// Null is accepted here. The component is passed on only when there is a style to
				// receive it.
				if ( value != null )
					value.SetComponent( this.ChartComponent );

				this.UpdateAll( false, true );				
			}
		}

		/// <summary>
		/// Returns true if property has changed from default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeLinkLineStyle()
		{
			// Always true, so LinkLineStyle is always written. This also makes ShouldSerialize
			// always return true.
			return true;
		}

		/// <summary>
		/// Resets the Properties of the object to their default values
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetLinkLineStyle()
		{
			// This matches the style built in the constructor: no start cap, arrow end cap, solid.
			LinkLineStyle = new Infragistics.UltraChart.Shared.Styles.LineStyle(  LineCapStyle.NoAnchor, LineCapStyle.ArrowAnchor, LineDrawStyle.Solid );
		}

		/// <summary>
		/// Returns or sets the line color used to draw link lines between items.
		/// </summary>
		[NotifyParentProperty( true ),DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription("SR_1047")]
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute )]
		public System.Drawing.Color LinkLineColor
		{
			get 
			{
				return _linkLineColor;
			}
			set 
			{
				_linkLineColor = value;				

				this.UpdateAll( false, true );				
			}
		}

		/// <summary>
		/// Returns true if property has changed from default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeLinkLineColor()
		{
			// Color equality compares the colour's name state as well as its ARGB value. An
			// unnamed colour with the same ARGB as Color.Black is still reported as changed.
			return System.Drawing.Color.Black != this.LinkLineColor;
		}

		/// <summary>
		/// Resets the Properties of the object to their default values
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetLinkLineColor()
		{
			LinkLineColor = System.Drawing.Color.Black;			
		}

		/// <summary>
		/// Returns or sets a thickness used to draw a link line.
		/// </summary>
		[NotifyParentProperty( true ),DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[DefaultValue( 1 )]
		[LocalizedDescription("SR_1048")]
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute )]
		public int LinkLineWidth
		{
			get 
			{
				return _linkLineWidth;
			}
			set 
			{
				_linkLineWidth = value;		

				this.UpdateAll( false, true );				
			}
		}

		/// <summary>
		/// Returns true if property has changed from default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeLinkLineWidth()
		{
			// Only widths other than 1 are persisted.
			return !this.LinkLineWidth.Equals( 1 );
		}

		/// <summary>
		/// Resets the Properties of the object to their default values
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetLinkLineWidth()
		{		
			LinkLineWidth = 1;
		}

		/// <summary>
		/// Returns or sets a boolean value that determines whether to display owner labels near the items.
		/// </summary>
		/// <remarks>
		/// <p class="body">When set to true, the <b>GanttChart</b> will look for a column in the connected data source that defines the
		/// owners of the items.  The column is indicated by the <see cref="Infragistics.UltraChart.Resources.Appearance.GanttColumnAppearance.OwnerColumnIndex"/> property.</p>
		/// </remarks>
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute )]
		[NotifyParentProperty( true )]
		[DefaultValue( false ),DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[LocalizedDescription("SR_1049")]
		public bool ShowOwners
		{
			get
			{
				return _showOwners;						
			}
			set
			{
				_showOwners = value;

				this.UpdateAll( false, true );				
			}
		}

		/// <summary>
		/// Returns true if property has changed from default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeShowOwners()
		{
			// Only true is persisted, because false is the default.
			return this.ShowOwners;
		}

		/// <summary>
		/// Resets the Properties of the object to their default values
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetShowOwners()
		{
			ShowOwners = false;
		}

		/// <summary>
		/// Returns or sets the label style used to display the owner labels.
		/// </summary>
		[NotifyParentProperty( true )]
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.InnerProperty )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Content )]
		[LocalizedDescription("SR_1050")]
		[TypeConverter( typeof( ExpandableObjectConverter ) )]
		public LabelStyle OwnersLabelStyle 
		{
			get 
			{
				return this._ownersLabelStyle;
			}
			set 
			{
				// The assigned style is stored as given and is not attached to this appearance
				// here. SetComponent reaches it later.
				_ownersLabelStyle = value;

				this.UpdateAll( false, true );				
			}
		}

		/// <summary>
		/// Returns true if property has changed from default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeOwnersLabelStyle()
		{
			return this._ownersLabelStyle!=DefaultConstants.D_GanttChartOwnersLabelStyle.Clone(); 
		}

		/// <summary>
		/// Resets the Properties of the object to their default values
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetOwnersLabelStyle()
		{
			OwnersLabelStyle = DefaultConstants.D_GanttChartOwnersLabelStyle.Clone();
		}

		#region GanttChart Stracture Members
		/// <summary>
		/// Returns true if the Properties of the object have been changed from their default values.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public override bool ShouldSerialize()
		{
			// The checks are combined with short-circuit OR: evaluation stops at the first setting
			// that reports a change.
			return ShouldSerializeColumns() ||
				ShouldSerializeItemSpacing() ||
				ShouldSerializeSeriesSpacing() ||
				ShouldSerializeShowCompletePercentages() ||
				ShouldSerializeCompletePercentagesPE() ||
				ShouldSerializeShowLinks() ||
				ShouldSerializeLinkLineStyle() ||
				ShouldSerializeLinkLineColor() ||
				ShouldSerializeLinkLineWidth() ||
				ShouldSerializeShowOwners() ||
				ShouldSerializeOwnersLabelStyle();
		}

		/// <summary>
		/// Resets the Properties of the object to their default values
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public void Reset()
		{
			// Each Reset goes through the public setter, so the chart refreshes once per property
			// during a full reset.
			ResetColumns();			
			ResetItemSpacing();			
			ResetSeriesSpacing();			
			ResetShowCompletePercentages();			
			ResetCompletePercentagesPE();			
			ResetShowLinks();			
			ResetLinkLineStyle();			
			ResetLinkLineColor();			
			ResetLinkLineWidth();			
			ResetShowOwners();			
			ResetOwnersLabelStyle();			
		}
		#endregion

		/// <summary>
		/// The new component is passed on to every child object so that their changes notify the
		/// same chart. A child that was set to null would throw here.
		/// </summary>
		public override void SetComponent( IChartComponent chartComponent )
		{
			// The base appearance is attached first, then the children.
			base.SetComponent( chartComponent );

			Columns.SetComponent( chartComponent );
			CompletePercentagesPE.SetComponent( chartComponent );
			EmptyPercentagesPE.SetComponent( chartComponent );
			LinkLineStyle.SetComponent( chartComponent );
			OwnersLabelStyle.SetComponent( chartComponent );
		}
	}
}
