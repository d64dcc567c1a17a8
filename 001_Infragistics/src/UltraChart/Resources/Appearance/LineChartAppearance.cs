/*
 * Holds the line chart's drawing options in fields that start at their defaults. Every setter
 * stores the new value and then calls UpdateAll(false, true), so the owning component redraws. The
 * three collections are created once, linked back to this appearance and exposed read-only, so the
 * designer serializes their contents rather than replacing them. The Reset methods go through the
 * setters, and ShouldSerialize reports whether anything differs from those defaults.
 */
using System.ComponentModel;
using Infragistics.UltraChart.Shared.Styles;
using Infragistics.Win.UltraWinChart;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Settings of the line chart: line thickness, dash and anchors, null handling, data labels, per-row line styles and empty-point styles.
	/// </summary>
	public class LineChartAppearance : ChartTypeAppearance
	{
		/// <summary>
		/// Shared by the field initializer, the DefaultValue attribute on Thickness, ResetThickness
		/// and ShouldSerialize, so changing it moves all four together.
		/// </summary>
		private const int DEFAULT_THICKNESS = 2;
		private LineDrawStyle drawStyle = LineDrawStyle.Solid;
		private LineCapStyle startStyle = LineCapStyle.NoAnchor;
		private LineCapStyle endStyle = LineCapStyle.NoAnchor;
		private bool midPointAnchors;
		private NullHandling nullHandling = NullHandling.Zero;
		private int thickness = DEFAULT_THICKNESS;
		private bool treatDateTimeAsString = true;
		private bool highLightLines;
		private readonly ChartTextCollection chartText = new ChartTextCollection();
		/// <summary>
		/// Assigned in the constructor because it needs this instance as its owner; its insert,
		/// remove and clear hooks call this appearance's UpdateAll, and each inserted item gets
		/// this appearance as its parent.
		/// </summary>
		private readonly LineAppearanceCollection lineAppearances;
		private readonly EmptyAppearanceCollection emptyStyles;

		public LineChartAppearance(IChartComponent component) : base(component)
		{
			// chartText is built by its field initializer before this body runs, so only its
			// back-reference is set here, while the other two collections receive this instance
			// through their constructors.
			this.chartText.cApp = this;
			this.lineAppearances = new LineAppearanceCollection(this);
			this.emptyStyles = new EmptyAppearanceCollection(this);
		}

		[DefaultValue(LineDrawStyle.Solid), NotifyParentProperty(true)]
		public LineDrawStyle DrawStyle
		{
			get { return this.drawStyle; }
			set
			{
				this.drawStyle = value;
				this.UpdateAll(false, true);
			}
		}

		[DefaultValue(LineCapStyle.NoAnchor), NotifyParentProperty(true)]
		public LineCapStyle StartStyle
		{
			get { return this.startStyle; }
			set
			{
				this.startStyle = value;
				this.UpdateAll(false, true);
			}
		}

		[DefaultValue(LineCapStyle.NoAnchor), NotifyParentProperty(true)]
		public LineCapStyle EndStyle
		{
			get { return this.endStyle; }
			set
			{
				this.endStyle = value;
				this.UpdateAll(false, true);
			}
		}

		[DefaultValue(false), NotifyParentProperty(true)]
		public bool MidPointAnchors
		{
			get { return this.midPointAnchors; }
			set
			{
				this.midPointAnchors = value;
				this.UpdateAll(false, true);
			}
		}

		[DefaultValue(NullHandling.Zero), NotifyParentProperty(true)]
		public NullHandling NullHandling
		{
			get { return this.nullHandling; }
			set
			{
				this.nullHandling = value;
				this.UpdateAll(false, true);
			}
		}

		[DefaultValue(DEFAULT_THICKNESS), NotifyParentProperty(true)]
		public int Thickness
		{
			get { return this.thickness; }
			set
			{
				// The value is checked against the range 0 to 100 before the field is written, so
				// the store only happens once ValidatePropertyInt has returned.
				this.ValidatePropertyInt("Thickness", value, 0, 100);
				this.thickness = value;
				this.UpdateAll(false, true);
			}
		}

		/// <summary>True plots date columns as ordinary values; false keeps only date columns, for a time axis.</summary>
		[DefaultValue(true), NotifyParentProperty(true)]
		public bool TreatDateTimeAsString
		{
			get { return this.treatDateTimeAsString; }
			set
			{
				this.treatDateTimeAsString = value;
				this.UpdateAll(false, true);
			}
		}

		[DefaultValue(false), NotifyParentProperty(true)]
		public bool HighLightLines
		{
			get { return this.highLightLines; }
			set
			{
				this.highLightLines = value;
				this.UpdateAll(false, true);
			}
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public ChartTextCollection ChartText
		{
			get { return this.chartText; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public LineAppearanceCollection LineAppearances
		{
			get { return this.lineAppearances; }
		}

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty)]
		public EmptyAppearanceCollection EmptyStyles
		{
			get { return this.emptyStyles; }
		}

		/// <summary>
		/// Each Reset assigns through the property rather than the field, so resetting also
		/// redraws, and for Thickness it also validates.
		/// </summary>
		public void ResetDrawStyle()
		{
			this.DrawStyle = LineDrawStyle.Solid;
		}

		public void ResetStartStyle()
		{
			this.StartStyle = LineCapStyle.NoAnchor;
		}

		public void ResetEndStyle()
		{
			this.EndStyle = LineCapStyle.NoAnchor;
		}

		public void ResetMidPointAnchors()
		{
			this.MidPointAnchors = false;
		}

		public void ResetNullHandling()
		{
			this.NullHandling = NullHandling.Zero;
		}

		public void ResetThickness()
		{
			this.Thickness = DEFAULT_THICKNESS;
		}

		/// <summary>
		/// True as soon as one setting differs from its default or one collection holds an item;
		/// for example, Thickness 3 or a single entry in LineAppearances makes it true, while a
		/// fresh instance gives false. TreatDateTimeAsString is the only flag here whose default is
		/// true, so it is tested negated.
		/// </summary>
		public override bool ShouldSerialize()
		{
			return this.drawStyle != LineDrawStyle.Solid || this.startStyle != LineCapStyle.NoAnchor || this.endStyle != LineCapStyle.NoAnchor
				|| this.midPointAnchors || this.nullHandling != NullHandling.Zero || this.thickness != DEFAULT_THICKNESS || !this.treatDateTimeAsString
				|| this.highLightLines || this.chartText.Count > 0 || this.lineAppearances.Count > 0 || this.emptyStyles.Count > 0;
		}
	}
}
