/*
 * Maps the B2NActiveClient entity onto the b2n_active_client table for Entity Framework's
 * code-first model. Each property gets an explicit PostgreSQL column name, type, nullability and
 * length, and the optional link to a user is wired through b2n_user_id.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NActiveClientConfiguration : EntityTypeConfiguration<B2NActiveClient>
    {
        /// <summary>
        /// This parameterless form is used when no schema is passed, and it defers to the schema
        /// constructor with B2PgDbContext.PgSchema.
        /// </summary>
        public B2NActiveClientConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }

        public B2NActiveClientConfiguration(string schema)
        {
            ToTable("b2n_active_client", schema);
            HasKey(x => x.Id);

            // DatabaseGeneratedOption.None means the caller must assign the Guid before saving,
            // because EF will not expect the database to produce it.
            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.B2NUserId).HasColumnName("b2n_user_id").HasColumnType("uuid").IsOptional();
            Property(x => x.UserName).HasColumnName("user_name").HasColumnType("varchar").IsRequired().HasMaxLength(250);
            Property(x => x.IpAddress).HasColumnName("ip_address").HasColumnType("varchar").IsOptional().HasMaxLength(100);
            Property(x => x.CompName).HasColumnName("comp_name").HasColumnType("varchar").IsRequired().HasMaxLength(250);
            Property(x => x.CompDomain).HasColumnName("comp_domain").HasColumnType("varchar").IsOptional().HasMaxLength(250);
            // In PostgreSQL, plain timestamp is stored without a time zone.
            Property(x => x.LastActiveTime).HasColumnName("last_active_time").HasColumnType("timestamp").IsRequired();
            Property(x => x.Token).HasColumnName("token").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            
    		// Relationships
            HasOptional(a => a.B2NUser).WithMany(b => b.B2NActiveClient).HasForeignKey(c => c.B2NUserId).WillCascadeOnDelete(false);
        }
    }
}
