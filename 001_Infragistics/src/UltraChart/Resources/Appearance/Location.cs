/*
 * Holds where an annotation is anchored; each setter stores its value, then calls
 * UpdateParentProperty so the parent appearance hears of the change. Clone gives a shallow copy
 * with no parent, and ShouldSerialize reports whether any setting differs from its default.
 */
using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Appearance
{
	/// <summary>
	/// Where an annotation is anchored: a pixel point, a percentage of the chart, or the data point at a row and column.
	/// </summary>
	public class Location : ChartAppearance
	{
		/// <summary>
		/// Point by default, so LocationX and LocationY are read as pixels unless this is changed.
		/// </summary>
		private LocationType placementType = LocationType.Point;
		private int row;
		private int column;
		private double locationX;
		private double locationY;

		[DefaultValue(LocationType.Point), NotifyParentProperty(true)]
		public LocationType PlacementType
		{
			get { return this.placementType; }
			set
			{
				this.placementType = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(0), NotifyParentProperty(true)]
		public int Row
		{
			get { return this.row; }
			set
			{
				this.row = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(0), NotifyParentProperty(true)]
		public int Column
		{
			get { return this.column; }
			set
			{
				this.column = value;
				this.UpdateParentProperty();
			}
		}

		/// <summary>Pixels from the left, or percent of the width.</summary>
		[DefaultValue(0.0), NotifyParentProperty(true)]
		public double LocationX
		{
			get { return this.locationX; }
			set
			{
				this.locationX = value;
				this.UpdateParentProperty();
			}
		}

		[DefaultValue(0.0), NotifyParentProperty(true)]
		public double LocationY
		{
			get { return this.locationY; }
			set
			{
				this.locationY = value;
				this.UpdateParentProperty();
			}
		}

		public Location Clone()
		{
			Location clone = (Location)this.MemberwiseClone();
			// MemberwiseClone copies the original's parent appearance, so the copy starts with
			// none.
			clone.parentAppearance = null;
			return clone;
		}

		public bool ShouldSerialize()
		{
			// The defaults are Point, row and column 0, and 0.0 for both coordinates; any one
			// differing makes this true.
			return this.placementType != LocationType.Point || this.row != 0 || this.column != 0 || this.locationX != 0 || this.locationY != 0;
		}
	}

	public enum LocationType
	{
		Point,
		Percentage,
		RowColumn
	}
}
