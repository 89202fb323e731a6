/*
 * Reads and saves a document type's report-profile grid: one row for every pair of a visible
 * report level and a report stream type. Fetch builds the full grid and marks as active the pairs
 * that already have a B2N_REPORT_PROFILE row. Update sends each dirty row to the
 * upd_REPORT_PROFILE stored procedure, which inserts, updates or deletes. It then rebuilds the
 * list with Fetch, so the caller gets fresh ids and flags rather than its edited copy.
 */
using System;
using System.Linq;
using System.Linq.Expressions;
using Csla;
using DrasaVex.Domain.FormInspector;
using Csla.Server;
using System.Data.SqlClient;
using Csla.Data;
using System.Data;

namespace DrasaVex.Server.Factory.Main.SqlServer.FormInspector
{
    public class DocTypeReportProfileEditListFactory : ObjectFactory
    {
        /// <summary>
        /// Holds one level-by-stream-type pair from the cross join, so the query can be sorted and
        /// listed before the edit objects are built.
        /// </summary>
        private class Tupler
        {
            public Guid StreamTypeId { get; set; }
            public int StreamTypeCode { get; set; }
            public string StreamTypeName { get; set; }
            public string LevelName { get; set; }
            public Guid LevelId { get; set; }
            public int LevelNavOrderNum { get; set; }
        }

        /// <summary>
        /// Сохранить настройки
        /// </summary>
        [RunLocal]
        public DocTypeReportProfileEditList Update(DocTypeReportProfileEditList lst)
        {
            // List-changed events are switched off so that marking items old in execUpdate does
            // not fire notifications while the list is being walked.
            lst.RaiseListChangedEvents = false;
            Guid docTypId = Guid.Empty;
            foreach (var d in lst)
            {
                // Takes the first non-empty DocTypeId and then never changes it. Items before that
                // one are skipped. Every dirty item after it is saved, even if its own DocTypeId
                // differs.
                if (docTypId == Guid.Empty && docTypId != d.DocTypeId)
                {
                    docTypId = d.DocTypeId;
                }
                if (docTypId != Guid.Empty)
                {
                    if (d.IsDirty)
                        execUpdate(d);
                }
            }
            lst.RaiseListChangedEvents = true;
            // If the list is empty, or every DocTypeId is empty, this returns Fetch(Guid.Empty).
            return Fetch(docTypId);
        }
        /// <summary>
        /// Each row is saved and committed in its own transaction scope, so a failure on a later
        /// row does not roll back rows that were already committed.
        /// </summary>
        private void execUpdate(DocTypeReportProfileEdit edt)
        {
            using (var ctx = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (var cmd = new SqlCommand("upd_REPORT_PROFILE", ctx.Connection))
                {
                    cmd.CommandType = CommandType.StoredProcedure;
                    cmd.Transaction = ctx.Transaction;
                    // An empty Id is sent as null, which marks a pair that has no profile row yet.
                    cmd.Parameters.Add("@ID", SqlDbType.UniqueIdentifier).Value = Guid.Empty == edt.Id ? null : (object)edt.Id;
                    cmd.Parameters.Add("@DOC_TYPE_ID", SqlDbType.UniqueIdentifier).Value = edt.DocTypeId;
                    cmd.Parameters.Add("@REPORT_LEVEL_ID", SqlDbType.UniqueIdentifier).Value = edt.ReportLevelId;
                    cmd.Parameters.Add("@REPORT_STREAM_TYPE_ID", SqlDbType.UniqueIdentifier).Value = edt.ReportStreamTypeId;
                    // Asks for deletion only when a row exists and has been switched off. For
                    // example, Id empty with isActive false sends ID null and DeleteThis false.
                    cmd.Parameters.Add("@DeleteThis", SqlDbType.Bit).Value = Guid.Empty != edt.Id && !edt.isActive;

                    cmd.ExecuteNonQuery();
                    ctx.Commit();
                }
            }
            // Marks the item as saved so it is no longer dirty.
            MarkOld(edt);
        }


        [RunLocal]
        public DocTypeReportProfileEditList Fetch(Guid docTypeId)
        {
            var lst = new DocTypeReportProfileEditList();
            SetIsReadOnly(lst, false);
            using (var ctx = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                // Joining on true equals true is a cross join. For example, 3 visible levels and 6
                // stream types give 18 rows. Reading NavOrderNum.Value requires every visible
                // level to have that value set.
                var qAll = from lvl in ctx.DbContext.B2NReportLevel.Where(w => w.Visible)
                        join st in ctx.DbContext.B2NReportStreamType on true equals true
                        select new Tupler()
                        {
                            StreamTypeId        = st.Id,
                            StreamTypeCode      = st.Code,
                            StreamTypeName      = st.TypeName,
                            LevelName           = lvl.Name, 
                            LevelId             = lvl.Id,
                            LevelNavOrderNum    = lvl.NavOrderNum.Value
                        };
                var qAllOrdered = from t in qAll orderby t.StreamTypeCode, t.LevelNavOrderNum select t;
                var L = qAllOrdered.ToList();
                foreach (var t in L)
                {
                    var edt = new DocTypeReportProfileEdit();
                    edt.ReportStreamTypeId = t.StreamTypeId;
                    // Appending an empty string turns the integer code into text.
                    edt.ReportStreamTypeCode = t.StreamTypeCode + "";
                    edt.ReportStreamTypeTypeName = t.StreamTypeName;
                    edt.ReportLevelName = t.LevelName;
                    edt.ReportLevelId = t.LevelId;
                    edt.DocTypeId = docTypeId;

                    // Runs one lookup query for each pair, matching on document type, stream type
                    // and level.
                    var dbEdt = ctx.DbContext.B2NReportProfile.Where(p =>
                     p.DocTypeId == docTypeId
                     && p.ReportStreamTypeId == t.StreamTypeId
                     && p.ReportLevelId == t.LevelId
                    ).FirstOrDefault();
                    if (dbEdt != null)
                    {
                        var id = dbEdt.Id;
                        if (id != Guid.Empty)
                        {
                            edt.Id = dbEdt.Id;
                        }
                    }
                    // A pair counts as active exactly when a profile row with a non-empty Id was
                    // found.
                    edt.isActive = edt.Id != Guid.Empty;
                    // Marked old and as a child so the list treats the row as existing data:
                    // IsDirty is cleared, and Update saves only the rows the user changes.
                    MarkOld(edt);
                    MarkAsChild(edt);
                    lst.Add(edt);
                }
            }
            return lst;
        }
    }
}
