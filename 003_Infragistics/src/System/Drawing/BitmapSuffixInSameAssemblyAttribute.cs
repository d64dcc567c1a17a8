using System;

namespace System.Drawing
{
	/// <summary>
	/// Marks the assembly as holding its own suffixed toolbox bitmaps.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly)]
	internal class BitmapSuffixInSameAssemblyAttribute : Attribute
	{
		/// <summary>
		/// Parameterless and empty, so applying the attribute at assembly level needs no arguments.
		/// </summary>
		public BitmapSuffixInSameAssemblyAttribute()
		{
		}
	}
}
