using System.Collections;
using System.ComponentModel;
using System.Data;
using Infragistics.UltraChart.Data;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Where a chart, or one half of a hybrid chart, takes its data from; DataBind turns it into chart data.
	/// </summary>
	public class DataAppearance : ChartAppearance
	{
		private object dataSource;
		private string dataMember = "";
		private bool dirty;
		private bool dataBindCalled;
		private IChartData chartData;
		private bool useMinMax;
		private double minValue = double.MinValue;
		private double maxValue = double.MaxValue;

		public DataAppearance(IChartComponent chartComponent) : base(chartComponent)
		{
		}

		/// <summary>
		/// A DataTable, DataView, DataSet (DataMember naming the table), a list of numbers or objects, or chart data.
		/// </summary>
		[DefaultValue(null)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public object DataSource
		{
			get { return this.dataSource; }
			set
			{
				this.dataSource = value;
				this.SetDirty(true);
			}
		}

		/// <summary>The table of a DataSet source; empty takes its first table.</summary>
		[DefaultValue("")]
		public string DataMember
		{
			get { return this.dataMember; }
			set
			{
				this.dataMember = value;
				this.SetDirty(true);
			}
		}

		/// <summary>With UseMinMax on, values outside MinValue..MaxValue are not plotted.</summary>
		[DefaultValue(false)]
		public bool UseMinMax
		{
			get { return this.useMinMax; }
			set
			{
				this.useMinMax = value;
				this.UpdateAll(false, true);
			}
		}

		[DefaultValue(double.MinValue)]
		public double MinValue
		{
			get { return this.minValue; }
			set
			{
				this.minValue = value;
				this.UpdateAll(false, true);
			}
		}

		[DefaultValue(double.MaxValue)]
		public double MaxValue
		{
			get { return this.maxValue; }
			set
			{
				this.maxValue = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>The data read by the last DataBind; null before it or without a source.</summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IChartData ChartData
		{
			get { return this.chartData; }
		}

		public bool IsDirty()
		{
			return this.dirty;
		}

		public void SetDirty(bool dirty)
		{
			this.dirty = dirty;
		}

		public bool ShouldSerialize()
		{
			return this.useMinMax || this.minValue != double.MinValue || this.maxValue != double.MaxValue;
		}

		public bool GetDataBindCalled()
		{
			return this.dataBindCalled;
		}

		/// <summary>
		/// Reads the data source into chart data through the adapter that fits it, and redraws.
		/// </summary>
		public void DataBind()
		{
			this.chartData = GetChartData(this.dataSource, this.dataMember);
			this.dataBindCalled = true;
			this.dirty = false;
			if (this.component != null)
				this.component.Invalidate(CacheLevel.LayerLevelCache);
		}

		private static IChartData GetChartData(object source, string member)
		{
			if (source is IChartData)
				return (IChartData)source;

			DataSet dataSet = source as DataSet;
			if (dataSet != null)
			{
				if (!string.IsNullOrEmpty(member))
					source = dataSet.Tables[member];
				else
					source = dataSet.Tables.Count > 0 ? dataSet.Tables[0] : null;
			}
			if (source is DataView)
				source = ((DataView)source).ToTable();
			if (source is DataTable)
				return new DataTableToChartAdapter((DataTable)source);
			if (source is IListSource)
				source = ((IListSource)source).GetList();

			IList list = source as IList;
			if (list == null)
				return null;

			foreach (object item in list)
			{
				if (item != null)
				{
					if (Util.NumericTypes.ContainsKey(item.GetType()))
						return new IListToChartAdapter(list);
					break;
				}
			}
			return new IListToChartAdapter2(list);
		}
	}
}
