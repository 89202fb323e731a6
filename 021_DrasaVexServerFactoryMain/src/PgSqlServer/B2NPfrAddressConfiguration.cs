/*
 * Maps the address entity onto the b2n_pfr_address table with Entity Framework 6 fluent
 * configuration. It sets the table and schema, the key, and each column's name, PostgreSQL type,
 * nullability and length. It also adds two optional links to lookup rows. The parameterless
 * constructor only forwards the context's default schema, so both constructors run the same
 * mapping. None of this takes effect until the class is added to the model builder's
 * configurations.
 */
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NPfrAddressConfiguration
        : EntityTypeConfiguration<B2NPfrAddress>
    {
        /// <summary>
        /// Used when no schema is given: it reads B2PgDbContext.PgSchema and passes it to the
        /// schema-taking constructor below.
        /// </summary>
        public B2NPfrAddressConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }
        
        public B2NPfrAddressConfiguration(string schema)
        {
            ToTable("b2n_pfr_address", schema);
            HasKey(x => x.Id);

            // The key is a uuid with database generation turned off, so the code that creates an
            // address must fill Id itself before saving.
            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.AddressType).HasColumnName("address_type").HasColumnType("int2").IsRequired();
            // IsOptional makes the column nullable. HasMaxLength sets the varchar length and also
            // lets EF validation reject a longer string on save, such as a 26-character KladrCode.
            Property(x => x.KladrCode).HasColumnName("kladr_code").HasColumnType("varchar").IsOptional().HasMaxLength(25);
            Property(x => x.CountryId).HasColumnName("country_id").HasColumnType("int4").IsOptional();
            Property(x => x.ZipCode).HasColumnName("zip_code").HasColumnType("varchar").IsOptional().HasMaxLength(6);
            Property(x => x.RegionId).HasColumnName("region_id").HasColumnType("int4").IsOptional();
            Property(x => x.Area).HasColumnName("area").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.City).HasColumnName("city").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.Locality).HasColumnName("locality").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.Street).HasColumnName("street").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.House).HasColumnName("house").HasColumnType("varchar").IsOptional().HasMaxLength(20);
            Property(x => x.Build).HasColumnName("build").HasColumnType("varchar").IsOptional().HasMaxLength(20);
            Property(x => x.Apartment).HasColumnName("apartment").HasColumnType("varchar").IsOptional().HasMaxLength(20);
            Property(x => x.AbArea).HasColumnName("ab_area").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.AbCity).HasColumnName("ab_city").HasColumnType("varchar").IsOptional().HasMaxLength(10);
            Property(x => x.AbLocality).HasColumnName("ab_locality").HasColumnType("varchar").IsOptional().HasMaxLength(10);
            Property(x => x.AbStreet).HasColumnName("ab_street").HasColumnType("varchar").IsOptional().HasMaxLength(10);
            Property(x => x.AbHouse).HasColumnName("ab_house").HasColumnType("varchar").IsOptional().HasMaxLength(10);
            Property(x => x.AbBuild).HasColumnName("ab_build").HasColumnType("varchar").IsOptional().HasMaxLength(10);
            Property(x => x.AbApartment).HasColumnName("ab_apartment").HasColumnType("varchar").IsOptional().HasMaxLength(10);
            Property(x => x.NonStruct).HasColumnName("non_struct").HasColumnType("varchar").IsOptional().HasMaxLength(255);
            
            // Foreign keys
            HasOptional(a => a.B2NNsiCountry).WithMany(b => b.B2NPfrAddress).HasForeignKey(c => c.CountryId).WillCascadeOnDelete(false);
            // Both links are optional because CountryId and RegionId are nullable. Cascade delete
            // is off, so removing a country or region row does not delete the addresses that point
            // at it.
            HasOptional(a => a.B2NNsiRegion).WithMany(b => b.B2NPfrAddress).HasForeignKey(c => c.RegionId).WillCascadeOnDelete(false);
        }
    }
}
