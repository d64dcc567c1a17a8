/*
 * Builds assembly-qualified names for two design-time assemblies from shared pieces: a
 * build-configuration infix, and a common suffix carrying the version, culture and public key
 * token.
 */
using System;
using System.Security;
using System.Security.Policy;
using System.Security.Permissions;
using System.Drawing.Design;
using System.Windows.Forms;
using Microsoft.Win32;


namespace Infragistics.Win.UltraWinChart
{
	/// <summary>
	/// Summary description for AssemblyRef.
	/// </summary>
	internal class AssemblyRef
	{
        /// <summary>
        /// Empty here, so it adds nothing between the "v" and the version number; any non-empty
        /// value would be inserted at that spot in both names.
        /// </summary>
        internal const string BuildConfigString = "";
        internal const string AssemblyTitlePrefix = "Fensarix";
        /// <summary>
        /// Private because only the two names below use it, so changing it changes both of them
        /// together.
        /// </summary>
        private const string AssemblyVersionString = "Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
        /// <summary>
        /// With the empty infix this becomes "Fensarix.WebUI.Design.v17.1, " followed by the shared
        /// suffix.
        /// </summary>
        public const string CommonDesignDll = "Fensarix.WebUI.Design.v" + BuildConfigString + "17.1, " + AssemblyVersionString;
        public const string ChartDesignDll = "Fensarix.Win.UltraChart.v" + BuildConfigString + "17.1.Design, " + AssemblyVersionString;
	}
}
