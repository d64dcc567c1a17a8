using System;

namespace Infragistics.UltraGauge.Resources
{
	//This event is thrown when an item is added to a gauge collection's InternalList,
	//but it is not meant to be exposed in the user's event model.
    internal class GaugeCollectionItemAddedEventArgs : EventArgs
    {
        private GaugeCollectionObject _Item;

        /// <summary>
        /// Holds the item that was added, for listeners of the internal list; it is not part of the
        /// public event model.
        /// </summary>
        internal GaugeCollectionItemAddedEventArgs(GaugeCollectionObject item)
        {
            //store some private properties
            this._Item = item;            
        }

        public virtual GaugeCollectionObject Item
        {
            get
            {
                return this._Item;
            }
        }
    }   
}
