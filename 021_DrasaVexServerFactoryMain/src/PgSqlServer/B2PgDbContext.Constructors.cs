using Npgsql;
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public partial class B2PgDbContext : DbContext, IB2PgDbContext
    {
        #region Properties

        /// <summary>
        /// Each DbSet property reads and writes its own backing field, so a set assigned from
        /// outside replaces what Entity Framework queries through that property.
        /// </summary>
        /// <summary>
        /// The sets whose names start with B2NV after the prefix are mapped like tables, and
        /// nothing in this class stops writes to them. Whether saving changes works for them
        /// depends on the database objects behind them.
        /// </summary>

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Runs once per AppDomain before the first use of the type, so the initializer setting is
        /// in place before any instance touches the database.
        /// </summary>
        static B2PgDbContext()
        {
            // Passing null turns off Entity Framework database initialization for this context, so
            // the schema is never created, migrated or checked at startup and must already exist
            // in PostgreSQL.
            Database.SetInitializer<B2PgDbContext>(null);
        }

        /// <summary>
        /// Looks up the connection string named B2PgDbContext in the application configuration
        /// file, and throws if it is absent.
        /// </summary>
        public B2PgDbContext() : base("Name=B2PgDbContext")
        {
            // Every constructor ends by calling the partial hook, so any setup added in another
            // part of this class runs whichever constructor is used.
            InitializePartial();
        }

        public B2PgDbContext(string connectionString) : base(connectionString)
        {
            InitializePartial();
        }

        public B2PgDbContext(string connectionString, System.Data.Entity.Infrastructure.DbCompiledModel model) : base(connectionString, model)
        {
            InitializePartial();
        }

        /// <summary>
        /// When contextOwnsConnection is false, the caller keeps ownership and must close and
        /// dispose the connection after the context is disposed.
        /// </summary>
        public B2PgDbContext(System.Data.Common.DbConnection existingConnection, bool contextOwnsConnection) : base(existingConnection, contextOwnsConnection)
        {
            InitializePartial();
        }

        /// <summary>
        /// A precompiled model skips model building for this instance, so it must match the entity
        /// mappings in use.
        /// </summary>
        public B2PgDbContext(System.Data.Common.DbConnection existingConnection, System.Data.Entity.Infrastructure.DbCompiledModel model, bool contextOwnsConnection) : base(existingConnection, model, contextOwnsConnection)
        {
            InitializePartial();
        }

        /// <summary>
        /// The context wraps an existing ObjectContext and disposes it along with itself only when
        /// dbContextOwnsObjectContext is true.
        /// </summary>
        public B2PgDbContext(System.Data.Entity.Core.Objects.ObjectContext objectContext, bool dbContextOwnsObjectContext) : base(objectContext, dbContextOwnsObjectContext)
        {
            InitializePartial();
        }

        #endregion Constructors

        /// <summary>The connection string name, which is also the key the context managers share.</summary>
        public const string Name = "B2PgDbContext", DbContextName = Name, KeyName = Name;

        partial void InitializePartial();

        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            CreateModel(modelBuilder, PgSchema);
        }

        /// <summary>
        /// Only passes through to the base class, so disposal releases what DbContext owns,
        /// including a connection the context owns.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        /// <summary>
        /// Treats three forms as null: a SqlTypes value whose IsNull is true, a CLR null, and
        /// DBNull.Value. For example, SqlInt32.Null returns true, while 0 or an empty string
        /// returns false.
        /// </summary>
        public bool IsSqlParameterNull(NpgsqlParameter param)
        {
            // Reads Value directly, so a null param throws NullReferenceException here instead of
            // returning a result.
            var sqlValue = param.Value;
            // The INullable check runs first because SqlTypes structs are never CLR null and are
            // not DBNull either, so the later comparison would report them as non-null.
            var nullableValue = sqlValue as System.Data.SqlTypes.INullable;
            if (nullableValue != null)
                return nullableValue.IsNull;
            // DBNull.Value is a singleton, so the reference comparison against it is enough.
            return (sqlValue == null) || (sqlValue == System.DBNull.Value);
        }
    }
}
