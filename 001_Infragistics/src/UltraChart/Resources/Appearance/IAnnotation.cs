namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// An item of a chart's annotation collection.
	/// </summary>
	public interface IAnnotation
	{
	}
}
