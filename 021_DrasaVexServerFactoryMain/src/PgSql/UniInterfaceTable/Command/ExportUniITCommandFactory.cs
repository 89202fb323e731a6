/*
 * Runs the database procedure exportunitittable for one document inside a transaction. It passes
 * the load id, the document id, and the tax payer, period, template and correction values read
 * from a criteria object built on the document id.
 */
using System.Data;
using Csla.Data;
using Csla.Server;
using Npgsql;
using NpgsqlTypes;
using DrasaVex.Domain.UniInterfaceTable.Command;
using DrasaVex.Domain.UniInterfaceTable.Criteria;

namespace DrasaVex.Server.Factory.Main.PgSql.UniInterfaceTable.Command
{
    /// <summary>Unloads the document into the interface tables with its tax payer, period and form (procedure exportunitittable).</summary>
    public class ExportUniITCommandFactory : ObjectFactory
    {
        public ExportUniITCommand Execute(ExportUniITCommand obj)
        {
            // Inn, Kpp, the period fields, Template and CorrectionNo are all read from this
            // criteria, which is built from DocId with false as its second argument.
            var criteria = new UniInterfaceTableCriteria(obj.DocId, false);
            using (var ctx = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                using (var command = ctx.Connection.CreateCommand())
                {
                    command.Transaction = ctx.Transaction;
                    // A CommandTimeout of 0 lets the procedure run without a time limit.
                    command.CommandTimeout = 0;
                    command.CommandType = CommandType.Text;
                    // The procedure takes its arguments by position. The parameters are added
                    // under the same names used in this text.
                    command.CommandText = "call exportunitittable(@loadid, @docid, @inn, @kpp, @ptype, @pno, @pyear, @template, @corrno);";
                    command.Parameters.Add("loadid", NpgsqlDbType.Integer).Value = obj.LoadDocId;
                    command.Parameters.Add("docid", NpgsqlDbType.Uuid).Value = obj.DocId;
                    // A null Inn or Kpp is sent as DBNull, so the procedure receives SQL NULL
                    // rather than an empty string.
                    command.Parameters.Add("inn", NpgsqlDbType.Varchar, 12).Value = (object)criteria.Inn ?? System.DBNull.Value;
                    command.Parameters.Add("kpp", NpgsqlDbType.Varchar, 9).Value = (object)criteria.Kpp ?? System.DBNull.Value;
                    command.Parameters.Add("ptype", NpgsqlDbType.Smallint).Value = criteria.PeriodType;
                    command.Parameters.Add("pno", NpgsqlDbType.Smallint).Value = criteria.PeriodNo;
                    command.Parameters.Add("pyear", NpgsqlDbType.Integer).Value = criteria.PeriodYear;
                    // Template is converted to an int. A null converts to 0, and a non-numeric
                    // string throws before the call runs.
                    command.Parameters.Add("template", NpgsqlDbType.Integer).Value = System.Convert.ToInt32(criteria.Template);
                    command.Parameters.Add("corrno", NpgsqlDbType.Smallint).Value = criteria.CorrectionNo;
                    command.ExecuteNonQuery();
                }
                // Commit runs only if ExecuteNonQuery returned. If the procedure throws, the
                // transaction is not committed.
                ctx.Commit();
            }
            return obj;
        }
    }
}
