using System.ComponentModel;
using System.Windows.Forms;
using Infragistics.UltraChart.Resources;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
    /// <summary>
    /// This class holds appearance data for a combination chart, between a column and a line chart.
    /// </summary>
    public class ColumnLineChartAppearance : ChartTypeAppearance
    {		
		#region Member Variables

		private ColumnChartAppearance		columnAppearance;
		private LineChartAppearance			lineAppearance;
		private DataAppearance				dataAppearanceColumn;
		private DataAppearance				dataAppearanceLine;

		#endregion
		
		#region Constructor
		/// <summary>
		/// Constructs a default ColumnLineChartAppearance.
		/// </summary>
        public ColumnLineChartAppearance() : this(null)
		{
		}

		/// <summary>
		/// Constructs a ColumnLineChartAppearance with the specified IChartComponent.
		/// </summary>
		public ColumnLineChartAppearance( IChartComponent component ) : base(component)
		{
			// The column part is built first so its series spacing can be forced to zero before
			// the line part exists; the other three children get the same component as this
			// object.
			this.columnAppearance = new ColumnChartAppearance(component);

			// Updating is turned off while the default series spacing is forced to zero,
			// then the NoUpdate flag is reset to its original value.
			bool bOriginalNoUpdateValue	= this.columnAppearance.GetNoUpdate();
			// NoUpdate is raised so that forcing SeriesSpacing to zero does not trigger an update
			// while this object is still being constructed.
			this.columnAppearance.SetNoUpdate( true );
			this.columnAppearance.SeriesSpacing = 0;
			// The flag is restored to whatever it was, not cleared, so a caller that had updates
			// suppressed keeps them suppressed.
			this.columnAppearance.SetNoUpdate( bOriginalNoUpdateValue );

			this.lineAppearance = new LineChartAppearance(component);
			this.dataAppearanceColumn = new DataAppearance( component );
			this.dataAppearanceLine = new DataAppearance( component );
		}

		#endregion

		#region Properties

		#region PublicProperties

		/// <summary>
		/// Gets or sets the appearance setting for the line in the ColumnLine chart.
		/// </summary>
		/// <seealso cref="LineChartAppearance.Thickness"/>
		/// <seealso cref="LineChartAppearance.StartStyle"/>
		/// <seealso cref="LineChartAppearance.MidPointAnchors"/>
		/// <seealso cref="LineChartAppearance.EndStyle"/>
		/// <seealso cref="LineChartAppearance.DrawStyle"/>
		/// <seealso cref="LineChartAppearance.NullHandling"/>
		[ TypeConverter	  ( typeof(ExpandableObjectConverter) ),
		  LocalizedCategory("Win_SR_1"),
		  LocalizedDescription("Win_SR_17"),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		  NotifyParentProperty(true),
		  PersistenceMode(PersistenceMode.InnerProperty) ]
		public LineChartAppearance Line
		{
			get
			{
				return this.lineAppearance;
			}
			set
			{
				// Null is replaced by a new default instance, so the getter never returns null
				// after assignment.
				if ( value == null )
					value = new LineChartAppearance( this.component );

				this.lineAppearance = value;
				// The assigned object is rebound even if it was created for another component.
				this.lineAppearance.SetComponent( this.component );

				this.UpdateAll( false, true );
			}
		}

		/// <summary>
		/// Indicates whether the Line property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLine()
		{
			return this.lineAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the attributes of column line charts to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLine()
		{
			// Each line setting is reset on the existing instance, so references held by callers
			// stay valid.
			this.lineAppearance.ResetDrawStyle();
			this.lineAppearance.ResetEndStyle();
			this.lineAppearance.ResetMidPointAnchors();
			this.lineAppearance.ResetNullHandling();
			this.lineAppearance.ResetStartStyle();
			this.lineAppearance.ResetThickness();
		}

		/// <summary>
		/// Gets or sets the appearance settings for the column series in the ColumnLine chart
		/// </summary>
		/// <seealso cref="ColumnChartAppearance.SeriesSpacing"/>
		/// <seealso cref="ColumnChartAppearance.NullHandling"/>
		/// <seealso cref="ColumnChartAppearance.ColumnSpacing"/>
		/// <seealso cref="ColumnChartAppearance.SeriesDepth"/>
		/// <seealso cref="ColumnChartAppearance.SeriesBodyShape"/>
		/// <seealso cref="ColumnChartAppearance.MaximumDepth"/>
		/// <seealso cref="ColumnChartAppearance.MinimumDepth"/>
		/// <seealso cref="ColumnChartAppearance.VaryingMode"/>
		[ LocalizedDescription("Web_SR_21"),
		  LocalizedCategory("Win_SR_1"),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		  PersistenceMode(PersistenceMode.InnerProperty),
		  NotifyParentProperty(true),
		  TypeConverter(typeof(ExpandableObjectConverter)) ]
		public ColumnChartAppearance Column
		{
			get
			{
				return this.columnAppearance;
			}
			set
			{
				if ( value == null )
				{
					// A null value gives a fresh column appearance with series spacing zero,
					// matching the constructor default rather than the plain ColumnChartAppearance
					// default.
					this.columnAppearance = new ColumnChartAppearance( this.component );
					
					// Updating is turned off while the default series spacing is forced to zero,
					// then the NoUpdate flag is reset to its original value.
					bool bOriginalNoUpdateValue	= this.columnAppearance.GetNoUpdate();
					this.columnAppearance.SetNoUpdate( true );
					this.columnAppearance.SeriesSpacing = 0;
					this.columnAppearance.SetNoUpdate( bOriginalNoUpdateValue );
				}
				else
				{
					this.columnAppearance = value;
					// An assigned instance is rebound to this object's component so it draws and
					// updates against the same chart as its siblings.
					this.columnAppearance.SetComponent( this.component );
				}

				// The chart is refreshed once after the swap, for both the null and non-null
				// paths.
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates whether the Column property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColumn()
		{
			return this.columnAppearance.ShouldSerialize();
		}

		/// <summary>
		/// Resets the attributes of column line charts to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColumn()
		{
			// Only column spacing, null handling and series spacing are reset; other column
			// settings keep their values. The series spacing default here is that of
			// ColumnChartAppearance, not the zero set in the constructor.
			this.columnAppearance.ResetColumnSpacing();
			this.columnAppearance.ResetNullHandling();
			this.columnAppearance.ResetSeriesSpacing();
		}

		/// <summary>
		/// Gets or sets DataAppearance object for the column series in the column line chart.
		/// </summary>
		/// <seealso cref="DataAppearance.DataPointSkinningStyle"/>
		/// <seealso cref="DataAppearance.Reverse"/>
		/// <seealso cref="DataAppearance.ItemFormatString"/>
		/// <seealso cref="DataAppearance.ItemFormatSettings"/>
		/// <seealso cref="DataAppearance.ManualItemFormatting"/>
		[ LocalizedCategory("Win_SR_1"),
		  LocalizedDescription("Win_SR_13"),
		  NotifyParentProperty(true),
		  PersistenceMode(PersistenceMode.InnerProperty),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		  TypeConverter(typeof(ExpandableObjectConverter)) ]
		public DataAppearance ColumnData
		{
			get
			{
				return this.dataAppearanceColumn;
			}
			set
			{
				if ( value == null )
					value = new DataAppearance( this.component );

				this.dataAppearanceColumn = value;
				this.dataAppearanceColumn.SetComponent( this.component );
				// The new data appearance is marked dirty so the change is picked up by the next
				// update even if its values equal the old ones.
				this.dataAppearanceColumn.SetDirty(true);

				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates whether the ColumnData property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColumnData()
		{
			return this.dataAppearanceColumn.ShouldSerialize();
		}

		/// <summary>
		/// Resets the attributes of column line charts to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColumnData()
		{
			// Assigning null goes through the setter, which swaps in a new default DataAppearance,
			// marks it dirty and refreshes the chart.
			this.ColumnData = null;
		}

		/// <summary>
		/// Gets or sets the DataAppearance object for the lines in the ColumnLineChart.
		/// </summary>
		/// <seealso cref="DataAppearance.DataPointSkinningStyle"/>
		/// <seealso cref="DataAppearance.Reverse"/>
		[ NotifyParentProperty(true),
		  LocalizedCategory("Win_SR_1"),
		  LocalizedDescription("Win_SR_13"),
		  TypeConverter(typeof(ExpandableObjectConverter)),
		  PersistenceMode(PersistenceMode.InnerProperty),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Content) ]
		public DataAppearance LineData
		{
			get
			{
				return this.dataAppearanceLine;
			}
			set
			{
				if ( value == null )
					value = new DataAppearance( this.component );

				this.dataAppearanceLine = value;
				this.dataAppearanceLine.SetComponent( this.component );
				// Marked dirty for the same reason as ColumnData.
				this.dataAppearanceLine.SetDirty(true);

				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Indicates whether the LineData property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLineData()
		{
			return this.dataAppearanceLine.ShouldSerialize();
		}

		/// <summary>
		/// Resets the attributes of column line charts to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLineData()
		{
			// Resets by replacing the instance through the setter, unlike ResetLine, which resets
			// values in place.
			this.LineData = null;
		}

		#endregion

		#region PublicInternalProperties

		/// <summary>
		/// Sets the IChartComponent.
		/// </summary>
		public override void SetComponent(IChartComponent component)
		{
			// The base is updated first, then every child is rebound so all parts refer to the
			// same component.
			base.SetComponent(component);

			if (this.Column != null)
				this.Column.SetComponent(component);

			if (this.ColumnData != null)
				this.ColumnData.SetComponent(component);

			if (this.Line != null)
				this.Line.SetComponent(component);

			if(null!=this.LineData)
				LineData.SetComponent(component);
		}
		#endregion
		
		#region PublicMethods

		#region ShouldSerialize

		/// <summary>
		/// Indicates whether the column appearance should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			// The whole appearance is saved if any one of its four parts differs from its
			// defaults.
			return this.columnAppearance.ShouldSerialize() ||
				this.lineAppearance.ShouldSerialize() ||
				this.dataAppearanceColumn.ShouldSerialize() ||
				this.dataAppearanceLine.ShouldSerialize();
		}
		#endregion
		#endregion

		#endregion
    }
}
