/*
 * Keeps one static OleDb connection to the legacy database file for the whole process. The
 * parameterless Connect finds the data folder in the machine registry, checking the native key and
 * then its 32-bit view. The overload builds the file path, checks that the file exists, picks a
 * provider by process bitness and opens the connection. GetConnection hands out the connection
 * only while it is open, and Disconnect closes it.
 */
using System;
using System.Data;
using System.Data.OleDb;
using Microsoft.Win32;
using NLog;

namespace DrasaVex.Domain.B2WMasterImport.B2WConnection
{
    public static class B2WConnection
    {
        private static Logger _logger = LogManager.GetCurrentClassLogger();

        private static OleDbConnection _connection;
        private static String _connString;

        /// <summary>
        /// Public and rewritten by each parameterless Connect call, so it shows the folder found by
        /// the last lookup.
        /// </summary>
        public static String RootPath;

        public static OleDbConnection GetConnection()
        {
            // Returns null instead of a closed connection; callers test for null and skip their
            // queries.
            if (_connection != null && _connection.State == ConnectionState.Open)
            {
                return _connection;
            }

            return null;
        }

        public static bool Connect()
        {
            // Reset first so a failed lookup cannot leave an earlier path behind.
            RootPath = "";
            try
            {
                var path = "SOFTWARE\\Wellaren Inform\\Balance2\\General";
                // Wow6432Node is where a 64-bit process finds keys written through the 32-bit
                // registry view.
                var path2 = "SOFTWARE\\Wow6432Node\\Wellaren Inform\\Balance2\\General";
                using (var regKey = Registry.LocalMachine.OpenSubKey(path))
                {
                    if (regKey != null)
                    {
                        RootPath = regKey.GetValue("RootPath") == null ? "" : regKey.GetValue("DataBasePath").ToString();
                    }
                    else
                    {
                        var regKey2 = Registry.LocalMachine.OpenSubKey(path2);
                        if (regKey2 != null)
                        {
                            RootPath = regKey2.GetValue("RootPath") == null ? "" : regKey2.GetValue("DataBasePath").ToString();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A registry error is logged and no connection is attempted.
                _logger.Error(ex);
                    return false;
            }

            // If neither key exists, RootPath is empty: no backslash is added, and only the bare
            // file name is checked, against the current directory.
            return Connect(RootPath);
        }

        public static bool Connect(String dbPath, Boolean onlyPath = true)
        {
            try
            {
                // With onlyPath, dbPath is a folder and the file name is appended, e.g. "C:\data"
                // becomes "C:\data\" plus the name. Without it, dbPath must be the full file path.
                if (onlyPath && !string.IsNullOrEmpty(dbPath) && !dbPath.EndsWith("\\"))
                {
                    dbPath += @"\";
                }
                // Without the database file there is nothing to open (Open fails on it too), so no connection is made:
                // under Mono, which has no OleDb, even a refused connection's finalizer throws on the finalizer thread.
                if (!System.IO.File.Exists(dbPath + (onlyPath ? "Balance2.mdb" : ""))) return false;
                // The Jet 4.0 provider is 32-bit only, so a 64-bit process has to use ACE.
                if (Environment.Is64BitProcess)
                {
                    _connString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + dbPath + (onlyPath ? "Balance2.mdb" : "") + ";";
                }
                else
                {
                    _connString = "Provider=Microsoft.Jet.OLEDB.4.0;Data Source=" + dbPath + (onlyPath ? "Balance2.mdb" : "") + ";";
                }
                _connection = new OleDbConnection(_connString);
                _connection.Open();
                
                return true;
            }
            catch (Exception ex)
            {
                // Only a 32-bit process retries with ACE after Jet fails. If the retry fails too,
                // only the retry's exception is logged.
                if (!Environment.Is64BitProcess)
                {
                    _connString = "Provider=Microsoft.ACE.OLEDB.12.0;Data Source=" + dbPath + (onlyPath ? "Balance2.mdb" : "") + ";";
                    try
                    {
                        _connection = new OleDbConnection(_connString);
                        _connection.Open();
                        return true;
                    }
                    catch (Exception exx)
                    {
                        _logger.Error(exx);
                        return false;
                    }
                }
                _logger.Error(ex);
                return false;
            }            
        }

        public static void Disconnect()
        {
            // The connection object is kept after closing, but GetConnection returns null until a
            // new Connect opens it again.
            if(_connection != null && _connection.State == ConnectionState.Open)
            {
                _connection.Close();
            }
        }
    }
}
