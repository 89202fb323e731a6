/*
 * Keeps the per-document data needed by checks, keyed by document Guid, and builds each piece on
 * first use. PfrDocInfoCache creates one PfrDocInfo per Guid and returns that same object on later
 * requests. PfrDocInfo gets its PFR context when constructed, but loads the document record, year
 * corrections and calculation cache only when they are read.
 */
using System;
using System.Collections.Generic;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.QueryRecords.Pfr;

namespace DrasaVex.Client.Main.Pfr.Check
  {
  /// <summary>
  /// Информация по документу, которую требуется для процедуры проверки.
  /// Кэширует значения, получает их "по требованию".
  /// Это связка "Документ" / "Пфр-контекст документа" / "Свойства из ReportServer". - дополнительные объекты,
  /// а также используемый объект хранения кэша промежуточных расчетов для оптимизации.
  /// </summary>
  internal class PfrDocInfo
    {
    private DocSlot fDoc;
    private YearDocCorrections fYearDocCorrections;
    private PfrCalcCacheStorage fCalcCache;
    private readonly Func<DocSlot, YearDocCorrections> fGetYearCorrectionsFunc;

    public Guid DocID { get; private set; }

    public DocSlot Doc
      {
      get
        {
        if (fDoc == null)
          fDoc = DocSlot.LoadRecord(DocID);

        return fDoc;
        }
      }

    public PfrDocContext DocContext { get; private set; }

    public YearDocCorrections YearDocCorrections
      {
      get
        {
        // A null result from the function is not remembered, so the function runs again on the
        // next read. Reading this also loads Doc. A value assigned through the setter is returned
        // without calling the function.
        if (fYearDocCorrections == null && fGetYearCorrectionsFunc != null)
          fYearDocCorrections = fGetYearCorrectionsFunc(Doc);
        return fYearDocCorrections;
        }
      set { fYearDocCorrections = value; }
      }

    public IPfrCalcCacheStorage CalcCache
      {
      get
        {
        if (fCalcCache == null)
          fCalcCache = new PfrCalcCacheStorage();

        return fCalcCache;
        }
      }

    public PfrDocInfo( Guid aDocID ) : this( aDocID, null )
      {
      }

    public PfrDocInfo( Guid aDocID, Func<DocSlot, YearDocCorrections> aGetYearCorrectionsFunc )
      {
      DocID = aDocID;
      DocContext = PfrDocContextProvider.GetDocContext( aDocID );
      DocContext.InvalidateCache();

      fGetYearCorrectionsFunc = aGetYearCorrectionsFunc;
      }
    }

  internal class PfrDocInfoCache
    {
    /// <summary>
    /// Handed to each PfrDocInfo when it is created, so changing it later affects only documents
    /// not yet in the cache.
    /// </summary>
    public Func<DocSlot, YearDocCorrections> GetYearCorrectionsFunc;
    private readonly Dictionary<Guid, PfrDocInfo> fCache = new Dictionary<Guid, PfrDocInfo>();

    public PfrDocInfoCache()
      {
      }

    public PfrDocInfoCache( Func<DocSlot, YearDocCorrections> aGetYearCorrectionsFunc )
      {
      GetYearCorrectionsFunc = aGetYearCorrectionsFunc;
      }

    public PfrDocInfo GetDocInfo( Guid aDocID )
      {
      PfrDocInfo i = fCache.GetValueDef( aDocID );
      // A null lookup result means the Guid has no entry yet; the new entry is stored so later
      // calls reuse it and its lazily loaded data.
      if ( i == null )
        {
        i = new PfrDocInfo( aDocID, GetYearCorrectionsFunc );
        fCache.Add( aDocID, i );
        }

      return i;
      }
    }
  }
