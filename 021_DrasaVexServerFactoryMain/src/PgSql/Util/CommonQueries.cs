/*
 * Helpers for PostgreSQL sequences, plus two date shortcuts. The overloads that take only a name
 * get a B2PgDbContext manager, open its Npgsql connection if needed and call the stored procedures
 * getnextvalsequence or getrangesequence. They read the result from an InputOutput parameter, with
 * the command timeout off. The overloads that take an IOiDbManager run plain nextval or setval
 * through ServerUtils helpers. UpdateSequenceNumber splices names into an anonymous DO block, so
 * it checks every name against the identifier pattern first. Each Int32 variant reads the same
 * bigint result and narrows it with Convert.ToInt32, which throws OverflowException for values
 * outside the int range.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;
using System.Data;
using System.Data.SqlClient;

using Npgsql;
using NpgsqlTypes;
using Csla.Data.EF6;

using DrasaVex.Server.Factory.Main.PgSql.WcfQueries;

using DrasaVex.Domain.Enums;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.Util
{
    public static class CommonQueries
    {
        // Допустимое имя объекта базы данных (возможно, с указанием схемы)
        private static readonly Regex SqlIdentifierRegex =
            new Regex("^(\"[^\"$']+\"|[A-Za-z_][A-Za-z0-9_]*)(\\.(\"[^\"$']+\"|[A-Za-z_][A-Za-z0-9_]*))*$");

        /// <summary>
        /// Null yields false before the regex runs. Names made of plain words joined by dots match,
        /// such as public.tax_seq, and so do double-quoted parts, such as "My Table". Names with a
        /// hyphen, a space outside quotes, a semicolon, or any $ or ' are rejected, and so is an
        /// empty string.
        /// </summary>
        private static bool IsSqlIdentifier(string aName)
        {
            return aName != null && SqlIdentifierRegex.IsMatch(aName);
        }

        public static long GetNextvalSequenceNumber_Int64(string aSequenceName)
        {
            long lRes = 0;

            using (var ctxm = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                using (var cmd = new NpgsqlCommand("call getnextvalsequence(@seqName, @res);", (ctxm.DbContext.Database.Connection as NpgsqlConnection)))
                {
                    // A connection that Entity Framework has already opened is reused as is; only
                    // a closed one is opened here.
                    if (cmd.Connection.State != System.Data.ConnectionState.Open) cmd.Connection.Open();
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Необходимо установить теймаут в ноль, так как процесс установки значения последовательности
                    // может быть неоднократно отложен в связи с необходимостью ожидания освобождения параллельных сеансов перед применением блокировок.
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.Add("seqName", NpgsqlDbType.Varchar).Value = aSequenceName;
                    // The result slot is sent as NULL, and the procedure writes the sequence value
                    // back into it.
                    cmd.Parameters.Add("res", NpgsqlDbType.Bigint).Direction = ParameterDirection.InputOutput;
                    cmd.Parameters["res"].Value = DBNull.Value;

                    cmd.ExecuteNonQuery();
                    // If the procedure leaves res NULL, Convert.ToInt64 on DBNull throws
                    // InvalidCastException instead of returning 0.
                    lRes = Convert.ToInt64(cmd.Parameters["res"].Value);
                }
            }
            return lRes;
        }

        public static int GetNextvalSequenceNumber_Int32(string aSequenceName)
        {
            int lRes = 0;

            using (var ctxm = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                using (var cmd = new NpgsqlCommand("call getnextvalsequence(@seqName, @res);", (ctxm.DbContext.Database.Connection as NpgsqlConnection)))
                {
                    if (cmd.Connection.State != System.Data.ConnectionState.Open) cmd.Connection.Open();
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Необходимо установить теймаут в ноль, так как процесс установки значения последовательности
                    // может быть неоднократно отложен в связи с необходимостью ожидания освобождения параллельных сеансов перед применением блокировок.
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.Add("seqName", NpgsqlDbType.Varchar).Value = aSequenceName;
                    cmd.Parameters.Add("res", NpgsqlDbType.Bigint).Direction = ParameterDirection.InputOutput;
                    cmd.Parameters["res"].Value = DBNull.Value;

                    cmd.ExecuteNonQuery();
                    // Same procedure and bigint result as the Int64 variant; a value above
                    // int.MaxValue throws OverflowException here.
                    lRes = Convert.ToInt32(cmd.Parameters["res"].Value);
                }
            }
            return lRes;
        }

        public static void UpdateSequenceNumber( string sequenceName, string tableName, string colName = "ID", long val = 0)
        {
            // The three names are concatenated into SQL text below, so they are checked before any
            // connection is touched.
            if (!IsSqlIdentifier(sequenceName) || !IsSqlIdentifier(tableName) || !IsSqlIdentifier(colName))
                throw new ArgumentException("Недопустимое имя последовательности, таблицы или столбца");

            using (var ctxm = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                using (var cmd = new NpgsqlCommand("", (ctxm.DbContext.Database.Connection as NpgsqlConnection)))
                {
                    if (cmd.Connection.State != System.Data.ConnectionState.Open) cmd.Connection.Open();
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Example: sequence s, table t, column ID and val 0 give setval('s', dmax + 1,
                    // false), so with max(ID) = 41 the next nextval returns 42. With val = 100 the
                    // next nextval returns 100 itself, because the false flag marks the value as
                    // not yet used. A val of 0 always means "derive from the table", so 0 cannot
                    // be set this way.
                    cmd.CommandText =
                      "do" + Environment.NewLine +
                      "$$" + Environment.NewLine +
                      "declare dmax int8; " + Environment.NewLine +
                      "begin" + Environment.NewLine +
                      "select max(" + colName + ") into dmax from " + tableName + ";" + Environment.NewLine +
                      "perform setval('" + sequenceName + "', " + ( val == 0 ? "dmax + 1" : val.ToString() ) + ", false); " + Environment.NewLine +
                      "end$$" + Environment.NewLine +
                      ";";
                    // Необходимо установить теймаут в ноль, так как процесс установки значения последовательности
                    // может быть неоднократно отложен в связи с необходимостью ожидания освобождения параллельных сеансов перед применением блокировок.
                    cmd.CommandTimeout = 0;

                    cmd.ExecuteNonQuery();
                }
            }
        }
        /********************** OPTIMIZED VERSIONS **********************/

        /// <summary>
        /// Получает последовательность целочисленных значений
        /// </summary>
        /// <param name="aSequenceName">Имя последовательности</param>
        public static Int64 GetNextvalSequenceNumber_Int64(IOiDbManager aMan, string aSequenceName)
        {
            Int64 lRes = 0;
            // The sequence name is passed as a bound parameter rather than spliced into the text,
            // so this overload needs no identifier check.
            string lSql = "SELECT nextval(@seqName);";
            Object lObj;

            using (var lCmd = ServerUtils.CreateTextSqlCommand(aMan, lSql))
            {
                ServerUtils.AddInputParam(lCmd, "seqName", aSequenceName, NpgsqlDbType.Varchar);
                lObj = lCmd.ExecuteScalar();
                // A null scalar leaves the result at 0.
                if (lObj != null)
                {
                    lRes = Convert.ToInt64(lObj);
                }
            }
            return lRes;
        }

        public static Int32 GetNextvalSequenceNumber_Int32(IOiDbManager aMan, string aSequenceName)
        {
            Int32 lRes = 0;
            string lSql = "SELECT nextval(@seqName);";
            Object lObj;

            using (var lCmd = ServerUtils.CreateTextSqlCommand(aMan, lSql))
            {
                ServerUtils.AddInputParam(lCmd, "seqName", aSequenceName, NpgsqlDbType.Varchar);
                lObj = lCmd.ExecuteScalar();
                if (lObj != null)
                {
                    lRes = Convert.ToInt32(lObj);
                }
            }
            return lRes;
        }

        // Установка нового значения последовательности
        public static void SetNextvalSequenceNumber_Int64(IOiDbManager aMan, string aSequenceName, Int64 aValue)
        {
            // Two-argument setval marks the value as already used, so after setting 500 the next
            // nextval returns 501, unlike the false flag in UpdateSequenceNumber.
            string lSql = "SELECT setval(@SeqName, @Value);";

            using (var lCmd = ServerUtils.CreateTextSqlCommand(aMan, lSql))
            {
                ServerUtils.AddInputParam(lCmd, "SeqName", aSequenceName, NpgsqlDbType.Varchar);
                ServerUtils.AddInputParam(lCmd, "Value", aValue, NpgsqlDbType.Bigint);
                lCmd.ExecuteNonQuery();
            }
        }

        // Получение блока последовательностей с величиной блока aRangeSize
        public static Int64 ReserveSequenceNumbers_Int64(string aSequenceName, Int64 aRangeSize)
        {
            Int64 lRes = 0;

            using (var ctxm = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                // The procedure receives the block size and writes the block's starting value into
                // begRang, which is read back after the call.
                using (var cmd = new NpgsqlCommand("call getrangesequence(@seqName, @seqRange, @begRang);", (ctxm.DbContext.Database.Connection as NpgsqlConnection)))
                {
                    if (cmd.Connection.State != System.Data.ConnectionState.Open) cmd.Connection.Open();
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Необходимо установить теймаут в ноль, так как процесс установки значения последовательности
                    // может быть неоднократно отложен в связи с необходимостью ожидания освобождения параллельных сеансов перед применением блокировок.
                    cmd.CommandTimeout = 0;

                    cmd.Parameters.Add("seqName", NpgsqlDbType.Varchar).Value = aSequenceName;
                    cmd.Parameters.Add("seqRange", NpgsqlDbType.Bigint).Value = aRangeSize;
                    cmd.Parameters.Add("begRang", NpgsqlDbType.Bigint).Direction = ParameterDirection.InputOutput;
                    cmd.Parameters["begRang"].Value = DBNull.Value;

                    cmd.ExecuteNonQuery();
                    lRes = Convert.ToInt64(cmd.Parameters["begRang"].Value);
                }
            }
            return lRes;
        }

        public static Int32 ReserveSequenceNumbers_Int32(string aSequenceName, Int32 aRangeSize)
        {
            Int32 lRes = 0;

            using (var ctxm = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext"))
            {
                using (var cmd = new NpgsqlCommand("call getrangesequence(@seqName, @seqRange, @begRang);", (ctxm.DbContext.Database.Connection as NpgsqlConnection)))
                {
                    if (cmd.Connection.State != System.Data.ConnectionState.Open) cmd.Connection.Open();
                    cmd.CommandType = System.Data.CommandType.Text;
                    // Необходимо установить теймаут в ноль, так как процесс установки значения последовательности
                    // может быть неоднократно отложен в связи с необходимостью ожидания освобождения параллельных сеансов перед применением блокировок.
                    cmd.CommandTimeout = 0;
                    cmd.Parameters.Add("seqName", NpgsqlDbType.Varchar).Value = aSequenceName;
                    // The Int32 block size is sent as a bigint, and the starting value is narrowed
                    // back to int, throwing OverflowException if it does not fit.
                    cmd.Parameters.Add("seqRange", NpgsqlDbType.Bigint).Value = aRangeSize;
                    cmd.Parameters.Add("begRang", NpgsqlDbType.Bigint).Direction = ParameterDirection.InputOutput;
                    cmd.Parameters["begRang"].Value = DBNull.Value;

                    cmd.ExecuteNonQuery();
                    lRes = Convert.ToInt32(cmd.Parameters["begRang"].Value);
                }
            }
            return lRes;
        }

        // Получение сегодняшней даты
        public static DateTime UnifiedTodayDate()
        {
            // Returns local midnight of the server's current date, with no database round trip.
            return DateTime.Today;
        }
        // Получение текущей даты
        public static DateTime UnifiedNowDateTime()
        {
            // Server local time, not UTC and not the database clock.
            return DateTime.Now;
        }
    }
}
