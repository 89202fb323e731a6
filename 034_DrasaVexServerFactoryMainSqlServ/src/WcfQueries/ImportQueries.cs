/*
 * Looks up existing rows before an import creates new ones: report streams by stream type, INN,
 * KPP and receiver office code; a document by stream, period, document type, instance and
 * correction numbers; the corrections just before and after a given one; the highest instance
 * number; and a taxpayer by INN and KPP. Each method gets its own db manager from the context,
 * runs one or more Entity Framework queries and disposes the manager before returning. INN length
 * picks the path: 10 characters allows KPP matching, 12 characters skips KPP, and any other length
 * finds nothing.
 */
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.Server.Factory.Main.SqlServer;


namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueries
{
    internal static class ImportQueries
    {
        public static OiDataTable FindExistingReportStream(IWcfQueryContext aCtx, DrasaVex.Domain.Enums.ReportStreamType aType, string aInn, string aKpp, string aReceiverCode)
        {
            // The result table has a single "ID" Guid column. It is returned empty for a null or
            // empty INN, or for an INN that is neither 10 nor 12 characters long.
            var oOiDataTable = new OiDataTable("ID", typeof(Guid));
            if (aInn.IsNullOrEmpty())
            {
                return oOiDataTable;
            }

            bool oIsOoo;

            // Only a 10-character INN sets oIsOoo and so enables the KPP filter below. A
            // 12-character INN never filters on aKpp, even when aKpp is given.
            if (aInn.Length == 10)
            {
                oIsOoo = true;
            }
            else if (aInn.Length == 12)
            {
                oIsOoo = false;
            }
            else
            {
               return oOiDataTable;
            }

            using (var oDbManager = aCtx.GetDbManager())
            {
                var oQuery = oDbManager.DbContext.B2NReportStream
                    .Include(x => x.B2NReportStreamType)
                    .Include(x => x.B2NTaxPayer.B2NSubject)
                    .Include(x => x.B2NStateAgencyOffice_ReceiverId)            
                    .Where(x => x.B2NReportStreamType.Code == (int)aType)
                    .Where(x => x.B2NTaxPayer.B2NSubject.Inn == aInn);
                // Filters are composed onto the IQueryable and run as one SQL query at ToList. An
                // empty KPP or receiver code adds no filter, which widens the match, so several
                // stream IDs can come back.
                if (oIsOoo && aKpp.NotNullOrEmpty())
                {
                    oQuery = oQuery.Where(x => x.Kpp == aKpp);
                }
                if (aReceiverCode.NotNullOrEmpty())
                {
                    oQuery = oQuery.Where(x => x.B2NStateAgencyOffice_ReceiverId.Code == aReceiverCode);
                }
                foreach (var oItem in oQuery.ToList())
                {
                    oOiDataTable.AddRow(oItem.Id);
                }
            }
            return oOiDataTable;
        }


        public static OiDataTable FindExistingReportStream2(IWcfQueryContext aCtx, DrasaVex.Domain.Enums.ReportStreamType aType, string aInn, string aKpp, string aReceiverCode, string aPropImnsCode)
        {
            // Any type other than None goes straight to the simpler lookup, and aPropImnsCode is
            // not used there. Only None reaches the code below, so its queries match streams whose
            // type code equals (int)None.
            if (aType != DrasaVex.Domain.Enums.ReportStreamType.None)
            {
                return FindExistingReportStream(aCtx, aType, aInn, aKpp, aReceiverCode);
            }

            var oOiDataTable = new OiDataTable("ID", typeof(Guid));
            if (aInn.IsNullOrEmpty())
            {
                return oOiDataTable;
            }

            bool oIsOoo;

            if (aInn.Length == 10)
            {
                oIsOoo = true;
            }
            else if (aInn.Length == 12)
            {
                oIsOoo = false;
            }
            else
            {
                return oOiDataTable;
            }

            using (var oDbManager = aCtx.GetDbManager())
            {
                var oQuery = oDbManager.DbContext.B2NReportStream
                    .Include(x => x.B2NReportStreamType)
                    .Include(x => x.B2NTaxPayer.B2NSubject)
                    .Include(x => x.B2NStateAgencyOffice_ReceiverId)
                    .Include(x => x.B2NStateAgencyOffice_Receiver2Id)
                    .Where(x => x.B2NReportStreamType.Code == (int)aType)
                    .Where(x => x.B2NTaxPayer.B2NSubject.Inn == aInn);
                if (oIsOoo && aKpp.NotNullOrEmpty())
                {
                    oQuery = oQuery.Where(x => x.Kpp == aKpp);
                }
                // When a receiver code is given, the second receiver must also match: it must have
                // code aPropImnsCode, or it must be absent (Receiver2Id null) when aPropImnsCode
                // is empty. Without a receiver code, aPropImnsCode plays no part in this query.
                if (aReceiverCode.NotNullOrEmpty())
                {
                    oQuery = oQuery.Where(x => x.B2NStateAgencyOffice_ReceiverId.Code == aReceiverCode);
                    if (aPropImnsCode.NotNullOrEmpty())
                    {
                        oQuery = oQuery.Where(x => x.B2NStateAgencyOffice_Receiver2Id.Code == aPropImnsCode);
                    }
                    else
                    {
                        oQuery = oQuery.Where(x => x.Receiver2Id == null);
                    }
                }
                foreach (var oItem in oQuery.ToList())
                {
                    oOiDataTable.AddRow(oItem.Id);
                }
            }

            // A second pass runs when no aPropImnsCode was given and the first pass found nothing.
            // It repeats the query without any Receiver2Id condition, so a stream that has a
            // second receiver set can still match. The table is empty at this point, so no ID is
            // added twice.
            if (aPropImnsCode.IsNullOrEmpty() && oOiDataTable.RowCount == 0)
            {
                // A fresh db manager is needed because the first one was disposed when its using
                // block ended.
                using (var oDbManager = aCtx.GetDbManager())
                {
                    var oQuery = oDbManager.DbContext.B2NReportStream
                        .Include(x => x.B2NReportStreamType)
                        .Include(x => x.B2NTaxPayer.B2NSubject)
                        .Include(x => x.B2NStateAgencyOffice_ReceiverId)
                        .Where(x => x.B2NReportStreamType.Code == (int)aType)
                        .Where(x => x.B2NTaxPayer.B2NSubject.Inn == aInn);
                    if (oIsOoo && aKpp.NotNullOrEmpty())
                    {
                        oQuery = oQuery.Where(x => x.Kpp == aKpp);
                    }
                    if (aReceiverCode.NotNullOrEmpty())
                    {
                        oQuery = oQuery.Where(x => x.B2NStateAgencyOffice_ReceiverId.Code == aReceiverCode);
                    }
                    foreach (var oItem in oQuery.ToList())
                    {
                        oOiDataTable.AddRow(oItem.Id);
                    }
                }
            }
            return oOiDataTable;
        }


        public static Guid? FindExistingDocument(IWcfQueryContext aCtx, Guid aReportStreamID, Guid aPeriodID, Guid aDocTypeID, int aInstanceNum, int aCorrectionNum)
        {
            // Instance numbers below 1 are treated as 1, so 0 and -3 both search instance 1.
            if (aInstanceNum <= 0)
            {
                aInstanceNum = 1;
            }
            using (var oDbManager = aCtx.GetDbManager())
            {
                var oQuery = oDbManager.DbContext.B2NDocument
                    .Include(x => x.B2NDocForm)
                    .Where(x => x.ReportStreamId == aReportStreamID && x.ReportPeriodId == aPeriodID && x.B2NDocForm.DocTypeId == aDocTypeID && x.InstanceNumber == aInstanceNum && x.CorrectionNumber == aCorrectionNum);
                // FirstOrDefault runs without ordering, so if several documents match, the query
                // does not fix which Id is returned.
                var oFound = oQuery.FirstOrDefault();
                if (oFound != null)
                {
                    return oFound.Id;
                }
            }

            return null;
        }

        public static void GetCorrectionsContext(IWcfQueryContext aCtx, Guid aStreamID, Guid aPeriodID, Guid aDocTypeID, int aInstanceNum, int aCorrectionNum, out Guid? rPrevDocID, out Guid? rPostDocID)
        {
            // Both outputs start as null and stay null when there is no neighbouring correction on
            // that side.
            rPrevDocID = null;
            rPostDocID = null;
            // Same normalisation as FindExistingDocument, so both methods look at the same
            // instance.
            if (aInstanceNum <= 0)
            {
                aInstanceNum = 1;
            }
            using (var oDbManager = aCtx.GetDbManager())
            {
                var oQuery = oDbManager.DbContext.B2NDocument
                    .Include(x => x.B2NDocForm)
                    .Where(x => x.ReportStreamId == aStreamID && x.ReportPeriodId == aPeriodID && x.B2NDocForm.DocTypeId == aDocTypeID && x.InstanceNumber == aInstanceNum && x.CorrectionNumber < aCorrectionNum);
                // Previous means the highest correction number below aCorrectionNum; the sort runs
                // in memory after ToList. Example: corrections 0, 1 and 3 with aCorrectionNum 2
                // give 1 as previous and 3 as next.
                var oFound = oQuery.ToList().OrderByDescending(x => x.CorrectionNumber).FirstOrDefault();

                if (oFound != null)
                {
                    rPrevDocID = oFound.Id;
                }

                // The same db manager is reused for the query of later corrections, which keeps
                // only numbers strictly above aCorrectionNum.
                oQuery = oDbManager.DbContext.B2NDocument
                    .Include(x => x.B2NDocForm)
                    .Where(x => x.ReportStreamId == aStreamID && x.ReportPeriodId == aPeriodID && x.B2NDocForm.DocTypeId == aDocTypeID && x.InstanceNumber == aInstanceNum && x.CorrectionNumber > aCorrectionNum);
                oFound = oQuery.ToList().OrderBy(x => x.CorrectionNumber).FirstOrDefault();

                if (oFound != null)
                {
                    rPostDocID = oFound.Id;
                }
            }
        }


        public static int? GetMaximumInstanceNumber(IWcfQueryContext aCtx, Guid aReportStreamID, Guid aPeriodID, Guid aDocTypeID)
        {
            using (var oDbManager = aCtx.GetDbManager())
            {
                var oQuery = oDbManager.DbContext.B2NDocument
                    .Include(x => x.B2NDocForm)
                    .Where(x => x.ReportStreamId == aReportStreamID && x.ReportPeriodId == aPeriodID && x.B2NDocForm.DocTypeId == aDocTypeID);

                // Stays null when no document matches; otherwise it ends as the largest
                // InstanceNumber, found in memory. Example: instances 1, 3 and 2 give 3.
                int? oRes = null;
                foreach (var oItem in oQuery.ToList())
                {
                    if (!oRes.HasValue)
                    {
                        oRes = oItem.InstanceNumber;
                    }
                    else if (oItem.InstanceNumber > oRes.GetValueOrDefault() && oRes.HasValue)
                    {
                        oRes = oItem.InstanceNumber;
                    }
                }
                return oRes;

            }
        }


        public static Guid? FindExistingTaxpayer(IWcfQueryContext aCtx, string aInn, string aKpp)
        {
            if (aInn.IsNullOrEmpty())
            {
                return null;
            }
            using (var oDbManager = aCtx.GetDbManager())
            {
                // For a 10-character INN, an exact INN and KPP match is tried first. If that finds
                // nothing, or if KPP is empty, the fallback takes a taxpayer with that INN whose
                // subject has no B2NBranchOffice_ChildId entries.
                if (aInn.Length == 10)
                {
                    if (aKpp.NotNullOrEmpty())
                    {
                        var oFound = oDbManager.DbContext.B2NTaxPayer
                        .Include(x => x.B2NSubject)
                        .Where(x => x.B2NSubject.Inn == aInn && x.B2NSubject.Kpp == aKpp)
                        .FirstOrDefault(); 
                        if (oFound != null)
                        {
                            return oFound.Id;
                        }
                    }  
                    // Several taxpayers can pass these conditions, and FirstOrDefault without
                    // ordering picks any one of them.
                    var oFound2 = oDbManager.DbContext.B2NTaxPayer
                        .Include(x => x.B2NSubject)
                        .Where(x => x.B2NSubject.Inn == aInn)
                        .Where(x => !x.B2NSubject.B2NBranchOffice_ChildId.Any())
                        .FirstOrDefault();
                    {
                        if (oFound2 != null)
                        {
                            return oFound2.Id;
                        }
                    }
                }
                else if (aInn.Length == 12)
                {
                    // For a 12-character INN, aKpp is not used, and the first taxpayer with that
                    // INN is returned.
                    var oFound = oDbManager.DbContext.B2NTaxPayer
                        .Include(x => x.B2NSubject)
                        .Where(x => x.B2NSubject.Inn == aInn)
                        .FirstOrDefault();
                    if (oFound != null)
                    {
                        return oFound.Id;
                    }
                }
            }

            // Also reached for INN lengths other than 10 or 12, and when no query found a
            // taxpayer.
            return null;
        }

       


    }
}
