/*
 * Maps the B2NIfatcaTin entity to the b2n_ifatca_tin table for Entity Framework. Each column gets
 * its name and PostgreSQL type, and each row has an optional link to one B2NIfatcaSubject. The
 * parameterless constructor only passes B2PgDbContext.PgSchema on to the constructor that does the
 * mapping.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;

// ReSharper disable once CheckNamespace
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// B2NIfatcaTin Configuration.
    /// </summary>
    public class B2NIfatcaTinConfiguration : EntityTypeConfiguration<B2NIfatcaTin>
    {
        public B2NIfatcaTinConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }

        public B2NIfatcaTinConfiguration(string schema)
        {
            ToTable("b2n_ifatca_tin", schema);
            HasKey(x => x.Id);

            // Id uses DatabaseGeneratedOption.None, so the database does not generate it and code
            // must assign it before insert.
            Property(x => x.Id).HasColumnName("id").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.SubjectId).HasColumnName("subject_id").HasColumnType("int4").IsOptional();
            Property(x => x.TinCode).HasColumnName("tin_code").HasColumnType("varchar").IsOptional().HasMaxLength(100);
            Property(x => x.TinCountry).HasColumnName("tin_country").HasColumnType("varchar").IsOptional().HasMaxLength(5);
            HasOptional(a => a.B2NIfatcaSubject).WithMany(b => b.B2NIfatcaTin).HasForeignKey(c => c.SubjectId);
        }
    }
}
