/*
 * Maps the B2NStateAgencyOffice entity to the b2n_state_agency_office table for Entity Framework 6
 * Code First. It sets each property's column name, PostgreSQL type, nullability and length. It
 * also declares two required many-to-one links: to B2NStateAgency through StateAgencyId, and to
 * B2NSubject through SubjectId. Neither link cascades on delete.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NStateAgencyOfficeConfiguration
        : EntityTypeConfiguration<B2NStateAgencyOffice>
    {
        /// <summary>
        /// The parameterless constructor puts the table in the schema held by
        /// B2PgDbContext.PgSchema, so the mapping can be registered without arguments; the other
        /// constructor accepts any schema.
        /// </summary>
        public B2NStateAgencyOfficeConfiguration() : this(B2PgDbContext.PgSchema)
        {}

        public B2NStateAgencyOfficeConfiguration(string schema) 
        {

            ToTable("b2n_state_agency_office", schema);
            HasKey(x => x.Id);

            // With generation set to None, EF sends Id in the INSERT and never expects the
            // database to fill it, so code must assign the Guid before saving.
            Property(x => x.Id)
                .HasColumnName("id")
                .HasColumnType("uuid")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            Property(x => x.StateAgencyId)
                .HasColumnName("state_agency_id")
                .HasColumnType("uuid")
                .IsRequired();

            Property(x => x.Code)
                .HasColumnName("code")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(20);

            Property(x => x.SubjectId)
                .HasColumnName("subject_id")
                .HasColumnType("uuid")
                .IsRequired();

            Property(x => x.Address)
                .HasColumnName("address")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(512);

            Property(x => x.Phone)
                .HasColumnName("phone")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(128);

            Property(x => x.Email)
                .HasColumnName("email")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(128);

            // EndDate goes into a date column, which keeps only the calendar day, so any time of
            // day is lost on save.
            Property(x => x.EndDate)
                .HasColumnName("end_date")
                .HasColumnType("date")
                .IsOptional();

            Property(x => x.ShowOrder)
                .HasColumnName("show_order")
                .HasColumnType("int4")
                .IsOptional();

            Property(x => x.Islocal)
                .HasColumnName("islocal")
                .HasColumnType("bool")
                .IsRequired();

            // With cascade delete off, removing an agency does not remove its offices along with
            // it; the same holds for the subject link below.
            HasRequired(a => a.B2NStateAgency)
                .WithMany(b => b.B2NStateAgencyOffice)
                .HasForeignKey(c => c.StateAgencyId)
                .WillCascadeOnDelete(false);

            HasRequired(a => a.B2NSubject)
                .WithMany(b => b.B2NStateAgencyOffice)
                .HasForeignKey(c => c.SubjectId)
                .WillCascadeOnDelete(false);
        }
    }
}
