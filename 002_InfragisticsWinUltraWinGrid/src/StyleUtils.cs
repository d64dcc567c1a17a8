namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Application style helpers of the grid.</summary>
	internal static class StyleUtils
	{
		/// <summary>Drops the style values the layout has resolved (none are cached until application styles come in) and lays the grid out again with the new ones.</summary>
		internal static void DirtyCachedPropertyVals( UltraGridLayout layout )
		{
			layout.DirtyGridElement( true );
		}

		/// <summary>The parts of the grid that application styles give a look to.</summary>
		internal enum Role
		{
			EmptyRowsArea,
			RowSelector,
			SummaryFooter,
			SummaryValue
		}

		/// <summary>The style role of a part of the layout's grid.</summary>
		internal static AppStyling.UIRole GetRole( UltraGridLayout layout, Role role )
		{
			return new AppStyling.UIRole( role.ToString( ) );
		}

		/// <summary>The style role of a part of a band's rows.</summary>
		internal static AppStyling.UIRole GetRole( UltraGridBand band, Role role )
		{
			return GetRole( band.Layout, role );
		}
	}
}
