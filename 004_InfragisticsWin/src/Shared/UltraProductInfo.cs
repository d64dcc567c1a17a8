/*
 * Holds one product's description, fixed by the constructor: name, registry path, code, id, flag,
 * type and major and minor version. Of these, only the name and type can be read, through the
 * UltraProductInfoBase overrides.
 */
using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Describes one product a component is licensed with.
	/// </summary>
	public class UltraProductInfo : UltraProductInfoBase
	{
		/// <summary>
		/// Every field is readonly, so a description cannot change after it is built.
		/// </summary>
		private readonly string productName;
		private readonly string registryPath;
		private readonly string productCode;
		private readonly Guid productId;
		private readonly bool flag;
		private readonly ProductType productType;
		private readonly byte majorVersion;
		private readonly byte minorVersion;

		public UltraProductInfo(string productName, string registryPath, string productCode, Guid productId,
			bool flag, ProductType productType, byte majorVersion, byte minorVersion)
		{
			this.productName = productName;
			this.registryPath = registryPath;
			this.productCode = productCode;
			this.productId = productId;
			this.flag = flag;
			this.productType = productType;
			this.majorVersion = majorVersion;
			this.minorVersion = minorVersion;
		}

		public override string ProductName
		{
			get { return this.productName; }
		}

		public override ProductType Type
		{
			get { return this.productType; }
		}

		/// <summary>
		/// Later products that also license this one; none is declared here.
		/// </summary>
		public UltraProductInfo[] AllNewerProducts
		{
			// Each read builds a new empty array, so a caller that changes the one it gets affects
			// no other caller.
			get { return new UltraProductInfo[0]; }
		}
	}
}
