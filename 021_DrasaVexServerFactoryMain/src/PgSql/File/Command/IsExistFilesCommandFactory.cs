/*
 * Sets the command's Result to whether at least one file row exists for the given document and
 * file type.
 */
using System.Linq;
using System.Data.Entity;
using System.Data.Sql;
using System.Data.SqlClient;

using Npgsql;
using NpgsqlTypes;

using Csla;
using Csla.Data;
using Csla.Data.EF6;
using Csla.Server;
using DrasaVex.Server.Factory.Main.PgSqlServer;

using DrasaVex.Domain.File.Command;
using DrasaVex.Domain.File.Info;

using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.PgSql.File.Command
{
    public class IsExistFilesCommandFactory : ObjectFactory
    {
        public IsExistFilesCommand Execute(IsExistFilesCommand cmd)
        {
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The match is on the FileType column, while DeleteFilesCommandFactory filters on
                // AttachmentType.
                cmd.Result = ctx.DbContext.B2NFile.Any(kv => kv.DocumentId == cmd.DocumentId && kv.FileType == (int)cmd.FileType);
            }
            return cmd;
        }
    }
}
