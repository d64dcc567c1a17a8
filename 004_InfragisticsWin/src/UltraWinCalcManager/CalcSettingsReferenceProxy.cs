using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// The reference of a control property that CalcSettings bind, named //alias: formulas read the property, and a formula's result is written to it.
	/// </summary>
	internal class CalcSettingsReferenceProxy : RefBase, IDisposable
	{
		#region Members

		private IUltraCalcManager calcManager;
		private Control control;
		private CalcSettings settings;
		private IUltraCalcFormula formula;
		internal ErrorProvider errorProvider;
		private bool isInSetValue;
		internal string lastErrorMessage;

		#endregion // Members

		#region Constructor

		internal CalcSettingsReferenceProxy(IUltraCalcManager calcManager, Control control, CalcSettings settings)
		{
			this.calcManager = calcManager;
			this.control = control;
			this.settings = settings;
		}

		#endregion // Constructor

		#region Properties

		internal CalcSettings Settings
		{
			get { return this.settings; }
		}

		public override RefBase BaseParent
		{
			get { return null; }
		}

		public override string ElementName
		{
			get { return this.settings.AliasResolved; }
		}

		public override IUltraCalcFormula Formula
		{
			get { return this.formula; }
		}

		/// <summary>
		/// True while the proxy writes the control property, so that the change it raises is not reported back.
		/// </summary>
		internal bool IsInSetValue
		{
			get { return this.isInSetValue; }
		}

		/// <summary>
		/// With a formula, its last result; else the control property, as TreatAsType where set.
		/// </summary>
		public override UltraCalcValue Value
		{
			get
			{
				PropertyInfo property = this.Property;

				if (this.formula != null || property == null)
					return base.Value;

				object value = property.GetValue(this.control, null);

				try
				{
					if (this.settings.TreatAsType != null && value != null)
						value = Convert.ChangeType(value, this.settings.TreatAsType, CultureInfo.CurrentCulture);
				}
				catch (Exception e)
				{
					return new UltraCalcValue(e);
				}

				return new UltraCalcValue(value);
			}
			set
			{
				base.Value = value;
				this.lastErrorMessage = null;

				PropertyInfo property = this.Property;

				if (value.IsError)
					this.lastErrorMessage = value.ToErrorValue().Message ?? value.ToString();

				if (property != null)
				{
					object newValue = value.IsError ? this.settings.ErrorValue ?? value.ToString() : value.GetResolvedValue();

					this.isInSetValue = true;

					try
					{
						if (this.settings.TreatAsType != null && newValue != null)
							newValue = Convert.ChangeType(newValue, this.settings.TreatAsType, CultureInfo.CurrentCulture);

						if (property.PropertyType == typeof(string))
							newValue = new UltraCalcValue(newValue).ToString();
						else if (newValue != null && !property.PropertyType.IsInstanceOfType(newValue))
							newValue = Convert.ChangeType(newValue, property.PropertyType, CultureInfo.CurrentCulture);

						property.SetValue(this.control, newValue, null);
					}
					catch (Exception e)
					{
						this.lastErrorMessage = e.Message;
					}
					finally
					{
						this.isInSetValue = false;
					}
				}

				this.VerifyErrorProvider();
			}
		}

		private PropertyInfo Property
		{
			get
			{
				string name = this.settings.PropertyName;
				return this.control == null || string.IsNullOrEmpty(name) ? null : this.control.GetType().GetProperty(name);
			}
		}

		#endregion // Properties

		#region Methods

		/// <summary>
		/// Formulas name other controls' properties from the root: [a] is //a.
		/// </summary>
		public override IUltraCalcReference CreateReference(string referenceString)
		{
			return this.BuildReference(new RefParser(referenceString), false);
		}

		protected override IUltraCalcReference BuildReference(RefParser buildRP, bool forceDataRef)
		{
			return this.calcManager.GetReference(buildRP.IsFullyQualified ? buildRP.ToString() : "//" + buildRP.ToString());
		}

		/// <summary>
		/// Replaces the formula, removing the old one from the manager; a formula with a syntax error shows as an error at once.
		/// </summary>
		internal void SetFormula(IUltraCalcFormula formula)
		{
			if (this.formula != null)
				this.calcManager.RemoveFormula(this.formula);

			this.formula = formula;

			if (formula != null && formula.HasSyntaxError)
				this.Value = new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Value, formula.SyntaxError));
		}

		/// <summary>
		/// Shows the last error beside the control at the settings' icon alignment, or clears it.
		/// </summary>
		internal void VerifyErrorProvider()
		{
			if (this.control == null || (this.errorProvider == null && this.lastErrorMessage == null))
				return;

			if (this.errorProvider == null)
				this.errorProvider = new ErrorProvider();

			this.errorProvider.SetIconAlignment(this.control, (ErrorIconAlignment)this.settings.ErrorIconAlignmentResolved);
			this.errorProvider.SetError(this.control, this.lastErrorMessage ?? string.Empty);
		}

		public void Dispose()
		{
			if (this.errorProvider != null)
			{
				this.errorProvider.SetError(this.control, string.Empty);
				this.errorProvider.Dispose();
			}

			this.errorProvider = null;
		}

		#endregion // Methods
	}
}
