namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_DOC_FORM_RECEIVER
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NDocFormReceiverConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NDocFormReceiver>
    {
        public B2NDocFormReceiverConfiguration() : this("dbo")
        {
        }

        public B2NDocFormReceiverConfiguration(string schema)
        {
            //  Table & Column Mappings
            this.ToTable(schema + ".B2N_DOC_FORM_RECEIVER");
            this.HasKey(x => x.Id);

            this.Property(x => x.Id).HasColumnName(@"ID").IsRequired().HasColumnType("int").HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            this.Property(x => x.Agency).HasColumnName(@"AGENCY").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(512);
            this.Property(x => x.Office).HasColumnName(@"OFFICE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(512);
        }
    }

}
