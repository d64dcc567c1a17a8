using System;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Root of every appearance object: knows its component and the parent property it fills, and passes each change on as a redraw.
	/// </summary>
	public class AppearanceHelper
	{
		internal IChartComponent component;
		internal ChartAppearance parentAppearance;
		internal string appearanceProperty;
		private bool noUpdate;

		public AppearanceHelper()
		{
		}

		public AppearanceHelper(ChartAppearance parent, string propertyName)
		{
			this.parentAppearance = parent;
			this.appearanceProperty = propertyName;
			if (parent != null)
				this.component = parent.component;
		}

		public virtual void SetComponent(IChartComponent component)
		{
			this.component = component;
		}

		/// <summary>While true, changes neither redraw the component nor reach the parent.</summary>
		public void SetNoUpdate(bool noUpdate)
		{
			this.noUpdate = noUpdate;
		}

		public bool GetNoUpdate()
		{
			return this.noUpdate;
		}

		public ChartAppearance GetParentAppearance()
		{
			return this.parentAppearance;
		}

		public void SetParentAppearance(ChartAppearance parent)
		{
			this.parentAppearance = parent;
		}

		public void SetParentProperty(string propertyName)
		{
			this.appearanceProperty = propertyName;
		}

		/// <summary>Tells the parent appearance its property has changed; without a parent the own component redraws.</summary>
		protected internal void UpdateParentProperty()
		{
			if (this.noUpdate)
				return;
			if (this.parentAppearance != null)
				this.parentAppearance.UpdateAll(true, true);
			else
				this.UpdateAll(false, true);
		}

		/// <summary>Redraws the component (invalidate) and tells the parent appearance (parentToo), unless updates are held.</summary>
		protected internal void UpdateAll(bool parentToo, bool invalidate)
		{
			if (this.noUpdate)
				return;
			if (invalidate && this.component != null)
				this.component.Invalidate(CacheLevel.LayerLevelCache);
			if (parentToo && this.parentAppearance != null)
				this.parentAppearance.UpdateAll(true, invalidate);
		}

		/// <summary>Throws when a value for the named property lies outside min..max.</summary>
		protected void ValidatePropertyInt(string name, int value, int min, int max)
		{
			if (value < min || value > max)
				throw new ArgumentOutOfRangeException(name, value, null);
		}

		protected void ValidatePropertyDouble(string name, double value, double min, double max)
		{
			if (!(value >= min && value <= max))
				throw new ArgumentOutOfRangeException(name, value, null);
		}
	}
}
