using System;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// Design-time marker: whether the property shows in a web designer.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class WebBrowsableAttribute : Attribute
	{
		public WebBrowsableAttribute(bool browsable)
		{
		}
	}
}
