using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The icon a row selector shows while its row has a data error.</summary>
	public class DataErrorIconUIElement : UIElement
	{
		private AppearanceData imageAppData;

		public DataErrorIconUIElement( UIElement parent ) : base( parent )
		{
		}

		internal void InitImageAppData( ref AppearanceData appData )
		{
			this.imageAppData = appData;
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			AppearanceData.Merge( ref appearance, ref this.imageAppData, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}
	}
}
