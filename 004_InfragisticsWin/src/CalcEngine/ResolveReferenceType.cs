namespace Infragistics.Win.CalcEngine
{
	/// <summary>
	/// What a reference is resolved for.
	/// </summary>
	public enum ResolveReferenceType
	{
		/// <summary>A reference that a formula reads.</summary>
		RightHandSide,
	}
}
