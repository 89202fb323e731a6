using System;
using Npgsql;
using Csla;
using Csla.Data;
using Csla.Data.EF6;
using DrasaVex.Domain.WcfServer;
using DrasaVex.Server.Factory.Main.PgSql.WcfQueries;
using DrasaVex.Server.Factory.Main.PgSql.Util;
using DrasaVex.Server.Factory.Main.PgSqlServer;

namespace DrasaVex.Server.Factory.Main.PgSql.WcfQueryDispatcher
{
  /// <summary>
  /// Вокруг текущей БД построен гибридный менеджер. Часть, отвечающая за DbContext, опирается на Entity Framework. А часть, отвечающая 
  /// за Connection и Transaction, опирается на Npgsql либо его аналог. Переход между этими двумя отдельными менеджерами Csla сделать не может.
  /// Поэтому данный класс обеспечивает единый интерфейс для доступа к имеющимся менеджеров.
  ///
  /// Но данный класс не является статическим. Каждый такой объект представляет собой пакет из двух менеджеров. В одном объекте можно 
  /// обратиться только к менеджерам этого пакета, но не общему пулу всех менеджеров.
  /// </summary>
  public class WcfDbContextKeeper : IOiDbManager
  {
    private OiDbManager fMan = null;
    // "Мой" ли менеджер? Если да, то при Dispose буду его уничтожать тоже
    private bool fIsOwningMan = false;

    private bool fIsDisposed = false;

    /// <summary>
    /// The manager is created lazily on first access, and only then does this keeper own it and
    /// dispose it.
    /// </summary>
    private OiDbManager Man
    {
      get
      {
        // Any use after Dispose throws, including reading DbContext or ConnManager.
        if (fIsDisposed)
        {
          throw new ObjectDisposedException("PgSql.WcfDbContextKeeper");
        }

        if (fMan == null)
        {
          fMan = new OiDbManager();
          fIsOwningMan = true;
        }
        return fMan;
      }
    }

    /// <summary>
    /// Уничтожает менеджер, если он был создан данным объектом.
    /// </summary>
    void IDisposable.Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    protected virtual void Dispose(bool aDisposing)
    {
      // The flag makes a second Dispose call do nothing.
      if (aDisposing && !fIsDisposed)
      {
        fIsDisposed = true;

        // A manager this keeper did not create is not disposed here, only released.
        if (fIsOwningMan && fMan != null)
        {
          fMan.Dispose();
        }
        fMan = null;
        fIsOwningMan = false;
      }
    }

    /// <summary>
    /// Менеджер контекста EF для текущей БД
    /// </summary>
    public DbContextManager<B2PgDbContext> DbManager
    {
      get
      {
        return Man.DbManager;
      }
    }

    /// <summary>
    /// Сущность EF контекста
    /// </summary>
    public B2PgDbContext DbContext
    {
      get
      {
        return Man.DbContext;
      }
    }

    /// <summary>
    /// Менеджер соединений для провайдера данных Npgsql
    /// </summary>
    public ConnectionManager<NpgsqlConnection> ConnManager
    {
      get
      {
        return Man.ConnManager;
      }
    }

    /// <summary>
    /// Возвращает менеджер транзакций
    /// </summary>
    public TransactionManager<NpgsqlConnection, NpgsqlTransaction> GetTranManager()
    {
      return Man.GetTranManager();
    }

    /// <summary>
    /// Запускает транзакцию
    /// </summary>
    public NpgsqlTransaction BeginTransaction()
    {
      return Man.BeginTransaction();
    }
  }

  /// <summary>
  /// Контекст, в котором выполняется запрос со стороны WCF-клиента. Обеспечивает интерфейс доступа к общему пулу менеджеров контекстов.
  /// При создании новой БД следует создать новый тип для соответствующего типа запроса, а в этот класс сделать ссылку на типа запроса к соответствующему типу.
  /// </summary>
  class WcfQueryContext : IWcfQueryContext
  {
    public IOiDbManager GetDbManager()
    {
      // Every call returns a new keeper, so callers must dispose it, as with a using block.
      return new WcfDbContextKeeper();
    }

    public Csla.Data.TransactionManager<Npgsql.NpgsqlConnection, Npgsql.NpgsqlTransaction> GetTranManager()
    {
      // The manager name has to match the one the command factories use, so they all join the same
      // context.
      return Csla.Data.TransactionManager<Npgsql.NpgsqlConnection, Npgsql.NpgsqlTransaction>.GetManager("B2PgDbContext");
    }
  }

  /// <summary>
  /// Основной класс-обработчик WCF-запросов, который связывает все приложение для Pg версии SQL-сервера вместе.
  /// </summary>
  public class WcfSqlServerPortal
  {
    /// <summary>
    /// Основная точка входа, в которой осуществляется обработка всех запросов.
    /// </summary>
    /// <param name="aQueryType"></param>
    /// <param name="aArgs"></param>
    /// <returns></returns>
    public static object SingleCall(int aQueryType, object aArgs)
    {
      // Zero means the query type was not set, so it is rejected before the catalogue is searched.
      if (aQueryType == (int)Domain.GenericQueries.QueryType._Unknown) //= 0
      {
        throw new InvalidOperationException("PgSql: Не указан вид запроса.");
      }

      IWcfQueryCaller<WcfQueries.IWcfQueryContext> aQueryCaller = null;

      if ( !Server.Factory.Main.PgSql.WcfQueries.Catalogue.GetWcfQueryCallers().TryGetValue((Domain.GenericQueries.QueryType)aQueryType, out aQueryCaller))
      {
        throw new InvalidOperationException("PgSql: Неизвестный вид запроса.");      
      }

      WcfQueryContext ctx = new WcfQueryContext();     
      // The arguments must arrive as an object array, otherwise the cast throws
      // InvalidCastException.
      object[] args = (object[])aArgs;

      object[] rslt = null;

      rslt = aQueryCaller.Call(ctx, args);

      return rslt;
    }
  }
}
