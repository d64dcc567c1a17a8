namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Where a chart, or one half of a hybrid chart, takes its data from; marked dirty when it must be bound again.
	/// </summary>
	public class DataAppearance : ChartAppearance
	{
		private bool dirty;

		public DataAppearance(IChartComponent component) : base(component)
		{
		}

		public void SetDirty(bool dirty)
		{
			this.dirty = dirty;
		}

		public bool ShouldSerialize()
		{
			return false;
		}
	}
}
