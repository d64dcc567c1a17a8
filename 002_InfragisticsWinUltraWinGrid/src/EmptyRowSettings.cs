using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Whether and how the space below the last row is filled with empty rows.</summary>
	public class EmptyRowSettings : SubObjectBase
	{
		private readonly UltraGridLayout layout;
		private bool showEmptyRows;
		private EmptyRowStyle style;
		private UltraGridEmptyRow firstEmptyRow;
		private UltraGridEmptyRow emptyRow;
		private UltraGridEmptyRow alternateEmptyRow;
		private AppearanceHolder emptyAreaAppearanceHolder;

		internal EmptyRowSettings(UltraGridLayout layout)
		{
			this.layout = layout;
		}

		/// <summary>Fills the space below the last row with empty rows.</summary>
		public bool ShowEmptyRows
		{
			get { return this.showEmptyRows; }
			set
			{
				if (this.showEmptyRows != value)
				{
					this.showEmptyRows = value;
					this.NotifyPropChange(PropertyIds.EmptyRows);
				}
			}
		}

		public EmptyRowStyle Style
		{
			get { return this.style; }
			set
			{
				if (this.style != value)
				{
					this.style = value;
					this.NotifyPropChange(PropertyIds.EmptyRowSettings);
				}
			}
		}

		/// <summary>False where the grid has no bands to draw the rows of.</summary>
		internal bool ShowEmptyRowsResolved
		{
			get { return this.showEmptyRows && null != this.layout.Rows; }
		}

		internal UltraGridEmptyRow FirstEmptyRow
		{
			get { return this.GetRow(ref this.firstEmptyRow); }
		}

		internal UltraGridEmptyRow EmptyRow
		{
			get { return this.GetRow(ref this.emptyRow); }
		}

		internal UltraGridEmptyRow AlternateEmptyRow
		{
			get
			{
				UltraGridEmptyRow row = this.GetRow(ref this.alternateEmptyRow);
				row.IsAlternateEmptyRow = true;
				return row;
			}
		}

		/// <summary>The empty rows stand in band 0's rows; made again when band 0's rows were rebound.</summary>
		private UltraGridEmptyRow GetRow(ref UltraGridEmptyRow row)
		{
			if (null == row || row.ParentCollection != this.layout.Rows)
				row = new UltraGridEmptyRow(this.layout.Rows);

			return row;
		}

		/// <summary>The look of the area below the last row that the empty rows fill.</summary>
		public Appearance EmptyAreaAppearance
		{
			get { return this.EmptyAreaAppearanceHolder.Appearance; }
			set
			{
				this.EmptyAreaAppearanceHolder.Appearance = value;
				this.NotifyPropChange(PropertyIds.EmptyRowSettings);
			}
		}

		private AppearanceHolder EmptyAreaAppearanceHolder
		{
			get { return this.emptyAreaAppearanceHolder ?? (this.emptyAreaAppearanceHolder = new AppearanceHolder((sender, e) => this.NotifyPropChange(PropertyIds.EmptyRowSettings, e.ChangeInfo))); }
		}

		internal void ResolveEmptyAreaAppearance(ref AppearanceData appData, ref AppearancePropFlags flags)
		{
			if (null != this.emptyAreaAppearanceHolder && this.emptyAreaAppearanceHolder.HasAppearance)
				this.emptyAreaAppearanceHolder.RootAppearance.MergeData(ref appData, ref flags);
		}
	}
}
