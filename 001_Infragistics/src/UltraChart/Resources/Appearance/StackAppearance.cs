using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// How stacked charts pile their rows.
	/// </summary>
	public class StackAppearance : ChartAppearance
	{
		private StackStyle stackStyle = StackStyle.Normal;

		public StackAppearance(IChartComponent component) : base(component)
		{
		}

		/// <summary>Normal piles the values; Complete scales each column's pile to 100 percent.</summary>
		[DefaultValue(StackStyle.Normal), NotifyParentProperty(true)]
		public StackStyle StackStyle
		{
			get { return this.stackStyle; }
			set
			{
				this.stackStyle = value;
				this.UpdateAll(false, true);
			}
		}
	}

	public enum StackStyle
	{
		Normal,
		Complete
	}
}
