/*
 * Holds grid behaviour and look settings that can be attached either to one band or to the whole
 * layout, and works out which value applies to a given band. Each setting is a private field
 * behind a public property whose setter stores a changed value and then reports it through
 * NotifyPropChange. Every XResolved(band) method passes a field selector to the static Resolve,
 * which reads the band's override, then the layout's, and never this instance's own fields.
 * Appearances live in a dictionary of AppearanceHolder objects keyed by PropertyIds and made on
 * first use. Serialization writes only settings that differ from their unset value and reads them
 * back by entry name, while InitializeFrom copies another override and reports a single Override
 * change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.Serialization;
using Infragistics.Shared;
using Infragistics.Shared.Serialization;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>Behaviour settings of a band or of the layout; XResolved(band) takes the band's, else the layout's, else the default.</summary>
	[Serializable]
	public class UltraGridOverride : SubObjectBase, ISerializable
	{
		/// <summary>
		/// Each enum field starts at its type's 0 member, which GetObjectData and Resolve both
		/// treat as unset: such a value is never written on save, and on a band it never beats the
		/// layout's value.
		/// </summary>
		private AllowColSwapping allowColSwapping;
		private CellClickAction cellClickAction;
		private FixedHeaderIndicator fixedHeaderIndicator;
		private FixedRowIndicator fixedRowIndicator;
		private FixedRowStyle fixedRowStyle;
		private HeaderCheckBoxAlignment headerCheckBoxAlignment;
		private HeaderCheckBoxSynchronization headerCheckBoxSynchronization;
		private HeaderCheckBoxVisibility headerCheckBoxVisibility;
		private HeaderClickAction headerClickAction;
		private HeaderPlacement headerPlacement;
		private DefaultableBoolean hiddenWhenGroupBy;
		private SortDirection initialSortDirection;
		private RowSelectorNumberStyle rowSelectorNumberStyle;
		private RowSizing rowSizing;
		private SelectType selectTypeRow;
		private SupportDataErrorInfo supportDataErrorInfo;
		private ShowExpansionIndicator expansionIndicator;
		private MergedCellStyle mergedCellStyle;
		/// <summary>
		/// A reference setting whose unset value is null; neither GetObjectData nor the
		/// deserializing constructor has an entry for it, and InitializeFrom copies the reference,
		/// so both overrides then share one template object.
		/// </summary>
		private UltraGridRowEditTemplate rowEditTemplate;
		private RowEditTemplateUIType rowEditTemplateUIType;
		private TemplateAddRowLocation templateAddRowLocation;
		/// <summary>
		/// -1 is this field's unset value, unlike the enums' 0, so 0 is a real padding that can
		/// override the layout's; GetObjectData skips -1 and CellPaddingResolved hands -1 to
		/// Resolve as the unset value.
		/// </summary>
		private int cellPadding = -1;
		/// <summary>
		/// Uses the same -1 sentinel as cellPadding, in GetObjectData and in CellSpacingResolved
		/// alike.
		/// </summary>
		private int cellSpacing = -1;
		private UIElementBorderStyle borderStyleCell;
		private UIElementBorderStyle borderStyleRow;
		private UIElementBorderStyle borderStyleHeader;
		private UIElementBorderStyle borderStyleRowSelector;
		private UIElementBorderStyle borderStyleSummaryValue;
		private UIElementBorderStyle borderStyleSummaryFooterCaption;
		private FilterUIType filterUIType;
		private FilterOperatorDefaultValue filterOperatorDefaultValue;
		private AllowRowSummaries allowRowSummaries;
		private DefaultableBoolean allowHeaderEdit;
		/// <summary>
		/// 0 is unset here, so a stored 0 on a band or layout falls through to the next level and
		/// finally to 1 in ActiveCellBorderThicknessResolved; a thickness of 0 can't be chosen
		/// through Resolve.
		/// </summary>
		private int activeCellBorderThickness;
		/// <summary>
		/// Has a key only for ids whose holder GetHolder has made, whether through a getter, a
		/// setter, loading or InitializeFrom; an id with no key counts as having no appearance in
		/// GetAppearanceIfSet.
		/// </summary>
		private readonly Dictionary<PropertyIds, AppearanceHolder> appearanceHolders = new Dictionary<PropertyIds, AppearanceHolder>( );

		/// <summary>
		/// Leaves every enum at 0, CellPadding and CellSpacing at -1 and no appearance holders, so
		/// until a property is set this override adds nothing when Resolve or GetAppearances reads
		/// it.
		/// </summary>
		public UltraGridOverride( )
		{
		}

		/// <summary>
		/// Called when a formatter rebuilds the object; the saved entries are walked in whatever
		/// order they come, and a setting with no entry keeps its field initializer, so a missing
		/// CellPadding stays -1 rather than 0. Fields are assigned directly, with no
		/// NotifyPropChange call.
		/// </summary>
		protected UltraGridOverride( SerializationInfo info, StreamingContext context )
		{
			foreach ( SerializationEntry entry in info )
			{
				// Matching is by the exact strings GetObjectData writes, so renaming a saved name
				// means changing both places or older saved data stops loading into that field.
				switch ( entry.Name )
				{
					case "AllowColSwapping":
						// Each case passes the entry, the expected type and the field's current
						// value to Utils.DeserializeProperty and casts the result back to the
						// field's own type.
						this.allowColSwapping = (AllowColSwapping)Utils.DeserializeProperty( entry, typeof( AllowColSwapping ), this.allowColSwapping );
						break;
					case "CellClickAction":
						this.cellClickAction = (CellClickAction)Utils.DeserializeProperty( entry, typeof( CellClickAction ), this.cellClickAction );
						break;
					case "FixedHeaderIndicator":
						this.fixedHeaderIndicator = (FixedHeaderIndicator)Utils.DeserializeProperty( entry, typeof( FixedHeaderIndicator ), this.fixedHeaderIndicator );
						break;
					case "FixedRowIndicator":
						this.fixedRowIndicator = (FixedRowIndicator)Utils.DeserializeProperty( entry, typeof( FixedRowIndicator ), this.fixedRowIndicator );
						break;
					case "FixedRowStyle":
						this.fixedRowStyle = (FixedRowStyle)Utils.DeserializeProperty( entry, typeof( FixedRowStyle ), this.fixedRowStyle );
						break;
					case "HeaderCheckBoxAlignment":
						this.headerCheckBoxAlignment = (HeaderCheckBoxAlignment)Utils.DeserializeProperty( entry, typeof( HeaderCheckBoxAlignment ), this.headerCheckBoxAlignment );
						break;
					case "HeaderCheckBoxSynchronization":
						this.headerCheckBoxSynchronization = (HeaderCheckBoxSynchronization)Utils.DeserializeProperty( entry, typeof( HeaderCheckBoxSynchronization ), this.headerCheckBoxSynchronization );
						break;
					case "HeaderCheckBoxVisibility":
						this.headerCheckBoxVisibility = (HeaderCheckBoxVisibility)Utils.DeserializeProperty( entry, typeof( HeaderCheckBoxVisibility ), this.headerCheckBoxVisibility );
						break;
					case "HeaderClickAction":
						this.headerClickAction = (HeaderClickAction)Utils.DeserializeProperty( entry, typeof( HeaderClickAction ), this.headerClickAction );
						break;
					case "HeaderPlacement":
						this.headerPlacement = (HeaderPlacement)Utils.DeserializeProperty( entry, typeof( HeaderPlacement ), this.headerPlacement );
						break;
					case "HiddenWhenGroupBy":
						this.hiddenWhenGroupBy = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.hiddenWhenGroupBy );
						break;
					case "InitialSortDirection":
						this.initialSortDirection = (SortDirection)Utils.DeserializeProperty( entry, typeof( SortDirection ), this.initialSortDirection );
						break;
					case "RowSelectorNumberStyle":
						this.rowSelectorNumberStyle = (RowSelectorNumberStyle)Utils.DeserializeProperty( entry, typeof( RowSelectorNumberStyle ), this.rowSelectorNumberStyle );
						break;
					case "RowSizing":
						this.rowSizing = (RowSizing)Utils.DeserializeProperty( entry, typeof( RowSizing ), this.rowSizing );
						break;
					case "SelectTypeRow":
						this.selectTypeRow = (SelectType)Utils.DeserializeProperty( entry, typeof( SelectType ), this.selectTypeRow );
						break;
					case "SupportDataErrorInfo":
						this.supportDataErrorInfo = (SupportDataErrorInfo)Utils.DeserializeProperty( entry, typeof( SupportDataErrorInfo ), this.supportDataErrorInfo );
						break;
					case "ExpansionIndicator":
						this.expansionIndicator = (ShowExpansionIndicator)Utils.DeserializeProperty( entry, typeof( ShowExpansionIndicator ), this.expansionIndicator );
						break;
					case "MergedCellStyle":
						this.mergedCellStyle = (MergedCellStyle)Utils.DeserializeProperty( entry, typeof( MergedCellStyle ), this.mergedCellStyle );
						break;
					case "RowEditTemplateUIType":
						this.rowEditTemplateUIType = (RowEditTemplateUIType)Utils.DeserializeProperty( entry, typeof( RowEditTemplateUIType ), this.rowEditTemplateUIType );
						break;
					case "TemplateAddRowLocation":
						this.templateAddRowLocation = (TemplateAddRowLocation)Utils.DeserializeProperty( entry, typeof( TemplateAddRowLocation ), this.templateAddRowLocation );
						break;
					case "CellPadding":
						// The int settings go through the same helper with typeof(int); a
						// CellPadding of -1 never appears here because GetObjectData leaves it
						// out.
						this.cellPadding = (int)Utils.DeserializeProperty( entry, typeof( int ), this.cellPadding );
						break;
					case "CellSpacing":
						this.cellSpacing = (int)Utils.DeserializeProperty( entry, typeof( int ), this.cellSpacing );
						break;
					case "BorderStyleCell":
						this.borderStyleCell = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleCell );
						break;
					case "BorderStyleRow":
						this.borderStyleRow = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleRow );
						break;
					case "BorderStyleHeader":
						this.borderStyleHeader = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleHeader );
						break;
					case "BorderStyleRowSelector":
						this.borderStyleRowSelector = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleRowSelector );
						break;
					case "BorderStyleSummaryValue":
						this.borderStyleSummaryValue = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleSummaryValue );
						break;
					case "BorderStyleSummaryFooterCaption":
						this.borderStyleSummaryFooterCaption = (UIElementBorderStyle)Utils.DeserializeProperty( entry, typeof( UIElementBorderStyle ), this.borderStyleSummaryFooterCaption );
						break;
					case "FilterUIType":
						this.filterUIType = (FilterUIType)Utils.DeserializeProperty( entry, typeof( FilterUIType ), this.filterUIType );
						break;
					case "FilterOperatorDefaultValue":
						this.filterOperatorDefaultValue = (FilterOperatorDefaultValue)Utils.DeserializeProperty( entry, typeof( FilterOperatorDefaultValue ), this.filterOperatorDefaultValue );
						break;
					case "AllowRowSummaries":
						this.allowRowSummaries = (AllowRowSummaries)Utils.DeserializeProperty( entry, typeof( AllowRowSummaries ), this.allowRowSummaries );
						break;
					case "AllowHeaderEdit":
						this.allowHeaderEdit = (DefaultableBoolean)Utils.DeserializeProperty( entry, typeof( DefaultableBoolean ), this.allowHeaderEdit );
						break;
					case "ActiveCellBorderThickness":
						this.activeCellBorderThickness = (int)Utils.DeserializeProperty( entry, typeof( int ), 0 );
						break;
					// Names that match no case arrive here; a value that isn't an Appearance is
					// ignored, while an Appearance's name goes through Enum.Parse, which throws
					// ArgumentException for a name that is not a PropertyIds member. Assigning the
					// holder's Appearance also creates the holder, so the id then has a key.
					default:
						// An appearance is saved under its PropertyIds name.
						if ( entry.Value is Appearance )
							this.GetHolder( (PropertyIds)Enum.Parse( typeof( PropertyIds ), entry.Name ) ).Appearance = (Appearance)entry.Value;
						break;
				}
			}
		}

		/// <summary>
		/// Writes each setting only when it differs from its unset value, 0 for the enums and
		/// ActiveCellBorderThickness and -1 for CellPadding and CellSpacing, so a fresh override
		/// saves no entries at all. For example CellPadding 0 is written because it isn't -1, while
		/// ActiveCellBorderThickness 0 is not written.
		/// </summary>
		void ISerializable.GetObjectData( SerializationInfo info, StreamingContext context )
		{
			// The cast compares the enum's numeric value with 0, the same value Resolve treats as
			// unset through default(T).
			if ( 0 != (int)this.allowColSwapping )
				Utils.SerializeProperty( info, "AllowColSwapping", this.allowColSwapping );

			if ( 0 != (int)this.cellClickAction )
				Utils.SerializeProperty( info, "CellClickAction", this.cellClickAction );

			if ( 0 != (int)this.fixedHeaderIndicator )
				Utils.SerializeProperty( info, "FixedHeaderIndicator", this.fixedHeaderIndicator );

			if ( 0 != (int)this.fixedRowIndicator )
				Utils.SerializeProperty( info, "FixedRowIndicator", this.fixedRowIndicator );

			if ( 0 != (int)this.fixedRowStyle )
				Utils.SerializeProperty( info, "FixedRowStyle", this.fixedRowStyle );

			if ( 0 != (int)this.headerCheckBoxAlignment )
				Utils.SerializeProperty( info, "HeaderCheckBoxAlignment", this.headerCheckBoxAlignment );

			if ( 0 != (int)this.headerCheckBoxSynchronization )
				Utils.SerializeProperty( info, "HeaderCheckBoxSynchronization", this.headerCheckBoxSynchronization );

			if ( 0 != (int)this.headerCheckBoxVisibility )
				Utils.SerializeProperty( info, "HeaderCheckBoxVisibility", this.headerCheckBoxVisibility );

			if ( 0 != (int)this.headerClickAction )
				Utils.SerializeProperty( info, "HeaderClickAction", this.headerClickAction );

			if ( 0 != (int)this.headerPlacement )
				Utils.SerializeProperty( info, "HeaderPlacement", this.headerPlacement );

			if ( 0 != (int)this.hiddenWhenGroupBy )
				Utils.SerializeProperty( info, "HiddenWhenGroupBy", this.hiddenWhenGroupBy );

			if ( 0 != (int)this.initialSortDirection )
				Utils.SerializeProperty( info, "InitialSortDirection", this.initialSortDirection );

			if ( 0 != (int)this.rowSelectorNumberStyle )
				Utils.SerializeProperty( info, "RowSelectorNumberStyle", this.rowSelectorNumberStyle );

			if ( 0 != (int)this.rowSizing )
				Utils.SerializeProperty( info, "RowSizing", this.rowSizing );

			if ( 0 != (int)this.selectTypeRow )
				Utils.SerializeProperty( info, "SelectTypeRow", this.selectTypeRow );

			if ( 0 != (int)this.supportDataErrorInfo )
				Utils.SerializeProperty( info, "SupportDataErrorInfo", this.supportDataErrorInfo );

			if ( 0 != (int)this.expansionIndicator )
				Utils.SerializeProperty( info, "ExpansionIndicator", this.expansionIndicator );

			if ( 0 != (int)this.mergedCellStyle )
				Utils.SerializeProperty( info, "MergedCellStyle", this.mergedCellStyle );

			if ( 0 != (int)this.rowEditTemplateUIType )
				Utils.SerializeProperty( info, "RowEditTemplateUIType", this.rowEditTemplateUIType );

			if ( 0 != (int)this.templateAddRowLocation )
				Utils.SerializeProperty( info, "TemplateAddRowLocation", this.templateAddRowLocation );

			// Tested against -1 rather than 0 to match the field initializer, so a loaded object
			// without this entry gets -1 back.
			if ( -1 != this.cellPadding )
				Utils.SerializeProperty( info, "CellPadding", this.cellPadding );

			if ( -1 != this.cellSpacing )
				Utils.SerializeProperty( info, "CellSpacing", this.cellSpacing );

			if ( 0 != (int)this.borderStyleCell )
				Utils.SerializeProperty( info, "BorderStyleCell", this.borderStyleCell );

			if ( 0 != (int)this.borderStyleRow )
				Utils.SerializeProperty( info, "BorderStyleRow", this.borderStyleRow );

			if ( 0 != (int)this.borderStyleHeader )
				Utils.SerializeProperty( info, "BorderStyleHeader", this.borderStyleHeader );

			if ( 0 != (int)this.borderStyleRowSelector )
				Utils.SerializeProperty( info, "BorderStyleRowSelector", this.borderStyleRowSelector );

			if ( 0 != (int)this.borderStyleSummaryValue )
				Utils.SerializeProperty( info, "BorderStyleSummaryValue", this.borderStyleSummaryValue );

			if ( 0 != (int)this.borderStyleSummaryFooterCaption )
				Utils.SerializeProperty( info, "BorderStyleSummaryFooterCaption", this.borderStyleSummaryFooterCaption );

			if ( 0 != (int)this.filterUIType )
				Utils.SerializeProperty( info, "FilterUIType", this.filterUIType );

			if ( 0 != (int)this.filterOperatorDefaultValue )
				Utils.SerializeProperty( info, "FilterOperatorDefaultValue", this.filterOperatorDefaultValue );

			if ( 0 != (int)this.allowRowSummaries )
				Utils.SerializeProperty( info, "AllowRowSummaries", this.allowRowSummaries );

			if ( 0 != (int)this.allowHeaderEdit )
				Utils.SerializeProperty( info, "AllowHeaderEdit", this.allowHeaderEdit );

			if ( 0 != this.activeCellBorderThickness )
				Utils.SerializeProperty( info, "ActiveCellBorderThickness", this.activeCellBorderThickness );

			// Appearances are written under pair.Key.ToString(), the form the constructor's
			// default case turns back with Enum.Parse; only holders whose HasAppearance is true
			// are written, and what is written is their RootAppearance.
			foreach ( KeyValuePair<PropertyIds, AppearanceHolder> pair in this.appearanceHolders )
			{
				if ( pair.Value.HasAppearance )
					Utils.SerializeProperty( info, pair.Key.ToString( ), pair.Value.RootAppearance );
			}
		}

		/// <summary>
		/// Like most setters here, an equal value is ignored with no notification; otherwise the
		/// field is stored first and NotifyPropChange is called afterwards with the property's own
		/// id, so a handler reading the property sees the new value.
		/// </summary>
		public AllowColSwapping AllowColSwapping
		{
			get { return this.allowColSwapping; }
			set
			{
				if ( this.allowColSwapping != value )
				{
					this.allowColSwapping = value;
					this.NotifyPropChange( PropertyIds.AllowColSwapping );
				}
			}
		}

		/// <summary>
		/// Reads nothing from this instance: the result depends only on the band's override and its
		/// layout's override. Neither set gives NotAllowed; band unset and layout set gives the
		/// layout's value.
		/// </summary>
		internal AllowColSwapping AllowColSwappingResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.allowColSwapping, AllowColSwapping.NotAllowed );
		}

		public CellClickAction CellClickAction
		{
			get { return this.cellClickAction; }
			set
			{
				if ( this.cellClickAction != value )
				{
					this.cellClickAction = value;
					this.NotifyPropChange( PropertyIds.CellClickAction );
				}
			}
		}

		/// <summary>
		/// A null band returns Edit at once, since Resolve then has no band and no layout to read;
		/// Edit is also the answer when both levels hold 0.
		/// </summary>
		internal CellClickAction CellClickActionResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.cellClickAction, CellClickAction.Edit );
		}

		public FixedHeaderIndicator FixedHeaderIndicator
		{
			get { return this.fixedHeaderIndicator; }
			set
			{
				if ( this.fixedHeaderIndicator != value )
				{
					this.fixedHeaderIndicator = value;
					this.NotifyPropChange( PropertyIds.FixedHeaderIndicator );
				}
			}
		}

		/// <summary>
		/// Button is the fallback; a band that holds the enum's 0 member is treated as unset and so
		/// takes the layout's value.
		/// </summary>
		internal FixedHeaderIndicator FixedHeaderIndicatorResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.fixedHeaderIndicator, FixedHeaderIndicator.Button );
		}

		/// <summary>Where each column header shows its check box.</summary>
		public HeaderCheckBoxAlignment HeaderCheckBoxAlignment
		{
			get { return this.headerCheckBoxAlignment; }
			set
			{
				if ( this.headerCheckBoxAlignment != value )
				{
					this.headerCheckBoxAlignment = value;
					this.NotifyPropChange( PropertyIds.HeaderCheckBoxAlignment );
				}
			}
		}

		/// <summary>
		/// The three header check box settings resolve independently, so a band may take its
		/// visibility from the layout while its alignment comes from its own override, with Left as
		/// the final fallback.
		/// </summary>
		internal HeaderCheckBoxAlignment HeaderCheckBoxAlignmentResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.headerCheckBoxAlignment, HeaderCheckBoxAlignment.Left );
		}

		/// <summary>Which rows a header check box checks: those under the header, or all the band's.</summary>
		public HeaderCheckBoxSynchronization HeaderCheckBoxSynchronization
		{
			get { return this.headerCheckBoxSynchronization; }
			set
			{
				if ( this.headerCheckBoxSynchronization != value )
				{
					this.headerCheckBoxSynchronization = value;
					this.NotifyPropChange( PropertyIds.HeaderCheckBoxSynchronization );
				}
			}
		}

		/// <summary>
		/// RowsCollection is returned when neither override holds a nonzero value.
		/// </summary>
		internal HeaderCheckBoxSynchronization HeaderCheckBoxSynchronizationResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.headerCheckBoxSynchronization, HeaderCheckBoxSynchronization.RowsCollection );
		}

		/// <summary>Whether column headers show a check box that checks or unchecks their column's cells.</summary>
		public HeaderCheckBoxVisibility HeaderCheckBoxVisibility
		{
			get { return this.headerCheckBoxVisibility; }
			set
			{
				if ( this.headerCheckBoxVisibility != value )
				{
					this.headerCheckBoxVisibility = value;
					this.NotifyPropChange( PropertyIds.HeaderCheckBoxVisibility );
				}
			}
		}

		/// <summary>
		/// Never is returned when neither override holds a nonzero value.
		/// </summary>
		internal HeaderCheckBoxVisibility HeaderCheckBoxVisibilityResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.headerCheckBoxVisibility, HeaderCheckBoxVisibility.Never );
		}

		/// <summary>Whether the row selectors of the top rows show a button that fixes or unfixes the row; by default none.</summary>
		public FixedRowIndicator FixedRowIndicator
		{
			get { return this.fixedRowIndicator; }
			set
			{
				if ( this.fixedRowIndicator != value )
				{
					this.fixedRowIndicator = value;
					this.NotifyPropChange( PropertyIds.FixedRowIndicator );
				}
			}
		}

		/// <summary>
		/// None is returned when neither override holds a nonzero value.
		/// </summary>
		internal FixedRowIndicator FixedRowIndicatorResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.fixedRowIndicator, FixedRowIndicator.None );
		}

		/// <summary>Where the fixed rows stay while the others scroll: at the top of the rows area (by default) or at the bottom.</summary>
		public FixedRowStyle FixedRowStyle
		{
			get { return this.fixedRowStyle; }
			set
			{
				if ( this.fixedRowStyle != value )
				{
					this.fixedRowStyle = value;
					this.NotifyPropChange( PropertyIds.FixedRowStyle );
				}
			}
		}

		/// <summary>
		/// Top is returned when neither override holds a nonzero value.
		/// </summary>
		internal FixedRowStyle FixedRowStyleResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.fixedRowStyle, FixedRowStyle.Top );
		}

		public HeaderClickAction HeaderClickAction
		{
			get { return this.headerClickAction; }
			set
			{
				if ( this.headerClickAction != value )
				{
					this.headerClickAction = value;
					this.NotifyPropChange( PropertyIds.HeaderClickAction );
				}
			}
		}

		/// <summary>
		/// SortSingle is the fallback; a band's nonzero value wins even when the layout also sets
		/// one, so band and layout holding two different nonzero values give the band's.
		/// </summary>
		internal HeaderClickAction HeaderClickActionResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.headerClickAction, HeaderClickAction.SortSingle );
		}

		/// <summary>Where the band headers show: above each break in the band's rows (by default), once per rows island or grouped island, or fixed at the top of the rows area.</summary>
		public HeaderPlacement HeaderPlacement
		{
			get { return this.headerPlacement; }
			set
			{
				if ( this.headerPlacement != value )
				{
					this.headerPlacement = value;
					this.NotifyPropChange( PropertyIds.HeaderPlacement );
				}
			}
		}

		/// <summary>
		/// RepeatOnBreak is returned when neither override holds a nonzero value.
		/// </summary>
		internal HeaderPlacement HeaderPlacementResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.headerPlacement, HeaderPlacement.RepeatOnBreak );
		}

		public DefaultableBoolean HiddenWhenGroupBy
		{
			get { return this.hiddenWhenGroupBy; }
			set
			{
				if ( this.hiddenWhenGroupBy != value )
				{
					this.hiddenWhenGroupBy = value;
					this.NotifyPropChange( PropertyIds.HiddenWhenGroupBy );
				}
			}
		}

		/// <summary>
		/// DefaultableBoolean's 0 member counts as unset, so a band holding it defers to the
		/// layout, and with both levels at 0 the answer is True.
		/// </summary>
		internal DefaultableBoolean HiddenWhenGroupByResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.hiddenWhenGroupBy, DefaultableBoolean.True );
		}

		public SortDirection InitialSortDirection
		{
			get { return this.initialSortDirection; }
			set
			{
				if ( this.initialSortDirection != value )
				{
					this.initialSortDirection = value;
					this.NotifyPropChange( PropertyIds.InitialSortDirection );
				}
			}
		}

		/// <summary>The number the row selectors show.</summary>
		public RowSelectorNumberStyle RowSelectorNumberStyle
		{
			get { return this.rowSelectorNumberStyle; }
			set
			{
				if ( this.rowSelectorNumberStyle != value )
				{
					this.rowSelectorNumberStyle = value;
					this.NotifyPropChange( PropertyIds.RowSelectorNumberStyle );
				}
			}
		}

		/// <summary>When rows show an expansion indicator; by default, where they have child rows.</summary>
		public ShowExpansionIndicator ExpansionIndicator
		{
			get { return this.expansionIndicator; }
			set
			{
				if ( this.expansionIndicator != value )
				{
					this.expansionIndicator = value;
					this.NotifyPropChange( PropertyIds.ExpansionIndicator );
				}
			}
		}

		/// <summary>
		/// None is returned when neither override holds a nonzero value.
		/// </summary>
		internal RowSelectorNumberStyle RowSelectorNumberStyleResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.rowSelectorNumberStyle, RowSelectorNumberStyle.None );
		}

		/// <summary>Whether the user may size rows by dragging a row selector's bottom edge.</summary>
		public RowSizing RowSizing
		{
			get { return this.rowSizing; }
			set
			{
				if ( this.rowSizing != value )
				{
					this.rowSizing = value;
					this.NotifyPropChange( PropertyIds.RowSizing );
				}
			}
		}

		/// <summary>
		/// Fixed is returned when neither override holds a nonzero value.
		/// </summary>
		internal RowSizing RowSizingResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.rowSizing, RowSizing.Fixed );
		}

		/// <summary>How a click selects the band's rows: none, one, or several (the default).</summary>
		public SelectType SelectTypeRow
		{
			get { return this.selectTypeRow; }
			set
			{
				if ( this.selectTypeRow != value )
				{
					this.selectTypeRow = value;
					this.NotifyPropChange( PropertyIds.SelectTypeRow );
				}
			}
		}

		/// <summary>
		/// Extended is returned when neither override holds a nonzero value.
		/// </summary>
		internal SelectType SelectTypeRowResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.selectTypeRow, SelectType.Extended );
		}

		/// <summary>Whether the errors that rows' items report through IDataErrorInfo are shown.</summary>
		public SupportDataErrorInfo SupportDataErrorInfo
		{
			get { return this.supportDataErrorInfo; }
			set
			{
				if ( this.supportDataErrorInfo != value )
				{
					this.supportDataErrorInfo = value;
					this.NotifyPropChange( PropertyIds.SupportDataErrorInfo );
				}
			}
		}

		/// <summary>
		/// None is returned when neither override holds a nonzero value.
		/// </summary>
		internal SupportDataErrorInfo SupportDataErrorInfoResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.supportDataErrorInfo, SupportDataErrorInfo.None );
		}

		/// <summary>
		/// The fallback is the enum's Default member itself, so with nothing set, callers get
		/// Default back rather than a concrete choice.
		/// </summary>
		internal ShowExpansionIndicator ExpansionIndicatorResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.expansionIndicator, ShowExpansionIndicator.Default );
		}

		/// <summary>Takes every setting of the source, with copies of its appearances.</summary>
		internal void InitializeFrom( UltraGridOverride source, PropertyCategories propertyCategories )
		{
			// Fields are assigned directly, so none of the per-property notifications fire; the
			// one Override notification at the end stands for the whole copy.
			this.allowColSwapping = source.allowColSwapping;
			this.cellClickAction = source.cellClickAction;
			this.fixedHeaderIndicator = source.fixedHeaderIndicator;
			this.fixedRowIndicator = source.fixedRowIndicator;
			this.fixedRowStyle = source.fixedRowStyle;
			this.headerCheckBoxAlignment = source.headerCheckBoxAlignment;
			this.headerCheckBoxSynchronization = source.headerCheckBoxSynchronization;
			this.headerCheckBoxVisibility = source.headerCheckBoxVisibility;
			this.headerClickAction = source.headerClickAction;
			this.headerPlacement = source.headerPlacement;
			this.hiddenWhenGroupBy = source.hiddenWhenGroupBy;
			this.initialSortDirection = source.initialSortDirection;
			this.rowSelectorNumberStyle = source.rowSelectorNumberStyle;
			this.rowSizing = source.rowSizing;
			this.selectTypeRow = source.selectTypeRow;
			this.supportDataErrorInfo = source.supportDataErrorInfo;
			this.expansionIndicator = source.expansionIndicator;
			this.mergedCellStyle = source.mergedCellStyle;
			this.rowEditTemplate = source.rowEditTemplate;
			this.rowEditTemplateUIType = source.rowEditTemplateUIType;
			this.templateAddRowLocation = source.templateAddRowLocation;
			this.cellPadding = source.cellPadding;
			this.cellSpacing = source.cellSpacing;
			this.borderStyleCell = source.borderStyleCell;
			this.borderStyleRow = source.borderStyleRow;
			this.borderStyleHeader = source.borderStyleHeader;
			this.borderStyleRowSelector = source.borderStyleRowSelector;
			this.borderStyleSummaryValue = source.borderStyleSummaryValue;
			this.borderStyleSummaryFooterCaption = source.borderStyleSummaryFooterCaption;
			this.filterUIType = source.filterUIType;
			this.filterOperatorDefaultValue = source.filterOperatorDefaultValue;
			this.allowRowSummaries = source.allowRowSummaries;
			this.allowHeaderEdit = source.allowHeaderEdit;
			this.activeCellBorderThickness = source.activeCellBorderThickness;

			// Keys from both dictionaries are used, so an id only this override holds is also
			// reset from the source, with null passed to Utils.Clone where the source has no
			// holder. ToArray takes the union first because GetHolder adds keys for ids only the
			// source has, and changing a Dictionary while its Keys are being enumerated throws
			// InvalidOperationException.
			foreach ( PropertyIds id in this.appearanceHolders.Keys.Union( source.appearanceHolders.Keys ).ToArray( ) )
				this.GetHolder( id ).Appearance = (Appearance)Utils.Clone( source.GetAppearanceIfSet( id ) );

			// Sent once all fields and appearances are in place, so a handler sees the finished
			// copy.
			this.NotifyPropChange( PropertyIds.Override );
		}

		/// <summary>The band's setting, else the layout's, else defaultValue; a setting whose value is unset (by default 0, Default or null) is skipped.</summary>
		private static T Resolve<T>( UltraGridBand band, Func<UltraGridOverride, T> setting, T defaultValue, T unset = default( T ) )
		{
			// Override is read only when HasOverride is true, and the selector runs twice on the
			// override that wins, once to test and once to return. Equals is object.Equals, so
			// boxed enums and ints compare by value and a null reference equals a null unset.
			// Worked case with unset -1: band -1 and layout 4 give 4, band 0 and layout 4 give 0,
			// and both -1 give the default.
			if ( null != band && band.HasOverride && ! Equals( setting( band.Override ), unset ) )
				return setting( band.Override );

			// A null band skips both levels and returns defaultValue; a band whose Layout is null
			// skips only the layout step.
			UltraGridLayout layout = null == band ? null : band.Layout;

			if ( null != layout && layout.HasOverride && ! Equals( setting( layout.Override ), unset ) )
				return setting( layout.Override );

			return defaultValue;
		}

		/// <summary>When adjacent cells of equal value in a column merge into one.</summary>
		public MergedCellStyle MergedCellStyle
		{
			get { return this.mergedCellStyle; }
			set
			{
				if ( this.mergedCellStyle != value )
				{
					this.mergedCellStyle = value;
					this.NotifyPropChange( PropertyIds.MergedCellStyle );
				}
			}
		}

		/// <summary>
		/// Never is returned when neither override holds a nonzero value.
		/// </summary>
		internal MergedCellStyle MergedCellStyleResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.mergedCellStyle, MergedCellStyle.Never );
		}

		/// <summary>The template the rows are edited in, offered as RowEditTemplateUIType says.</summary>
		public UltraGridRowEditTemplate RowEditTemplate
		{
			get { return this.rowEditTemplate; }
			set
			{
				if ( this.rowEditTemplate != value )
				{
					this.rowEditTemplate = value;
					this.NotifyPropChange( PropertyIds.RowEditTemplate );
				}
			}
		}

		/// <summary>
		/// The unset value is null here, so the band's template is used if set, else the layout's,
		/// else null; callers get null when neither level has one.
		/// </summary>
		internal UltraGridRowEditTemplate RowEditTemplateResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.rowEditTemplate, null );
		}

		/// <summary>How the row edit template is offered; by default not at all.</summary>
		public RowEditTemplateUIType RowEditTemplateUIType
		{
			get { return this.rowEditTemplateUIType; }
			set
			{
				if ( this.rowEditTemplateUIType != value )
				{
					this.rowEditTemplateUIType = value;
					this.NotifyPropChange( PropertyIds.RowEditTemplateUIType );
				}
			}
		}

		/// <summary>
		/// None is returned when neither override holds a nonzero value.
		/// </summary>
		internal RowEditTemplateUIType RowEditTemplateUITypeResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.rowEditTemplateUIType, RowEditTemplateUIType.None );
		}

		/// <summary>Where each rows collection shows a template add-row, which adds an item to the list when typed into; Hidden shows none.</summary>
		public TemplateAddRowLocation TemplateAddRowLocation
		{
			get { return this.templateAddRowLocation; }
			set
			{
				if ( this.templateAddRowLocation != value )
				{
					this.templateAddRowLocation = value;
					this.NotifyPropChange( PropertyIds.TemplateAddRowLocation );
				}
			}
		}

		/// <summary>
		/// Hidden is returned when neither override holds a nonzero value.
		/// </summary>
		internal TemplateAddRowLocation TemplateAddRowLocationResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.templateAddRowLocation, TemplateAddRowLocation.Hidden );
		}

		/// <summary>How the rows are filtered: FilterRow shows a filter row under the band's headers.</summary>
		public FilterUIType FilterUIType
		{
			get { return this.filterUIType; }
			set
			{
				if ( this.filterUIType != value )
				{
					this.filterUIType = value;
					this.NotifyPropChange( PropertyIds.FilterUIType );
				}
			}
		}

		/// <summary>
		/// HeaderIcons is the fallback, so with no override asking for FilterRow the band gets
		/// HeaderIcons.
		/// </summary>
		internal FilterUIType FilterUITypeResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.filterUIType, FilterUIType.HeaderIcons );
		}

		/// <summary>The operator a value typed into the filter row filters with, where the column sets none.</summary>
		public FilterOperatorDefaultValue FilterOperatorDefaultValue
		{
			get { return this.filterOperatorDefaultValue; }
			set
			{
				if ( this.filterOperatorDefaultValue != value )
				{
					this.filterOperatorDefaultValue = value;
					this.NotifyPropChange( PropertyIds.FilterOperatorDefaultValue );
				}
			}
		}

		/// <summary>
		/// Equals here is the enum member passed as the default, not object.Equals.
		/// </summary>
		internal FilterOperatorDefaultValue FilterOperatorDefaultValueResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.filterOperatorDefaultValue, FilterOperatorDefaultValue.Equals );
		}

		/// <summary>The space in pixels between a cell's border and its text; -1 leaves it to the layout, else 0.</summary>
		public int CellPadding
		{
			get { return this.cellPadding; }
			set
			{
				if ( this.cellPadding != value )
				{
					this.cellPadding = value;
					this.NotifyPropChange( PropertyIds.CellPadding );
				}
			}
		}

		/// <summary>
		/// Passes -1 as unset, so a stored 0 counts as set: band 0 with layout 6 resolves to 0,
		/// band -1 with layout 6 to 6, both -1 to 0.
		/// </summary>
		internal int CellPaddingResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.cellPadding, 0, -1 );
		}

		/// <summary>The space in pixels around each cell, inside its row; -1 leaves it to the layout, else 0.</summary>
		public int CellSpacing
		{
			get { return this.cellSpacing; }
			set
			{
				if ( this.cellSpacing != value )
				{
					this.cellSpacing = value;
					this.NotifyPropChange( PropertyIds.CellSpacing );
				}
			}
		}

		/// <summary>
		/// Same sentinel handling as CellPaddingResolved; a negative value other than -1 counts as
		/// set and comes back as it is.
		/// </summary>
		internal int CellSpacingResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.cellSpacing, 0, -1 );
		}

		/// <summary>
		/// The six border style properties share SetBorderStyle, which takes the field by ref so
		/// one method can compare and store any of them.
		/// </summary>
		public UIElementBorderStyle BorderStyleCell
		{
			get { return this.borderStyleCell; }
			set { this.SetBorderStyle( ref this.borderStyleCell, value ); }
		}

		public UIElementBorderStyle BorderStyleRow
		{
			get { return this.borderStyleRow; }
			set { this.SetBorderStyle( ref this.borderStyleRow, value ); }
		}

		public UIElementBorderStyle BorderStyleHeader
		{
			get { return this.borderStyleHeader; }
			set { this.SetBorderStyle( ref this.borderStyleHeader, value ); }
		}

		public UIElementBorderStyle BorderStyleRowSelector
		{
			get { return this.borderStyleRowSelector; }
			set { this.SetBorderStyle( ref this.borderStyleRowSelector, value ); }
		}

		public UIElementBorderStyle BorderStyleSummaryValue
		{
			get { return this.borderStyleSummaryValue; }
			set { this.SetBorderStyle( ref this.borderStyleSummaryValue, value ); }
		}

		/// <summary>The border of the summary footer's caption; by default the headers'.</summary>
		public UIElementBorderStyle BorderStyleSummaryFooterCaption
		{
			get { return this.borderStyleSummaryFooterCaption; }
			set { this.SetBorderStyle( ref this.borderStyleSummaryFooterCaption, value ); }
		}

		/// <summary>Sets one of the border styles, all of which the layout hears of as a BorderStyle change.</summary>
		private void SetBorderStyle( ref UIElementBorderStyle field, UIElementBorderStyle value )
		{
			if ( field != value )
			{
				field = value;
				// Every border style reports the shared BorderStyle id rather than an id of its
				// own, so the id alone doesn't say which of the six changed.
				this.NotifyPropChange( PropertyIds.BorderStyle );
			}
		}

		/// <summary>
		/// Cell, Row and SummaryValue fall back to Solid; Header falls back to RaisedSoft and
		/// RowSelector to Raised.
		/// </summary>
		internal UIElementBorderStyle BorderStyleCellResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.borderStyleCell, UIElementBorderStyle.Solid );
		}

		internal UIElementBorderStyle BorderStyleRowResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.borderStyleRow, UIElementBorderStyle.Solid );
		}

		internal UIElementBorderStyle BorderStyleHeaderResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.borderStyleHeader, UIElementBorderStyle.RaisedSoft );
		}

		internal UIElementBorderStyle BorderStyleRowSelectorResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.borderStyleRowSelector, UIElementBorderStyle.Raised );
		}

		internal UIElementBorderStyle BorderStyleSummaryValueResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.borderStyleSummaryValue, UIElementBorderStyle.Solid );
		}

		/// <summary>
		/// The fallback is itself resolved, so BorderStyleHeaderResolved runs on every call, before
		/// Resolve, even when the band sets its own caption style. With nothing set the caption
		/// gets RaisedSoft; with only the layout's BorderStyleHeader set, it follows that header
		/// style.
		/// </summary>
		internal UIElementBorderStyle BorderStyleSummaryFooterCaptionResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.borderStyleSummaryFooterCaption, this.BorderStyleHeaderResolved( band ) );
		}

		/// <summary>The thickness in pixels of the border drawn around the active cell, in the border colour of the active cell's appearance; 0 takes the default, 1.</summary>
		public int ActiveCellBorderThickness
		{
			get { return this.activeCellBorderThickness; }
			set
			{
				if ( this.activeCellBorderThickness != value )
				{
					this.activeCellBorderThickness = value;
					this.NotifyPropChange( PropertyIds.ActiveCellBorderThickness );
				}
			}
		}

		/// <summary>
		/// Band 0 and layout 3 give 3, band 2 and layout 3 give 2, and neither set gives 1.
		/// </summary>
		internal int ActiveCellBorderThicknessResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.activeCellBorderThickness, 1 );
		}

		/// <summary>Whether a column's header shows the summary button, whose dialog adds and removes the column's summaries; a column's own setting wins.</summary>
		public AllowRowSummaries AllowRowSummaries
		{
			get { return this.allowRowSummaries; }
			set
			{
				if ( this.allowRowSummaries != value )
				{
					this.allowRowSummaries = value;
					this.NotifyPropChange( PropertyIds.AllowRowSummaries );
				}
			}
		}

		/// <summary>
		/// False is returned when neither override holds a nonzero value; this method reads only
		/// the band's and layout's overrides, never a column.
		/// </summary>
		internal AllowRowSummaries AllowRowSummariesResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.allowRowSummaries, AllowRowSummaries.False );
		}

		/// <summary>Whether a click on a header's caption edits the caption in place.</summary>
		public DefaultableBoolean AllowHeaderEdit
		{
			get { return this.allowHeaderEdit; }
			set
			{
				if ( this.allowHeaderEdit != value )
				{
					this.allowHeaderEdit = value;
					// Reported under the Header id, not under an id of its own.
					this.NotifyPropChange( PropertyIds.Header );
				}
			}
		}

		/// <summary>
		/// False is returned when neither override holds a nonzero value.
		/// </summary>
		internal DefaultableBoolean AllowHeaderEditResolved( UltraGridBand band )
		{
			return Resolve( band, o => o.allowHeaderEdit, DefaultableBoolean.False );
		}

		#region Appearances

		/// <summary>The look of the active cell.</summary>
		public Appearance ActiveCellAppearance
		{
			// Reading creates the holder if it doesn't exist, so merely reading an appearance
			// property adds a key to appearanceHolders; each setter assigns first and then reports
			// its own id.
			get { return this.GetAppearance( PropertyIds.ActiveCellAppearance ); }
			set { this.SetAppearance( PropertyIds.ActiveCellAppearance, value ); }
		}

		/// <summary>The look of the header of the active cell's column.</summary>
		public Appearance ActiveCellColumnHeaderAppearance
		{
			get { return this.GetAppearance( PropertyIds.ActiveCellColumnHeaderAppearance ); }
			set { this.SetAppearance( PropertyIds.ActiveCellColumnHeaderAppearance, value ); }
		}

		/// <summary>The look of the row selector of the active cell's row.</summary>
		public Appearance ActiveCellRowSelectorAppearance
		{
			get { return this.GetAppearance( PropertyIds.ActiveCellRowSelectorAppearance ); }
			set { this.SetAppearance( PropertyIds.ActiveCellRowSelectorAppearance, value ); }
		}

		/// <summary>The look of the cells of the active row.</summary>
		public Appearance ActiveRowCellAppearance
		{
			get { return this.GetAppearance( PropertyIds.ActiveRowCellAppearance ); }
			set { this.SetAppearance( PropertyIds.ActiveRowCellAppearance, value ); }
		}

		/// <summary>The look of the cells.</summary>
		public Appearance CellAppearance
		{
			get { return this.GetAppearance( PropertyIds.CellAppearance ); }
			set { this.SetAppearance( PropertyIds.CellAppearance, value ); }
		}

		/// <summary>The look of the cell being edited, in its edit box.</summary>
		public Appearance EditCellAppearance
		{
			get { return this.GetAppearance( PropertyIds.EditCellAppearance ); }
			set { this.SetAppearance( PropertyIds.EditCellAppearance, value ); }
		}

		/// <summary>The look of the column headers.</summary>
		public Appearance HeaderAppearance
		{
			get { return this.GetAppearance( PropertyIds.HeaderAppearance ); }
			set { this.SetAppearance( PropertyIds.HeaderAppearance, value ); }
		}

		/// <summary>The look of the cell under the mouse.</summary>
		public Appearance HotTrackCellAppearance
		{
			get { return this.GetAppearance( PropertyIds.HotTrackCellAppearance ); }
			set { this.SetAppearance( PropertyIds.HotTrackCellAppearance, value ); }
		}

		/// <summary>The look of the column header under the mouse.</summary>
		public Appearance HotTrackHeaderAppearance
		{
			get { return this.GetAppearance( PropertyIds.HotTrackHeaderAppearance ); }
			set { this.SetAppearance( PropertyIds.HotTrackHeaderAppearance, value ); }
		}

		/// <summary>The look of the cells of the row under the mouse.</summary>
		public Appearance HotTrackRowAppearance
		{
			get { return this.GetAppearance( PropertyIds.HotTrackRowAppearance ); }
			set { this.SetAppearance( PropertyIds.HotTrackRowAppearance, value ); }
		}

		/// <summary>The look of the row selector of the row under the mouse.</summary>
		public Appearance HotTrackRowSelectorAppearance
		{
			get { return this.GetAppearance( PropertyIds.HotTrackRowSelectorAppearance ); }
			set { this.SetAppearance( PropertyIds.HotTrackRowSelectorAppearance, value ); }
		}

		/// <summary>The look of cells merged into one.</summary>
		public Appearance MergedCellAppearance
		{
			get { return this.GetAppearance( PropertyIds.MergedCellAppearance ); }
			set { this.SetAppearance( PropertyIds.MergedCellAppearance, value ); }
		}

		/// <summary>The look of the cells that can't be edited.</summary>
		public Appearance ReadOnlyCellAppearance
		{
			get { return this.GetAppearance( PropertyIds.ReadOnlyCellAppearance ); }
			set { this.SetAppearance( PropertyIds.ReadOnlyCellAppearance, value ); }
		}

		/// <summary>The look of every second row, over RowAppearance.</summary>
		public Appearance RowAlternateAppearance
		{
			get { return this.GetAppearance( PropertyIds.RowAlternateAppearance ); }
			set { this.SetAppearance( PropertyIds.RowAlternateAppearance, value ); }
		}

		/// <summary>The look of the rows.</summary>
		public Appearance RowAppearance
		{
			get { return this.GetAppearance( PropertyIds.RowAppearance ); }
			set { this.SetAppearance( PropertyIds.RowAppearance, value ); }
		}

		/// <summary>The look of the row selectors.</summary>
		public Appearance RowSelectorAppearance
		{
			get { return this.GetAppearance( PropertyIds.RowSelectorAppearance ); }
			set { this.SetAppearance( PropertyIds.RowSelectorAppearance, value ); }
		}

		/// <summary>The look of the summary footer's caption.</summary>
		public Appearance SummaryFooterCaptionAppearance
		{
			get { return this.GetAppearance( PropertyIds.SummaryFooterCaptionAppearance ); }
			set { this.SetAppearance( PropertyIds.SummaryFooterCaptionAppearance, value ); }
		}

		/// <summary>The look of the summary values.</summary>
		public Appearance SummaryValueAppearance
		{
			get { return this.GetAppearance( PropertyIds.SummaryValueAppearance ); }
			set { this.SetAppearance( PropertyIds.SummaryValueAppearance, value ); }
		}

		/// <summary>
		/// HotTracks checks only these four ids, so a hot-track appearance not listed here never
		/// makes it return true.
		/// </summary>
		private static readonly PropertyIds[] HotTrackAppearanceIds = { PropertyIds.HotTrackCellAppearance, PropertyIds.HotTrackHeaderAppearance, PropertyIds.HotTrackRowAppearance, PropertyIds.HotTrackRowSelectorAppearance };

		/// <summary>The holder of the id's appearance, made on first use; the appearance's changes are told as a change of the id.</summary>
		private AppearanceHolder GetHolder( PropertyIds id )
		{
			AppearanceHolder holder;

			// One holder per id: later calls return the same holder. The lambda captures id, so
			// each holder's callback reports its appearance's changes, with their ChangeInfo,
			// under the id it was made for.
			if ( ! this.appearanceHolders.TryGetValue( id, out holder ) )
				this.appearanceHolders[ id ] = holder = new AppearanceHolder( ( sender, e ) => this.NotifyPropChange( id, e.ChangeInfo ) );

			return holder;
		}

		private Appearance GetAppearance( PropertyIds id )
		{
			// Goes through GetHolder, which is why reading an appearance can add a dictionary
			// entry.
			return this.GetHolder( id ).Appearance;
		}

		private void SetAppearance( PropertyIds id, Appearance value )
		{
			// The holder's Appearance is replaced first, and the id is then reported without
			// change info, unlike the holder's callback, which passes e.ChangeInfo along.
			this.GetHolder( id ).Appearance = value;
			this.NotifyPropChange( id );
		}

		/// <summary>The id's appearance, or null where none has been made.</summary>
		private Appearance GetAppearanceIfSet( PropertyIds id )
		{
			AppearanceHolder holder;
			// Unlike GetAppearance this never makes a holder, so resolving and HotTracks leave the
			// band's and layout's dictionaries as they are; it returns RootAppearance, the same
			// value GetObjectData writes.
			return this.appearanceHolders.TryGetValue( id, out holder ) ? holder.RootAppearance : null;
		}

		/// <summary>The id's appearance on the band's override, then on the layout's, where each has one.</summary>
		private static IEnumerable<Appearance> GetAppearances( UltraGridBand band, PropertyIds id )
		{
			// The band must not be null, since band.Layout is read without a check; as this is an
			// iterator, that read only happens once enumeration starts.
			UltraGridLayout layout = band.Layout;
			// As in Resolve, band.Override is read only when HasOverride is true.
			Appearance appearance = band.HasOverride ? band.Override.GetAppearanceIfSet( id ) : null;

			if ( null != appearance )
				yield return appearance;

			// A null layout or one without an override yields nothing more, so the sequence holds
			// zero, one or two appearances, the band's first.
			appearance = null != layout && layout.HasOverride ? layout.Override.GetAppearanceIfSet( id ) : null;

			if ( null != appearance )
				yield return appearance;
		}

		/// <summary>Merges into appData the id's appearance on the band's override, then on the layout's.</summary>
		internal static void ResolveAppearance( UltraGridBand band, PropertyIds id, ref AppearanceData appData, ref AppearancePropFlags flags )
		{
			// The band's appearance is merged before the layout's; how the two combine on a
			// property both set is decided by MergeData and the flags it updates.
			foreach ( Appearance appearance in GetAppearances( band, id ) )
				appearance.MergeData( ref appData, ref flags );
		}

		/// <summary>True when the band's override or the layout's has a hot-track appearance, so that elements are redrawn as the mouse enters and leaves them.</summary>
		internal static bool HotTracks( UltraGridBand band )
		{
			// Array.Exists stops at the first id with an appearance and Any stops at the first one
			// yielded. For example, a layout override with only HotTrackRowAppearance set makes
			// this true for any band whose Layout is that layout, because GetAppearances falls
			// back to the layout.
			return Array.Exists( HotTrackAppearanceIds, id => GetAppearances( band, id ).Any( ) );
		}

		#endregion // Appearances
	}
}
