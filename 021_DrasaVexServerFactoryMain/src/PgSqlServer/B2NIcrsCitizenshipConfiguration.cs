/*
 * Maps the B2NIcrsCitizenship entity onto table b2n_icrs_citizenship for Entity Framework 6. The
 * constructor sets the table and schema and the key. It gives each property a PostgreSQL type,
 * nullability, a length limit and a snake_case column name. Last, it links the row to an optional
 * legal person and an optional private person.
 */
using System.Data.Entity.Infrastructure.Annotations;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System.ComponentModel.DataAnnotations;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.Data.Entity.ModelConfiguration.Conventions;

    public class B2NIcrsCitizenshipConfiguration : EntityTypeConfiguration<B2NIcrsCitizenship>
    {
        /// <summary>
        /// The parameterless form takes its schema from B2PgDbContext.PgSchema, and the other
        /// constructor maps the entity into whatever schema the caller passes.
        /// </summary>
        public B2NIcrsCitizenshipConfiguration() : this(B2PgDbContext.PgSchema) { }
        public B2NIcrsCitizenshipConfiguration(string schema)
        {
            ToTable("b2n_icrs_citizenship", schema);

            HasKey(x => x.Id);
            // DatabaseGeneratedOption.None makes EF send the Id it holds on insert instead of
            // reading one back, so callers must assign a unique id before saving.
            Property(x => x.Id).HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None).HasColumnName(@"id");
            Property(x => x.LegalPersonId).HasColumnType("int4").IsOptional().HasColumnName(@"legal_person_id");
            Property(x => x.PrivatePersonId).HasColumnType("int4").IsOptional().HasColumnName(@"private_person_id");
            Property(x => x.CountryCode).HasColumnType("varchar").IsOptional().HasMaxLength(5).HasColumnName(@"country_code");
            Property(x => x.TinCode).HasColumnType("varchar").IsOptional().HasMaxLength(100).HasColumnName(@"tin_code");
            Property(x => x.ReasonNoTin).HasColumnType("varchar").IsOptional().HasMaxLength(5).HasColumnName(@"reason_no_tin");
            Property(x => x.ReasonNoTinDesc).HasColumnType("varchar").IsOptional().HasMaxLength(200).HasColumnName(@"reason_no_tin_desc");
            Property(x => x.Idtype).HasColumnType("varchar").IsOptional().HasMaxLength(3).HasColumnName(@"idtype");
            Property(x => x.ResultCode).HasColumnType("varchar").IsOptional().HasMaxLength(3).HasColumnName(@"result_code");
            Property(x => x.ResultCodeOffshore).HasColumnType("varchar").IsOptional().HasMaxLength(30).HasColumnName(@"result_code_offshore");
            Property(x => x.ForeignStateConnection).HasColumnType("int2").IsOptional().HasColumnName(@"foreign_state_connection");

            // Foreign keys
            HasOptional(a => a.B2NIcrsLegalPerson).WithMany(b => b.B2NIcrsCitizenship).HasForeignKey(c => c.LegalPersonId);
            // Both links are optional many-to-one, so LegalPersonId and PrivatePersonId stay
            // nullable. Nothing here requires exactly one of them to be set, so a row may
            // reference either owner, both or neither.
            HasOptional(a => a.B2NIcrsPrivatePerson).WithMany(b => b.B2NIcrsCitizenship).HasForeignKey(c => c.PrivatePersonId);
        }
    }
}
