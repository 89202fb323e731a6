/*
 * Static helpers for working with a local SQLite database file, with results signalled by return
 * values instead of exceptions. OpenConn opens a connection; the other helpers take that
 * connection and build a new command on it. That command runs a single statement, a statement
 * repeated for many rows, a query into a DataTable, or a live reader. Each helper catches
 * SQLiteException and reports it as false or null. The expected order is OpenConn, then the
 * helpers, then CloseConn, which compacts the file before closing it.
 */
using System;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Data.SQLite;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using NLog;

namespace DrasaVex.CoreDb
{
    public static class SqLiteUtils
    {
        #region Константы

        /// <summary>
        /// Used when OpenConn gets no file name: a fixed file name inside the current user's
        /// application-data folder.
        /// </summary>
        private static string DefaultFileDb
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "B2N_work.db"); }
        }

        #endregion

        #region Открытие/создание файла БД sqLite

        /// <summary>
        ///   Открывает (или создает если необходимо) соединение с БД sqLite
        /// </summary>
        /// <param name="file">Имя файла с БД sqLite</param>
        /// <returns>Соединение с открытой БД</returns>
        public static SQLiteConnection OpenConn(string file = null)
        {
            // A null file falls back to the default path, so file "a.db" yields "URI=file:a.db".
            var dbPath = string.Format("URI=file:{0}", file ?? DefaultFileDb);
            try
            {
                var conn = new SQLiteConnection(dbPath, true);
                conn.Open();
                return conn;
            }
            catch (SQLiteException ex)
            {
                // Only SQLiteException is logged and turned into null; any other exception reaches
                // the caller.
                LogManager.GetCurrentClassLogger().Error("Ошибка при соединении с локальной БД <" + dbPath + "> : ", ex);
                return null;
            }
        }
        /// <summary>
        /// Очистка и закрытие соединения
        /// </summary>
        public static void CloseConn(SQLiteConnection conn)
        {
            // VACUUM runs while the connection is still open; if it fails, ExecNonQuery just
            // returns false and Close still runs.
            ExecNonQuery(conn, "VACUUM");
            conn.Close();
        }

        /// <summary>
        /// Удаление таблицы
        /// </summary>
        public static bool DropTable(SQLiteConnection con, string table)
        {
            var query = new SQLiteCommand(con);
            try
            {
                // The table name is put into the SQL text as given; IF EXISTS lets a missing table
                // count as success.
                query.CommandText = "DROP TABLE IF EXISTS " + table;
                query.ExecuteNonQuery();
                return true;
            }
            catch(SQLiteException) { return false; }
        }
        /// <summary>
        ///   Выполнить SQL запрос без чтения данных
        /// </summary>
        /// <param name="con">Соединение</param>
        /// <param name="sql">SQL запрос</param>
        /// <returns>Успех операции</returns>
        public static bool ExecNonQuery(SQLiteConnection con, string sql, Dictionary<string, object> param = null)
        {
            var query = new SQLiteCommand(con);
            try
            {
                query.CommandText = sql;
                // Parameters are bound by name, and the command is prepared only when a dictionary
                // is supplied.
                if (param != null)
                {
                    foreach (var paramp in param)
                    {
                        query.Parameters.AddWithValue(paramp.Key, paramp.Value);
                    }
                    query.Prepare();
                }
                query.ExecuteNonQuery();
                return true;
            }
            catch(SQLiteException) { return false; }
        }

        /// <summary>
        /// Выполнение запроса на добавление/удаление значений перечня а БД
        /// </summary>
        public static bool ExecNonQueryMass(SQLiteConnection con, string sql, Dictionary<string, DbType> param = null, Dictionary<string, List<object>> paramVal = null)
        {
            var query = new SQLiteCommand(con);
            try
            {
                query.CommandText = sql;
                // Statements run only inside this branch: with param null nothing is executed and
                // true is still returned.
                if (param != null)
                {
                    foreach (var paramp in param)
                    {
                        query.Parameters.Add(paramp.Key, paramp.Value);
                    }
                    query.Prepare();

                    // The row count comes from the first value list, so every list must have at
                    // least that many items. For example, {"@a":[1,2], "@b":["x","y"]} gives two
                    // executions.
                    var firstValues = paramVal == null ? null : paramVal.Values.FirstOrDefault();
                    var len = firstValues == null ? 0 : firstValues.Count;
                    // A null paramVal or empty lists give zero executions and a true result.
                    if (len > 0)
                        for (int i = 0; i < len; i++)
                        {
                            foreach (var paramp in paramVal)
                            {
                                // Each pass overwrites the values of the one prepared command
                                // before it runs again.
                                query.Parameters[paramp.Key].Value = paramVal[paramp.Key][i];
                            }
                            query.ExecuteNonQuery();
                        }
                   
                }
                return true;
            }
            catch(SQLiteException) { return false; }
        }
        /// <summary>
        ///   Выполнить SQL запрос с чтением данных и преобразованием ответа в DataTable
        /// </summary>
        /// <param name="con">Соединение</param>
        /// <param name="sql">SQL запрос</param>
        public static DataTable SelectToTable(SQLiteConnection con, string sql, Dictionary<string, object> param = null)
        {
            try
            {
                var query = new SQLiteCommand(sql, con);
                if (param != null)
                {
                    foreach (var paramp in param)
                    {
                        query.Parameters.AddWithValue(paramp.Key, paramp.Value);
                    }
                    query.Prepare();
                }
                // Load builds the table's columns from the reader's schema and copies every row
                // into memory.
                var rdr = query.ExecuteReader();
                var tableResult = new DataTable();
                tableResult.Load(rdr);
                return tableResult;
            }
            catch(SQLiteException) { return null; }
        }

        /// <summary>
        /// Открытие выборки
        /// </summary>
        public static SQLiteDataReader OpenDataReader(SQLiteConnection con, string sql, Dictionary<string, object> param = null)
        {
            var query = new SQLiteCommand(con);
            try
            {
                query.CommandText = sql;
                if (param != null)
                {
                    foreach (var par in param)
                        query.Parameters.AddWithValue(par.Key, par.Value);
                    query.Prepare();
                }
                // The reader stays open on the connection; the caller closes it with
                // CloseDataReader.
                return query.ExecuteReader();
            }
            catch(SQLiteException) { return null; }
        }

        public static bool CloseDataReader(SQLiteDataReader rdr)
        {
            try
            {
                rdr.Close();
                return true;
            }
            catch(SQLiteException) { return false; }
        }

        public static bool IsEmptyDataReader(SQLiteDataReader rdr)
        {
            try
            {
                // This consumes the first row: when the result is false, that row is already
                // current. A SQLiteException also yields false, so an error reads as "not empty".
                return !rdr.Read();
            }
            catch(SQLiteException) { return false; }
        }
        #endregion
    }
}
