using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A summary of a band: its type, the column it sums, where it shows and how its text reads.</summary>
	public class SummarySettings : KeyedSubObjectBase
	{
		private readonly UltraGridBand band;
		private readonly SummaryType summaryType;
		private readonly UltraGridColumn sourceColumn;
		private SummaryPosition summaryPosition = SummaryPosition.UseSummaryPositionColumn;
		private UltraGridColumn summaryPositionColumn;
		private SummaryDisplayAreas summaryDisplayArea = SummaryDisplayAreas.Bottom;
		private string displayFormat = "{0}";

		internal SummarySettings(UltraGridBand band, string key, SummaryType summaryType, UltraGridColumn sourceColumn)
		{
			this.band = band;
			this.Key = key;
			this.summaryType = summaryType;
			this.sourceColumn = sourceColumn;
		}

		public UltraGridBand Band
		{
			get { return this.band; }
		}

		public UltraGridLayout Layout
		{
			get { return this.band.Layout; }
		}

		public SummaryType SummaryType
		{
			get { return this.summaryType; }
		}

		public UltraGridColumn SourceColumn
		{
			get { return this.sourceColumn; }
		}

		public SummaryPosition SummaryPosition
		{
			get { return this.summaryPosition; }
			set { this.summaryPosition = value; }
		}

		/// <summary>The column under which the summary shows when the position is UseSummaryPositionColumn.</summary>
		public UltraGridColumn SummaryPositionColumn
		{
			get { return this.summaryPositionColumn; }
			set { this.summaryPositionColumn = value; }
		}

		/// <summary>The position column, else the source column.</summary>
		internal UltraGridColumn SummaryPositionColumnResolved
		{
			get { return this.summaryPositionColumn ?? this.sourceColumn; }
		}

		public SummaryDisplayAreas SummaryDisplayArea
		{
			get { return this.summaryDisplayArea; }
			set { this.summaryDisplayArea = value; }
		}

		/// <summary>The format of the summary's text; {0} is the value.</summary>
		public string DisplayFormat
		{
			get { return this.displayFormat; }
			set { this.displayFormat = value; }
		}
	}
}
