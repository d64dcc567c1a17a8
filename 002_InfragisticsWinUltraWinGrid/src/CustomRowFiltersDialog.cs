using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Infragistics.Shared;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>A column's custom filter: a row of operator and operand for each condition, joined by And or Or; OK makes them the column's filter.</summary>
	public class CustomRowFiltersDialog : Form
	{
		private readonly ColumnFilter columnFilter;
		private readonly ComboBox logicalOperator = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle( 8, 8, 80, 21 ) };
		private readonly List<ComboBox> operators = new List<ComboBox>( );
		private readonly List<TextBox> operands = new List<TextBox>( );
		private readonly Button addButton = new Button { Text = SR.GetString( "CustomRowFiltersDialogAddCaption" ) };
		private readonly Button okButton = new Button { Text = SR.GetString( "CustomRowFiltersDialogOkCaption" ) };
		private readonly Button cancelButton = new Button { Text = SR.GetString( "CustomRowFiltersDialogCancelCaption" ), DialogResult = DialogResult.Cancel };

		/// <summary>A row for each of the filter's conditions and an empty one.</summary>
		internal CustomRowFiltersDialog( ColumnFilter columnFilter )
		{
			this.columnFilter = columnFilter;
			this.Text = columnFilter.Column.Header.Caption;
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MinimizeBox = this.MaximizeBox = this.ShowInTaskbar = false;
			this.StartPosition = FormStartPosition.CenterParent;
			this.AcceptButton = this.okButton;
			this.CancelButton = this.cancelButton;
			this.logicalOperator.Items.AddRange( new object[] { FilterLogicalOperator.And, FilterLogicalOperator.Or } );
			this.logicalOperator.SelectedItem = columnFilter.LogicalOperator;
			this.Controls.AddRange( new Control[] { this.logicalOperator, this.addButton, this.okButton, this.cancelButton } );

			foreach ( FilterCondition condition in columnFilter.FilterConditions )
				this.AddCondition( condition.ComparisionOperator, condition.CompareValue );

			this.AddCondition( FilterComparisionOperator.Equals, null );
			this.addButton.Click += delegate { this.AddCondition( FilterComparisionOperator.Equals, null ); };
			this.okButton.Click += delegate { this.Apply( ); };
		}

		/// <summary>Adds a row of operator and operand below the others; the buttons move below it and stay last in the tab order.</summary>
		private void AddCondition( FilterComparisionOperator comparisionOperator, object operand )
		{
			int top = 37 + 27 * this.operators.Count;
			ComboBox combo = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Bounds = new Rectangle( 8, top, 140, 21 ) };
			TextBox box = new TextBox { Bounds = new Rectangle( 154, top, 160, 20 ), Text = Convert.ToString( operand ) };

			foreach ( FilterComparisionOperator value in Enum.GetValues( typeof( FilterComparisionOperator ) ) )
			{
				if ( FilterComparisionOperator.Custom != value )
					combo.Items.Add( value );
			}

			combo.SelectedItem = comparisionOperator;
			this.operators.Add( combo );
			this.operands.Add( box );
			this.Controls.Add( combo );
			this.Controls.Add( box );
			this.addButton.TabIndex = this.Controls.Count;
			this.okButton.TabIndex = this.Controls.Count + 1;
			this.cancelButton.TabIndex = this.Controls.Count + 2;
			this.addButton.Bounds = new Rectangle( 8, top + 35, 75, 23 );
			this.okButton.Bounds = new Rectangle( 158, top + 35, 75, 23 );
			this.cancelButton.Bounds = new Rectangle( 239, top + 35, 75, 23 );
			this.ClientSize = new Size( 322, top + 66 );
		}

		/// <summary>OK: the rows with an operand become the filter's conditions, joined as chosen, in one filter change, and the dialog closes; a pattern refused keeps it open at its box.</summary>
		private void Apply( )
		{
			List<FilterCondition> conditions = new List<FilterCondition>( );

			for ( int i = 0; i < this.operands.Count; i++ )
			{
				if ( 0 == this.operands[i].Text.Length )
					continue;

				try
				{
					conditions.Add( new FilterCondition( this.columnFilter.Column, (FilterComparisionOperator)this.operators[i].SelectedItem, this.operands[i].Text ) );
				}
				catch ( ArgumentException )
				{
					this.operands[i].Focus( );
					return;
				}
			}

			foreach ( FilterCondition condition in conditions )
				condition.Initialize( this.columnFilter.FilterConditions );

			this.columnFilter.Change( (FilterLogicalOperator)this.logicalOperator.SelectedItem, conditions );

			this.DialogResult = DialogResult.OK;
		}
	}
}
