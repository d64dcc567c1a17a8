namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// A reference that could not be resolved; its value is #REF! with the reason.
	/// </summary>
	public class UltraCalcReferenceError : RefBase
	{
		private string reference;

		public UltraCalcReferenceError(string reference, string message)
		{
			this.reference = reference;
			base.Value = new UltraCalcValue(new UltraCalcErrorValue(UltraCalcErrorCode.Ref, message));
		}

		public override RefBase BaseParent { get { return null; } }
		public override string ElementName { get { return this.reference; } }

		/// <summary>
		/// Stays #REF!: nothing can be written to a reference that does not resolve.
		/// </summary>
		public override UltraCalcValue Value
		{
			get { return base.Value; }
			set { }
		}

		public override IUltraCalcReference CreateReference(string referenceString)
		{
			return this;
		}

		protected override IUltraCalcReference BuildReference(RefParser buildRP, bool forceDataRef)
		{
			return this;
		}
	}
}
