/*
 * Bulk-loads a batch of KLADR objects. Execute copies each item of the command's list into a
 * B2NKladrObjects row, exposes those rows as a data reader, and streams them with SqlBulkCopy into
 * B2N_KLADR_OBJECTS.
 */
using System.Collections.Generic;
using System.Linq;
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.KladrMasterImport.Command;
using System.Data.SqlClient;
using DrasaVex.Core;

namespace DrasaVex.Server.Factory.Main.SqlServer.KladrMasterImport.Command
{
    public class KladrObjectsFillCommandFactory : ObjectFactory
    {
        public void Execute(KladrObjectsFillCommand command)
        {
            using (DbContextManager<B2SqlDbContext> mgr = DbContextManager<B2SqlDbContext>.GetManager())
            {
                // The projection copies all eight fields one to one. Its property names are the
                // source names used in the column mappings below.
                List<B2NKladrObjects> list =
                   command.ObjectsList.List.Select(
                       item =>
                           new B2NKladrObjects
                           {
                               Id = item.Id,
                               ObjectName = item.ObjectName,
                               AbbrevId = item.AbbrevId,
                               Level = item.Level,
                               ParentId = item.ParentId,
                               PostIndex = item.PostIndex,
                               GniNum = item.GniNum,
                               Okato = item.Okato
                           }).ToList();

                using (var reader = list.GetDataReader())
                {
                    // The bulk copy opens its own connection from the context's connection string
                    // instead of using the context's connection, so it runs outside any
                    // transaction the context holds. With default options it does not check
                    // constraints or fire triggers.
                    using (var bulk = new SqlBulkCopy(mgr.DbContext.Database.Connection.ConnectionString))
                    {
                        bulk.DestinationTableName = "B2N_KLADR_OBJECTS";
                        bulk.ColumnMappings.Add("Id", "ID");
                        bulk.ColumnMappings.Add("ObjectName", "OBJECT_NAME");
                        bulk.ColumnMappings.Add("AbbrevId", "ABBREV_ID");
                        bulk.ColumnMappings.Add("Level", "[LEVEL]");
                        bulk.ColumnMappings.Add("ParentId", "PARENT_ID");
                        bulk.ColumnMappings.Add("PostIndex", "POST_INDEX");
                        bulk.ColumnMappings.Add("GniNum", "GNI_NUM");
                        bulk.ColumnMappings.Add("Okato", "OKATO");

                        bulk.WriteToServer(reader);
                    }
                }
               
            }
        }
    }
}
