/*
 * Parses and tokenizes a formula string against the reference that owns it, once in the
 * constructor and again on each Recompile, keeping all results in a UCCompilation. Compile stores
 * the outcome as an error string: null on success, otherwise the compilation's Error text or an
 * exception message. The public properties read straight through to the compilation, so the
 * formula text and tokens always reflect the last compile.
 */
#region Using directives

using System;
using Infragistics.Win.CalcEngine.CalcEngine;

#endregion // Using directives

namespace Infragistics.Win.CalcEngine
{
	internal class UltraCalcFormula : UltraCalcFormulaBase
	{
		private UCCompilation		comp;
		private string				error;
		private IUltraCalcReference reference;

		// constructor
		public UltraCalcFormula(IUltraCalcReference formulaReference, string formula)
			: this(formulaReference, formula, null)
		{
		}

		public UltraCalcFormula(IUltraCalcReference formulaReference, string formula, UltraCalcFunctionFactory functionFactory)
		{
			this.comp = new UCCompilation(functionFactory);
			this.Compile(formulaReference, formula);
		}

		public override IUltraCalcReference		BaseReference		{ get { return this.reference;} }
		public override string					FormulaString		{ get { return this.comp.FormulaString; } }
		public override bool					HasAlwaysDirty		{ get { return this.comp.HasAlwaysDirty; } }
		public override bool 					HasSyntaxError 		{ get { return this.error != null; } }
		public override string 					SyntaxError			{ get { return this.error; } }

		internal override UltraCalcFormulaTokenCollection		Tokens { get { return this.comp.Tokens; } }

		private bool Compile(IUltraCalcReference formulaReference, string formula)
		{
			this.reference = formulaReference;
			bool ret = false;

			try
			{
				// Tokenize runs only after a successful parse, and a false result from either step
				// copies the compilation's Error into the syntax error.
				ret = this.comp.Parse(this.reference, formula);

				if (ret == true)
				{
					ret = this.comp.Tokenize();
					this.error = null;
				}

				if (ret == false)
					this.error = this.comp.Error;
			}
			catch (Exception e)
			{
				// A thrown exception becomes the syntax error through its message, so constructing
				// a formula with bad text does not throw.
				this.error = e.Message;
				return false;
			}
			catch
			{
				// Catches thrown objects that are not System.Exception, so no throw escapes
				// Compile.
				this.error = "Unknown Exception";
				return false;
			}

			return ret;
		}

		/// <summary>
		/// Compiles the formula again against its reference, so the names it reads find the references there are now.
		/// </summary>
		internal void Recompile()
		{
			// FormulaString is read from the compilation before Compile parses it again into that
			// same compilation.
			this.Compile(this.reference, this.FormulaString);
		}

		internal PerCederberg.Grammatica.Runtime.Node DebugRootNode
		{
			get
			{
				return this.comp.RootNode;
			}
		}

		public Exception ParseException
		{
			get
			{
				return this.comp.ParseException;
			}
		}
	}
}
