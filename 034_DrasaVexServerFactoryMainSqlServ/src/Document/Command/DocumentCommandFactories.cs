/*
 * Four CSLA object factories each serve one document command against SQL Server. One reads the
 * highest instance number, one writes check statuses, one runs a copy procedure inside a
 * transaction, and one adds, updates or removes a single key-value cell. Each opens its own
 * context or transaction manager under the name "B2SqlDbContext". Each changes the command object
 * it receives and returns it, so the caller gets the results on that same object.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Enums;

// Document commands' SQL Server factories the domain names (twins of 021's).
namespace DrasaVex.Server.Factory.Main.SqlServer.Document.Command
{
    /// <summary> The highest instance number among the documents of the same stream, period and type (0 when the document is unknown). </summary>
    public class GetInstanceNoCommandFactory : ObjectFactory
    {
        [RunLocal]
        public GetInstanceNoCommand Execute(GetInstanceNoCommand obj)
        {
            // Set before the lookup so that an unknown document id returns 0.
            obj.Result = 0;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var doc = ctx.DbContext.B2NDocument.FirstOrDefault(s => s.Id == obj.OrigDocId);
                // The set always includes the source document itself, so with instances 1 and 3 in
                // the stream, period and type the result is 3; the int? cast makes an empty set
                // give 0 instead of throwing.
                if (doc != null)
                    obj.Result = ctx.DbContext.B2NDocument.Where(d => d.ReportStreamId == doc.ReportStreamId && d.ReportPeriodId == doc.ReportPeriodId
                        && d.DocTypeId == doc.DocTypeId).Select(d => (int?)d.InstanceNumber).Max() ?? 0;
            }
            return obj;
        }
    }

    /// <summary> Sets the document's calculation, check and XSD check statuses, leaving those given as NoChange. </summary>
    public class SetCheckStatusCommandFactory : ObjectFactory
    {
        [RunLocal]
        public SetCheckStatusCommand Execute(SetCheckStatusCommand cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var doc = ctx.DbContext.B2NDocument.FirstOrDefault(d => d.Id == cmd.DocumentId);
                // An unknown document saves nothing and returns the command unchanged.
                if (doc == null) return cmd;
                // Convert.ToByte takes the enum's underlying value and throws OverflowException
                // outside 0 to 255.
                if (cmd.CalcStatus != DocCheckStatus.DontChange) doc.CalcStatus = Convert.ToByte(cmd.CalcStatus);
                if (cmd.CheckStatus != DocCheckStatus.DontChange) doc.CheckStatus = Convert.ToByte(cmd.CheckStatus);
                if (cmd.XsdCheckStatus != DocCheckStatus.DontChange) doc.XsdCheckStatus = Convert.ToByte(cmd.XsdCheckStatus);
                ctx.DbContext.SaveChanges();
            }
            return cmd;
        }
    }

    /// <summary> Copies a document's content into another (stored procedure CopyDocumentData). </summary>
    public class CopyDocumentDataCommandFactory : ObjectFactory
    {
        [RunLocal]
        public CopyDocumentDataCommand Execute(CopyDocumentDataCommand cmd2)
        {
            // The procedure runs inside the manager's transaction; only the Commit below makes the
            // copy lasting, and an exception before it disposes the transaction uncommitted.
            using (var man = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {
                using (var cmd = man.Connection.CreateCommand())
                {
                    cmd.Transaction = man.Transaction;
                    cmd.CommandType = CommandType.StoredProcedure;
                    // A timeout of 0 lets the procedure run with no time limit.
                    cmd.CommandTimeout = 0;
                    cmd.CommandText = "CopyDocumentData";
                    // DocId is the source and NewDocId the target of the copy.
                    cmd.Parameters.Add("@oldDocId", SqlDbType.UniqueIdentifier).Value = cmd2.DocId;
                    cmd.Parameters.Add("@newDocId", SqlDbType.UniqueIdentifier).Value = cmd2.NewDocId;
                    cmd.ExecuteNonQuery();
                }
                man.Commit();
            }
            return cmd2;
        }
    }

    /// <summary> Sets one cell of a document: a blank value removes it, a missing cell is added. </summary>
    public class UpdateCellCommandFactory : ObjectFactory
    {
        [RunLocal]
        public UpdateCellCommand Execute(UpdateCellCommand cmd)
        {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var lq = ctx.DbContext.B2NDocKeyValue.Where(p => p.DocId == cmd.DocId && p.KeyCell == cmd.Key).ToList();
                // Exactly one match is updated or removed; no match with a non-blank value adds a
                // row; two or more matches change nothing; an added row's KeyTemplate is the key's
                // first 12 characters, so a shorter key makes Substring throw.
                if (lq.Count == 1)
                {
                    if (string.IsNullOrWhiteSpace(cmd.Value)) ctx.DbContext.B2NDocKeyValue.Remove(lq[0]);
                    else lq[0].Value = cmd.Value.Trim();
                }
                else if (lq.Count == 0 && !string.IsNullOrWhiteSpace(cmd.Value))
                    ctx.DbContext.B2NDocKeyValue.Add(new B2NDocKeyValue
                    {
                        Id = Guid.NewGuid(), DocId = cmd.DocId, KeyCell = cmd.Key, KeyTemplate = cmd.Key.Substring(0, 12), Isedited = false, Value = cmd.Value.Trim()
                    });
                // A single save writes whichever branch ran; it does nothing when no branch
                // changed anything.
                ctx.DbContext.SaveChanges();
            }
            return cmd;
        }
    }
}
