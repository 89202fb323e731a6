// ReSharper disable InconsistentNaming

using Csla;
using Csla.Data;
using Csla.Security;
using Csla.Server;
using Npgsql;
using NpgsqlTypes;
using DrasaVex.CoreLib;
using DrasaVex.Domain.CrsDocument.Command;
using System;
using System.Data;
using System.Data.Common;

// ReSharper restore InconsistentNaming

namespace DrasaVex.Server.Factory.Main.PgSql.CrsDocument.Command
{
    /// <summary>
    /// Фабрика для очистки таблицы отчета CRS
    /// </summary>
    public class ClearCrsTableCommandFactory : ObjectFactory
    {
        /// <summary>
        /// RunLocal tells the CSLA data portal to run this method in the calling process instead of
        /// sending it across the portal.
        /// </summary>
        [RunLocal]
        public Domain.CrsDocument.Command.ClearCrsTableCommand Execute(ClearCrsTableCommand cmd2)
        {
            // The manager named "B2PgDbContext" supplies the connection and transaction that the
            // command below joins.
            using (TransactionManager<NpgsqlConnection, NpgsqlTransaction> ctx = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                using (NpgsqlCommand command = ctx.Connection.CreateCommand())
                {
                    command.Transaction = ctx.Transaction;
                    // A timeout of 0 makes ADO.NET wait indefinitely, so a long procedure run is
                    // not cut off.
                    command.CommandTimeout = 0;
                    command.CommandType = CommandType.Text;
                    
                    // The three values are bound by name to the procedure's arguments and passed
                    // through without any checks here.
                    command.CommandText = "call ClearCrsTable(@docId, @isClearTable, @isAddData);";
                    var doc = command.Parameters.Add("docId", NpgsqlDbType.Uuid);
                    doc.Value = cmd2.DocumentId;

                    var isClear = command.Parameters.Add("isClearTable", NpgsqlDbType.Boolean);
                    isClear.Value = cmd2.IsClear;

                    var isAdd = command.Parameters.Add("isAddData", NpgsqlDbType.Boolean);
                    isAdd.Value = cmd2.IsAdd;

                    command.ExecuteNonQuery();
                }
                // Commit runs only after ExecuteNonQuery returns; if the call throws, the manager
                // is disposed without it.
                ctx.Commit();
            }

            // The same command object is returned unchanged.
            return cmd2;
        }
    }
}
