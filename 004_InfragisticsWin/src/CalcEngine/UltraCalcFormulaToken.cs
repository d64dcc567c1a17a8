/*
 * Defines the tokens a compiled formula is stored as: value tokens that carry an UltraCalcValue
 * and function tokens that carry a function with its argument count, each tagged with its type by
 * the shared base. UltraCalcFormulaTokenCollection keeps them in insertion order. The reference
 * collection reads them as a postfix sequence: it pushes value tokens and, at each function token,
 * pops that token's ArgumentCount entries. At evaluation, a function token passes the number stack
 * to its function, which consumes its arguments and leaves one result.
 */
using System;
using Infragistics.Win.CalcEngine.CalcEngine;
using System.Collections.Generic;
using Infragistics.Shared;

namespace Infragistics.Win.CalcEngine
{
    internal abstract class UltraCalcFormulaToken : IUltraCalcFormulaToken
	{
		private UltraCalcFormulaTokenType tokenType;

		protected UltraCalcFormulaToken(UltraCalcFormulaTokenType type)
		{
			this.tokenType = type;
		}

		#region ICalcFormulaToken Members

		public UltraCalcFormulaTokenType Type
		{
			get { return this.tokenType; }
		}

		#endregion
	}

    internal class UltraCalcValueToken : UltraCalcFormulaToken, IUltraCalcValueToken
    {
        private UltraCalcValue value;

        internal UltraCalcValueToken(UltraCalcValue value)
            : base( UltraCalcFormulaTokenType.Value )
        {
            this.value = value;
        }

        public UltraCalcValue Value
        {
            get { return this.value; }
        }
    }

    internal class UltraCalcFunctionToken : UltraCalcFormulaToken, IUltraCalcFunctionToken
    {
        private UltraCalcFunction function;
		private int argumentCount;
        /// <summary>
        /// Null when the token was built with the two-argument constructor; the interface exposes
        /// it as FunctionOperator.
        /// </summary>
        private UltraCalcOperatorFunction? ultraCalcOperatorFunction;

        internal UltraCalcFunctionToken(UltraCalcFunction function, int argumentCount) : this(function, argumentCount, null)
		{
		}

        internal UltraCalcFunctionToken(UltraCalcFunction function, int argumentCount, UltraCalcOperatorFunction? ultraCalcOperatorFunction)
            : base(UltraCalcFormulaTokenType.Function)
		{
			this.argumentCount = argumentCount;
			this.function = function;
            this.ultraCalcOperatorFunction = ultraCalcOperatorFunction;
		}

        /// <summary>
        /// Get the arguments from the stack and push the result back on the stack
        /// </summary>
		internal void Evaluate( UltraCalcNumberStack numberStack )
		{
			// PerformEvaluation resets the stack to its count minus argumentCount, even if
			// Evaluate throws, and then pushes exactly one value, an error value when evaluation
			// threw or returned null. A two-argument token on a five-entry stack therefore leaves
			// four entries.
			this.function.PerformEvaluation( numberStack, this.argumentCount );
		}

		internal UltraCalcFunction  Function     { get { return this.function; } }
        public int ArgumentCount { get { return this.argumentCount; } }

        #region IUltraCalcFunctionToken Members

        string IUltraCalcFunctionToken.FunctionName
        {
            get { return this.Function.Name; }
        }

        UltraCalcOperatorFunction? IUltraCalcFunctionToken.FunctionOperator
        {
            get
            {
                return this.ultraCalcOperatorFunction;
            }
        }

        #endregion
    }

    internal class UltraCalcFormulaTokenCollection : System.Collections.ICollection
    {
        private System.Collections.Generic.List<IUltraCalcFormulaToken> TokenArray;

        public UltraCalcFormulaTokenCollection()
        {
            TokenArray = new System.Collections.Generic.List<IUltraCalcFormulaToken>();
        }

        public void Add(IUltraCalcFormulaToken token)
        {
            this.TokenArray.Add(token);
        }

        public void TrimToSize()
        {
            this.TokenArray.TrimExcess();
        }

		/// <summary>
		/// The list's typed array converts to object[] by array covariance, so storing a non-token
		/// element into the result throws ArrayTypeMismatchException.
		/// </summary>
		public object[] ToArray()
		{
			return this.TokenArray.ToArray();
		}

		#region ICollection Members

		public void CopyTo(Array array, int index)
        {
            // The cast requires an IUltraCalcFormulaToken[]; an array of any other element type,
            // such as object[], throws InvalidCastException.
            this.TokenArray.CopyTo( (IUltraCalcFormulaToken[])array, index );
        }

        public bool IsSynchronized
        {
            get { return CalcManagerUtilities.IsSynchronized(this.TokenArray); }
        }

        public int Count
        {
            get { return this.TokenArray.Count; }
        }

        public object SyncRoot
        {
            get { return CalcManagerUtilities.SyncRoot(this.TokenArray); }
        }

		#endregion

		#region IEnumerable Members

		public System.Collections.IEnumerator GetEnumerator()
        {
            return this.TokenArray.GetEnumerator();
        }

		#endregion
	}
}
