using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Infragistics.Shared;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager
{
	/// <summary>
	/// The component that makes values follow formulas: it holds the references and formulas of a form, and recalculates
	/// every formula that depends on a changed reference, in dependency order, writing each result to its reference.
	/// </summary>
	[ProvideProperty("CalcSettings", typeof(Control))]
	public class UltraCalcManager : Component, IUltraCalcManager, ISupportInitialize
	{
		#region Members

		private const string InvalidReferenceCharacters = "[]()/\\,=\"";

		private Dictionary<string, IUltraCalcReference> references = new Dictionary<string, IUltraCalcReference>(StringComparer.OrdinalIgnoreCase);
		private Dictionary<UltraCalcFormulaBase, UltraCalcFormulaReferenceCollection> formulas = new Dictionary<UltraCalcFormulaBase, UltraCalcFormulaReferenceCollection>();
		private Dictionary<Control, CalcSettings> calcSettings = new Dictionary<Control, CalcSettings>();
		private UltraCalcFunctionFactory functionFactory = new UltraCalcFunctionFactory();
		private List<CalcSettings> referencesForDeferredFormulaCompilation = new List<CalcSettings>();
		private Dictionary<DataGridViewColumn, DataGridViewColumnCalcSettings> columnCalcSettings = new Dictionary<DataGridViewColumn, DataGridViewColumnCalcSettings>();
		private DataGridViewReferenceManager dataGridViewReferenceManager;

		/// <summary>
		/// True between BeginInit and EndInit, while settings wait to be compiled.
		/// </summary>
		internal bool initializing;

		#endregion // Members

		#region Properties

		/// <summary>
		/// Raised for each notification the manager takes.
		/// </summary>
		public event ValueDirtiedEventHandler ValueDirtied;

		/// <summary>
		/// Where error icons show for settings whose own alignment is Default.
		/// </summary>
		public CalcErrorIconAlignment ErrorIconAlignment { get; set; } = CalcErrorIconAlignment.Default;

		/// <summary>
		/// The functions that formulas of this manager call; a caller can add its own.
		/// </summary>
		public UltraCalcFunctionFactory FunctionFactory
		{
			get { return this.functionFactory; }
		}

		internal DataGridViewReferenceManager DataGridViewReferenceManager
		{
			get { return this.dataGridViewReferenceManager ?? (this.dataGridViewReferenceManager = new DataGridViewReferenceManager(this)); }
		}

		internal List<CalcSettings> ReferencesForDeferredFormulaCompilation
		{
			get { return this.referencesForDeferredFormulaCompilation; }
		}

		/// <summary>
		/// The characters that an alias may not hold.
		/// </summary>
		public static string InvalidReferenceCharactersString
		{
			get { return InvalidReferenceCharacters; }
		}

		#endregion // Properties

		#region Settings

		/// <summary>
		/// The control's CalcSettings, made on first use: set its Alias to name the control in formulas, its PropertyName and Formula to compute a property.
		/// </summary>
		public CalcSettings GetCalcSettings(Control control)
		{
			CalcSettings settings;

			if (!this.calcSettings.TryGetValue(control, out settings))
			{
				settings = new CalcSettings();
				settings.Control = control;
				settings.CalcManager = this;
				this.calcSettings[control] = settings;
			}

			return settings;
		}

		/// <summary>
		/// The column's formula settings, made on first use; the column must be in its grid, which formulas then name //grid.
		/// </summary>
		public DataGridViewColumnCalcSettings GetColumnCalcSettings(DataGridViewColumn column)
		{
			return this.GetColumnCalcSettingsHelper(column, true);
		}

		internal DataGridViewColumnCalcSettings GetColumnCalcSettingsHelper(DataGridViewColumn column, bool create)
		{
			DataGridViewColumnCalcSettings settings;

			if (!this.columnCalcSettings.TryGetValue(column, out settings) && create)
				this.columnCalcSettings[column] = settings = new DataGridViewColumnCalcSettings(this, column);

			return settings;
		}

		public static bool IsValidReferenceName(string name)
		{
			return !string.IsNullOrWhiteSpace(name) && name.IndexOfAny(InvalidReferenceCharacters.ToCharArray()) < 0;
		}

		public void BeginInit()
		{
			this.initializing = true;
		}

		/// <summary>
		/// Compiles the settings that waited for the end of initialisation.
		/// </summary>
		public void EndInit()
		{
			this.initializing = false;

			foreach (CalcSettings settings in this.referencesForDeferredFormulaCompilation.Distinct().ToArray())
				settings.CreateCalcReferenceProxy();

			this.referencesForDeferredFormulaCompilation.Clear();
		}

		#endregion // Settings

		#region IUltraCalcManager

		public void AddReference(IUltraCalcReference reference)
		{
			this.references[((RefBase)reference).AbsoluteName] = reference;
			this.OnValueDirtied(ValueDirtiedAction.ReferenceAdded, reference);

			// Formulas that could not resolve a name may now.
			this.Recompile(r => r is UltraCalcReferenceError);
			this.Recalculate(reference, null);
		}

		/// <summary>
		/// Drops the reference with its formulas; formulas that read it or a part of it are compiled again, to a reference error until a reference of that name comes back.
		/// </summary>
		public void RemoveReference(IUltraCalcReference reference)
		{
			string name = ((RefBase)reference).AbsoluteName;
			IUltraCalcReference registered;

			if (this.references.TryGetValue(name, out registered) && registered == reference)
				this.references.Remove(name);

			foreach (UltraCalcFormulaBase formula in this.formulas.Keys.Where(f => f.BaseReference == reference).ToArray())
				this.formulas.Remove(formula);

			this.OnValueDirtied(ValueDirtiedAction.ReferenceRemoved, reference);
			this.Recompile(r => r.ContainsReference(reference));
		}

		public void AddRowReference(IUltraCalcReference reference)
		{
			this.OnValueDirtied(ValueDirtiedAction.RowReferenceAdded, reference);
			this.Recalculate(reference, null);
		}

		public void RemoveRowReference(IUltraCalcReference reference)
		{
			this.OnValueDirtied(ValueDirtiedAction.RowReferenceRemoved, reference);
			this.Recalculate(reference, null);
		}

		public void NotifyValueChanged(IUltraCalcReference reference)
		{
			this.OnValueDirtied(ValueDirtiedAction.ValueChanged, reference);
			this.Recalculate(reference, null);
		}

		public IUltraCalcReference GetReference(string absoluteName)
		{
			IUltraCalcReference reference;
			RefParser parser = new RefParser(absoluteName);

			if (this.references.TryGetValue(parser.ToString(), out reference))
				return reference;

			// A name below a registered root, such as //grid/column, is found through the root; a control has nothing below it.
			IEnumerator tuples = parser.GetEnumerator();
			if (parser.IsFullyQualified && parser.TupleCount > 1 && tuples.MoveNext()
				&& this.references.TryGetValue("//" + RefParser.EscapeString(((RefTuple)tuples.Current).Name, false), out reference) && !(reference is CalcSettingsReferenceProxy))
				return reference.CreateReference(parser.ToString());

			return new UltraCalcReferenceError(absoluteName, SR.GetString("LER_Calc_InvalidReference", absoluteName));
		}

		public IUltraCalcFormula CompileFormula(IUltraCalcReference baseReference, string formula)
		{
			return new UltraCalcFormula(baseReference, formula, this.functionFactory);
		}

		public void AddFormula(IUltraCalcFormula formula)
		{
			UltraCalcFormulaBase formulaBase = (UltraCalcFormulaBase)formula;

			this.formulas[formulaBase] = new UltraCalcFormulaReferenceCollection(formulaBase);
			this.OnValueDirtied(ValueDirtiedAction.FormulaAdded, formulaBase.BaseReference);
			this.Recalculate(null, formulaBase);
		}

		public void RemoveFormula(IUltraCalcFormula formula)
		{
			UltraCalcFormulaBase formulaBase = (UltraCalcFormulaBase)formula;

			if (this.formulas.Remove(formulaBase))
				this.OnValueDirtied(ValueDirtiedAction.FormulaRemoved, formulaBase.BaseReference);
		}

		public void RowsCollectionVisibilityChanged(IUltraCalcReference reference)
		{
			this.OnValueDirtied(ValueDirtiedAction.RowsCollectionVisibilityChanged, reference);
			this.Recalculate(reference, null);
		}

		public void RowsCollectionReferenceSorted(IUltraCalcReference reference)
		{
			this.OnValueDirtied(ValueDirtiedAction.RowsCollectionReferenceSorted, reference);
			this.Recalculate(reference, null);
		}

		public void RowsCollectionReferenceResynched(IUltraCalcReference reference)
		{
			this.OnValueDirtied(ValueDirtiedAction.RowsCollectionReferenceResynched, reference);
			this.Recalculate(reference, null);
		}

		#endregion // IUltraCalcManager

		#region Recalculation

		/// <summary>
		/// Recalculates the formula given and every formula that depends on the changed reference or on a recalculated one, each once and
		/// after those it reads; formulas that read each other in a circle get an error value.
		/// </summary>
		private void Recalculate(IUltraCalcReference changed, UltraCalcFormulaBase formula)
		{
			List<UltraCalcFormulaBase> dirty = new List<UltraCalcFormulaBase>();

			if (formula != null)
				dirty.Add(formula);

			this.AddDependents(dirty, changed);

			for (int i = 0; i < dirty.Count; i++)
				this.AddDependents(dirty, dirty[i].BaseReference);

			List<UltraCalcFormulaBase> order = new List<UltraCalcFormulaBase>();
			List<UltraCalcFormulaBase> path = new List<UltraCalcFormulaBase>();
			HashSet<UltraCalcFormulaBase> circular = new HashSet<UltraCalcFormulaBase>();

			foreach (UltraCalcFormulaBase dirtyFormula in dirty)
				this.Order(dirtyFormula, dirty, order, path, circular);

			UltraCalcValue circularError = new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Ref, SR.GetString("LER_Calc_CircularReference")));

			// A formula of an enumerable reference, such as a grid column, is computed for each of its rows.
			foreach (UltraCalcFormulaBase dirtyFormula in order)
			{
				IUltraCalcReference target = dirtyFormula.BaseReference;

				foreach (IUltraCalcReference row in target.IsEnumerable ? target.References.Cast<IUltraCalcReference>() : new[] { target })
					this.Write(row, circular.Contains(dirtyFormula) ? circularError : dirtyFormula.Evaluate(row));
			}
		}

		/// <summary>
		/// Puts the formulas that formula reads before it in order; a formula met again on the path closes a circle.
		/// </summary>
		private void Order(UltraCalcFormulaBase formula, List<UltraCalcFormulaBase> dirty, List<UltraCalcFormulaBase> order, List<UltraCalcFormulaBase> path, HashSet<UltraCalcFormulaBase> circular)
		{
			if (order.Contains(formula))
				return;

			int onPath = path.IndexOf(formula);

			if (onPath >= 0)
			{
				circular.UnionWith(path.Skip(onPath));
				return;
			}

			path.Add(formula);

			foreach (UltraCalcFormulaBase read in dirty)
			{
				if (this.DependsOn(formula, read.BaseReference))
					this.Order(read, dirty, order, path, circular);
			}

			path.RemoveAt(path.Count - 1);
			order.Add(formula);
		}

		private void AddDependents(List<UltraCalcFormulaBase> dirty, IUltraCalcReference reference)
		{
			if (reference == null)
				return;

			foreach (UltraCalcFormulaBase formula in this.formulas.Keys)
			{
				if (!dirty.Contains(formula) && this.DependsOn(formula, reference))
					dirty.Add(formula);
			}
		}

		/// <summary>
		/// True when a reference the formula reads is, holds or lies in the given one.
		/// </summary>
		private bool DependsOn(UltraCalcFormulaBase formula, IUltraCalcReference reference)
		{
			UltraCalcFormulaReferenceCollection read;

			return this.formulas.TryGetValue(formula, out read)
				&& (read.Contains(reference, false) || read.Cast<IUltraCalcReference>().Any(r => r.ContainsReference(reference)));
		}

		private void Write(IUltraCalcReference reference, UltraCalcValue value)
		{
			reference.Value = value.IsReference ? new UltraCalcValue(value.GetResolvedValue()) : value;
		}

		/// <summary>
		/// Compiles again the formulas that read a reference that matches: a settings' formula through its settings, another, such as a grid column's, in place.
		/// </summary>
		private void Recompile(Func<IUltraCalcReference, bool> match)
		{
			foreach (KeyValuePair<UltraCalcFormulaBase, UltraCalcFormulaReferenceCollection> formula in this.formulas.ToArray())
			{
				CalcSettingsReferenceProxy proxy = formula.Key.BaseReference as CalcSettingsReferenceProxy;

				if (!formula.Value.Cast<IUltraCalcReference>().Any(match))
					continue;

				if (proxy != null)
					proxy.Settings.CompileFormula();
				else
				{
					((UltraCalcFormula)formula.Key).Recompile();
					this.formulas[formula.Key] = new UltraCalcFormulaReferenceCollection(formula.Key);
					this.Recalculate(null, formula.Key);
				}
			}
		}

		private void OnValueDirtied(ValueDirtiedAction action, IUltraCalcReference reference)
		{
			ValueDirtiedEventHandler handler = this.ValueDirtied;

			if (handler != null)
				handler(this, new ValueDirtiedEventArgs(action, reference));
		}

		#endregion // Recalculation
	}
}
