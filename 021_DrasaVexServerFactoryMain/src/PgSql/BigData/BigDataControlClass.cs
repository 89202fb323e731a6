using System;
using DrasaVex.Domain.BigData.Command;
using DrasaVex.Domain.Document.Criteria;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSqlServer;
using Csla.Data;

namespace DrasaVex.Server.Factory.Main.PgSql.BigData
{
    /// <summary>
    /// Класс управляет схемой хранения больших данных
    /// </summary>
    public class BigDataControlClass
    {
        /// <summary>
        /// Set once from RefreshWorkModeCommand in the static constructor and writable afterwards
        /// by any caller.
        /// </summary>
        public static BigDataDbType WorkMode { get; set; }

        static BigDataControlClass()
        {
            WorkMode = RefreshWorkModeCommand.Execute();
        }

        /// <summary>
        /// Получить имя таблицы с данными строк таблицы документа
        /// </summary>
        public static string GetTableRowName(string dbName = null, string tableName = null, Guid? docId = null)
        {
            // With a document id, the document's database and table number replace the passed
            // values; if the document is not found the passed values stay.
            if (docId != null)
                GetDbParam(docId.Value, ref dbName, ref tableName);


            // A table number wins over a database name, giving a per-document table; leading and
            // trailing dashes are trimmed, so "-7-" gives "B2N_BIG_DATA_ROW_7".
            if (!String.IsNullOrWhiteSpace(tableName))
                return "B2N_BIG_DATA_ROW" + "_" + tableName.Trim(new[] { '-' });
            // Without a table number the shared table in the named schema is used, e.g. "db1"
            // gives "db1.B2N_BIG_DATA_ROW".
            if (!String.IsNullOrWhiteSpace(dbName))
                return String.Format("{0}.B2N_BIG_DATA_ROW", dbName);
            // An empty string means no table could be named; callers must check for it.
            return "";
        }

        /// <summary>
        /// Получить имя таблицы с данными обьединения ячеек таблицы документа
        /// </summary>
        public static string GetTablePartName(string dbName = null, string tableName = null, Guid? docId = null)
        {
            if (docId != null)
                GetDbParam(docId.Value, ref dbName, ref tableName);

            if (!String.IsNullOrWhiteSpace(tableName))
                return "B2N_BIG_DATA_PART" + "_" + tableName.Trim(new[] { '-' });
            if (!String.IsNullOrWhiteSpace(dbName))
                return String.Format("{0}.B2N_BIG_DATA_PART", dbName);
            return "";
        }


        /// <summary>
        /// Получить имя таблицы с данными данные ячеек таблицы документа
        /// </summary>
        public static string GetTableCellName(string dbName = null, string tableName = null, Guid? docId = null)
        {
            if (docId != null)
                GetDbParam(docId.Value, ref dbName, ref tableName);

            if (!String.IsNullOrWhiteSpace(tableName))
                return "B2N_BIG_DATA_CELL" + "_" + tableName.Trim(new[] { '-' });
            if (!String.IsNullOrWhiteSpace(dbName))
                return String.Format("{0}.B2N_BIG_DATA_CELL", dbName);
            return "";
        }


        /// <summary>
        /// Получить имя таблицы с данными расчетных значений
        /// </summary>
        public static string GetTableCalcName(string dbName = null, string tableName = null, Guid? docId = null)
        {
            if (docId != null)
                GetDbParam(docId.Value, ref dbName, ref tableName);

            if (!String.IsNullOrWhiteSpace(tableName))
                return "B2N_BIG_DATA_CALCULATE" + "_" + tableName.Trim(new[] { '-' });
            if (!String.IsNullOrWhiteSpace(dbName))
                return String.Format("{0}.B2N_BIG_DATA_CALCULATE", dbName);
            return "";
        }


        /// <summary>
        /// Возвращает имена всех таблиц для хранения больших данных 
        /// </summary>
        public static string[] GetAllTable(string dbName = null,string tableName = null, Guid? docId = null)
        {
            // Order is part, row, cell, calc; with a document id each call refetches the same
            // document, four fetches in all.
            return new string[] 
            {
                GetTablePartName(dbName,tableName,docId),
                GetTableRowName(dbName,tableName,docId),
                GetTableCellName(dbName,tableName,docId),
                GetTableCalcName(dbName,tableName,docId),
            };
        }

        /// <summary>
        /// Возвращает имя БД и имя таблицы, по id документа c проверкой на существование
        /// </summary>
        public static void GetDbParam(Guid docId, ref string dbName, ref string tbName)
        {
            var x =
                Csla.DataPortal.Fetch<DocumentInfo>(
                    new DocumentInfoCriteria(docId, false));
            // Both ref values are overwritten together, even when the document's own values are
            // null or blank.
            if (x != null)
            {
                dbName = x.DbName;
                tbName = x.TableNo;
                return;
            }
        }
    }

    /// <summary>The table names of BigDataControlClass called on a database name (dbName.GetTableRowName(tableNo)).</summary>
    internal static class BigDataTableNames
    {
        internal static string GetTableRowName(this string dbName, string tableName) => BigDataControlClass.GetTableRowName(dbName, tableName);
        internal static string GetTableCellName(this string dbName, string tableName) => BigDataControlClass.GetTableCellName(dbName, tableName);
    }
}

namespace DrasaVex.Server.Factory.Main.PgSql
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
            using (var ctx = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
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
