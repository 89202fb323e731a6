/*
 * Entity Framework 6 context that exposes four tables as DbSets. OnModelCreating registers each
 * entity's mapping with the parameterless configurations, which place the tables in the dbo
 * schema. The static CreateModel registers the same four mappings on a caller's builder under a
 * schema the caller chooses.
 */
using System.Data.Entity;

namespace DrasaVex.Server.Admin.Data
{
    // B2NAdminDbContext
    public class B2NAdminDbContext : DbContext
    {
        public DbSet<B2NPermConnect> B2NPermConnect { get; set; } // B2N_PERM_CONNECT
        public DbSet<B2NSettings> B2NSettings { get; set; } // B2N_SETTINGS
        public DbSet<B2NEventLog> B2NEventLog { get; set; } // B2N_EVENT_LOG
        public DbSet<B2NVersion> B2NVersion { get; set; } // B2N_VERSION

        /// <summary>
        /// The base call runs first, then the four mappings are added to the builder that EF uses
        /// to build this context's model.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            base.OnModelCreating(modelBuilder);

            modelBuilder.Configurations.Add(new B2NPermConnectConfiguration());
            modelBuilder.Configurations.Add(new B2NSettingsConfiguration());
            modelBuilder.Configurations.Add(new B2NEventLogConfiguration());
            modelBuilder.Configurations.Add(new B2NVersionConfiguration());
        }

        /// <summary>
        /// Does not call the base method. It returns the same builder it was given, so callers can
        /// chain further setup.
        /// </summary>
        public static DbModelBuilder CreateModel(DbModelBuilder modelBuilder, string schema)
        {
            modelBuilder.Configurations.Add(new B2NPermConnectConfiguration(schema));
            modelBuilder.Configurations.Add(new B2NSettingsConfiguration(schema));
            modelBuilder.Configurations.Add(new B2NEventLogConfiguration(schema));
            modelBuilder.Configurations.Add(new B2NVersionConfiguration(schema));
            return modelBuilder;
        }

        public B2NAdminDbContext(string connectionString)
            : base(connectionString)
        {
            // The value is in seconds: 300 lets each command run up to five minutes before it
            // times out.
            Database.CommandTimeout = 300;
        }
    }
}
