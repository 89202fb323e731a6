/*
 * Maps B2NKeOrganization to the b2n_ke_organization table, in B2PgDbContext.PgSchema unless
 * another schema is passed, as a uuid key plus six nullable varchar columns.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;

// ReSharper disable once CheckNamespace
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// B2NKeOrganization Configuration.
    /// </summary>
    public class B2NKeOrganizationConfiguration : EntityTypeConfiguration<B2NKeOrganization>
    {
        public B2NKeOrganizationConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }

        public B2NKeOrganizationConfiguration(string schema)
        {
            ToTable("b2n_ke_organization", schema);
            HasKey(x => x.Id);

            // Id is not database-generated, so code must assign the Guid before the row is saved.
            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.OrgName).HasColumnName("org_name").HasColumnType("varchar").IsOptional().HasMaxLength(255);
            Property(x => x.OrgInn).HasColumnName("org_inn").HasColumnType("varchar").IsOptional().HasMaxLength(20);
            Property(x => x.OrgKpp).HasColumnName("org_kpp").HasColumnType("varchar").IsOptional().HasMaxLength(20);
            // AccountId and CertificateSn are plain varchar(50) columns with no relationship
            // configured here, so nothing in this mapping makes them refer to an existing account
            // or certificate row.
            Property(x => x.AccountId).HasColumnName("account_id").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.CertificateSn).HasColumnName("certificate_sn").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.KeOrgId).HasColumnName("ke_org_id").HasColumnType("varchar").IsOptional().HasMaxLength(50);
        }
    }
}
