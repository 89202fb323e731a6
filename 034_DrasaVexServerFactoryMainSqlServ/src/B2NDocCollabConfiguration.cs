namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_DOC_COLLAB
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NDocCollabConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NDocCollab>
    {
        public B2NDocCollabConfiguration() : this("dbo")
        {
        }

        public B2NDocCollabConfiguration(string schema)
        {
            //  Table & Column Mappings
            this.ToTable(schema + ".B2N_DOC_COLLAB");
            this.HasKey(x => x.Id);

            this.Property(x => x.Id).HasColumnName(@"ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            this.Property(x => x.B2NUserId).HasColumnName(@"B2N_USER_ID").IsRequired().HasColumnType("uniqueidentifier");
            this.Property(x => x.DocumentId).HasColumnName(@"DOCUMENT_ID").IsRequired().HasColumnType("uniqueidentifier");
            this.Property(x => x.CollabType).HasColumnName(@"COLLAB_TYPE").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(32);

            // Foreign keys
            this.HasRequired(a => a.B2NDocument).WithMany(b => b.B2NDocCollab).HasForeignKey(c => c.DocumentId); // FK_B2N_DOC_COLLAB_B2N_DOCUMENT
            this.HasRequired(a => a.B2NUser).WithMany(b => b.B2NDocCollab).HasForeignKey(c => c.B2NUserId); // FK_B2N_DOC_COLLAB_B2N_USER
        }
    }

}
