using System;

namespace Infragistics.Win.UltraWinGrid
{
	/// <summary>The grid's editor owner: gives editors each cell's value, text, format, value list and masks through its column.</summary>
	public class GridEmbeddableEditorOwnerInfoBase : Infragistics.Win.EmbeddableEditorOwnerBase
	{
	}
}
