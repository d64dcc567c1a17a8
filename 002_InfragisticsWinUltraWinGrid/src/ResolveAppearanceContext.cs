using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>What an appearance is being resolved for: the kind of object and the properties still wanted.</summary>
	public class ResolveAppearanceContext
	{
		internal Type ObjectType;
		internal AppearancePropFlags UnresolvedProps;
		internal bool IsCellOnly;

		/// <summary>The row whose cell is resolved, or null.</summary>
		internal UltraGridRow Row;

		internal ResolveAppearanceContext( Type objectType, AppearancePropFlags requestedProps )
		{
			this.ObjectType = objectType;
			this.UnresolvedProps = requestedProps;
		}
	}
}
