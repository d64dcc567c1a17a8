namespace Infragistics.Win.UltraWinCalcManager
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design.Serialization;
    using System.Drawing.Design;
    using System.Reflection;
    using System.Windows.Forms;

    using Infragistics.Shared;
    using Infragistics.Win.CalcEngine;

    /// <summary>
    /// <p class="body">Encapsulates the properties needed to create a subscription for calculated data.</p>
    /// </summary>
    [TypeConverter( typeof( Infragistics.Win.UltraWinCalcManager.CalcSettingsConverter ) )]
    public class CalcSettings : SubObjectBase, IFormulaProvider
    {
        #region Member Variables

        private const string    DEFAULT_formula             = null;
        private const string    DEFAULT_propertyName        = null;
        private const string	DEFAULT_alias               = null;
        private const object    DEFAULT_errorValue          = null;
        private const CalcErrorIconAlignment DEFAULT_errorIconAlignment = CalcErrorIconAlignment.Default;
		private const System.Type DEFAULT_treatAsType		= null;

		private string			formula;
		private string			propertyName;
		private string			alias;
        private object          errorValue;
        private CalcSettingsReferenceProxy   calcReferenceProxy;
        internal Control               control;
        internal IUltraCalcManager     calcManager;
        private CalcErrorIconAlignment errorIconAlignment;
        internal bool                  isPropertyChangeHooked;
		private System.Type			   treatAsType;
     #endregion Member Variables

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CalcSettings"/> class with default property values.
        /// </summary>
        public CalcSettings() : this( null, null, null, null, CalcErrorIconAlignment.Default, null ) {}

        /// <summary>
        /// Initializes a new instance of the <see cref="CalcSettings"/> class.
        /// </summary>
        /// <param name="alias">Alias of the calc value(reference) that is created out of this CalcSettings. </param>
        /// <param name="errorValue">Value to be displayed when calculation engine results in an error or when the link is not available.</param>
        /// <param name="formula">Expression assigned to the calc value(reference).</param>
        /// <param name="propertyName">PropertyName of the control that will be populated with the calculated value.</param>
        /// <param name="errorIconAlignment">Specifies the alignement of the error indicator</param>
        public CalcSettings( string alias, object errorValue, string formula, string propertyName, CalcErrorIconAlignment errorIconAlignment ) : this( alias, errorValue, formula, propertyName, errorIconAlignment, null ) { }

        /// <summary>
        /// Initializes a new instance of the <see cref="CalcSettings"/> class.
        /// </summary>
        /// <param name="alias">Alias of the calc value(reference) that is created out of this CalcSettings. </param>
        /// <param name="errorValue">Value to be displayed when calculation engine results in an error or when the link is not available.</param>
        /// <param name="formula">Expression assigned to the calc value(reference).</param>
        /// <param name="propertyName">PropertyName of the control that will be populated with the calculated value.</param>
        /// <param name="errorIconAlignment">Specifies the alignement of the error indicator</param>
        /// <param name="treatAsType">The type of the For result value that this CalcSettings represents.</param>
        public CalcSettings( string alias, object errorValue, string formula, string propertyName, CalcErrorIconAlignment errorIconAlignment, Type treatAsType )
        {
            this.alias              = alias;
            this.errorValue         = errorValue;
            this.formula            = formula;
            this.propertyName       = propertyName;
            this.errorIconAlignment = errorIconAlignment;
			this.treatAsType		= treatAsType;
		}

        #endregion Constructors

        #region Public properties

		/// <summary>
		/// Gets / sets the formula to be evaluated 
		/// </summary>
		[LocalizedDescription("LD_CalcSettings_P_Formula")]
		[System.ComponentModel.MergableProperty(false)]
		[DefaultValue(DEFAULT_formula)]
		[LocalizedCategory("LC_Behavior")]
		[System.ComponentModel.Editor("Infragistics.Win.UltraWinCalcManager.FormulaBuilder.FormulaUITypeEditor, " + AssemblyRef.FormulaBuilder, typeof(UITypeEditor))]
		public string Formula
		{
			get
			{
				return this.formula;
			}
			set
			{
				// Formulas are stored trimmed, so changing only surrounding whitespace is not a
				// change.
				if ( null != value )
				{
					value = value.Trim( );
				}

				if ( this.formula != value )
				{
					// Taken before assignment; the empty-to-non-empty transition below picks a
					// default property name.
					bool oldNoFormula = (null == this.formula || this.formula.Trim().Length == 0);

					this.formula = value;

					// The reference is rebuilt before listeners are notified, so handlers see the
					// rebuilt reference.
					CreateCalcReferenceProxy();			

					this.NotifyPropChange( PropertyIds.Formula );

					bool newNoFormula = (null == this.formula || this.formula.Trim().Length == 0);
					bool noPropertyName = this.propertyName == null || this.propertyName.Trim().Length == 0;

					if ( oldNoFormula && !newNoFormula )
					{
						// With no target property, prefer Value, then Text, then the first
						// property the editor lists. This goes through the PropertyName setter, so
						// hooking and the reference rebuild run again.
						if ( noPropertyName )
						{
							List<string> commonProperties = CalcSettingsPropertyNameUITypeEditor.GetCommonPropertyList(this);

							if (commonProperties.Contains("Value"))
								this.PropertyName = "Value";
							else if ( commonProperties.Contains( "Text" ) )
								this.PropertyName = "Text";
							else if (commonProperties.Count > 0)
								this.PropertyName = commonProperties[0].ToString();
						}
					}

					if ( newNoFormula )
					{
						this.HookPropertyChanged();
					}
					else if ( oldNoFormula )
					{
						this.UnHookPropertyChanged();
					}
				}
			}
		}

		/// <summary>
		/// Gets / sets the name of a control's property that this CalcSettings will register with the engine on behalf of.
		/// </summary>
		[DefaultValue(DEFAULT_propertyName)]
		[LocalizedCategory("LC_Behavior")]
		[System.ComponentModel.Editor( typeof(CalcSettingsPropertyNameUITypeEditor), typeof(UITypeEditor) )]
		[LocalizedDescription("LD_CalcSettings_P_PropertyName")]
		public string PropertyName
		{
			get
			{
				return this.propertyName;
			}
			set
			{
				if ( this.propertyName != value )
				{
					// Null or empty clears the target property without validation and leaves it
					// unhooked.
					bool removing = null == value || value.Length == 0;

					if ( null != this.calcManager )
					{
						// Validation only happens once a calc manager is attached; the throw comes
						// before any state changes, so the old name stays.
						if ( !removing && !this.DoesPropertyExist(value) )
						{
							throw new ArgumentException( SR.GetString( "LE_Exception_0" ) );
						}

						// Unhook before the name changes, since UnHookPropertyChanged finds the
						// event by the current property name.
						this.UnHookPropertyChanged( );
					}

					this.propertyName = value;


					if ( !removing && null != this.calcManager )
					{
						this.HookPropertyChanged( );
					}

					CreateCalcReferenceProxy();

					this.NotifyPropChange( PropertyIds.PropertyName );
				}
			}
		}
		
		/// <summary>
		/// Gets / sets the name by which the formula result is known.
		/// </summary>
		[DefaultValue(DEFAULT_alias)]
		[LocalizedDescription("LD_CalcSettings_P_Alias")]
		[LocalizedCategory("LC_Behavior")]
		public string Alias
		{
			get
			{
				return this.alias;
			}
			set
			{
                // Validated even when the value is unchanged; null or empty is allowed and makes
                // AliasResolved fall back to the control's name.
                if ((value != null) && value.Length > 0 && !UltraCalcManager.IsValidReferenceName(value))
                {
                    throw new InvalidOperationException(SR.GetString("LE_InvalidReferenceName", UltraCalcManager.InvalidReferenceCharactersString));
                }

				if ( this.alias != value )
				{
					// The existing reference is removed under the old name before the new one is
					// created.
					this.RemoveReference();

					this.alias = value;

					this.CreateCalcReferenceProxy();

					this.NotifyPropChange( PropertyIds.Alias );
				}
			}
		}

		[Browsable( false )]
		public string			AliasResolved
		{
			get
			{
				string name;
				// Order: explicit alias, then the control's site name, then Control.Name. With
				// neither alias nor control the result is null and no reference is created.
				if (this.alias != null && this.alias.Length > 0 )
				{
					name			= this.alias;
				}
				else if (this.control != null )
				{
					if ( this.control.Site != null )
					{
						name		= this.control.Site.Name;
					}
					else
					{
						name		= this.control.Name;
					}
				}
				else
				{
					return null;
				}

                // Quote names that shouldn't be refs like numerals e.g. 1.
                //
                name = Infragistics.Win.CalcEngine.RefParser.EscapeString(name, false);

				return name;
			}

		}

		[LocalizedDescription("LD_CalcSettings_P_ErrorIconAlignment")]
		[LocalizedCategory("LC_Behavior")]
		[DefaultValue(CalcErrorIconAlignment.Default )]
		public CalcErrorIconAlignment	ErrorIconAlignment
		{
			get
			{
				return this.errorIconAlignment;
			}
			set
			{
				if (this.errorIconAlignment != value )
				{
					this.errorIconAlignment	= value;

					if ( null != this.calcReferenceProxy )
					{
						this.calcReferenceProxy.VerifyErrorProvider();
					}
				}
			}
		}

		[ Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public CalcErrorIconAlignment	ErrorIconAlignmentResolved
		{
			get
			{
				// Own setting first, then the manager's if it is an UltraCalcManager, then
				// MiddleRight when both are Default.
				if ( CalcErrorIconAlignment.Default != this.errorIconAlignment )
				{
					return this.errorIconAlignment;
				}
				else if ( this.CalcManager is UltraCalcManager )
				{
					UltraCalcManager manager = this.CalcManager as UltraCalcManager;
					if ( CalcErrorIconAlignment.Default != manager.ErrorIconAlignment )
					{
						return manager.ErrorIconAlignment;
					}
				}

				return CalcErrorIconAlignment.MiddleRight;
			}
		}

		/// <summary>
		/// Gets / sets the value to be displayed when calculation engine results in an error or when the link is not available.
		/// </summary>
		[DefaultValue(DEFAULT_errorValue)]
		[LocalizedDescription("LD_CalcSettings_P_ErrorValue")]
		[LocalizedCategory("LC_Behavior")]
		[System.ComponentModel.Editor(typeof(PrimitiveTypeUITypeEditor), typeof(UITypeEditor))]
		[TypeConverter(typeof(PrimitiveTypeConverter))]
		public object           ErrorValue
        {
            get
            {
                return this.errorValue;
            }
            set
            {
                // Reference comparison on object: a new boxed value equal to the old one still
                // counts as a change and raises the notification.
                if ( this.errorValue != value )
                {
                    this.errorValue = value;

                    this.NotifyPropChange( PropertyIds.ErrorValue );
                }
            }
        }



        /// <summary>
        /// This is a <see cref="FormulaResult"/> representation of the result of the calculated data as per the formula defined on this <see cref="CalcSettings"/>.
        /// <para class="body">
        /// If set to <b>null</b> or <b>empty string</b> this property will produce the value <b>Nothing</b>.
        /// </para>
        /// </summary>
        [ Browsable(false),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden) ]
        public UltraCalcValue FormulaResult
        {
            get
            {
                // Goes through the lazy proxy getter; a proxy only exists once a calc manager is
                // set and an alias resolves.
                return this.CalcReferenceProxy.Value;
            }

        }

		/// <summary>
		/// Gets or sets the native type of the formula result that this CalcSettings represents.
		/// </summary>
		[ DefaultValue(DEFAULT_treatAsType) ]
		[ LocalizedCategory("LC_Behavior") ]
		[ LocalizedDescription("LD_CalcSettings_P_TreatAsType") ]
		[ Editor( typeof(ConvertibleTypeEditor), typeof(UITypeEditor) ) ]
		public Type				TreatAsType
		{
			get
			{
				return this.treatAsType;
			}
			set
			{
				// Changing the type only raises a notification; the reference and formula are not
				// rebuilt.
				if ( this.treatAsType != value )
				{
					this.treatAsType = value;

					this.NotifyPropChange( PropertyIds.TreatAsType );
				}
			}
		}
        #endregion Public properties
        #region Non-Browsable Properties

        internal CalcSettingsReferenceProxy CalcReferenceProxy
        {
            get
            {
                // Created on first access; it can still be null afterwards when there is no
                // manager, the manager is initializing or no alias resolves.
                if ( null == this.calcReferenceProxy )
                {
                    this.CreateCalcReferenceProxy();
                }

                return this.calcReferenceProxy;
            }
            set
            {
                this.calcReferenceProxy = value;
            }
        }


        internal IUltraCalcManager CalcManager
        {
            get
            {
                return this.calcManager;
            }
            set
            {
                this.calcManager = value;
            }
        }

        internal Control Control
        {
            get
            {
                return this.control;
            }
            set
            {
                if ( this.control != value )
                {
                    // Unhook from the old control before replacing it, because unhooking looks up
                    // the event on this.control. The new control is not hooked here.
                    if ( null != this.control )
                    {
                        this.UnHookPropertyChanged();	
                    }


                    this.control	= value;
                }
            }
        }

        #endregion Non- browsable properties


        #region non-public properties

        internal bool HasReference
        {
            get
            {
                return null != this.calcReferenceProxy;
            }
        }

        #endregion Non-public properties

        #region non-public methods

        internal void RemoveReference()
        {
            // Needs both a proxy and a manager; the proxy is removed from the manager before it is
            // disposed, then cleared so HasReference turns false.
            if ( null != this.calcReferenceProxy && null != this.calcManager )
            {
                this.calcManager.RemoveReference( this.calcReferenceProxy );
                this.calcReferenceProxy.Dispose();
                this.calcReferenceProxy = null;
            }
        }

        internal void CreateCalcReferenceProxy()
        {
            if ( null == this.calcManager )
            {
                return;
            }
			// The manager must be an UltraCalcManager. While it initializes, this object is queued
			// for later compilation and the current reference is left as it is.
			if (((UltraCalcManager)this.calcManager).initializing)
			{
                ((UltraCalcManager)this.calcManager).ReferencesForDeferredFormulaCompilation.Add(this);
				return;
			}

            // Removing first means a missing alias leaves no reference at all rather than the old
            // one.
            this.RemoveReference();


            string aliasResolved = this.AliasResolved;
            if ( null == aliasResolved || aliasResolved.Length == 0 )
            {
                return;
            }

            this.calcReferenceProxy = new CalcSettingsReferenceProxy( this.calcManager, this.control, this );
            this.calcManager.AddReference( this.calcReferenceProxy );

            // Without a formula the reference is still registered; only the error indicator is
            // refreshed.
            if ( null != this.formula && this.formula.Length > 0 )
            {
                this.CompileFormula();
            }
            else
            {
                this.VerifyErrorProvider();
            }
        }

		internal void CompileFormula()
		{
			// Let's compile formula first, and see if we get a syntax error at all

			this.CalcReferenceProxy.SetFormula( this.calcManager.CompileFormula( this.calcReferenceProxy, this.formula ) );

            // Formulas with syntax errors are not added to the manager; the error text is kept on
            // the proxy instead.
            if ( !this.CalcReferenceProxy.Formula.HasSyntaxError )
            {
                this.calcManager.AddFormula( this.CalcReferenceProxy.Formula );
            }
            else
            {
                this.CalcReferenceProxy.lastErrorMessage = this.CalcReferenceProxy.Formula.SyntaxError;
            }	
		}

        internal bool DoesPropertyExist(string propertyName)
        {
            if ( this.control == null || propertyName == null || propertyName.Length == 0 )
            {
                return false;
            }


            // Reflection on the runtime type: only public properties count, and the name match is
            // case-sensitive.
            Type type				= this.control.GetType( );

            if ( type.GetProperty( propertyName ) == null )
            {
                return false;
            }

            return true;
        }


        internal  void	HookPropertyChanged()
        {
            // Guards against adding the handler twice.
            if ( this.isPropertyChangeHooked )
            {
                return;
            }

            this.isPropertyChangeHooked			= false;

            if ( null == this.control )
            {
                return;
            }

            EventDescriptorCollection events	= TypeDescriptor.GetEvents( this.control );
            // Needs a PropertyName + "Changed" event of exact type EventHandler; otherwise the
            // property is never watched and its changes are not pushed to the manager.
            EventDescriptor ed					= events[this.propertyName + "Changed" ];

            if ( ed == null )
            {
                return;
            }

            if ( ed.EventType != typeof( System.EventHandler ) )
            {
                return;
            }

            // Only a property without a formula is watched; its changes are then reported by
            // OnPropertyChanged.
            if ( this.formula != null )
            {
                if ( this.formula.Trim( ).Length > 0 )
                {
                    return;
                }
            }

            ed.AddEventHandler(this.control, new System.EventHandler(this.OnPropertyChanged) );
            this.isPropertyChangeHooked			= true;
        }


        internal void UnHookPropertyChanged()
        {
            if ( !this.isPropertyChangeHooked )
            {
                return;
            }

            if ( null == this.control )
            {
                return;
            }

            EventDescriptorCollection events	= TypeDescriptor.GetEvents( this.control );
            EventDescriptor ed					= events[this.propertyName + "Changed" ];

            if ( ed == null )
            {
                return;
            }


            // A new delegate removes the earlier one because delegates compare equal on target and
            // method.
            ed.RemoveEventHandler( this.control, new System.EventHandler( this.OnPropertyChanged ) );
            this.isPropertyChangeHooked			= false;
        }

        internal void VerifyErrorProvider()
        {
            if ( null == this.calcReferenceProxy )
            {
                return;
            }

            this.calcReferenceProxy.VerifyErrorProvider();
        }

		private void VerifyPropertyChangedHook( string newPropertyName )
		{
		}

        #endregion non-public methods

        #region Public methods

        /// <summary>
        /// Returns true if one or more parameters differ from default values
        /// </summary>
        /// <returns>True if one or more persistable parameters differ from their defaults</returns>
        /// <remarks>
        /// Since this method and its correlatives, Reset<i>property</i> and 
        /// ResetTo<i>CustomPropset</i> methods, are designed to be called by the (Visual Studio) 
        /// Windows Forms code generator to determine if a property should be serialized, they
        /// return a boolean value instead of throwing an exception.
        /// </remarks>
        public bool ShouldSerialize()
        {
            return  this.Alias != CalcSettings.DEFAULT_alias 
                 || this.ErrorValue != CalcSettings.DEFAULT_errorValue
                 || this.PropertyName != CalcSettings.DEFAULT_propertyName
                 || this.Formula != CalcSettings.DEFAULT_formula 
                 || this.ErrorIconAlignment != CalcSettings.DEFAULT_errorIconAlignment;
        }

        /// <summary>
        /// Reset all of the properties to their default values.
        /// </summary>
        public void Reset()
        {
            // Alias is cleared first, which removes the registered reference before the other
            // setters run.
            this.Alias = CalcSettings.DEFAULT_alias; //null
            this.ErrorValue = CalcSettings.DEFAULT_errorValue; //null
            this.PropertyName = CalcSettings.DEFAULT_propertyName; // null
            this.Formula = CalcSettings.DEFAULT_formula; // null 
            this.ErrorIconAlignment = CalcSettings.DEFAULT_errorIconAlignment; // CalcErrorIconAlignment.Default
        }

        #endregion Public methods

        #region Private/Internal methods

        private void OnPropertyChanged( object sender, EventArgs e)
		{
            if ( null != this.calcManager && null != this.calcReferenceProxy )
            {
                // Changes raised while the proxy itself is writing the value are not reported back
                // to the manager.
                if (!this.CalcReferenceProxy.IsInSetValue)
                {
                    this.calcManager.NotifyValueChanged( this.calcReferenceProxy );
                }
            }
		}

        /// <summary>
        /// Returns a string that represents the current object.
        /// </summary>
        /// <returns></returns>
		public override string ToString( )
		{
			string name		= this.propertyName == null ? string.Empty : this.propertyName; 
			string val		= this.formula		== null ? string.Empty : this.formula; 

			string s =  string.Format( "PropertyName: [{0}] Formula: [{1}]", name, val );

			return s;
		}

        IUltraCalcReference IFormulaProvider.Reference 
        { 
            get { return this.CalcReferenceProxy; } 
        }

        IUltraCalcParticipant IFormulaProvider.Participant 
        {
            get
            {
                // since we support generating refs for LOs as well as cells we can't 
                // really offer the participant
                return null;
            }
        }

        IUltraCalcManager IFormulaProvider.CalcManager 
        {
            get { return this.calcManager; }
        }


        #endregion Private/Internal methods
    }
}
