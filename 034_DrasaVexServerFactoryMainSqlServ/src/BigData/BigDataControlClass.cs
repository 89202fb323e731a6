using System;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.Document.Criteria;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.SqlServer.BigData
{
    /// <summary>Names the tables that hold a document's big data (parts, rows, cells, calculated lists) on SQL Server.</summary>
    public class BigDataControlClass
    {
        public static BigDataDbType WorkMode { get; set; }

        static BigDataControlClass()
        {
            WorkMode = RefreshWorkModeCommand.Execute();
        }

        public static string GetTableRowName(string dbName = null, string tableName = null, Guid? docId = null) => Name("B2N_BIG_DATA_ROW", dbName, tableName, docId);

        public static string GetTablePartName(string dbName = null, string tableName = null, Guid? docId = null) => Name("B2N_BIG_DATA_PART", dbName, tableName, docId);

        public static string GetTableCellName(string dbName = null, string tableName = null, Guid? docId = null) => Name("B2N_BIG_DATA_CELL", dbName, tableName, docId);

        public static string GetTableCalcName(string dbName = null, string tableName = null, Guid? docId = null) => Name("B2N_BIG_DATA_CALCULATE", dbName, tableName, docId);

        public static string[] GetAllTable(string dbName = null, string tableName = null, Guid? docId = null)
        {
            return new[] { GetTablePartName(dbName, tableName, docId), GetTableRowName(dbName, tableName, docId),
                GetTableCellName(dbName, tableName, docId), GetTableCalcName(dbName, tableName, docId) };
        }

        /// <summary>The document's database and table number, when the document exists.</summary>
        public static void GetDbParam(Guid docId, ref string dbName, ref string tbName)
        {
            var x = Csla.DataPortal.Fetch<DocumentInfo>(new DocumentInfoCriteria(docId, false, null));
            if (x != null)
            {
                dbName = x.DbName;
                tbName = x.TableNo;
            }
        }

        // A table number gives the document's own table ("B2N_BIG_DATA_ROW_7"), a database name the shared table of that
        // database ("db1.dbo.B2N_BIG_DATA_ROW"); neither gives "".
        private static string Name(string table, string dbName, string tableName, Guid? docId)
        {
            if (docId != null)
                GetDbParam(docId.Value, ref dbName, ref tableName);
            if (!String.IsNullOrWhiteSpace(tableName))
                return table + "_" + tableName.Trim('-');
            if (!String.IsNullOrWhiteSpace(dbName))
                return String.Format("[{0}].dbo.{1}", dbName.Replace("]", "]]"), table);
            return "";
        }
    }
}

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.Collections.Generic;
    using System.Linq;
    using Csla.Data.EF6;

    /// <summary>The big-data parts a new document of a form gets: those of the latest document of the same form that has parts.</summary>
    internal static class PartList
    {
        public static Dictionary<int, string> GetPartList(string docFormNum)
        {
            List<B2NDocument> docs;
            using (var ctx = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
                docs = ctx.DbContext.B2NDocument.Where(d => d.B2NDocForm.DocFormNum == docFormNum).OrderByDescending(d => d.RegDate).Take(20).ToList();
            foreach (var d in docs)
            {
                var parts = BigData.Operation.PartOperationFactory.GetPartList(d.Id, d.DbNo, d.TableNo);
                if (parts.Count > 0)
                    return parts.OrderBy(p => p.Key).Select((p, i) => new { i, p.Value }).ToDictionary(x => x.i, x => x.Value);
            }
            return new Dictionary<int, string>();
        }
    }
}
