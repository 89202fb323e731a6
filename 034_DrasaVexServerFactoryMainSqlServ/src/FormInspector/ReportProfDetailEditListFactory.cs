/*
 * Loads and saves the report profile detail rows that belong to one document form. Fetch reads
 * each row with its profile, stream type, period and level, maps it into a child edit object
 * marked old, and returns the rows in a fixed order. Update sends each dirty row to a stored
 * procedure in its own transaction manager scope, then fetches the form again and returns that new
 * list.
 */
using System;
using System.Data.Entity;
using System.Data.SqlClient;
using System.Linq;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.FormInspector;

namespace DrasaVex.Server.Factory.Main.SqlServer.FormInspector
{
    using Csla;
    using Domain.Enums;
    using System.Data;

    class ReportProfDetailEditListFactory : ObjectFactory
    {
        /// <summary>
        /// Fetch method. Загрузка коллекции ReportProfDetailEditList.
        /// </summary>
        [RunLocal]
        public ReportProfDetailEditList Fetch(Guid idForm)
        {
            var lstReportProfDetailEdit = new ReportProfDetailEditList();

            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Rows with PeriodIndex 4 come before rows with PeriodIndex 3. Within the same
                // index, stream type names sort alphabetically, and ties on name are broken by the
                // level's NavOrderNum in ascending order.
                var lstReportProfDetail = ctx.DbContext.B2NReportProfDetails.Where(p => (p.DocFormId == idForm))
                    .Include(p => p.B2NReportProfile.B2NReportStreamType)
                    .Include(p => p.B2NReportPeriod.B2NReportLevel)
                    .OrderByDescending(o => o.B2NReportPeriod.PeriodIndex).ThenBy(o => o.B2NReportProfile.B2NReportStreamType.TypeName).ThenBy(p => p.B2NReportPeriod.B2NReportLevel.NavOrderNum);
                var lstTemp = lstReportProfDetail.ToList();
                if (lstTemp.Any())
                {
                    foreach (var profDetail in lstTemp)
                    {
                        ReportProfDetailEdit reportProfDetailEdit = new ReportProfDetailEdit();
                        reportProfDetailEdit.Id = profDetail.Id;
                        reportProfDetailEdit.REPORT_PROFILE_ID = profDetail.ReportProfileId;
                        // The filter guarantees that DocFormId equals idForm. ReportStreamTypeId,
                        // ReportPeriodId and PeriodIndex are read with .Value, so every row must
                        // have them set for the mapping to succeed.
                        reportProfDetailEdit.DOC_FORM_ID = profDetail.DocFormId.Value;
                        reportProfDetailEdit.DATE_OF_REPORT = profDetail.DateOfReport;
                        reportProfDetailEdit.DATE_OF_REPORT_FL = profDetail.DateOfReportFl;
                        reportProfDetailEdit.FULL_PATH = profDetail.FullPath;
                        reportProfDetailEdit.REPORT_STREAM_TYPE_ID = profDetail.B2NReportProfile.ReportStreamTypeId.Value;
                        reportProfDetailEdit.TYPE_NAME = profDetail.B2NReportProfile.B2NReportStreamType.TypeName;
                        reportProfDetailEdit.REPORT_PERIOD_ID = profDetail.ReportPeriodId.Value;
                        reportProfDetailEdit.PERIOD_INDEX = (int)profDetail.B2NReportPeriod.PeriodIndex.Value;
                        reportProfDetailEdit.REPORT_LEVEL_ID = profDetail.B2NReportPeriod.ReportLevelId;
                        reportProfDetailEdit.REPORT_LEVEL_NAME = profDetail.B2NReportPeriod.B2NReportLevel.Name;

                        // Each item is marked as an existing child of the list, so Update sees it
                        // as dirty only after an edit.
                        MarkOld(reportProfDetailEdit);
                        MarkAsChild(reportProfDetailEdit);
                        lstReportProfDetailEdit.Add(reportProfDetailEdit);

                    }
                }
            }

            // The list is marked old even when no rows were found.
            MarkOld(lstReportProfDetailEdit);

            return lstReportProfDetailEdit;
        }

        /// <summary>
        /// Rows are saved one by one, and the caller gets a freshly fetched list rather than the
        /// instance passed in, on which list-changed events are switched off.
        /// </summary>
        [RunLocal]
        public ReportProfDetailEditList Update(ReportProfDetailEditList lst)
        {
            Guid docFormId = Guid.Empty;
            lst.RaiseListChangedEvents = false;
            foreach (var dr in lst)
            {
                // The form id comes from the first row whose DOC_FORM_ID is not empty. For
                // example, rows with ids empty, A and B give A, so only form A is fetched back.
                if (Guid.Empty == docFormId && Guid.Empty != dr.DOC_FORM_ID)
                {
                    docFormId = dr.DOC_FORM_ID;
                }
                if (dr.IsDirty)
                {
                    execUpdate(dr);
                }
            }
            return Fetch(docFormId);
        }

        private void execUpdate(ReportProfDetailEdit e)
        {
            // Every dirty row opens its own manager scope and commits right after the procedure
            // call, so a later row's failure leaves earlier rows committed.
            using (var mgr = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (SqlCommand cmdFO = new SqlCommand("upd_REPORT_PROF_DETAIL", mgr.Connection))
                {
                    cmdFO.CommandType = CommandType.StoredProcedure;
                    cmdFO.Transaction = mgr.Transaction;
                    cmdFO.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = e.Id;
                    cmdFO.Parameters.Add("@REPORT_PROFILE_ID", SqlDbType.UniqueIdentifier).Value = e.REPORT_PROFILE_ID;
                    cmdFO.Parameters.Add("@REPORT_PERIOD_ID", SqlDbType.UniqueIdentifier).Value = e.REPORT_PERIOD_ID;
                    cmdFO.Parameters.Add("@DOC_FORM_ID", SqlDbType.UniqueIdentifier).Value = e.DOC_FORM_ID;
                    // Empty or null path and null dates omit the parameter entirely, leaving the
                    // procedure's default for it.
                    if (!string.IsNullOrEmpty(e.FULL_PATH))
                        cmdFO.Parameters.Add("@FULL_PATH", SqlDbType.VarChar).Value = e.FULL_PATH;
                    // .Date drops the time of day, so a value at 14:30 is sent as midnight of the
                    // same day.
                    if (e.DATE_OF_REPORT != null)
                        cmdFO.Parameters.Add("@DATE_OF_REPORT", SqlDbType.Date).Value = e.DATE_OF_REPORT.Value.Date;
                    if (e.DATE_OF_REPORT_FL != null)
                        cmdFO.Parameters.Add("@DATE_OF_REPORT_FL", SqlDbType.Date).Value = e.DATE_OF_REPORT_FL.Value.Date;
                    cmdFO.ExecuteNonQuery();
                    mgr.Commit();
                }
            }
            MarkOld(e);
        }

    }
}
