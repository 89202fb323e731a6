/*
 * Bulk-inserts the KLADR abbreviations carried by the command into the abbreviations table through
 * EF6. Each item's full name, short name and id are copied into a new entity, which is added to
 * the set. All rows are written by a single SaveChanges at the end.
 */
using System.Data;
using Csla;
using Csla.Server;
using Csla.Data;
using Csla.Data.EF6;
using System.Data.SqlClient;
using System.Linq;
using System.Collections.Generic;
using System.Data.Entity;
using DrasaVex.Domain.KladrMasterImport.Command;
using DrasaVex.Domain.KladrMasterImport.Info;

namespace DrasaVex.Server.Factory.Main.SqlServer.KladrMasterImport.Command
{
    public class KladrAbbrevsFillCommandFactory : ObjectFactory
    {
        public void Execute(KladrAbbrevsFillCommand command) {
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager())
            {
                var abbs = ctx.DbContext.B2NKladrAbbrevs;
                var t = ctx.DbContext.B2NKladrAbbrevs.Any();


                foreach (var band in command.AbbrevsList.List.Select(item => new B2NKladrAbbrevs
                {
                    FullName = item.FullName,
                    ShortName = item.ShortName,
                    Id = item.Id,
                }))
                {
                    abbs.Add(new B2NKladrAbbrevs { FullName = band.FullName,  Id = band.Id, ShortName = band.ShortName });
                }

                // No row reaches the database before this call, and EF6 runs all the inserts in
                // one transaction, so a failure on any row stores none of them.
                ctx.DbContext.SaveChanges();
            }
        }
    }
}
