/*
 * Keeps every element bound to the collection's component: elements that are added or swapped in
 * receive that component, and replacing the component rebinds all current elements. Each change,
 * including removal and clearing, asks the component to invalidate its layer cache when a
 * component is set.
 */
using System;
using System.Collections;
using System.ComponentModel;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// A list of paint elements bound to one component; adding, replacing or removing one redraws it.
	/// </summary>
	[ListBindable(false)]
	public class PaintElementCollection : CollectionBase, IChartCollection
	{
		private IChartComponent component;

		public PaintElementCollection(IChartComponent component)
		{
			this.component = component;
		}

		public IChartComponent ChartComponent
		{
			get { return this.component; }
			set
			{
				this.component = value;
				// Rebinds the existing elements only; no invalidation is requested here.
				foreach (PaintElement pe in this.List)
					pe.SetComponent(value);
			}
		}

		public int Add(PaintElement pe)
		{
			return this.List.Add(pe);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((PaintElement)value).SetComponent(this.component);
			this.Invalidate();
		}

		protected override void OnSetComplete(int index, object oldValue, object newValue)
		{
			((PaintElement)newValue).SetComponent(this.component);
			this.Invalidate();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			this.Invalidate();
		}

		protected override void OnClearComplete()
		{
			this.Invalidate();
		}

		private void Invalidate()
		{
			// With no component, changes are stored but nothing is redrawn.
			if (this.component != null)
				this.component.Invalidate(CacheLevel.LayerLevelCache);
		}

		object ICloneable.Clone()
		{
			return this.Clone();
		}

		/// <summary>A copy holding a clone of each element.</summary>
		public PaintElementCollection Clone()
		{
			// The copy shares the same component, and each cloned element passes through Add, so
			// it is bound and triggers one invalidation per element.
			PaintElementCollection coll = new PaintElementCollection(this.component);
			foreach (PaintElement pe in this.List)
				coll.Add(pe.Clone());
			return coll;
		}
	}
}
