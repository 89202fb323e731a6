using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;
using DrasaVex.CoreLib.Meta;
using DrasaVex.Server.Factory.Main.SqlServer.WcfQueries;

#pragma warning disable CA1305 // using IFormatProvider

namespace DrasaVex.Server.Factory.Main.SqlServer.Util;

public static class ServerUtils
{
    public const string cB2SqlDbContext = "B2SqlDbContext";

    /// <summary>
    /// [DenullExtensions] Конвертировать свойство NULL:string в не-NULL-ное
    /// </summary>
    /// <param name="aValue">Проверяемое свойство</param>
    /// <returns>Не-NULL-ное свойство, в крайнем случае - пустая строка</returns>
    public static string SrvDenull(this string aValue)
    {
        // Only null is replaced. An empty string passes through unchanged.
        return aValue ?? "";
    }

    /// <summary>
    /// [DenullExtensions] Конвертировать свойство NULL:Guid? в не-NULL-ное
    /// </summary>
    /// <param name="aValue">Проверяемое свойство</param>
    /// <returns>Не-NULL-ное свойство, в крайнем случае - Guid.Empty</returns>
    public static Guid SrvDenull(this Guid? aValue)
    {
        // A missing value gives Guid.Empty, so a caller cannot tell null apart from an empty Guid
        // afterwards.
        if(!aValue.HasValue)
            return Guid.Empty;
        return aValue.Value;
    }

    /// <summary>
    /// [DenullExtensions] Конвертировать свойство NULL:? в не-NULL-ное
    /// </summary>
    /// <param name="aValue">Проверяемое свойство</param>
    /// <returns>Не-NULL-ное свойство, в крайнем случае - default(T)</returns>
    public static T SrvDenull<T>(this T? aValue)
        where T: struct
    {
        return aValue.GetValueOrDefault();
    }

    /// <summary>
    /// [DenullExtensions] Конвертировать свойство NULL:? в не-NULL-ное
    /// </summary>
    /// <param name="aValue">Проверяемое свойство</param>
    /// <param name="aDefault">значение по-умолчанию</param>
    /// <returns>Не-NULL-ное свойство, в крайнем случае - aDefault</returns>
    public static T SrvDenull<T>(this T? aValue, T aDefault)
        where T: struct
    {
        // aDefault is used only when aValue is null. A present value equal to default(T), such as
        // 0, is returned as is.
        return aValue.GetValueOrDefault(aDefault);
    }


    /// <summary>
    /// Создает DbContext manager. 
    /// </summary>
    public static DbContextManager<B2SqlDbContext> GetDbManager()
    {
        // The manager is looked up by the shared name cB2SqlDbContext. Callers that use the same
        // name inside one scope share one context.
        return DbContextManager<B2SqlDbContext>.GetManager(cB2SqlDbContext);
    }

    /// <summary>
    /// Создает transaction manager. Для использования свойства GetManager(B2SqlDbContext.cContextName).Connection, 
    /// где Connection является открытым подключением с рабочей транзакцией. 
    /// </summary>
    public static TransactionManager<SqlConnection, SqlTransaction> GetTranManager()
    {
        // Uses the same name as the DbContext and connection managers. This keys the transaction
        // manager to the same database entry.
        return TransactionManager<SqlConnection, SqlTransaction>.GetManager(cB2SqlDbContext);
    }

    /// <summary>
    /// Создает connection manager. Для использования свойства GetManager(B2SqlDbContext.cContextName).Connection, 
    /// где Connection является открытым подключением, которое должно быть закрыто по завершению работы (ConnManager.Close()). 
    /// </summary>
    public static ConnectionManager<SqlConnection> GetConnManager()
    {
        // Keyed by the same name as the other managers. The summary above says the caller closes
        // the connection when finished.
        return ConnectionManager<SqlConnection>.GetManager(cB2SqlDbContext);
    }

    /// <summary>
    /// Возвращает ConnectionString палючения "B2SqlDbContext", но переопределенный на БД, указанную в аргументе dbName. 
    /// </summary>
    /// <param name="dbName">Имя БД для использования при подключении, или NULL, 
    /// либо пустая строка, что означает использование имени БД из строки подключения "B2SqlDbContext"</param>
    public static string? GetConnectionString(string? dbName)
    {
        // With no database name, the constant itself is returned rather than a full connection
        // string. The CSLA managers above take this same value as a connection name. Callers get
        // one of two different forms depending on dbName.
        if(String.IsNullOrEmpty(dbName))
            return cB2SqlDbContext;

        // Reads the configured connection string by name. If the "B2SqlDbContext" entry is missing
        // from the configuration, the indexer gives null and this line throws.
        var vCs = ConfigurationManager.ConnectionStrings[cB2SqlDbContext].ConnectionString;
        // Only the catalog is replaced. Server, credentials and every other setting are kept from
        // the configured entry, e.g. a string with Initial Catalog=A and dbName "B" comes back
        // with Initial Catalog=B.
        var vCsb = new SqlConnectionStringBuilder(vCs) { InitialCatalog = dbName };
        return vCsb.ConnectionString;
    }



    /// <summary>
    /// Открыть команду для вызова stored procedure с именем aName в рамках транзакции aTransaction. 
    /// </summary>
    /// <param name="aTransaction">Менеджер транзакции</param>
    /// <param name="aName">Имя вызываемой хранимой процедуры </param>
    /// <returns>Открытая SQL команда</returns>
    public static SqlCommand OpenStoredProcedure(this TransactionManager<SqlConnection, SqlTransaction> aTransaction, string aName)
    {
        // The command is bound to the manager's connection and transaction. SqlClient requires a
        // command on a connection with an open transaction to carry that transaction, otherwise
        // execution fails.
        var vCmd = new SqlCommand(aName, aTransaction.Connection)
        {
            CommandType = CommandType.StoredProcedure,
            Transaction = aTransaction.Transaction,
        };
        return vCmd;
    }

    /// <summary>
    /// Создать открытую команду aTransaction для SQL выражения. 
    /// </summary>
    /// <param name="aTransaction">Менеджер транзакции</param>
    /// <param name="dQueryText">Выражение команды, по умолчанию NULL</param>
    /// <returns>Открытая SQL команда</returns>
    public static SqlCommand CreateTextSqlCommand(this TransactionManager<SqlConnection, SqlTransaction> aTransaction, string? dQueryText = null)
    {
        var vCmd = aTransaction.Connection.CreateCommand();
        vCmd.CommandType = CommandType.Text;
        // The transaction is copied from the manager for the same reason as in
        // OpenStoredProcedure.
        vCmd.Transaction = aTransaction.Transaction;
        // A null or empty query text leaves CommandText unset. The caller must set it before
        // executing.
        if(DrasaVex.CoreLib.Stuff.NotNullOrEmpty(dQueryText))
        {
            vCmd.CommandText = dQueryText;
        }

        return vCmd;
    }

    /// <summary>
    /// <para>Создать открытую команду aMan для SQL выражения.</para>
    /// </summary>
    /// <param name="aMan">Менеджер подключения</param>
    /// <param name="dQueryText">Выражение команды, по умолчанию NULL</param>
    /// <returns>Открытая SQL команда</returns>
    public static SqlCommand CreateTextSqlCommand(this ConnectionManager<SqlConnection> aMan, string? dQueryText = null)
    {
        // No transaction is attached here. This overload is for connections that the connection
        // manager opened without one.
        var vCmd = aMan.Connection.CreateCommand();
        vCmd.CommandType = CommandType.Text;
        if(DrasaVex.CoreLib.Stuff.NotNullOrEmpty(dQueryText))
        {
            vCmd.CommandText = dQueryText;
        }

        return vCmd;
    }

    /// <summary>
    /// <para>Создать открытую команду aMan для SQL выражения.</para>
    /// </summary>
    /// <param name="aMan">Менеджер подключения</param>
    /// <param name="dQueryText">Выражение команды, по умолчанию NULL</param>
    /// <returns>Открытая SQL команда</returns>
    public static SqlCommand CreateTextSqlCommand(this OiDbManager aMan, string? dQueryText = null)
    {
        // Uses the connection of the manager's ConnManager and sets no transaction.
        var vCmd = aMan.ConnManager.Connection.CreateCommand();
        vCmd.CommandType = CommandType.Text;
        if(DrasaVex.CoreLib.Stuff.NotNullOrEmpty(dQueryText))
        {
            vCmd.CommandText = dQueryText;
        }

        return vCmd;
    }

    /// <summary>
    /// <para>Создать открытую команду aMan для SQL выражения.</para>
    /// </summary>
    /// <param name="aMan">Менеджер подключения</param>
    /// <param name="dQueryText">Выражение команды, по умолчанию NULL</param>
    /// <returns>Открытая SQL команда</returns>
    public static SqlCommand CreateTextSqlCommand(this IOiDbManager aMan, string? dQueryText = null)
    {
        // Same as the OiDbManager overload, but works through the interface.
        var vCmd = aMan.ConnManager.Connection.CreateCommand();
        vCmd.CommandType = CommandType.Text;
        if(DrasaVex.CoreLib.Stuff.NotNullOrEmpty(dQueryText))
        {
            vCmd.CommandText = dQueryText;
        }

        return vCmd;
    }

    /// <summary>
    /// Добавить новый параметр в aCmd с именем aName и конвертированным значением aValue. 
    /// </summary>
    /// <typeparam name="T">Тип значения aValue.</typeparam>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра в формате параметра хранимой процедуры</param>
    /// <param name="aValue">Значение параметра.</param>
    /// <returns>Объект нового параметра</returns>
    public static SqlParameter AddParam<T>(this SqlCommand aCmd, string aName, T aValue)
         where T: struct
    {
        // AddWithValue infers the SQL type from the CLR type of aValue, so the exact C# type
        // chosen by the caller decides the parameter type.
        return aCmd.Parameters.AddWithValue(aName, aValue);
    }

    /// <summary>
    /// Добавить новый параметр в aCmd с именем aName и конвертированным значением aValue. 
    /// </summary>
    /// <typeparam name="T">Тип значения aValue.</typeparam>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра в формате параметра хранимой процедуры</param>
    /// <param name="aValue">Значение параметра.</param>
    /// <returns>Объект нового параметра</returns>
    public static SqlParameter AddParam<T>(this SqlCommand aCmd, string aName, T? aValue)
         where T: struct
    {
        // A missing nullable value is sent as DBNull. SqlClient treats a parameter whose value is
        // null as not supplied, which is different from sending NULL.
        if(aValue.HasValue)
        {
            return aCmd.Parameters.AddWithValue(aName, aValue.Value);
        }
        else
        {
            return aCmd.Parameters.AddWithValue(aName, DBNull.Value);
        }
    }

    /// <summary>
    /// Добавить новый параметр в aCmd с именем aName и конвертированным значением aValue. 
    /// </summary>
    /// <typeparam name="T">Тип значения aValue.</typeparam>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра в формате параметра хранимой процедуры</param>
    /// <param name="aValue">Значение параметра.</param>
    /// <param name="aReplaceToNullCondition">Признак замены значения в NULL, 
    /// если нулевой эквивалент значения выбран как логическое NULL, например: пустой идентификатор Id == Guid.Empty.</param>
    /// <returns>Объект нового параметра</returns>
    public static SqlParameter AddParam<T>(this SqlCommand aCmd, string aName, T aValue, bool aReplaceToNullCondition)
        where T: struct
    {
        // When the flag is true, aValue is ignored entirely. The caller decides which value means
        // "empty", e.g. passing id == Guid.Empty.
        if(aReplaceToNullCondition)
        {
            return aCmd.Parameters.AddWithValue(aName, DBNull.Value);
        }
        else
        {
            return aCmd.Parameters.AddWithValue(aName, aValue);
        }
    }

    /// <summary>
    /// Добавить новый параметр в aCmd с именем aName и конвертированным значением aValue. 
    /// </summary>
    /// <typeparam name="T">Тип значения aValue.</typeparam>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра в формате параметра хранимой процедуры</param>
    /// <param name="aValue">Значение параметра.</param>
    /// <param name="aReplaceToNullCondition">Признак замены значения в NULL, 
    /// если нулевой эквивалент значения выбран как логическое NULL, например: пустой идентификатор Id == Guid.Empty.</param>
    /// <returns>Объект нового параметра</returns>
    public static SqlParameter AddParam<T>(this SqlCommand aCmd, string aName, T? aValue, bool aReplaceToNullCondition)
        where T: struct
    {
        // A missing value and a true flag both give NULL. Boxing a Nullable that has a value
        // stores the underlying value, so AddWithValue sees T and not Nullable.
        if(aReplaceToNullCondition || !aValue.HasValue)
        {
            return aCmd.Parameters.AddWithValue(aName, DBNull.Value);
        }
        else
        {
            return aCmd.Parameters.AddWithValue(aName, aValue);
        }
    }

    /// <summary>
    /// Добавить новый параметр в aCmd с именем aName и конвертированным значением aValue. 
    /// </summary>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра в формате параметра хранимой процедуры</param>
    /// <param name="aValue">Значение параметра.</param>
    /// <returns>Объект нового параметра</returns>
    public static SqlParameter AddParam(this SqlCommand aCmd, string aName, string? aValue)
    {
        // Null and empty strings are both sent as an empty string, never as NULL. The overload
        // that takes aReplaceEmptyToNull is the way to send NULL.
        if(DrasaVex.CoreLib.Stuff.NotNullOrEmpty(aValue))
        {
            return aCmd.Parameters.AddWithValue(aName, aValue);
        }
        else
        {
            return aCmd.Parameters.AddWithValue(aName, "");
        }
    }

    /// <summary>
    /// Добавить новый параметр в aCmd с именем aName и конвертированным значением aValue. 
    /// </summary>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра в формате параметра хранимой процедуры</param>
    /// <param name="aValue">Значение параметра.</param>
    /// <param name="aReplaceEmptyToNull">Заменять в БД пустую строку на NULL, по умолчанию FALSE.</param>
    /// <returns>Объект нового параметра</returns>
    public static SqlParameter AddParam(this SqlCommand aCmd, string aName, string? aValue, bool aReplaceEmptyToNull)
    {
        // Non-empty strings pass through unchanged. A null or empty string becomes DBNull only
        // when aReplaceEmptyToNull is true, and an empty string otherwise.
        if(DrasaVex.CoreLib.Stuff.NotNullOrEmpty(aValue))
        {
            return aCmd.Parameters.AddWithValue(aName, aValue);
        }
        else if(aReplaceEmptyToNull)
        {
            return aCmd.Parameters.AddWithValue(aName, DBNull.Value);
        }
        else
        {
            return aCmd.Parameters.AddWithValue(aName, "");
        }
    }

    /// <summary>
    /// Добавить новый параметр в aCmd с именем aName и конвертированным значением DBNull.Value. 
    /// </summary>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра в формате параметра хранимой процедуры</param>
    /// <param name="aValue">Значение параметра.</param>
    /// <returns>Объект нового параметра</returns>
    public static SqlParameter AddParam(this SqlCommand aCmd, string aName, DBNull aValue)
    {
        return aCmd.Parameters.AddWithValue(aName, aValue);
    }

    /// <summary>
    /// Добавить новый параметр в aCmd с именем aName и конвертированным значением aValue. 
    /// </summary>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра в формате параметра хранимой процедуры</param>
    /// <param name="aValue">Значение параметра типа Guid.</param>
    /// <param name="aOptions">Доп. опции: DontConvertZeroToNull - 
    /// передавать идентификатор первичного ключа Guid.Empty в БД как значение Guid.Empty. 
    /// По умолчанию идентификатор первичного ключа Guid.Empty конвертируется в DBNull.Value. 
    /// </param>
    /// <returns>Объект нового параметра</returns>
    public static SqlParameter AddParam(this SqlCommand aCmd, string aName, Guid aValue, SqlCmdParamOptions aOptions = SqlCmdParamOptions.None)
    {
        object vValue = aValue;
        // Empty Guids become NULL unless DontConvertZeroToNull is set on its own. If both
        // ConvertZeroToNull and DontConvertZeroToNull are set, the conversion still happens. So
        // None and ConvertZeroToNull both map Guid.Empty to DBNull, while DontConvertZeroToNull
        // alone sends Guid.Empty as is.
        if (((aOptions & SqlCmdParamOptions.DontConvertZeroToNull) != SqlCmdParamOptions.DontConvertZeroToNull)
            || ((aOptions & SqlCmdParamOptions.ConvertZeroToNull) == SqlCmdParamOptions.ConvertZeroToNull))
        {
            // в БД поддерживается convert нулевого Guid в NULL. Это происходит по умолчанию
            if(DrasaVex.CoreLib.Stuff.IsEmpty(aValue))
                vValue = DBNull.Value;
        }
        return aCmd.Parameters.AddWithValue(aName, vValue);
    }

    /// <summary>
    /// Добавить новый параметр в aCmd с именем aName и конвертированным значением aValue. 
    /// </summary>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра в формате параметра хранимой процедуры</param>
    /// <param name="aValue">Значение параметра типа Guid.</param>
    /// <param name="aOptions">Доп. опции: DontConvertZeroToNull - 
    /// передавать идентификатор первичного ключа Guid.Empty в БД как значение Guid.Empty. 
    /// По умолчанию идентификатор первичного ключа Guid.Empty конвертируется в DBNull.Value. 
    /// </param>
    /// <returns>Объект нового параметра</returns>
    public static SqlParameter AddParam(this SqlCommand aCmd, string aName, Guid? aValue, SqlCmdParamOptions aOptions = SqlCmdParamOptions.None)
    {
        if(aValue.HasValue)
        {
            // A present value goes through the non-nullable overload, so the same zero/empty rules
            // from aOptions apply. Only a missing value is forced to DBNull.
            return AddParam(aCmd, aName, aValue.Value, aOptions);
        }
        return aCmd.Parameters.AddWithValue(aName, DBNull.Value);
    }

    /// <summary>
    /// Добавить новый параметр в aCmd с именем aName и конвертированным значением aValue. 
    /// </summary>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра в формате параметра хранимой процедуры</param>
    /// <param name="aValue">Значение параметра типа int.</param>
    /// <param name="aOptions">Доп. опции: ConvertZeroToNull - 
    /// конвертировать идентификатор первичного ключа 0 в DBNull.Value. 
    /// По умолчанию включено добавление параметров в запрос: идентификатор первичного ключа 0 передается в БД как значение 0. 
    /// </param>
    /// <returns>Объект нового параметра</returns>
    public static SqlParameter AddParam(this SqlCommand aCmd, string aName, int aValue, SqlCmdParamOptions aOptions = SqlCmdParamOptions.None)
    {
        object vValue = aValue;
        // Here the default is the opposite of the Guid overload. 0 is sent as 0 unless
        // ConvertZeroToNull is set, and DontConvertZeroToNull has no effect for int.
        if (((aOptions & SqlCmdParamOptions.ConvertZeroToNull) == SqlCmdParamOptions.ConvertZeroToNull) && (aValue == 0))
            vValue = DBNull.Value;
        return aCmd.Parameters.AddWithValue(aName, vValue);
    }

    /// <summary>
    /// Добавить новый параметр в aCmd с именем aName и конвертированным значением aValue. 
    /// </summary>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра в формате параметра хранимой процедуры</param>
    /// <param name="aValue">Значение параметра типа int.</param>
    /// <param name="aOptions">Доп. опции: ConvertZeroToNull - 
    /// однородно конвертировать идентификатор первичного ключа 0 в NULL. 
    /// По умолчанию включено добавление параметров в запрос: любой NULL передается в БД как значение NULL. 
    /// </param>
    /// <returns>Объект нового параметра</returns>
    public static SqlParameter AddParam(this SqlCommand aCmd, string aName, int? aValue, SqlCmdParamOptions aOptions = SqlCmdParamOptions.None)
    {
        if(aValue.HasValue)
        {
            // A present value is delegated so that ConvertZeroToNull still maps 0 to NULL. A
            // missing value is always NULL, whatever the options.
            return AddParam(aCmd, aName, aValue.Value, aOptions);
        }
        return aCmd.Parameters.AddWithValue(aName, DBNull.Value);
    }

    /// <summary>
    /// Добавить новый параметр в aCmd с именем aName и значением aValue. 
    /// Значение приводится к дате через .Date и записывается как SQL дата [date]. 
    /// </summary>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра в формате параметра хранимой процедуры</param>
    /// <param name="aValue">Значение параметра типа дата.</param>
    /// <returns>Объект нового параметра</returns>
    public static SqlParameter AddParam(this SqlCommand aCmd, string aName, DateTime? aValue)
    {
        return AddParam(aCmd, aName, aValue, SqlCmdDateOptions.AsSqlDate, false);
    }


    /// <summary>
    /// Добавить новый параметр в aCmd с именем aName и значением aValue. 
    /// Способ записи значения задается опциями aOptions. 
    /// </summary>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра в формате параметра хранимой процедуры</param>
    /// <param name="aValue">Значение параметра типа дата.</param>
    /// <param name="aOptions">Опции работы с датой и преобразования в тип DateTime: 
    /// AsSqlDate - записывать как тип [date]; AsSqlDateTime - записывать как тип [datetime]; AsSqlDateTime2 - записывать как тип [datetime2].</param>
    /// <returns>Объект нового параметра</returns>
    public static SqlParameter AddParam(this SqlCommand aCmd, string aName, DateTime? aValue, SqlCmdDateOptions aOptions)
    {
        return AddParam(aCmd, aName, aValue, aOptions, false);
    }

    /// <summary>
    /// Добавить новый параметр в aCmd с именем aName и значением aValue. 
    /// Значение приводится к дате через .Date и записывается как SQL дата [date]. 
    /// </summary>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра в формате параметра хранимой процедуры</param>
    /// <param name="aValue">Значение параметра типа дата.</param>
    /// <param name="aReplaceToNullCondition">Признак замены значения в NULL, 
    /// если нулевой эквивалент значения выбран как логическое NULL, например: пустой идентификатор Id == Guid.Empty.</param>
    /// <returns>Объект нового параметра</returns>
    public static SqlParameter AddParam(this SqlCommand aCmd, string aName, DateTime? aValue, bool aReplaceToNullCondition)
    {
        return AddParam(aCmd, aName, aValue, SqlCmdDateOptions.AsSqlDate, aReplaceToNullCondition);
    }

    /// <summary>
    /// Добавить новый параметр в aCmd с именем aName и значением aValue. 
    /// Способ записи значения задается опциями aOptions. 
    /// </summary>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра в формате параметра хранимой процедуры</param>
    /// <param name="aValue">Значение параметра типа дата.</param>
    /// <param name="aOptions">Опции работы с датой и преобразования в тип DateTime: 
    /// AsSqlDate - записывать как тип [date]; AsSqlDateTime - записывать как тип [datetime]; AsSqlDateTime2 - записывать как тип [datetime2].</param>
    /// <param name="aReplaceToNullCondition">Признак замены значения в NULL, 
    /// если нулевой эквивалент значения выбран как логическое NULL, например: пустой идентификатор Id == Guid.Empty.</param>
    /// <returns>Объект нового параметра</returns>
    public static SqlParameter AddParam(this SqlCommand aCmd, string aName, DateTime? aValue, SqlCmdDateOptions aOptions, bool aReplaceToNullCondition)
    {
        // aReplaceToNullCondition takes priority over a present value. The caller computes the
        // condition, for example by comparing the value with its "empty" marker, and passes true
        // to write NULL.
        if(aValue.HasValue && !aReplaceToNullCondition)
        {
            DateTime vDateValue = aValue.Value;
            // Time is dropped unless KeepTime is set, and AsSqlDate always drops it even when
            // KeepTime is set. For example, 2020-03-05 14:30 becomes 2020-03-05 00:00 for
            // AsSqlDate or for AsSqlDateTime without KeepTime.
            if (((aOptions & SqlCmdDateOptions.KeepTime) != SqlCmdDateOptions.KeepTime) || ((aOptions & SqlCmdDateOptions.AsSqlDate) == SqlCmdDateOptions.AsSqlDate))
            {
                // convert to date 
                vDateValue = vDateValue.Date;
            }
            // Only the SQL-type bits of aOptions choose the branch. Any combination not listed,
            // including no type bit at all, falls to the [date] branch.
            switch (aOptions & SqlCmdDateOptions.__zAsSqlTypeMask)
            {
                case SqlCmdDateOptions.AsSqlDate:
                // When both AsSqlDate and AsSqlDateTime are set, the [date] branch wins.
                case SqlCmdDateOptions.AsSqlDate | SqlCmdDateOptions.AsSqlDateTime:
                default:
                    {
                        var vResult = aCmd.Parameters.Add(aName, System.Data.SqlDbType.Date);
                        vResult.Value = vDateValue;
                        return vResult;
                    }
                // [datetime] only holds years 1753 and later. An earlier value leaves the switch
                // through the break and is sent as NULL rather than making the server reject the
                // command.
                case SqlCmdDateOptions.AsSqlDateTime:
                    if (vDateValue.Year >= 1753)
                    {
                        {
                            var vResult = aCmd.Parameters.Add(aName, System.Data.SqlDbType.DateTime);
                            vResult.Value = vDateValue;
                            return vResult;
                        }
                    }
                    // Falling through here ends at the DBNull parameter below. A pre-1753 date
                    // therefore turns into NULL without any error.
                    break;
                case SqlCmdDateOptions.AsSqlDateTime2:
                    {
                        // [datetime2] covers the full DateTime range, so this branch has no year
                        // check.
                        var vResult = aCmd.Parameters.Add(aName, System.Data.SqlDbType.DateTime2);
                        vResult.Value = vDateValue;
                        return vResult;
                    }
            }
        }
        // This line is reached for a null value, for aReplaceToNullCondition set to true, and for
        // a [datetime] value before 1753. In all three cases the parameter is untyped and holds
        // DBNull.
        return aCmd.Parameters.AddWithValue(aName, DBNull.Value);
    }

    /// <summary>
    /// Добавить в параметры SQL команды aCmd указанный параметр (имя aName) типа aTable.
    /// При чтении этих параметров используется переменная типа [READONLY __Namespace_Type]
    /// aTypeName объявленная таким образом, что она автоматически является пустой (empty),
    /// а не NULL. При этом мы можем свободно писать такие конструкции на сервере:
    /// SELECT * FROM @tRequests t WHERE t.s_fk_Request IS NULL
    /// Если же мы будем передавать NULL, явно (например, передавая C#-null), то придется 
    /// обрабатывать случай NULL-ной переменной отдельно:
    /// IF @tRequests IS NOT NULL   SELECT * FROM @tRequests t WHERE t.s_fk_Request IS NULL
    /// </summary>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра таблицы в формате параметра хранимой процедуры.</param>
    /// <param name="aTable">Таблица-значение передаваемого параметра.</param>
    /// <param name="aTypeName">Имя типа переменной таблицы без префикса READONLY, например __BillingService_TableType</param>
    /// <returns>Объект нового параметра</returns>
    public static SqlParameter AddTableParam(this SqlCommand aCmd, string aName, DataTable aTable, string aTypeName)
    {
        // A structured (table-valued) parameter needs TypeName to name the server table type.
        // Without it the server cannot bind the value.
        var vParam = aCmd.Parameters.Add(aName, SqlDbType.Structured);
        vParam.Direction = ParameterDirection.Input;
        vParam.TypeName = aTypeName;
        // A null table is sent as DBNull. The summary above explains why passing an empty table
        // keeps server-side queries simpler than passing NULL.
        if(aTable != null)
        {
            vParam.Value = aTable;
        }
        else
        {
            vParam.Value = DBNull.Value;
        }
        return vParam;
    }

    /// <summary>
    /// Добавить в параметры SQL команды aCmd указанный параметр (имя aName) типа aTable.
    /// При чтении этих параметров используется переменная типа [READONLY __Namespace_Type]
    /// aTypeName объявленная таким образом, что она автоматически является пустой (empty),
    /// а не NULL. При этом мы можем свободно писать такие конструкции на сервере:
    /// SELECT * FROM @tRequests t WHERE t.s_fk_Request IS NULL
    /// Если же мы будем передавать NULL, явно (например, передавая C#-null), то придется 
    /// обрабатывать случай NULL-ной переменной отдельно:
    /// IF @tRequests IS NOT NULL   SELECT * FROM @tRequests t WHERE t.s_fk_Request IS NULL
    /// </summary>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра таблицы в формате параметра хранимой процедуры.</param>
    /// <param name="aTable">Таблица-значение передаваемого параметра.</param>
    /// <param name="aTypeName">Имя типа переменной таблицы без префикса READONLY, например __BillingService_TableType</param>
    /// <returns>Объект нового параметра</returns>
    public static SqlParameter AddTableParam(this SqlCommand aCmd, string aName, OiDataTable aTable, string aTypeName)
    {
        if(aTable is not null)
        {
            // The OiDataTable is turned into a DataTable and passed to the DataTable overload,
            // which sets the type name and handles null.
            return AddTableParam(aCmd, aName, (DataTable)aTable.ToDataTable(), aTypeName);
        }
        else
        {
            // The cast to DataTable selects the DataTable overload for a null table. Without it,
            // the call would resolve back to this method.
            return AddTableParam(aCmd, aName, (DataTable)null, aTypeName);
        }
    }

    /// <summary>
    /// Добавить новый параметр в aCmd с именем aName и типом aType. 
    /// Параметр создается как <see cref="ParameterDirection.Output"/>. 
    /// </summary>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра в формате параметра хранимой процедуры</param>
    /// <param name="aType">Тип параметра.</param>
    /// <param name="aSize">Size of run-time parameter, in bytes. For example, for an nvarchar(50) value, the Size should be 50.</param>
    /// <returns>Объект нового параметра</returns>
    public static SqlParameter AddOutputParam(this SqlCommand aCmd, string aName, SqlDbType aType, int aSize=0)
    {
        SqlParameter vResult;
        // Zero or a negative size means no size is set. Variable-length output types such as
        // nvarchar need a positive size to return data, e.g. 50 for nvarchar(50).
        if(aSize <= 0)
            vResult = new SqlParameter(aName, aType);
        else
            vResult = new SqlParameter(aName, aType, aSize);
        vResult.Direction = ParameterDirection.Output;
        aCmd.Parameters.Add(vResult);
        return vResult;
    }

    /// <summary>
    /// Добавить новый параметр в aCmd с именем aName и типом aType. 
    /// Параметр создается как <see cref="ParameterDirection.Input"/>. 
    /// </summary>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра в формате параметра хранимой процедуры</param>
    /// <param name="aValue">Значение параметра</param>
    /// <param name="aType">Тип значения aValue.</param>
    /// <returns>Команда aCmd, для цепочки вызовов</returns>
    public static SqlCommand AddInputParam(this SqlCommand aCmd, string aName, object? aValue, SqlDbType aType = SqlDbType.Variant)
    {
        var vResult = new SqlParameter(aName, aType);
        vResult.Direction = ParameterDirection.Input;
        // The constructor has already set aType. This second assignment is skipped only for
        // Variant, the default, which leaves the type as given.
        if(aType != SqlDbType.Variant)
            vResult.SqlDbType = aType;
        // A C# null is sent as DBNull so that the parameter is passed as SQL NULL instead of being
        // treated as missing.
        if(aValue != null)
        {
            vResult.Value = aValue;
        }
        else
        {
            vResult.Value = DBNull.Value;
        }
        aCmd.Parameters.Add(vResult);
        return aCmd;
    }

    /// <summary>
    /// Добавить новый параметр в aCmd с именем aName и типом aType. 
    /// Параметр создается как <see cref="ParameterDirection.Input"/>. 
    /// </summary>
    /// <param name="aCmd">Обеъкт SQL команды</param>
    /// <param name="aName">Имя параметра в формате параметра хранимой процедуры</param>
    /// <param name="aValue">Значение параметра</param>
    /// <param name="aType">Тип значения aValue.</param>
    /// <param name="aSize">Size of run-time parameter, in bytes.</param>
    /// <returns>Команда aCmd, для цепочки вызовов</returns>
    public static SqlCommand AddInputParam(this SqlCommand aCmd, string aName, object? aValue, SqlDbType aType, int aSize)
    {
        // The size is passed as given, with no check for zero as there is in AddOutputParam.
        var vResult = new SqlParameter(aName, aType, aSize);
        vResult.Direction = ParameterDirection.Input;
        if(aType != SqlDbType.Variant)
            vResult.SqlDbType = aType;
        // Null handling is the same as in the overload without a size.
        if(aValue != null)
        {
            vResult.Value = aValue;
        }
        else
        {
            vResult.Value = DBNull.Value;
        }
        aCmd.Parameters.Add(vResult);
        return aCmd;
    }

    /// <summary>
    /// Конвертировать значение целого в тип перечисления. 
    /// </summary>
    /// <typeparam name="T">Тип перечисления, указывается через аргумент общего типа T</typeparam>
    /// <param name="aSrc">Значение для конвертации</param>
    /// <returns>Конвертированное значение</returns>
    public static T? ToEnum<T>(this int? aSrc)
         where T: struct
    {
        // Enum.ToObject accepts any integer, including values that are not defined members of T. A
        // null input gives a null result.
        return (T?) (aSrc.HasValue ? Enum.ToObject(typeof(T), aSrc.Value) : null);
    }

    /// <summary>
    /// Конвертировать значение целого в тип перечисления. 
    /// </summary>
    /// <typeparam name="T">Тип перечисления, указывается через аргумент общего типа T</typeparam>
    /// <param name="aSrc">Значение для конвертации</param>
    /// <returns>Конвертированное значение</returns>
    public static T? ToEnum<T>(this byte? aSrc)
        where T: struct
    {
        // Same as the int overload. A byte value that is not a member of T is not rejected.
        return (T?) (aSrc.HasValue ? Enum.ToObject(typeof(T), aSrc.Value) : null);
    }


    /// <summary>
    /// Конвертация значения параметра в значение, или установить значение по умолчанию. 
    /// </summary>
    /// <typeparam name="T">Тип результирущего свойства</typeparam>
    /// <param name="aParam">Объект параметра. Если параметр равен NULL или его значение NULL</param>
    /// <param name="rResult">Конвертированное значение либо aDefault</param>
    /// <param name="aDefault">Значение по умолчанию для неопределенных случаев</param>
    public static void ConvertTo<T>(this SqlParameter? aParam, out T rResult, T aDefault = default(T))
        where T: struct
    {
        // This is a plain unboxing cast, so T must match the stored type exactly. An int value
        // read as long throws InvalidCastException. A missing parameter, a null value or DBNull
        // all give aDefault.
        if(aParam != null && aParam.Value != null && !(aParam.Value is DBNull))
            rResult = (T) aParam.Value;
        else
            rResult = aDefault;
    }

    /// <summary>
    /// Конвертация значения параметра в значение, или установить значение по умолчанию. 
    /// </summary>
    /// <typeparam name="T">Тип результирущего свойства</typeparam>
    /// <param name="aParam">Объект параметра. Если параметр равен NULL или его значение NULL</param>
    /// <param name="rResult">Конвертированное значение либо aDefault</param>
    public static void ConvertTo<T>(this SqlParameter? aParam, out T? rResult)
        where T: struct
    {
        // Same unboxing rule. A missing parameter, a null value or DBNull give null rather than a
        // default.
        if(aParam != null && aParam.Value != null && !(aParam.Value is DBNull))
            rResult = (T) aParam.Value;
        else
            rResult = null;
    }

    /// <summary>
    /// Конвертация значения параметра в значение string.
    /// </summary>
    /// <param name="aParam">Объект параметра. Если параметр равен NULL или его значение NULL</param>
    /// <param name="rResult">Конвертированное значение string или NULL</param>
    /// <param name="aDefault">Значение по умолчанию для неопределенных случаев. По умолчанию NULL.</param>
    public static void ConvertTo(this SqlParameter? aParam, out string? rResult, string? aDefault = null)
    {
        // A missing parameter, a null value or DBNull give aDefault, which is null unless the
        // caller passes something else. A non-string value throws InvalidCastException on the
        // cast.
        if(aParam != null && aParam.Value != null && !(aParam.Value is DBNull))
            rResult = (string?) aParam.Value;
        else
            rResult = aDefault;
    }


    /// <summary>
    /// Прочитать Int64 (long) из SqlDataReader. 
    /// </summary>
    /// <param name="aReader">Объект данных запроса.</param>
    /// <param name="i">Индекс поля записи 0,1,...</param>
    /// <param name="aDefault">Значие по-умолчанию при открыании NULL. По умолчанию — 0.</param>
    /// <returns>Значение типа long</returns>
    public static Int64 XGetInt64(this SqlDataReader aReader, int i, Int64 aDefault = 0L)
    {
        // A NULL column gives aDefault. Other getters below check for NULL the same way before
        // calling the typed SqlDataReader getter, which would throw on NULL.
        if(aReader.IsDBNull(i))
            return aDefault;
        // GetInt64 does not widen, so the column must be bigint. An int column throws here.
        return aReader.GetInt64(i);
    }
    /// <summary>
    /// Прочитать Int64 (long)? из SqlDataReader. 
    /// </summary>
    /// <param name="aReader">Объект данных запроса.</param>
    /// <param name="i">Индекс поля записи 0,1,...</param>
    /// <returns>Значение типа long?</returns>
    public static Int64? XGetInt64OrNull(this SqlDataReader aReader, int i)
    {
        if(aReader.IsDBNull(i))
            return null;
        return aReader.GetInt64(i);
    }


    /// <summary>
    /// Прочитать Int32 (int) из SqlDataReader. 
    /// </summary>
    /// <param name="aReader">Объект данных запроса.</param>
    /// <param name="i">Индекс поля записи 0,1,...</param>
    /// <param name="aDefault">Значие по-умолчанию при открыании NULL. По умолчанию — 0.</param>
    /// <returns>Значение типа int</returns>
    public static int XGetInt32(this SqlDataReader aReader, int i, int aDefault = 0)
    {
        if(aReader.IsDBNull(i))
            return aDefault;
        // The column must be int. A smallint or bigint column throws.
        return aReader.GetInt32(i);
    }
    /// <summary>
    /// Прочитать Int32 (int)? из SqlDataReader. 
    /// </summary>
    /// <param name="aReader">Объект данных запроса.</param>
    /// <param name="i">Индекс поля записи 0,1,...</param>
    /// <returns>Значение типа int?</returns>
    public static int? XGetInt32OrNull(this SqlDataReader aReader, int i)
    {
        if(aReader.IsDBNull(i))
            return null;
        return aReader.GetInt32(i);
    }

    /// <summary>
    /// Прочитать Int16 (short) из SqlDataReader. 
    /// </summary>
    /// <param name="aReader">Объект данных запроса.</param>
    /// <param name="i">Индекс поля записи 0,1,...</param>
    /// <param name="aDefault">Значие по-умолчанию при открыании NULL. По умолчанию — 0.</param>
    /// <returns>Значение типа short</returns>
    public static short XGetInt16(this SqlDataReader aReader, int i, short aDefault = 0)
    {
        if(aReader.IsDBNull(i))
            return aDefault;
        // The column must be smallint.
        return aReader.GetInt16(i);
    }
    /// <summary>
    /// Прочитать Int16 (short)? из SqlDataReader. 
    /// </summary>
    /// <param name="aReader">Объект данных запроса.</param>
    /// <param name="i">Индекс поля записи 0,1,...</param>
    /// <returns>Значение типа short?</returns>
    public static short? XGetInt16OrNull(this SqlDataReader aReader, int i)
    {
        if(aReader.IsDBNull(i))
            return null;
        return aReader.GetInt16(i);
    }

    /// <summary>
    /// Прочитать byte из SqlDataReader. 
    /// </summary>
    /// <param name="aReader">Объект данных запроса.</param>
    /// <param name="i">Индекс поля записи 0,1,...</param>
    /// <param name="aDefault">Значие по-умолчанию при открыании NULL. По умолчанию — 0.</param>
    /// <returns>Значение типа byte</returns>
    public static byte XGetByte(this SqlDataReader aReader, int i, byte aDefault = 0)
    {
        if(aReader.IsDBNull(i))
            return aDefault;
        // The column must be tinyint.
        return aReader.GetByte(i);
    }
    /// <summary>
    /// Прочитать byte? из SqlDataReader. 
    /// </summary>
    /// <param name="aReader">Объект данных запроса.</param>
    /// <param name="i">Индекс поля записи 0,1,...</param>
    /// <returns>Значение типа byte?</returns>
    public static byte? XGetByteOrNull(this SqlDataReader aReader, int i)
    {
        if(aReader.IsDBNull(i))
            return null;
        return aReader.GetByte(i);
    }

    /// <summary>
    /// Прочитать Guid из SqlDataReader. 
    /// </summary>
    /// <param name="aReader">Объект данных запроса.</param>
    /// <param name="i">Индекс поля записи 0,1,...</param>
    /// <returns>Значение типа Guid</returns>
    public static Guid XGetGuid(this SqlDataReader aReader, int i)
    {
        // A NULL column gives Guid.Empty, so NULL and an empty Guid look the same to the caller.
        if(aReader.IsDBNull(i))
            return default(Guid);
        return aReader.GetGuid(i);
    }
    /// <summary>
    /// Прочитать Guid? из SqlDataReader. 
    /// </summary>
    /// <param name="aReader">Объект данных запроса.</param>
    /// <param name="i">Индекс поля записи 0,1,...</param>
    /// <returns>Значение типа Guid?</returns>
    public static Guid? XGetGuidOrNull(this SqlDataReader aReader, int i)
    {
        if(aReader.IsDBNull(i))
            return null;
        return aReader.GetGuid(i);
    }

    /// <summary>
    /// Прочитать string из SqlDataReader. 
    /// </summary>
    /// <param name="aReader">Объект данных запроса.</param>
    /// <param name="i">Индекс поля записи 0,1,...</param>
    /// <returns>Значение типа string</returns>
    public static string? XGetString(this SqlDataReader aReader, int i)
    {
        if(aReader.IsDBNull(i))
            return null;
        return aReader.GetString(i);
    }

    /// <summary>
    /// Прочитать DateTime ([DbType.Date]) из SqlDataReader. 
    /// Используется для чтения только локальных дат! В клиентской части приложения 
    /// показ локальных дат осуществляется даты в локальной временной зоне клиента! 
    /// </summary>
    /// <param name="aReader">Объект данных запроса.</param>
    /// <param name="i">Индекс поля записи 0,1,...</param>
    /// <returns>Значение типа DateTime</returns>
    public static DateTime XGetDate(this SqlDataReader aReader, int i)
    {
        if(aReader.IsDBNull(i))
            return default(DateTime);
        // The time part is dropped, e.g. 2020-03-05 14:30 gives 2020-03-05. A NULL column gives
        // DateTime.MinValue.
        return aReader.GetDateTime(i).Date;
    }
    /// <summary>
    /// Прочитать DateTime? ([DbType.Date]) из SqlDataReader. 
    /// </summary>
    /// <param name="aReader">Объект данных запроса.</param>
    /// <param name="i">Индекс поля записи 0,1,...</param>
    /// <returns>Значение типа DateTime?</returns>
    public static DateTime? XGetDateOrNull(this SqlDataReader aReader, int i)
    {
        if(aReader.IsDBNull(i))
            return null;
        // The time part is dropped, as in XGetDate.
        return aReader.GetDateTime(i).Date;
    }

    /// <summary>
    /// Прочитать DateTime точность [DbType.DateTime] из SqlDataReader. 
    /// Используется для чтения и записи только UTC-дат! В клиентской части приложения 
    /// показ локальных дат осуществляется в локальной временной зоне клиента! 
    /// </summary>
    /// <param name="aReader">Объект данных запроса.</param>
    /// <param name="i">Индекс поля записи 0,1,...</param>
    /// <returns>Значение типа DateTime</returns>
    public static DateTime XGetDateTime(this SqlDataReader aReader, int i)
    {
        if(aReader.IsDBNull(i))
            return default(DateTime);
        // The value keeps its time part. A NULL column gives DateTime.MinValue.
        return aReader.GetDateTime(i);
    }
    /// <summary>
    /// Прочитать DateTime точность [DbType.DateTime]? из SqlDataReader. 
    /// Используется для чтения и записи только UTC-дат! В клиентской части приложения 
    /// показ локальных дат осуществляется в локальной временной зоне клиента! 
    /// </summary>
    /// <param name="aReader">Объект данных запроса.</param>
    /// <param name="i">Индекс поля записи 0,1,...</param>
    /// <returns>Значение типа DateTime?</returns>
    public static DateTime? XGetDateTimeOrNull(this SqlDataReader aReader, int i)
    {
        if(aReader.IsDBNull(i))
            return null;
        return aReader.GetDateTime(i);
    }

    /// <summary>
    /// Прочитать bool из SqlDataReader. 
    /// </summary>
    /// <param name="aReader">Объект данных запроса.</param>
    /// <param name="i">Индекс поля записи 0,1,...</param>
    /// <param name="aDefault">Значие по-умолчанию при открыании NULL. По умолчанию — false.</param>
    /// <returns>Значение типа bool</returns>
    public static bool XGetBoolean(this SqlDataReader aReader, int i, bool aDefault = false)
    {
        if(aReader.IsDBNull(i))
            return aDefault;
        // The column must be bit.
        return aReader.GetBoolean(i);
    }

    /// <summary>
    /// Прочитать bool? из SqlDataReader. 
    /// </summary>
    /// <param name="aReader">Объект данных запроса.</param>
    /// <param name="i">Индекс поля записи 0,1,...</param>
    /// <returns>Значение типа bool?</returns>
    public static bool? XGetBooleanOrNull(this SqlDataReader aReader, int i)
    {
        if(aReader.IsDBNull(i))
            return null;
        return aReader.GetBoolean(i);
    }


    /// <summary>
    /// Выполнить aCmd.ExecuteReader() и прочитать первую запись, вернуть значение первого поля
    /// или aDefaultN, если результатом запроса NULL или не было записей. 
    /// </summary>
    /// <typeparam name="T1">Тип результирущего значения</typeparam>
    /// <param name="aCmd">Выполняемая команда</param>
    /// <param name="aDefault1">Первое значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    /// <returns>Значение первого поля</returns>
    public static T1 QueryFirstOrDefault<T1>(this SqlCommand aCmd, T1 aDefault1 = default)  
    {
        // SingleRow and SingleResult limit the reader to the first row of the first result set.
        // Any further rows or result sets produced by the command are not read. The using
        // declaration closes the reader when the method returns.
        using var reader = aCmd.ExecuteReader(CommandBehavior.SingleRow | CommandBehavior.SingleResult);
        // An empty result and a row whose first column is NULL both return aDefault1. For example,
        // with T1 = int and aDefault1 = -1, no row and a NULL value both give -1.
        if(reader.Read() && !reader.IsDBNull(0))
        {
            ReadReaderColumn(reader, 0, out T1 r1);
            return r1;
        }
        else
        {
            return aDefault1;
        }
    }

    /// <summary>
    /// Выполнить aCmd.ExecuteReader() и прочитать первую запись, вернуть значение первого поля в rValue1
    /// или aDefaultN, если результатом запроса NULL или не было записей. 
    /// </summary>
    /// <typeparam name="T1">Тип результирущего значения</typeparam>
    /// <param name="aCmd">Выполняемая команда</param>
    /// <param name="rValue1">Первое свойство результата</param>
    /// <param name="aDefault1">Первое значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    public static void QueryFirstOrDefault<T1>(this SqlCommand aCmd, out T1 rValue1, T1 aDefault1 = default)  
    {
        // Same single-row, single-result read as the returning overload. The reader is disposed
        // before the out value is used.
        using var reader = aCmd.ExecuteReader(CommandBehavior.SingleRow | CommandBehavior.SingleResult);
        if(reader.Read())
        {
            ReadReaderColumn(reader, 0, out rValue1);
        }
        else
        {
            rValue1 = aDefault1;
        }
    }

    /// <summary>
    /// Выполнить aCmd.ExecuteReader() и прочитать первую запись, вернуть значения первых двух полей в rValueN
    /// или aDefaultN, если результатом запроса NULL или не было записей. 
    /// </summary>
    /// <typeparam name="T1">Тип результирущего значения 1 столбца</typeparam>
    /// <typeparam name="T2">Тип результирущего значения 2 столбца</typeparam>
    /// <param name="aCmd">Выполняемая команда</param>
    /// <param name="rValue1">Первое свойство результата</param>
    /// <param name="rValue2">Второе свойство результата</param>
    /// <param name="aDefault1">Первое значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    /// <param name="aDefault2">Второе значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    public static void QueryFirstOrDefault<T1, T2>(this SqlCommand aCmd, out T1 rValue1, out T2 rValue2, 
        T1 aDefault1 = default, T2 aDefault2 = default)  
    {
        // Columns are read by position 0 and 1, so the query's select list has to match the order
        // of T1 and T2. A result with fewer columns fails when the missing column is read.
        using var reader = aCmd.ExecuteReader(CommandBehavior.SingleRow | CommandBehavior.SingleResult);
        if(reader.Read())
        {
            // Each column is converted independently. A NULL column gets its type default, while
            // aDefaultN is used only when no row came back.
            ReadReaderColumn(reader, 0, out rValue1);
            ReadReaderColumn(reader, 1, out rValue2);
        }
        else
        {
            rValue1 = aDefault1;
            rValue2 = aDefault2;
        }
    }

    /// <summary>
    /// Выполнить aCmd.ExecuteReader() и прочитать первую запись, вернуть значения первых трех полей в rValueN
    /// или aDefaultN, если результатом запроса NULL или не было записей. 
    /// </summary>
    /// <typeparam name="T1">Тип результирущего значения 1 столбца</typeparam>
    /// <typeparam name="T2">Тип результирущего значения 2 столбца</typeparam>
    /// <typeparam name="T3">Тип результирущего значения 3 столбца</typeparam>
    /// <param name="aCmd">Выполняемая команда</param>
    /// <param name="rValue1">Первое свойство результата</param>
    /// <param name="rValue2">Второе свойство результата</param>
    /// <param name="rValue3">Третье свойство результата</param>
    /// <param name="aDefault1">Первое значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    /// <param name="aDefault2">Второе значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    /// <param name="aDefault3">Третье значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    public static void QueryFirstOrDefault<T1, T2, T3>(this SqlCommand aCmd, out T1 rValue1, out T2 rValue2, out T3 rValue3, 
        T1 aDefault1 = default, T2 aDefault2 = default, T3 aDefault3 = default)  
    {
        // Positional read of columns 0 to 2. The column order in the query must match T1 to T3.
        using var reader = aCmd.ExecuteReader(CommandBehavior.SingleRow | CommandBehavior.SingleResult);
        if(reader.Read())
        {
            ReadReaderColumn(reader, 0, out rValue1);
            ReadReaderColumn(reader, 1, out rValue2);
            ReadReaderColumn(reader, 2, out rValue3);
        }
        else
        {
            rValue1 = aDefault1;
            rValue2 = aDefault2;
            rValue3 = aDefault3;
        }
    }

    /// <summary>
    /// Выполнить aCmd.ExecuteReader() и прочитать первую запись, вернуть значения первых четырех полей в rValueN
    /// или aDefaultN, если результатом запроса NULL или не было записей. 
    /// </summary>
    /// <typeparam name="T1">Тип результирущего значения 1 столбца</typeparam>
    /// <typeparam name="T2">Тип результирущего значения 2 столбца</typeparam>
    /// <typeparam name="T3">Тип результирущего значения 3 столбца</typeparam>
    /// <typeparam name="T4">Тип результирущего значения 4 столбца</typeparam>
    /// <param name="aCmd">Выполняемая команда</param>
    /// <param name="rValue1">Первое свойство результата</param>
    /// <param name="rValue2">Второе свойство результата</param>
    /// <param name="rValue3">Третье свойство результата</param>
    /// <param name="rValue4">Четвертое свойство результата</param>
    /// <param name="aDefault1">Первое значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    /// <param name="aDefault2">Второе значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    /// <param name="aDefault3">Третье значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    /// <param name="aDefault4">Четвертое значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    public static void QueryFirstOrDefault<T1, T2, T3, T4>(this SqlCommand aCmd, out T1 rValue1, out T2 rValue2, out T3 rValue3, out T4 rValue4, 
        T1 aDefault1 = default, T2 aDefault2 = default, T3 aDefault3 = default, T4 aDefault4 = default)  
    {
        // Positional read of columns 0 to 3. The column order in the query must match T1 to T4.
        using var reader = aCmd.ExecuteReader(CommandBehavior.SingleRow | CommandBehavior.SingleResult);
        if(reader.Read())
        {
            ReadReaderColumn(reader, 0, out rValue1);
            ReadReaderColumn(reader, 1, out rValue2);
            ReadReaderColumn(reader, 2, out rValue3);
            ReadReaderColumn(reader, 3, out rValue4);
        }
        else
        {
            rValue1 = aDefault1;
            rValue2 = aDefault2;
            rValue3 = aDefault3;
            rValue4 = aDefault4;
        }
    }


    /// <summary>
    /// Выполнить aCmd.ExecuteReader() и прочитать первую запись, вернуть значения первых пяти полей в rValueN
    /// или aDefaultN, если результатом запроса NULL или не было записей. 
    /// </summary>
    /// <typeparam name="T1">Тип результирущего значения 1 столбца</typeparam>
    /// <typeparam name="T2">Тип результирущего значения 2 столбца</typeparam>
    /// <typeparam name="T3">Тип результирущего значения 3 столбца</typeparam>
    /// <typeparam name="T4">Тип результирущего значения 4 столбца</typeparam>
    /// <typeparam name="T5">Тип результирущего значения 5 столбца</typeparam>
    /// <param name="aCmd">Выполняемая команда</param>
    /// <param name="rValue1">Первое свойство результата</param>
    /// <param name="rValue2">Второе свойство результата</param>
    /// <param name="rValue3">Третье свойство результата</param>
    /// <param name="rValue4">Четвертое свойство результата</param>
    /// <param name="rValue5">Пятое свойство результата</param>
    /// <param name="aDefault1">Первое значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    /// <param name="aDefault2">Второе значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    /// <param name="aDefault3">Третье значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    /// <param name="aDefault4">Четвертое значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    /// <param name="aDefault5">Пятое значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    public static void QueryFirstOrDefault<T1, T2, T3, T4, T5>(this SqlCommand aCmd, out T1 rValue1, out T2 rValue2, out T3 rValue3, 
        out T4 rValue4, out T5 rValue5, 
        T1 aDefault1 = default, T2 aDefault2 = default, T3 aDefault3 = default, T4 aDefault4 = default, T5 aDefault5 = default)  
    {
        // Positional read of columns 0 to 4. The column order in the query must match T1 to T5.
        using var reader = aCmd.ExecuteReader(CommandBehavior.SingleRow | CommandBehavior.SingleResult);
        if(reader.Read())
        {
            ReadReaderColumn(reader, 0, out rValue1);
            ReadReaderColumn(reader, 1, out rValue2);
            ReadReaderColumn(reader, 2, out rValue3);
            ReadReaderColumn(reader, 3, out rValue4);
            ReadReaderColumn(reader, 4, out rValue5);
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

    /// <summary>
    /// Выполнить aCmd.ExecuteReader() и прочитать первую запись, вернуть значения первых шести полей в rValueN
    /// или aDefaultN, если результатом запроса NULL или не было записей. 
    /// </summary>
    /// <typeparam name="T1">Тип результирущего значения 1 столбца</typeparam>
    /// <typeparam name="T2">Тип результирущего значения 2 столбца</typeparam>
    /// <typeparam name="T3">Тип результирущего значения 3 столбца</typeparam>
    /// <typeparam name="T4">Тип результирущего значения 4 столбца</typeparam>
    /// <typeparam name="T5">Тип результирущего значения 5 столбца</typeparam>
    /// <typeparam name="T6">Тип результирущего значения 6 столбца</typeparam>
    /// <param name="aCmd">Выполняемая команда</param>
    /// <param name="rValue1">Первое свойство результата</param>
    /// <param name="rValue2">Второе свойство результата</param>
    /// <param name="rValue3">Третье свойство результата</param>
    /// <param name="rValue4">Четвертое свойство результата</param>
    /// <param name="rValue5">Пятое свойство результата</param>
    /// <param name="rValue6">Шестое свойство результата</param>
    /// <param name="aDefault1">Первое значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    /// <param name="aDefault2">Второе значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    /// <param name="aDefault3">Третье значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    /// <param name="aDefault4">Четвертое значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    /// <param name="aDefault5">Пятое значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    /// <param name="aDefault6">Шестое значение по умолчанию, по умолчанию для Nullable полей defaultValue</param>
    public static void QueryFirstOrDefault<T1, T2, T3, T4, T5, T6>(this SqlCommand aCmd, out T1 rValue1, out T2 rValue2, out T3 rValue3, 
        out T4 rValue4, out T5 rValue5, out T6 rValue6, 
        T1 aDefault1 = default, T2 aDefault2 = default, T3 aDefault3 = default, T4 aDefault4 = default, T5 aDefault5 = default, 
        T6 aDefault6 = default)  
    {
        // Positional read of columns 0 to 5. The column order in the query must match T1 to T6.
        using var reader = aCmd.ExecuteReader(CommandBehavior.SingleRow | CommandBehavior.SingleResult);
        if(reader.Read())
        {
            ReadReaderColumn(reader, 0, out rValue1);
            ReadReaderColumn(reader, 1, out rValue2);
            ReadReaderColumn(reader, 2, out rValue3);
            ReadReaderColumn(reader, 3, out rValue4);
            ReadReaderColumn(reader, 4, out rValue5);
            ReadReaderColumn(reader, 5, out rValue6);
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

    /// <summary>
    /// Прочитать колонку aColumnIndex из aReader в объект rValue. 
    /// </summary>
    /// <typeparam name="T">Тип объекта rValue</typeparam>
    /// <param name="aReader">Прочитанная запись</param>
    /// <param name="aColumnIndex">Индекс колонки записи</param>
    /// <param name="rValue">Объект T Значение колонки aColumnIndex. Не-nullable типы getter заменяются на default&lt;T&gt; </param>
    private static void ReadReaderColumn<T>(SqlDataReader aReader, int aColumnIndex, out T rValue)
    {
        // T is matched against an exact list of types and nothing else. Adding a type to
        // QueryFirstOrDefault results requires adding a branch here. bool, decimal and double, for
        // example, end in the InvalidCastException below.
        Type vTarget = typeof(T);

        if(vTarget == typeof(int))
        {
            // A NULL column gives 0 here, not the caller's aDefault. In the QueryFirstOrDefault
            // methods with out values, aDefaultN only applies when there is no row at all.
            rValue = CastTo<T>.From(XGetInt32(aReader, aColumnIndex, 0));
        }
        else if(vTarget == typeof(string))
        {
            rValue = CastTo<T>.From(XGetString(aReader, aColumnIndex));
        }
        else if(vTarget == typeof(int?))
        {
            rValue = CastTo<T>.From(XGetInt32OrNull(aReader, aColumnIndex));
        }
        else if(vTarget == typeof(Guid))
        {
            rValue = CastTo<T>.From(XGetGuid(aReader, aColumnIndex));
        }
        else if(vTarget == typeof(Guid?))
        {
            rValue = CastTo<T>.From(XGetGuidOrNull(aReader, aColumnIndex));
        }
        else if(vTarget == typeof(Int64))
        {
            rValue = CastTo<T>.From(XGetInt64(aReader, aColumnIndex, 0L));
        }
        else if(vTarget == typeof(Int64?))
        {
            rValue = CastTo<T>.From(XGetInt64OrNull(aReader, aColumnIndex));
        }
        else if(vTarget == typeof(Int16))
        {
            rValue = CastTo<T>.From(XGetInt16(aReader, aColumnIndex, 0));
        }
        else if(vTarget == typeof(Int16?))
        {
            rValue = CastTo<T>.From(XGetInt16OrNull(aReader, aColumnIndex));
        }
        else if(vTarget == typeof(byte))
        {
            rValue = CastTo<T>.From(XGetByte(aReader, aColumnIndex, 0));
        }
        else if(vTarget == typeof(byte?))
        {
            rValue = CastTo<T>.From(XGetByteOrNull(aReader, aColumnIndex));
        }
        else if(vTarget == typeof(DateTime))
        {
            // DateTime columns are read through the date-only reader, so any time part is cut off.
            // A [datetime] 2020-03-05 14:30 arrives as 2020-03-05 00:00.
            rValue = CastTo<T>.From(XGetDate(aReader, aColumnIndex));
        }
        else if(vTarget == typeof(DateTime?))
        {
            // The nullable DateTime is truncated to the date the same way. Use XGetDateTimeOrNull
            // directly when the time part is needed.
            rValue = CastTo<T>.From(XGetDateOrNull(aReader, aColumnIndex));
        }
        else
        {
            // The failure happens at read time, after the command has already run.
            throw new InvalidCastException("ReadReaderColumn: тип " + vTarget.ToString() + " не поддерживается.");
        }
    }


}
