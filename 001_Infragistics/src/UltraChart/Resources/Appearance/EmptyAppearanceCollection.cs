using System.Collections;
using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// The styles a line chart cycles through, row by row, for its empty points; a change redraws the component.
	/// </summary>
	[ListBindable(false)]
	public class EmptyAppearanceCollection : CollectionBase
	{
		private readonly ChartAppearance owner;

		internal EmptyAppearanceCollection(ChartAppearance owner)
		{
			this.owner = owner;
		}

		public EmptyAppearance this[int index]
		{
			get { return (EmptyAppearance)this.List[index]; }
		}

		protected override void OnInsertComplete(int index, object value)
		{
			((EmptyAppearance)value).SetParentAppearance(this.owner);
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
