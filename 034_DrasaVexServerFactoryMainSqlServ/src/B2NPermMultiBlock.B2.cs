using System.CodeDom.Compiler;
using System.Data.Entity.ModelConfiguration;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations.Schema;

// B2NPermMultiBlock
namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_PERM_MULTI_BLOCK
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NPermMultiBlockConfiguration : EntityTypeConfiguration<B2NPermMultiBlock>
    {
        public B2NPermMultiBlockConfiguration()
            : this("dbo")
        {
        }
 
        public B2NPermMultiBlockConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PERM_MULTI_BLOCK");
            HasKey(x => x.Id);
 
            // Properties
            Property(x => x.Id)
                .HasColumnName("ID")
                .IsRequired()
                .HasColumnType("uniqueidentifier")
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.PermBlockId)
                .HasColumnName("PERM_BLOCK_ID")
                .IsRequired()
                .HasColumnType("uniqueidentifier");
            Property(x => x.ItemType)
                .HasColumnName("ITEM_TYPE")
                .IsRequired()
                .HasColumnType("int");
            Property(x => x.OrderNum)
                .HasColumnName("ORDER_NUM")
                .IsRequired()
                .HasColumnType("int");
            Property(x => x.AreaType)
                .HasColumnName("AREA_TYPE")
                .IsRequired()
                .HasColumnType("int");
            Property(x => x.M)
                .HasColumnName("M")
                .IsRequired()
                .HasColumnType("int");
            Property(x => x.V)
                .HasColumnName("V")
                .IsRequired()
                .HasColumnType("int");
 
            // Relationships
            this.HasRequired(a => a.B2NPermBlock)
                .WithMany(b => b.B2NPermMultiBlock)
                .HasForeignKey(c => c.PermBlockId);
        }
    }
}
