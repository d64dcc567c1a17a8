namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Where an annotation is anchored; the kinds of anchor come with the annotation layer.
	/// </summary>
	public class Location : ChartAppearance
	{
		public Location Clone()
		{
			Location clone = new Location();
			clone.component = this.component;
			return clone;
		}

		public bool ShouldSerialize()
		{
			return false;
		}
	}
}
