/*
 * Runs the stored procedure ExportUnitITTable for one document inside a transaction and commits
 * when it returns. The procedure receives the load id and document id from the command. It also
 * receives INN, KPP, period, template and correction values from a UniInterfaceTableCriteria built
 * from the document id.
 */
using DrasaVex.Domain.App.AppSettings.Edit;
using DrasaVex.Domain.UniInterfaceTable.Command;
using DrasaVex.Domain.UniInterfaceTable.Criteria;
using System.Data.SqlClient;
using Csla;
using Csla.Data;
using Csla.Server;
using System.Data;


namespace DrasaVex.Server.Factory.Main.SqlServer.UniInterfaceTable.Command
{
    public class ExportUniITCommandFactory : ObjectFactory
    {

        [RunLocal]
        public ExportUniITCommand Execute(ExportUniITCommand obj)
        {

            // The criteria is built from the document id and supplies the remaining parameter
            // values.
            var criteria = new UniInterfaceTableCriteria(obj.DocId, false);

            using (var cmgr = TransactionManager<SqlConnection, SqlTransaction>.GetManager("B2SqlDbContext"))
            {

                using (var command = new SqlCommand("ExportUnitITTable", cmgr.Connection))
                {
                    command.CommandType = CommandType.StoredProcedure;
                    command.Transaction = cmgr.Transaction;
                    // A timeout of 0 lets the procedure run with no time limit.
                    command.CommandTimeout = 0;

                    command.Parameters.Add("@LOADID", SqlDbType.Int).Value = obj.LoadDocId;
                    command.Parameters.Add("@DOCID", SqlDbType.UniqueIdentifier).Value = obj.DocId;
                    // The sizes match VarChar(12) for the INN and VarChar(9) for the KPP.
                    command.Parameters.Add("@INN", SqlDbType.VarChar, 12).Value = criteria.Inn;
                    command.Parameters.Add("@KPP", SqlDbType.VarChar, 9).Value = criteria.Kpp;
                    command.Parameters.Add("@PTYPE", SqlDbType.SmallInt).Value = criteria.PeriodType;
                    command.Parameters.Add("@PNO", SqlDbType.SmallInt).Value = criteria.PeriodNo;
                    command.Parameters.Add("@PYEAR", SqlDbType.Int).Value = criteria.PeriodYear;
                    // Template is converted to Int16 to fit SmallInt; Convert.ToInt16 throws if
                    // the value is out of range.
                    command.Parameters.Add("@TEMPLATE", SqlDbType.SmallInt).Value = System.Convert.ToInt16(criteria.Template);
                    command.Parameters.Add("@CORRNO", SqlDbType.SmallInt).Value = criteria.CorrectionNo;

                    command.ExecuteNonQuery();

                    // Commit is reached only when the procedure completes without an exception.
                    cmgr.Commit();

                }

            }


            return obj;
        }

    }
}
