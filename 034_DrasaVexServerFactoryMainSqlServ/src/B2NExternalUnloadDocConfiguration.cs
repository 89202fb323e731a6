using System.Data.Entity.ModelConfiguration;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_EXTERNAL_UNLOAD_DOC
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NExternalUnloadDocConfiguration : EntityTypeConfiguration<B2NExternalUnloadDoc>
    {
        public B2NExternalUnloadDocConfiguration()
            : this("dbo")
        {
        }
 
        public B2NExternalUnloadDocConfiguration(string schema)
        {
            ToTable(schema + ".B2N_EXTERNAL_UNLOAD_DOC");
            HasKey(x => x.Id);

            // Datatype for the column.
            Property(x => x.Id)
               .HasColumnName(@"ID")
               .IsRequired()
               .HasColumnType("int")
               .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.ExtTemplateId)
               .HasColumnName(@"EXT_TEMPLATE_ID")
               .IsOptional()
               .HasColumnType("int");
            Property(x => x.Status)
               .HasColumnName(@"STATUS")
               .IsOptional()
               .HasColumnType("tinyint");
            Property(x => x.Inn)
               .HasColumnName(@"INN")
               .IsOptional()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(12);
            Property(x => x.Kpp)
               .HasColumnName(@"KPP")
               .IsOptional()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(9);
            Property(x => x.PeriodType)
               .HasColumnName(@"PERIOD_TYPE")
               .IsOptional()
               .HasColumnType("tinyint");
            Property(x => x.PeriodNo)
               .HasColumnName(@"PERIOD_NO")
               .IsOptional()
               .HasColumnType("tinyint");
            Property(x => x.PeriodYear)
               .HasColumnName(@"PERIOD_YEAR")
               .IsOptional()
               .HasColumnType("smallint");
            Property(x => x.DocComment)
               .HasColumnName(@"DOC_COMMENT")
               .IsOptional()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(8000);
            Property(x => x.CorrectionNumber)
               .HasColumnName(@"CORRECTION_NUMBER")
               .IsRequired()
               .HasColumnType("smallint");

            // Foreign keys
            HasOptional(a => a.B2NExternalTemplate).WithMany(b => b.B2NExternalUnloadDoc).HasForeignKey(c => c.ExtTemplateId);
        }
    }
}
