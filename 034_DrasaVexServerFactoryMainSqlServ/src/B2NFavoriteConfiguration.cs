using System.Data.Entity.ModelConfiguration;
using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_FAVORITE
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NFavoriteConfiguration : EntityTypeConfiguration<B2NFavorite>
    {
        public B2NFavoriteConfiguration()
            : this("dbo")
        {
        }
 
        public B2NFavoriteConfiguration(string schema)
        {
            ToTable(schema + ".B2N_FAVORITE");
            HasKey(x => x.Id);

            // Datatype for the column.
            Property(x => x.Id)
               .HasColumnName(@"ID")
               .IsRequired()
               .HasColumnType("uniqueidentifier")
               .HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.ItemId)
               .HasColumnName(@"ITEM_ID")
               .IsOptional()
               .HasColumnType("uniqueidentifier");
            Property(x => x.ParentItemId)
               .HasColumnName(@"PARENT_ITEM_ID")
               .IsOptional()
               .HasColumnType("uniqueidentifier");
            Property(x => x.TaxPayerId)
               .HasColumnName(@"TAX_PAYER_ID")
               .IsOptional()
               .HasColumnType("uniqueidentifier");
            Property(x => x.NavigatorItemType)
               .HasColumnName(@"NAVIGATOR_ITEM_TYPE")
               .IsOptional()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(100);
            Property(x => x.ParentNavItemType)
               .HasColumnName(@"PARENT_NAV_ITEM_TYPE")
               .IsOptional()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(100);
            Property(x => x.ItemName)
               .HasColumnName(@"ITEM_NAME")
               .IsOptional()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(500);
            Property(x => x.ItemFullName)
               .HasColumnName(@"ITEM_FULL_NAME")
               .IsOptional()
               .IsUnicode(false)
               .HasColumnType("varchar")
               .HasMaxLength(1000);
            Property(x => x.InsDate)
               .HasColumnName(@"INS_DATE")
               .IsOptional()
               .HasColumnType("datetime");
            Property(x => x.ImageIndex)
               .HasColumnName(@"IMAGE_INDEX")
               .IsOptional()
               .HasColumnType("smallint");
            Property(x => x.ItemHashCode)
               .HasColumnName(@"ITEM_HASH_CODE")
               .IsOptional()
               .HasColumnType("int");
            Property(x => x.DocumentId)
               .HasColumnName(@"DOCUMENT_ID")
               .IsOptional()
               .HasColumnType("uniqueidentifier");
        }
    }
}
