#region Using directives

using System.Reflection;

#endregion //Using directives

namespace Infragistics.Win.UltraWinChart.WinChartHelper.Shared
{
	/// <summary>
	/// Holds version information for the assembly version.
	/// </summary>
	/// <remarks>
	/// <para class="body">
	/// This class holds all the version constant information when building the solution 
	/// as well as so that we can check versions at run time using the <see cref="Version"/>
	/// property.  This information does not change between a trial or licensed version yet build
	/// versions do affect the load requests for new framework assemblies.
	/// </para>
	/// </remarks>
	/// <threadsafety static="true" instance="true"/>
	public class AssemblyVersion
	{
		/// <summary>
		/// The last supported satellite assembly.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This is used to identify what the final supported satellite assembly version is.
		/// When a satellite assembly fails to load, the loader will try to find a satellite
		/// assembly with a higher version.  If one exists, it will be loaded, if one does
		/// not, it will fallback on the neutral dll.  
		/// </para>
		/// </remarks>
		public const string SatelliteContractVersion    = "17.1.0.0";  
		/// <summary>
		/// AssemblyVersion.Version starts with this value, so a change here also changes the
		/// license suffixes computed from the major and minor parts.
		/// </summary>
		public const string MajorMinor			        = "17.1";
		public const string Build				        = "20171";
		public const string Revision			        = "2108";
		public const string EndCopyrightYear	        = "2017";
		  
		/// <summary>
		/// Returns the current assembly version.
		/// </summary>
		/// <remarks>
		/// <para class="body">
		/// This is a combination of the <see cref="MajorMinor"/>, <see cref="Build"/> and 
		/// <see cref="Revision"/>  properties.
		/// </para>
		/// </remarks>
		public const string Version				        = MajorMinor + "." + Build + "." + Revision;  
		
		// The AssemblyFileVersion ends up in the Files section of the Properties of the dll on disk.
		// Typically you'll want this to be the same as the assembly version.
		/// <summary>
		/// Returns the current file version.
		/// </summary>
		public const string FileVersion			        = Version; 
	}
}
