/*
 * Maps the report level entity onto the b2n_report_level table for Entity Framework 6; report
 * periods and report profiles both reference it through required report_level_id keys.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using DrasaVex.Server.Factory.Main.PgSqlServer;
    using System.Data.Entity;
    using System.Data.Entity.ModelConfiguration;
    using System.ComponentModel.DataAnnotations.Schema;

    // B2NReportLevel
    public class B2NReportLevelConfiguration : EntityTypeConfiguration<B2NReportLevel>
    {
        public B2NReportLevelConfiguration() : this(B2PgDbContext.PgSchema) { }

        public B2NReportLevelConfiguration(string schema)
        {
            ToTable("b2n_report_level", schema);

            // The uuid id is set by the application, not generated by the database.
            HasKey(x => x.Id);

            // Properties
            Property(x => x.Id).HasColumnName("id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Name).HasColumnName("name").HasColumnType("varchar").IsRequired().HasMaxLength(500);
            Property(x => x.AltName).IsOptional().HasColumnName("alt_name").HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.NavOrderNum).IsOptional().HasColumnName("nav_order_num").HasColumnType("int4");
            // ParentId and NavParentId are nullable uuid columns with no relationship configured
            // here, so EF treats them as plain values without navigation or foreign key.
            Property(x => x.ParentId).IsOptional().HasColumnName("parent_id").HasColumnType("uuid");
            // Name and alias are required and each allows 500 characters.
            Property(x => x.Alias).HasColumnName("alias").HasColumnType("varchar").IsRequired().HasMaxLength(500);
            Property(x => x.NavParentId).IsOptional().HasColumnName("nav_parent_id").HasColumnType("uuid");
            // Required bool, so every row must state whether the level is visible.
            Property(x => x.Visible).HasColumnName("visible").HasColumnType("bool").IsRequired();
            Property(x => x.LevelType).HasColumnName("level_type").HasColumnType("varchar").IsRequired().HasMaxLength(100);
            Property(x => x.B2WLevelId).IsOptional().HasColumnName("b2w_level_id").HasColumnType("int2");
        }
    }

}
