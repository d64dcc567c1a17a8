using System;

namespace Infragistics.Win.UltraWinChart.WinChartHelper
{
	/// <summary>
	/// Registers the tag prefix that the serializer writes for the types of a namespace in this assembly.
	/// </summary>
	[AttributeUsage(AttributeTargets.Assembly, AllowMultiple = true)]
	public sealed class TagPrefixAttribute : Attribute
	{
		private string namespaceName;
		private string tagPrefix;

		public TagPrefixAttribute(string namespaceName, string tagPrefix)
		{
			this.namespaceName = namespaceName;
			this.tagPrefix = tagPrefix;
		}

		public string NamespaceName
		{
			get { return this.namespaceName; }
		}

		public string TagPrefix
		{
			get { return this.tagPrefix; }
		}
	}
}
