using System.Collections;
using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The data labels of a chart type; a change to an item, or to the list, redraws the owning appearance's component.
	/// </summary>
	[ListBindable(false)]
	public class ChartTextCollection : CollectionBase
	{
		/// <summary>The appearance that holds this list.</summary>
		internal ChartAppearance cApp;

		public ChartTextAppearance this[int index]
		{
			get { return (ChartTextAppearance)this.List[index]; }
		}

		public int Add(ChartTextAppearance chartText)
		{
			return this.List.Add(chartText);
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((ChartTextAppearance)value).SetParentAppearance(this.cApp);
			this.Update();
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			this.Update();
		}

		protected override void OnClearComplete()
		{
			this.Update();
		}

		private void Update()
		{
			if (this.cApp != null)
				this.cApp.UpdateAll(false, true);
		}
	}
}
