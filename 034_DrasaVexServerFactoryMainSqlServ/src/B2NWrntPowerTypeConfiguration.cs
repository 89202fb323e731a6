#pragma warning disable 1591    // Ignore "Missing XML Comment" warning

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.Data.Entity.ModelConfiguration;

    /// <summary>
    /// EntityTypeConfiguration for table "dbo.B2N_WRNT_POWER_TYPE"
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NWrntPowerTypeConfiguration : EntityTypeConfiguration<DrasaVex.Server.Factory.Main.SqlServer.B2NWrntPowerType>
    {
        public B2NWrntPowerTypeConfiguration() : this("dbo")
        {
        }

        public B2NWrntPowerTypeConfiguration(string schema)
        {
            ToTable(schema + ".B2N_WRNT_POWER_TYPE");
            HasKey(x => x.Id);

            Property(x => x.Id)
                .HasColumnName("ID")
                .IsRequired()
                .HasColumnType("int")
                .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.Code)
                .HasColumnName("CODE")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(50);
            Property(x => x.Name)
                .HasColumnName("NAME")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(255);
        }
    }

}
#pragma warning restore 1591
