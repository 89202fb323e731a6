/*
 * Represents one node of a parsed formula tree: a typed name with an optional list of child
 * argument nodes. PostCompile walks the tree once to turn two shorthand identifiers into function
 * calls, and Dump renders the tree back as text.
 */
using System.Collections.Generic;
using System.Text;


namespace DrasaVex.Client.Main.Export.Formula
{
  internal class FormulaItem
  {
    /// <summary>
    /// A single shared placeholder that Arg returns for any missing argument, so Arg never returns
    /// null; because one instance serves every item, changing it affects every caller that receives
    /// it.
    /// </summary>
    private static FormulaItem fEmptyArg = new FormulaItem();

    public string Name = "";
    public FormulaItemType Type;
    public int Position = -1;
    public List<FormulaItem> Args;
    public int ArrayIndex;
    public PrevDocAccess PrevDocAccess;

    public int ArgsCount
    {
      get
      {
        if (Args == null) {
          return 0;
        }
        return Args.Count;
      }
    }

    /// <summary>
    /// Returns the placeholder both when there is no argument list and when aIndex is out of range,
    /// so Arg(5) on a two-argument call yields the shared empty item.
    /// </summary>
    public FormulaItem Arg(int aIndex)
    {
      if (Args == null) {
        return fEmptyArg;
      }
      if ((aIndex < 0) || (aIndex >= Args.Count)) {
        return fEmptyArg;
      }
      return Args[aIndex];
    }

    public void PostCompile()
    {
      // The name comparison is ordinal and case-sensitive, so only lowercase nn and xxx are
      // rewritten, and the new function items keep whatever Args they had; the method then
      // recurses into the arguments, so nested occurrences are rewritten too.
      switch (Type) {
        case FormulaItemType.Identifier:
          if (Name == "nn") {
            Type = FormulaItemType.Function;
            Name = "iTable";
          }
          else if (Name == "xxx") {
            Type = FormulaItemType.Function;
            Name = "iRow";
          }
          break;
      }
      if (Args != null) {
        foreach (FormulaItem dItem in Args) {
          dItem.PostCompile();
        }
      }
    }

    public string Dump()
    {
      StringBuilder rText = new StringBuilder();
      IntDump(rText);
      return rText.ToString();
    }

    private void IntDump(StringBuilder aText)
    {
      switch (Type) {
        case FormulaItemType.String:
          aText.Append(Name);
          break;
        case FormulaItemType.StringLiteral:
          aText.Append('#').Append(Name);
          break;
        case FormulaItemType.NumberLiteral:
          aText.Append('\'').Append(Name).Append('\'');
          break;
        case FormulaItemType.CellKey:
          aText.Append("Cell (").Append(Name).Append(')');
          break;
        case FormulaItemType.Function:
          // Each argument is followed by "; " and the last two characters are then cut off, so SUM
          // with number arguments 1 and 2 dumps as SUM ('1'; '2').
          aText.Append(Name).Append(" (");
          // A Function item with no argument list is dumped as having no arguments; a Macros item
          // with no argument list still throws.
          foreach (var dItem in Args ?? new List<FormulaItem>()) {
            dItem.IntDump(aText);
            aText.Append("; ");
          }
          aText.Remove(aText.Length - 2, 2);
          aText.Append(')');
          break;
        case FormulaItemType.Identifier:
          aText.Append(Name);
          break;
        case FormulaItemType.Macros:
          aText.Append('$').Append(Name).Append(" (");
          foreach (var dItem in Args) {
            dItem.IntDump(aText);
            aText.Append("; ");
          }
          aText.Remove(aText.Length - 2, 2);
          aText.Append(')');
          break;
        case FormulaItemType.Variable:
          aText.Append('$').Append(Name);
          break;
        case FormulaItemType.ArrayItem:
          aText.Append('$').Append(Name).Append(" [").Append(ArrayIndex).Append(']');
          break;
        case FormulaItemType.None:
          break;
        default:
          aText.Append("???(").Append((int)Type);
          break;
      }
    }
  }
}
