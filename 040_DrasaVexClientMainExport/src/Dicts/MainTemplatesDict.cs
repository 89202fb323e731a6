/*
 * Stores report form records by Num and, after PostProcess, answers lookups by Knd, by Knd plus
 * format version, and by schema name. PostProcess must run after the last AddItem and before any
 * Find call, because the three lookup maps are filled only there. Each record's own PostProcess
 * runs first in that pass, so its branches are already linked back and sorted by the time they are
 * indexed.
 */
using System;
using System.Collections.Generic;

using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Containers;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Export.Dicts
  {
  internal class MainTemplatesDict
    {
    public Dictionary<Int32, MainTemplateRecord> Items
      { get { return fItems; } }

    internal MainTemplateRecord AddItem(MainTemplateRecord aItem)
      {
      fItems.Add(aItem.Num, aItem);
      return aItem;
      }

    public MainTemplateRecord GetItem(Int32 aNum)
      {
      MainTemplateRecord rec;
      if (fItems.TryGetValue(aNum, out rec))
        {
        return rec;
        }

      return null;
      }

    public IReadOnlyList<MainTemplateRecord> FindTemplatesByKnd(String aKnd)
      {
      // PostProcess fills fTemplatesByKnd.
      return fTemplatesByKnd.GetValues(aKnd);
      }

    public IReadOnlyList<ExchangeBranch> FindBranchesByKndAndVersion(String aKnd, String aVersion)
      {
      return fBranchesByKndAndVersion.GetValues(GetKndAndVersionKey(aKnd, aVersion));
      }

    public IReadOnlyList<ExchangeBranch> FindBranchesBySchema(String aSchema)
      {
      return fBranchesBySchema.GetValues(aSchema);
      }
    
    /// <summary>
    /// Fixed table: 5890 to 5894 all give 589, 10660 gives 1066, 10980 gives 1098, and any other
    /// number returns 0.
    /// </summary>
    public Int32 ExchangeToMainTemplateSpecialCases(Int32 aExchangeTemplateNum)
      {
      switch (aExchangeTemplateNum)
        {
        case 5890:
          return 589;
        case 5891:
          return 589;
        case 5892:
          return 589;
        case 5893:
          return 589;
        case 5894:
          return 589;
        case 10660:
          return 1066;
        case 10980:
          return 1098;
        default:
          return 0;
        }
      }

    internal void PostProcess()
      {
      // Clearing first lets PostProcess run again after more AddItem calls without indexing the
      // same record or branch twice.
      fBranchesByKndAndVersion.Clear();
      fBranchesBySchema.Clear();
      fTemplatesByKnd.Clear();

      foreach (var dictRec in fItems.Values)
        {
        dictRec.PostProcess();
        fTemplatesByKnd.Add(dictRec.Knd, dictRec);

        if (dictRec.DefaultExchangeBranch != null)
          {
          // The key is Knd, a vertical bar, then FormatVersion; for example, Knd "A" with version
          // "1.0" gives "A|1.0". The default branch goes in before the additional branches that
          // share its key.
          fBranchesByKndAndVersion.Add(GetKndAndVersionKey(dictRec.Knd, dictRec.DefaultExchangeBranch.FormatVersion), dictRec.DefaultExchangeBranch);
          }

        foreach (ExchangeBranch branch in dictRec.AdditionalExchangeBranches)
          {
          fBranchesByKndAndVersion.Add(GetKndAndVersionKey(dictRec.Knd, branch.FormatVersion), branch);

          // Branches with no schema name stay out of the schema map. Keys in that map compare
          // case-insensitively, unlike the ordinal keys of the other two maps.
          if (branch.SchemaName.NotNullOrEmpty())
            {
            fBranchesBySchema.Add(branch.SchemaName, branch);
            }
          }

        if (dictRec.DefaultExchangeBranch != null && dictRec.DefaultExchangeBranch.SchemaName.NotNullOrEmpty())
          {
          fBranchesBySchema.Add(dictRec.DefaultExchangeBranch.SchemaName, dictRec.DefaultExchangeBranch);
          }
        }       
      }

    private static String GetKndAndVersionKey(String aKnd, String aVersion)
      {
      return aKnd + "|" + aVersion;
      }

    private readonly Dictionary<Int32, MainTemplateRecord> fItems = new Dictionary<Int32, MainTemplateRecord>();
    private readonly MultiMap<string, MainTemplateRecord> fTemplatesByKnd = new MultiMap<String, MainTemplateRecord>(StringComparer.Ordinal);
    private readonly MultiMap<string, ExchangeBranch> fBranchesByKndAndVersion = new MultiMap<string, ExchangeBranch>(StringComparer.Ordinal);
    private readonly MultiMap<string, ExchangeBranch> fBranchesBySchema = new MultiMap<String, ExchangeBranch>(StringComparer.OrdinalIgnoreCase);
    }
  }
