namespace Infragistics.Win.Layout
{
	/// <summary>
	/// Where an item sits in a grid-bag layout: its first cell, how many cells it spans, and its share of extra room.
	/// </summary>
	public interface IGridBagConstraint
	{
		int OriginX { get; }

		int OriginY { get; }

		int SpanX { get; }

		int SpanY { get; }

		float WeightX { get; }

		float WeightY { get; }
	}
}
