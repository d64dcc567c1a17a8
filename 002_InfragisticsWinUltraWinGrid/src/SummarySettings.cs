using System;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A summary of a band: its type, the column it sums, where it shows and how its text reads.</summary>
	public class SummarySettings : KeyedSubObjectBase
	{
		private readonly UltraGridBand band;
		private readonly SummaryType summaryType;
		private readonly UltraGridColumn sourceColumn;
		private SummaryPosition summaryPosition = SummaryPosition.UseSummaryPositionColumn;
		private SummaryDisplayAreas summaryDisplayArea = SummaryDisplayAreas.Bottom;
		private string displayFormat = "{0}";
		private int lines = 1;
		private string formula;
		private IUltraCalcFormula compiledFormula;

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
			set
			{
				this.summaryPosition = value;
				this.Changed();
			}
		}

		/// <summary>The column under which the summary shows when the position is UseSummaryPositionColumn: its source column.</summary>
		internal UltraGridColumn SummaryPositionColumnResolved
		{
			get { return this.sourceColumn; }
		}

		public SummaryDisplayAreas SummaryDisplayArea
		{
			get { return this.summaryDisplayArea; }
			set
			{
				this.summaryDisplayArea = value;
				this.Changed();
			}
		}

		/// <summary>How many lines of text the summary's value shows in.</summary>
		public int Lines
		{
			get { return this.lines; }
			set
			{
				if (value < 1)
					throw new ArgumentOutOfRangeException("value");

				this.lines = value;
				this.Changed();
			}
		}

		/// <summary>The height of the summary's value in a footer: its lines of the grid's font, with padding and borders.</summary>
		internal int LineHeight
		{
			get
			{
				UltraGridBase grid = this.band.Layout.Grid;
				System.Drawing.Font font = null == grid ? System.Windows.Forms.Control.DefaultFont : grid.Font;
				return this.lines * font.Height + 2 * (this.band.CellPaddingResolved + this.band.Layout.GetBorderThickness(this.band.BorderStyleSummaryValueResolved)) + 2;
			}
		}

		/// <summary>The formula a Formula summary computes through the grid's calc manager, such as [Total]*2 + median([Price]).</summary>
		public string Formula
		{
			get { return this.formula; }
			set
			{
				this.formula = value;
				this.CompileFormula();
				this.Changed();
			}
		}

		/// <summary>Compiles a Formula summary's formula into the grid's calc manager, in place of the one before.</summary>
		internal void CompileFormula()
		{
			UltraGridBase grid = this.band.Layout.Grid;
			IUltraCalcManager calcManager = null == grid ? null : grid.CalcManager;

			if (null != this.compiledFormula && null != calcManager)
				calcManager.RemoveFormula(this.compiledFormula);

			this.compiledFormula = null;

			if (null == calcManager || SummaryType.Formula != this.summaryType || GridUtils.IsEmpty(this.formula))
				return;

			IUltraCalcFormula compiled = calcManager.CompileFormula(grid.CalcReference.FindItem(this.Key), this.formula);

			if (!compiled.HasSyntaxError)
			{
				this.compiledFormula = compiled;
				calcManager.AddFormula(compiled);
			}
		}

		/// <summary>The rows area lays the footers out again.</summary>
		private void Changed()
		{
			this.band.Layout.BumpScrollableRowCountVersion();
		}

		/// <summary>The format of the summary's text; {0} is the value.</summary>
		public string DisplayFormat
		{
			get { return this.displayFormat; }
			set
			{
				this.displayFormat = value;
				this.Changed();
			}
		}
	}
}
