/*
 * Saves one link between a B2N id and a B2W id as a new row in the import-link table, together
 * with the command's object type and context. Each call adds exactly one row, commits it, and
 * returns the command it was given.
 */
using System;
using Csla.Data.EF6;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Convert = System.Convert;

namespace DrasaVex.Server.Factory.Main.PgSql.B2WMasterImport.B2NImportLinkB2W.Command
{
    public class AddLinkCommandFactory: Csla.Server.ObjectFactory
    {
        public Domain.B2WMasterImport.B2NImportLinkB2W.Command.AddLinkCommand Execute(Domain.B2WMasterImport.B2NImportLinkB2W.Command.AddLinkCommand cmd)
        {
            using (var ctx = DbContextManager<DrasaVex.Server.Factory.Main.PgSqlServer.B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                var link = new DrasaVex.Server.Factory.Main.PgSqlServer.B2NImportLinkB2W()
                {
                    B2NId = cmd.IdB2N.Value,
                    B2WId = cmd.B2WId,
                    ObjectType = (byte)cmd.ObjectType,
                    ObjectContext = cmd.Context

                };
                ctx.DbContext.B2NImportLinkB2W.Add(link);
                // The row is committed at once; if SaveChanges throws, the exception leaves the
                // method and the command is not returned.
                ctx.DbContext.SaveChanges();

            }
            return cmd;
        }
    }
}
