/*
 * Wraps a Util.OiDbManager behind the IOiDbManager interface, creating it lazily on first access
 * to any of its four members and disposing it once when the keeper is disposed. After disposal
 * every member throws ObjectDisposedException, so a keeper serves a single using block.
 */
using System;
using DrasaVex.Server.Factory.Main.SqlServer.Workflow;

namespace DrasaVex.Server.Factory.Main.SqlServer.WcfQueryDispatcher
{
    public class WcfDbContextKeeper : WcfQueries.IOiDbManager, IDisposable
    { // дублирует CSLA.Data.EF6.DbContextManager, но не содержит "!__static.noRelease.(((("
        #region fields

        private Util.OiDbManager fMan = null;
        /// <summary>
        /// Set together with fMan when the manager is created here; Dispose releases fMan only
        /// while this is true.
        /// </summary>
        private bool fIsOwningMan = false;
        private bool fIsDisposed = false;

        #endregion //fields

        #region .ctor
        public WcfDbContextKeeper() : base()
        {
        }
        #endregion //.ctor

        #region Guts
        private Util.OiDbManager Man
        {
            get
            {
                if(fIsDisposed)
                    throw new ObjectDisposedException("SqlServer.WcfDbContextKeeper");
                if(fMan == null)
                {
                    fMan = new Util.OiDbManager();
                    fIsOwningMan = true;
                }
                return fMan;
            }
        }

        #region IDisposable

        /// <summary>
        /// Explicit implementation, so Dispose is reached through IDisposable, for example by a
        /// using statement.
        /// </summary>
        void IDisposable.Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        protected virtual void Dispose(bool aDisposing)
        {
            // Runs its body once: the flag is set first, so a second Dispose does nothing, and a
            // call with aDisposing false never releases the manager.
            if(aDisposing && !fIsDisposed)
            {
                fIsDisposed = true;
                if(fIsOwningMan && fMan != null)
                    fMan.Dispose();
                fMan = null;
                fIsOwningMan = false;
            }
        }
        #endregion //IDisposable

        #endregion //Guts

        #region IOiDbManager
        public Csla.Data.EF6.DbContextManager<B2SqlDbContext> DbManager
        { // админам виднее
            get { return Man.DbManager; }
        }
        public B2SqlDbContext DbContext
        {
            get { return Man.DbContext; }
        }
        public Csla.Data.ConnectionManager<System.Data.SqlClient.SqlConnection> ConnManager
        {
            get { return Man.ConnManager; }
        }
        public Csla.Data.TransactionManager<System.Data.SqlClient.SqlConnection, System.Data.SqlClient.SqlTransaction> GetTranManager()
        {
            return Man.GetTranManager();
        }

        #endregion //IOiDbManager

    }
}
