/*
 * Builds a read-only list of PfrCellInfo for one document, volume and subdocument. Fetch chooses
 * the connection first: with no base name it uses the configured connection name as is, otherwise
 * it uses that configured string with only the database swapped. It then reads the matching cells
 * with their subdocument and volume joined. Each cell is copied into a PfrCellInfo while the list
 * is writable, and the list is locked again before it is returned.
 */
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using Csla;
using Csla.Data;
using Csla.Server;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Pfr.PfrCell.Criteria;
using DrasaVex.Domain.Pfr.PfrCell.Info;

using System.Data;
using System.Data.SqlClient;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Configuration;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.PgSql.Pfr.PfrCell.Info
{
    public class PfrCellInfoListFactory : ObjectFactory
    {
        private const string Context = "B2PgDbContext";

        [RunLocal]
        public PfrCellInfoList Fetch(PfrCellCriteria criteria)
        {
            var result = new PfrCellInfoList();
            SetIsReadOnly(result, false);

            List<B2NPfrCell> res;

            // An empty or null BaseName passes the constant name "B2PgDbContext" itself. A value
            // such as "x" gives a full connection string whose Database is x.
            var cs = string.IsNullOrEmpty(criteria.BaseName) ?
                Context :
                GetConnectionString(criteria.BaseName);

            using (var ctx = DbContextManager<B2PgDbContext>.GetManager(cs))
            {
                 // All three ids must match at once, so a subdocument id paired with the wrong
                 // volume or document yields an empty list.
                 res = ctx.DbContext.B2NPfrCell
                .Include(s => s.B2NPfrSubdoc.B2NPfrVolume)
                .Where(w => w.B2NPfrSubdoc.B2NPfrVolume.DocId == criteria.DocumentId &&
                            w.B2NPfrSubdoc.Id == criteria.SubdocId &&
                            w.B2NPfrSubdoc.VolumeId == criteria.VolumeId)
                .ToList();
            }


            foreach (B2NPfrCell item in res)
            {
                var dto = new PfrCellInfo();

                LoadProperty(dto, PfrCellInfo.SubdocIdProperty, item.SubdocId);
                LoadProperty(dto, PfrCellInfo.KeyProperty, item.Key);
                LoadProperty(dto, PfrCellInfo.LineNumProperty, item.LineNum);
                LoadProperty(dto, PfrCellInfo.MiniNumProperty, item.MiniNum);
                LoadProperty(dto, PfrCellInfo.ValueProperty, item.Value);
                LoadProperty(dto, PfrCellInfo.TableNumProperty, item.TableNum);

                result.Add(dto);
            }

            // Callers receive a locked list; it is writable only while this method adds items.
            SetIsReadOnly(result, true);

            return result;
        }

        /// <summary>
        /// Keeps host, credentials and every other setting of the configured string and replaces
        /// only Database. If the configuration has no entry with that name, the indexer returns
        /// null and the next line throws.
        /// </summary>
        private string GetConnectionString(string dbName)
        {
            var cs = ConfigurationManager.ConnectionStrings[Context].ConnectionString;

            var cb = new Npgsql.NpgsqlConnectionStringBuilder(cs) { Database = dbName };

            return cb.ConnectionString;
        }
        
        
    }
}
