#pragma warning disable 1591    // Ignore "Missing XML Comment" warning

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.Data.Entity.ModelConfiguration;

    /// <summary>
    /// EntityTypeConfiguration for table "dbo.B2N_WRNT_POWER_PLACE"
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NWrntPowerPlaceConfiguration : EntityTypeConfiguration<DrasaVex.Server.Factory.Main.SqlServer.B2NWrntPowerPlace>
    {
        public B2NWrntPowerPlaceConfiguration() : this("dbo")
        {
        }

        public B2NWrntPowerPlaceConfiguration(string schema)
        {
            ToTable(schema + ".B2N_WRNT_POWER_PLACE");
            HasKey(x => x.Id);

            Property(x => x.Id)
                .HasColumnName("ID")
                .IsRequired()
                .HasColumnType("uniqueidentifier")
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.WarrantId)
                .HasColumnName("WARRANT_ID")
                .IsOptional()
                .HasColumnType("uniqueidentifier");
            Property(x => x.Inn)
                .HasColumnName("INN")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(12);
            Property(x => x.Kpp)
                .HasColumnName("KPP")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(9);
            Property(x => x.Okato)
                .HasColumnName("OKATO")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(11);

            // Foreign keys
            HasOptional(a => a.B2NWarrant).WithMany(b => b.B2NWrntPowerPlace).HasForeignKey(c => c.WarrantId);
        }
    }

}
#pragma warning restore 1591
