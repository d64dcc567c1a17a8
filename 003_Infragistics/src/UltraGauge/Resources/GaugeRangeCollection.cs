using System.Diagnostics.CodeAnalysis;

namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Represents a collection of <see cref="GaugeRange"/> objects.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "This type is an actual collection class.")]
    public abstract class GaugeRangeCollection : GaugeCollectionBase
	{
		#region Constructors
        /// <summary>
        /// Creates a new GaugeRangeCollection.
        /// </summary>
        /// <param name="gaugeComponent">A reference to the <see cref="IGaugeComponent"/> object that manages the contents of the gauge.</param>
		protected GaugeRangeCollection(IGaugeComponent gaugeComponent)
			: base(gaugeComponent)
        {
		}
		#endregion Constructors

		#region Methods
        #region Public

        /// <summary>
        /// Returns the <see cref="GaugeRange"/> located at the specified index value.
        /// </summary>
        /// <param name="index">The index of the value to be returned.</param>
        /// <returns>A <see cref="GaugeRange"/> stored in the <see cref="GaugeRangeCollection"/>.</returns>
        public virtual GaugeRange GetRange(int index)
        {
            // The "as" cast gives null for items that are not ranges; UpdateRangesInside skips
            // those items.
            return this.GetItem(index) as GaugeRange;
        }
        #endregion Public
		#endregion Methods
	}
}
