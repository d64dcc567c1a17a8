using Infragistics.UltraChart.Shared;
using Infragistics.UltraChart.Resources;
using Infragistics.Win.UltraWinChart;
using System.ComponentModel;

using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// ScatterLineAppearance Class. Used for the ScatterLineChart.
	/// </summary>
	public class ScatterLineAppearance : ChartTypeAppearance
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public ScatterLineAppearance():this(null)
		{			
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="component">The IChartComponent interface to use for host services</param>
		public ScatterLineAppearance(IChartComponent component):base(component)
		{
			// The parameterless constructor passes null here, so all four child appearances start
			// with no component until SetComponent is called.
			this.scatterAppearance = new ScatterChartAppearance(component);
			this.lineAppearance = new LineChartAppearance(component);
			this.dataAppearanceScatter = new DataAppearance(component);
			this.dataAppearanceLine = new DataAppearance(component);
		}
	

		#region ChartType Appearances
		#region Line

		/// <summary>
		/// Returns or sets the object that exposes the properties specific to the Line Chart appearance.
		/// </summary>
		/// <remarks>
		/// The Properties available on this object influence the appearance of the Line Chart.
		/// For more information please refer to the help on the <b>LineChartAppearance</b> Class.
		/// </remarks>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("Win_SR_17")]
		[LocalizedCategory("SR_1")]
		public LineChartAppearance Line
		{
			get
			{
				return this.lineAppearance;
			}

			set
			{
				// Null is replaced by a fresh default, so Line never returns null and
				// ShouldSerializeLine can call into it unchecked.
				if (value == null)
					value = new LineChartAppearance(this.component);

				this.lineAppearance = value;

				//Update this objects component.
				this.lineAppearance.SetComponent(this.component);

				//Fire PropertyChange event, so that the control will be regenerated and repainted.
				this.UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLine()
		{
			return lineAppearance.ShouldSerialize();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLine()
		{
			// Resets each Line setting one by one on the existing object rather than replacing it,
			// so references held elsewhere stay valid.
			this.lineAppearance.ResetDrawStyle();
			this.lineAppearance.ResetEndStyle();
			this.lineAppearance.ResetMidPointAnchors();
			this.lineAppearance.ResetNullHandling();
			this.lineAppearance.ResetStartStyle();
			this.lineAppearance.ResetThickness();			
		}
		
		#endregion //Line

		#region Scatter

		/// <summary>
		/// Returns or sets the object that exposes the properties specific to the Scatter Chart appearance.
		/// </summary>
		/// <remarks>
		/// The Properties available on this object influence the appearance of the Scatter Chart.
		/// For more information please refer to the help on the <b>ScatterChartAppearance</b> Class.
		/// </remarks>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("Web_SR_15")]
		[LocalizedCategory("SR_1")]
		public ScatterChartAppearance Scatter
		{
			get
			{
				return this.scatterAppearance;
			}

			set
			{
				// Null is replaced by a fresh default, so Scatter never returns null.
				if (value == null)
					value = new ScatterChartAppearance(this.component);

				this.scatterAppearance = value;

				//Update this objects component.
				this.scatterAppearance.SetComponent(this.component);

				//Fire PropertyChange event, so that the control will be regenerated and repainted.
				this.UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeScatter()
		{
			return scatterAppearance.ShouldSerialize();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetScatter()
		{
			// Resets each scatter setting on the existing object rather than replacing it.
			this.scatterAppearance.ResetCharacter();
			this.scatterAppearance.ResetCharacterFont();
			this.scatterAppearance.ResetColumnX();
			this.scatterAppearance.ResetColumnY();
			this.scatterAppearance.ResetConnectWithLines();
			this.scatterAppearance.ResetGroupByColumn();
			this.scatterAppearance.ResetIcon();
			this.scatterAppearance.ResetIconSize();
			this.scatterAppearance.ResetUseGroupByColumn();
		}
		
		#endregion //Scatter
		#endregion //ChartType Appearances

		#region DataAppearances

		#region ScatterData

		/// <summary>
		/// Returns or sets the object that exposes those properties which effect the formatting of data labels, markers and marker labels on the Scatter Chart.
		/// </summary>
		/// <remarks>
		/// Please refer to the help on the <b>DataAppearance</b> Class to get a list of the properties which are available on this object.
		/// </remarks>
		[LocalizedCategory("SR_1")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("Win_SR_13")]
		public DataAppearance ScatterData
		{
			get
			{
				return this.dataAppearanceScatter;
			}

			set
			{
                if (value == null)
                    value = new DataAppearance(this.component);
				
                this.dataAppearanceScatter = value;
				
                //Update this objects component.
				this.dataAppearanceScatter.SetComponent(this.component);
				
                //Mark the object as dirty so that it will be re-serialized now matter what.
                this.dataAppearanceScatter.SetDirty(true);

				//Fire PropertyChange event, so that the control will be regenerated and repainted.
				this.UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeScatterData()
		{
			return dataAppearanceScatter.ShouldSerialize();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetScatterData()
		{
			// Assigning null goes through the setter, which swaps in a fresh DataAppearance,
			// rebinds it and marks it dirty.
			ScatterData = null;
		}
		
		#endregion //ScatterData

		#region LineData

		/// <summary>
		/// Returns or sets the object that exposes those properties which effect the formatting of data labels, markers and marker labels on the Line Chart.
		/// </summary>
		/// <remarks>
		/// Please refer to the help on the <b>DataAppearance</b> Class to get a list of the properties which are available on this object.
		/// </remarks>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[LocalizedCategory("SR_1")]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[LocalizedDescription("Win_SR_13")]
		public DataAppearance LineData
		{
			get
			{
				return this.dataAppearanceLine;
			}

			set
			{
				if (value == null)
					value = new DataAppearance(this.component);

				this.dataAppearanceLine = value;

				//Update this objects component.
				this.dataAppearanceLine.SetComponent(this.component);

				//Mark the object as dirty so that it will be re-serialized now matter what.
				this.dataAppearanceLine.SetDirty(true);

				//Fire PropertyChange event, so that the control will be regenerated and repainted.
				this.UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLineData()
		{
			return dataAppearanceLine.ShouldSerialize();
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLineData()
		{
			// Same as ResetScatterData: the setter turns null into a new dirty DataAppearance.
			LineData = null;
		}
		
		#endregion //LineData
		#endregion //DataAppearances
	

		#region SetComponent
		/// <summary>
		/// This method is overridden and called whenever the component is set.
		/// All children of this object will have the component set to the same as this.
		/// </summary>
		/// <param name="chartComponent">The IChartComponent interface to use for host services</param>
		public override void SetComponent(IChartComponent chartComponent)
		{
			// The base stores the component first; each child is then bound to the same component
			// so all four report to one host.
			base.SetComponent(chartComponent);
			this.Line.SetComponent(chartComponent);
			this.LineData.SetComponent(chartComponent);
			this.Scatter.SetComponent(chartComponent);
			this.ScatterData.SetComponent(chartComponent);
		}
		#endregion //SetComponent

		#region ShouldSerialize
		/// <summary>
		/// Determines whether or not this object contains properties set by the user which deviate
		/// from the object's default values.
		/// </summary>
		/// <returns>True if the object should be persisted.</returns>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			// Only the child objects are checked, so any changed child makes the whole object
			// persist.
			return scatterAppearance.ShouldSerialize() || lineAppearance.ShouldSerialize() ||
				dataAppearanceScatter.ShouldSerialize() || dataAppearanceLine.ShouldSerialize();
		}
		#endregion

		private ScatterChartAppearance scatterAppearance;
		private LineChartAppearance lineAppearance;
		private DataAppearance dataAppearanceScatter;
		private DataAppearance dataAppearanceLine;
	}
}
