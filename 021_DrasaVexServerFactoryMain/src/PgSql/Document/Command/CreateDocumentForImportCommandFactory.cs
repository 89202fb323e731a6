/*
 * Creates a document record for import through the CreateDocumentForImport procedure and returns
 * its id in the command's Result. If the document has no id yet, a new Guid is assigned before
 * insertion, so the caller sees the id that was stored. The outer Execute opens a transaction
 * manager and the private helper asks for one under the same name, so both work on the same
 * connection and transaction.
 */
using System;
using Csla.Server;
using Npgsql;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Document.Edit;
using Csla.Data;
using NpgsqlTypes;

namespace DrasaVex.Server.Factory.Main.PgSql.Document.Command
{
    public class CreateDocumentForImportCommandFactory : ObjectFactory
    {
        public CreateDocumentForImportCommand Execute(CreateDocumentForImportCommand cmd)
        {
            var aDoc = cmd.Doc;
            // Assigning the id before the insert means the same value reaches both the procedure
            // parameter and cmd.Result.
            if (aDoc.Id.IsEmpty())
            {
                aDoc.Id = Guid.NewGuid();
            }

            // Opening the manager here, before the helper, makes the helper's GetManager call
            // reuse this connection and transaction instead of opening its own.
            using (var man = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                if (CreateDocumentForImport(aDoc))
                {
                    cmd.Result = aDoc.Id;
                } else {
                    cmd.Result = new Guid();
                }
                man.Commit();
            }

            return cmd;
        }

        /// <summary>
        /// Maps every DocumentEdit field the procedure needs onto typed Npgsql parameters;
        /// parameter names must match the placeholders in CommandText.
        /// </summary>
        private bool CreateDocumentForImport(DocumentEdit aDoc)
        {
            using (var man = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                using (NpgsqlCommand cmd = man.Connection.CreateCommand())
                {
                    cmd.Transaction = man.Transaction;
                    cmd.CommandType = System.Data.CommandType.Text;
                    cmd.CommandTimeout = 0;
                    cmd.CommandText = "call CreateDocumentForImport(@Id, @StreamId, @PeriodId, @DocFormId, @CorrectionNum, @InstanceNum, @Status, @Unit, @RegDate, @DbName);";

                    cmd.Parameters.Add("Id", NpgsqlDbType.Uuid).Value = aDoc.Id;
                    cmd.Parameters.Add("StreamId", NpgsqlDbType.Uuid).Value = aDoc.StreamId;
                    cmd.Parameters.Add("PeriodId", NpgsqlDbType.Uuid).Value = aDoc.PeriodId;
                    cmd.Parameters.Add("DocFormId", NpgsqlDbType.Uuid).Value = aDoc.DocFormId;
                    cmd.Parameters.Add("CorrectionNum", NpgsqlDbType.Integer).Value = aDoc.CorrectionNumber;
                    cmd.Parameters.Add("InstanceNum", NpgsqlDbType.Integer).Value = aDoc.InstanceNumber;
                    // Status and Unit are enums converted to int to fill smallint parameters.
                    cmd.Parameters.Add("Status", NpgsqlDbType.Smallint).Value = (int)aDoc.Status;
                    cmd.Parameters.Add("Unit", NpgsqlDbType.Smallint).Value = (int)aDoc.Unit;
                    // A missing RegDate is sent as DBNull so the procedure receives SQL NULL
                    // instead of a default date.
                    if (aDoc.RegDate.HasValue) cmd.Parameters.Add("RegDate", NpgsqlDbType.Date).Value = aDoc.RegDate.Value;
                    else cmd.Parameters.Add("RegDate", NpgsqlDbType.Date).Value = System.DBNull.Value;
                    // A null DbNo is likewise sent as DBNull; an empty string is still passed
                    // through as text.
                    if (aDoc.DbNo != null) cmd.Parameters.Add("DbName", NpgsqlDbType.Varchar).Value = aDoc.DbNo;
                    else cmd.Parameters.Add("DbName", NpgsqlDbType.Varchar).Value = System.DBNull.Value;
                    cmd.ExecuteNonQuery();
                }
                man.Commit();
            }

            return true;
        }
    }
}
