/*
 * Loads and saves the report-profile grid for one document type: Fetch builds one row per visible
 * report level and report stream type pair, marks a row active when a stored profile exists for
 * that pair, and returns the rows as existing child objects. Update sends each dirty row to a
 * stored procedure, which inserts, keeps or deletes the profile. It then discards the client's
 * list and returns a fresh Fetch for the same document type, so the caller always gets database
 * state back.
 */
using System;
using System.Linq;
using Csla;
using DrasaVex.Domain.FormInspector;
using Csla.Data;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Npgsql;
using System.Data;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.FormInspector
{
    public class DocTypeReportProfileEditListFactory : Csla.Server.ObjectFactory
    {
        /// <summary>
        /// Обновляет список
        /// </summary>
        [RunLocal]
        public DocTypeReportProfileEditList Update(DocTypeReportProfileEditList lst)
        {
            // List change notifications are turned off while rows are saved and marked old, so
            // bound controls don't react to each row, and are turned back on before the reload.
            lst.RaiseListChangedEvents = false;
            //формируем список обновленных данных
            Guid docTypeId = Guid.Empty;
            foreach (DocTypeReportProfileEdit edt in lst)
            {
                // The document type is taken from the first row with a non-empty DocTypeId; dirty
                // rows seen before that row are not saved, and if no row has one, Fetch is called
                // with Guid.Empty.
                if (Guid.Empty == docTypeId && Guid.Empty != edt.DocTypeId)
                    docTypeId = edt.DocTypeId;
                if (docTypeId != Guid.Empty && edt.IsDirty)
                {
                    execUpdate(edt);
                }
            }
            // Re-reading replaces the submitted list entirely, so any unsaved or failed state in
            // it is dropped.
            lst.RaiseListChangedEvents = true;
            //перезачитываем объект с сервера скинув предыдущие изменения
            return Fetch(docTypeId);
        }

        private void execUpdate(DocTypeReportProfileEdit edt)
        {
            // Each row gets its own connection and transaction and is committed on its own, so
            // rows saved before a failing one stay saved.
            using (var ctx = Csla.Data.TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                using (NpgsqlCommand command = new NpgsqlCommand("call upd_REPORT_PROFILE(@ID, @DOC_TYPE_ID, @REPORT_LEVEL_ID, @REPORT_STREAM_TYPE_ID, @DeleteThis);", ctx.Connection))
                {
                    command.CommandType = CommandType.Text;
                    command.Transaction = ctx.Transaction;
                    // Zero disables the command timeout.
                    command.CommandTimeout = 0;
                    // A row with no Id yet is new and is sent with a null ID.
                    command.Parameters.Add("@ID", NpgsqlTypes.NpgsqlDbType.Uuid).Value = (Guid.Empty == edt.Id) ? null : (object)edt.Id;
                    command.Parameters.Add("@DOC_TYPE_ID", NpgsqlTypes.NpgsqlDbType.Uuid).Value = edt.DocTypeId;
                    command.Parameters.Add("@REPORT_LEVEL_ID", NpgsqlTypes.NpgsqlDbType.Uuid).Value = edt.ReportLevelId;
                    command.Parameters.Add("@REPORT_STREAM_TYPE_ID", NpgsqlTypes.NpgsqlDbType.Uuid).Value = edt.ReportStreamTypeId;
                    // Deletion is requested only for a stored row the user deactivated: Id set and
                    // isActive false gives true; a new row or an active stored row gives false.
                    command.Parameters.Add("@DeleteThis", NpgsqlTypes.NpgsqlDbType.Boolean).Value = (Guid.Empty != edt.Id && !edt.isActive);
                    //теперь собственно выполняем команду
                    command.ExecuteNonQuery();
                    ctx.Commit();
                }
            }
            // Clears the dirty and new flags once the procedure has committed.
            MarkOld(edt);
        }

        [RunLocal]
        public DocTypeReportProfileEditList Fetch(Guid docTypeId)
        {
            var lst = new DocTypeReportProfileEditList();
            MarkAsChild(lst);
            // The join key is constant true on both sides, so the query is a cross join of visible
            // levels with every stream type; for example, 3 visible levels and 2 stream types give
            // 6 rows, sorted by stream code and then by level order.
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                //формируем список tupler-ов чтобы не обрабатывать по отдельности. 
                var qry = ctx.DbContext.B2NReportLevel.Where(w => w.Visible == true).Join(ctx.DbContext.B2NReportStreamType, lvl => true, st => true, (lvl, st) => new Tupler()
                {
                    StreamTypeId = st.Id,
                    StreamTypeCode = st.Code,
                    StreamTypeName = st.TypeName,
                    LevelName = lvl.Name,
                    LevelId = lvl.Id,
                    LevelNavOrderNum = (int)lvl.NavOrderNum
                }).
                        OrderBy(x => x.StreamTypeCode).
                        ThenBy(x => x.LevelNavOrderNum);

                var qry1 = qry.ToList();

                foreach (Tupler t in qry1)
                {
                    DocTypeReportProfileEdit dtrp = new DocTypeReportProfileEdit();
                    dtrp.ReportStreamTypeId = t.StreamTypeId;
                    dtrp.ReportStreamTypeCode = t.StreamTypeCode.ToString();
                    dtrp.ReportStreamTypeTypeName = t.StreamTypeName;
                    dtrp.ReportLevelName = t.LevelName;
                    dtrp.ReportLevelId = t.LevelId;
                    dtrp.DocTypeId = docTypeId;
                    // One lookup query runs per pair; when no profile matches, Id stays
                    // Guid.Empty.
                    var rs = ctx.DbContext.B2NReportProfile.FirstOrDefault(p => p.DocTypeId == docTypeId && p.ReportStreamTypeId == t.StreamTypeId && p.ReportLevelId == t.LevelId);
                    if (rs != null && rs.Id != Guid.Empty)
                        dtrp.Id = rs.Id;
                    // Active means a stored profile exists for this document type, stream and
                    // level.
                    dtrp.isActive = dtrp.Id != Guid.Empty;
                    MarkOld(dtrp);
                    MarkAsChild(dtrp);
                    lst.Add(dtrp);
                }

            }

            return lst;
        }

        /// <summary>
        /// Projection holder for the cross-join result, so the whole query is read in one ToList
        /// call.
        /// </summary>
        private class Tupler
        {
            public System.Guid StreamTypeId { get; set; }
            public int StreamTypeCode { get; set; }
            public string StreamTypeName { get; set; }
            public string LevelName { get; set; }
            public System.Guid LevelId { get; set; }
            public int LevelNavOrderNum { get; set; }
        }
    }
}
