using System.Diagnostics.CodeAnalysis;
namespace Infragistics.UltraGauge.Resources
{
    /// <summary>
    /// Collection of <see cref="GaugeMarker"/> objects.
    /// </summary>
    [SuppressMessage("Microsoft.Naming", "CA1710:IdentifiersShouldHaveCorrectSuffix", Justification = "This type is an actual collection class.")]
    public abstract class GaugeMarkerCollection : GaugeCollectionBase
	{
        /// <summary>
        /// Initializes a new <see cref="GaugeMarkerCollection"/>
        /// </summary>
        /// <param name="gaugeComponent">
        /// A reference to the <see cref="IGaugeComponent"/> object that manages the contents of the gauge.
        /// </param>
        protected GaugeMarkerCollection(IGaugeComponent gaugeComponent)
            : base(gaugeComponent)
        {
        } //GaugeMarkerCollection

        /// <summary>
        /// Adds the given <see cref="Infragistics.UltraGauge.Resources.GaugeCollectionObject"/>.
        /// </summary>
        /// <param name="obj">The object to be added.</param>
        /// <returns>The index where the object is inserted.</returns>
        protected override int AddItem(GaugeCollectionObject obj)
        {
            // The marker is stored first, so that GetScale and GaugeComponent can resolve before
            // the ranges are evaluated.
            int retVal = base.AddItem(obj);

                GaugeMarker marker = obj as GaugeMarker;
                if (marker != null)
                    marker.UpdateRangesInside();

            return retVal;
        } //AddItem
    }
}
