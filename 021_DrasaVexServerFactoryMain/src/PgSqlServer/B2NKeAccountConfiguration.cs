/*
 * Maps B2NKeAccount to the b2n_ke_account table, in B2PgDbContext.PgSchema unless another schema
 * is passed, as a uuid key plus five nullable varchar columns. No relationship to another entity
 * is configured, so values such as CertificateSn are stored as plain text without a foreign key.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;

// ReSharper disable once CheckNamespace
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// B2NKeAccount Configuration.
    /// </summary>
    public class B2NKeAccountConfiguration : EntityTypeConfiguration<B2NKeAccount>
    {
        public B2NKeAccountConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }

        public B2NKeAccountConfiguration(string schema)
        {
            ToTable("b2n_ke_account", schema);
            HasKey(x => x.Id);

            // Id is not database-generated, so code must assign the Guid before the row is saved.
            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.AccName).HasColumnName("acc_name").HasColumnType("varchar").IsOptional().HasMaxLength(255);
            Property(x => x.AccInn).HasColumnName("acc_inn").HasColumnType("varchar").IsOptional().HasMaxLength(20);
            Property(x => x.AccKpp).HasColumnName("acc_kpp").HasColumnType("varchar").IsOptional().HasMaxLength(20);
            Property(x => x.CertificateSn).HasColumnName("certificate_sn").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.KeAccId).HasColumnName("ke_acc_id").HasColumnType("varchar").IsOptional().HasMaxLength(50);
        }
    }
}
