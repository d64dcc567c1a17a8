using Infragistics.Shared;

namespace Infragistics.Win.UltraWinChart.WinChartHelper.Shared
{
	/// <summary>
	/// The licence a component was granted: the product it is licensed with and the component's name.
	/// </summary>
	public class UltraLicense
	{
		private readonly UltraProductInfoBase productInfo;
		private readonly string componentName;

		public UltraLicense(UltraProductInfoBase productInfo, string componentName)
		{
			this.productInfo = productInfo;
			this.componentName = componentName;
		}

		public UltraProductInfoBase ProductInfo
		{
			get { return this.productInfo; }
		}

		public string ComponentName
		{
			get { return this.componentName; }
		}
	}
}
