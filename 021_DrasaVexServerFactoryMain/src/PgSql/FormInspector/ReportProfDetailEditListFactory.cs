/*
 * Reads and saves the report profile detail rows of a single document form. Fetch loads the rows
 * with Entity Framework, eager-loading each row's profile, stream type, period and level, and maps
 * them into ReportProfDetailEdit children. Update sends each dirty child to a stored procedure
 * through its own TransactionManager scope, then calls Fetch again so the caller gets a fresh list
 * read back from the database. The form id for that refetch comes from the first child whose
 * DOC_FORM_ID is not empty.
 */
using System;
using System.Data;
using System.Data.Entity;
using System.Linq;
using DrasaVex.Domain.FormInspector;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using NLog;
using Npgsql;
using NpgsqlTypes;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.FormInspector
{
    class ReportProfDetailEditListFactory : Csla.Server.ObjectFactory
    {

        /// <summary>
        /// RunLocal makes the data portal run this method where it is called, without a trip to a
        /// remote server.
        /// </summary>
        [RunLocal]
        public ReportProfDetailEditList Fetch(Guid idForm)
        {
            var lst = new ReportProfDetailEditList();
           
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // Sorted by period index descending, then by stream type name, then by level
                // navigation order; the Include calls load the related rows with the details, so
                // the mapping below sends no further queries.
                var rr = (from p in ctx.DbContext.B2NReportProfDetails
                    .Include(p => p.B2NReportProfile.B2NReportStreamType)
                    .Include(p => p.B2NReportPeriod.B2NReportLevel)                   
                    where p.DocFormId == idForm
                    orderby p.B2NReportPeriod.PeriodIndex descending, 
                        p.B2NReportProfile.B2NReportStreamType.TypeName, 
                        p.B2NReportPeriod.B2NReportLevel.NavOrderNum                    
                    select p).ToList();

                if (rr.Any())
                {
                    foreach (var r in rr)
                    {
                        var e = new ReportProfDetailEdit();
                        e.Id = r.Id;
                        e.REPORT_PROFILE_ID = r.ReportProfileId;
                        // This .Value is safe because the where clause only matches rows whose
                        // DocFormId equals idForm; the other .Value reads further down throw
                        // InvalidOperationException if the column is null.
                        e.DOC_FORM_ID = r.DocFormId.Value;
                        e.DATE_OF_REPORT = r.DateOfReport;
                        e.DATE_OF_REPORT_FL = r.DateOfReportFl;
                        e.FULL_PATH = r.FullPath;
                        e.REPORT_STREAM_TYPE_ID = r.B2NReportProfile.ReportStreamTypeId.Value;
                        e.TYPE_NAME = r.B2NReportProfile.B2NReportStreamType.TypeName;
                        e.REPORT_PERIOD_ID = r.ReportPeriodId.Value;
                        e.PERIOD_INDEX = (int)r.B2NReportPeriod.PeriodIndex.Value;
                        e.REPORT_LEVEL_ID = r.B2NReportPeriod.ReportLevelId;
                        e.REPORT_LEVEL_NAME = r.B2NReportPeriod.B2NReportLevel.Name;

                        // Each child is marked as existing (not new) and as owned by the list, so
                        // it is treated as clean until it is edited.
                        this.MarkOld(e);
                        this.MarkAsChild(e);
                        lst.Add(e);
                    }

                }

            }
            // Marking the list old as well means a later save treats it as an update of loaded
            // data.
            this.MarkOld(lst);
            return lst;
        }



        /// <summary>
        /// Returns a new list rather than the one passed in, so edits made by the procedure show up
        /// in the result.
        /// </summary>
        [RunLocal]
        public ReportProfDetailEditList Update(ReportProfDetailEditList lst)
        {
            var idForm = Guid.Empty;
            // Change events are turned off so that the MarkOld calls in execUpdate do not raise
            // list notifications.
            lst.RaiseListChangedEvents = false;
            foreach (ReportProfDetailEdit e in lst)
            {
                // The form id is taken only once, from the first child that has one; if no child
                // has one, the refetch runs with Guid.Empty.
                if (Guid.Empty == idForm)
                    if (Guid.Empty != e.DOC_FORM_ID)
                        idForm = e.DOC_FORM_ID;

                // Clean children are skipped, so only edited rows reach the procedure.
                if (e.IsDirty)
                    execUpdate(e);
            }
            return Fetch(idForm);
        }

        /// <summary>
        /// Calls the upd_REPORT_PROF_DETAIL procedure for a single child within the transaction
        /// from the manager, then marks the child clean.
        /// </summary>
        private void execUpdate(ReportProfDetailEdit e)
        {
            // Инициализация параметров
            using (var ctxTM = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                using (var cmd = new NpgsqlCommand("call upd_REPORT_PROF_DETAIL(@ID, @REPORT_PROFILE_ID, @REPORT_PERIOD_ID, @DOC_FORM_ID, @FULL_PATH, @DATE_OF_REPORT, @DATE_OF_REPORT_FL);",
                    ctxTM.Connection))
                {
                    cmd.CommandType = CommandType.Text;
                    // The command joins the manager's transaction, so the Commit below covers this
                    // call.
                    cmd.Transaction = ctxTM.Transaction;
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.Add("@ID", NpgsqlDbType.Uuid).Value = e.Id;
                    cmd.Parameters.Add("@REPORT_PROFILE_ID", NpgsqlDbType.Uuid).Value = e.REPORT_PROFILE_ID;
                    cmd.Parameters.Add("@REPORT_PERIOD_ID", NpgsqlDbType.Uuid).Value = e.REPORT_PERIOD_ID;
                    cmd.Parameters.Add("@DOC_FORM_ID", NpgsqlDbType.Uuid).Value = e.DOC_FORM_ID;
                    // Empty or null path, missing dates: the parameter is sent as null.
                    cmd.Parameters.Add("@FULL_PATH", NpgsqlDbType.Varchar).Value = string.IsNullOrEmpty(e.FULL_PATH) ? (object)DBNull.Value : e.FULL_PATH;
                    // .Date drops the time of day before the value is sent as a Date parameter.
                    cmd.Parameters.Add("@DATE_OF_REPORT", NpgsqlDbType.Date).Value = e.DATE_OF_REPORT.HasValue ? (object)e.DATE_OF_REPORT.Value.Date : DBNull.Value;
                    cmd.Parameters.Add("@DATE_OF_REPORT_FL", NpgsqlDbType.Date).Value = e.DATE_OF_REPORT_FL.HasValue ? (object)e.DATE_OF_REPORT_FL.Value.Date : DBNull.Value;
                    cmd.ExecuteNonQuery();
                    ctxTM.Commit();
                }
            }
            // Clears the child's dirty state once the procedure has run without an exception.
            MarkOld(e);
        }

    }
}
