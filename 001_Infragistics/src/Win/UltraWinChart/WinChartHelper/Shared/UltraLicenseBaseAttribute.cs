#region Using directives

using System;
using Infragistics.UltraChart.Resources;
using Infragistics.Win.UltraWinChart.WinChartHelper;
using System.Collections;
using UltraProductInfoBase = Infragistics.Shared.UltraProductInfoBase;
using UltraProductInfo = Infragistics.Shared.UltraProductInfo;

#endregion
namespace Infragistics.Win.UltraWinChart.WinChartHelper.Shared
{
	/// <summary>
	/// This is the base class for all UltraLicenseAttributes.
	/// </summary>
	[System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
	[AttributeUsage(AttributeTargets.Class)]
	public abstract class UltraLicenseBaseAttribute : System.Attribute
	{
		/// <summary>
		/// Set once in the constructor and never changed afterwards.
		/// </summary>
		private string componentName;

	
		#region Constructors
		//SA1555 Future FxCop Roll ups - ignore SA1555 warning since we are never going to change these exposed items.
        /// <summary>
        /// Initializes a new UltraLicenseBase object.
        /// </summary>
        protected UltraLicenseBaseAttribute( string componentName )
        {

			// Only subclasses whose type has the same public key as DisposableObject may construct
			// this attribute; any other subclass throws NotSupportedException before any state is
			// set.
			if ( !Infragistics.Shared.DisposableObject.HasSamePublicKey( this.GetType() ) )
				throw new System.NotSupportedException(SR.GetString("LE_NotSupportedException_17")); 

			this.componentName = componentName;			
		}
		#endregion //Constructors

		#region Properties
	
		#region public
		/// <summary>
		/// Gets the name of the licensed component.
		/// </summary>
		public string ComponentName { get { return this.componentName; } }

		#region abstract

		/// <summary>
		/// Returns an array of product information ojbects for each infragistics product with which the licensed component is 
		/// licensed.
		/// </summary>
		public abstract UltraProductInfoBase[] LicensedWithProducts { get; }
		
		#endregion //abstract
		#endregion //public

		#region internal/private

		/// <summary>
		/// Filled lazily by AllProducts; null means it has not been built yet for this attribute
		/// instance.
		/// </summary>
		private System.Collections.ArrayList products = null;

		/// <summary>
		/// The product list built on first access, with each UltraProductInfo followed by its newer
		/// products. Every call returns a fresh array copy of that list.
		/// </summary>
		internal UltraProductInfoBase[] AllProducts
		{ 
			get 
			{ 
				// Built only once per instance. A later change to LicensedWithProducts is not
				// picked up.
				if (this.products == null)
				{
					this.products = new System.Collections.ArrayList(3);
					this.LoadProductArray();
				}
				return (UltraProductInfoBase[])this.products.ToArray(typeof(UltraProductInfoBase));
			} 
		}


		/// <summary>
		/// Flattens LicensedWithProducts into the products list, keeping the order of the declared
		/// entries.
		/// </summary>
		private void LoadProductArray()
		{
			UltraProductInfoBase[] values = this.LicensedWithProducts;

			// A null or empty declaration leaves the list empty, so AllProducts returns a
			// zero-length array.
			if (values == null || values.Length <= 0)
				return;

			foreach (UltraProductInfoBase uiBase in values)
			{
				// Entries that are not UltraProductInfo carry no newer products and are added as
				// they are.
				if (!(uiBase is UltraProductInfo))
				{
					products.Add(uiBase);

					continue;
				}

				UltraProductInfo ui = (UltraProductInfo)uiBase;

				// The declared product is added before its newer products, so it comes first in
				// the list.
				products.Add(ui);
				UltraProductInfo[] newerProducts = ui.AllNewerProducts;
				if (newerProducts != null && newerProducts.Length > 0)
				{
					products.AddRange(newerProducts);
				}
		
			}
		}


		#endregion //internal/private

		#endregion //Properties
	}
}
