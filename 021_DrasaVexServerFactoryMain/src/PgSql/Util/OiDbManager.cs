using DrasaVex.Server.Factory.Main.PgSqlServer;
using NLog;
using Npgsql;
using System;
using Csla.Data;
using Csla.Data.EF6;
using System.Data.Entity;
using System.Data.Entity.Core.Objects;
using System.Data;
using System.Transactions;
using System.Data.Entity.Infrastructure;

using System.Data.SqlClient;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Server.Factory.Main.PgSql.Util
{
    /// <summary>
    /// Класс обеспечивает управление коннекшнами к базе данных, с обеспечением потокобезопасности и производительности.
    /// Является "легковесной" оберткой над функционалом Entity Framework 6.x,
    /// причем  под "легковесностью" здесь понимается отсутствие лишнего "жира" - функционала,
    /// который есть в EF, но которым нужно для конкретных процедур пользоваться с осторожностью или не пользоваться вовсе.
    /// Основным объектом, с которым имеет дело вызывающий код, является ссылка на  контекст (B2PgDbContext), через которую идет работа с базой
    /// </summary>
    public class OiDbManager : IDisposable
    {
        // Контекст EF - основной член класса, через ссылку на который выполняются все операции с базой
        DbContextManager<B2PgDbContext> fDbManager = null;

        // Коннекшн - вспомогательный член класса, ссылка через которую выполняются операции, где не важны транзакции EF и необходим IDbCommand
        ConnectionManager<NpgsqlConnection> fConnManager = null;

        // Индикатор того, является ли текущая инстанция владельцем fDbManager (fDbManager порожден текущей инстанцией)
        bool fIsOwningDbManager = false;
        // Индикатор того, является ли текущая инстанция владельцем fConnManager (fConnManager порожден текущей инстанцией)
        bool fIsOwningConnManager = false;    
    
        // Индикатор того, находимся ли в процессе уничтожения объекта
        bool fIsDisposed = false;

        // Dispose-патерн упрощенный, т.к. нет необходимости переопределять финализатор
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        // Основной метод Dispose
        protected virtual void Dispose(Boolean aDisposing)
        {
            // The flag is set before resources are released, so a repeated Dispose does nothing.
            if (aDisposing && !fIsDisposed)
            {
                fIsDisposed = true;

          // Освобождаем контекст, если он был порожден данным экземпляром
          if (fIsOwningDbManager && fDbManager != null)
          {
              fDbManager.Dispose();
          }
          // Reference is cleared either way, so after disposal the properties return null instead
          // of creating a new manager.
          fDbManager = null; // Контекст необходимо убрать из памяти
          fIsOwningDbManager = false;

          // Освобождаем коннекшн, если он был порожден данным экземпляром
          if (fIsOwningConnManager && fConnManager != null)
          {
              fConnManager.Dispose();
          }
          fConnManager = null;
          fIsOwningConnManager = false;
           }
        }

        // Свойства

        public DbContextManager<B2PgDbContext> DbManager
        {
            get
            {
                // The manager is obtained lazily on first access, and this instance becomes
                // responsible for disposing it.
                if (fDbManager == null && !fIsDisposed)
                {
                    // Для исключения ошибки в многопотоке. Использовать новый экземпляр контекста для вызова в данном потоке.
                    fIsOwningDbManager = true;
                    fDbManager = DbContextManager<B2PgDbContext>.GetManager("B2PgDbContext");
                }
                return fDbManager;
            }
        }
        // Плуги для удобства использования
        public B2PgDbContext DbContext
        {
            // Throws NullReferenceException after disposal, because DbManager then returns null.
            get  {  return DbManager.DbContext;  }
        }

        public ConnectionManager<NpgsqlConnection> ConnManager
        {
            get
            {
                // Same lazy pattern as DbManager, but the connection manager is a separate scope
                // from the EF context.
                if (fConnManager == null && !fIsDisposed)
                {
            // Для исключения ошибки в многопотоке. Использовать новый экземпляр контекста для вызова в данном потоке.
                    fIsOwningConnManager = true;
                    fConnManager = ConnectionManager<NpgsqlConnection>.GetManager("B2PgDbContext");
                }
                return fConnManager;
            }
        }

        public TransactionManager<NpgsqlConnection, NpgsqlTransaction> GetTranManager()
        {
            // The caller owns the returned manager and has to dispose it; this instance does not
            // track it.
            return TransactionManager<NpgsqlConnection, NpgsqlTransaction>.GetManager("B2PgDbContext");
        }

        public NpgsqlTransaction BeginTransaction()
        {
            // The connection is used without an open check, so it must already be open when this
            // is called.
            return ConnManager.Connection.BeginTransaction();
        }
    }

}
