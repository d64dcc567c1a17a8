using System;
using System.ComponentModel;
using Infragistics.UltraChart.Data.Series;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Base of the series points: a label, an empty flag, whether data binding added it, and its paint element.
	/// </summary>
	public abstract class DataPointBase : IDataPoint, ICloneable
	{
		private string label;
		private bool empty;
		private bool dataBound;
		private PaintElement pe = new PaintElement();
		/// <summary>The collection that holds the point, through which a change of its value redraws the chart.</summary>
		internal DataPointCollection owner;

		protected DataPointBase() : this("", false)
		{
		}

		protected DataPointBase(string label, bool empty)
		{
			this.label = label;
			this.empty = empty;
		}

		public string Label
		{
			get { return this.label; }
			set { this.label = value; }
		}

		/// <summary>An empty point is treated as a missing value.</summary>
		public bool Empty
		{
			get { return this.empty; }
			set { this.empty = value; }
		}

		/// <summary>True when the point was read from a data source; binding again replaces it.</summary>
		public bool DataBound
		{
			get { return this.dataBound; }
			set { this.dataBound = value; }
		}

		public PaintElement PE
		{
			get { return this.pe; }
			set { this.pe = value; }
		}

		/// <summary>Announces a change of the point through the collection that holds it.</summary>
		protected void OnChanged()
		{
			if (this.owner != null)
				this.owner.OnListChanged(ListChangedType.ItemChanged, this.owner.IndexOf(this));
		}

		/// <summary>A copy of the point.</summary>
		protected virtual DataPointBase OnClone()
		{
			DataPointBase clone = (DataPointBase)this.MemberwiseClone();
			clone.owner = null;
			if (this.pe != null)
				clone.pe = this.pe.Clone();
			return clone;
		}

		object ICloneable.Clone()
		{
			return this.OnClone();
		}
	}
}
