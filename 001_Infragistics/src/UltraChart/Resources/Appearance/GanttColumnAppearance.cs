#region Using directives

using System;
using System.Windows.Forms;
using Infragistics.UltraChart.Shared.Styles;
using System.ComponentModel;
using Infragistics.Win.UltraWinChart;

#endregion //Using directives

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Holds the series column index properties for a <b>GanttChart</b>.
	/// </summary>
	public class GanttColumnAppearance : ChartAppearance
	{
		/// <summary>
		/// Default column layout: series label 0, item label 1, start 2, end 3, ID 4, link-to 5,
		/// percent complete 6, owner 7. Each value must stay in step with its DefaultValue
		/// attribute and its ShouldSerialize and Reset methods.
		/// </summary>
		private int _seriesLabelsColumnIndex	=	0;
		private int _itemLabelsColumnIndex		=	1;
		private int _startTimeColumnIndex		=	2;
		private int _endTimeColumnIndex			=	3;
		private int _idColumnIndex				=	4;
		private int _linkToColumnIndex			=	5;
		private int _percentCompleteColumnIndex	=	6;
		private int _ownerColumnIndex			=	7;

		/// <summary>
		/// Created with no component, for designer and deserialization use.
		/// </summary>
		public GanttColumnAppearance() : this( null )
		{}

		/// <summary>
		/// This constructor adds nothing beyond what the base sets up.
		/// </summary>
		public GanttColumnAppearance( IChartComponent component) : base ( component )
		{
		}

		/// <summary>
		/// Returns or sets a value that indicates the column number in the connected data source of the Series Labels.
		/// </summary>
		/// <remarks>
		/// <p class="body">For each series of a <b>GanttChart</b>, the value of this column for the first row is used as the Series Label shown
		/// in the legend.  Each SeriesLabel can be obtained using the Labels property.</p>
		/// </remarks>
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute )]
		[NotifyParentProperty( true ), DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[DefaultValue( 0) ]
		public int SeriesLabelsColumnIndex 
		{
			get 
			{
				return this._seriesLabelsColumnIndex;
			}
			set 
			{
				// Column setters store the index without validating it and without asking for a
				// refresh. An index outside the data source's columns is not caught here.
				_seriesLabelsColumnIndex = value;
			}
		}

		/// <summary>
		/// Returns true if property has changed from default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeSeriesLabelsColumnIndex()
		{
			// Persisted only when the value is not 0.
			return !this.SeriesLabelsColumnIndex.Equals( 0 );
		}

		/// <summary>
		/// Resets the Properties of the object to their default values
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetSeriesLabelsColumnIndex()
		{
			SeriesLabelsColumnIndex = 0;
		}

		/// <summary>
		/// Returns or sets a value that indicates the column number in the connected data source of the Item Labels.
		/// </summary>
		/// <remarks>
		/// <p class="body">For each item in each series, the value of this column is used as the Item Label shown at the end of the item near
		/// the edge of the plot area.</p>
		/// </remarks>
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[NotifyParentProperty( true )]
		[DefaultValue( 1 )]
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute )]
		public int ItemLabelsColumnIndex 
		{
			get 
			{
				return this._itemLabelsColumnIndex;
			}
			set 
			{
				// Stored as given. Nothing here checks that it differs from the other column
				// indexes.
				_itemLabelsColumnIndex = value;
			}
		}

		/// <summary>
		/// Returns true if property has changed from default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeItemLabelsColumnIndex()
		{
			// Persisted only when the value is not 1.
			return !this.ItemLabelsColumnIndex.Equals( 1 );
		}

		/// <summary>
		/// Resets the Properties of the object to their default values
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetItemLabelsColumnIndex()
		{
			ItemLabelsColumnIndex = 1;
		}

		/// <summary>
		/// Returns or sets a value that indicates the column number in the connected data source of the start times for each item in each series.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The value of this column is a <b>DateTime</b> object (set either programmatically or through serialized XML data).  The width and position of 
		/// each marker in the <see cref="Infragistics.UltraChart.Resources.Appearance.GanttChartAppearance"/> determines the <b>start time</b>,
		/// <b>end time</b> and <b>duration</b> of each item.  This property indicates the source of the <b>start time</b> of the items.  The start time
		/// is positioned on the x-axis of the chart along the time axis.
		/// </p>
		/// </remarks>
		[NotifyParentProperty( true )]
		[DefaultValue( 2 )]
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		public int StartTimeColumnIndex 
		{
			get 
			{
				return this._startTimeColumnIndex;
			}
			set 
			{
				// Stored as given. Nothing here requires that the start column differs from the
				// end column.
				_startTimeColumnIndex = value;
			}
		}

		/// <summary>
		/// Returns true if property has changed from default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeStartTimeColumnIndex()
		{
			// Persisted only when the value is not 2.
			return !this.StartTimeColumnIndex.Equals( 2 );
		}

		/// <summary>
		/// Resets the Properties of the object to their default values
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetStartTimeColumnIndex()
		{
			StartTimeColumnIndex = 2;
		}

		/// <summary>
		/// Returns or sets a value that indicates the column number in the connected data source of the end times for each item in each series.
		/// </summary>
		/// <remarks>
		/// <p class="body">
		/// The value of this column is a <b>DateTime</b> object (set either programmatically or through serialized XML data).  The width and position of 
		/// each marker in the <see cref="Infragistics.UltraChart.Resources.Appearance.GanttChartAppearance"/> determines the <b>start time</b>,
		/// <b>end time</b> and <b>duration</b> of each item.  This property indicates the source of the <b>end time</b> of the items.  The end time
		/// is positioned on the x-axis of the chart along the time axis.
		/// </p>
		/// </remarks>
		[NotifyParentProperty( true )]
		[DefaultValue( 3 )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute )]
		public int EndTimeColumnIndex 
		{
			get 
			{
				return this._endTimeColumnIndex;
			}
			set 
			{
				_endTimeColumnIndex = value;
			}
		}

		/// <summary>
		/// Returns true if property has changed from default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeEndTimeColumnIndex()
		{
			// Persisted only when the value is not 3.
			return !this.EndTimeColumnIndex.Equals( 3 );
		}

		/// <summary>
		/// Resets the Properties of the object to their default values
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetEndTimeColumnIndex()
		{
			EndTimeColumnIndex = 3;
		}

		/// <summary>
		/// Returns or sets a value that indicates the column number in the connected data source of the ID column.
		/// </summary>
		/// <remarks>
		/// <p class="body">The value must be a string.  It should be unique for all items in all series.  Link lines are defined by
		/// having the source of the link line, LinkToColumnIndex property, containing items in this column.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.UltraChart.Resources.Appearance.GanttChartAppearance.SeriesSpacing"/>
		/// <seealso cref="Infragistics.UltraChart.Resources.Appearance.GanttChartAppearance.ItemSpacing"/>
		[DefaultValue( 4 )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute )]
		[NotifyParentProperty( true )]
		public int IDColumnIndex 
		{
			get 
			{
				return this._idColumnIndex;
			}
			set 
			{
				// Link-to values in the data are matched against the values of this column, so
				// changing one index without the other breaks the pairing.
				_idColumnIndex = value;
			}
		}

		/// <summary>
		/// Returns true if property has changed from default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeIDColumnIndex()
		{
			// Persisted only when the value is not 4.
			return !this.IDColumnIndex.Equals( 4 );
		}

		/// <summary>
		/// Resets the Properties of the object to their default values
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetIDColumnIndex()
		{
			IDColumnIndex = 4;
		}

		/// <summary>
		/// Returns or sets a value that indicates the column number in the connected data source of the link to items.
		/// </summary>
		/// <remarks>
		/// <p class="body">The value must be a string.  It must match one of the IDColumnIndex values or empty for no link lines.  A link line is drawn between the
		/// item with the ID and the item containing LinkToColumnIndex.</p>
		/// </remarks>
		/// <seealso cref="Infragistics.UltraChart.Resources.Appearance.GanttChartAppearance.ShowLinks"/>
		[DefaultValue( 5 )]
		[NotifyParentProperty( true )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute )]
		public int LinkToColumnIndex 
		{
			get 
			{
				return this._linkToColumnIndex;
			}
			set 
			{
				_linkToColumnIndex = value;
			}
		}

		/// <summary>
		/// Returns true if property has changed from default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeLinkToColumnIndex()
		{
			// Persisted only when the value is not 5.
			return !this.LinkToColumnIndex.Equals( 5 );
		}

		/// <summary>
		/// Resets the Properties of the object to their default values
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetLinkToColumnIndex()
		{
			LinkToColumnIndex = 5;
		}

		/// <summary>
		/// Returns or sets a value that determines the column on the connected data source that contains the percent complete for each item.
		/// </summary>
		/// <remarks>
		/// <p class="body">The value must be between 0 and 1 indicating the fraction of the item complete.</p>
		/// </remarks>
		[NotifyParentProperty( true )]
		[DefaultValue( 6 )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute )]
		public int PercentCompleteColumnIndex 
		{
			get 
			{
				return this._percentCompleteColumnIndex;
			}
			set 
			{
				_percentCompleteColumnIndex = value;
			}
		}

		/// <summary>
		/// Returns true if property has changed from default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializePercentCompleteColumnIndex()
		{
			// Persisted only when the value is not 6.
			return !this.PercentCompleteColumnIndex.Equals( 6 );
		}

		/// <summary>
		/// Resets the Properties of the object to their default values
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetPercentCompleteColumnIndex()
		{
			PercentCompleteColumnIndex = 6;
		}

		/// <summary>
		/// Returns or sets a value that determines the column on the connected data source that contains the owner for each item.
		/// </summary>
		/// <remarks>
		/// <p class="body">The value must be a string listing the owner for the item.  These owners are shown near the item in the chart if ShowOwners is true.</p>
		/// </remarks>
		[DefaultValue( 7 )]
		[NotifyParentProperty( true )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Visible )]
		[Infragistics.Win.UltraWinChart.PersistenceMode( Infragistics.Win.UltraWinChart.PersistenceMode.Attribute )]
		public int OwnerColumnIndex 
		{
			get 
			{
				return this._ownerColumnIndex;
			}
			set 
			{
				_ownerColumnIndex = value;
			}
		}

		/// <summary>
		/// Returns true if property has changed from default value.
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		protected bool ShouldSerializeOwnerColumnIndex()
		{
			// Persisted only when the value is not 7.
			return !this.OwnerColumnIndex.Equals( 7 );
		}

		/// <summary>
		/// Resets the Properties of the object to their default values
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void ResetOwnerColumnIndex()
		{
			OwnerColumnIndex = 7;
		}

		#region GanttColumnAppearance Stracture Members

		/// <summary>
		/// Returns true if the Properties of the object have been changed from their default values.
		/// </summary>
		[ EditorBrowsable( EditorBrowsableState.Never ) ]
		public bool ShouldSerialize()
		{			
			// True if any column index differs from its default. The order does not matter,
			// because each check only reads its own field.
			return this.ShouldSerializeEndTimeColumnIndex() ||
				this.ShouldSerializeIDColumnIndex() ||
				this.ShouldSerializeItemLabelsColumnIndex() ||
				this.ShouldSerializeLinkToColumnIndex() ||
				this.ShouldSerializePercentCompleteColumnIndex() ||
				this.ShouldSerializeSeriesLabelsColumnIndex() ||
				this.ShouldSerializeStartTimeColumnIndex() ||
				this.ShouldSerializeOwnerColumnIndex();
		}

		/// <summary>
		/// Resets the Properties of the object to their default values
		/// </summary>
		[EditorBrowsable( EditorBrowsableState.Never )]
		public void Reset()
		{
			// Restores all eight indexes to the 0 to 7 layout. Because the setters trigger no
			// refresh, the chart is not redrawn by this call itself.
			ResetEndTimeColumnIndex();
			ResetIDColumnIndex();
			ResetItemLabelsColumnIndex();
			ResetLinkToColumnIndex();
			ResetPercentCompleteColumnIndex();
			ResetSeriesLabelsColumnIndex();
			ResetStartTimeColumnIndex();
			ResetOwnerColumnIndex();
		}
		#endregion
	}
}
