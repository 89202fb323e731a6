/*
 * Maps B2NKladrObjects to the b2n_kladr_objects table, in B2PgDbContext.PgSchema unless another
 * schema is passed. Each object has an optional link to one B2NKladrAbbrevs entry and an optional
 * link to a parent object in the same table, so objects can form a parent-child hierarchy through
 * ParentId.
 */
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;

// ReSharper disable once CheckNamespace
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// B2NKladrObjects Configuration.
    /// </summary>
    public class B2NKladrObjectsConfiguration : EntityTypeConfiguration<B2NKladrObjects>
    {
        public B2NKladrObjectsConfiguration() : this(B2PgDbContext.PgSchema)
        {
        }

        public B2NKladrObjectsConfiguration(string schema)
        {
            ToTable("b2n_kladr_objects", schema);
            HasKey(x => x.Id);

            // Id is not database-generated, so code must supply it before insert.
            Property(x => x.Id).HasColumnName("id").HasColumnType("int4").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.ObjectName).HasColumnName("object_name").HasColumnType("varchar").IsOptional().HasMaxLength(40);
            Property(x => x.AbbrevId).HasColumnName("abbrev_id").HasColumnType("int2").IsOptional();
            Property(x => x.Level).HasColumnName("level").HasColumnType("int2").IsOptional();
            Property(x => x.ParentId).HasColumnName("parent_id").HasColumnType("int4").IsOptional();
            Property(x => x.PostIndex).HasColumnName("post_index").HasColumnType("varchar").IsOptional().HasMaxLength(6);
            Property(x => x.GniNum).HasColumnName("gni_num").HasColumnType("varchar").IsOptional().HasMaxLength(4);
            Property(x => x.Okato).HasColumnName("okato").HasColumnType("varchar").IsOptional().HasMaxLength(11);
            HasOptional(a => a.B2NKladrAbbrevs).WithMany(b => b.B2NKladrObjects).HasForeignKey(c => c.AbbrevId).WillCascadeOnDelete(false);
            // ParentId refers back into this table and is nullable, so top-level objects have no
            // parent. Cascade delete is off, so deleting a parent does not delete its children
            // through this relationship.
            HasOptional(a => a.B2NKladrObjects_ParentId).WithMany(b => b.B2NKladrObjects1).HasForeignKey(c => c.ParentId).WillCascadeOnDelete(false);
        }
    }
}
