/*
 * Holds the scatter chart's settings in fields that start at their defaults. Each setter stores
 * the value and calls UpdateAll(false, true) so the owner redraws. ColumnX and ColumnY pick the
 * data columns for the two coordinates and default to 0 and 1. The Reset methods assign through
 * the setters, so they redraw as well, and ShouldSerialize reports whether any setting has left
 * its default.
 */
using System.ComponentModel;
using System.Drawing;
using Infragistics.UltraChart.Shared.Styles;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Settings of the scatter chart: which columns give X and Y, how points are marked, joined and grouped.
	/// </summary>
	public class ScatterChartAppearance : ChartTypeAppearance
	{
		private const char DEFAULT_CHARACTER = '*';
		private char character = DEFAULT_CHARACTER;
		private Font characterFont = DefaultConstants.D_TextFont;
		private int columnX;
		private int columnY = 1;
		private bool connectWithLines;
		private int groupByColumn;
		private bool useGroupByColumn;
		private SymbolIcon icon = SymbolIcon.Circle;
		private SymbolIconSize iconSize = SymbolIconSize.Auto;

		/// <summary>
		/// No component is passed to the base here, unlike the other constructor.
		/// </summary>
		public ScatterChartAppearance()
		{
		}

		public ScatterChartAppearance(IChartComponent component) : base(component)
		{
		}

		/// <summary>The character that marks each point while Icon is None.</summary>
		[DefaultValue(DEFAULT_CHARACTER), NotifyParentProperty(true)]
		public char Character
		{
			get { return this.character; }
			set
			{
				this.character = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>
		/// Has no DefaultValue attribute because attribute arguments must be constants and a Font
		/// cannot be one; ShouldSerializeCharacterFont decides instead.
		/// </summary>
		[NotifyParentProperty(true)]
		public Font CharacterFont
		{
			get { return this.characterFont; }
			set
			{
				this.characterFont = value;
				this.UpdateAll(false, true);
			}
		}

		[DefaultValue(0), NotifyParentProperty(true)]
		public int ColumnX
		{
			get { return this.columnX; }
			set
			{
				this.columnX = value;
				this.UpdateAll(false, true);
			}
		}

		[DefaultValue(1), NotifyParentProperty(true)]
		public int ColumnY
		{
			get { return this.columnY; }
			set
			{
				this.columnY = value;
				this.UpdateAll(false, true);
			}
		}

		[DefaultValue(false), NotifyParentProperty(true)]
		public bool ConnectWithLines
		{
			get { return this.connectWithLines; }
			set
			{
				this.connectWithLines = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>The column whose values split the points into groups, when UseGroupByColumn is set.</summary>
		[DefaultValue(0), NotifyParentProperty(true)]
		public int GroupByColumn
		{
			get { return this.groupByColumn; }
			set
			{
				this.groupByColumn = value;
				this.UpdateAll(false, true);
			}
		}

		[DefaultValue(false), NotifyParentProperty(true)]
		public bool UseGroupByColumn
		{
			get { return this.useGroupByColumn; }
			set
			{
				this.useGroupByColumn = value;
				this.UpdateAll(false, true);
			}
		}

		[DefaultValue(SymbolIcon.Circle), NotifyParentProperty(true)]
		public SymbolIcon Icon
		{
			get { return this.icon; }
			set
			{
				this.icon = value;
				this.UpdateAll(false, true);
			}
		}

		[DefaultValue(SymbolIconSize.Auto), NotifyParentProperty(true)]
		public SymbolIconSize IconSize
		{
			get { return this.iconSize; }
			set
			{
				this.iconSize = value;
				this.UpdateAll(false, true);
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeCharacterFont()
		{
			// The designer finds this method through its ShouldSerialize plus property-name
			// pattern. It compares with Equals, so an equal Font built elsewhere still counts as
			// the default.
			return !this.characterFont.Equals(DefaultConstants.D_TextFont);
		}

		public void ResetCharacter()
		{
			this.Character = DEFAULT_CHARACTER;
		}

		public void ResetCharacterFont()
		{
			this.CharacterFont = DefaultConstants.D_TextFont;
		}

		public void ResetColumnX()
		{
			this.ColumnX = 0;
		}

		public void ResetColumnY()
		{
			// ColumnY defaults to 1, not 0, so X and Y read different columns out of the box.
			this.ColumnY = 1;
		}

		public void ResetConnectWithLines()
		{
			this.ConnectWithLines = false;
		}

		public void ResetGroupByColumn()
		{
			this.GroupByColumn = 0;
		}

		public void ResetUseGroupByColumn()
		{
			this.UseGroupByColumn = false;
		}

		public void ResetIcon()
		{
			this.Icon = SymbolIcon.Circle;
		}

		public void ResetIconSize()
		{
			this.IconSize = SymbolIconSize.Auto;
		}

		public override bool ShouldSerialize()
		{
			// Reuses ShouldSerializeCharacterFont so the font rule lives in one place; for
			// example, Character '+' alone or ColumnY 0 alone makes this true, while a fresh
			// instance gives false.
			return this.character != DEFAULT_CHARACTER || this.ShouldSerializeCharacterFont() || this.columnX != 0 || this.columnY != 1 || this.connectWithLines
				|| this.groupByColumn != 0 || this.useGroupByColumn || this.icon != SymbolIcon.Circle || this.iconSize != SymbolIconSize.Auto;
		}
	}
}
