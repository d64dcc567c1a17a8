/*
 * Declares one constant that gives the base resource name for the chart core's strings, and
 * nothing else.
 */
using System.Security;
using System.Security.Policy;
using System.Security.Permissions;
using System.Runtime;
using System.Runtime.CompilerServices;

namespace Infragistics.UltraChart.Resources
{
	/// <summary>
	/// Summary description for AssemblyRef.
	/// </summary>
	internal class AssemblyRef
	{
		public const string BaseResourceName = "Infragistics.Win.UltraWinChart.ChartCore.Strings";
	}
}
