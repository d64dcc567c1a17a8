namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A header that shows, at least in part, in a column scroll region.</summary>
	public class VisibleHeader
	{
		private readonly HeaderBase header;

		internal VisibleHeader(HeaderBase header)
		{
			this.header = header;
		}

		public HeaderBase Header
		{
			get { return this.header; }
		}
	}
}
