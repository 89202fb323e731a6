/*
 * Maps B2NKeCertificates to the b2n_ke_certificates table, in B2PgDbContext.PgSchema unless
 * another schema is passed. The mapping sets a uuid key, nullable text columns, two date columns
 * and a small integer server type, and configures no relationships.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;

// ReSharper disable once CheckNamespace
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// B2NKeCertificates Configuration.
    /// </summary>
    public class B2NKeCertificatesConfiguration : EntityTypeConfiguration<B2NKeCertificates>
    {
        public B2NKeCertificatesConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }

        public B2NKeCertificatesConfiguration(string schema)
        {
            ToTable("b2n_ke_certificates", schema);
            HasKey(x => x.Id);

            // Id is not database-generated, so code must assign the Guid before the row is saved.
            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Owner).HasColumnName("owner").HasColumnType("varchar").IsOptional().HasMaxLength(255);
            // The PostgreSQL date type holds no time of day, so only the calendar day of DateFrom
            // and DateTo is kept in these columns.
            Property(x => x.DateFrom).HasColumnName("date_from").HasColumnType("date").IsOptional();
            Property(x => x.DateTo).HasColumnName("date_to").HasColumnType("date").IsOptional();
            Property(x => x.Fio).HasColumnName("fio").HasColumnType("varchar").IsOptional().HasMaxLength(255);
            Property(x => x.Sn).HasColumnName("sn").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.UlInn).HasColumnName("ul_inn").HasColumnType("varchar").IsOptional().HasMaxLength(20);
            Property(x => x.Issuer).HasColumnName("issuer").HasColumnType("varchar").IsOptional().HasMaxLength(255);
            // int2 is a 16-bit column, so ServerType values must fit in the range -32768 to 32767.
            Property(x => x.ServerType).HasColumnName("server_type").HasColumnType("int2").IsOptional();
        }
    }
}
