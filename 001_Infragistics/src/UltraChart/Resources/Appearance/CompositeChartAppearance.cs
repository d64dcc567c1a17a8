using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing.Design;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.UltraChart.Data.Series;
using Infragistics.UltraChart.Core;
using Infragistics.UltraChart.Core.Layers;
using Infragistics.UltraChart.Core.Primitives;
using Infragistics.Win.UltraWinChart;

using Infragistics.UltraChart.Resources;
using Infragistics.UltraChart.Resources.Appearance;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Stores properties necessary to support composite charting (also known as combination charting).
	/// </summary>
	[ TypeConverter( typeof(ExpandableObjectConverter) ) ]
	public class CompositeChartAppearance : ChartTypeAppearance
	{
		#region Member Variables

		private Infragistics.UltraChart.Data.Series.SeriesCollection			_Series;
		private Infragistics.UltraChart.Core.Layers.ChartLayerCollection	_ChartLayers;
		private ChartAreaCollection											_ChartAreas;

		private CompositeLegendCollection									_Legends;

		#endregion
		
		#region Constructors

		/// <summary>
		/// Contructs an CompositeChartAppearance with default values.
		/// </summary>
		public CompositeChartAppearance() : this( null )
		{
		}

		/// <summary>
		/// Contructs an CompositeChartAppearance.
		/// </summary>
		public CompositeChartAppearance( IChartComponent chartComponent ) : base( chartComponent )
		{
			// All four collections are created eagerly with the given component, so the getters
			// never return null and the designer can fill them in place.
			this._Series = new Infragistics.UltraChart.Data.Series.SeriesCollection( chartComponent );
			this._ChartLayers = new Infragistics.UltraChart.Core.Layers.ChartLayerCollection( chartComponent );
			this._ChartAreas = new ChartAreaCollection( chartComponent );

			this._Legends = new CompositeLegendCollection( chartComponent );
		}

		#endregion Contructors

		#region Public Methods

		#region CollectionProperties

		#region Series

		/// <summary>
		/// Collection of series this chart will reference.
		/// </summary>
		[ Editor("Infragistics.UltraChart.Resources.Editor.SeriesCollectionEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor)),
		  NotifyParentProperty(true),
		  PersistenceMode(PersistenceMode.InnerProperty),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		  LocalizedDescription("SR_20053_4")]
		public Infragistics.UltraChart.Data.Series.SeriesCollection Series
		{
			// The collection properties are read-only; the designer saves their contents because
			// of DesignerSerializationVisibility.Content.
			get
			{
				return this._Series;
			}
		}

		/// <summary>
		/// Indicates whether the Series property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeSeries()
		{
			// An empty collection is not persisted, so only a non-empty series list is written by
			// the designer.
			return this.Series.Count > 0;
		}

		/// <summary>
		/// Resets the attributes CompositeChart to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetSeries()
		{
			// Reset empties the existing collection rather than replacing it, so outside
			// references to it remain valid.
			this.Series.Clear();
		}

		#endregion Series

		#region PublicInternalMethods

		/// <summary>
		/// Sets the component.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void SetComponent(IChartComponent component)
		{
			base.SetComponent(component);

			// Each collection is rebound to the new component after the base, keeping series,
			// layers, areas and legends tied to the same chart.
			this.Series.SetComponent(component);
			this.ChartLayers.SetComponent(component);
			this.ChartAreas.SetComponent(component);

			this.Legends.SetComponent( component );
		}

		#endregion PublicInternalMethods

		#region ChartLayers

		/// <summary>
		/// Collection of algorithmic layers of visualization.
		/// </summary>
		[ Editor("Infragistics.UltraChart.Resources.Editor.ChartLayerCollectionEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",typeof(System.Drawing.Design.UITypeEditor)),
		  PersistenceMode(PersistenceMode.InnerProperty),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		  LocalizedDescription("SR_20053_6")]
		public Infragistics.UltraChart.Core.Layers.ChartLayerCollection ChartLayers
		{
			get
			{
				return this._ChartLayers;
			}
		}

		/// <summary>
		/// Indicates whether the ChartLayers property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeChartLayers()
		{
			// Layers follow the same rule as series: saved only when at least one is present.
			return this.ChartLayers.Count > 0;
		}

		/// <summary>
		/// Resets the attributes CompositeChart to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetChartLayers()
		{
			this.ChartLayers.Clear();
		}

		#endregion ChartLayers

		#region ChartAreas

		/// <summary>
		/// Collection of chart areas this chart will reference.
		/// </summary>
		[ PersistenceMode(PersistenceMode.InnerProperty),
		  DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
		  LocalizedDescription("SR_20053_7") ]
		public ChartAreaCollection ChartAreas
		{
			get
			{
				return this._ChartAreas;
			}
		}

		/// <summary>
		/// Indicates whether the ChartAreas property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeChartAreas()
		{
			// Chart areas are saved only when at least one is present.
			return this.ChartAreas.Count > 0;
		}

		/// <summary>
		/// Resets the attributes CompositeChart to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetChartAreas()
		{
			this.ChartAreas.Clear();
		}

		#endregion ChartAreas

		#region Legends

		/// <summary>
		/// Collection of legends this chart will utilize.
		/// </summary>
    [ System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
	    LocalizedDescription("SR_20053_8"),
			PersistenceMode(PersistenceMode.InnerProperty) ]

		public CompositeLegendCollection Legends
		{
			get
			{
				return this._Legends;
			}
		}				

		/// <summary>
		/// Indicates whether the Legends property should be persisted.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeLegends()
		{
			// Legends are saved only when at least one is present.
			return this.Legends.Count > 0;
		}

		/// <summary>
		/// Resets the attributes CompositeChart to their default values.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetLegends()
		{
			this.Legends.Clear();
		}

		#endregion Legends

		#endregion CollectionProperties

		#region ShouldSerialize

		/// <summary>
		/// Specifies whether any properties of the CompositeChart should be serialized.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override bool ShouldSerialize()
		{
			// The composite appearance is saved if any of its four collections holds at least one
			// item.
			return this.ShouldSerializeChartAreas() ||
				this.ShouldSerializeChartLayers() ||
				this.ShouldSerializeLegends() ||
				this.ShouldSerializeSeries();
		}

		/// <summary>
		/// Resets the CompositeChart appearance properties to default.
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public virtual void Reset()
		{
			// Reset empties all four collections; if one of them throws, the ones after it in this
			// order are left as they were.
			this.ResetChartAreas();
			this.ResetChartLayers();
			this.ResetLegends();
			this.ResetSeries();
		}

		#endregion ShouldSerialize

		#endregion Public Methods
	}
}
