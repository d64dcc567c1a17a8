/*
 * Holds the settings for one set of axis gridlines, major or minor, and reports each change to the
 * owning chart appearance. The grid type chosen at construction picks the defaults: major lines
 * start visible with the major color and style, and minor lines start hidden with the minor ones.
 * Every setter stores its value and then calls UpdateParentProperty, while InitializeDefaults
 * writes the fields directly, so construction raises no updates. The Reset methods reapply the
 * same per-type defaults through the setters.
 */
namespace Infragistics.UltraChart.Resources.Appearance
{
	using System.Drawing;
	using System.ComponentModel;
	using System.Drawing.Design;
	using Infragistics.UltraChart.Shared.Styles;
	using System;

	public class GridlinesAppearance : AppearanceHelper, ICloneable
	{
		internal enum GridlinesType {Major,Minor};

		/// <summary>
		/// The internal constructor sets this before defaults are applied; the parameterless
		/// constructor applies no defaults, so it stays at the enum's first member, Major, with
		/// visible false and an empty color.
		/// </summary>
		GridlinesType gridType;

		private bool visible;

		/// <summary>
		/// This is the only field with an initializer, and InitializeDefaults leaves it alone, so
		/// both grid types start at 1, matching ResetThickness and the DefaultValue attribute.
		/// </summary>
		private int thickness = 1;

		private Color color;

		/// <summary>
		/// Opacity is stored apart from color: InitializeDefaults copies it from the default
		/// color's A channel, but setting Color later does not change it.
		/// </summary>
		private byte alpha;

		private LineDrawStyle lineStyle;

		public GridlinesAppearance()
			: base()
		{
		}

		internal GridlinesAppearance(ChartAppearance parent, string property, GridlinesType gridType)
			: base(parent, property)
		{
			// The type must be stored first because InitializeDefaults branches on it.
			SetGridType(gridType);

			InitializeDefaults();
		}

		[LocalizedDescription("SR_77")]
		[NotifyParentProperty(true)]
		public bool Visible
		{
			get
			{
				return visible;
			}
			set
			{
				this.visible = value;
				UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeVisible()
		{
			return true;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetVisible()
		{
			// Major lines reset to visible and minor lines to hidden, as in InitializeDefaults.
			if (this.gridType == GridlinesAppearance.GridlinesType.Major) this.Visible = true;
			else this.Visible = false;
		}

		[LocalizedDescription("SR_78")]
		[Editor("Infragistics.UltraChart.Resources.Editor.LineStyleEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[NotifyParentProperty(true)]
		public LineDrawStyle DrawStyle
		{
			get
			{
				return this.lineStyle;
			}
			set
			{
				this.lineStyle = value;
				UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeDrawStyle()
		{
			return true;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetDrawStyle()
		{
			if (this.gridType == GridlinesAppearance.GridlinesType.Major) this.DrawStyle = DefaultConstants.D_AxisMajorGridLineStyle.DrawStyle;
			else this.DrawStyle = DefaultConstants.D_AxisMinorGridLineStyle.DrawStyle;
		}

		[LocalizedDescription("SR_79")]
		[NotifyParentProperty(true)]
		public Color Color
		{
			get
			{
				return this.color;
			}
			set
			{
				this.color = value;
				UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeColor()
		{
			return true;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetColor()
		{
			if (this.gridType == GridlinesAppearance.GridlinesType.Major)
				this.Color = DefaultConstants.D_AxisMajorGridLineColor;
			else
				this.Color = DefaultConstants.D_AxisMinorGridLineColor;
		}

		[LocalizedDescription("SR_80")]
		[Editor("Infragistics.UltraChart.Resources.Editor.LineThicknessEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[NotifyParentProperty(true)]
		[DefaultValue(1)]
		public int Thickness
		{
			get
			{
				return this.thickness;
			}
			set
			{
				// The value is checked against 0 to 100 before the field is stored or the parent
				// is updated.
				ValidatePropertyInt("Thickness", value, 0, 100);
				this.thickness = value;
				UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeThickness()
		{
			return true;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetThickness()
		{
			// This goes through the setter, so the range check and the parent update both run.
			Thickness = 1;
		}
	
		[LocalizedDescription("SR_81")]
		[Editor("Infragistics.UltraChart.Resources.Editor.OpacityEditor, Fensarix.Win.UltraChart.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb", typeof(UITypeEditor))]
		[NotifyParentProperty(true)]
		public Byte AlphaLevel
		{
			get
			{
				return this.alpha;
			}
			set
			{
				this.alpha = value;
				UpdateParentProperty();
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		protected bool ShouldSerializeAlphaLevel()
		{
			return true;
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public void ResetAlphaLevel()
		{
			// Alpha resets to the A channel of the per-type default color, not of the current
			// Color.
			if (this.gridType == GridlinesAppearance.GridlinesType.Major)
				this.AlphaLevel = DefaultConstants.D_AxisMajorGridLineColor.A;
			else
				this.AlphaLevel = DefaultConstants.D_AxisMinorGridLineColor.A;
		}

		/// <summary>
		///  Returns a boolean indicating whether any settings have been made that would require them to be serialized
		/// </summary>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool ShouldSerialize()
		{
			// Each of the five checks returns true, so this result is always true and every
			// gridline property is written out whatever its value.
			return ShouldSerializeAlphaLevel()
				|| ShouldSerializeColor()
				|| ShouldSerializeDrawStyle()
				|| ShouldSerializeThickness()
				|| ShouldSerializeVisible();
		}

		public override string ToString()
		{
			// This yields "(Gridlines Visible)" or "(Gridlines Not Visible)".
			return "(Gridlines " + (this.visible ? "" : "Not ") + "Visible)";
		}

		#region Clone methods

		object ICloneable.Clone()
		{
			return Clone();
		}

		public GridlinesAppearance Clone()
		{
			// The constructor applies the type defaults, and then each copied value goes through
			// its setter, so the copy notifies the same parent once for each of the five
			// properties.
			GridlinesAppearance ga = new GridlinesAppearance(parentAppearance, appearanceProperty, gridType);

			ga.AlphaLevel = AlphaLevel;
			ga.Color = Color;
			ga.DrawStyle = DrawStyle;
			ga.Thickness = Thickness;
			ga.Visible = Visible;

			return ga;
		}

		#endregion

		void InitializeDefaults()
		{
			if (gridType == GridlinesType.Major)
			{
				visible = true;
				color = DefaultConstants.D_AxisMajorGridLineColor;
				lineStyle = DefaultConstants.D_AxisMajorGridLineStyle.DrawStyle;
			}
			else
			{
				visible = false;
				color = DefaultConstants.D_AxisMinorGridLineColor;
				lineStyle = DefaultConstants.D_AxisMinorGridLineStyle.DrawStyle;
			}

			// This runs after both branches, so alpha matches whichever default color was picked.
			this.alpha = this.color.A;
		}

		internal void SetGridType(GridlinesType gridType)
		{
			this.gridType = gridType;
		}
	}
}
