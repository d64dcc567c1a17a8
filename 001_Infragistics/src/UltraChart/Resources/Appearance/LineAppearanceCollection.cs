using System.Collections;
using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The per-row line styles of a line chart; a change to an item, or to the list, redraws the owner's component.
	/// </summary>
	[ListBindable(false)]
	public class LineAppearanceCollection : CollectionBase
	{
		private readonly ChartAppearance owner;

		internal LineAppearanceCollection(ChartAppearance owner)
		{
			this.owner = owner;
		}

		public LineAppearance this[int index]
		{
			get { return (LineAppearance)this.List[index]; }
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((LineAppearance)value).SetParentAppearance(this.owner);
			this.owner.UpdateAll(false, true);
		}

		protected override void OnRemoveComplete(int index, object value)
		{
			this.owner.UpdateAll(false, true);
		}

		protected override void OnClearComplete()
		{
			this.owner.UpdateAll(false, true);
		}
	}
}
