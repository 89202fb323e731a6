using System.CodeDom.Compiler;
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations.Schema;

// B2NPfrError
namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_PFR_ERROR
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NPfrErrorConfiguration : EntityTypeConfiguration<B2NPfrError>
    {
        public B2NPfrErrorConfiguration()
            : this("dbo")
        {
        }
 
        public B2NPfrErrorConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PFR_ERROR");
            HasKey(x => x.Id);
 
            // Properties
            Property(x => x.Id)
                .HasColumnName("ID")
                .IsRequired()
                .HasColumnType("bigint")
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.SubdocId)
                .HasColumnName("SUBDOC_ID")
                .IsRequired()
                .HasColumnType("bigint");
            Property(x => x.Code)
                .HasColumnName("CODE")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(100);
            Property(x => x.Place)
                .HasColumnName("PLACE")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(200);
            Property(x => x.Level)
                .HasColumnName("LEVEL")
                .IsRequired()
                .HasColumnType("tinyint");
            Property(x => x.Text)
                .HasColumnName("TEXT")
                .IsOptional()
                .IsUnicode(false)
                .HasColumnType("varchar")
                .HasMaxLength(2000);
 
            // Relationships
            this.HasRequired(a => a.B2NPfrSubdoc)
                .WithMany(b => b.B2NPfrError)
                .HasForeignKey(c => c.SubdocId);
        }
    }
}
