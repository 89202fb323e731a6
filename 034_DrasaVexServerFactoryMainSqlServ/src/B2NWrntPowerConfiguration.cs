#pragma warning disable 1591    // Ignore "Missing XML Comment" warning

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.Data.Entity.ModelConfiguration;

    /// <summary>
    /// EntityTypeConfiguration for table "dbo.B2N_WRNT_POWER"
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NWrntPowerConfiguration : EntityTypeConfiguration<DrasaVex.Server.Factory.Main.SqlServer.B2NWrntPower>
    {
        public B2NWrntPowerConfiguration() : this("dbo")
        {
        }

        public B2NWrntPowerConfiguration(string schema)
        {
            ToTable(schema + ".B2N_WRNT_POWER");
            HasKey(x => x.Id);

            Property(x => x.Id)
                .HasColumnName("ID")
                .IsRequired()
                .HasColumnType("uniqueidentifier")
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.WrntPowerTypeId)
                .HasColumnName("WRNT_POWER_TYPE_ID")
                .IsRequired()
                .HasColumnType("int");
            Property(x => x.WrntPowerPlaceId)
                .HasColumnName("WRNT_POWER_PLACE_ID")
                .IsOptional()
                .HasColumnType("uniqueidentifier");

            // Foreign keys
            HasOptional(a => a.B2NWrntPowerPlace).WithMany(b => b.B2NWrntPower).HasForeignKey(c => c.WrntPowerPlaceId);
            HasRequired(a => a.B2NWrntPowerType).WithMany(b => b.B2NWrntPower).HasForeignKey(c => c.WrntPowerTypeId);
        }
    }

}
#pragma warning restore 1591
