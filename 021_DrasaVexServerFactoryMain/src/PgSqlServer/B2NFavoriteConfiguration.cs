/*
 * Maps B2NFavorite onto b2n_favorite for Entity Framework 6. Every column except the uuid key is
 * nullable. No relationship is declared, so the item, parent, taxpayer and document ids are plain
 * columns with no navigation or foreign key in this model.
 */
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity;
using System.Data.Common;
using System.ComponentModel.DataAnnotations.Schema;

using DrasaVex.Domain;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
  public class B2NFavoriteConfiguration : EntityTypeConfiguration<B2NFavorite>
  {
    public B2NFavoriteConfiguration() : this(B2PgDbContext.PgSchema) { }

    public B2NFavoriteConfiguration(string schema)
    {
      ToTable("b2n_favorite", schema);
      HasKey(x => x.Id);

      // The uuid key is not generated by the database, so callers must assign a Guid before
      // inserting.
      Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
      Property(x => x.ItemId).HasColumnName("item_id").HasColumnType("uuid").IsOptional();
      Property(x => x.ParentItemId).HasColumnName("parent_item_id").HasColumnType("uuid").IsOptional();
      Property(x => x.TaxPayerId).HasColumnName("tax_payer_id").HasColumnType("uuid").IsOptional();
      Property(x => x.NavigatorItemType).HasColumnName("navigator_item_type").HasColumnType("varchar").IsOptional().HasMaxLength(100);
      Property(x => x.ParentNavItemType).HasColumnName("parent_nav_item_type").HasColumnType("varchar").IsOptional().HasMaxLength(100);
      Property(x => x.ItemName).HasColumnName("item_name").HasColumnType("varchar").IsOptional().HasMaxLength(500);
      Property(x => x.ItemFullName).HasColumnName("item_full_name").HasColumnType("varchar").IsOptional().HasMaxLength(1000);
      // A date column keeps no time of day, so any time part on InsDate is not stored.
      Property(x => x.InsDate).HasColumnName("ins_date").HasColumnType("date").IsOptional();
      Property(x => x.ImageIndex).HasColumnName("image_index").HasColumnType("int2").IsOptional();
      Property(x => x.ItemHashCode).HasColumnName("item_hash_code").HasColumnType("int4").IsOptional();
      Property(x => x.DocumentId).HasColumnName("document_id").HasColumnType("uuid").IsOptional();
    }
  }
}
