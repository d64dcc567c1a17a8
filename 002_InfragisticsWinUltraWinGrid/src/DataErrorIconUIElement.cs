using System.Drawing;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The icon a row selector shows while its row has a data error, shrunk to fit.</summary>
	public class DataErrorIconUIElement : ImageUIElementBase
	{
		private AppearanceData imageAppData;

		public DataErrorIconUIElement( UIElement parent ) : base( parent, null )
		{
			this.Scaled = true;
		}

		internal void InitImageAppData( ref AppearanceData appData )
		{
			this.imageAppData = appData;
			this.Image = appData.Image as Image;
		}

		protected override void InitAppearance( ref AppearanceData appearance, ref AppearancePropFlags requestedProps )
		{
			AppearanceData.Merge( ref appearance, ref this.imageAppData, ref requestedProps );
			base.InitAppearance( ref appearance, ref requestedProps );
		}
	}
}
