/*
 * Looks up existing tax-reporting records before an import. Report streams are matched by stream
 * type, taxpayer INN, KPP and receiver codes; documents by stream, period, document type, instance
 * and correction number; and taxpayers by INN and KPP. Each method opens its own database manager
 * from the query context, builds an Entity Framework query, runs it inside the using block and
 * returns only identifiers. Stream lookups fill an OiDataTable with a single Guid "ID" column. The
 * other lookups return nullable values or out parameters, and no state is shared, so calls may
 * come in any order.
 */
using System;
using System.Data.Entity;
using System.Linq;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueries
{
    using ReportStreamType = DrasaVex.Domain.Enums.ReportStreamType;
    internal static class ImportQueries
    {
        public static OiDataTable FindExistingReportStream(IWcfQueryContext aCtx, ReportStreamType aType, string aInn, string aKpp, string aReceiverCode)
        {
            // The table is created before any validation, so an empty or invalid INN yields an
            // empty table rather than null.
            OiDataTable sRes = new OiDataTable("ID", typeof(Guid));
            if (aInn.IsNullOrEmpty())
                return sRes;
            bool sIsLegalEntity;
            // The INN length picks the branch: 10 marks a legal entity, where KPP may narrow the
            // search, and 12 marks a non-legal one. Any other length, for example 11, returns the
            // empty table without touching the database.
            switch (aInn.Length)
            {
                case 10:
                    sIsLegalEntity = true;
                    break;
                case 12:
                    sIsLegalEntity = false;
                    break;
                default:
                    return sRes;
            }

            using (var sDbm = aCtx.GetDbManager())
            {
                // This stays an IQueryable, so the filters appended below are merged into one SQL
                // statement. The Include calls load the related type, taxpayer subject and
                // receiver.
                var tmpList = from x in sDbm.DbContext.B2NReportStream.Include(x => x.B2NReportStreamType).Include(x => x.B2NTaxPayer.B2NSubject).Include(x => x.Receiver)
                              where x.B2NReportStreamType.Code == (int)aType
                              where x.B2NTaxPayer.B2NSubject.Inn == aInn
                              select x;
                // KPP narrows only 10-digit INNs. For a 12-digit INN a supplied KPP is ignored.
                if (sIsLegalEntity && aKpp.NotNullOrEmpty())
                {
                    tmpList = from x in tmpList
                              where x.Kpp == aKpp
                              select x;
                }
                // An empty receiver code means streams for any receiver are returned.
                if (aReceiverCode.NotNullOrEmpty())
                {
                    tmpList = from x in tmpList
                              where x.Receiver.Code == aReceiverCode
                              select x;
                }
                // ToList runs the query while the database manager is still open. Every matching
                // stream adds its own row.
                foreach (var x in tmpList.ToList())
                    sRes.AddRow(x.Id);
            }
            return sRes;
        }

        public static OiDataTable FindExistingReportStream2(IWcfQueryContext aCtx, ReportStreamType aType, string aInn, string aKpp, string aReceiverCode, string aPropImnsCode)
        {
            // Any type other than None goes to the basic lookup, so aPropImnsCode only affects the
            // None case.
            if (aType != ReportStreamType.None)
                return FindExistingReportStream(aCtx, aType, aInn, aKpp, aReceiverCode);

            OiDataTable sRes = new OiDataTable("ID", typeof(Guid));
            if (aInn.IsNullOrEmpty())
                return sRes;
            bool sIsLegalEntity;
            switch (aInn.Length)
            {
                case 10:
                    sIsLegalEntity = true;
                    break;
                case 12:
                    sIsLegalEntity = false;
                    break;
                default:
                    return sRes;
            }

            using (var sDbm = aCtx.GetDbManager())
            {
                var tmpList = from x in sDbm.DbContext.B2NReportStream.Include(x => x.B2NReportStreamType).Include(x => x.B2NTaxPayer.B2NSubject).Include(x => x.Receiver).Include(x => x.Receiver2)
                              where x.B2NReportStreamType.Code == (int)aType
                              where x.B2NTaxPayer.B2NSubject.Inn == aInn
                              select x;
                if (sIsLegalEntity && aKpp.NotNullOrEmpty())
                {
                    tmpList = from x in tmpList
                              where x.Kpp == aKpp
                              select x;
                }
                if (aReceiverCode.NotNullOrEmpty())
                {
                    tmpList = from x in tmpList
                              where x.Receiver.Code == aReceiverCode
                              select x;
                    // The Receiver2 filter is applied only when a receiver code is given. With a
                    // receiver code but no prop code, only streams whose Receiver2Id is null are
                    // kept.
                    if (aPropImnsCode.NotNullOrEmpty())
                    {
                        tmpList = from x in tmpList
                                  where x.Receiver2.Code == aPropImnsCode
                                  select x;
                    }
                    else
                    {
                        tmpList = from x in tmpList
                                  where x.Receiver2Id == (Guid?)null
                                  select x;
                    }
                }
                foreach (var x in tmpList.ToList())
                    sRes.AddRow(x.Id);
            }

            // Если не задано Receiver2
            // Если отчет уже был сформирован, Receiver2 в него не записывается
            // Поэтому если что-то не нашли - ищем еще раз без условия о Receiver2
            if (aPropImnsCode.IsNullOrEmpty() && sRes.RowCount == 0)
            {
                // This second pass runs only when no prop code was given and the first pass found
                // nothing. It repeats the type, INN, KPP and receiver filters on a new database
                // manager and appends to the same, still empty, table.
                using (var sDbm = aCtx.GetDbManager())
                {
                    var tmpList = from x in sDbm.DbContext.B2NReportStream.Include(x => x.B2NReportStreamType).Include(x => x.B2NTaxPayer.B2NSubject).Include(x => x.Receiver)
                                  where x.B2NReportStreamType.Code == (int)aType
                                  where x.B2NTaxPayer.B2NSubject.Inn == aInn
                                  select x;
                    if (sIsLegalEntity && aKpp.NotNullOrEmpty())
                    {
                        tmpList = from x in tmpList
                                  where x.Kpp == aKpp
                                  select x;
                    }
                    if (aReceiverCode.NotNullOrEmpty())
                    {
                        tmpList = from x in tmpList
                                  where x.Receiver.Code == aReceiverCode
                                  select x;
                    }
                    foreach (var x in tmpList.ToList())
                        sRes.AddRow(x.Id);
                }
            }
            return sRes;
        }
        public static Guid? FindExistingDocument(IWcfQueryContext aCtx, Guid aReportStreamID, Guid aPeriodID, Guid aDocTypeID, int aInstanceNum, int aCorrectionNum)
        {
            // An instance number of zero or below is treated as 1, so -1 searches for instance 1.
            if (aInstanceNum <= 0)
                aInstanceNum = 1;
            using (var sDbm = aCtx.GetDbManager())
            {
                // FirstOrDefault means that if several documents match, only one of their ids is
                // returned.
                var sDoc = sDbm.DbContext.B2NDocument.Include(x => x.B2NDocForm)
                    .Where(x => x.ReportStreamId == aReportStreamID && x.ReportPeriodId == aPeriodID
                        && x.B2NDocForm.DocTypeId == aDocTypeID && x.InstanceNumber == aInstanceNum && x.CorrectionNumber == aCorrectionNum)
                    .FirstOrDefault();
                if (sDoc != null) return sDoc.Id;
            }
            return null;
        }

        /// <summary>
        /// Finds the documents with the nearest lower and nearest higher correction number among
        /// those sharing stream, period, document type and instance. For example, with corrections
        /// 0, 1 and 3 stored and aCorrectionNum 2, rPrevDocID gets correction 1 and rPostDocID gets
        /// correction 3.
        /// </summary>
        public static void GetCorrectionsContext(IWcfQueryContext aCtx, Guid aStreamID, Guid aPeriodID, Guid aDocTypeID, int aInstanceNum, int aCorrectionNum, out Guid? rPrevDocID, out Guid? rPostDocID)
        {
            // Both outputs start as null and stay null when no neighbour exists on that side.
            rPrevDocID = null;
            rPostDocID = null;
            if (aInstanceNum <= 0)
                aInstanceNum = 1;
            using (var sDbm = aCtx.GetDbManager())
            {
                // Filtering happens in SQL, but ordering runs in memory after ToList, so every
                // lower correction is loaded before the nearest one is picked.
                var sDoc = sDbm.DbContext.B2NDocument.Include(x => x.B2NDocForm)
                    .Where(x => x.ReportStreamId == aStreamID && x.ReportPeriodId == aPeriodID
                        && x.B2NDocForm.DocTypeId == aDocTypeID && x.InstanceNumber == aInstanceNum && x.CorrectionNumber < aCorrectionNum)
                    .ToList().OrderByDescending(x => x.CorrectionNumber)
                    .FirstOrDefault();
                if (sDoc != null)
                    rPrevDocID = sDoc.Id;
                // Reuses the same database manager for the mirror query, picking the smallest
                // correction number above the requested one.
                sDoc = sDbm.DbContext.B2NDocument.Include(x => x.B2NDocForm)
                    .Where(x => x.ReportStreamId == aStreamID && x.ReportPeriodId == aPeriodID
                        && x.B2NDocForm.DocTypeId == aDocTypeID && x.InstanceNumber == aInstanceNum && x.CorrectionNumber > aCorrectionNum)
                    .ToList().OrderBy(x => x.CorrectionNumber)
                    .FirstOrDefault();
                if (sDoc != null)
                    rPostDocID = sDoc.Id;
            }
        }

        /// <summary>
        /// Returns the highest InstanceNumber for the stream, period and document type, or null
        /// when no document exists. For example, instances 1, 3 and 2 give 3.
        /// </summary>
        public static int? GetMaximumInstanceNumber(IWcfQueryContext aCtx, Guid aReportStreamID, Guid aPeriodID, Guid aDocTypeID)
        {
            using (var sDbm = aCtx.GetDbManager())
            {
                var sDocList = sDbm.DbContext.B2NDocument.Include(x => x.B2NDocForm)
                    .Where(x => x.ReportStreamId == aReportStreamID && x.ReportPeriodId == aPeriodID && x.B2NDocForm.DocTypeId == aDocTypeID).ToList();
                int? rMaxInstanceNum = null;
                // The first document seeds the maximum, and later ones replace it only when
                // larger.
                foreach (var sDoc in sDocList)
                {
                    if (!rMaxInstanceNum.HasValue)
                        rMaxInstanceNum = sDoc.InstanceNumber;
                    else if (sDoc.InstanceNumber > rMaxInstanceNum)
                        rMaxInstanceNum = sDoc.InstanceNumber;
                }
                return rMaxInstanceNum;
            }
        }

        public static Guid? FindExistingTaxpayer(IWcfQueryContext aCtx, string aInn, string aKpp)
        {
            if (aInn.IsNullOrEmpty())
                return null;

            using (var sDbm = aCtx.GetDbManager())
            {
                // INNs of any length other than 10 or 12 skip both branches and return null.
                if (aInn.Length == 10)              // ЮЛ
                {
                    if (aKpp.NotNullOrEmpty())     // Ищем ЮЛ в пределах обособленного подразделения
                    {
                        // Here KPP is matched on the taxpayer's subject, whereas the stream
                        // lookups compare the stream's own Kpp.
                        var tpo = sDbm.DbContext.B2NTaxPayer.Include(x => x.B2NSubject).Where(x => x.B2NSubject.Inn == aInn && x.B2NSubject.Kpp == aKpp).FirstOrDefault();
                        if (tpo != null)
                            return tpo.Id;
                    }

                    // Ищем ЮЛ без обособленных подразделений
                    var tp = sDbm.DbContext.B2NTaxPayer.Include(x => x.B2NSubject).Where(x => x.B2NSubject.Inn == aInn).Where(x => !x.B2NSubject.B2NBranchOffice_ChildId.Any()).FirstOrDefault();
                    // This query is reached when KPP is empty or matched nothing. It only accepts
                    // a subject with no B2NBranchOffice_ChildId entries, so a subject that has
                    // such entries is never returned on this path.
                    if (tp != null)
                        return tp.Id;
                }
                else if (aInn.Length == 12)         // ИП
                {
                    // For a 12-digit INN the INN alone is matched and KPP is ignored. The first
                    // match wins.
                    var tp = sDbm.DbContext.B2NTaxPayer.Include(x => x.B2NSubject).Where(x => x.B2NSubject.Inn == aInn).FirstOrDefault();
                    if (tp != null)
                        return tp.Id;
                }
            }

            return null;
        }

    }
}
