using System;
using System.Collections;
using Infragistics.Shared;

namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Base of the references in a tree of named elements, such as a grid, its columns and their cells; a reference holds a value unless a derived one reads it elsewhere.
	/// </summary>
	public abstract class RefBase : IUltraCalcReference
	{
		#region Members

		private UltraCalcValue value = new UltraCalcValue(null);
		private RefParser relativeReference;

		#endregion // Members

		#region Abstract

		/// <summary>
		/// The element above this one, or null at the root.
		/// </summary>
		public abstract RefBase BaseParent { get; }

		public abstract string ElementName { get; }

		public abstract IUltraCalcReference CreateReference(string referenceString);

		protected abstract IUltraCalcReference BuildReference(RefParser buildRP, bool forceDataRef);

		#endregion // Abstract

		#region Properties

		/// <summary>
		/// The full name from the root, as //grid/column.
		/// </summary>
		public virtual string AbsoluteName
		{
			get { return (this.BaseParent == null ? "/" : this.BaseParent.AbsoluteName) + "/" + this.ElementName; }
		}

		public virtual UltraCalcValue Value
		{
			get { return this.value; }
			set { this.value = value; }
		}

		public virtual IUltraCalcFormula Formula
		{
			get { return null; }
		}

		public virtual bool IsEnumerable
		{
			get { return false; }
		}

		public virtual IUltraCalcReferenceCollection References
		{
			get { return null; }
		}

		/// <summary>
		/// True for a reference that many formulas share; such a reference is wrapped before a formula's relative reference is set on it.
		/// </summary>
		public virtual bool IsAnchored
		{
			get { return true; }
		}

		/// <summary>
		/// The text that a formula named this reference by.
		/// </summary>
		public RefParser RelativeReference
		{
			get { return this.relativeReference; }
			set { this.relativeReference = value; }
		}

		/// <summary>
		/// True when recalculation waits until the reference's rows are shown.
		/// </summary>
		public bool RecalcDeferred { get; set; }

		#endregion // Properties

		#region Find

		public virtual IUltraCalcReference FindAll(string name)
		{
			return this.FindItem(name);
		}

		public virtual IUltraCalcReference FindItem(string name)
		{
			return null;
		}

		public virtual IUltraCalcReference FindItem(string name, string index)
		{
			return null;
		}

		public virtual IUltraCalcReference FindItem(string name, int index, bool isRelative)
		{
			return null;
		}

		protected virtual RefBase FindRoot()
		{
			return this.BaseParent == null ? this : this.BaseParent.FindRoot();
		}

		/// <summary>
		/// Walks the remaining steps from start, finding each in the last; a first step naming start itself is passed over, its scope (as in //grid(0)/column) going to the next step.
		/// </summary>
		protected IUltraCalcReference RefLoop(RefBase start, IEnumerator tuples, bool forceDataRef)
		{
			RefBase current = start;
			bool first = true;

			while (tuples.MoveNext())
			{
				RefTuple tuple = (RefTuple)tuples.Current, scope = tuple;
				IUltraCalcReference next;

				if (first && tuple.Scope != RefTuple.RefScope.None && string.Compare(tuple.Name, current.ElementName, true) == 0 && tuples.MoveNext())
					tuple = (RefTuple)tuples.Current;

				if (scope.Scope == RefTuple.RefScope.Index)
					next = current.FindItem(tuple.Name, scope.ScopeIndex, false);
				else if (scope.Scope == RefTuple.RefScope.ElementID)
					next = current.FindItem(tuple.Name, scope.ScopeID);
				else if (first && string.Compare(tuple.Name, current.ElementName, true) == 0)
					next = current;
				else
					next = forceDataRef ? current.FindItem(tuple.Name) : current.FindAll(tuple.Name);

				first = false;

				if (next is UltraCalcReferenceError)
					return next;

				current = next as RefBase;

				if (current == null)
					return new UltraCalcReferenceError(tuple.ToString(), SR.GetString("LER_Calc_InvalidReference", tuple.ToString()));
			}

			return current;
		}

		#endregion // Find

		#region Relations

		/// <summary>
		/// The reference that a formula of this reference reads for inReference; here inReference itself.
		/// </summary>
		public virtual IUltraCalcReference ResolveReference(IUltraCalcReference inReference, ResolveReferenceType referenceType)
		{
			return inReference;
		}

		public virtual IUltraCalcReferenceCollection ScopedReferences(RefParser scopeRP)
		{
			return this.References;
		}

		public virtual bool IsSiblingReference(IUltraCalcReference reference)
		{
			return false;
		}

		public virtual bool IsSubsetReference(IUltraCalcReference reference)
		{
			return this.ContainsReferenceHelper(reference, true);
		}

		public bool ContainsReference(IUltraCalcReference reference)
		{
			return this.ContainsReferenceHelper(reference, false);
		}

		protected virtual bool ContainsReferenceHelper(IUltraCalcReference inReference, bool isProperSubset)
		{
			return !isProperSubset && this.Equals(inReference);
		}

		#endregion // Relations

		public override string ToString()
		{
			return this.AbsoluteName;
		}
	}
}
