/*
 * Maps external template attributes to the b2n_external_attribute table. Each row carries an XML
 * path, cell, part and column numbers, a description, and flags for dynamic sheets and rows.
 * Unlike the uuid-keyed employee and envoy tables, its key and its template reference are int4.
 */
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NExternalAttributeConfiguration : EntityTypeConfiguration<B2NExternalAttribute>
    {
        public B2NExternalAttributeConfiguration() : this(B2PgDbContext.PgSchema) { }

        public B2NExternalAttributeConfiguration(string schema)
        {
            ToTable("b2n_external_attribute", schema);
            HasKey(x => x.Id);

            // The int4 Id is not generated by the database, so callers assign it. It is also the
            // value that load cells reference through ext_attr_id.
            Property(x => x.Id).HasColumnName("id").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.ExtTemplateId).HasColumnName("ext_template_id").HasColumnType("int4").IsOptional();
            Property(x => x.AttrType).HasColumnName("attr_type").HasColumnType("int2").IsOptional();
            Property(x => x.XmlPath).HasColumnName("xml_path").HasColumnType("varchar").IsOptional().HasMaxLength(8000);
            Property(x => x.CellNum).HasColumnName("cell_num").HasColumnType("varchar").IsOptional().HasMaxLength(12);
            Property(x => x.PartNum).HasColumnName("part_num").HasColumnType("varchar").IsOptional().HasMaxLength(10);
            Property(x => x.ColNum).HasColumnName("col_num").HasColumnType("int2").IsOptional();
            Property(x => x.ChildColNum).HasColumnName("child_col_num").HasColumnType("int2").IsOptional();
            Property(x => x.AttrDescription).HasColumnName("attr_description").HasColumnType("varchar").IsOptional().HasMaxLength(8000);
            Property(x => x.IsDynamicSheet).HasColumnName("is_dynamic_sheet").HasColumnType("bool").IsOptional();
            Property(x => x.IsDynamicRow).HasColumnName("is_dynamic_row").HasColumnType("bool").IsOptional();
            // is_required is stored as a nullable int2, not a bool. The template link configured
            // after this line sets no cascade option, so Entity Framework's conventions decide
            // what happens on delete.
            Property(x => x.IsRequired).HasColumnName("is_required").HasColumnType("int2").IsOptional();

            // Foreign keys
            HasOptional(a => a.B2NExternalTemplate).WithMany(b => b.B2NExternalAttribute).HasForeignKey(c => c.ExtTemplateId);

        }
    }

}
