/*
 * Builds a read-only list of cell infos, keeping only cells whose subdocument id, subdocument
 * volume id and volume document id all match the criteria. The database is chosen by name: with no
 * base name, the context setting name is passed on unchanged; otherwise its configured connection
 * string is rewritten to point at that catalog. Rows are copied property by property into new
 * items while the list is temporarily writable.
 */
using Csla;
using Csla.Server;
using Csla.Data.EF6;
using DrasaVex.Domain.Pfr.PfrCell.Criteria;
using DrasaVex.Domain.Pfr.PfrCell.Info;
using System.Linq;
using System.Configuration;
using System.Data.Entity;
using System.Data.SqlClient;

namespace DrasaVex.Server.Factory.Main.SqlServer.Pfr.PfrCell.Info
{
    /// <summary>
    /// Класс фабрики для получения списка ячеек документов.
    /// </summary>
    public class PfrCellInfoListFactory : ObjectFactory
    {
        /// <summary>
        /// Serves both as the configured connection string name and as the fallback passed to the
        /// context manager.
        /// </summary>
        private const string Context = "B2SqlDbContext";

        /// <summary>
        /// Получить список ячеек.
        /// </summary>
        /// <param name="criteria">Критерий выборки.</param>
        /// <returns>Список ячеек.</returns>
        [RunLocal]
        public PfrCellInfoList Fetch(PfrCellCriteria criteria)
        {
            var result = new PfrCellInfoList();

            // The list must be writable for the Add calls below, and it is locked again before it
            // is returned.
            SetIsReadOnly(result, false);

            string connString = string.IsNullOrEmpty(criteria.BaseName) ? Context : GetConnectionString(criteria.BaseName);
            using (
                var dbContextManager =
                    DbContextManager<B2SqlDbContext>.GetManager(connString))
            {
                var cellsList = dbContextManager.DbContext
                                                .B2NPfrCell
                                                .Include(s => s.B2NPfrSubdoc.B2NPfrVolume)
                                                .Where(w => w.B2NPfrSubdoc.B2NPfrVolume.DocId == criteria.DocumentId && 
                                                w.B2NPfrSubdoc.Id == criteria.SubdocId && 
                                                w.B2NPfrSubdoc.VolumeId == criteria.VolumeId)
                                                .ToList();

                foreach (var item in cellsList)
                {
                    var cell = new PfrCellInfo();

                    LoadProperty(cell, PfrCellInfo.SubdocIdProperty, item.SubdocId);
                    LoadProperty(cell, PfrCellInfo.KeyProperty, item.Key);
                    LoadProperty(cell, PfrCellInfo.LineNumProperty, item.LineNum);
                    LoadProperty(cell, PfrCellInfo.MiniNumProperty, item.MiniNum);
                    LoadProperty(cell, PfrCellInfo.ValueProperty, item.Value);
                    LoadProperty(cell, PfrCellInfo.TableNumProperty, item.TableNum);
                    result.Add(cell);
                }
            }

            SetIsReadOnly(result, true);

            return result;
        }

        /// <summary>
        /// For example, with base name "Archive" the connection string configured under Context
        /// keeps its other settings but gets Initial Catalog=Archive.
        /// </summary>
        private string GetConnectionString(string dbName)
        {
            var connectionString = ConfigurationManager.ConnectionStrings[Context].ConnectionString;
            var connBuilder = new SqlConnectionStringBuilder(connectionString) { InitialCatalog = dbName };

            return connBuilder.ConnectionString;
        }
    }
}
