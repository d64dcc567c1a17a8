using System;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The summary dialog of a column: a check box for each summary type, checked where the band sums the column so; OK adds and removes the band's summaries to match.</summary>
	public class SummaryDialog : System.Windows.Forms.Form
	{
		private readonly UltraGridColumn column;

		internal SummaryDialog( UltraGridColumn column )
		{
			this.column = column;
			this.Text = column.Header.Caption;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = this.MaximizeBox = this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;

			// With BasedOnDataType a column that isn't numeric offers no Average or Sum.
			bool numeric = AllowRowSummaries.BasedOnDataType != column.AllowRowSummariesResolved || Utilities.IsNumericType( column.DataType );
			int top = 8;

			foreach ( SummaryType type in new SummaryType[] { SummaryType.Average, SummaryType.Count, SummaryType.Maximum, SummaryType.Minimum, SummaryType.Sum } )
			{
				if ( numeric || SummaryType.Count == type || SummaryType.Maximum == type || SummaryType.Minimum == type )
				{
					this.Controls.Add( new CheckBox { Text = type.ToString( ), Tag = type, Checked = null != this.Find( type ), Bounds = new Rectangle( 12, top, 160, 20 ) } );
					top += 22;
				}
			}

			Button ok = new Button { Text = SR.GetString( "SummaryDialogOkCaption" ), DialogResult = DialogResult.OK, Bounds = new Rectangle( 12, top + 8, 75, 23 ) };
			Button cancel = new Button { Text = SR.GetString( "SummaryDialogCancelCaption" ), DialogResult = DialogResult.Cancel, Bounds = new Rectangle( 93, top + 8, 75, 23 ) };
			ok.Click += delegate { this.Apply( ); };
			this.Controls.Add( ok );
			this.Controls.Add( cancel );
			this.AcceptButton = ok;
			this.CancelButton = cancel;
			this.ClientSize = new Size( 180, top + 39 );
		}

		/// <summary>The band's summary of the type over the column, or null.</summary>
		private SummarySettings Find( SummaryType type )
		{
			foreach ( SummarySettings summary in this.column.Band.Summaries )
			{
				if ( summary.SourceColumn == this.column && summary.SummaryType == type )
					return summary;
			}

			return null;
		}

		/// <summary>Adds a summary for each checked type the column lacks, keyed by the column's key and the type, and removes those unchecked.</summary>
		private void Apply( )
		{
			foreach ( Control control in this.Controls )
			{
				CheckBox box = control as CheckBox;
				SummarySettings summary = null == box ? null : this.Find( (SummaryType)box.Tag );

				if ( null != box && box.Checked && null == summary )
					this.column.Band.Summaries.Add( this.column.Key + box.Tag, (SummaryType)box.Tag, this.column );
				else if ( null != box && ! box.Checked && null != summary )
					this.column.Band.Summaries.Remove( summary );
			}
		}
	}
}
