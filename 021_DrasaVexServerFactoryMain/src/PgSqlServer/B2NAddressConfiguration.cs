/*
 * Describes how the B2NAddress entity is stored in b2n_address. Every column except the uuid key
 * is nullable, each text field has its own varchar limit, and two optional int4 keys link to the
 * country and region lookup entities.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NAddressConfiguration : EntityTypeConfiguration<B2NAddress>
    {
        public B2NAddressConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }

        public B2NAddressConfiguration(string schema)
        {
            ToTable("b2n_address", schema);
            HasKey(x => x.Id);

            // The key is not generated by the database, so each new address needs its Guid set
            // before it is saved.
            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.KladrCode).HasColumnName("kladr_code").HasColumnType("varchar").IsOptional().HasMaxLength(25);
            // This is nullable int4, so an address can exist without a country, and it is the
            // foreign key used by the relationship below.
            Property(x => x.CountryId).HasColumnName("country_id").HasColumnType("int4").IsOptional();
            // The limit is 6 characters, so a six-character value fits while a seven-character one
            // is over the column length.
            Property(x => x.ZipCode).HasColumnName("zip_code").HasColumnType("varchar").IsOptional().HasMaxLength(6);
            Property(x => x.RegionId).HasColumnName("region_id").HasColumnType("int4").IsOptional();
            Property(x => x.Area).HasColumnName("area").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.City).HasColumnName("city").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.Locality).HasColumnName("locality").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.Street).HasColumnName("street").HasColumnType("varchar").IsOptional().HasMaxLength(50);
            Property(x => x.Building).HasColumnName("building").HasColumnType("varchar").IsOptional().HasMaxLength(20);
            Property(x => x.Block).HasColumnName("block").HasColumnType("varchar").IsOptional().HasMaxLength(20);
            Property(x => x.Apartment).HasColumnName("apartment").HasColumnType("varchar").IsOptional().HasMaxLength(20);
            Property(x => x.NonStruct).HasColumnName("non_struct").HasColumnType("varchar").IsOptional().HasMaxLength(255);
            
    		// Relationships
            HasOptional(a => a.B2NNsiCountry).WithMany(b => b.B2NAddress).HasForeignKey(c => c.CountryId).WillCascadeOnDelete(false);
            // Both links are optional and neither is cascaded, so deleting a country or region
            // does not delete the addresses that point to it.
            HasOptional(a => a.B2NNsiRegion).WithMany(b => b.B2NAddress).HasForeignKey(c => c.RegionId).WillCascadeOnDelete(false);
        }
    }
}
