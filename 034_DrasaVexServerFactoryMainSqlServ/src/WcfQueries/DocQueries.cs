/*
 * Reads report documents through an Entity Framework context obtained from
 * IWcfQueryContext.GetDbManager. It loads one document's key/value cells and its dynamic sheet and
 * row layout into OiDataTables, lists documents by stream and period, and builds correction
 * chains. A correction chain is the list of documents of one type in a stream and period, ordered
 * by CorrectionNumber. Public methods open and dispose their own manager, while the internal Srv*
 * variants take an already open IOiDbManager so a caller can run several queries on one manager.
 * Every chain is built in one direction, and Stuff.CloneAndReverse produces the opposite direction
 * from it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib.Data;
using DrasaVex.CoreLib;
using DrasaVex.Domain.QueryRecords.Pfr;
using System.Data.Entity;

namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries
{
    static class DocQueries
    {
        /// <summary>
        /// Runs three independent queries filtered by the same document ID, one per output table. A
        /// document with no stored cells or dynamics yields empty tables rather than null.
        /// </summary>
        public static void LoadDocCells(IWcfQueryContext aCtx, Guid aDocID, out OiDataTable rCells, out OiDataTable rSheetDyns, out OiDataTable rRowDyns)
        {
            // The constructors take name/type pairs, and the AddRow calls below fill columns by
            // position, so the argument order there must match these declarations.
            OiDataTable cells = new OiDataTable("Key", typeof(string), "Value", typeof(string));
            OiDataTable sheetDyns = new OiDataTable("Key", typeof(string), "SheetNum", typeof(int), "OrderNum", typeof(int));
            OiDataTable rowDyns = new OiDataTable("Key", typeof(string), "SheetNum", typeof(int), "RowNum", typeof(int), "OrderNum", typeof(int));

            using (var man = aCtx.GetDbManager())
            {
                var cs = from x in man.DbContext.B2NDocKeyValue
                         where x.DocId == aDocID
                         select x;
                foreach (var c in cs)
                    cells.AddRow(c.KeyCell, c.Value);

                var ss = from x in man.DbContext.B2NDynamicSheet
                         where x.DocId == aDocID
                         select x;
                foreach (var s in ss)
                    sheetDyns.AddRow(s.ReportPartKey, s.SheetNum, s.OrderNum);

                var rs = from x in man.DbContext.B2NDynamicRow
                         where x.DocId == aDocID
                         select x;
                foreach (var r in rs)
                    rowDyns.AddRow(r.RowKey, r.SheetNum, r.RowNum, r.OrderNum);
            };

            // The out parameters are set only after the manager is disposed and all three tables
            // are filled, so callers never see a partly loaded set.
            rCells = cells;
            rSheetDyns = sheetDyns;
            rRowDyns = rowDyns;
        }

        /// <summary>
        /// Returns every document ID for the stream and period, regardless of document type and in
        /// no guaranteed order. It returns an empty list when nothing matches.
        /// </summary>
        public static List<Guid> GetDocsByPeriodAndAccStream(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID)
        {
            List<Guid> lst = null;
            using (var man = aCtx.GetDbManager())
            {
                lst = (from x in man.DbContext.B2NDocument
                       where x.ReportStreamId == aAccStreamID
                       where x.ReportPeriodId == aPeriodID
                       select x.Id)
                      .ToList();
            }
            return lst;
        }

        /// <summary>
        /// Returns null when the last period is unknown or does not match the form kind. Otherwise
        /// it returns one PeriodDocCorrections per period of that year, up to the last period.
        /// </summary>
        public static YearDocCorrections GetYearCorrections(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aLastPeriodID, 
                                                            Guid aTemplateTypeID, bool aIsMonthlyForm, bool aIncludeLastPeriod)
        {
            var lastItem = PeriodQueries.GetPeriodInfo(aCtx, aLastPeriodID);
            if (lastItem == null)
                return null;

            // A monthly form requires the last period to be a month, and any other form requires a
            // quarter.
            if (aIsMonthlyForm && lastItem.IsMonth() == false)
                return null;
            if (!aIsMonthlyForm && lastItem.IsQuartal() == false)
                return null;

            YearDocCorrections rs = new YearDocCorrections()
            {
                Year = lastItem.Year,
                Periods = new List<PeriodDocCorrections>(),
           };

            PeriodQueries.TPeriodItem[] allPeriodsOfYear = null;
            if (aIsMonthlyForm)
                allPeriodsOfYear = PeriodQueries.GetAllMonthsOfYear(aCtx, lastItem.Year);
            else
                allPeriodsOfYear = PeriodQueries.GetAllQuartalsOfYear(aCtx, lastItem.Year);

            //интересуют периоды "до последнего периода включительно"
            List<PeriodQueries.TPeriodItem> years = new List<PeriodQueries.TPeriodItem>();
            // Periods are taken in the order returned by GetAllMonthsOfYear or
            // GetAllQuartalsOfYear. For months January to December with March as the last period,
            // the result is January and February, or January to March when aIncludeLastPeriod is
            // true. If aLastPeriodID is not among them, every non-null period of the year is kept.
            foreach (PeriodQueries.TPeriodItem item in allPeriodsOfYear)
            {
                // A period missing from the cache is a null entry and is skipped.
                if (item == null)
                    continue;
                if (item.ID == aLastPeriodID)
                {
                    if (aIncludeLastPeriod)
                        years.Add(item);
                    break; // добавлять не нужно любой из варианов
                }
                else
                    years.Add(item);
            }

            // One manager serves the correction queries for all selected periods.
            using (var man = aCtx.GetDbManager())
            {
                foreach (PeriodQueries.TPeriodItem pItem in years)
                {//для каждого месяца года
                    PeriodDocCorrections periods = new PeriodDocCorrections()
                    {
                        PeriodID = pItem.ID,
                        MonthID = pItem.MonthID,
                    };
                    // BackwardDocs comes back sorted by descending correction number, so
                    // ForwardDocs, as its reversed copy, is ascending.
                    periods.BackwardDocs = SrvGetCorrectionsOfDocTypeInPeriod(man, aAccStreamID, periods.PeriodID, aTemplateTypeID);
                    periods.ForwardDocs = Stuff.CloneAndReverse(periods.BackwardDocs);
                    rs.Periods.Add(periods);
                }
            }

            return rs;
        }

        public static Domain.QueryRecords.Pfr.PeriodDocCorrections GetPeriodCorrections(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID,
                                                                                       Guid aTemplateTypeID, PeriodCorrectiosType aType, Guid aThisDocID)
        {
            // The manager stays open for the whole call, because SrvGetPeriodCorrections
            // enumerates its queries inside it.
            using (var man = aCtx.GetDbManager())
                return SrvGetPeriodCorrections(man, aAccStreamID, aPeriodID, aTemplateTypeID, aType, aThisDocID);
        }

        /// <summary>
        /// With the All type, this returns the complete chain of the period. With any other type,
        /// the chain is cut at aThisDocID, and the order of the query decides which side of that
        /// document is kept.
        /// </summary>
        internal static PeriodDocCorrections SrvGetPeriodCorrections(IOiDbManager aMan, Guid aAccStreamID, Guid aPeriodID, 
                                                                    Guid aTemplateTypeID, PeriodCorrectiosType aType, Guid aThisDocID)
        {
            List<Domain.QueryRecords.Pfr.DocCorrectionInfo> backward = null;
            List<Domain.QueryRecords.Pfr.DocCorrectionInfo> forward = null;

            PeriodDocCorrections res1 = new PeriodDocCorrections()
            {
                PeriodID = aPeriodID,
            };
            if (aType == PeriodCorrectiosType.All)
            {
                backward = SrvGetCorrectionsOfDocTypeInPeriod(aMan, aAccStreamID, aPeriodID, aTemplateTypeID);
                forward = Stuff.CloneAndReverse(backward);
            }
            else
            {
                bool includeThisDoc = false;
                bool dirAsc = false; //как упорядочивать корректировки по убвыанию/возрастанию
                // Take corrections 0, 1, 2 and 3 with this document at 2. Forward gives [0,1],
                // Backward gives [0,1,2], BackwardExclusive gives [3] and ForwardExclusive gives
                // [3,2]. A value not listed here leaves both flags false and behaves like
                // BackwardExclusive.
                switch (aType)
                {
                    case PeriodCorrectiosType.Forward:
                        includeThisDoc = false;
                        dirAsc = true;
                        break;
                    case PeriodCorrectiosType.Backward:
                        includeThisDoc = true;
                        dirAsc = true;
                        break;
                    case PeriodCorrectiosType.BackwardExclusive:
                        includeThisDoc = false;
                        dirAsc = false;
                        break;
                    case PeriodCorrectiosType.ForwardExclusive:
                        includeThisDoc = true;
                        dirAsc = false;
                        break;
                }

                // The form is included because its DocFormNum goes into each result entry, and its
                // DocTypeId selects documents of the requested type.
                var qDocs1 = from x in aMan.DbContext.B2NDocument.Include(x => x.B2NDocForm)
                             where x.ReportStreamId == aAccStreamID
                             where x.ReportPeriodId == aPeriodID
                             where x.B2NDocForm.DocTypeId == aTemplateTypeID
                             select x;

                if (dirAsc)
                    qDocs1 = qDocs1.OrderBy(x => x.CorrectionNumber);
                else
                    qDocs1 = qDocs1.OrderByDescending(x => x.CorrectionNumber);

                List<Domain.QueryRecords.Pfr.DocCorrectionInfo> resLst2 = new List<Domain.QueryRecords.Pfr.DocCorrectionInfo>();
                bool stop = false;
                // The loop ends before this document when it is excluded, or right after adding it
                // when it is included. If aThisDocID is not in the query, every matching document
                // is kept.
                foreach (var doc in qDocs1)
                {
                    if (doc.Id == aThisDocID)
                    {
                        if (!includeThisDoc)
                            break;
                        stop = true; //закончить после добавления - if (includThisDoc)
                    }
                    // FormNum falls back to 0 when StableToInt cannot produce a number from
                    // DocFormNum.
                    resLst2.Add(new DocCorrectionInfo()
                    {
                        DocID = doc.Id,
                        FormID = Stuff.Denull(doc.DocFormId),
                        FormNum = Stable.StableToInt(doc.B2NDocForm.DocFormNum, 0),
                        CorrectionNum = doc.CorrectionNumber,
                        DbNo = doc.DbNo,
                    });
                    if (stop)
                        break;
                }

                // resLst2 is in query order, so an ascending list is the forward chain and a
                // descending list is the backward chain. The other chain is a reversed clone of
                // it.
                if (dirAsc)
                {
                    forward = resLst2;
                    backward = Stuff.CloneAndReverse(forward);
                }
                else
                {
                    backward = resLst2;
                    forward = Stuff.CloneAndReverse(backward);
                }
            }
            res1.ForwardDocs = forward;
            res1.BackwardDocs = backward;
            return res1;
        }

        //Вставляет всех (даже последнюю)
        static List<Domain.QueryRecords.Pfr.DocCorrectionInfo> SrvGetCorrectionsOfDocTypeInPeriod(IOiDbManager aMan, Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID)
        {
            List<Domain.QueryRecords.Pfr.DocCorrectionInfo> rs = new List<Domain.QueryRecords.Pfr.DocCorrectionInfo>();

            var qDocs1 = (from x in aMan.DbContext.B2NDocument.Include(x => x.B2NDocForm)
                          where x.ReportStreamId == aAccStreamID
                          where x.ReportPeriodId == aPeriodID
                          where x.B2NDocForm.DocTypeId == aTemplateTypeID
                          select x)
                           .OrderByDescending(x => x.CorrectionNumber);

            foreach (var doc in qDocs1)
            {
                rs.Add(new DocCorrectionInfo()
                {
                    DocID = doc.Id,
                    FormID = Stuff.Denull(doc.DocFormId),
                    FormNum = Stable.StableToInt(doc.B2NDocForm.DocFormNum, 0),
                    CorrectionNum = doc.CorrectionNumber,
                    DbNo = doc.DbNo,
                });
            }

            return rs;
        }

        /// <summary>
        /// The actual document is the one with the highest correction number in the stream, period
        /// and type.
        /// </summary>
        public static Guid? GetActualDocInPeriod(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID)
        {
            using (var man = aCtx.GetDbManager())
                return SrvGetActualDocInPeriod(man, aAccStreamID, aPeriodID, aTemplateTypeID);
        }
        internal static Guid? SrvGetActualDocInPeriod(IOiDbManager aMan, Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID)
        {
            var qDocs1 = (from x in aMan.DbContext.B2NDocument.Include(x => x.B2NDocForm)
                          where x.ReportStreamId == aAccStreamID
                          where x.ReportPeriodId == aPeriodID
                          where x.B2NDocForm.DocTypeId == aTemplateTypeID
                          select x)
                           .OrderByDescending(x => x.CorrectionNumber);

            // The loop returns on its first element, which is the top of the descending order. It
            // returns null when the query yields no rows.
            foreach (var doc in qDocs1)
                return doc.Id;
            return null;
        }

        /// <summary>
        /// A flat copy of a document's identifying fields, produced by SrvGetShortDocInfo.
        /// </summary>
        internal class DocShortInfo
        {
            public Guid DocID;
            public Guid AccStreamID;
            public Guid PeriodID;
            public Guid TemplateID;
            public Guid TemplateTypeID;
            public int CorrectionNumber;
            public string DbNum;
        }

        /// <summary>
        /// Denull turns the nullable stream, period and form IDs into the non-nullable Guid fields.
        /// </summary>
        internal static DocShortInfo SrvGetShortDocInfo(IOiDbManager aMan, Guid aDocID)
        {
            var doc = aMan.DbContext.B2NDocument.Where(x => x.Id == aDocID).FirstOrDefault();
            if (doc != null)
            {
                return new DocShortInfo()
                {
                    DocID = aDocID,
                    AccStreamID = doc.ReportStreamId.Denull(),
                    PeriodID = doc.ReportPeriodId.Denull(),
                    TemplateID = doc.DocFormId.Denull(),
                    TemplateTypeID = doc.DocTypeId,
                    CorrectionNumber = doc.CorrectionNumber,
                    DbNum = doc.DbNo,
                };
            }

            // An unknown ID still returns an instance with all fields left at their defaults,
            // never null, so callers cannot test the result for null to detect a missing document.
            return new DocShortInfo();
        }

        /// <summary>
        /// Builds one row per document in the stream and period. The document type filter applies
        /// only when NotEmpty accepts aTemplateTypeID; otherwise documents of all types are
        /// returned.
        /// </summary>
        public static OiDataTable GetDocsInfoInPeriodForImport(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID)
        {
            OiDataTable dt = new OiDataTable("DocID", typeof(Guid), "AccStreamID", typeof(Guid?), "PeriodID", typeof(Guid?),
                "DocFormID", typeof(Guid?), "DocFormNum", typeof(int?), "DocTypeID", typeof(Guid?), "Status", typeof(int), "CorrNum", typeof(int),
                "InstanceNum", typeof(int), "DbNo", typeof(string));
            using (var man = aCtx.GetDbManager())
            {
                var qDocs1 = man.DbContext.B2NDocument.Include(x => x.B2NDocForm).
                                        Where(x => x.ReportStreamId == aAccStreamID)
                                        .Where(x => x.ReportPeriodId == aPeriodID);
                if (aTemplateTypeID.NotEmpty())
                    qDocs1 = qDocs1.Where(x => x.B2NDocForm.DocTypeId == aTemplateTypeID);

                foreach (var doc in qDocs1)
                {
                    // Documents without a loaded form get null DocFormNum and DocTypeID cells.
                    // Status is stored as its integer value to match the int column.
                    dt.AddRow(doc.Id, doc.ReportStreamId, doc.ReportPeriodId, doc.DocFormId,
                                doc.B2NDocForm == null ? (int?)null : Stable.StableToNuInt(doc.B2NDocForm.DocFormNum), 
                                doc.B2NDocForm == null ? (Guid?)null : doc.B2NDocForm.DocTypeId,
                                (int)doc.Status, doc.CorrectionNumber, doc.InstanceNumber, doc.DbNo);
                }
            }
            return dt;
        }
    }
}
