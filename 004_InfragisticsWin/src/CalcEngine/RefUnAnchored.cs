/*
 * Wraps a RefBase and forwards its name, parent, value, enumeration and containment to it, while
 * IsAnchored reports false and RelativeReference stays the wrapper's own. Equality and hashing
 * also follow the wrapped reference, so a wrapper matches the reference it wraps.
 */
namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// Wraps a shared reference so that one formula's RelativeReference can be set on it; otherwise it acts as the reference it wraps.
	/// </summary>
	public class RefUnAnchored : RefBase
	{
		private RefBase underlying;

		public RefUnAnchored(RefBase underlying)
		{
			this.underlying = underlying;
		}

		/// <summary>
		/// The wrapped reference.
		/// </summary>
		public RefBase UnderlyingReference
		{
			get { return this.underlying; }
		}

		public override RefBase BaseParent { get { return this.underlying.BaseParent; } }
		public override string ElementName { get { return this.underlying.ElementName; } }
		public override string AbsoluteName { get { return this.underlying.AbsoluteName; } }
		/// <summary>
		/// False, unlike RefBase's default, since this wrapper is the one that a relative reference
		/// is set on.
		/// </summary>
		public override bool IsAnchored { get { return false; } }
		public override bool IsEnumerable { get { return this.underlying.IsEnumerable; } }
		public override IUltraCalcReferenceCollection References { get { return this.underlying.References; } }

		public override UltraCalcValue Value
		{
			get { return this.underlying.Value; }
			set { this.underlying.Value = value; }
		}

		public override IUltraCalcReference CreateReference(string referenceString)
		{
			return this.underlying.CreateReference(referenceString);
		}

		/// <summary>
		/// Rebuilds the reference through the wrapped one from the parser's written form;
		/// forceDataRef is not passed on.
		/// </summary>
		protected override IUltraCalcReference BuildReference(RefParser buildRP, bool forceDataRef)
		{
			return this.underlying.CreateReference(buildRP.ToString());
		}

		protected override bool ContainsReferenceHelper(IUltraCalcReference inReference, bool isProperSubset)
		{
			return isProperSubset ? this.underlying.IsSubsetReference(inReference) : this.underlying.ContainsReference(inReference);
		}

		public override bool Equals(object obj)
		{
			RefUnAnchored other = obj as RefUnAnchored;
			// Another wrapper is compared by what it wraps, so two wrappers of one reference are
			// equal; any other object is handed to the wrapped reference's Equals.
			return this.underlying.Equals(other != null ? other.underlying : obj);
		}

		public override int GetHashCode()
		{
			// Matches Equals, so a wrapper and its reference hash alike.
			return this.underlying.GetHashCode();
		}
	}
}
