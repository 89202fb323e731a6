/*
 * Extension helpers for the PostgreSQL data layer. They denull values, reach the shared CSLA
 * context, transaction and connection managers registered under one configuration name, build text
 * commands, and bind typed parameters where null, empty or zero inputs become DBNull depending on
 * flags. They also read typed columns from an NpgsqlDataReader with defaults for DBNull, and
 * execute single-row queries into up to six out values. A typical call runs manager, then
 * CreateTextSqlCommand, then AddParam or AddInputParam, then QueryFirstOrDefault or an X-wrapped
 * execute. The X-wrapped execute methods flatten any exception chain into one message.
 */
namespace DrasaVex.Server.Factory.Main.PgSql.Util
{
    using System;
    using System.Data.SqlClient;
    using System.Text;
    using Csla.Data;
    using Csla.Data.EF6;
    using Npgsql;
    using NpgsqlTypes;
    using DrasaVex.CoreLib;
    using DrasaVex.CoreLib.Meta;
    using DrasaVex.Server.Factory.Main.PgSql.WcfQueries;
    using DrasaVex.Server.Factory.Main.PgSqlServer;

    /// <summary>
    /// Stateless static class. Every member is a pure helper or a lookup of a CSLA manager by the
    /// shared name, so it holds no data of its own between calls.
    /// </summary>
    public static class ServerUtils
    {
        /// <summary>
        /// One name is used both as the CSLA manager key and as the configuration connection-string
        /// entry. Changing it affects the three Get*Manager methods and GetConnectionString
        /// together.
        /// </summary>
        public const string cB2PgDbContext = "B2PgDbContext";

        /// <summary>
        /// Serves as the default of AddInputParam's type argument. It must stay a compile-time
        /// constant to be valid as an optional parameter value.
        /// </summary>
        private const NpgsqlDbType cUnspecifiedDbType = default(NpgsqlDbType);

        /// <summary>
        /// Turns a null string into "" and returns any other string as is, including "".
        /// </summary>
        public static string SrvDenull(this string aValue)
        {
            return aValue ?? "";
        }

        /// <summary>
        /// A null Guid? becomes Guid.Empty, so callers cannot tell a missing value from an empty
        /// one afterwards.
        /// </summary>
        public static Guid SrvDenull(this Guid? aValue)
        {
            return aValue.HasValue ? aValue.Value : Guid.Empty;
        }

        /// <summary>
        /// Returns default(T) when null, for example 0 for int? or false for bool?.
        /// </summary>
        public static T SrvDenull<T>(this Nullable<T> aValue) where T : struct
        {
            if (aValue.HasValue)
                return aValue.Value;
            return default(T);
        }

        /// <summary>
        /// Same as the overload above, but the caller chooses the fallback. For example, a null
        /// int? with aDefault -1 returns -1.
        /// </summary>
        public static T SrvDenull<T>(this Nullable<T> aValue, T aDefault) where T : struct
        {
            if (aValue.HasValue)
                return aValue.Value;
            return aDefault;
        }


        /// <summary>
        /// CSLA's GetManager shares one manager per name within the current context and counts
        /// references. Nested callers in one operation therefore get the same context, and each
        /// obtained manager should be disposed.
        /// </summary>
        public static DbContextManager<B2PgDbContext> GetDbManager()
        {
            return DbContextManager<B2PgDbContext>.GetManager(cB2PgDbContext);
        }

        /// <summary>
        /// Keyed by the same name as the DbContext manager, so the connection and transaction come
        /// from the same configured connection string.
        /// </summary>
        public static TransactionManager<NpgsqlConnection, NpgsqlTransaction> GetTranManager()
        {
            return TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager(cB2PgDbContext);
        }

        /// <summary>
        /// Gives a connection without a transaction. Commands built from it through
        /// CreateTextSqlCommand are not enlisted in any transaction.
        /// </summary>
        public static ConnectionManager<NpgsqlConnection> GetConnManager()
        {
            return ConnectionManager<NpgsqlConnection>.GetManager(cB2PgDbContext);
        }

        /// <summary>
        /// Returns the configured connection string with only its Database replaced. Host,
        /// credentials and other settings come from the config entry.
        /// </summary>
        public static string GetConnectionString(string dbName)
        {
            // With no database name the method returns the entry name itself, not a connection
            // string.
            if (String.IsNullOrEmpty(dbName))
                return cB2PgDbContext;

            // Indexing a missing entry yields null, and reading ConnectionString from it throws.
            var sConnectionString =
                System.Configuration.ConfigurationManager.ConnectionStrings[cB2PgDbContext].ConnectionString;

            // The builder parses the string and re-serialises it, so the returned text may differ
            // in key order or case from the config value.
            var sbConnectionString = new NpgsqlConnectionStringBuilder(sConnectionString);
            sbConnectionString.Database = dbName;
            return sbConnectionString.ConnectionString;
        }



        /// <summary>
        /// Builds a text command on the manager's connection and enlists it in the manager's
        /// transaction. Without that, Npgsql rejects a command on a connection that has an open
        /// transaction.
        /// </summary>
        public static NpgsqlCommand CreateTextSqlCommand(this TransactionManager<NpgsqlConnection, NpgsqlTransaction> aTransactionManager, string dQueryText = null)
        {
            var cmd = aTransactionManager.Connection.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            // A CommandTimeout of 0 means the command waits without limit. Long queries are never
            // cancelled by the client.
            cmd.CommandTimeout = 0;
            cmd.Transaction = aTransactionManager.Transaction;
            // Null or empty text leaves CommandText unset, so the caller must assign it before
            // executing.
            if (dQueryText.NotNullOrEmpty())
                cmd.CommandText = dQueryText;
            return cmd;
        }

        /// <summary>
        /// Same as the manager overload, but takes the connection from the transaction itself. It
        /// is useful when only the NpgsqlTransaction is at hand.
        /// </summary>
        public static NpgsqlCommand CreateTextSqlCommand(this NpgsqlTransaction aTransaction, string dQueryText = null)
        {
            var cmd = aTransaction.Connection.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandTimeout = 0;
            cmd.Transaction = aTransaction;
            if (dQueryText.NotNullOrEmpty())
                cmd.CommandText = dQueryText;
            return cmd;
        }

        /// <summary>
        /// No Transaction is set here. Using this on a connection that a transaction manager has
        /// already opened a transaction on would run outside it.
        /// </summary>
        public static NpgsqlCommand CreateTextSqlCommand(this ConnectionManager<NpgsqlConnection> aMan, string dQueryText = null)
        {
            var cmd = aMan.Connection.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandTimeout = 0;

            if (dQueryText.NotNullOrEmpty())
                cmd.CommandText = dQueryText;
            return cmd;
        }

        /// <summary>
        /// Reaches the connection through the manager's ConnManager and likewise sets no
        /// transaction.
        /// </summary>
        public static NpgsqlCommand CreateTextSqlCommand(this OiDbManager aMan, string dQueryText = null)
        {
            var cmd = aMan.ConnManager.Connection.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandTimeout = 0;

            if (dQueryText.NotNullOrEmpty())
                cmd.CommandText = dQueryText;
            return cmd;
        }

        /// <summary>
        /// Interface twin of the OiDbManager overload with identical behaviour.
        /// </summary>
        public static NpgsqlCommand CreateTextSqlCommand(this IOiDbManager aMan, string dQueryText = null)
        {
            var cmd = aMan.ConnManager.Connection.CreateCommand();
            cmd.CommandType = System.Data.CommandType.Text;
            cmd.CommandTimeout = 0;

            if (dQueryText.NotNullOrEmpty())
                cmd.CommandText = dQueryText;
            return cmd;
        }


        /// <summary>
        /// The Npgsql type is inferred from the CLR type of the value, and no null handling is
        /// needed since T is a non-nullable struct.
        /// </summary>
        public static NpgsqlParameter AddParam<T>(this NpgsqlCommand aCmd, string aName, T aValue) where T : struct
        {
            return aCmd.Parameters.AddWithValue(aName, aValue);
        }


        /// <summary>
        /// A null value is bound as DBNull, and a present value is bound unwrapped so its type can
        /// be inferred.
        /// </summary>
        public static NpgsqlParameter AddParam<T>(this NpgsqlCommand aCmd, string aName, Nullable<T> aValue)
            where T : struct
        {
            if (aValue.HasValue)
                return aCmd.Parameters.AddWithValue(aName, aValue.Value);

            return aCmd.Parameters.AddWithValue(aName, DBNull.Value);
        }

        public static NpgsqlParameter AddParam<T>(this NpgsqlCommand aCmd, string aName, T aValue, bool aReplaceToNullCondition) where T : struct
        {
            if (aReplaceToNullCondition)
            {
                return aCmd.Parameters.AddWithValue(aName, DBNull.Value);
            }

            return aCmd.Parameters.AddWithValue(aName, aValue);
        }

        /// <summary>
        /// Sends DBNull when either the flag is set or the value is null. Boxing a present
        /// Nullable&lt;T&gt; yields the underlying T, so inference sees T.
        /// </summary>
        public static NpgsqlParameter AddParam<T>(this NpgsqlCommand aCmd, string aName, Nullable<T> aValue, bool aReplaceToNullCondition) 
            where T : struct
        {
            if (aReplaceToNullCondition || !aValue.HasValue)
            {
                return aCmd.Parameters.AddWithValue(aName, DBNull.Value);
            }
                

            return aCmd.Parameters.AddWithValue(aName, aValue);
        }


        /// <summary>
        /// A null or empty string is always sent as "", never as NULL, so a NOT NULL text column
        /// accepts it.
        /// </summary>
        public static NpgsqlParameter AddParam(this NpgsqlCommand aCmd, string aName, string aValue)
        {
            if (aValue.NotNullOrEmpty())
                return aCmd.Parameters.AddWithValue(aName, aValue);
            else
                return aCmd.Parameters.AddWithValue(aName, "");
        }

        /// <summary>
        /// Lets the caller choose for null or empty input. With aReplaceEmptyToNull true, ""
        /// becomes NULL; with false, "" is sent as before.
        /// </summary>
        public static NpgsqlParameter AddParam(this NpgsqlCommand aCmd, string aName, string aValue, bool aReplaceEmptyToNull)
        {
            if (aValue.NotNullOrEmpty())
                return aCmd.Parameters.AddWithValue(aName, aValue);
            else
            {
                if (aReplaceEmptyToNull)
                    return aCmd.Parameters.AddWithValue(aName, DBNull.Value);
                else
                    return aCmd.Parameters.AddWithValue(aName, "");
            }
        }

        /// <summary>
        /// Binds an explicit DBNull; the parameter type is left to the server.
        /// </summary>
        public static NpgsqlParameter AddParam(this NpgsqlCommand aCmd, string aName, DBNull aValue)
        {
            return aCmd.Parameters.AddWithValue(aName, aValue);
        }

        /// <summary>
        /// Guid binding whose zero handling depends on the options flags.
        /// </summary>
        public static NpgsqlParameter AddParam(this NpgsqlCommand aCmd, string aName, Guid aValue, SqlCmdParamOptions aOptions = SqlCmdParamOptions.None)
        {
            object _value = aValue;

            // Empty values become DBNull unless the options contain DontConvertZeroToNull and lack
            // ConvertZeroToNull. With both flags set, ConvertZeroToNull wins.
            if ((aOptions & SqlCmdParamOptions.DontConvertZeroToNull) != SqlCmdParamOptions.DontConvertZeroToNull ||
                (aOptions & SqlCmdParamOptions.ConvertZeroToNull) == SqlCmdParamOptions.ConvertZeroToNull)
            {
                // Only values that Stuff.IsEmpty accepts are replaced; every other Guid is bound
                // unchanged.
                if (Stuff.IsEmpty(aValue))
                    _value = DBNull.Value;
            }

            return aCmd.Parameters.AddWithValue(aName, _value);
        }

        /// <summary>
        /// A null Guid? is always DBNull. A present value goes through the Guid overload, so the
        /// same zero rules apply.
        /// </summary>
        public static NpgsqlParameter AddParam(this NpgsqlCommand aCmd, string aName, Nullable<Guid> aValue, SqlCmdParamOptions aOptions = SqlCmdParamOptions.None)
        {
            if (aValue.HasValue)
                return AddParam(aCmd, aName, aValue.Value, aOptions);

            return aCmd.Parameters.AddWithValue(aName, DBNull.Value);
        }

        /// <summary>
        /// Unlike the Guid overload, zero is kept by default and becomes DBNull only when
        /// ConvertZeroToNull is set. For example, 0 gives DBNull with that flag, and 0 without it.
        /// </summary>
        public static NpgsqlParameter AddParam(this NpgsqlCommand aCmd, string aName, int aValue, SqlCmdParamOptions aOptions = SqlCmdParamOptions.None)
        {
            object _value = aValue;

            if ((aOptions & SqlCmdParamOptions.ConvertZeroToNull) == SqlCmdParamOptions.ConvertZeroToNull)
            {
                if (aValue == 0)
                    _value = DBNull.Value;
            }

            return aCmd.Parameters.AddWithValue(aName, _value);
        }

        /// <summary>
        /// A null int? is always DBNull. A present value follows the int overload's
        /// ConvertZeroToNull rule.
        /// </summary>
        public static NpgsqlParameter AddParam(this NpgsqlCommand aCmd, string aName, Nullable<int> aValue, SqlCmdParamOptions aOptions = SqlCmdParamOptions.None)
        {
            if (aValue.HasValue)
                return AddParam(aCmd, aName, aValue.Value, aOptions);

            return aCmd.Parameters.AddWithValue(aName, DBNull.Value);
        }

        /// <summary>
        /// Default date binding: time is stripped and the value is sent as an SQL date, with no
        /// forced null.
        /// </summary>
        public static NpgsqlParameter AddParam(this NpgsqlCommand aCmd, 
            string aName, Nullable<DateTime> aValue)
        {
            return aCmd.AddParam(aName, aValue, SqlCmdDateOptions.AsSqlDate, false);
        }

        /// <summary>
        /// Uses the caller's date options without forcing null.
        /// </summary>
        public static NpgsqlParameter AddParam(this NpgsqlCommand aCmd,
            string aName, Nullable<DateTime> aValue, SqlCmdDateOptions aOptions)
        {
            return aCmd.AddParam(aName, aValue, aOptions, false);
        }

        /// <summary>
        /// Forces null on the flag, otherwise behaves like the default AsSqlDate binding.
        /// </summary>
        public static NpgsqlParameter AddParam(this NpgsqlCommand aCmd,
            string aName, Nullable<DateTime> aValue, bool aReplaceToNullCondition)
        {
            return aCmd.AddParam(aName, aValue, SqlCmdDateOptions.AsSqlDate, aReplaceToNullCondition);
        }

        /// <summary>
        /// Central date binder that all other DateTime? overloads delegate to.
        /// </summary>
        public static NpgsqlParameter AddParam(this NpgsqlCommand aCmd,
            string aName, Nullable<DateTime> aValue, SqlCmdDateOptions aOptions, bool aReplaceToNullCondition)
        {
            // A missing value or a set flag sends an untyped DBNull via AddWithValue, skipping the
            // typed branches below.
            if (aValue.HasValue && !aReplaceToNullCondition)
            {
                DateTime val = (DateTime)aValue.Value;

                // The time part is kept only when KeepTime is set and AsSqlDate is not. For
                // example, a value at 14:30 with AsSqlDateTime alone is sent at midnight;
                // AsSqlDateTime with KeepTime keeps 14:30.
                if ((aOptions & SqlCmdDateOptions.KeepTime) != SqlCmdDateOptions.KeepTime ||
                    (aOptions & SqlCmdDateOptions.AsSqlDate) == SqlCmdDateOptions.AsSqlDate)
                {
                    val = val.Date;
                }

                NpgsqlParameter param = null;

                // The mask isolates the SQL type choice from other flags such as KeepTime. This
                // lets combinations like AsSqlDateTime with KeepTime still match a case.
                switch (aOptions & SqlCmdDateOptions.__zAsSqlTypeMask)
                {
                    case SqlCmdDateOptions.AsSqlDate:
                        // Typed as Date explicitly, so the server receives a date, not a
                        // timestamp.
                        param = aCmd.Parameters.Add(aName, NpgsqlDbType.Date);
                        param.Value = val;
                        return param;
                    
                    // Both DateTime variants map to Timestamp without time zone, since PostgreSQL
                    // has no separate datetime2.
                    case SqlCmdDateOptions.AsSqlDateTime:
                    case SqlCmdDateOptions.AsSqlDateTime2:
                        param = aCmd.Parameters.Add(aName, NpgsqlDbType.Timestamp);
                        param.Value = val;
                        return param;

                    // Any other or absent type selection falls back to Date.
                    default:
                        param = aCmd.Parameters.Add(aName, NpgsqlDbType.Date);
                        param.Value = val;
                        return param;
                }

            }
            else
                return aCmd.Parameters.AddWithValue(aName, DBNull.Value);
        }

        /// <summary>
        /// Output parameter with no input value. The size is passed only when positive, so 0 or a
        /// negative size leaves Npgsql's default.
        /// </summary>
        public static NpgsqlParameter AddOutputParam(this NpgsqlCommand aCmd, string aName, NpgsqlDbType aType, int aSize = 0)
        {
            NpgsqlParameter param;

            // A positive size goes to the size-aware constructor; for example, 50 for a
            // varchar(50) output.
            if (aSize > 0)
                param = new NpgsqlParameter(aName, aType, aSize);
            else
                param = new NpgsqlParameter(aName, aType);

            param.Direction = System.Data.ParameterDirection.Output;
            aCmd.Parameters.Add(param);

            return param;
        }

        /// <summary>
        /// InputOutput parameter that always starts as DBNull. Any input value must be assigned to
        /// the returned parameter before execution.
        /// </summary>
        public static NpgsqlParameter AddOutputInputParam(this NpgsqlCommand aCmd, string aName, NpgsqlDbType aType, int aSize = 0)
        {
            NpgsqlParameter param;

            if (aSize > 0)
                param = new NpgsqlParameter(aName, aType, aSize);
            else
                param = new NpgsqlParameter(aName, aType);

            param.Direction = System.Data.ParameterDirection.InputOutput;
            // Sends NULL in, so the server-side argument starts empty rather than unset.
            param.Value = DBNull.Value;
            aCmd.Parameters.Add(param);

            return param;
        }


        /// <summary>
        /// General input parameter taking an object value. With no type given, Npgsql infers it
        /// from the value.
        /// </summary>
        public static NpgsqlParameter AddInputParam(this NpgsqlCommand aCmd, string aName, object aValue, NpgsqlDbType aType = cUnspecifiedDbType)
        {
            // Picks the typed constructor only for an explicit type, so an untyped parameter has
            // no NpgsqlDbType preset.
            var param = aType != cUnspecifiedDbType ? new NpgsqlParameter(aName, aType) : new NpgsqlParameter { ParameterName = aName };
            param.Direction = System.Data.ParameterDirection.Input;
            // cUnspecifiedDbType is the enum default. Leaving aType at it skips the explicit type
            // assignment, so the type comes from the value.
            if (aType != cUnspecifiedDbType)
                param.NpgsqlDbType = aType;
            
            // A null object is sent as DBNull, since a plain null Value is not treated as SQL NULL
            // by ADO.NET providers.
            if (aValue != null)
                param.Value = aValue;
            else
                param.Value = DBNull.Value;

            aCmd.Parameters.Add(param);

            return param;
        }

        /// <summary>
        /// Sized variant that always uses the typed constructor, including with the enum default
        /// type. A null value likewise becomes DBNull.
        /// </summary>
        public static NpgsqlParameter AddInputParam(this NpgsqlCommand aCmd, string aName, object aValue, NpgsqlDbType aType, int aSize)
        {
            var param = new NpgsqlParameter(aName, aType, aSize);
            param.Direction = System.Data.ParameterDirection.Input;
            if (aType != cUnspecifiedDbType)
                param.NpgsqlDbType = aType;

            if (aValue != null)
                param.Value = aValue;
            else
                param.Value = DBNull.Value;

            aCmd.Parameters.Add(param);

            return param;
        }

        /// <summary>
        /// Converts a nullable int column value to a nullable enum. Enum.ToObject does not check
        /// that the number is a defined member, and it throws if T is not an enum.
        /// </summary>
        public static Nullable<T> ToEnum<T>(this Nullable<int> aSrc) where T : struct
        {
            if (aSrc.HasValue)
                return (T)Enum.ToObject(typeof(T), aSrc.Value);
            return default(Nullable<T>);
        }

        /// <summary>
        /// Byte-backed twin of the int overload, with the same null and range behaviour.
        /// </summary>
        public static Nullable<T> ToEnum<T>(this Nullable<byte> aSrc) where T : struct
        {
            if (aSrc.HasValue)
                return (T)Enum.ToObject(typeof(T), aSrc.Value);
            return default(Nullable<T>);
        }

        /// <summary>
        /// Reads an output parameter. A null parameter, null value or DBNull yields aDefault.
        /// Otherwise the unboxing cast throws InvalidCastException unless the value's type is
        /// exactly T.
        /// </summary>
        public static void ConvertTo<T>(this NpgsqlParameter aParam, out T rResult, T aDefault = default(T))
            where T : struct
        {
            if (aParam != null && aParam.Value != null && !(aParam.Value is DBNull))
                rResult = (T)aParam.Value;
            else
                rResult = aDefault;
        }
        /// <summary>
        /// Same checks, but an absent value yields null instead of a default. The unboxing cast
        /// needs the value's exact type T.
        /// </summary>
        public static void ConvertTo<T>(this NpgsqlParameter aParam, out Nullable<T> rResult)
            where T : struct
        {
            if (aParam != null && aParam.Value != null && !(aParam.Value is DBNull))
                rResult = (T)aParam.Value;
            else
                rResult = default(Nullable<T>);
        }

        /// <summary>
        /// String output reader. A non-string value throws on the cast rather than being converted.
        /// </summary>
        public static void ConvertTo(this NpgsqlParameter aParam, out string rResult, string aDefault = default(string))
        {
            if (aParam != null && aParam.Value != null && !(aParam.Value is DBNull))
                rResult = (string)aParam.Value;
            else
                rResult = aDefault;
        }




        /// <summary>
        /// Every XGet reader checks IsDBNull first, because the typed Get methods throw on a NULL
        /// column. Here a NULL yields aDefault, 0 unless given.
        /// </summary>
        public static Int64 XGetInt64(this NpgsqlDataReader aReader, int i, Int64 aDefault = 0)
        {
            if (aReader.IsDBNull(i))
                return aDefault;

            return aReader.GetInt64(i);
        }

        /// <summary>
        /// A NULL column becomes null, so a stored 0 stays distinguishable from a missing value.
        /// </summary>
        public static Nullable<Int64> XGetInt64OrNull(this NpgsqlDataReader aReader, int i)
        {
            if (aReader.IsDBNull(i))
                return null;

            return aReader.GetInt64(i);
        }

        /// <summary>
        /// A NULL becomes aDefault. The typed getter expects an int4 column, and other column types
        /// can throw rather than convert.
        /// </summary>
        public static Int32 XGetInt32(this NpgsqlDataReader aReader, int i, Int32 aDefault = 0)
        {
            if (aReader.IsDBNull(i))
                return aDefault;

            return aReader.GetInt32(i);
        }

        public static Nullable<Int32> XGetInt32OrNull(this NpgsqlDataReader aReader, int i)
        {
            if (aReader.IsDBNull(i))
                return null;

            return aReader.GetInt32(i);
        }

        /// <summary>
        /// A NULL becomes aDefault, the smallint counterpart of XGetInt32.
        /// </summary>
        public static Int16 XGetInt16(this NpgsqlDataReader aReader, int i, Int16 aDefault = 0)
        {
            if (aReader.IsDBNull(i))
                return aDefault;

            return aReader.GetInt16(i);
        }

        public static Nullable<Int16> XGetInt16OrNull(this NpgsqlDataReader aReader, int i)
        {
            if (aReader.IsDBNull(i))
                return null;

            return aReader.GetInt16(i);
        }


        /// <summary>
        /// A NULL becomes aDefault. GetByte reads the column as a single byte value.
        /// </summary>
        public static Byte XGetByte(this NpgsqlDataReader aReader, int i, Byte aDefault = 0)
        {
            if (aReader.IsDBNull(i))
                return aDefault;

            return aReader.GetByte(i);
        }

        public static Nullable<Byte> XGetByteOrNull(this NpgsqlDataReader aReader, int i)
        {
            if (aReader.IsDBNull(i))
                return null;

            return aReader.GetByte(i);
        }

        /// <summary>
        /// A NULL becomes Guid.Empty, the same as SrvDenull does for Guid?.
        /// </summary>
        public static Guid XGetGuid(this NpgsqlDataReader aReader, int i)
        {
            if (aReader.IsDBNull(i))
                return default(Guid);

            return aReader.GetGuid(i);
        }

        public static Nullable<Guid> XGetGuidOrNull(this NpgsqlDataReader aReader, int i)
        {
            if (aReader.IsDBNull(i))
                return default(Nullable<Guid>);

            return aReader.GetGuid(i);
        }

        /// <summary>
        /// A NULL becomes null, not "". Wrap the result in SrvDenull when an empty string is
        /// needed.
        /// </summary>
        public static string XGetString(this NpgsqlDataReader aReader, int i)
        {
            if (aReader.IsDBNull(i))
                return null;

            return aReader.GetString(i);
        }
        /// <summary>
        /// Drops the time of day: a stored 14:30 comes back as midnight of the same day. A NULL
        /// becomes DateTime.MinValue.
        /// </summary>
        public static DateTime XGetDate(this NpgsqlDataReader aReader, int i)
        {
            if (aReader.IsDBNull(i))
                return default(DateTime);

            return aReader.GetDateTime(i).Date;
        }
        /// <summary>
        /// Like XGetDate but maps NULL to null; the time part is still truncated.
        /// </summary>
        public static Nullable<DateTime> XGetDateOrNull(this NpgsqlDataReader aReader, int i)
        {
            if (aReader.IsDBNull(i))
                return default(Nullable<DateTime>);

            return aReader.GetDateTime(i).Date;
        }

        /// <summary>
        /// Keeps the full timestamp. ReadReaderColumn does not use this method, so
        /// QueryFirstOrDefault always truncates DateTime columns.
        /// </summary>
        public static DateTime XGetDateTime(this NpgsqlDataReader aReader, int i)
        {
            if (aReader.IsDBNull(i))
                return default(DateTime);

            return aReader.GetDateTime(i);
        }
        public static Nullable<DateTime> XGetDateTimeOrNull(this NpgsqlDataReader aReader, int i)
        {
            if (aReader.IsDBNull(i))
                return default(Nullable<DateTime>);

            return aReader.GetDateTime(i);
        }

        /// <summary>
        /// A NULL becomes aDefault, false unless given.
        /// </summary>
        public static bool XGetBoolean(this NpgsqlDataReader aReader, int i, bool aDefault = false)
        {
            if (aReader.IsDBNull(i))
                return aDefault;

            return aReader.GetBoolean(i);
        }
        public static Nullable<bool> XGetBooleanOrNull(this NpgsqlDataReader aReader, int i)
        {
            if (aReader.IsDBNull(i))
                return default(Nullable<bool>);

            return aReader.GetBoolean(i);
        }



        /// <summary>
        /// Reads column 0 of the first row into T through ReadReaderColumn, or returns aDefault1
        /// when no row comes back. The supported T are those ReadReaderColumn handles.
        /// </summary>
        public static T1 QueryFirstOrDefault<T1>(this NpgsqlCommand aCmd, T1 aDefault1 = default(T1))
        {
            T1 v1;

            // SingleResult and SingleRow tell the provider only the first row of the first result
            // set is needed. Any further rows or statements' results are not read.
            using (var reader = aCmd.ExecuteReader(System.Data.CommandBehavior.SingleResult | System.Data.CommandBehavior.SingleRow))
            {
                // Exactly one Read. An empty result set is not an error and yields the default.
                if (reader.Read())
                {
                    ReadReaderColumn<T1>(reader, 0, out v1);
                }
                else
                {
                    // The default is used only for "no row". A row whose column is NULL yields
                    // ReadReaderColumn's null mapping, not aDefault1.
                    v1 = aDefault1;
                }
            }

            return v1;
        }


        /// <summary>
        /// Out-parameter form of the single-column query. It calls ExecuteReader directly, so
        /// exceptions propagate unwrapped rather than passing through ShieldNpgException.
        /// </summary>
        public static void QueryFirstOrDefault<T1>(this NpgsqlCommand aCmd, out T1 rValue1, T1 aDefault1 = default(T1))
        {
            using (var reader = aCmd.ExecuteReader(System.Data.CommandBehavior.SingleResult | System.Data.CommandBehavior.SingleRow))
            {
                if (reader.Read())
                {
                    ReadReaderColumn<T1>(reader, 0, out rValue1);
                }
                else
                {
                    rValue1 = aDefault1;
                }
            }
        }




        /// <summary>
        /// Values map by position: rValue1 takes column 0, rValue2 takes column 1. The SELECT list
        /// order must match the type arguments.
        /// </summary>
        public static void QueryFirstOrDefault<T1, T2>(this NpgsqlCommand aCmd, out T1 rValue1, out T2 rValue2,
            T1 aDefault1 = default(T1), T2 aDefault2 = default(T2))
        {
            using (var reader = aCmd.ExecuteReader(System.Data.CommandBehavior.SingleResult | System.Data.CommandBehavior.SingleRow))
            {
                if (reader.Read())
                {
                    ReadReaderColumn<T1>(reader, 0, out rValue1);
                    ReadReaderColumn<T2>(reader, 1, out rValue2);
                }
                else
                {
                    rValue1 = aDefault1;
                    rValue2 = aDefault2;
                }
            }
        }

        /// <summary>
        /// Three-column variant: columns 0 to 2 map to rValue1 to rValue3.
        /// </summary>
        public static void QueryFirstOrDefault<T1, T2, T3>(this NpgsqlCommand aCmd, out T1 rValue1, out T2 rValue2, out T3 rValue3,
            T1 aDefault1 = default(T1), T2 aDefault2 = default(T2), T3 aDefault3 = default(T3))
        {
            using (var reader = aCmd.ExecuteReader(System.Data.CommandBehavior.SingleResult | System.Data.CommandBehavior.SingleRow))
            {
                if (reader.Read())
                {
                    ReadReaderColumn<T1>(reader, 0, out rValue1);
                    ReadReaderColumn<T2>(reader, 1, out rValue2);
                    ReadReaderColumn<T3>(reader, 2, out rValue3);
                }
                else
                {
                    rValue1 = aDefault1;
                    rValue2 = aDefault2;
                    rValue3 = aDefault3;
                }
            }
        }

        /// <summary>
        /// Four-column variant. If any column type is unsupported, the InvalidCastException is
        /// thrown mid-row and later outs are not assigned.
        /// </summary>
        public static void QueryFirstOrDefault<T1, T2, T3, T4>(this NpgsqlCommand aCmd, out T1 rValue1, out T2 rValue2, out T3 rValue3, out T4 rValue4,
            T1 aDefault1 = default(T1), T2 aDefault2 = default(T2), T3 aDefault3 = default(T3), T4 aDefault4 = default(T4))
        {
            using (var reader = aCmd.ExecuteReader(System.Data.CommandBehavior.SingleResult | System.Data.CommandBehavior.SingleRow))
            {
                if (reader.Read())
                {
                    ReadReaderColumn<T1>(reader, 0, out rValue1);
                    ReadReaderColumn<T2>(reader, 1, out rValue2);
                    ReadReaderColumn<T3>(reader, 2, out rValue3);
                    ReadReaderColumn<T4>(reader, 3, out rValue4);
                }
                else
                {
                    rValue1 = aDefault1;
                    rValue2 = aDefault2;
                    rValue3 = aDefault3;
                    rValue4 = aDefault4;
                }
            }
        }

        /// <summary>
        /// Five-column variant with the same positional mapping and per-value defaults when no row
        /// exists.
        /// </summary>
        public static void QueryFirstOrDefault<T1, T2, T3, T4, T5>(this NpgsqlCommand aCmd, out T1 rValue1, out T2 rValue2, out T3 rValue3, out T4 rValue4, out T5 rValue5,
            T1 aDefault1 = default(T1), T2 aDefault2 = default(T2), T3 aDefault3 = default(T3), T4 aDefault4 = default(T4), T5 aDefault5 = default(T5))
        {
            using (var reader = aCmd.ExecuteReader(System.Data.CommandBehavior.SingleResult | System.Data.CommandBehavior.SingleRow))
            {
                if (reader.Read())
                {
                    ReadReaderColumn<T1>(reader, 0, out rValue1);
                    ReadReaderColumn<T2>(reader, 1, out rValue2);
                    ReadReaderColumn<T3>(reader, 2, out rValue3);
                    ReadReaderColumn<T4>(reader, 3, out rValue4);
                    ReadReaderColumn<T5>(reader, 4, out rValue5);
                }
                else
                {
                    rValue1 = aDefault1;
                    rValue2 = aDefault2;
                    rValue3 = aDefault3;
                    rValue4 = aDefault4;
                    rValue5 = aDefault5;
                }
            }
        }

        /// <summary>
        /// Six-column variant, the widest arity provided. A query with more columns needs its own
        /// reader loop.
        /// </summary>
        public static void QueryFirstOrDefault<T1, T2, T3, T4, T5, T6>(this NpgsqlCommand aCmd, out T1 rValue1, out T2 rValue2, out T3 rValue3, out T4 rValue4, out T5 rValue5, out T6 rValue6,
            T1 aDefault1 = default(T1), T2 aDefault2 = default(T2), T3 aDefault3 = default(T3), T4 aDefault4 = default(T4), T5 aDefault5 = default(T5), T6 aDefault6 = default(T6))
        {
            using (var reader = aCmd.ExecuteReader(System.Data.CommandBehavior.SingleResult | System.Data.CommandBehavior.SingleRow))
            {
                if (reader.Read())
                {
                    ReadReaderColumn<T1>(reader, 0, out rValue1);
                    ReadReaderColumn<T2>(reader, 1, out rValue2);
                    ReadReaderColumn<T3>(reader, 2, out rValue3);
                    ReadReaderColumn<T4>(reader, 3, out rValue4);
                    ReadReaderColumn<T5>(reader, 4, out rValue5);
                    ReadReaderColumn<T6>(reader, 5, out rValue6);
                }
                else
                {
                    rValue1 = aDefault1;
                    rValue2 = aDefault2;
                    rValue3 = aDefault3;
                    rValue4 = aDefault4;
                    rValue5 = aDefault5;
                    rValue6 = aDefault6;
                }
            }
        }

    

        /// <summary>
        /// метод нужно наращивать в случае использвания для чтения новых типов
        /// </summary>
        private static void ReadReaderColumn<T>(NpgsqlDataReader aReader, int aColumnIndex, out T rValue)
        {
            // Dispatches on the exact type T. Nullable and non-nullable forms are separate
            // branches, so int and int? choose different NULL handling: 0 versus null.
            var t = typeof (T);
            // Non-nullable numeric and Guid branches turn NULL into a zero value. Nullable
            // branches keep NULL as null.
            if (t == typeof(Int32))
                rValue = CastTo<T>.From(XGetInt32(aReader, aColumnIndex, (Int32)0));
            else if (t == typeof(string))
                rValue = CastTo<T>.From(XGetString(aReader, aColumnIndex));
            else if (t == typeof(Int32?))
                rValue = CastTo<T>.From(XGetInt32OrNull(aReader, aColumnIndex));
            else if (t == typeof(Guid))
                rValue = CastTo<T>.From(XGetGuid(aReader, aColumnIndex));
            else if (t == typeof(Guid?))
                rValue = CastTo<T>.From(XGetGuidOrNull(aReader, aColumnIndex));
            else if (t == typeof(Int64))
                rValue = CastTo<T>.From(XGetInt64(aReader, aColumnIndex, (Int64)0));
            else if (t == typeof(Int64?))
                rValue = CastTo<T>.From(XGetInt64OrNull(aReader, aColumnIndex));
            else if (t == typeof(Int16))
                rValue = CastTo<T>.From(XGetInt16(aReader, aColumnIndex, (Int16)0));
            else if (t == typeof(Int16?))
                rValue = CastTo<T>.From(XGetInt16OrNull(aReader, aColumnIndex));
            else if (t == typeof(Byte))
                rValue = CastTo<T>.From(XGetByte(aReader, aColumnIndex, (Byte)0));
            else if (t == typeof(Byte?))
                rValue = CastTo<T>.From(XGetByteOrNull(aReader, aColumnIndex));
            else if (t == typeof(DateTime))
                rValue = CastTo<T>.From(XGetDate(aReader, aColumnIndex)); // по-умолчанию - усекаем
            else if (t == typeof(DateTime?))
                rValue = CastTo<T>.From(XGetDateOrNull(aReader, aColumnIndex)); 
            else
                throw new InvalidCastException("ReadReaderColumn: тип " + t.ToString() + " не поддерживается.");

        }




        /// <summary>
        /// Flattens an exception and its inner exceptions into one new Exception whose message
        /// holds each message on its own line. It returns null only when e is null.
        /// </summary>
        public static Exception ShieldNpgException(Exception e)
        {
            if (e == null)
                return null;

            var onlyMsg = true;

            // The stack trace is inspected for provider frames before the message list is built.
            var st = e.StackTrace;

            if (st.NotNullOrEmpty())
            {
                if (st.IndexOf("Npgsql", StringComparison.InvariantCultureIgnoreCase) >= 0)
                    onlyMsg = false;
            }


            // Если нужно показать внутренние исключения
            onlyMsg = false;


            // A null return tells callers to rethrow the original exception.
            if (onlyMsg)
                return null;

            string msg = null;

            Exception eI = e;

            // Counter limiting how far down the InnerException chain the walk goes.
            int i = 0;
            // The i <= 10 bound lets at most 11 messages in: the outer one plus ten inner ones,
            // even on a longer chain.
            while (eI != null && i <= 10)
            {
                i++;

                // A CRLF is added only once msg already has text, so the first message has no
                // leading line break.
                msg = msg + (msg.NotNullOrEmpty() ? "\r\n" : null) + eI.Message;

                if (eI.InnerException != null)
                    eI = eI.InnerException;
                else
                    break;
            }

            // The new exception carries only the combined text. The original type, stack trace and
            // provider fields such as the SQL state are not kept, so callers cannot catch by the
            // Npgsql exception type.
            Exception eNew = new Exception(msg);

            return eNew;
        }


        /// <summary>
        /// SaveChanges with the flattened-message error path. The returned count is passed through
        /// unchanged.
        /// </summary>
        public static int XSaveChanges(this B2PgDbContext aDbContext)
        {
            try
            { return aDbContext.SaveChanges(); }
            catch (Exception e)
            {
                var ee = DrasaVex.Server.Factory.Main.PgSql.Util.ServerUtils.ShieldNpgException(e);
                // A bare throw rethrows the original with its stack intact; otherwise the
                // flattened exception replaces it.
                if (ee == null) throw;
                throw ee;
            }
        }
        /// <summary>
        /// ExecuteNonQuery with the same error flattening. The result is the provider's
        /// affected-row count.
        /// </summary>
        public static int XExecuteNonQuery(this NpgsqlCommand aCommand)
        {
            try
            { return aCommand.ExecuteNonQuery(); }
            catch (Exception e)
            {
                var ee = DrasaVex.Server.Factory.Main.PgSql.Util.ServerUtils.ShieldNpgException(e);
                if (ee == null) throw;
                throw ee;
            }
        }
        /// <summary>
        /// Flattens only errors raised while starting the reader. Exceptions during later Read
        /// calls on the returned reader are not wrapped.
        /// </summary>
        public static NpgsqlDataReader XExecuteReader(this NpgsqlCommand aCommand)
        {
            try
            { return aCommand.ExecuteReader(); }
            catch (Exception e)
            {
                var ee = DrasaVex.Server.Factory.Main.PgSql.Util.ServerUtils.ShieldNpgException(e);
                if (ee == null) throw;
                throw ee;
            }
        }
        /// <summary>
        /// Same as above but passes the caller's CommandBehavior, for example SingleRow, through to
        /// the provider.
        /// </summary>
        public static NpgsqlDataReader XExecuteReader(this NpgsqlCommand aCommand, System.Data.CommandBehavior behavior)
        {
            try
            { return aCommand.ExecuteReader(behavior); }
            catch (Exception e)
            {
                var ee = DrasaVex.Server.Factory.Main.PgSql.Util.ServerUtils.ShieldNpgException(e);
                if (ee == null) throw;
                throw ee;
            }
        }

    }

}
