namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The header of a group; its caption defaults to the group's key.</summary>
	public class GroupHeader : HeaderBase
	{
		private UltraGridGroup group;

		internal GroupHeader( UltraGridGroup group )
		{
			this.group = group;
		}

		public UltraGridGroup Group
		{
			get { return this.group; }
		}

		public override UltraGridBand Band
		{
			get { return this.group.Band; }
		}

		protected override string DefaultCaption
		{
			get { return this.group.Key; }
		}

		public override bool FirstItem
		{
			get { return this.group.FirstItem; }
		}
	}
}
