using System;

namespace DrasaVex.Server.Factory.Main.SqlServer.Util
{
	/// <summary>
	/// Менеджер соединения с БД для работы через storedProc и EF
	/// </summary>
	public class OiDbManager : IDisposable
	{
		private Csla.Data.EF6.DbContextManager<B2SqlDbContext> fDbManager;
		private Csla.Data.ConnectionManager<System.Data.SqlClient.SqlConnection> fConnManager;
		private bool fIsOwningDbManager;
		private bool fIsOwningConnManager;
		private bool fIsDisposed;

		/// <summary>
		/// Освобождает подключение
		/// </summary>
		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Освобождает подключение
		/// </summary>
		protected virtual void Dispose(bool aDisposing)
		{
			// The flag guards against a second Dispose releasing the managers twice.
			if (aDisposing && !fIsDisposed)
			{
				fIsDisposed = true;

				// Only managers this instance obtained itself are disposed; other references are
				// just dropped.
				if (fIsOwningDbManager && (fDbManager != null))
				{
					fDbManager.Dispose();
				}
				fDbManager = null;
				fIsOwningDbManager = false;

				if (fIsOwningConnManager && (fConnManager != null))
				{
					fConnManager.Dispose();
				}
				fConnManager = null;
				fIsOwningConnManager = false;
			}
		}

		/// <summary>
		/// DbManager
		/// </summary>
		public Csla.Data.EF6.DbContextManager<B2SqlDbContext> DbManager
		{
			get
			{
				// After disposal the manager is not recreated, so the property returns null.
				if ((fDbManager == null) && (!fIsDisposed))
				{
					fIsOwningDbManager = true;
					fDbManager = Csla.Data.EF6.DbContextManager<B2SqlDbContext>.GetManager("B2SqlDbContext");
				}

				return fDbManager;
			}
		}

		/// <summary>
		/// DbContext
		/// </summary>
		/// <value>The db context.</value>
		public B2SqlDbContext DbContext
		{
			get
			{
				// This throws a NullReferenceException after disposal, because DbManager then
				// returns null.
				return this.DbManager.DbContext;
			}
		}

		/// <summary>
		/// Gets the connection manager.
		/// </summary>
		/// <value>The connection manager.</value>
		public Csla.Data.ConnectionManager<System.Data.SqlClient.SqlConnection> ConnManager
		{
			get
			{
				if ((fConnManager == null) && (!fIsDisposed))
				{
					fIsOwningConnManager = true;
					fConnManager = Csla.Data.ConnectionManager<System.Data.SqlClient.SqlConnection>.GetManager("B2SqlDbContext");
				}

				return fConnManager;
			}
		}

		/// <summary>
		/// ADO.NET manager для работы через хранимые процедуры
		/// </summary>
		public Csla.Data.TransactionManager<System.Data.SqlClient.SqlConnection, System.Data.SqlClient.SqlTransaction> GetTranManager()
		{
			// Each call returns a manager that this instance does not track, so the caller has to
			// dispose it.
			return Csla.Data.TransactionManager<System.Data.SqlClient.SqlConnection, System.Data.SqlClient.SqlTransaction>.GetManager("B2SqlDbContext");
		}
	}
}
