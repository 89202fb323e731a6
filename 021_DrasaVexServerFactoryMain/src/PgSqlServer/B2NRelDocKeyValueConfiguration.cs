/*
 * Maps a link table in which each row pairs a parent and a child through two required uuid foreign
 * keys, for Entity Framework 6.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using DrasaVex.Server.Factory.Main.PgSqlServer;
    using System.Data.Entity;
    using System.Data.Entity.ModelConfiguration;
    using System.ComponentModel.DataAnnotations.Schema;

    // B2NRelDocKeyValue
    public class B2NRelDocKeyValueConfiguration : EntityTypeConfiguration<B2NRelDocKeyValue>
    {
        public B2NRelDocKeyValueConfiguration() : this(B2PgDbContext.PgSchema) { }

        public B2NRelDocKeyValueConfiguration(string schema)
        {
            ToTable("b2n_rel_doc_key_value", schema);

            // The composite key makes each parent-child pair unique. Its order, ParentId then
            // ChildId, is the order in which key values are passed to lookups such as Find.
            HasKey(x => new { x.ParentId, x.ChildId });

            // Properties
            Property(x => x.ParentId).HasColumnName("parent_id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Both ids are supplied by the application, never generated, and each feeds its own
            // navigation collection on the principal side.
            Property(x => x.ChildId).HasColumnName("child_id").HasColumnType("uuid").IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            
            // Foreign keys
            HasRequired(a => a.Child).WithMany(b => b.B2NRelDocKeyValue_ChildId).HasForeignKey(c => c.ChildId).WillCascadeOnDelete(false);
            HasRequired(a => a.Parent).WithMany(b => b.B2NRelDocKeyValue_ParentId).HasForeignKey(c => c.ParentId).WillCascadeOnDelete(false);
        }
    }

}
