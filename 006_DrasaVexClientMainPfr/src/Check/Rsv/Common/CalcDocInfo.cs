/*
 * Lazily builds and caches per-document calculation data keyed by document ID. On the first
 * request for an ID it loads the document, gets its context, invalidates that context's cache and
 * collects the year's Rsv corrections. Later requests for the same ID return the stored object
 * unchanged.
 */
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Queries;
using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Pfr.Check.Rsv.Common
{

    // ******************************************************************

    class CalcDocInfoCache
    {
        public CalcDocInfo GetDocInfo(Guid aDocID)
        {
            CalcDocInfo aDocInfo = fInfoRecs.GetValueDef(aDocID);
            if (aDocInfo == null)
            {
                aDocInfo = new CalcDocInfo();
                aDocInfo.DocID = aDocID;
                aDocInfo.Doc = DocSlot.LoadRecord(aDocID);

                aDocInfo.DocContext = PfrDocContextProvider.GetDocContext(aDocInfo.Doc);
                // The invalidation runs only once, when the entry is first built; later hits on
                // the same ID skip it.
                aDocInfo.DocContext.InvalidateCache();

                aDocInfo.YearDocCorrections = WcfDocQueries.CollectYearCorrections_Solo(aDocInfo.Doc.Stream.ID, aDocInfo.Doc.Period.ID,
                    Domain.Enums.B2DocForms.Rsv.Type_Guid, false, false);

                // The entry is added only after every load step has returned, so if one of them
                // throws, nothing is cached and the next call tries again.
                fInfoRecs.Add(aDocID, aDocInfo);
            }

            return aDocInfo;
        }

        private readonly Dictionary<Guid, CalcDocInfo> fInfoRecs = new Dictionary<Guid, CalcDocInfo>();
    }

    // ******************************************************************

    class CalcDocInfo
    {
        public Guid DocID;
        public DocSlot Doc;
        public PfrDocContext DocContext;
        public Domain.QueryRecords.Pfr.YearDocCorrections YearDocCorrections;
    }
}
