using System;
using System.Diagnostics.CodeAnalysis;
using System.ComponentModel;
using System.Drawing.Design; //for the UITypeEditor

namespace Infragistics.UltraGauge.Resources
{
	/// <summary>
	/// Lists the <see cref="Gauge"/> objects that can be added to a gauge control. 
	/// </summary>
    [Editor(
		"Infragistics.UltraGauge.Resources.Editor.GaugeCollectionEditor, Fensarix.Win.UltraGauge.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb",
		typeof(UITypeEditor))]
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "This type is an actual collection class.")]
	public class GaugeCollection : GaugeCollectionBase
	{
		#region Constructors

        /// <summary>
        /// Creates a new GaugeCollection.
        /// </summary>
		public GaugeCollection()
            : this(null)
		{
		}

		/// <summary>
		/// Creates a new GaugeCollection.
		/// </summary>
		/// <param name="gaugeComponent">A reference to the <see cref="IGaugeComponent"/> object that manages the contents of the gauge.</param>
		protected internal GaugeCollection(IGaugeComponent gaugeComponent)
			: base(gaugeComponent)
		{
		}
			
		#endregion Constructors

		#region Methods
        #region Public

		/// <summary>
		/// Adds a <see cref="Gauge"/> to the end of the <see cref="GaugeCollection"/> and returns the index.
		/// </summary>
		/// <param name="gauge">The <see cref="Gauge"/> instance to be added.</param>
		/// <returns>The index where the <see cref="Gauge"/> is inserted.</returns>
		public virtual int Add(Gauge gauge)
		{
			// The index comes from the base AddItem, so it is the position in the shared list that
			// the collection keeps.
			return this.AddItem(gauge);
		}

        /// <summary>
        /// Initializes a <see cref="RadialGauge"/> object and adds it to the end of the <see cref="GaugeCollection"/>. 
        /// </summary>
        /// <returns>A reference to the <see cref="RadialGauge"/> object that was created.</returns>
        public virtual RadialGauge AddRadialGauge()
		{
			// The gauge is created with no component; it is attached when Add stores it in this
			// collection.
			RadialGauge radialGauge = new RadialGauge();
            // The returned index is dropped because callers of this helper want the new object,
            // not its position.
            this.Add(radialGauge);
			return radialGauge;
		}

        /// <summary>
        /// Initializes a <see cref="LinearGauge"/> object and adds it to the end of the <see cref="GaugeCollection"/>.
        /// </summary>
        /// <returns>A reference to the <see cref="LinearGauge"/> object that was created.</returns>
        public virtual LinearGauge AddLinearGauge()
		{
			// Built and added the same way as AddRadialGauge, so all three helpers keep the same
			// order of create, add, return.
			LinearGauge linearGauge = new LinearGauge();
			this.Add(linearGauge);
			return linearGauge;
		}

        /// <summary>
        /// Initializes a <see cref="SegmentedDigitalGauge"/> object and adds it to the end of the <see cref="GaugeCollection"/>.
        /// </summary>
        /// <returns>A reference to the <see cref="SegmentedDigitalGauge"/> object that was created.</returns>
        public virtual SegmentedDigitalGauge AddSegmentedDigitalGauge()
		{
			// Same create, add, return order as the other helpers; the new gauge is the last item
			// after the call.
			SegmentedDigitalGauge segmentedDigitalGauge = new SegmentedDigitalGauge();
			this.Add(segmentedDigitalGauge);
			return segmentedDigitalGauge;
		}

        /// <summary>
        /// Returns or sets the <see cref="Gauge"/> stored at the specified index.
        /// </summary>
        /// <param name="index">The index of the value to be returned. Since this represents a zero-based list, the first element in the collection is 0.</param>
        /// <returns>A <see cref="Gauge"/> object.</returns>
        public Gauge this[int index]
        {
            get
            {
                // The "as" cast gives null rather than throwing if the stored item is not a Gauge.
                return this.GetItem(index) as Gauge;
            }
            set
            {
                // Writes go through the base SetItem, so the base class decides what happens to
                // the item being replaced.
                this.SetItem(index, value);
            }
        }

        /// <summary>
        /// Returns the <see cref="Gauge"/> with the specified key.
        /// </summary>
        /// <param name="key">The key of the <see cref="Gauge"/> to be returned.</param>
        /// <returns>A <see cref="Gauge"/> object, or null if none has the key.</returns>
        public new virtual Gauge FromKey(string key)
        {
            // The "as" cast gives null both when no item has the key and when the keyed item is
            // not a Gauge.
            return base.FromKey(key) as Gauge;
        }
        #endregion Public
		#endregion Methods
	}
}
