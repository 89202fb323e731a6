/*
 * Maps B2NIcrsDul onto table b2n_icrs_dul for Entity Framework 6. It has an application-assigned
 * int4 key, a nullable link to an owning private person and one text column of up to 4000
 * characters. The relationship lets each private person hold many such rows.
 */
using System.Data.Entity.Infrastructure.Annotations;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.ModelConfiguration.Conventions;

    public class B2NIcrsDulConfiguration : EntityTypeConfiguration<B2NIcrsDul>
    {
        public B2NIcrsDulConfiguration() : this(B2PgDbContext.PgSchema) { }
        public B2NIcrsDulConfiguration(string schema)
        {
            ToTable("b2n_icrs_dul", schema);

            HasKey(x => x.Id);
            // The Id is not generated by the database, so it must be set before the row is
            // inserted.
            Property(x => x.Id).HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None).HasColumnName(@"id");
            Property(x => x.PrivatePersonId).HasColumnType("int4").IsOptional().HasColumnName(@"private_person_id");
            Property(x => x.Dul).HasColumnType("varchar").IsOptional().HasMaxLength(4000).HasColumnName(@"dul");

            // Foreign keys
            HasOptional(a => a.B2NIcrsPrivatePerson).WithMany(b => b.B2NIcrsDul).HasForeignKey(c => c.PrivatePersonId);
        }
    }
}
