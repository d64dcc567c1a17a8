using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Text;
using System.Text.RegularExpressions;
using System.Security.Permissions;
using Microsoft.VisualBasic;
using Microsoft.VisualBasic.CompilerServices;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared.Serialization;
using Infragistics.Win;
using SR = Infragistics.Shared.SR;
namespace Infragistics.Win.UltraWinGrid
{
    #region FilterCondition Class

    /// <summary>
    /// Object that reps a single filter condition (column name, comparison operator, value).
    /// </summary>
    [Serializable()]
    public class FilterCondition : Infragistics.Shared.SubObjectBase, ISerializable, ICloneable
    {
        private FilterConditionsCollection parentCollection;
        private object compareValue;
        private FilterComparisionOperator comparisionOperator;

        private Regex cachedRegex;
        private string cachedRegexPattern;
        private RegexOptions cachedRegexOptions;

        #region Constructor(s)/Destructors

        internal FilterCondition(FilterConditionsCollection parentCollection, FilterComparisionOperator comparisionOperator, object compareValue)
        {
            if (null == parentCollection)
                throw new ArgumentNullException(SR.GetString("LE_ArgumentNullException_43"), SR.GetString("LE_ArgumentNullException_328"));

            if (false == Enum.IsDefined(typeof(FilterComparisionOperator), comparisionOperator))
                throw new InvalidEnumArgumentException(SR.GetString("LE_ArgumentException_129"), (int)comparisionOperator, typeof(FilterComparisionOperator));
                         
            ValidateSearchPattern(comparisionOperator, compareValue);
            
            this.comparisionOperator = comparisionOperator;
            this.compareValue = compareValue;

            this.Initialize(parentCollection);
        }

		/// <summary>
		/// Creates a new instance of the <see cref="FilterCondition"/> class.
		/// </summary>
		/// <param name="column">Associated column. Populates the <see cref="Column"/> property.</param>
		/// <param name="comparisionOperator">The operator to use during evaluation of the filter condition. Populates the <see cref="ComparisionOperator"/> property.</param>
		/// <param name="compareValue">The value to use during evaluation of the filter condition. Populates the <see cref="CompareValue"/> property.</param>
		public FilterCondition(UltraGridColumn column, FilterComparisionOperator comparisionOperator, object compareValue)
        {
            if( false == Enum.IsDefined( typeof( FilterComparisionOperator ), comparisionOperator ) )
                throw new InvalidEnumArgumentException( SR.GetString( "LE_ArgumentException_129" ), (int)comparisionOperator, typeof( FilterComparisionOperator ) );

            if ( null == column )
                throw new ArgumentNullException( "column" );

            ValidateSearchPattern( comparisionOperator, compareValue );

            this.comparisionOperator = comparisionOperator;
            this.compareValue = compareValue;
            this.column = column;
        }

		/// <summary>
		/// Creates a new instance of the <see cref="FilterCondition"/> class.
		/// </summary>
		/// <param name="comparisionOperator">The operator to use during evaluation of the filter condition. Populates the <see cref="ComparisionOperator"/> property.</param>
		/// <param name="compareValue">The value to use during evaluation of the filter condition. Populates the <see cref="CompareValue"/> property.</param>
		/// <remarks>
		/// <para class="note"><b>Note</b>: This constructor is intended to be used for unbound scenarios. In bound scenarios it is recommended that the <see cref="FilterCondition(UltraGridColumn, FilterComparisionOperator, object)"/> constructor be used as it will avoid an issue that can occur in bound scenarios.</para>
		/// </remarks>
		/// <seealso cref="RowFilterMode.FilterOnLoad"/>
		/// <seealso cref="FilterCondition(UltraGridColumn, FilterComparisionOperator, object)"/>
		public FilterCondition(FilterComparisionOperator comparisionOperator, object compareValue)
        {
            this.comparisionOperator = comparisionOperator;
            this.compareValue = compareValue;
        }

        /// <summary>
		/// Initializes a new instance of <see cref="FilterCondition"/>.
        /// </summary>
        public FilterCondition(FilterComparisionOperator comparisonOperator, SpecialFilterOperand specialOperand): this(comparisonOperator, (object)specialOperand){}

        /// <summary>
        /// Creates a new instance of the <see cref="FilterCondition"/> class.
        /// </summary>
        /// <remarks>
        /// <para class="note"><b>Note</b>: This constructor is intended to be used for unbound scenarios. In bound scenarios it is recommended that the <see cref="FilterCondition.FilterCondition(UltraGridColumn, FilterComparisionOperator, object)"/> constructor be used as it will avoid an issue that can occur in bound scenarios.</para>
        /// </remarks>
        /// <seealso cref="RowFilterMode.FilterOnLoad"/>
        /// <seealso cref="FilterCondition(UltraGridColumn, FilterComparisionOperator, object)"/>
        public FilterCondition()
        {
           
        }

        #endregion //Constructor(s)/Destructors

        #region Deserialization Constructor

        /// <summary>
        /// Protected constructor to initialize this instance from a <see cref="SerializationInfo"/> object.
        /// </summary>
        /// <param name="info">Data needed to serialize or deserialize an object. </param>
        /// <param name="context">Description of the source and destination of the specified serialized stream. </param>
        protected FilterCondition(SerializationInfo info, StreamingContext context)
        {
            foreach (SerializationEntry entry in info)
            {
                string name = entry.Name;

                switch (name)
                {
                    case "Tag":
                        base.DeserializeTag(entry);
                        break;

                    case "ComparisionOperator":
                        this.comparisionOperator = (FilterComparisionOperator)Shared.Serialization.Utils.DeserializeProperty(entry, typeof(FilterComparisionOperator), this.comparisionOperator);
                        break;
                    case "CompareValue":
                        this.compareValue = Shared.Serialization.Utils.DeserializeObjectProperty(entry);
                        if (this.compareValue != null && this.compareValue is string)
                        {
                            SpecialFilterOperand operand = SpecialFilterOperands.GetRegisteredOperand((string)this.compareValue);
                            if (operand != null)
                                this.compareValue = operand;
                        }

                        break;
                }
            }
        }
        #endregion //Deserialization Constructor

        #region Public methods

        /// <summary>
        /// Returns true if the <see cref="UltraGridRow"/> meets the <see cref="FilterCondition"/>.
        /// </summary>
        /// <returns>True if row meets the condition; otherwise false.</returns>
        /// <param name="row">Row to evaluate</param>
        public virtual bool MeetsCriteria(UltraGridRow row)
        {
            return this.MeetsCriteriaHelper(row);
        }

        /// <summary>
        /// Evaluates one row against this condition. Returns true, so the row stays in, when the
        /// operator is Custom, when no column resolves, or when the row belongs to a different band
        /// than the column; none of these cases filters anything out.
        /// </summary>
        private bool MeetsCriteriaHelper(UltraGridRow row)
        {
			if (FilterComparisionOperator.Custom == this.ComparisionOperator)
				return true;

			UltraGridColumn column = this.Column;
            if (null == column)
                return true;

            if (column.Band != row.Band)
                return true;

            bool equalityOperator;
            switch ( this.ComparisionOperator )
            {
                case FilterComparisionOperator.Equals:
                case FilterComparisionOperator.NotEquals:
                case FilterComparisionOperator.LessThan:
                case FilterComparisionOperator.LessThanOrEqualTo:
                case FilterComparisionOperator.GreaterThan:
                case FilterComparisionOperator.GreaterThanOrEqualTo:
				case FilterComparisionOperator.Custom:
                    {
                        equalityOperator = true;
                        break;
                    }

                case FilterComparisionOperator.Like:
                case FilterComparisionOperator.Match:                
                case FilterComparisionOperator.NotLike:
                case FilterComparisionOperator.DoesNotMatch:
                case FilterComparisionOperator.StartsWith:
                case FilterComparisionOperator.DoesNotStartWith:
                case FilterComparisionOperator.EndsWith:
                case FilterComparisionOperator.DoesNotEndWith:
                case FilterComparisionOperator.Contains:
                case FilterComparisionOperator.DoesNotContain:
                    {
                        equalityOperator = false;
                        break;
                    }
                default:
                    equalityOperator = false; // should not get here
                    break;
                    
            }

            bool matched = false;

            object compareValue = this.CompareValue;
			SpecialFilterOperand specialOperand = compareValue as SpecialFilterOperand;
            UltraGridColumn otherColumn = compareValue as UltraGridColumn;
            if (null != otherColumn)
            {
                bool convertedValue = false;
                compareValue = UltraGridBand.GetValueForFilterComparision(row, otherColumn,ref convertedValue);
            }

            if ( equalityOperator )
            {
				bool convertedValue1 = false;
                object value = UltraGridBand.GetValueForFilterComparision(row, column, ref convertedValue1);

				// Conversion is skipped for the blank and non-blank markers, because they are
				// tested by kind and not by value, and also when the column has its own
				// RowFilterComparer, which then gets the raw values.
				bool convertValues = ! ( compareValue is BlanksClass || compareValue is NonBlanksClass )
					&& null == column.RowFilterComparer;

				if ( convertValues )
				{
					EmbeddableEditorBase editor = column.GetEditor( row );
					if ( null != editor && ! editor.ComparesByValue( column.EditorOwnerInfo, null ) )
					{
						// When the editor doesn't compare by value, the compare value may be
						// display text while the current value is the database value, so
						// compare them as strings.
						//
						if ( null != compareValue && !(compareValue is DBNull) )
							compareValue= compareValue.ToString( );

						if ( null != value && !( value is DBNull) )
							value = value.ToString( );

						convertValues = false;
					}
				}

				// No type conversion is needed when either value is missing or both are
				// already of the same type.
				//
				if ( convertValues
					&& ( null == compareValue || null == value || compareValue is DBNull || value is DBNull
						|| compareValue.GetType( ) == value.GetType( ) ) )
				{
					convertValues = false;
				}

				if ( convertValues )
				{
					// The compare value is the same object on every row, so only its conversion is
					// cached; the cell value still has to be converted for each row.
					if ( null == specialOperand && compareValue.GetType( ) != column.DataType )
					{	
						// In order to avoid continuously failing data conversions for large datasets,
						// keep track of the last converted value and last encountered failing value
						// and the data type and reuse that if it's the same.
						//
						if (  this.lastConversionDataType == column.DataType && this.lastAttemptedValueForConversion == compareValue )
						{
							if ( this.lastConversionSuccessfull && null != this.lastConvertedValue )
								compareValue = this.lastConvertedValue;
						}
						else
						{
							object convertedValue = column.ConvertValueToDataType( compareValue );
							this.lastAttemptedValueForConversion = compareValue;
							this.lastConversionDataType = column.DataType;
							// A null result from ConvertValueToDataType counts as a failed
							// conversion, and the compare value keeps its original type.
							this.lastConversionSuccessfull = ! ( null == convertedValue );
							if ( null != convertedValue )
								compareValue = convertedValue;

							this.lastConvertedValue = compareValue;
						}
					}
					if ( value.GetType( ) != column.DataType )
					{
						object convertedValue = column.ConvertValueToDataType( value );
						if ( null != convertedValue )
							value = convertedValue;
					}
					
					if ( null == specialOperand && compareValue.GetType( ) != value.GetType( ) )
					{
                        // In an object-typed column holding numbers, both sides are converted to
                        // Decimal, so that an int cell and a double compare value, for example 5
                        // and 5.0, compare numerically. Any failure falls through to comparing the
                        // values as strings.
                        if ( typeof( object ) == column.DataType && Utilities.IsNumericType( value.GetType( ) ) )
						{
							try 
							{
								object compareValConverted = ValueConstraint.ValueToDataValue( compareValue, typeof( Decimal ), column.FormatInfo, column.Format );
								object valueConverted = null;
								if ( null != compareValConverted )
									valueConverted = ValueConstraint.ValueToDataValue( value, typeof( Decimal ), column.FormatInfo, column.Format );

								if ( null != compareValConverted && null != valueConverted )
								{
									compareValue = compareValConverted;
									value = valueConverted;
									convertValues = false;
								}
							}
							catch
							{
							}
						}

						// If the types still differ after these steps, both sides are compared as
						// strings. This is culture-dependent ToString output.
						if ( convertValues )
						{
							compareValue = compareValue.ToString( );
							value = value.ToString( );
						}
					}
				}
				
				// If the compare value is a special operand, then call the operand's Match.
				if ( null != specialOperand )
				{
					// A value whose data type the special operand doesn't support doesn't match.
					//
					if (value != null && !specialOperand.SupportsDataType(value.GetType()))
						return false;

					// A special operand decides the match by itself. The equality, ordering and
					// string evaluation below is never reached for it.
					return specialOperand.Match( this.ComparisionOperator, value );
				}

				matched = this.Evaluate( value, compareValue );
            }
            else
            {
                // Pattern and substring operators compare text. The comparison style decides
                // whether the display text, the value, or both are tried.
                FilterComparisonStyle style = this.Column.FilterComparisonStyleResolved;
                bool matchOnDisplayText;
                bool matchOnValue;
                switch ( style )
                {
                    case FilterComparisonStyle.ValueOnly:
                        matchOnDisplayText = false;
                        matchOnValue = true;
                        break;
                    case FilterComparisonStyle.ValueOrDisplayText:
                        matchOnDisplayText = true;
                        matchOnValue = true;
                        break;
                    case FilterComparisonStyle.DisplayTextOnly:
                        matchOnDisplayText = true;
                        matchOnValue = false;
                        break;
                    default:
					case FilterComparisonStyle.Default:
						matchOnDisplayText = true;
                        matchOnValue = true;
                        break;
                }

                // Convert the comparison value to a string if it's not already.
				//
                if ( !( compareValue is string ) )
				{
					bool convertedValue = true;
					// The flag starts as true. If the helper clears it, the result is not usable
					// as text yet, for example a bool, and ToString supplies a string in the
					// current culture.
					compareValue = UltraGridBand.GetValueForFilterComparisionHelper( compareValue, null, column, ref convertedValue );

					// At this point compareValue could be a bool or any value.
					//
					if ( ! convertedValue )
						compareValue = ConvertToString( compareValue ); // This results in culture info specific string representation.
				}
                
                if ( matchOnDisplayText )
                {
					bool convertedValue = true;
					object displayText = UltraGridBand.GetValueForFilterComparision( row, column, ref convertedValue );

					if ( ! convertedValue )
						displayText = displayText.ToString( );

					// Diacritics are removed from both sides, so an entry like "cafe" matches
					// "café". StripDiacritics receives null when either side is not a string.
					if (AutoCompleteIgnoreDiacritics)
					{
						displayText = Utilities.StripDiacritics(displayText as string);
						compareValue = Utilities.StripDiacritics(compareValue as string);
					}

					matched = this.Evaluate( displayText, compareValue );
                }

                // If matching on the display text failed, the comparison may still
                // succeed on the cell's value.
				if ( matchOnValue && ! matched )
                {
					bool convertedValue = false;
                    object columnValue = UltraGridBand.GetValueForFilterComparision( row, column, ref convertedValue );
                    // A null cell value stays null here and is handled by Evaluate.
                    string columnValueAsString = ConvertToString( columnValue );
					matched = this.Evaluate( columnValueAsString, compareValue );
                }
            }

            return matched;
        }

#endregion // Public methods

        #region ICloneable Members

        /// <summary>
        /// Returns a copy of this FilterCondition instance.
        /// </summary>
        /// <returns>A copy of this FilterCondition instance.</returns>
		public virtual object Clone()
        {
			// MemberwiseClone shares the compare value and the column with the original. The
			// cached regex is cleared so the clone builds its own. The conversion cache is copied
			// along with everything else.
			FilterCondition condition = (FilterCondition)this.MemberwiseClone();

			condition.cachedRegex = null;
			condition.cachedRegexPattern = null;

			return condition;
        }

        #endregion

        #region Public Properties

        #region ComparisionOperator

        /// <summary>
        /// ComparisonOperator to use when comparing this filter condition with a row.
        /// </summary>
        public FilterComparisionOperator ComparisionOperator
        {
            get
            {
                return this.comparisionOperator;
            }
            set
            {
                if (value != this.comparisionOperator)
                {
                    if (false == Enum.IsDefined(typeof(FilterComparisionOperator), value))
                    {
                        throw new InvalidEnumArgumentException(SR.GetString("LE_ArgumentException_104"), (int)value, typeof(FilterComparisionOperator));
                    }

                    this.comparisionOperator = value;
                    this.NotifyPropChange(PropertyIds.ComparisionOperator);
                }
            }
        }

        #endregion //ComparisionOperator

        #region CompareValue

        /// <summary>
        /// The value to compare against when evaluating a row.
        /// </summary>
        /// <remarks>
		/// <p class="body">The value will be converted to the appropriate type as necessary.
		/// </p>
		/// <p class="body">You may create an instance of a BlanksClass and set it to CompareValue to signify that a cell value is blank.</p>
		/// <p class="body">You may create an instance of a NonBlanksClass and set it to CompareValue to signify that a cell value is not blank.</p>
		/// <p class="body">You may create an instance of an ErrorsClass and set it to CompareValue to signify that a cell value is in error (<see cref="UltraGridRow.DataErrorInfoObj"/>).</p>
		/// <p class="body">You may create an instance of a NonErrorsClass and set it to CompareValue to signify that a cell value is not in error.</p>
		/// <p class="body">You may create an instance of an UltraGridColumn and set it to CompareValue to signify that you want the given column to be used when comparing.</p>
		/// <p class="body">Finally you can also use a <see cref="SpecialFilterOperand"/>, whose Match method then evaluates the cell values. 
		/// If the operand doesn't support the data type of a cell value (through the SupportsDataType method), the row doesn't match.</p>
		/// </remarks>
        public object CompareValue
        {
            get
            {
                return this.compareValue;
            }
            set
            {
                if (value != this.compareValue)
                {
                    this.compareValue = value;
                    this.NotifyPropChange(PropertyIds.CompareValue);
                }
            }
        }

		#endregion //CompareValue

		#region SpecialOperand

		/// <summary>
		/// Gets or sets the special operand. If null then the CompareValue is not a special operand.
		/// </summary>
		public SpecialFilterOperand SpecialOperand
		{
			get
			{
				return this.CompareValue as SpecialFilterOperand;
			}
			set
			{
				this.CompareValue = value;
			}
		}

		#endregion // SpecialOperand

		#region Column

		/// <summary>
		/// Associated column, which could be null.
		/// </summary>
        public UltraGridColumn Column
        {
            get
            {
                if (null == this.column)
                {
                    if (null == this.ParentCollection)
                        return null;

                    return this.ParentCollection.Column;
                }

                return this.column;
            }
        }

		#endregion //Column

		#region BlankCellValue
		/// <summary>
		/// Static accessor for a BlanksClass instance, for usage in CompareValue to signify 
		/// that a cell value is blank. 
		/// </summary>
		public static object BlankCellValue
		{
			get
			{
				return BlanksClass.Value;
			}
		}
		#endregion // BlankCellValue

		#region NonBlankCellValue
		/// <summary>
		/// Static accessor for a NonBlanksClass instance, for usage in CompareValue to signify 
		/// that a cell value is not blank.
		/// </summary>
		public static object NonBlankCellValue
		{
			get
			{
				return NonBlanksClass.Value;
			}
		}
		#endregion // NonBlankCellValue

		#region ErrorCellValue

		/// <summary>
		/// Static accessor for a ErrorsClass instance, for usage in CompareValue, in a DataErrorFilterCondition, to signify 
		/// that a cell value is in error (<see cref="UltraGridRow.DataErrorInfoObj"/>). 
		/// </summary>
        /// <seealso cref="DataErrorFilterCondition"/>
		public static object ErrorCellValue
		{
			get
			{
				return ErrorsClass.Value;
			}
		}

		#endregion // ErrorCellValue

		#region NonErrorCellValue

		/// <summary>
		/// Static accessor for a NonErrorsClass instance, for usage in CompareValue, in a DataErrorFilterCondition, to signify 
		/// that a cell value is not in error.
		/// </summary>
        /// <seealso cref="DataErrorFilterCondition"/>
		public static object NonErrorCellValue
		{
			get
			{
				return NonErrorsClass.Value;
			}
		}

		#endregion // NonErrorCellValue
        
        #endregion //Public Properties

        /// <summary>
		/// Casts the value to the strongly typed enumerator from a value that was most likely stored in a ValueList since enums are not supported.
		/// </summary>
		/// <param name="operatorValue">Raw value to be cast to the enum</param>
		/// <returns>The strongly typed enumerator</returns>
		internal static FilterComparisionOperator GetFilterComparisonOperator(object operatorValue)
		{
			// Anything that is not a FilterComparisionOperator, including a boxed int, maps to
			// Custom.
			return operatorValue is FilterComparisionOperator ? (FilterComparisionOperator)operatorValue : FilterComparisionOperator.Custom;
		}

		internal void ToString(StringBuilder sb, bool includeColumnName)
		{
			ToString( this.Column, sb, includeColumnName, this.ComparisionOperator, this.CompareValue );
		}

		internal static void ToString( UltraGridColumn column, StringBuilder sb, bool includeColumnName, object comparisonOperator, object compareValue )
		{
			includeColumnName = includeColumnName && null != column;

			string strValue;
			// Null, DBNull and DBNullClass all display as the DBNullClass text. EmptyStringClass
			// displays as ''.
			if (null == compareValue || System.DBNull.Value == compareValue || compareValue is DBNullClass )
				strValue = DBNullClass.Value.ToString();
			else if (compareValue is EmptyStringClass)
				strValue = string.Empty;
			else
				strValue = compareValue.ToString();

			string strOperator = GetOperatorName( column, GetFilterComparisonOperator( comparisonOperator ) );

			if ( includeColumnName )
				sb.Append(ColumnValueListDataValue.ToString(column)).Append(' ');

			sb.Append(strOperator).Append(' ');
			sb.Append('\'').Append(strValue).Append('\'');
		}

		/// <summary>
		/// Converts the row filter condition into a human readable form.
		/// </summary>
		/// <returns>Human readable form of the row filter condition.</returns>
		public override string ToString()
		{
			StringBuilder sb = new StringBuilder();
			this.ToString( sb, true );
			return sb.ToString();
		}

		#region ISerializable Members

        /// <summary>
		/// Returns info and context required to serialize this object instance.
        /// </summary>
        /// <param name="info">Serialization information</param>
        /// <param name="context">Streaming context</param>
        [SecurityPermission(SecurityAction.Demand, Flags=SecurityPermissionFlag.SerializationFormatter)]
		void ISerializable.GetObjectData(SerializationInfo info, StreamingContext context)
		{
			this.SerializeTag(info);
            Shared.Serialization.Utils.SerializeProperty( info, "ComparisionOperator", this.ComparisionOperator );

			object compareValue = this.CompareValue;

			// A column operand is stored as a serialized column id, which Initialize maps back to
			// a column once a band is available. Date operands are stored by name and restored as
			// registered operands when deserialized.
			if (compareValue is UltraGridColumn)
			{
				UltraGridColumn column = (UltraGridColumn)compareValue;

				if ( null != column.Band )
					compareValue = column.Band.GetSerializedColumnId(column);
			}
			else if (compareValue is DateOperand)
				compareValue = ((DateOperand)compareValue).Name;

			Shared.Serialization.Utils.SerializeObjectProperty( info, "CompareValue", compareValue );
		}

		#endregion

        #region Private/Internal Properties

        private FilterConditionsCollection ParentCollection
        {
            get
            {
                return this.parentCollection;
            }
        }
        #endregion //Private/Internal Properties
        
        #region Private/Internal Methods

		#region InitializeFrom
		internal void InitializeFrom(FilterCondition source)
		{
			if ( source.ShouldSerializeTag( ) )
				this.tagValue = source.tagValue;

			this.comparisionOperator = source.comparisionOperator;
			this.compareValue = source.compareValue;

			this.cachedRegex = null;
			this.cachedRegexPattern = null;
		}
		#endregion

		#region CompareValues private method

		private int CompareValues( object val1, object val2 )
		{
			// The comparer set on the column field is used, but not one from the parent
			// collection's column. A condition built without an explicit column always falls back
			// to the default comparison.
			if ( null != this.column && null != this.column.RowFilterComparer )
			{
				return this.column.RowFilterComparer.Compare( val1, val2 );
			}
			else
			{
				return RowsCollection.RowsSortComparer.DefaultCompare( val1, val2, false, this.IsCaseInsensitive );
			}
		}

		#endregion // CompareValues private method

		private bool IsCaseInsensitive
		{
			get
			{
				UltraGridColumn column = this.Column;
				// With no column, comparisons default to case-insensitive.
				return null != column ? FilterComparisonType.CaseInsensitive == column.FilterComparisonTypeResolved : true;
			}
		}

		private static string ConvertToString( object val )
		{
			return ConvertToString( val, false );
		}

		private static string ConvertToString( object val, bool convertToLower )
		{
			string valStr = null != val ? val.ToString( ) : null;

			if ( convertToLower && null != valStr )
				valStr = valStr.ToLower( System.Globalization.CultureInfo.CurrentCulture );

			return valStr;
		}

		private bool Evaluate( object val1, object val2 )
		{
			return this.Evaluate( this.ComparisionOperator, val1, val2 );
		}

		private bool Evaluate( FilterComparisionOperator comparisonOperator, object val1, object val2 )
		{
			bool retVal = true;

			switch ( comparisonOperator )
			{
				case FilterComparisionOperator.Equals:
				{
					bool val2Blanks = val2 is BlanksClass;

					if ( val2Blanks || val2 is NonBlanksClass )
					{
						// Null, DBNull and the empty string all count as blank. A string of spaces
						// is not blank.
						bool val1Blanks = null == val1 || DBNull.Value == val1 
							|| val1 is string && ((string)val1).Length == 0;

						retVal = val2Blanks ? val1Blanks : ! val1Blanks;
					}
					else
					{
						// Two nulls are equal without calling the comparer.
						retVal = null == val1 && null == val2 || 0 == this.CompareValues( val1, val2 );
					}

					break;
				}

				case FilterComparisionOperator.NotEquals:
				{
					retVal = ! this.Evaluate( FilterComparisionOperator.Equals, val1, val2 );
					break;
				}

				case FilterComparisionOperator.LessThan:
				{
					retVal = this.CompareValues( val1, val2 ) < 0;
					break;
				}

				case FilterComparisionOperator.LessThanOrEqualTo:
				{
					retVal = this.CompareValues( val1, val2 ) <= 0;
					break;
				}

				case FilterComparisionOperator.GreaterThan:
				{
					retVal = this.CompareValues( val1, val2 ) > 0;
					break;
				}

				case FilterComparisionOperator.GreaterThanOrEqualTo:
				{
					retVal = this.CompareValues( val1, val2 ) >= 0;
					break;
				}

				case FilterComparisionOperator.Like:
				{
					string val1Str = ConvertToString( val1 );
					string pattern = ConvertToString( val2 );
					
					try 
					{
						// Any exception raised while converting or matching the wildcard pattern,
						// including for a null value, is treated as no match and not rethrown.
						Regex regEx = WildcardToRegexConverter.Convert( pattern, this.IsCaseInsensitive );
						retVal = regEx.IsMatch( val1Str );
					}
					catch
					{
						// Ignore any exceptions that are raised because of the pattern.
						//
						retVal = false;
					}
					break;
				}
				case FilterComparisionOperator.Match:
				{
					retVal = false;

					// When either side is null, Match is false, so DoesNotMatch is true.
					if ( null != val1 && null != val2 )
					{
						Regex regEx = val2 as Regex;
					
						if ( null == regEx )
						{
							string pattern = ConvertToString( val2 );
							if ( null != pattern )
							{
								RegexOptions regExOptions = this.GetRegexOptions( );

								// Use cached regex pattern if it has the same pattern and regex options.
								//
								if ( null != this.cachedRegex && this.cachedRegexPattern == pattern && this.cachedRegexOptions == regExOptions )
									regEx = this.cachedRegex;

								if ( null == regEx )
								{
									regEx = new Regex( pattern, regExOptions );
									this.cachedRegex = regEx;
									this.cachedRegexPattern = pattern;
									this.cachedRegexOptions = regExOptions;
								}
							}
						}

						if ( null != regEx )
						{
							string strVal1 = ConvertToString( val1 );
							if ( null != strVal1 )
								retVal = regEx.IsMatch( strVal1 );
						}
					}
					break;
				}

                #region New Operators
                case FilterComparisionOperator.NotLike:
                    retVal = !Evaluate(FilterComparisionOperator.Like, val1, val2);
                    break;
                case FilterComparisionOperator.DoesNotMatch:
                    retVal = !Evaluate(FilterComparisionOperator.Match, val1, val2);
                    break;
                case FilterComparisionOperator.StartsWith:
                    retVal = false;
                    string val1AsString = ConvertToString(val1);
                    string val2AsString = ConvertToString(val2);
                    // A pattern longer than the value can never match, so the substring compare is
                    // skipped and the result is false.
                    if (val1AsString != null && val2AsString != null && val1AsString.Length >= val2AsString.Length)
                    {
                        retVal = 0 == string.Compare(val1AsString, 0, val2AsString, 0, val2AsString.Length, this.IsCaseInsensitive, System.Globalization.CultureInfo.CurrentCulture);
                    }
                    break;

                case FilterComparisionOperator.DoesNotStartWith:
                    retVal = !Evaluate(FilterComparisionOperator.StartsWith, val1, val2);
                    break;
                case FilterComparisionOperator.EndsWith:
                    bool caseInsensitive = this.IsCaseInsensitive;
                    // EndsWith lowercases both sides in the current culture when case-insensitive.
                    // The String.EndsWith call itself is still culture-sensitive, while Contains
                    // uses an ordinal search.
                    string val1String = ConvertToString(val1, caseInsensitive);
                    string val2String = ConvertToString(val2, caseInsensitive);
                    if (val1String != null && val2String != null)
                    {
                        retVal = val1String.EndsWith(val2String);
                        break;
                    }

                    retVal = false;
                    break;

                case FilterComparisionOperator.DoesNotEndWith:
                    retVal = !Evaluate(FilterComparisionOperator.EndsWith, val1, val2);
                    break;
                case FilterComparisionOperator.Contains:
                    bool caseInsensitive1 = this.IsCaseInsensitive;
                    string containsVal1 = ConvertToString(val1, caseInsensitive1);
                    string val2AsString2 = ConvertToString(val2, caseInsensitive1);
                    if (containsVal1 != null && val2AsString2 != null)
                    {
                        retVal = containsVal1.IndexOf(val2AsString2, StringComparison.Ordinal) >= 0;
                        break;
                    }

                    retVal = false;
                    break;

                case FilterComparisionOperator.DoesNotContain:
                    retVal = !Evaluate(FilterComparisionOperator.Contains, val1, val2);
                    break;
                #endregion //New Operators
			}

			return retVal;
		}

		private RegexOptions GetRegexOptions( )
		{
			// ExplicitCapture matches the options used to validate the pattern in
			// ValidateSearchPattern, so a pattern that passes validation also compiles here.
			RegexOptions regExOptions = RegexOptions.ExplicitCapture;
			if ( this.IsCaseInsensitive )
				regExOptions |= RegexOptions.IgnoreCase;
			return regExOptions;
		}

		internal void Initialize( FilterConditionsCollection parentCollection )
		{
			this.parentCollection = parentCollection;
			// Resets the column from the parent collection, which replaces any column passed to a
			// constructor. A serialized column id in the compare value is resolved only when that
			// column has a band.
			this.column = null != this.parentCollection ? this.parentCollection.Column: null;

			if ( this.compareValue is SerializedColumnID 
				&& null != this.column && null != this.column.Band )
			{
				this.compareValue = this.column.Band.GetMatchingColumn( (SerializedColumnID)this.compareValue );
			}
		}


		#region ValidateSearchPattern

		/// <summary>
		/// Rejects bad wildcard and regex patterns early with an ArgumentException. A null compare
		/// value with these operators throws a NullReferenceException from ToString, and that
		/// exception is caught and then rethrown as the ArgumentException, which also calls
		/// ToString.
		/// </summary>
		internal static void ValidateSearchPattern( FilterComparisionOperator comparisonOperator, object compareValue )
		{
			switch ( comparisonOperator )
			{
				case FilterComparisionOperator.Like:
				case FilterComparisionOperator.NotLike:
				{
					try
					{
						StringType.StrLike( "testString", compareValue.ToString( ), CompareMethod.Text );
					}
					catch
					{
						throw new System.ArgumentException( SR.GetString("RowFilterPatternException", compareValue.ToString( ) ) );
					}
			
					break;
				}
				case FilterComparisionOperator.Match:
				case FilterComparisionOperator.DoesNotMatch:
				{
					try
					{
						new Regex( compareValue.ToString( ), RegexOptions.ExplicitCapture );
					}
					catch
					{
						throw new System.ArgumentException( SR.GetString("RowFilterRegexException", compareValue.ToString( ) ) );
					}
			
					break;
				}
				default:
					return;
			}
		}

		#endregion // ValidateSearchPattern

		/// <summary>
		/// Compares the filter condition with the supplied one and return true if they are equal; Otherwise it returns false.
		/// </summary>
		/// <param name="fc">Filter condition to compare with.</param>
		/// <returns>True if the supplied filter condition is the same; Otherwise it returns false.</returns>
		internal bool InternalEquals( FilterCondition fc )
		{
			if ( fc.GetType( ) != this.GetType( ) )
				return false;

			// A type mismatch is checked only when both values are non-null. The final test uses
			// the column's comparer or the default comparer, with the usual case sensitivity.
			if ( fc.CompareValue != null && this.CompareValue != null 
				&& fc.CompareValue.GetType( ) != this.CompareValue.GetType( ) )
				return false;

			if ( this.ComparisionOperator != fc.ComparisionOperator )
				return false;

			if ( 0 != this.CompareValues( this.CompareValue, fc.CompareValue ) )
				return false;

			return true;
		}

		#region GetOperatorName
		private static string GetOperatorName( UltraGridColumn column, FilterComparisionOperator filterOperator )
		{
			switch ( filterOperator )
			{
				case FilterComparisionOperator.Equals:
					return SR.GetString("RowFilterDropDown_Operator_Equals");
				case FilterComparisionOperator.NotEquals:
					return SR.GetString("RowFilterDropDown_Operator_NotEquals");
				case FilterComparisionOperator.LessThan:
					return SR.GetString("RowFilterDropDown_Operator_LessThan");
				case FilterComparisionOperator.LessThanOrEqualTo:
					return SR.GetString("RowFilterDropDown_Operator_LessThanOrEqualTo");
				case FilterComparisionOperator.GreaterThan:
					return SR.GetString("RowFilterDropDown_Operator_GreaterThan");
				case FilterComparisionOperator.GreaterThanOrEqualTo:
					return SR.GetString("RowFilterDropDown_Operator_GreaterThanOrEqualTo");
				case FilterComparisionOperator.Like:
					return SR.GetString("RowFilterDropDown_Operator_Like");
				case FilterComparisionOperator.Match:
					return SR.GetString("RowFilterDropDown_Operator_Match");
				default:
					// Operators without a fixed resource name get their name from the layout.
					// Without a layout the enum name is used.
					return null != column && null != column.Layout ? column.Layout.GetFilterComparisonOperatorName( filterOperator ) : filterOperator.ToString( );
			}
		}
		#endregion // GetOperatorName
        
        internal bool AutoCompleteIgnoreDiacritics
        {
            get
            {
                return this.autoCompleteIgnoreDiacritics;
            }
            set
            {
                if (this.autoCompleteIgnoreDiacritics != value)
                {
                    this.autoCompleteIgnoreDiacritics = value;
                }
            }
        }
        
        private bool autoCompleteIgnoreDiacritics;

		private bool lastConversionSuccessfull;
		private object lastAttemptedValueForConversion;
		private object lastConvertedValue;
		private Type lastConversionDataType;
		private UltraGridColumn column;

        #endregion // Private/Internal Methods
    }
    #endregion //FilterCondition Class

	#region DataErrorFilterCondition Class

	/// <summary>
	/// This filter condition allows you to filter rows out only based on whether they contain 
	/// data errors (<see cref="UltraGridRow.DataErrorInfoObj"/>) or not.
	/// </summary>
    [Serializable()]
    public class DataErrorFilterCondition : FilterCondition
	{
		#region Constructor

		/// <summary>
		/// Creates a new instance of the <see cref="DataErrorFilterCondition"/> class.
		/// </summary>
		/// <param name="shouldMatchError">A boolean indicating if the filter condition should match rows that have errors or not. If true, then matches rows that have errors; Otherwise it doesn't match rows that have errors (in other words match rows that don't have errors).</param>
		public DataErrorFilterCondition( bool shouldMatchError )
		{
			// Sets the value through the overriding property, so only Equals and NotEquals are
			// accepted.
			this.ComparisionOperator = FilterComparisionOperator.Equals;

			if ( shouldMatchError )
				this.CompareValue = ErrorsClass.Value;
			else
				this.CompareValue = NonErrorsClass.Value;
		}

		#endregion // Constructor

        #region Deserialization Constructor

        /// <summary>
        /// Protected constructor to initialize this instance from a <see cref="SerializationInfo"/> object.
        /// </summary>
        /// <param name="info">Data needed to serialize or deserialize an object. </param>
        /// <param name="context">Description of the source and destination of the specified serialized stream. </param>
        protected DataErrorFilterCondition(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
        #endregion //Deserialization Constructor

        #region Overrides

		#region ComparisionOperator

		/// <summary>
		/// Indicates the comparison operator to apply when evaluating rows.
		/// </summary>
		/// <remarks>
		/// <p class="body">This property can be set to one of the following: 
		/// <see cref="FilterComparisionOperator.Equals"/>, <see cref="FilterComparisionOperator.NotEquals"/>.</p>
		/// </remarks>
		/// <exception cref="ArgumentException">ComparisionOperator cannot be set to anything other than Equals or NotEquals</exception>
		public new FilterComparisionOperator ComparisionOperator
		{
			get
			{
				return base.ComparisionOperator;
			}
			set
			{
				switch ( value )
				{
					case FilterComparisionOperator.Equals:
					case FilterComparisionOperator.NotEquals:
						base.ComparisionOperator = value;
						break;
                    default:
                        throw new System.ArgumentException(SR.GetString("LE_DataErrorFilterCondition_InvalidComparisionOperator"));
				}
			}
		}

		#endregion // ComparisionOperator

		#region MeetsCriteria

		/// <summary>
		/// Returns true or false to indicate if the specified row matches the filter condition.
		/// </summary>
		/// <param name="row">The row to evaluate.</param>
		/// <returns>True indicates that the row matches the filter condition. False indicates the row doesn't match the filter condition.</returns>
		public override bool MeetsCriteria(UltraGridRow row)
		{
			IDataErrorInfo dataError = row.GetDataErrorInfo( );

			// If there is no IDataErrorInfo or there is no column, then just default to criteria that
			// will include the row.
			// 
			if ( null == dataError || null == this.Column )
				return this.CompareValue is NonErrorsClass ? true : false;

            string errorString = row.GetDataError(this.Column);

            FilterComparisionOperator @operator = this.ComparisionOperator;
            switch (@operator)
            {
                case FilterComparisionOperator.Equals:
                    {
                        if (this.CompareValue is ErrorsClass)
                            return !String.IsNullOrEmpty(errorString);

                        if (this.CompareValue is NonErrorsClass)
                            return String.IsNullOrEmpty(errorString);

                        return false;
                    }

                case FilterComparisionOperator.NotEquals:
                    {
                        if (this.CompareValue is ErrorsClass)
                            return String.IsNullOrEmpty(errorString);

                        if (this.CompareValue is NonErrorsClass)
                            return !String.IsNullOrEmpty(errorString);

                        // NotEquals with a compare value that is neither marker keeps every row,
                        // while Equals with such a value keeps none.
                        return true;
                    }
            }

            return false;
		}

		#endregion // MeetsCriteria

        #endregion // Overrides
    }

	#endregion // DataErrorFilterCondition Class
}
