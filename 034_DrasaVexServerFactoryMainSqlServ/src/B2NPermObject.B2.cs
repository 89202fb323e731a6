using System.CodeDom.Compiler;
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations.Schema;

// B2NPermObject
namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_PERM_OBJECT
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NPermObjectConfiguration : EntityTypeConfiguration<B2NPermObject>
    {
        public B2NPermObjectConfiguration()
            : this("dbo")
        {
        }
 
        public B2NPermObjectConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PERM_OBJECT");
            HasKey(x => x.Id);
 
            // Properties
            Property(x => x.Id)
                .HasColumnName("ID")
                .IsRequired()
                .HasColumnType("uniqueidentifier")
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ObjectId)
                .HasColumnName("OBJECT_ID")
                .IsOptional()
                .HasColumnType("uniqueidentifier");
            Property(x => x.PermBlockId)
                .HasColumnName("PERM_BLOCK_ID")
                .IsOptional()
                .HasColumnType("uniqueidentifier");
 
            // Relationships
            this.HasOptional(a => a.B2NPermBlock)
                .WithMany(b => b.B2NPermObject)
                .HasForeignKey(c => c.PermBlockId);
        }
    }
}
