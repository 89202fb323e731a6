/*
 * Maps the private person entity onto the b2n_private_person table for Entity Framework 6 and ties
 * it to four other entities: a required subject and an optional address, certificate and country.
 * All four relationships turn off cascade delete, so removing any of those rows does not remove
 * the people that refer to them.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using DrasaVex.Server.Factory.Main.PgSqlServer;
    using System.Data.Entity;
    using System.Data.Entity.ModelConfiguration;
    using System.ComponentModel.DataAnnotations.Schema;

    // B2NPrivatePerson
    public class B2NPrivatePersonConfiguration : EntityTypeConfiguration<B2NPrivatePerson>
    {
        /// <summary>
        /// Defaults to B2PgDbContext.PgSchema; the second constructor accepts another schema name.
        /// </summary>
        public B2NPrivatePersonConfiguration() : this(B2PgDbContext.PgSchema) { }

        public B2NPrivatePersonConfiguration(string schema)
        {
            ToTable("b2n_private_person", schema);

            // The uuid id is not database-generated, so a value must be assigned before insert.
            HasKey(x => x.Id);

            // Properties
            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.FirstName).IsOptional().HasColumnName("first_name").HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.PatrName).IsOptional().HasColumnName("patr_name").HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.LastName).IsOptional().HasColumnName("last_name").HasColumnType("varchar").HasMaxLength(100);
            // Required, non-null foreign key to the subject, configured at the end of the
            // constructor.
            Property(x => x.SubjectId).HasColumnName("subject_id").HasColumnType("uuid").IsRequired();
            // Required int2 column; this mapping sets no range beyond the 16-bit limit.
            Property(x => x.Gender).HasColumnName("gender").HasColumnType("int2").IsRequired();
            Property(x => x.BirthDate).IsOptional().HasColumnName("birth_date").HasColumnType("date");
            Property(x => x.BirthPlace).IsOptional().HasColumnName("birth_place").HasColumnType("varchar").HasMaxLength(500);
            // Citizenship, identity card and home address ids are nullable foreign keys; a null
            // value means no related row.
            Property(x => x.CitizenshipId).IsOptional().HasColumnName("citizenship_id").HasColumnType("int4");
            Property(x => x.IdentityCardId).IsOptional().HasColumnName("identity_card_id").HasColumnType("uuid");
            Property(x => x.HomeAdressId).IsOptional().HasColumnName("home_adress_id").HasColumnType("uuid");
            Property(x => x.HomePhone).IsOptional().HasColumnName("home_phone").HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.WorkPhone).IsOptional().HasColumnName("work_phone").HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.ForeignAddress).IsOptional().HasColumnName("foreign_address").HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.Email).IsOptional().HasColumnName("email").HasColumnType("varchar").HasMaxLength(100);
            // Capped at 14 characters, much tighter than the 100 to 500 character limits of the
            // other text fields.
            Property(x => x.Snils).IsOptional().HasColumnName("snils").HasColumnType("varchar").HasMaxLength(14);

            
            // Foreign keys
            HasOptional(a => a.B2NAddress).WithMany(b => b.B2NPrivatePerson).HasForeignKey(c => c.HomeAdressId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NCertificate).WithMany(b => b.B2NPrivatePerson).HasForeignKey(c => c.IdentityCardId).WillCascadeOnDelete(false);
            HasOptional(a => a.B2NNsiCountry).WithMany(b => b.B2NPrivatePerson).HasForeignKey(c => c.CitizenshipId).WillCascadeOnDelete(false);
            HasRequired(a => a.B2NSubject).WithMany(b => b.B2NPrivatePerson).HasForeignKey(c => c.SubjectId).WillCascadeOnDelete(false);
        }
    }

}
