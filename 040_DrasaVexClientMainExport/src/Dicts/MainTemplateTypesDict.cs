/*
 * Keeps report types keyed by Num. AddItem stores a record, GetItem returns it or null when the
 * number is absent, and PostProcess runs each record's own PostProcess.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.Dicts
  {
  internal class MainTemplateTypesDict
    {
    public Dictionary<Int32, MainTemplateTypeRecord> Items
      { get { return fItems; } }

    internal MainTemplateTypeRecord AddItem(MainTemplateTypeRecord aItem)
      {
      // Dictionary.Add throws ArgumentException when a record with the same Num is already stored.
      fItems.Add(aItem.Num, aItem);
      return aItem;
      }

    public MainTemplateTypeRecord GetItem(Int32 aNum)
      {
      MainTemplateTypeRecord rec;
      if (fItems.TryGetValue(aNum, out rec))
        {
        return rec;
        }

      return null;
      }

    internal void PostProcess()
      {
      foreach (var dictRec in fItems.Values)
        {
        dictRec.PostProcess();
        }
      }

    private readonly Dictionary<Int32, MainTemplateTypeRecord> fItems = new Dictionary<Int32, MainTemplateTypeRecord>();
    }
  }
