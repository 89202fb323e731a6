/*
 * Manages the SQL Server databases that hold big-data tables. It reads the default database name
 * from the B2SqlDbContext connection string, creates numbered sibling databases with the standard
 * schema, drops them, and runs given SQL against one by name. GetDatabaseName is the reference
 * point for the others: DropDatabase will not drop that database, and CreateDatabase derives new
 * names from it. CommandDatabaseForName swaps it out of the connection string to reach another
 * database.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using Csla.Data;
using Csla.Data.EF6;

namespace DrasaVex.Server.Factory.Main.SqlServer.BigData.Operation
{
	using Csla;
	using Csla.Server;

	public class DataBaseOperationFactory : ObjectFactory
	{
	    #region методы
	    /// <summary>
	    /// Операция удаления БД
	    /// </summary>
	    /// <returns>true - операция выполнена успешно; false - операция выполнена с ошибкой</returns>
        public static bool DropDatabase(string name)
	    {
            // The default database is never dropped; asking for it returns true without running
            // anything.
            if (name == DataBaseOperationFactory.GetDatabaseName())
                return true;

	        using (var cm = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
	        {
            using (var cmd = cm.Connection.CreateCommand())
            {
                cmd.CommandType = CommandType.Text;
                // Switches to master so the connection is not in the database being dropped. It
                // then sets single-user mode with immediate rollback to end other sessions, drops
                // the database, and switches back to the default database.
                cmd.CommandText = "USE master;  " +
                                  "ALTER DATABASE " + QuoteName(name) + " SET SINGLE_USER WITH ROLLBACK IMMEDIATE;  " +
                                  "drop database " + QuoteName(name) + ";  " +
                                  "use "+QuoteName(DataBaseOperationFactory.GetDatabaseName())+";";
                // Any error, such as a missing database, is reported as false instead of thrown.
                try
                {
                        cmd.ExecuteNonQuery();
                }
                catch (Exception)
                {
                    return false;
                }
            }
	        }
	        return true;
	    }

        /// <summary>
        /// Экранирование имени БД для подстановки в текст SQL-команды
        /// </summary>
        private static string QuoteName(string name)
        {
            // Brackets the name and doubles each closing bracket, so "a]b" becomes "[a]]b]"; null
            // becomes "[]".
            return "[" + (name ?? "").Replace("]", "]]") + "]";
        }

        /// <summary>
        /// Операция создания новой БД и наполнения её типовой схемой таблиц
        /// </summary>
        /// <returns>Имя созданной БД</returns>
        public static string CreateDatabase()
        {
            var baseDatabase = GetDatabaseName();
            string innerName = "";

            // конструирование имени базы данных
            using (var cm = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            using (var cmdEs = cm.Connection.CreateCommand())
            {
                cmdEs.CommandType = CommandType.Text;
                // Next free suffix: SUBSTRING starts right after "base_" (1-based position base
                // length + 2), takes up to five characters, and counts non-numeric text as 0.
                // Example: base Main with Main_1 and Main_3 gives 3 + 1, so Main_4; with no match
                // the result is 1.
                cmdEs.CommandText = "select isnull(max(isnull(Try_convert(int, substring(name, "+(baseDatabase.Length+2)+", 5)),0)) + 1,1) mx from sysdatabases where name like '" + baseDatabase + "_%'";
                var dr = cmdEs.ExecuteReader();
                // The aggregate always yields one row, so innerName is set once.
                while (dr.Read())
                {
                    innerName = baseDatabase + "_" + dr["mx"];
                }
                dr.Close();
            }
            // создание базы данных и создание таблиц и индексов в ней
            // невозможно выполнить в транзакциях, т.к. базы данных не поддерживают транзакционный DDL в том числе и SqlServer
            using (var cm = ConnectionManager<SqlConnection>.GetManager("B2SqlDbContext"))
            {
                using (var cmd = cm.Connection.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // The new database is created with the Cyrillic_General_CI_AS collation before
                    // any script runs in it.
                    cmd.CommandText = "CREATE DATABASE " + innerName + " COLLATE Cyrillic_General_CI_AS";
                    cmd.ExecuteNonQuery();
                    // создание таблиц для данных и индексов по таблицам
                    var assembly = Assembly.GetExecutingAssembly();
                    // для BigData.ds
                    String resourceName = "DrasaVex.Server.Factory.Main.SqlServer.BigData.Scripts.BigDataObjects.sql";
                    String result;
                    using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        result = reader.ReadToEnd();
                    }
                    cmd.CommandText = result.Replace("@DBNAME@", innerName);
                    cmd.ExecuteNonQuery();
                    resourceName = "DrasaVex.Server.Factory.Main.SqlServer.BigData.Scripts.BigDataObjects3.sql";
                    using (Stream stream = assembly.GetManifestResourceStream(resourceName))
                    using (StreamReader reader = new StreamReader(stream))
                    {
                        result = reader.ReadToEnd();
                    }
                    cmd.CommandText = result.Replace("@DBNAME@", innerName);
                    cmd.ExecuteNonQuery();
                }
            }

            // An exception from any step propagates to the caller; a database already created by
            // then is not removed here.
            return innerName;
        }

        /// <summary>
        /// Метод опередеяет в какой базе созданы Big Data таблицы
        /// </summary>
        public static string GetDatabaseName()
        {
            // Takes the text after "=" in the first ";"-separated part that begins exactly with
            // "Initial Catalog=". Example: "Data Source=s;Initial Catalog=Main" gives "Main".
            string res = "";
            using (DbContextManager<B2SqlDbContext> mgr = DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext"))
            {
                var str = mgr.DbContext.Database.Connection.ConnectionString;
                var strarr = str.Split(new char[]{';'});
                res = strarr.FirstOrDefault(p=> p.StartsWith("Initial Catalog=")).Split(new char[] { '=' })[1];
            }
            return res;
        }

        /// <summary>
	    /// Метод выполняет указанную операцию по БД
	    /// </summary>
	    /// <param name="dbName">Имя БД</param>
	    /// <param name="sql">Текст SQL-команды</param>
        /// <param name="needTransaction">Необходимость выполнения команды внутри транзакции</param>
        public static bool CommandDatabaseForName(string dbName, string sql, bool needTransaction)
        {
	        // A blank name returns false without connecting.
	        if (string.IsNullOrWhiteSpace(dbName))
	            return false;

            try
	        {
            // Opens a separate connection, not the managed one, whose connection string has the
            // default catalog replaced by dbName.
            using (var conn = new SqlConnection(DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext").DbContext.Database.Connection.ConnectionString.Replace("Initial Catalog=" + DataBaseOperationFactory.GetDatabaseName(), "Initial Catalog=" + dbName)))
            {
                conn.Open();
                
                using (var cmd = conn.CreateCommand())
                {
                    cmd.CommandType = CommandType.Text;
                    // With needTransaction, the command runs in a transaction committed after
                    // success; on an exception the commit is skipped and disposing the connection
                    // rolls it back.
                    if (needTransaction)
                        cmd.Transaction = conn.BeginTransaction();
                    
                    cmd.CommandText = sql;

                    // 0 means no command timeout, for long-running scripts.
                    cmd.CommandTimeout = 0;
                    cmd.ExecuteNonQuery();

                    if (needTransaction)
                        cmd.Transaction.Commit();
                }
                conn.Close();
            }

	        return true;
	        }
	        catch
	        {
	            // Any failure, including opening the connection, is reported as false.
	            return false;
	        }
	    }
        #endregion
	}
}
