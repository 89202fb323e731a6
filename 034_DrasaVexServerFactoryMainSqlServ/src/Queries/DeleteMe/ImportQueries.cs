/*
 * Static lookups that resolve existing report streams, documents, neighbouring corrections and
 * taxpayers from identifiers supplied during import. Each method opens its own manager from
 * ServerUtils.GetDbManager in a using block and disposes it before returning, so the methods share
 * no state and can be called in any order. The length of the INN string decides the path: 10
 * characters is handled as a legal entity that may be narrowed by KPP, 12 as a subject without
 * KPP, and any other length returns an empty result or null without querying.
 */
using System;
using DrasaVex.CoreLib.Data;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.SqlServer.Util;
using System.Linq;
using System.Data;
using System.Data.Entity;
using System.Data.OleDb;
using System.Data.SqlClient;
using DrasaVex.CoreLib;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.Queries.DeleteMe
{
  public static class ImportQueries
  {
    /// <summary>
    /// Returns a one-column table of matching stream IDs, which is empty rather than null when the
    /// INN is missing, has a length other than 10 or 12, or nothing matches.
    /// </summary>
    public static OiDataTable FindExistingReportStream(DrasaVex.Domain.Enums.ReportStreamType aType, String aInn, String aKpp, String aReceiverCode)
    {
      var vResult = new OiDataTable("ID", typeof(Guid));
      if (Stuff.IsNullOrEmpty(aInn))
        return vResult;
      bool vIsLegalEntity;
      if (aInn.Length == 10)
        vIsLegalEntity = true;
      else if (aInn.Length == 12)
        vIsLegalEntity = false;
      else
        return vResult;

      using (var vDbMgr = ServerUtils.GetDbManager())
      {
        var vReportStreams = vDbMgr.DbContext.B2NReportStream
                                   .Include(x => x.B2NReportStreamType)
                                   .Include(x => x.B2NTaxPayer.B2NSubject)
                                   .Include(x => x.B2NStateAgencyOffice_ReceiverId)
                                   .Where(x => x.B2NReportStreamType.Code == (int) aType)
                                   .Where(x => x.B2NTaxPayer.B2NSubject.Inn == aInn);
        // KPP narrows the search only for a 10-character INN, so a KPP passed with a 12-character
        // INN is ignored.
        if (vIsLegalEntity && Stuff.NotNullOrEmpty(aKpp))
          vReportStreams = vReportStreams.Where(x => x.Kpp == aKpp);
        if (Stuff.NotNullOrEmpty(aReceiverCode))
          vReportStreams = vReportStreams.Where(x => x.B2NStateAgencyOffice_ReceiverId.Code == aReceiverCode);

        // ToList runs the query once, and its rows are copied into the table while the context is
        // still open.
        foreach (var vB2NReportStream in vReportStreams.ToList())
        {
          vResult.AddRow(vB2NReportStream.Id);
        }
      }
      return vResult;
    }

    /// <summary>
    /// Returns the ID of the first document matching all five keys, or null.
    /// </summary>
    public static Guid? FindExistingDocument(Guid aReportStreamID, Guid aPeriodID, Guid aDocTypeID, int aInstanceNum,
      int aCorrectionNum)
    {
      // A non-positive instance number is treated as 1, so 0 or -3 both look up instance 1.
      if (aInstanceNum <= 0)
        aInstanceNum = 1;

      using (var vDbMgr = ServerUtils.GetDbManager())
      {
        var vDocument = vDbMgr.DbContext.B2NDocument.Include(x => x.B2NDocForm).Where(
          x =>
            x.ReportStreamId == aReportStreamID && x.ReportPeriodId == aPeriodID && x.B2NDocForm.DocTypeId == aDocTypeID &&
            x.InstanceNumber == aInstanceNum && x.CorrectionNumber == aCorrectionNum).FirstOrDefault();

        if (vDocument != null)
          return vDocument.Id;
      }
      return null;
    }
		/// <summary>
		/// Finds the nearest lower and the nearest higher correction within the same stream,
		/// period, document type and instance. For example, with corrections 0, 2 and 5 and
		/// aCorrectionNum 3, the previous document is 2 and the next is 5. Either out value stays
		/// null when no such correction exists, and the requested correction itself is excluded.
		/// </summary>
		public static void GetCorrectionsContext(Guid aStreamID, Guid aPeriodID, Guid aDocTypeID, int aInstanceNum, int aCorrectionNum, out Guid? rPrevDocID, out Guid? rPostDocID)
		{
			rPrevDocID = null;
			rPostDocID = null;
			if (aInstanceNum <= 0)
				aInstanceNum = 1;

			using (var vDbMgr = ServerUtils.GetDbManager())
			{
				// Filtering runs in the database, but ordering runs in memory after ToList, so
				// every lower correction is loaded before the highest one is picked.
				var vDocument = vDbMgr.DbContext.B2NDocument.Include(x => x.B2NDocForm).Where(
					x => x.ReportStreamId == aStreamID
						&& x.ReportPeriodId == aPeriodID
						&& x.B2NDocForm.DocTypeId == aDocTypeID
						&& x.InstanceNumber == aInstanceNum
						&& x.CorrectionNumber < aCorrectionNum
					).ToList().OrderByDescending(x => x.CorrectionNumber).FirstOrDefault();
				if (vDocument != null)
					rPrevDocID = vDocument.Id;

				vDocument = vDbMgr.DbContext.B2NDocument.Include(x => x.B2NDocForm).Where(
					x => x.ReportStreamId == aStreamID
						&& x.ReportPeriodId == aPeriodID
						&& x.B2NDocForm.DocTypeId == aDocTypeID
						&& x.InstanceNumber == aInstanceNum
						&& x.CorrectionNumber > aCorrectionNum
					).ToList().OrderBy(x => x.CorrectionNumber).FirstOrDefault();
				if (vDocument != null)
					rPostDocID = vDocument.Id;
			}
		}

    /// <summary>
    /// Returns the taxpayer ID or null. KPP only matters for a 10-character INN.
    /// </summary>
    public static Guid? FindExistingTaxpayer(String aInn, String aKpp)
    {
      if (Stuff.IsNullOrEmpty(aInn))
        return null;

      using (var vDbMgr = ServerUtils.GetDbManager())
      {
        if (aInn.Length == 10)
        {
          if (Stuff.NotNullOrEmpty(aKpp))
          {
            var vTaxPayer = vDbMgr.DbContext.B2NTaxPayer.Include(x => x.B2NSubject).Where(x => x.B2NSubject.Inn == aInn && x.B2NSubject.Kpp == aKpp).FirstOrDefault();
            if (vTaxPayer != null)
              return vTaxPayer.Id;
          }

          //With KPP not found. Let's try with INN... but only if subject doesn't contain filial offices.
          //To verify that, we need to load table B2NSubject_(B2NBranchOffice_ChildId)
          var vTaxpayerOld = vDbMgr.DbContext.B2NTaxPayer.Include(x => x.B2NSubject).
                                                          Where(x => x.B2NSubject.Inn == aInn).FirstOrDefault(x => !x.B2NSubject.B2NBranchOffice_ChildId.Any());

          // Without a KPP match, the result is null when every subject with this INN has branch
          // offices.
          if (vTaxpayerOld != null)
            return vTaxpayerOld.Id;
        }
        else if (aInn.Length == 12) //IP
        {
          // A 12-character INN matches on INN alone, and the first hit is returned.
          var vTaxPayer = vDbMgr.DbContext.B2NTaxPayer.Include(x => x.B2NSubject).Where(x => x.B2NSubject.Inn == aInn).FirstOrDefault();
          if (vTaxPayer != null)
            return vTaxPayer.Id;
        }
      }
      return null;
    }
  }
}
