using System;
using System.ComponentModel;

using Infragistics.Win.UltraWinGauge;

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Summary description for DigitalGauge.
	/// </summary>
	public abstract class DigitalGauge : Gauge
	{
		/// <summary>
		/// The default text fills the default five cells, matching the DefaultValue attributes on
		/// Text and Digits.
		/// </summary>
		private string _Text = "00000";
		private int _Digits = 5;
		private double _DigitSpacing = 6;
		private BrushElementCollection _FontBrushElements = new BrushElementCollection();
		

		/// <summary>
		/// Class constructor.
		/// </summary>
		protected DigitalGauge( IGaugeComponent gaugeComponent ) : base( gaugeComponent )
		{
		}

		#region Properties[Public]

		/// <summary>
		/// Gets or sets the string to display.
		/// </summary>
		[ LocalizedDescription( "SR_DigitalGauge_Text" ),
		DefaultValue( "00000" ) ]		
		public virtual string Text
		{
			get 
			{
				return this._Text;
			}
			set
			{
				// No length check is made against Digits; the value is stored as given and only
				// triggers a redraw.
				this._Text = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the number of cells used to display the string.
		/// </summary>
		[ LocalizedDescription( "SR_DigitalGauge_Digits" ),
		DefaultValue( 5 ) ]		
		public virtual int Digits
		{
			get 
			{
				return this._Digits;
			}
			set
			{
				this._Digits = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the ammount of space to use between individual digits in the gauge.
		/// </summary>
		[ LocalizedDescription( "SR_DigitalGauge_DigitSpacing" ),
		DefaultValue( 6.0 ) ]		
		public virtual double DigitSpacing
		{
			get 
			{
				return this._DigitSpacing;
			}
			set
			{
				this._DigitSpacing = value;
				this.Invalidate();
			}
		}

		/// <summary>
		/// Gets or sets the formatting for the gauge text.
		/// </summary>
		[ LocalizedDescription( "SR_DigitalGauge_FontBrushElement" ) ]
		[ System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Hidden ) ]
		public virtual BrushElement FontBrushElement
		{
			get 
			{
				if ( null != this.FontBrushElements &&
					 0 < this.FontBrushElements.Count )
				{
					// The single-brush view is the first entry of the collection; later entries
					// are ignored here, and null is returned when the collection is empty.
					return this.FontBrushElements[ 0 ];
				}
				return null;
			}
			set
			{
				// Setting replaces every existing brush, so afterwards the collection holds
				// exactly one entry, even when that entry is null.
				this.FontBrushElements.Clear();
				this.FontBrushElements.Add( value );

				if ( null != value )
				{
					// A new brush is tied to this gauge's component so it belongs to the same
					// owner as the gauge.
					value.SetComponent( this.GaugeComponent );
				}
				
				this.Invalidate();
			}
		}
		
		/// <summary>
		/// Gets a collection of <see cref="BrushElement"/> objects used to render the gauge marker. 
		/// </summary>
		[System.ComponentModel.Browsable( false ), System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		[Infragistics.Win.UltraWinGauge.PersistenceModeAttribute( Infragistics.Win.UltraWinGauge.PersistenceMode.InnerProperty )]
		[System.ComponentModel.DesignerSerializationVisibility( System.ComponentModel.DesignerSerializationVisibility.Content )]
		public BrushElementCollection FontBrushElements
		{
			get
			{
				return this._FontBrushElements;
			}
		}
		[System.ComponentModel.EditorBrowsable( System.ComponentModel.EditorBrowsableState.Never )]
		public bool ShouldSerializeFontBrushElements()
		{
			// The collection is written out only when it reports content of its own, which keeps
			// empty brush lists out of the serialized form.
			return null != this._FontBrushElements && this._FontBrushElements.ShouldSerialize();
		}

		#endregion //Properties[Public]
	}
}
