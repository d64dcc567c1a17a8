using System;
using System.Windows.Forms;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The editor owner of header captions: the owner context is the header, its value the caption.</summary>
	internal class HeaderEditorOwnerInfo : EmbeddableEditorOwnerBase
	{
		public override object GetValue( object ownerContext )
		{
			return ( (HeaderBase)ownerContext ).Caption;
		}

		public override Type GetDataType( object ownerContext )
		{
			return typeof( string );
		}

		/// <summary>Sets the header's caption, and the grid shows it.</summary>
		public override bool SetValue( object ownerContext, object value )
		{
			HeaderBase header = (HeaderBase)ownerContext;
			header.Caption = (string)value;
			header.Band.Layout.DirtyGridElement( true );
			return true;
		}

		public override Control GetControl( object ownerContext )
		{
			return ( (HeaderBase)ownerContext ).Band.Layout.Grid;
		}
	}
}
