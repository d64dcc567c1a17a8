using System;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Editor
{
	/// <summary>
	/// Design-time marker: the offset mode for which the property of an annotation applies.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public sealed class BrowsableForOffsetModeAttribute : Attribute
	{
		public BrowsableForOffsetModeAttribute(LocationOffsetMode mode)
		{
		}
	}
}
