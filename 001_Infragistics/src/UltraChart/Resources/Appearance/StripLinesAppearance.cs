using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Shaded bands across every other interval between an axis's tick marks.
	/// </summary>
	public class StripLinesAppearance : ChartAppearance
	{
		private bool visible;

		[DefaultValue(false), NotifyParentProperty(true)]
		public bool Visible
		{
			get { return this.visible; }
			set
			{
				this.visible = value;
				this.UpdateParentProperty();
			}
		}
	}
}
