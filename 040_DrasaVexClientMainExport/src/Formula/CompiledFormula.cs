/*
 * Pairs a formula's source text with the root FormulaItem of its parsed tree; only code in this
 * assembly can create either one or change it.
 */
namespace DrasaVex.Client.Main.Export.Formula
{
  public class CompiledFormula
  {
    internal FormulaItem RootItem { get; set; }
    public string FormulaText
    {
      get { return fFormulaText; }
      internal set { fFormulaText = value; }
    }

    private string fFormulaText = "";

    internal CompiledFormula(string aFormulaText, FormulaItem aRootItem)
    {
      RootItem = aRootItem;
      fFormulaText = aFormulaText;
    }
  }
}
