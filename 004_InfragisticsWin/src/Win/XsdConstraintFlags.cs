using System;

namespace Infragistics.Win
{
	/// <summary>
	/// The value constraints that came from a data source's schema.
	/// </summary>
	[Flags]
	public enum XsdConstraintFlags
	{
		None = 0,
	}
}
