using System.Data.Entity.ModelConfiguration;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_EXTERNAL_TEMPLATE
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NExternalTemplateConfiguration : EntityTypeConfiguration<B2NExternalTemplate>
    {
        public B2NExternalTemplateConfiguration()
            : this("dbo")
        {
        }
 
        public B2NExternalTemplateConfiguration(string schema)
        {
            ToTable(schema + ".B2N_EXTERNAL_TEMPLATE");
            HasKey(x => x.Id);

            // Datatype for the column.
            Property(x => x.Id)
               .HasColumnName(@"ID")
               .IsRequired()
               .HasColumnType("int")
               .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.TemplateName)
               .HasColumnName(@"TEMPLATE_NAME")
               .IsOptional()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(500);
            Property(x => x.TemplateComment)
               .HasColumnName(@"TEMPLATE_COMMENT")
               .IsOptional()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(8000);
            Property(x => x.Knd)
               .HasColumnName(@"KND")
               .IsOptional()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(10);
            Property(x => x.TemplateVersion)
               .HasColumnName(@"TEMPLATE_VERSION")
               .IsOptional()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(10);
            Property(x => x.StartDate)
               .HasColumnName(@"START_DATE")
               .IsOptional()
               .HasColumnType("date");
            Property(x => x.EndDate)
               .HasColumnName(@"END_DATE")
               .IsOptional()
               .HasColumnType("date");
        }
    }
}
