/*
 * Builds one fixed list of product records when the type is first used, and lets each instance of
 * this license attribute report that list. The static constructor reads the major and minor
 * numbers from an embedded version string and turns them into two build suffixes, a current one
 * and one three lower. It then fills the shared array with 30 records: five product names, each
 * with three records using the current suffix and three using the older suffix. Each group of
 * three covers the CLR2x, CLR3x and CLR4x path strings. GetLicensedWithProducts only returns that
 * array, and the constructor argument has no effect on it.
 */
using System;

namespace Infragistics.Win.UltraWinGauge
{
	#region UltraLicenseAttribute Class

	/// <summary>
	/// Only classes can carry this attribute. It is sealed and internal, so every use is inside
	/// this assembly.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
    internal sealed class UltraLicenseAttribute : Infragistics.Shared.UltraLicenseBaseAttribute
	{

		#region Private Members

		/// <summary>
		/// Assigned once, in the static constructor, and never reassigned. Every instance and every
		/// call to GetLicensedWithProducts sees this one array.
		/// </summary>
		private static readonly Infragistics.Shared.UltraProductInfoBase[] 
			products;


		/// <summary>
		/// The runtime runs this once, before the type is first used. If any step here throws, for
		/// example because the version string below cannot be parsed, the type fails to initialize
		/// and later uses of it raise TypeInitializationException.
		/// </summary>
		static UltraLicenseAttribute()
		{
			#region Calculate the product build number

			// All derived values come from this literal: both build suffixes and the major and
			// minor bytes passed to each record. Changing it changes every product code in the
			// array at once.
			Version version = new Version("17.1.20171.2108");
			// The cast to byte keeps only the low eight bits in an unchecked context. A major
			// number of 17 fits, but one above 255 would wrap without warning.
			byte nMajorVersion = (byte)version.Major;
			// Same byte truncation as the major number. With the literal above, the minor number
			// is 1.
			byte nMinorVersion = (byte)version.Minor;
			// The two constants net to minus 10, so value is 2 times Major plus Minor, minus 10.
			// With Major 17 and Minor 1 this is 34 + 1 - 19 + 9 = 25.
			int value = (nMajorVersion * 2 + nMinorVersion) - 19 + 9;
			// The "00" format pads to at least two digits: 25 gives "25" and 5 would give "05". A
			// value of 100 or more would give three digits and make every product code one
			// character longer.
			string productBuild = value.ToString( "00");			

			// The suffix for the older set of records. It always sits three below the current
			// suffix.
			string productBuildOld;

			// With value 25 this gives 22, so the suffix is "22". If value were below 3, the
			// result would be negative and format with a leading minus sign, for example 2 - 3 =
			// -1 gives "-01".
			productBuildOld = (value - 3).ToString( "00");

			#endregion Calculate the product build number

			// Each product name gets six consecutive records. The first three use its two-digit
			// prefix plus the current suffix, and the last three use a second prefix plus the
			// older suffix. Within each three, the path strings end in CLR2x, CLR3x and CLR4x, in
			// that order. The current and older records for the same path reuse the same GUID.
			// Every record passes true, the same product type, and the major and minor bytes
			// computed above. With the example suffixes, the first record's code is "91" + "25" =
			// "9125".
			products = new Infragistics.Shared.UltraProductInfoBase[]
				{
					new Infragistics.Shared.UltraProductInfo(
						"Infragistics Ultimate",
						@"Infragistics\NetAdvantage\CLR2x",
						"91" + productBuild, 
						new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"Infragistics Ultimate",
						@"Infragistics\NetAdvantage\CLR3x",
						"91" + productBuild, 
						new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"Infragistics Ultimate",
						@"Infragistics\NetAdvantage\CLR4x",
						"91" + productBuild, 
						new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"Infragistics Ultimate",
						@"Infragistics\NetAdvantage\CLR2x",
						"52" + productBuildOld, 
						new Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"Infragistics Ultimate",
						@"Infragistics\NetAdvantage\CLR3x",
						"52" + productBuildOld,
						new Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"Infragistics Ultimate",
						@"Infragistics\NetAdvantage\CLR4x",
						"52" + productBuildOld,
						new Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"Infragistics Professional",
						@"Infragistics\NetAdvantage\Net\CLR2x",
						"92" + productBuild,
						new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"Infragistics Professional",
						@"Infragistics\NetAdvantage\Net\CLR3x",
						"92" + productBuild,
						new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"Infragistics Professional",
						@"Infragistics\NetAdvantage\Net\CLR4x",
						"92" + productBuild,
						new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"Infragistics Professional",
						@"Infragistics\NetAdvantage\Net\CLR2x",
						"53" + productBuildOld,
						new Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"Infragistics Professional",
						@"Infragistics\NetAdvantage\Net\CLR3x",
						"53" + productBuildOld,
						new Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"Infragistics Professional",
						@"Infragistics\NetAdvantage\Net\CLR4x",
						"53" + productBuildOld,
						new Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"NetAdvantage Select",
						@"Infragistics\NetAdvantage\Net\Full\CLR2x",
						"93" + productBuild,
						new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"NetAdvantage Select",
						@"Infragistics\NetAdvantage\Net\Full\CLR3x",
						"93" + productBuild,
						new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"NetAdvantage Select",
						@"Infragistics\NetAdvantage\Net\Full\CLR4x",
						"93" + productBuild,
						new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"NetAdvantage Select",
						@"Infragistics\NetAdvantage\Net\Full\CLR2x",
						"54" + productBuildOld,
						new Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"NetAdvantage Select",
						@"Infragistics\NetAdvantage\Net\Full\CLR3x",
						"54" + productBuildOld,
						new Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"NetAdvantage Select",
						@"Infragistics\NetAdvantage\Net\Full\CLR4x",
						"54" + productBuildOld,
						new Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"NetAdvantage Win Client",
						@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x",
						"95" + productBuild,
						new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"NetAdvantage Win Client",
						@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x",
						"95" + productBuild,
						new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"NetAdvantage Win Client",
						@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR4x",
						"95" + productBuild,
						new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"NetAdvantage Win Client",
						@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x",
						"57" + productBuildOld,
						new Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"NetAdvantage Win Client",
						@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x",
						"57" + productBuildOld,
						new Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"NetAdvantage Win Client",
						@"Infragistics\NetAdvantage\Net\Full\WinForms\CLR4x",
						"57" + productBuildOld,
						new Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,						
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"Infragistics Windows Forms",
						@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR2x",
						"48" + productBuild,
						new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"Infragistics Windows Forms",
						@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR3x",
						"48" + productBuild,
						new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"Infragistics Windows Forms",
						@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x",
						"48" + productBuild,
						new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"Infragistics Windows Forms",
						@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR2x",
						"28" + productBuildOld,
						new Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"Infragistics Windows Forms",
						@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR3x",
						"28" + productBuildOld,
						new Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
						,
					new Infragistics.Shared.UltraProductInfo(
						"Infragistics Windows Forms",
						@"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x",
						"28" + productBuildOld,
						new Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"),
						true,
                        Infragistics.Shared.ProductType.NetAdvantage,
						nMajorVersion, nMinorVersion )
				};
		}

		#endregion //Private Members

		#region Constructor

		/// <summary>
		/// The component name goes to the base constructor unchanged. The product list does not
		/// depend on it, so attributes created with different names report the same products.
		/// </summary>
		internal UltraLicenseAttribute(string componentName)
			: base(componentName)
		{
		}

		#endregion //Constructor


        /// <summary>
        /// Returns the same result for every instance, because the data lives in a static field
        /// filled once during type initialization.
        /// </summary>
        public override Infragistics.Shared.UltraProductInfoBase[] GetLicensedWithProducts()
        {
            // Returns the stored array itself, not a new one. All callers share one instance, so
            // writing into its elements would change what every later caller sees.
            return products;
        }
    }

	#endregion //UltraLicenseAttribute Class
}
