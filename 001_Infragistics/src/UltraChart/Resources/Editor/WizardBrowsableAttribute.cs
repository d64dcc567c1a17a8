using System;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// Design-time marker: whether the property shows in the chart wizard.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class WizardBrowsableAttribute : Attribute
	{
		public WizardBrowsableAttribute(bool browsable)
		{
		}
	}
}
