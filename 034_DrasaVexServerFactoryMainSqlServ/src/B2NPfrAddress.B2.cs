using System.CodeDom.Compiler;
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations.Schema;

// B2NPfrAddress
namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_PFR_ADDRESS
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NPfrAddressConfiguration : EntityTypeConfiguration<B2NPfrAddress>
    {
        public B2NPfrAddressConfiguration()
            : this("dbo")
        {
        }
 
        public B2NPfrAddressConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PFR_ADDRESS");
            HasKey(x => x.Id);
 
            // Properties
            Property(x => x.Id)
                .HasColumnName("ID")
                .IsRequired()
                .HasColumnType("uniqueidentifier")
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.AddressType)
                .HasColumnName("ADDRESS_TYPE")
                .IsRequired()
                .HasColumnType("tinyint");
            Property(x => x.KladrCode)
                .HasColumnName("KLADR_CODE")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(25);
            Property(x => x.CountryId)
                .HasColumnName("COUNTRY_ID")
                .IsOptional()
                .HasColumnType("int");
            Property(x => x.ZipCode)
                .HasColumnName("ZIP_CODE")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(6);
            Property(x => x.RegionId)
                .HasColumnName("REGION_ID")
                .IsOptional()
                .HasColumnType("int");
            Property(x => x.Area)
                .HasColumnName("AREA")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(50);
            Property(x => x.City)
                .HasColumnName("CITY")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(50);
            Property(x => x.Locality)
                .HasColumnName("LOCALITY")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(50);
            Property(x => x.Street)
                .HasColumnName("STREET")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(50);
            Property(x => x.House)
                .HasColumnName("HOUSE")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(20);
            Property(x => x.Build)
                .HasColumnName("BUILD")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(20);
            Property(x => x.Apartment)
                .HasColumnName("APARTMENT")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(20);
            Property(x => x.AbArea)
                .HasColumnName("AB_AREA")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(50);
            Property(x => x.AbCity)
                .HasColumnName("AB_CITY")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(10);
            Property(x => x.AbLocality)
                .HasColumnName("AB_LOCALITY")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(10);
            Property(x => x.AbStreet)
                .HasColumnName("AB_STREET")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(10);
            Property(x => x.AbHouse)
                .HasColumnName("AB_HOUSE")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(10);
            Property(x => x.AbBuild)
                .HasColumnName("AB_BUILD")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(10);
            Property(x => x.AbApartment)
                .HasColumnName("AB_APARTMENT")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(10);
            Property(x => x.NonStruct)
                .HasColumnName("NON_STRUCT")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(255);
 
            // Relationships
            this.HasOptional(a => a.B2NNsiCountry)
                .WithMany(b => b.B2NPfrAddress)
                .HasForeignKey(c => c.CountryId);
            this.HasOptional(a => a.B2NNsiRegion)
                .WithMany(b => b.B2NPfrAddress)
                .HasForeignKey(c => c.RegionId);
        }
    }
}
