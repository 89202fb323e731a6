/*
 * Maps B2NSubject to b2n_subject. It has a Guid key assigned by the application, optional Inn and
 * Kpp strings, a required short name, an optional full name and a required small-integer type. The
 * office and tax payer configurations point required, non-cascading foreign keys at this table, so
 * deleting a subject does not remove the rows that refer to it.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NSubjectConfiguration
        : EntityTypeConfiguration<B2NSubject>
    {
        public B2NSubjectConfiguration() : this(B2PgDbContext.PgSchema)
        {}

        public B2NSubjectConfiguration(string schema) 
        {

            ToTable("b2n_subject", schema);
            HasKey(x => x.Id);

            Property(x => x.Id)
                .HasColumnName("id")
                .HasColumnType("uuid")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            // Lengths are maxima, not fixed sizes: varchar(12) also accepts a shorter Inn, and Kpp
            // is capped at 9 in the same way.
            Property(x => x.Inn)
                .HasColumnName("inn")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(12);

            Property(x => x.Kpp)
                .HasColumnName("kpp")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(9);

            Property(x => x.ShortName)
                .HasColumnName("short_name")
                .HasColumnType("varchar")
                .IsRequired()
                .HasMaxLength(500);

            // Type is int2, a 16-bit smallint, so stored values must fit within -32768..32767.
            Property(x => x.Type)
                .HasColumnName("type")
                .HasColumnType("int2")
                .IsRequired();

            Property(x => x.FullName)
                .HasColumnName("full_name")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(500);

        }
    }
}
