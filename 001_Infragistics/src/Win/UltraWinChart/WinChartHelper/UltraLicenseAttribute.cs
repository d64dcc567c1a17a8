/*
 * Builds, once per type, a fixed table of product-info entries from the shared assembly version
 * constant. Every attribute instance exposes that table through LicensedWithProducts. The base
 * constructor first runs a public-key check on the attribute's own type and throws
 * NotSupportedException if the check fails, and only then stores the component name. Later, the
 * base AllProducts getter reads LicensedWithProducts on first use and copies the entries into its
 * own list. It also appends any newer products reported by entries that are UltraProductInfo, so
 * edits to the table here change what AllProducts returns for every component that carries this
 * attribute.
 */
#region Using directives

using System;
using Infragistics.Win.UltraWinChart.WinChartHelper;
using Infragistics.Win.UltraWinChart.WinChartHelper.Shared;
using Infragistics.Shared;

#endregion

namespace Infragistics.Win.UltraWinChart.WinChartHelper
{
	/// <summary>
	/// Class attribute for implementing a license for a component.
	/// </summary>
	[System.AttributeUsage(System.AttributeTargets.Class)]
	internal sealed class UltraLicenseAttribute : Infragistics.Win.UltraWinChart.WinChartHelper.Shared.UltraLicenseBaseAttribute
	{	
		#region Constructor
		
		//SA1555 Future FxCop Roll ups - ignore SA1555 warning since we are never going to change these exposed items.
        /// <summary>
        /// UltraLicense Attrubute constructor
        /// </summary>
        /// <param name="componentName">Componentname that this is to be licensed for</param>
        internal UltraLicenseAttribute(string componentName) : base(componentName)
		{
		}


		#endregion Constructor

		#region Public Properties

		#region LicensedWithProducts

		/// <summary>
		/// Returns the static array itself rather than a copy, so all instances share one array and
		/// a write to an element would be seen by every instance.
		/// </summary>
		public override Infragistics.Shared.UltraProductInfoBase[] LicensedWithProducts { get { return UltraLicenseAttribute.products; } }

		#endregion //LicensedWithProducts

		#endregion Public Properties

		#region Static fields

		#region products Initialization

		/// <summary>
		/// Assigned only in the static constructor; readonly fixes the array reference, but its
		/// elements can still be replaced.
		/// </summary>
		static private readonly Infragistics.Shared.UltraProductInfoBase[] products;

		/// <summary>
		/// Runs once before the type is first used. Any exception thrown here reaches callers as a
		/// TypeInitializationException, and the type then cannot be used for the rest of the app
		/// domain.
		/// </summary>
		static UltraLicenseAttribute()
		{
			// With AssemblyVersion.Version equal to "17.1.20171.2108", this parses to Major 17 and
			// Minor 1; a string that System.Version cannot parse would throw here and fail the
			// whole type.
			System.Version version = new System.Version(AssemblyVersion.Version);

			// The byte casts truncate, so a version component above 255 would wrap around; the
			// current values 17 and 1 fit.
			byte major = (byte)version.Major;
			byte minor = (byte)version.Minor;

			// Traced with the current version, this gives 17 * 2 + 1 - 19 + 9 = 25.
			int majorMinor = major * 2 + minor - 19 + 9;
			// The "00" format pads to at least two digits, so 25 becomes "25" and a result of 7
			// would become "07".
			string trialMajorMinorString = majorMinor.ToString("00");
			string runtimeMajorMinorString;
			// This is always three below the trial value, so with 25 it becomes 22 and formats as
			// "22"; a negative result would keep its minus sign.
			runtimeMajorMinorString = (majorMinor - 3).ToString("00");
			
			ProductType cyt;
			// Every entry in the table below receives this same product type.
			cyt = ProductType.WinFormsComponent;


			// The table has thirty entries: five product names, each with six entries. For each
			// name, the first three entries join a trial prefix to trialMajorMinorString, so the
			// first entry's code is "91" + "25" = "9125". The next three join a runtime prefix to
			// runtimeMajorMinorString, giving "5222" for the fourth entry. Within each name, the
			// CLR2x, CLR3x and CLR4x paths each keep one GUID across both halves. Every entry
			// passes true along with the same major and minor bytes.
			products = new Infragistics.Shared.UltraProductInfoBase[] {
new Infragistics.Shared.UltraProductInfo("Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR2x", "91" + trialMajorMinorString, new System.Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR3x", "91" + trialMajorMinorString, new System.Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR4x", "91" + trialMajorMinorString, new System.Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR2x", "52" + runtimeMajorMinorString, new System.Guid("{B61E6CFB-CDE6-4E42-9164-0FBCBAA8A7A9}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR3x", "52" + runtimeMajorMinorString, new System.Guid("{0D4F3CEC-1B84-4990-990B-8A4B8159A8B5}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("Infragistics Ultimate", @"Infragistics\NetAdvantage\CLR4x", "52" + runtimeMajorMinorString, new System.Guid("{FF3F5058-C056-4108-A51A-C46E7473A380}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR2x", "92" + trialMajorMinorString, new System.Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR3x", "92" + trialMajorMinorString, new System.Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR4x", "92" + trialMajorMinorString, new System.Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR2x", "53" + runtimeMajorMinorString, new System.Guid("{FCF31B8B-A325-4C88-9D25-889697B7902C}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR3x", "53" + runtimeMajorMinorString, new System.Guid("{5DEBFEDC-01EA-40c5-8E82-1BC473248E95}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("Infragistics Professional", @"Infragistics\NetAdvantage\Net\CLR4x", "53" + runtimeMajorMinorString, new System.Guid("{1A49E383-3A27-4f13-BCEB-7D07AA077E01}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x", "93" + trialMajorMinorString, new System.Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x", "93" + trialMajorMinorString, new System.Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR4x", "93" + trialMajorMinorString, new System.Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR2x", "54" + runtimeMajorMinorString, new System.Guid("{65FF9BF3-D092-44AE-8DF9-7538186926DD}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR3x", "54" + runtimeMajorMinorString, new System.Guid("{99BEC9DA-FA15-4a26-8095-EC3CF1DEFA2A}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("NetAdvantage Select", @"Infragistics\NetAdvantage\Net\Full\CLR4x", "54" + runtimeMajorMinorString, new System.Guid("{0EAA6A3D-8E4F-40DA-9876-6BFAC3C9659D}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "95" + trialMajorMinorString, new System.Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "95" + trialMajorMinorString, new System.Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR4x", "95" + trialMajorMinorString, new System.Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR2x", "57" + runtimeMajorMinorString, new System.Guid("{EC1C0DCF-1A52-4AE9-9CDC-CB3A9501AFDD}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR3x", "57" + runtimeMajorMinorString, new System.Guid("{1F5E9CDC-67B7-456c-AF35-9D79D498BA0A}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("NetAdvantage Win Client", @"Infragistics\NetAdvantage\Net\Full\WinForms\CLR4x", "57" + runtimeMajorMinorString, new System.Guid("{54AF595E-C8B0-4a16-8CA0-B9E936A8231F}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR2x", "48" + trialMajorMinorString, new System.Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR3x", "48" + trialMajorMinorString, new System.Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x", "48" + trialMajorMinorString, new System.Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR2x", "28" + runtimeMajorMinorString, new System.Guid("{39AE5830-084D-4b09-9C1F-57D29568324A}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR3x", "28" + runtimeMajorMinorString, new System.Guid("{58C891AB-DD19-447f-A216-ACCC66E89C5D}"), true, cyt, major, minor),
new Infragistics.Shared.UltraProductInfo("Infragistics Windows Forms", @"Infragistics\NetAdvantage\Net\Self\WinForms\CLR4x", "28" + runtimeMajorMinorString, new System.Guid("{BDA9BEE1-767F-4AB3-8BA2-A33CC3164FE4}"), true, cyt, major, minor)
            };
		}

		#endregion //products Initialization

		#endregion Static fields
	}	
}
