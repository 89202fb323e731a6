using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_REPORT_LEVEL
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NReportLevelConfiguration : EntityTypeConfiguration<B2NReportLevel>
    {
        public B2NReportLevelConfiguration()
            : this("dbo")
        {
        }
    
        public B2NReportLevelConfiguration(string schema)
        {
            ToTable(schema + ".B2N_REPORT_LEVEL");
            HasKey(x => x.Id);
            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Name).HasColumnName("NAME").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.AltName).HasColumnName("ALT_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.NavOrderNum).HasColumnName("NAV_ORDER_NUM").IsOptional().HasColumnType("int");
            Property(x => x.ParentId).HasColumnName("PARENT_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.Alias).HasColumnName("ALIAS").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.NavParentId).HasColumnName("NAV_PARENT_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.Visible).HasColumnName("VISIBLE").IsRequired().HasColumnType("bit");
            Property(x => x.LevelType).HasColumnName("LEVEL_TYPE").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
            Property(x => x.B2WLevelId).HasColumnName("B2W_LEVEL_ID").IsOptional().HasColumnType("smallint");
        }
    }

}
