/*
 * Writes a grid column's persisted settings into a SerializationInfo through the explicit
 * ISerializable.GetObjectData implementation. Most entries are added only when the setting's
 * matching ShouldSerialize method returns true, so untouched settings are not written at all.
 * Links to other objects, such as drop downs, editor controls and editor components, are saved by
 * name, and layout-owned value lists by ID, rather than as the objects themselves. A few entries
 * ignore the ShouldSerialize pattern: IsBound is always written, Key is always written for bound
 * columns, and comparers are written only when the helper accepts their runtime type.
 */
namespace Infragistics.Win.UltraWinGrid{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.ComponentModel.Design.Serialization;
    using System.Windows.Forms;
    using Infragistics.Win;
    using Infragistics.Win.CalcEngine;
    using System.Xml.Serialization;
    using System.Runtime.Serialization;
    using System.Security.Permissions;
    using Infragistics.Win.Layout;
    using Infragistics.Shared;

	#region UltraGridColumn

	public partial class UltraGridColumn : KeyedSubObjectBase, ISerializable, IValueListsCollectionProvider
	{
		#region Serialization Support

		/// <summary>
		/// Not supported, see <see cref="ISerializable"/> for more information.
		/// </summary>
		[SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			// The streaming context can carry a PropertyCategories value choosing which groups to
			// save; any other context object, or none, falls back to All. In this method only the
			// ValueLists bit of propCat is ever tested.
			Infragistics.Win.UltraWinGrid.PropertyCategories propCat = context.Context is PropertyCategories ? (PropertyCategories)context.Context : PropertyCategories.All;

			if ( this.ShouldSerializeCellActivation() )
				Shared.Serialization.Utils.SerializeProperty(info, "CellActivation", this.CellActivation);

			if ( this.ShouldSerializeAutoCompleteMode() )
				Shared.Serialization.Utils.SerializeProperty(info, "AutoCompleteMode", this.AutoCompleteMode);

			if ( this.ShouldSerializeAutoSizeEdit() )
				Shared.Serialization.Utils.SerializeProperty(info, "AutoSizeEdit", this.AutoSizeEdit);

			if ( this.ShouldSerializeButtonDisplayStyle() )
				Shared.Serialization.Utils.SerializeProperty(info, "ButtonDisplayStyle", this.ButtonDisplayStyle);

			if ( this.ShouldSerializeCharacterCasing() )
                Shared.Serialization.Utils.SerializeProperty(info, "CharacterCasing", this.CharacterCasing);
			
			// Appearances are saved through their holder fields, such as cellAppearanceHolder, and
			// not through the resolved Appearance objects.
			if ( this.ShouldSerializeCellAppearance() )
				Shared.Serialization.Utils.SerializeProperty(info, "CellAppearanceHolder",this.cellAppearanceHolder);
			
			if ( this.ShouldSerializeCellMultiLine() )
				Shared.Serialization.Utils.SerializeProperty(info, "CellMultiLine", this.CellMultiLine);
			
			if ( this.ShouldSerializeColSpan() )
				Shared.Serialization.Utils.SerializeProperty(info, "ColSpan", this.ColSpan);

			// The data type is stored as the Type's FullName string, not as the Type object, so
			// the loading side must turn that name back into a Type.
			if ( this.ShouldSerializeDataType() )
				Shared.Serialization.Utils.SerializeProperty(info, "DataType", this.DataType.FullName );

            if ( this.ShouldSerializeMaxLength() )
                Shared.Serialization.Utils.SerializeProperty(info, "MaxLength", this.MaxLength ); 
			
			if ( this.ShouldSerializeHeader() )
				Shared.Serialization.Utils.SerializeProperty(info, "Header",this.Header);

			// This writes the backing field hidden rather than the Hidden property, so the saved
			// value is whatever the field holds.
			if ( this.ShouldSerializeHidden() )
				Shared.Serialization.Utils.SerializeProperty(info, "Hidden",this.hidden);

			if ( this.ShouldSerializeHiddenWhenGroupBy() )
				Shared.Serialization.Utils.SerializeProperty(info, "HiddenWhenGroupBy",this.HiddenWhenGroupBy);
			
			// For a bound column Key is written even when ShouldSerializeKey returns false; only
			// unbound columns depend on ShouldSerializeKey alone.
			if ( this.IsBound || this.ShouldSerializeKey() )
				Shared.Serialization.Utils.SerializeProperty(info, "Key", this.Key);
			
			// Tag is written by SerializeTag instead of through the ShouldSerialize check and
			// SerializeProperty call used for the other entries.
			this.SerializeTag( info );
			
			if ( this.ShouldSerializeLevel() )
				Shared.Serialization.Utils.SerializeProperty(info, "Level", this.Level);

			if ( this.ShouldSerializeLockedWidth() )
				Shared.Serialization.Utils.SerializeProperty(info, "LockedWidth", this.LockedWidth);

			if ( this.ShouldSerializeMaskClipMode() )
				Shared.Serialization.Utils.SerializeProperty(info, "MaskClipMode", this.MaskClipMode);

			if ( this.ShouldSerializeMaskDataMode() )
				Shared.Serialization.Utils.SerializeProperty(info, "MaskDataMode", this.MaskDataMode);

			if ( this.ShouldSerializeMaskDisplayMode() )
				Shared.Serialization.Utils.SerializeProperty(info, "MaskDisplayMode", this.MaskDisplayMode);

			if ( this.ShouldSerializeMaskInput() )
				Shared.Serialization.Utils.SerializeProperty(info, "MaskInput", this.MaskInput);

			if ( this.ShouldSerializeMinWidth() )
				Shared.Serialization.Utils.SerializeProperty(info, "MinWidth", this.MinWidth);

			if ( this.ShouldSerializeMaxWidth() )
				Shared.Serialization.Utils.SerializeProperty(info, "MaxWidth", this.MaxWidth);

			if ( this.ShouldSerializeNullable() )
			    Shared.Serialization.Utils.SerializeProperty(info, "Nullable", this.Nullable);

			if ( this.ShouldSerializePromptChar() )
				Shared.Serialization.Utils.SerializeProperty(info, "PromptChar", this.PromptChar);

			if ( this.ShouldSerializePadChar() )
				Shared.Serialization.Utils.SerializeProperty(info, "PadChar", this.PadChar);

			if ( this.ShouldSerializeProportionalResize() )
				Shared.Serialization.Utils.SerializeProperty(info, "ProportionalResize", this.ProportionalResize);

			if ( this.ShouldSerializeStyle() )
				Shared.Serialization.Utils.SerializeProperty(info, "Style", this.Style );

			if ( this.ShouldSerializeTabStop() )
				Shared.Serialization.Utils.SerializeProperty(info, "TabStop", this.TabStop);

			if ( this.ShouldSerializeAllowRowFiltering() )
				Shared.Serialization.Utils.SerializeProperty(info, "AllowRowFiltering", this.AllowRowFiltering);

			if ( this.ShouldSerializeAllowRowSummaries() )
				Shared.Serialization.Utils.SerializeProperty(info, "AllowRowSummaries", this.AllowRowSummaries);

			if ( this.ShouldSerializeAutoSizeMode() )
				Shared.Serialization.Utils.SerializeProperty(info, "AutoSizeMode", this.AutoSizeMode );

			if ( this.ShouldSerializeNullText() )
			    Shared.Serialization.Utils.SerializeProperty(info, "NullText", this.NullText );

			if ( this.ShouldSerializeCellDisplayStyle() )
				Shared.Serialization.Utils.SerializeProperty(info, "CellDisplayStyle", this.CellDisplayStyle );

			// The value list needs both a true ShouldSerializeValueList and the ValueLists bit in
			// propCat. For example, with the default All every bit is set and the block runs, but
			// a context whose categories lack ValueLists skips it and writes no value list entry.
			if ( this.ShouldSerializeValueList() 
				&& ( propCat & PropertyCategories.ValueLists ) == PropertyCategories.ValueLists )
			{
				// ValueList is tested against two concrete types; an object of any other type
				// matches neither branch, and because it is not null the third branch is skipped
				// too, so nothing is written for it.
				UltraDropDown dropDown = this.ValueList as UltraDropDown;
				Infragistics.Win.ValueList valueList = this.ValueList as Infragistics.Win.ValueList;

				if ( dropDown != null )
				{
                    // A drop down is saved only by its Name under "ValueListControl", so restoring
                    // it means finding a control with that name again.
                    Shared.Serialization.Utils.SerializeProperty( info, "ValueListControl", dropDown.Name );
				}
				else if ( valueList != null )
				{
                    // The whole ValueList object is written when it cannot be found again by ID:
                    // its InternalID is 0, the column has no band or layout, or the layout's
                    // ValueLists collection does not contain it. Otherwise only InternalID is
                    // written under "ValueListId", referring to the layout's own collection.
                    if ( ( valueList.InternalID == 0 ) ||
                         ( this.band == null ) ||
                         ( this.band.Layout == null ) ||
                         ( false == this.band.Layout.ValueLists.Contains( valueList ) ) )
					    Shared.Serialization.Utils.SerializeProperty( info, "ValueList", valueList );
                    else
                        Shared.Serialization.Utils.SerializeProperty( info, "ValueListId", valueList.InternalID );
				}
				else if ( null == this.ValueList )
				{
                    // With no live ValueList, the column falls back to its stored valueListId and
                    // valueListControlName fields. A non-zero ID wins over the name, and when the
                    // ID is 0 and the name is null nothing is written.
                    if ( 0 != valueListId )
                        Shared.Serialization.Utils.SerializeProperty( info, "ValueListId", valueListId );
                    else if ( null != valueListControlName )
                        Shared.Serialization.Utils.SerializeProperty( info, "ValueListControl", valueListControlName );
				}
			}

			if ( this.ShouldSerializeVertScrollBar() )
				Shared.Serialization.Utils.SerializeProperty(info, "VertScrollBar", this.VertScrollBar);

			// Width and the sort settings that follow are the column's own values; the sort
			// indicator after this check is added directly with info.AddValue as an int instead of
			// through SerializeProperty.
			if ( this.ShouldSerializeWidth() )
				Shared.Serialization.Utils.SerializeProperty(info, "Width", this.Width);

			// sort indicator can only have 3 values : none, ascending, descending
			if ( this.ShouldSerializeSortIndicator() )
				info.AddValue( "SortIndicator", (int) this.sortIndicator );
            
			// The sort direction used when the user clicks on the column header to sort it.
			//
			if ( this.ShouldSerializeInitialSortDirection( ) )
				Shared.Serialization.Utils.SerializeProperty( info, "InitialSortDirection", this.initialSortDirection );

			// Format and AllowGroupBy are written from their backing fields format and
			// allowGroupBy.
			if ( this.ShouldSerializeFormat() )
				Shared.Serialization.Utils.SerializeProperty( info, "Format", this.format );

			if ( this.ShouldSerializeAllowGroupBy() )
				Shared.Serialization.Utils.SerializeProperty( info, "AllowGroupBy", this.allowGroupBy );

			// We need to serialize this property in the State Serialization for when we Save/Restore Layout.
			//
			if (IsBound == false)
				Shared.Serialization.Utils.SerializeProperty(info, "UnboundRelativePosition", this.UnboundRelativePosition);

				
			// IsBound is written on every call with no condition, and UnboundRelativePosition just
			// above is written only when the column is not bound.
			Shared.Serialization.Utils.SerializeProperty( info, "IsBound", this.IsBound );
				
			// Entry keys are the names the loading code reads, so this key string has to stay
			// exactly as written here, including its spelling.
			if ( this.ShouldSerializeMaskLiteralsAppearance() )
				Shared.Serialization.Utils.SerializeProperty(info, "MaskListeralsAppearanceHolder",this.maskLiteralsAppearanceHolder);

			if ( this.ShouldSerializeCellButtonAppearance() )
				Shared.Serialization.Utils.SerializeProperty(info, "CellButtonAppearanceHolder",this.cellButtonAppearanceHolder);

			// MinValue, MaxValue and the other object-valued settings further down go through
			// SerializeObjectProperty rather than SerializeProperty.
			if ( this.ShouldSerializeMinValue() )
                Shared.Serialization.Utils.SerializeObjectProperty( info, "MinValue", this.MinValue );
            
			if ( this.ShouldSerializeMaxValue() )
                Shared.Serialization.Utils.SerializeObjectProperty( info, "MaxValue", this.MaxValue );
            
			// The editor control name is written when ShouldSerializeEditorControl is true or the
			// column is in the designer. The live control's Name takes precedence over the stored
			// editorControlName field; when both are null nothing is written.
			if ( this.ShouldSerializeEditorControl() || this.IsInDesigner )
			{
				Control editorControl = this.EditorControl;

				if ( null != editorControl )
                    Shared.Serialization.Utils.SerializeProperty( info, "EditorControlName", editorControl.Name );
                else if ( null != editorControlName )
                    Shared.Serialization.Utils.SerializeProperty( info, "EditorControlName", editorControlName );
			}

			// Moved code that saves the editor component to a region that gets saved always because
			// EditorComponent property was being ignored by the layout persistence which it shouldn't
			// be. Unlike EditorControl property which should be ignored because many applications don't
			// treat it correctly.
			//
			Component editorComponent = this.EditorComponent;

			// The component's name is taken from the first source found: Control.Name if it is a
			// Control, then INamedComponent.Name, then the stored editorComponentName if it is not
			// null or empty. A component that is both a Control and an INamedComponent therefore
			// saves its Control.Name.
			Infragistics.Win.INamedComponent namedEditorComponent = editorComponent as Infragistics.Win.INamedComponent;

			Control editorControlOfEditorComponent = editorComponent as Control;

			if ( null != editorControlOfEditorComponent )
				Shared.Serialization.Utils.SerializeProperty( info, "EditorComponentName", editorControlOfEditorComponent.Name );
			else if ( null != namedEditorComponent )
				Shared.Serialization.Utils.SerializeProperty( info, "EditorComponentName", namedEditorComponent.Name );
            else if (!string.IsNullOrEmpty(this.editorComponentName))   // Needed for forced loading of cols. 
				Shared.Serialization.Utils.SerializeProperty( info, "EditorComponentName", this.editorComponentName );

				if ( this.ShouldSerializeUseEditorMaskSettings() )
					Shared.Serialization.Utils.SerializeProperty(info, "UseEditorMaskSettings", this.UseEditorMaskSettings);

				// The row layout info is saved from the rowLayoutColumnInfo field as one entry,
				// and its own contents are handled by that object.
				if ( this.ShouldSerializeRowLayoutColumnInfo() )
					Shared.Serialization.Utils.SerializeProperty(info, "RowLayoutColumnInfo", this.rowLayoutColumnInfo);
		
				if ( this.ShouldSerializeDefaultCellValue() )
                    Shared.Serialization.Utils.SerializeObjectProperty( info, "DefaultCellValue", this.defaultAddRowCellValue );
		
				if ( this.ShouldSerializeShowInkButton())
					Shared.Serialization.Utils.SerializeProperty(info, "ShowInkButton", this.ShowInkButton);
		
					if ( this.ShouldSerializeShowCalculatingText())
						Shared.Serialization.Utils.SerializeProperty(info, "ShowCalculatingText", this.ShowCalculatingText);

						// Formula settings cover the error appearance holder, the Formula text and
						// the error value, each written under its own check.
						if ( this.ShouldSerializeFormulaErrorAppearance())
					Shared.Serialization.Utils.SerializeProperty( info, "FormulaErrorAppearance", this.formulaErrorAppearanceHolder );

					if ( this.ShouldSerializeFormula())
						Shared.Serialization.Utils.SerializeProperty( info, "Formula", this.Formula );

					if ( this.ShouldSerializeFormulaErrorValue())
                        Shared.Serialization.Utils.SerializeObjectProperty( info, "FormulaErrorValue", this.formulaErrorValue );

						// The merged cell settings cover content area, style, evaluation type and
						// appearance holder, each written independently, so any subset may appear
						// in the output.
						if ( this.ShouldSerializeMergedCellContentArea() )
					Shared.Serialization.Utils.SerializeProperty( info, "MergedCellContentArea", this.MergedCellContentArea );

						if ( this.ShouldSerializeMergedCellStyle() )
					Shared.Serialization.Utils.SerializeProperty( info, "MergedCellStyle", this.MergedCellStyle );

						if ( this.ShouldSerializeMergedCellEvaluationType() )
					Shared.Serialization.Utils.SerializeProperty( info, "MergedCellEvaluationType", this.MergedCellEvaluationType );

						if ( this.ShouldSerializeMergedCellAppearance() )
					Shared.Serialization.Utils.SerializeProperty( info, "MergedCellAppearance", this.mergedCellAppearanceHolder );

						if ( this.ShouldSerializeSupportDataErrorInfo() )
					Shared.Serialization.Utils.SerializeProperty( info, "SupportDataErrorInfo", this.supportDataErrorInfo );

			// The filter settings from here on are each written under their own check, mostly
			// through the public properties, but with the appearance holders and some fields such
			// as filterComparisonType written directly.
			if ( this.ShouldSerializeFilterEvaluationTrigger() )
				Shared.Serialization.Utils.SerializeProperty( info, "FilterEvaluationTrigger", this.FilterEvaluationTrigger );

			if ( this.ShouldSerializeFilterOperandStyle() )
				Shared.Serialization.Utils.SerializeProperty( info, "FilterOperandStyle", this.FilterOperandStyle );

			if ( this.ShouldSerializeFilterOperatorDefaultValue() )
				Shared.Serialization.Utils.SerializeProperty( info, "FilterOperatorDefaultValue", this.FilterOperatorDefaultValue );

			if ( this.ShouldSerializeFilterOperatorDropDownItems() )
				Shared.Serialization.Utils.SerializeProperty( info, "FilterOperatorDropDownItems", this.FilterOperatorDropDownItems );

			if ( this.ShouldSerializeFilterOperatorLocation() )
				Shared.Serialization.Utils.SerializeProperty( info, "FilterOperatorLocation", this.FilterOperatorLocation );

			if ( this.ShouldSerializeFilterCellAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "FilterCellAppearance", this.filterCellAppearanceHolder );

			if ( this.ShouldSerializeFilterOperatorAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "FilterOperatorAppearance", this.filterOperatorAppearanceHolder );

			// Per column AND/OR filters.
			// 
			if ( this.ShouldSerializeFilterComparisonType( ) )
				Shared.Serialization.Utils.SerializeProperty( info, "FilterComparisonType", filterComparisonType );

			// Makes it possible to hide/show the clear button on a per column basis
			// rather than at the row layout level.
			// 
			if ( this.ShouldSerializeFilterClearButtonVisible( ) )
				Shared.Serialization.Utils.SerializeProperty( info, "FilterClearButtonVisible", filterClearButtonVisible );

			// MinLength is checked here, apart from MaxLength near the top of the method; both are
			// written only when their own check passes.
			if ( this.ShouldSerializeMinLength() )
				Shared.Serialization.Utils.SerializeProperty(info, "MinLength", this.MinLength ); 

			if ( this.ShouldSerializeMaxValueExclusive() )
				Shared.Serialization.Utils.SerializeObjectProperty(info, "MaxValueExclusive", this.MaxValueExclusive);

			if (this.ShouldSerializeMinValueExclusive())
				Shared.Serialization.Utils.SerializeObjectProperty(info, "MinValueExclusive", this.MinValueExclusive);

			if (this.ShouldSerializeRegexPattern())
				Shared.Serialization.Utils.SerializeProperty(info, "RegexPattern", this.RegexPattern);

			// XsdSuppliedConstraints has no ShouldSerialize method here: any value other than
			// XsdConstraintFlags.None is written, including any combination of flags.
			if ( XsdConstraintFlags.None != this.XsdSuppliedConstraints )
				Shared.Serialization.Utils.SerializeProperty(info, "XsdSuppliedConstraints", this.XsdSuppliedConstraints ); 

			if ( this.ShouldSerializeGroupByMode( ) )
				Shared.Serialization.Utils.SerializeProperty( info, "GroupByMode", this.GroupByMode );

			if ( this.ShouldSerializeSortComparisonType() )
				Shared.Serialization.Utils.SerializeProperty( info, "SortComparisonType", this.SortComparisonType );

			// ColumnChooserCaption, ExcludeFromColumnChooser, HiddenWhenGroupByOverride,
			// CellClickAction and TabIndex are written from their backing fields rather than their
			// properties.
			if ( this.ShouldSerializeColumnChooserCaption() )
				Shared.Serialization.Utils.SerializeProperty(info, "ColumnChooserCaption", this.columnChooserCaption);
		
			if ( this.ShouldSerializeExcludeFromColumnChooser() )
				Shared.Serialization.Utils.SerializeProperty(info, "ExcludeFromColumnChooser", this.excludeFromColumnChooser);

			if ( this.ShouldSerializeHiddenWhenGroupByOverride() )
				Shared.Serialization.Utils.SerializeProperty(info, "HiddenWhenGroupByOverride", this.hiddenWhenGroupByOverride);

			if ( this.ShouldSerializeCellClickAction() )
				Shared.Serialization.Utils.SerializeProperty(info, "CellClickAction", this.cellClickAction);

			if ( this.ShouldSerializeTabIndex() )
				Shared.Serialization.Utils.SerializeProperty(info, "TabIndex", this.tabIndex);

			if ( this.ShouldSerializeInvalidValueBehavior() )
				Shared.Serialization.Utils.SerializeProperty( info, "InvalidValueBehavior", this.InvalidValueBehavior );

			if ( this.ShouldSerializeIgnoreMultiCellOperation() )
				Shared.Serialization.Utils.SerializeProperty( info, "IgnoreMultiCellOperation", this.IgnoreMultiCellOperation );

			if ( this.ShouldSerializeValueBasedAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "ValueBasedAppearance", this.ValueBasedAppearance );

			if ( this.ShouldSerializeImeMode() )
				Shared.Serialization.Utils.SerializeProperty( info, "ImeMode", this.ImeMode );

			if ( this.ShouldSerializeReserveSortIndicatorSpaceWhenAutoSizing() )
				Shared.Serialization.Utils.SerializeProperty( info, "ReserveSortIndicatorSpaceWhenAutoSizing", this.reserveSortIndicatorSpaceWhenAutoSizing );

			if ( this.ShouldSerializeGroupByRowConnectorAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "GroupByRowConnectorAppearance", this.groupByRowConnectorAppearanceHolder );

			if ( this.ShouldSerializeGroupByRowAppearance() )
				Shared.Serialization.Utils.SerializeProperty( info, "GroupByRowAppearance", this.groupByRowAppearanceHolder );


			// FilterOperandDropDownItems is checked apart from the other filter entries, and it is
			// the last entry written before the comparers.
			if ( this.ShouldSerializeFilterOperandDropDownItems() )
				Shared.Serialization.Utils.SerializeProperty( info, "FilterOperandDropDownItems", this.FilterOperandDropDownItems );

			#region Infragistics Comparers
			
			// Serialize the comparers if they are Infragistics specific types else we can not serialize.
			// 
			if ( null != this.SortComparer && Shared.Serialization.Utils.IsSafelyInfragisticsSerializable( this.SortComparer.GetType( ) ) )
				Shared.Serialization.Utils.SerializeProperty( info, "SortComparer", this.SortComparer );

			// Each comparer or evaluator is written only when it is non-null and
			// IsSafelyInfragisticsSerializable accepts its runtime type. A comparer of any other
			// type is skipped without an error, so it is not restored from this data and has to be
			// assigned again in code.
			if ( null != this.GroupByComparer && Shared.Serialization.Utils.IsSafelyInfragisticsSerializable( this.GroupByComparer.GetType( ) ) )
				Shared.Serialization.Utils.SerializeProperty( info, "GroupByComparer", this.GroupByComparer );

			if ( null != this.GroupByEvaluator && Shared.Serialization.Utils.IsSafelyInfragisticsSerializable( this.GroupByEvaluator.GetType( ) ) )
				Shared.Serialization.Utils.SerializeProperty( info, "GroupByEvaluator", this.GroupByEvaluator );

			if ( null != this.RowFilterComparer && Shared.Serialization.Utils.IsSafelyInfragisticsSerializable( this.RowFilterComparer.GetType( ) ) )
				Shared.Serialization.Utils.SerializeProperty( info, "RowFilterComparer", this.RowFilterComparer );

			if ( null != this.MergedCellEvaluator && Shared.Serialization.Utils.IsSafelyInfragisticsSerializable( this.MergedCellEvaluator.GetType( ) ) )
				Shared.Serialization.Utils.SerializeProperty( info, "MergedCellEvaluator", this.MergedCellEvaluator );

			#endregion // Infragistics Comparers
			
			// The remaining settings go back to the usual ShouldSerialize check, with some written
			// from fields such as filterComparisonStyle and customFilterDialogCaption.
			if (this.ShouldSerializeFilterComparisonStyle() )
				Shared.Serialization.Utils.SerializeProperty( info, "FilterComparisonStyle", this.filterComparisonStyle );

			if (this.ShouldSerializeAutoSuggestFilterMode())
				Shared.Serialization.Utils.SerializeProperty( info, "AutoSuggestFilterMode", this.AutoSuggestFilterMode );

			if (this.ShouldSerializeTipStyleCell())
				Shared.Serialization.Utils.SerializeProperty( info, "TipStyleCell", this.TipStyleCell );

			if ( this.ShouldSerializeCustomFilterDialogCaption() )
				Shared.Serialization.Utils.SerializeProperty( info, "CustomFilterDialogCaption", this.customFilterDialogCaption );

			if ( this.ShouldSerializeHiddenWhenParentGroupCollapsed() )
				Shared.Serialization.Utils.SerializeProperty( info, "HiddenWhenParentGroupCollapsed", this.hiddenWhenParentGroupCollapsed );

			// AutoEditMode is the last entry and is written from the autoEditMode field; the order
			// of AddValue calls does not matter to SerializationInfo, because entries are read
			// back by name.
			if (this.ShouldSerializeAutoEditMode())
				Shared.Serialization.Utils.SerializeProperty(info, "AutoEditMode", this.autoEditMode);
		}
        #endregion Serialization Support
    }
	#endregion 
}
