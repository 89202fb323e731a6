// Stand-in for CSLA .NET (not served): context/connection/transaction managers shared (ref-counted) within a call.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;

namespace Csla.Data
{
    /// <summary>One manager per key and thread; each GetManager adds a reference, each Dispose drops one.</summary>
    public abstract class SharedManager : IDisposable
    {
        /// <summary>
        /// Managers are kept per thread here, whereas CSLA keeps them in
        /// ApplicationContext.LocalContext.
        /// </summary>
        [ThreadStatic] private static Dictionary<string, SharedManager> _open;
        private string _key;
        public int RefCount { get; private set; }

        protected static M Get<M>(string key, Func<M> make) where M : SharedManager
        {
            var open = _open ?? (_open = new Dictionary<string, SharedManager>());
            if (!open.TryGetValue(key, out var m)) { m = make(); m._key = key; open[key] = m; }
            m.RefCount++;
            return (M)m;
        }

        /// <summary>
        /// In this stub, a name missing from the configuration is used directly as the connection
        /// string. CSLA instead throws a configuration error when a database name is not found.
        /// </summary>
        protected static string ConnectionString(string database)
            => ConfigurationManager.ConnectionStrings[database]?.ConnectionString ?? database;

        protected abstract void Close();

        public void Dispose()
        {
            if (RefCount == 0) return;
            if (--RefCount == 0) { _open.Remove(_key); Close(); }
        }
    }

    public class ConnectionManager<C> : SharedManager where C : IDbConnection, new()
    {
        public static ConnectionManager<C> GetManager(string database)
            => Get("cn:" + typeof(C).FullName + ":" + database, () => new ConnectionManager<C>(database));
        private ConnectionManager(string database)
        {
            Connection = new C { ConnectionString = ConnectionString(database) };
            Connection.Open();
        }
        public C Connection { get; }
        protected override void Close() => Connection.Dispose();
    }

    /// <summary>An open connection with one transaction; Commit by the outermost holder commits, otherwise disposal rolls back.</summary>
    public class TransactionManager<C, T> : SharedManager where C : IDbConnection, new() where T : IDbTransaction
    {
        private bool _done;
        public static TransactionManager<C, T> GetManager(string database)
            => Get("tr:" + typeof(C).FullName + ":" + database, () => new TransactionManager<C, T>(database));
        private TransactionManager(string database)
        {
            Connection = new C { ConnectionString = ConnectionString(database) };
            Connection.Open();
            Transaction = (T)Connection.BeginTransaction();
        }
        public C Connection { get; }
        public T Transaction { get; }
        public void Commit()
        {
            if (RefCount > 1 || _done) return;
            Transaction.Commit();
            _done = true;
        }
        protected override void Close()
        {
            try { if (!_done) Transaction.Rollback(); }
            finally { Transaction.Dispose(); Connection.Dispose(); }
        }
    }
}

namespace Csla.Data.EF6
{
    /// <summary>The EF context C built from a connection-string name (or string), shared within one call.</summary>
    public class DbContextManager<C> : SharedManager where C : class, IDisposable
    {
        public static DbContextManager<C> GetManager() => GetManager(null);
        public static DbContextManager<C> GetManager(string database)
            => Get("ef:" + typeof(C).FullName + ":" + database, () => new DbContextManager<C>(database));
        private DbContextManager(string database)
        {
            DbContext = database == null ? (C)Activator.CreateInstance(typeof(C)) : (C)Activator.CreateInstance(typeof(C), database);
        }
        public C DbContext { get; }
        protected override void Close() => DbContext.Dispose();
    }

    /// <summary>Same sharing as DbContextManager, for the few callers that use this name.</summary>
    public class ContextManager<C> : SharedManager where C : class, IDisposable
    {
        public static ContextManager<C> GetManager(string database)
            => Get("cx:" + typeof(C).FullName + ":" + database, () => new ContextManager<C>(database));
        private ContextManager(string database) { DbContext = (C)Activator.CreateInstance(typeof(C), database); }
        public C DbContext { get; }
        public C DataContext => DbContext;
        protected override void Close() => DbContext.Dispose();
    }
}
