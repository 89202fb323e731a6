/*
 * Reads reporting documents and their cell data from the database context supplied through a query
 * context. Each public method opens its own database manager with GetDbManager and disposes it
 * when done. Most of the internal Srv methods take a manager that is already open, so a caller can
 * run several queries on one connection. Much of the code finds the correction documents of one
 * stream, period and document type and orders them by CorrectionNumber. That order yields the
 * latest ("actual") document and the forward and backward lists of corrections.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.QueryRecords.Pfr;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data.Entity;
using DrasaVex.CoreLib;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries
{
    static class DocQueries
    {
        #region Документ

        /// <summary>
        /// Fills three tables for one document: cell key/value pairs, dynamic sheets and dynamic
        /// rows. A document with no records gets three empty tables that still have their columns.
        /// Each query is enumerated inside the using block, so rows are read while the manager is
        /// open. The out parameters are assigned only after all three loads succeed.
        /// </summary>
        public static void LoadDocCells(
            IWcfQueryContext aCtx,
            Guid aDocID,
            out OiDataTable rCells,
            out OiDataTable rSheetDyns,
            out OiDataTable rRowDyns)
        {
            // Column order here must match the argument order of the AddRow calls below.
            OiDataTable xCells = new OiDataTable("Key", typeof(string), "Value", typeof(string));
            OiDataTable xShetDyns = new OiDataTable("Key", typeof(string), "SheetNum", typeof(int), "OrderNum", typeof(int));
            OiDataTable xRowDyns = new OiDataTable("Key", typeof(string), "SheetNum", typeof(int), "RowNum", typeof(int), "OrderNum", typeof(int));

            using (var xMan = aCtx.GetDbManager())
            {
                var xCellRecs = xMan.DbContext.B2NDocKeyValue.Where(x => x.DocId == aDocID);
                foreach (var xR in xCellRecs)
                {
                    xCells.AddRow(
                        xR.KeyCell,
                        xR.Value);
                }

                var xShetRecs = xMan.DbContext.B2NDynamicSheet.Where(x => x.DocId == aDocID);
                foreach (var xR in xShetRecs)
                {
                    xShetDyns.AddRow(
                        xR.ReportPartKey,
                        xR.SheetNum,
                        xR.OrderNum);
                }

                var xRowRecs = xMan.DbContext.B2NDynamicRow.Where(x => x.DocId == aDocID);
                foreach (var xR in xRowRecs)
                {
                    xRowDyns.AddRow(
                        xR.RowKey,
                        xR.SheetNum,
                        xR.RowNum,
                        xR.OrderNum);
                }

            }

            rCells = xCells;
            rSheetDyns = xShetDyns;
            rRowDyns = xRowDyns;
        }

        #endregion

        #region Корректировки в периоде

        public static List<Guid> GetDocsByPeriodAndAccStream(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID)
        {
            List<Guid> xList;
            using (var xMan = aCtx.GetDbManager())
            {
                // ToList runs the query while the manager is still open, because the list is
                // returned after the using block disposes it.
                xList = xMan.DbContext.B2NDocument.Where(x => x.ReportStreamId == aAccStreamID).Where(x => x.ReportPeriodId == aPeriodID).Select(x => x.Id).ToList();
            }

            return xList;
        }

        #region По годам

        /// <summary>
        /// Returns null if the last period is unknown, or if it is not a month when aIsMonthlyForm
        /// is set, or not a quarter otherwise. All periods of that kind in the same year are walked
        /// in order up to aLastPeriodID. Each one collected gets its document corrections.
        /// </summary>
        public static YearDocCorrections GetYearCorrections(this IWcfQueryContext aCtx, Guid aAccStreamID, Guid aLastPeriodID, Guid aTemplateTypeID, bool aIsMonthlyForm, bool aIncludeLastPeriod)
        {
            PeriodQueries.TPeriodItem xPi = PeriodQueries.GetPeriodInfo(aCtx, aLastPeriodID);
            if (xPi == null) return null;
            if (aIsMonthlyForm && !xPi.IsMonth())
                return null;
            if (!aIsMonthlyForm && !xPi.IsQuartal())
                return null;
            YearDocCorrections xRez = new YearDocCorrections()
            {
                Year = xPi.Year,
                Periods = new List<PeriodDocCorrections>()
            };
            PeriodQueries.TPeriodItem[] xPeriods = null;
            if (aIsMonthlyForm)
            { xPeriods = PeriodQueries.GetAllMonthsOfYear(aCtx, xPi.Year); }
            else
            {
                xPeriods = PeriodQueries.GetAllQuartalsOfYear(aCtx, xPi.Year);
            }

            List<PeriodQueries.TPeriodItem> xPs = new List<PeriodQueries.TPeriodItem>();

            // The walk stops at aLastPeriodID, which is added only if aIncludeLastPeriod is true.
            // For quarters with the last period Q3, true gives Q1..Q3 and false gives Q1..Q2. If
            // the ID never matches, every period of the year is kept.
            foreach (var xItem in xPeriods)
            {
                // A period missing from the cache is a null entry and is skipped.
                if (xItem == null)
                    continue;
                if (xItem.ID == aLastPeriodID)
                {
                    if (aIncludeLastPeriod)
                        xPs.Add(xItem);
                    break;
                }
                else xPs.Add(xItem);
            }

            using (var xMan = aCtx.GetDbManager())
            {

                // One manager serves all the per-period queries. A year with no collected periods
                // returns an empty Periods list, not null.
                foreach (var xItem in xPs)
                {
                    PeriodDocCorrections xI = new PeriodDocCorrections()
                    {
                        PeriodID = xItem.ID,
                        MonthID = xItem.MonthID
                    };
                    // BackwardDocs is ordered by descending CorrectionNumber, and ForwardDocs is
                    // built from it with Stuff.CloneAndReverse.
                    xI.BackwardDocs = SrvGetCorrectionsOfDocTypeInPeriod(xMan, aAccStreamID, xI.PeriodID, aTemplateTypeID);
                    xI.ForwardDocs = Stuff.CloneAndReverse(xI.BackwardDocs);
                    xRez.Periods.Add(xI);
                }
            }

            return xRez;

        }

        #endregion

        #region По периодам

        public static PeriodDocCorrections GetPeriodCorrections(this IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID, PeriodCorrectiosType aType, Guid aThisDocID)
        {
            using (var x = aCtx.GetDbManager())
            {
                return SrvGetPeriodCorrections(x, aAccStreamID, aPeriodID, aTemplateTypeID, aType, aThisDocID);
            }
        }

        /// <summary>
        /// AllDocsOfType lists every correction in the period. The other modes cut the ordered list
        /// at aThisDocID. The direction flags decide whether the cut list becomes ForwardDocs or
        /// BackwardDocs.
        /// </summary>
        internal static PeriodDocCorrections SrvGetPeriodCorrections(IOiDbManager aMan, Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID, PeriodCorrectiosType aType, Guid aThisDocID)
        {
            List<DocCorrectionInfo> xBack = null;
            List<DocCorrectionInfo> xFore = null;
            PeriodDocCorrections xRez = new PeriodDocCorrections()
            {
                PeriodID = aPeriodID
            };
            if (aType == PeriodCorrectiosType.AllDocsOfType)
            {
                xBack = SrvGetCorrectionsOfDocTypeInPeriod(aMan, aAccStreamID, aPeriodID, aTemplateTypeID);
                xFore = Stuff.CloneAndReverse(xBack);
            }
            else
            {
                bool xWithThis = false;
                bool xFromFirst = false;
                // A type value not matched by any case leaves both flags false and so behaves like
                // AfterDocs.
                switch (aType)
                {
                    case PeriodCorrectiosType.PreviewsDocs:
                        {
                            xWithThis = false;
                            xFromFirst = true;
                        }
                        break;
                    case PeriodCorrectiosType.ThisAndPreviews:
                        {
                            xWithThis = true;
                            xFromFirst = true;
                        }
                        break;
                    case PeriodCorrectiosType.AfterDocs:
                        {
                            xWithThis = false;
                            xFromFirst = false;

                        }
                        break;
                    case PeriodCorrectiosType.ThisAndAfter:
                        {
                            xWithThis = true;
                            xFromFirst = false;
                        }
                        break;
                }

                // The query is not run yet, so the ordering chosen below is applied before the
                // loop enumerates it.
                var xDocs = aMan.DbContext.B2NDocument
                    .Include(x => x.B2NDocForm)
                     .Where(x => x.ReportStreamId == aAccStreamID)
                    .Where(x => x.ReportPeriodId == aPeriodID)
                    .Where(x => x.B2NDocForm.DocTypeId == aTemplateTypeID);

                if (xFromFirst) xDocs = xDocs.OrderBy(x => x.CorrectionNumber);
                else xDocs = xDocs.OrderByDescending(x => x.CorrectionNumber);

                List<DocCorrectionInfo> xCrs = new List<DocCorrectionInfo>();
                // With corrections 0, 1 and 2, where 1 is this document: PreviewsDocs gives [0],
                // ThisAndPreviews gives [0,1], AfterDocs gives [2] and ThisAndAfter gives [2,1].
                // If aThisDocID is not among the documents, the whole ordered list is taken.
                foreach (var xDoc in xDocs)
                {
                    // Without xWithThis, the loop stops before this document is added. With it,
                    // the check after the add stops the loop just after it.
                    if (xDoc.Id == aThisDocID)
                    {
                        if (!xWithThis) break;
                    }
                    xCrs.Add(new DocCorrectionInfo()
                    {
                        DocID = xDoc.Id,
                        FormID = xDoc.DocFormId.Denull(),
                        FormNum = xDoc.B2NDocForm.DocFormNum.StableToInt(),
                        CorrectionNum = xDoc.CorrectionNumber,
                        DbNo = xDoc.DbNo
                    });
                    if (xDoc.Id == aThisDocID)
                        break;
                }

                // In ascending mode xCrs runs oldest-first and becomes ForwardDocs. In descending
                // mode it runs newest-first and becomes BackwardDocs. The other list is produced
                // by Stuff.CloneAndReverse.
                if (xFromFirst)
                {
                    xFore = xCrs;
                    xBack = Stuff.CloneAndReverse(xFore);
                }
                else
                {
                    xBack = xCrs;
                    xFore = Stuff.CloneAndReverse(xBack);
                }
            }

            xRez.ForwardDocs = xFore;
            xRez.BackwardDocs = xBack;
            return xRez;
        }

        /// <summary>
        /// Shared by the year query and the AllDocsOfType mode. The result is sorted by descending
        /// CorrectionNumber, and an empty list is returned when nothing matches.
        /// </summary>
        private static List<DocCorrectionInfo> SrvGetCorrectionsOfDocTypeInPeriod(IOiDbManager aMan, Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID)
        {
            List<DocCorrectionInfo> xRez = new List<DocCorrectionInfo>();
            var xDocs = aMan.DbContext.B2NDocument
                .Include(x => x.B2NDocForm)
                .Where(x => x.ReportStreamId == aAccStreamID)
                .Where(x => x.ReportPeriodId == aPeriodID)
                .Where(x => x.B2NDocForm.DocTypeId == aTemplateTypeID)
                .OrderByDescending(x => x.CorrectionNumber);

            foreach (var xDoc in xDocs)
            {
                xRez.Add(new DocCorrectionInfo()
                {
                    DocID = xDoc.Id,
                    FormID = xDoc.DocFormId.Denull(),
                    FormNum = xDoc.B2NDocForm.DocFormNum.StableToInt(),
                    CorrectionNum = xDoc.CorrectionNumber,
                    DbNo = xDoc.DbNo
                });
            }
            return xRez;
        }

        #endregion

        #region Действующий документ

        public static Guid? GetActualDocInPeriod(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID)
        {
            using (var xMan = aCtx.GetDbManager())
                return SrvGetActualDocInPeriod(xMan, aAccStreamID, aPeriodID, aTemplateTypeID);
        }


        /// <summary>
        /// The actual document is the one with the highest CorrectionNumber. The loop returns the
        /// first row of the descending query, or null if there are no rows. If two documents share
        /// the top number, the database's order decides which one is returned.
        /// </summary>
        internal static Guid? SrvGetActualDocInPeriod(IOiDbManager aMan, Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID)
        {
            var xs = aMan.DbContext.B2NDocument
                .Include(x => x.B2NDocForm)
                    .Where(x => x.ReportStreamId == aAccStreamID)
                    .Where(x => x.ReportPeriodId == aPeriodID)
                    .Where(x => x.B2NDocForm.DocTypeId == aTemplateTypeID)
                    .OrderByDescending(x => x.CorrectionNumber);
            foreach (var x in xs)
                return x.Id;
            return null;
        }

        #endregion

        #endregion

        #region Информация о документе

        /// <summary>
        /// An unknown ID gives a DocShortInfo with every field left at its default value instead of
        /// null, so callers must check the fields rather than the reference.
        /// </summary>
        internal static DocShortInfo SrvGetShortDocInfo(IOiDbManager aMan, Guid aDocID)
        {
            var xDb = aMan.DbContext.B2NDocument.FirstOrDefault(x => x.Id == aDocID);
            if (xDb != null)
            {
                return new DocShortInfo()
                {
                    DocID = aDocID,
                    AccStreamID = xDb.ReportStreamId.Denull(),
                    PeriodID = xDb.ReportPeriodId.Denull(),
                    TemplateID = xDb.DocFormId.Denull(),
                    TemplateTypeID = xDb.DocTypeId,
                    CorrectionNumber = xDb.CorrectionNumber,
                    DbNum = xDb.DbNo,

                };
            }
            else return new DocShortInfo();
        }

        /// <summary>
        /// Holds one document's identifying fields, copied from a B2NDocument row by
        /// SrvGetShortDocInfo.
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

        #endregion


        /// <summary>
        /// Lists every document of a stream and period for import. Most columns are nullable
        /// because the source values may be missing. The document-type filter is applied only when
        /// aTemplateTypeID passes NotEmpty; otherwise all types are returned.
        /// </summary>
        public static OiDataTable GetDocsInfoInPeriodForImport(IWcfQueryContext aCtx, Guid aAccStreamID, Guid aPeriodID, Guid aTemplateTypeID)
        {
            OiDataTable xRez = new OiDataTable(
                "DocID", typeof(Guid),
                "AccStreamID", typeof(Guid?),
                "PeriodID", typeof(Guid?),
                "DocFormID", typeof(Guid?),
                "DocFormNum", typeof(int?),
                "DocTypeID", typeof(Guid?),
                "Status", typeof(int),
                "CorrNum", typeof(int),
                "InstanceNum", typeof(int),
                "DbNo", typeof(string));



            using (var xMan = aCtx.GetDbManager())
            {
                var xS = xMan.DbContext.B2NDocument.Include(x => x.B2NDocForm)
                    .Where(x => x.ReportStreamId == aAccStreamID)
                    .Where(x => x.ReportPeriodId == aPeriodID);
                if (aTemplateTypeID.NotEmpty())
                {
                    xS = xS.Where(x => x.B2NDocForm.DocTypeId == aTemplateTypeID);
                }

                foreach (var xDb in xS)
                {
                    // The null-conditional access means a document with no loaded form gets null
                    // in DocFormNum and DocTypeID. Status is stored as its integer value.
                    xRez.AddRow(
                        xDb.Id,
                        xDb.ReportStreamId,
                        xDb.ReportPeriodId,
                        xDb.DocFormId,
                        xDb.B2NDocForm?.DocFormNum.StableToNuInt(),
                        xDb.B2NDocForm?.DocTypeId,
                        (int)xDb.Status,
                        xDb.CorrectionNumber,
                        xDb.InstanceNumber,
                        xDb.DbNo);
                }
            }


            return xRez;

        }
    }
}
