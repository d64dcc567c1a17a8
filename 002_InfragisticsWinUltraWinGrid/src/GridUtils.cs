namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Helpers shared by the grid's objects.</summary>
	internal static class GridUtils
	{
		internal static UIElement ExtractExistingElement( System.Collections.ArrayList elements, System.Type type, bool remove )
		{
			return UIElement.ExtractExistingElement( elements, type, remove );
		}

		/// <summary>Throws when a required argument is null.</summary>
		internal static void ValidateNull( object value )
		{
			if ( null == value )
				throw new System.ArgumentNullException( );
		}

		/// <summary>True for a null or empty string.</summary>
		internal static bool IsEmpty( string value )
		{
			return null == value || 0 == value.Length;
		}

		/// <summary>The row and its ancestors, the root on top.</summary>
		internal static System.Collections.Generic.Stack<UltraGridRow> BuildParentChainStack( UltraGridRow row )
		{
			System.Collections.Generic.Stack<UltraGridRow> chain = new System.Collections.Generic.Stack<UltraGridRow>( );

			for ( ; null != row; row = row.ParentRow )
				chain.Push( row );

			return chain;
		}

		internal static void InitializeArray( int[] array, int value )
		{
			for ( int i = 0; i < array.Length; i++ )
				array[i] = value;
		}

		/// <summary>The grid whose element tree holds the element, or null.</summary>
		internal static UltraGridBase GetGridFromUIElement( UIElement element )
		{
			UltraGridUIElement gridElement = null == element ? null : element.ControlElement as UltraGridUIElement;

			return null == gridElement ? null : gridElement.Grid;
		}

		/// <summary>The header a row layout item stands for, or null.</summary>
		internal static HeaderBase GetHeaderFromLayoutItem( Infragistics.Win.Layout.ILayoutItem item )
		{
			return item as HeaderBase;
		}

		private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<UIElement, string> toolTipTexts = new System.Runtime.CompilerServices.ConditionalWeakTable<UIElement, string>( );
		private static readonly System.Runtime.CompilerServices.ConditionalWeakTable<System.Windows.Forms.Control, System.Windows.Forms.ToolTip> toolTips = new System.Runtime.CompilerServices.ConditionalWeakTable<System.Windows.Forms.Control, System.Windows.Forms.ToolTip>( );

		/// <summary>Gives the element a tool tip with the text (none for an empty text), shown while the mouse is over it.</summary>
		internal static void SetupElementToolTip( UIElement element, string text, bool alwaysShow )
		{
			toolTipTexts.Remove( element );

			System.Windows.Forms.Control control = element.Control;
			ControlUIElementBase root = element.ControlElement;

			if ( IsEmpty( text ) || null == control )
				return;

			toolTipTexts.Add( element, text );
			toolTips.GetValue( control, c =>
			{
				System.Windows.Forms.ToolTip toolTip = new System.Windows.Forms.ToolTip( );
				c.MouseMove += ( sender, e ) =>
				{
					UIElement under = root.ElementFromPoint( e.Location );
					string tip = null;

					for ( ; null != under && !toolTipTexts.TryGetValue( under, out tip ); under = under.Parent ) ;

					if ( toolTip.GetToolTip( c ) != ( tip ?? string.Empty ) )
						toolTip.SetToolTip( c, tip );
				};
				return toolTip;
			} );
		}

		/// <summary>The element of the type that the mouse is over in the element's control (the one under the mouse or its ancestor), or null.</summary>
		internal static UIElement GetHotTrackedElement( UIElement element, System.Type type )
		{
			ControlUIElementBase control = element.ControlElement;
			UIElement mouse = null == control ? null : control.MouseElement;
			return null == mouse ? null : mouse.GetAncestor( type );
		}

		/// <summary>Raises the dialog's cancelable Before event and, unless a handler cancels, shows the dialog over the grid; the dialog is disposed after.</summary>
		internal static void ShowDialog( UltraGridBase grid, System.Windows.Forms.Form dialog, GridEventIds id, System.ComponentModel.CancelEventArgs args )
		{
			using ( dialog )
			{
				grid.FireEvent( id, args );

				if ( ! args.Cancel )
					dialog.ShowDialog( grid );
			}
		}

		/// <summary>Sets the back and fore colours where flags still requests them, taking them out of flags.</summary>
		internal static void ResolveColors( ref AppearanceData appData, ref AppearancePropFlags flags, System.Drawing.Color backColor, System.Drawing.Color foreColor )
		{
			if ( 0 != ( flags & AppearancePropFlags.BackColor ) )
				appData.BackColor = backColor;

			if ( 0 != ( flags & AppearancePropFlags.ForeColor ) )
				appData.ForeColor = foreColor;

			flags &= ~( AppearancePropFlags.BackColor | AppearancePropFlags.ForeColor );
		}

		/// <summary>True when the element's row is drawn hot-tracked: the mouse is over the row.</summary>
		internal static bool IsRowHotTracking( UIElement element )
		{
			UIElement row = GetHotTrackedElement( element, typeof( RowUIElementBase ) );
			return null != row && row.GetContext( typeof( UltraGridRow ) ) == element.GetContext( typeof( UltraGridRow ) );
		}
	}
}
