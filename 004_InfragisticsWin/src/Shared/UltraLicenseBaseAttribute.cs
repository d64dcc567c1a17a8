using System;

namespace Infragistics.Shared
{
	/// <summary>
	/// Base of the licence attributes; only a type of the same publisher may build one.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public abstract class UltraLicenseBaseAttribute : Attribute
	{
		private readonly string componentName;

		protected UltraLicenseBaseAttribute(string componentName)
		{
			if (!DisposableObject.HasSamePublicKey(this.GetType()))
				throw new NotSupportedException(SR.GetString("LE_NotSupportedException_17"));

			this.componentName = componentName;
		}

		/// <summary>
		/// The products the licensed component is licensed with.
		/// </summary>
		public abstract UltraProductInfoBase[] GetLicensedWithProducts();
	}
}
