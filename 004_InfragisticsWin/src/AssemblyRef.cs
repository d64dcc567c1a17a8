/// <summary>
/// Holds compile-time string constants: resource base names, assembly identity values, and full
/// assembly names used to locate companion assemblies at design time.
/// </summary>
internal class AssemblyRef
{
    /// <summary>
    /// Several resource base names are joined by semicolons into one string.
    /// </summary>
    public const string BaseResourceName = "Infragistics.Win.UltraWinCalcManager.strings;Infragistics.Win.UltraWinCalcManager.UltraCalcEngine.strings.CalcManager;Infragistics.Win.UltraWinCalcManager.strings.CalcManager_Functions;Infragistics.Win.UltraWinCalcManager.strings.CalcManager.NonExcel";
    public const string GrammaticaResourceName = "Infragistics.Win.UltraWinCalcManager.UltraCalcEngine.Compiler.Grammatica";

    internal const string AssemblyPrefix = "Fensarix";
    public const string Design = "Fensarix.Win.v17.1.Design, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";
    /// <summary>
    /// CalcSettings appends this to a type name in its Formula editor attribute, which forms an
    /// assembly-qualified type name for that editor.
    /// </summary>
    public const string FormulaBuilder = "Fensarix.Win.UltraWinCalcManager.v17.1.FormulaBuilder, Version=17.1.20171.2108, Culture=neutral, PublicKeyToken=7dd5c3163f2cd0cb";

    internal const string AssemblyName = "Fensarix.Win.UltraWinCalcManager.v17.1";
    internal const string AssemblyProduct = "Fensarix.Win.UltraWinCalcManager";
    internal const string AssemblyDescriptionBase = "Infragistics UltraCalcManager component class library";
    internal const string Configuration = "Release";

}
