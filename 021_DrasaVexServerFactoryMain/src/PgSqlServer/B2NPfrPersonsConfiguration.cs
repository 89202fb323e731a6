/*
 * Maps person records to b2n_pfr_persons with a caller-assigned uuid key, the column mappings and
 * six foreign keys. Only one link is required: EmployerTpId must reference a B2NTaxPayer row. The
 * other five follow nullable id columns: two addresses, citizenship, a foreign country, and
 * PassportId to B2NCertificate. No relationship cascades on delete, so deleting a referenced row
 * is not carried over to the person rows.
 */
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NPfrPersonsConfiguration
        : EntityTypeConfiguration<B2NPfrPersons>
    {
        /// <summary>
        /// Falls back to the context's default schema through the schema-taking constructor.
        /// </summary>
        public B2NPfrPersonsConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }
        
        public B2NPfrPersonsConfiguration(string schema)
        {
            ToTable("b2n_pfr_persons", schema);
            HasKey(x => x.Id);

            // Id is not generated by the database, so it must be set before the row is added.
            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.EmployerTpId).HasColumnName("employer_tp_id").HasColumnType("uuid").IsRequired();
            Property(x => x.Surname).HasColumnName("surname").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.Name).HasColumnName("name").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.Patronymic).HasColumnName("patronymic").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.TabNumber).HasColumnName("tab_number").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.Snils).HasColumnName("snils").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.Inn).HasColumnName("inn").HasColumnType("varchar").IsOptional().HasMaxLength(20);
            // IsDismissed is NOT NULL while DismissDate is nullable. The mapping does not tie the
            // two together, so any agreement between them is up to the code that writes them.
            Property(x => x.IsDismissed).HasColumnName("is_dismissed").HasColumnType("bool").IsRequired();
            // PostgreSQL date columns hold no time of day, so only the date part of DismissDate
            // and BirthDate is kept.
            Property(x => x.DismissDate).HasColumnName("dismiss_date").HasColumnType("date").IsOptional();
            Property(x => x.BirthDate).HasColumnName("birth_date").HasColumnType("date").IsOptional();
            // BirthPlaceType and IsActualAddress are required int2 columns, while Gender and
            // ResidentStatus, also int2, may be null.
            Property(x => x.BirthPlaceType).HasColumnName("birth_place_type").HasColumnType("int2").IsRequired();
            Property(x => x.BirthCountry).HasColumnName("birth_country").HasColumnType("varchar").IsOptional().HasMaxLength(200);
            Property(x => x.BirthRegion).HasColumnName("birth_region").HasColumnType("varchar").IsOptional().HasMaxLength(200);
            Property(x => x.BirthDistrict).HasColumnName("birth_district").HasColumnType("varchar").IsOptional().HasMaxLength(200);
            Property(x => x.BirthCity).HasColumnName("birth_city").HasColumnType("varchar").IsOptional().HasMaxLength(200);
            Property(x => x.Gender).HasColumnName("gender").HasColumnType("int2").IsOptional();
            Property(x => x.CitizenshipId).HasColumnName("citizenship_id").HasColumnType("int4").IsOptional();
            // RegAddressId and ActualAddressId are separate nullable uuid columns, and each one
            // drives its own relationship below.
            Property(x => x.RegAddressId).HasColumnName("reg_address_id").HasColumnType("uuid").IsOptional();
            Property(x => x.IsActualAddress).HasColumnName("is_actual_address").HasColumnType("int2").IsRequired();
            Property(x => x.ActualAddressId).HasColumnName("actual_address_id").HasColumnType("uuid").IsOptional();
            Property(x => x.HomePhone).HasColumnName("home_phone").HasColumnType("varchar").IsOptional().HasMaxLength(100);
            Property(x => x.WorkPhone).HasColumnName("work_phone").HasColumnType("varchar").IsOptional().HasMaxLength(100);
            Property(x => x.ResidentStatus).HasColumnName("resident_status").HasColumnType("int2").IsOptional();
            Property(x => x.ForeignCountryId).HasColumnName("foreign_country_id").HasColumnType("int4").IsOptional();
            Property(x => x.ForeignAddress).HasColumnName("foreign_address").HasColumnType("varchar").IsOptional().HasMaxLength(250);
            Property(x => x.InnForeign).HasColumnName("inn_foreign").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.PassportId).HasColumnName("passport_id").HasColumnType("uuid").IsOptional();
            // The U-prefixed name fields share the 50-character limit of Surname, Name and
            // Patronymic.
            Property(x => x.USurname).HasColumnName("u_surname").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.UName).HasColumnName("u_name").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.UPatronymic).HasColumnName("u_patronymic").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.CustomId).HasColumnName("custom_id").HasColumnType("varchar").IsOptional().HasMaxLength(250);
            
            // Foreign keys
            HasOptional(a => a.ActualAddress).WithMany(b => b.B2NPfrPersons_ActualAddressId).HasForeignKey(c => c.ActualAddressId).WillCascadeOnDelete(false);
            // The foreign key for the B2NCertificate link is PassportId, not a column named after
            // the navigation.
            HasOptional(a => a.B2NCertificate).WithMany(b => b.B2NPfrPersons).HasForeignKey(c => c.PassportId).WillCascadeOnDelete(false);
            // Citizenship, ForeignCountry, RegAddress and ActualAddress each name a distinct
            // inverse collection. This way EF pairs every foreign key with exactly one collection
            // instead of inferring the pairing.
            HasOptional(a => a.Citizenship).WithMany(b => b.B2NPfrPersons_CitizenshipId).HasForeignKey(c => c.CitizenshipId).WillCascadeOnDelete(false);
            HasOptional(a => a.ForeignCountry).WithMany(b => b.B2NPfrPersons_ForeignCountryId).HasForeignKey(c => c.ForeignCountryId).WillCascadeOnDelete(false);
            HasOptional(a => a.RegAddress).WithMany(b => b.B2NPfrPersons_RegAddressId).HasForeignKey(c => c.RegAddressId).WillCascadeOnDelete(false);
            // This is the only required link: EmployerTpId is NOT NULL, so a person row cannot be
            // saved without an employer id.
            HasRequired(a => a.B2NTaxPayer).WithMany(b => b.B2NPfrPersons).HasForeignKey(c => c.EmployerTpId).WillCascadeOnDelete(false);
        }
    }
}
