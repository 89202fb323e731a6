// ReSharper disable InconsistentNaming
using Csla;
using Csla.Data;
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
    /// Фабрика копирования данных CRS
    /// </summary>
    public class CopyCrsDataCommandFactory : ObjectFactory
    {
        public Domain.CrsDocument.Command.CopyCrsDataCommand Execute(CopyCrsDataCommand cmdObj)
        {
            using (TransactionManager<NpgsqlConnection, NpgsqlTransaction> ctx = TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext"))
            {
                using (NpgsqlCommand command = ctx.Connection.CreateCommand())
                {
                    command.Transaction = ctx.Transaction;
                    // Zero disables the command timeout, so copying a large document is not
                    // aborted.
                    command.CommandTimeout = 0;
                    command.CommandType = CommandType.Text;

                    // The procedure gets the source and target document ids, a reference id and
                    // two text arrays of cells.
                    command.CommandText = "call CopyCrsData(@oldDocId, @newDocId, @docRefId, @cells, @notcells);";
                    var olddoc = command.Parameters.Add("oldDocId", NpgsqlDbType.Uuid);
                    olddoc.Value = cmdObj.OldDocId;

                    var newdoc = command.Parameters.Add("newDocId", NpgsqlDbType.Uuid);
                    newdoc.Value = cmdObj.NewDocId;

                    // The reference id is sent as varchar with a declared size of 30.
                    var docRefId = command.Parameters.Add("docRefId", NpgsqlDbType.Varchar, 30);
                    docRefId.Value = cmdObj.DocRefId;

                    // Combining Array with Text makes the parameter a PostgreSQL text[], filled
                    // from MassData via ToStringArray.
                    var cells = command.Parameters.Add("cells", NpgsqlDbType.Array | NpgsqlDbType.Text);
                    cells.Value = cmdObj.MassData.ToStringArray();

                    var notcells = command.Parameters.Add("notcells", NpgsqlDbType.Array | NpgsqlDbType.Text);
                    notcells.Value = cmdObj.MassData2.ToStringArray();

                    command.ExecuteNonQuery();
                    // Commit happens inside the command's using block; an exception from the call
                    // skips it.
                    ctx.Commit();
                }
            }

            // The command object is returned as it came in.
            return cmdObj;
        }
    }
}
