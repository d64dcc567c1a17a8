using System;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// Design-time marker: the fill kinds for which the property of a paint element applies.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class BrowsableForPaintElementTypeAttribute : Attribute
	{
		public BrowsableForPaintElementTypeAttribute(PaintElementType types)
		{
		}
	}
}
