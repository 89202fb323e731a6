using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NAddressConfiguration : EntityTypeConfiguration<B2NAddress>
    {
        public B2NAddressConfiguration()
            : this("dbo")
        {
        }

        public B2NAddressConfiguration(string schema)
        {
            // Table & Column Mappings
            ToTable(schema + ".B2N_ADDRESS");
            HasKey(x => x.Id);

            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.KladrCode).HasColumnName("KLADR_CODE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(25);
            Property(x => x.CountryId).HasColumnName("COUNTRY_ID").IsOptional().HasColumnType("int");
            Property(x => x.ZipCode).HasColumnName("ZIP_CODE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(6);
            Property(x => x.RegionId).HasColumnName("REGION_ID").IsOptional().HasColumnType("int");
            Property(x => x.Area).HasColumnName("AREA").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.City).HasColumnName("CITY").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.Locality).HasColumnName("LOCALITY").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.Street).HasColumnName("STREET").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.Building).HasColumnName("BUILDING").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(20);
            Property(x => x.Block).HasColumnName("BLOCK").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(20);
            Property(x => x.Apartment).HasColumnName("APARTMENT").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(20);
            Property(x => x.NonStruct).HasColumnName("NON_STRUCT").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(255);

            // Foreign keys
            HasOptional(a => a.B2NNsiCountry).WithMany(b => b.B2NAddress).HasForeignKey(c => c.CountryId);
            HasOptional(a => a.B2NNsiRegion).WithMany(b => b.B2NAddress).HasForeignKey(c => c.RegionId);
        }
    }
}
