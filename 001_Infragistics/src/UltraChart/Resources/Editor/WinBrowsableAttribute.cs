using System;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// Design-time marker: whether the property shows in a Windows Forms designer.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class WinBrowsableAttribute : Attribute
	{
		public WinBrowsableAttribute(bool browsable)
		{
		}
	}
}
