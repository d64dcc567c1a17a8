#region Using directives

using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Collections;

#endregion

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// References used by one formula, in discovery order. Add does not check for duplicates, so a
	/// reference used twice appears twice.
	/// </summary>
	internal class UltraCalcFormulaReferenceCollection : IUltraCalcReferenceCollection, IEnumerable
	{
		private List<IUltraCalcReference> tokenArray;

		public UltraCalcFormulaReferenceCollection()
		{
			this.tokenArray = new List<IUltraCalcReference>();
		}

		/// <summary>
		/// Replays the postfix token sequence. Each function token consumes its arguments from the
		/// stack and is pushed back as a placeholder for its result; TryAdd later skips it.
		/// Example: A1, B2, +(2 args) adds B2 then A1, pushes +, and the final drain skips +.
		/// </summary>
		public UltraCalcFormulaReferenceCollection(UltraCalcFormulaBase formula) : this()
		{
			if (formula.Tokens == null)
				return;

			Stack<UltraCalcFormulaToken> stack = new Stack<UltraCalcFormulaToken>();
			// Push(...) is at the lowest index
			// Pop is at the highest index

			foreach (UltraCalcFormulaToken token in formula.Tokens)
			{
				if (token.Type == UltraCalcFormulaTokenType.Value)
					stack.Push(token);
				else
				{
					UltraCalcFunctionToken funcToken = (UltraCalcFunctionToken)token;

					// Assumes well-formed postfix tokens. Too few values on the stack makes Pop
					// throw InvalidOperationException.
					for (int i = funcToken.ArgumentCount - 1; i >= 0; i--)
						this.TryAdd(formula, stack.Pop());

					stack.Push(funcToken);
				}
			}

			// Picks up values never consumed by a function, such as a formula that is only a
			// reference.
			while (stack.Count > 0)
				this.TryAdd(formula, stack.Pop());
		}

		#region ICollection implementation

		/// <summary>
		/// Copies the elements of the list to an array.
		/// </summary>
		/// <param name="array">The one-dimensional System.Array that is the destination of the elements copied from list. The array must have zero-based indexing. </param>
		/// <param name="index">The zero-based index in array at which copying begins.</param>
		public void CopyTo(Array array, int index)
		{
			// The array must be an IUltraCalcReference[]. Any other array becomes null through the
			// as cast and List.CopyTo rejects it.
			this.tokenArray.CopyTo(array as IUltraCalcReference[], index);
		}

		/// <summary>
		/// Indicates whether access to the list is synchronized (thread safe).
		/// </summary>
		public bool IsSynchronized
		{
			get { return CalcManagerUtilities.IsSynchronized(this.tokenArray); }
		}

		/// <summary>
		/// Gets the number of elements contained in the list.
		/// </summary>
		public Int32 Count
		{
			get { return this.tokenArray.Count; }
		}

		/// <summary>
		/// Gets an object that can be used to synchronize access to the list.
		/// </summary>
		public object SyncRoot
		{
			get { return CalcManagerUtilities.SyncRoot(this.tokenArray); }
		}

		#endregion // ICollection

		#region IEnumerable implementation

		/// <summary>
		/// Returns an IEnumerator to use to iterate over the collection's 
		/// elements.
		/// </summary>
		/// <returns>An System.Collections.IEnumerator that can be used to iterate over the collection's references.</returns>
		public IEnumerator GetEnumerator()
		{
			return this.tokenArray.GetEnumerator();
		}
		#endregion // IEnumerable

		#region IUltraCalcReferenceCollection
		public void		Add(IUltraCalcReference reference)
		{
			this.tokenArray.Add(reference);
		}
		#endregion IUltraCalcReferenceCollection

		/// <summary>
		/// Only value tokens holding a reference are kept. Constants and function placeholders are
		/// ignored.
		/// </summary>
		private void TryAdd(UltraCalcFormulaBase formula, UltraCalcFormulaToken currentArgument)
		{
			if (currentArgument.Type != UltraCalcFormulaTokenType.Value)
				return;

			UltraCalcValueToken vToken = (UltraCalcValueToken)currentArgument;

			if (!vToken.Value.IsReference)
				return;

			IUltraCalcReference reference = (IUltraCalcReference)vToken.Value.Value;
			Debug.Assert(reference != null);
			this.Add(reference);
		}

		/// <summary>
		/// Checks to see if this collection contains the specified reference. 
		/// </summary>
		/// <param name="reference">The reference to checl</param>
		/// <param name="checkEquality">If true, check to see if the reference in the list is exactly equivalent.  Otherwise, check to see if the reference list contains the given reference</param>
		/// <returns>True if the collection contains a reference or equivalent reference</returns>
		internal bool Contains(IUltraCalcReference reference, bool checkEquality )
		{
			foreach (IUltraCalcReference current in this.tokenArray)
			{
				if (checkEquality)
				{
					if (reference.Equals(current))
						return true;
				}
				else if (reference.ContainsReference(current))
				{
					return true;
				}
			}

			return false;
		}

		/// <summary>
		/// Removes the reference from the list, if it is in the list.
		/// </summary>
		/// <param name="reference">The reference to remove</param>
		internal void Remove(IUltraCalcReference reference)
		{
			for (int i = 0; i < this.tokenArray.Count; i++)
			{
				IUltraCalcReference current = this.tokenArray[i];

				if (current.Equals(reference))
				{
					this.tokenArray.RemoveAt(i);
					return;
				}
			}
		}
	}


}
