/*
 * Writes CRS check errors into an SQLite file, one row per error. The constructor opens the file,
 * deleting it first when asked, and makes sure the table exists. InsertLogMass then adds whole
 * batches inside one transaction, and Dispose closes the connection.
 */
using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.IO;

namespace DrasaVex.CoreDb.VerifyKs
{
    /// <summary>The protocol of the CRS control-ratio check written into an SQLite file, one row per error.</summary>
    public class LogF8Crs : IDisposable
    {
        private readonly SQLiteConnection conn;

        public LogF8Crs(bool recreate, string file)
        {
            // Deleting before opening gives an empty log; otherwise new rows are added to the rows
            // already there.
            if (recreate && File.Exists(file)) File.Delete(file);
            conn = SqLiteUtils.OpenConn(file);
            using (var cmd = new SQLiteCommand("create table if not exists LogF8Crs (NumString integer, SheetCaption text, ErrorCode text, ErrorText text, ClientNo text, ClientCurator text, ClientCategory text)", conn))
                cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// The lists are parallel: row i takes item i from each, so every list needs at least
        /// numString.Count items or indexing throws.
        /// </summary>
        public void InsertLogMass(IList<int> numString, IList<string> sheetCaption, IList<string> errorCode, IList<string> errorText,
            IList<string> clientNo, IList<string> clientCurator, IList<string> clientCategory)
        {
            // One transaction for the batch makes the inserts fast and all-or-nothing: an
            // exception leaves it uncommitted, and its disposal rolls the rows back.
            using (var tr = conn.BeginTransaction())
            using (var cmd = new SQLiteCommand("insert into LogF8Crs values (@n, @s, @c, @t, @no, @cur, @cat)", conn, tr))
            {
                for (int i = 0; i < numString.Count; i++)
                {
                    cmd.Parameters.Clear();
                    cmd.Parameters.AddWithValue("@n", numString[i]);
                    cmd.Parameters.AddWithValue("@s", sheetCaption[i]);
                    cmd.Parameters.AddWithValue("@c", errorCode[i]);
                    cmd.Parameters.AddWithValue("@t", errorText[i]);
                    cmd.Parameters.AddWithValue("@no", clientNo[i]);
                    cmd.Parameters.AddWithValue("@cur", clientCurator[i]);
                    cmd.Parameters.AddWithValue("@cat", clientCategory[i]);
                    cmd.ExecuteNonQuery();
                }
                tr.Commit();
            }
        }

        public void Dispose() => conn.Dispose();
    }
}
