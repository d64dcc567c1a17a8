using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A form-like template that edits a row's cells: a caption and a text box for each column added, with OK and Cancel.</summary>
	public class UltraGridRowEditTemplate : ContainerControl
	{
		private readonly Button okButton = new Button { Text = SR.GetString( "RowEditTemplateOkCaption" ) };
		private readonly Button cancelButton = new Button { Text = SR.GetString( "RowEditTemplateCancelCaption" ) };
		private UltraGridRow row;

		public UltraGridRowEditTemplate( )
		{
			this.okButton.Click += delegate { this.Commit( ); };
			// A modal form may have closed already, through the DialogResult that CancelButton gives the button.
			this.cancelButton.Click += delegate
			{
				if ( this.IsShown )
					this.ParentForm.Close( );
			};
			this.Controls.Add( this.okButton );
			this.Controls.Add( this.cancelButton );
			this.PlaceButtons( 8 );
		}

		public RowEditTemplateDisplayMode DisplayMode { get; set; }

		/// <summary>True while the template shows.</summary>
		public bool IsShown
		{
			get { return this.Visible && null != this.Parent; }
		}

		/// <summary>Adds a caption and a text box for the band's column with the key, below those added before.</summary>
		public void AddColumn( string key )
		{
			int top = this.okButton.Top - 8;
			this.Controls.Add( new Label { Name = key, Bounds = new Rectangle( 8, top + 3, 100, 20 ) } );
			this.Controls.Add( new TextBox { Name = key, Bounds = new Rectangle( 112, top, 160, 20 ), TabIndex = this.Controls.Count } );
			this.PlaceButtons( top + 26 );
		}

		/// <summary>Puts OK and Cancel below the fields and last in the tab order.</summary>
		private void PlaceButtons( int top )
		{
			this.okButton.TabIndex = this.Controls.Count;
			this.cancelButton.TabIndex = this.Controls.Count + 1;
			this.okButton.Bounds = new Rectangle( 116, top + 8, 75, 23 );
			this.cancelButton.Bounds = new Rectangle( 197, top + 8, 75, 23 );
			this.Size = new Size( 280, top + 39 );
		}

		/// <summary>Shows the template for the row in a form over the grid, the captions and cells' texts filled in; modal or modeless as DisplayMode says.</summary>
		internal void Show( UltraGridRow row )
		{
			if ( this.IsShown )
				return;

			this.row = row;
			foreach ( Control control in this.Controls )
			{
				if ( control is Label )
					control.Text = row.Band.Columns[control.Name].Header.Caption;
				else if ( control is TextBox )
					control.Text = row.Cells[control.Name].Text;
			}

			Form form = new Form { Text = row.Band.Header.Caption, FormBorderStyle = FormBorderStyle.FixedDialog, MinimizeBox = false, MaximizeBox = false,
				ShowInTaskbar = false, StartPosition = FormStartPosition.CenterParent, ClientSize = this.Size, AcceptButton = this.okButton, CancelButton = this.cancelButton };
			this.Location = Point.Empty;
			form.Controls.Add( this );
			form.FormClosing += delegate { form.Controls.Remove( this ); };

			if ( RowEditTemplateDisplayMode.Modeless == this.DisplayMode )
				form.Show( row.Layout.Grid );
			else
			{
				form.ShowDialog( row.Layout.Grid );
				form.Dispose( );
			}
		}

		/// <summary>OK: each text the user changed is written through the row as an in-place edit writes it (BeforeCellUpdate first), then the template closes; a text refused keeps it open.</summary>
		private void Commit( )
		{
			foreach ( Control control in this.Controls )
			{
				TextBox box = control as TextBox;

				if ( null == box || box.Text == this.row.Cells[box.Name].Text )
					continue;

				string error;
				UltraGridColumn column = this.row.Band.Columns[box.Name];
				object value = column.ConvertDisplayTextToDataValue( this.row, box.Text, out error );

				if ( null != error || ! this.row.GetEditorOwnerInfo( column ).SetValue( this.row, value ) )
				{
					box.Focus( );
					return;
				}
			}

			this.ParentForm.Close( );
		}
	}
}
