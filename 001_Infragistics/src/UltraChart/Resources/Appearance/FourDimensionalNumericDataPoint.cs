/*
 * Stores one chart point with four independent double values, W through Z, plus the label and
 * empty flag kept by the base class; Clone makes a field-by-field copy that OnClone hands back to
 * base-class callers.
 */
using System.ComponentModel;

namespace Infragistics.UltraChart.Resources.Appearance
{
	public class FourDimensionalNumericDataPoint : DataPointBase
	{
		private double _ValueW;
		private double _ValueX;
		private double _ValueY;
		private double _ValueZ;

		public FourDimensionalNumericDataPoint() : this(0,0,0,0,"",false) { }

		public FourDimensionalNumericDataPoint (double valueW, double valueX, 
			double valueY, double valueZ, string label, bool empty) : base (label, empty)
		{
			this.ValueW = valueW;
			this.ValueX = valueX;
			this.ValueY = valueY;
			this.ValueZ = valueZ;
		}

		/// <summary>
		/// Each value's DefaultValue of 0 matches what the parameterless constructor assigns, so
		/// designer serialization skips values left at zero.
		/// </summary>
		[DefaultValue(0d)]
		[LocalizedDescription("SR_20062_22")]
		public double ValueW
		{
			get
			{
				return this._ValueW;
			}
			set
			{
				this._ValueW = value;
			}
		}

		[DefaultValue(0d)]
		[LocalizedDescription("SR_20053_57")]
		public double ValueX
		{
			get
			{
				return this._ValueX;
			}
			set
			{
				this._ValueX = value;
			}
		}
		
		[LocalizedDescription("SR_20053_58")]
		[DefaultValue(0d)]
		public double ValueY
		{
			get
			{
				return this._ValueY;
			}
			set
			{
				this._ValueY = value;
			}
		}

		[DefaultValue(0d)]
		[LocalizedDescription("SR_20053_59")]
		public double ValueZ
		{
			get
			{
				return this._ValueZ;
			}
			set
			{
				this._ValueZ = value;
			}
		}

		protected override Infragistics.UltraChart.Resources.Appearance.DataPointBase OnClone()
		{
			return this.Clone();
		}

		public FourDimensionalNumericDataPoint Clone()
		{
			// The copy starts from all zeros and an empty label, then the initializer overwrites
			// every value, both flags and the label; PE is cloned rather than shared, so it must
			// be non-null here.
			return new FourDimensionalNumericDataPoint() 
				{
					DataBound = this.DataBound,
			        ValueW = this.ValueW,
			        ValueX = this.ValueX,
			        ValueY = this.ValueY,
			        ValueZ = this.ValueZ,
			        Empty = this.Empty,
			        Label = this.Label,
			        PE = this.PE.Clone()
				};
		}

	}
}
