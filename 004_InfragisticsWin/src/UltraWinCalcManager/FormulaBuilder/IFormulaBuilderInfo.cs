using System.Linq;
using System.Diagnostics.CodeAnalysis;
using Infragistics.Win.CalcEngine;

namespace Infragistics.Win.UltraWinCalcManager.FormulaBuilder
{
    /// <summary>
    /// Interface for providing access to information used by the UltraFormulaBuilder control.
    /// </summary>
    public interface IFormulaBuilderInfo
    {
        #region Public Methods

        /// <summary>
        /// Gets the formula reference tree. 
        /// </summary>
        ReferenceNode[] GetReferenceTree();

        /// <summary>
        /// Gets the <see cref="IUltraCalcReference">reference</see> associated with the supplied <see cref="NamedReference"/>.
        /// </summary>
        /// <param name="namedReference">The <see cref="NamedReference"/> whose <see cref="IUltraCalcReference">reference</see> is being requested.</param>
        IUltraCalcReference GetUltraCalcReference(NamedReference namedReference);

        /// <summary>
        /// Gets the <see cref="IUltraCalcReference">reference</see> associated with the supplied <see cref="CalcSettings"/>.
        /// </summary>
        /// <param name="calcSettings">The <see cref="CalcSettings"/> whose <see cref="IUltraCalcReference">reference</see> is being requested.</param>
        IUltraCalcReference GetUltraCalcReference(CalcSettings calcSettings);

        /// <summary>
        /// Gets an array of unique function categories associated with the <see cref="UltraCalcFunction"/> objects made  available by this workbook.
        /// In addition to the unique categories generated from the <see cref="UltraCalcFunction"/> object, two other categories are added: 'All', and 'Unassigned'.
        /// </summary>
        string[] GetUniqueFunctionCategories();

        /// <summary>
        /// Gets an array of <see cref="UltraCalcFunction"/> objects made  available by this workbook. Function objects that do not have an assigned category 
        /// are returned as well.
        /// </summary>
        UltraCalcFunction[] GetAllFunctions();

        /// <summary>
        /// Gets an array of <see cref="UltraCalcFunction"/> objects made available by this workbook whose <see cref="UltraCalcFunction.Category">category</see> does not 
        /// match the value of the <see cref="FunctionCategory_Unassigned"/> or
        /// <see cref="FunctionCategory_All"/> members.
        /// </summary>
        UltraCalcFunction[] GetUnassignedFunctions();

        /// <summary>
        /// Gets an array of <see cref="UltraCalcFunction"/> objects made available by this workbook whose <see cref="UltraCalcFunction.Category">category</see> matches 
        /// the specified category name.
        /// </summary>
        /// <param name="category">The name of the category to filter by.</param>
        UltraCalcFunction[] GetFunctions(string category);

        #endregion //Public Methods
    }
}
