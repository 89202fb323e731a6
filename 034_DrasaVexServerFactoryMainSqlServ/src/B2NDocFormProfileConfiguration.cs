namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_DOC_FORM_PROFILE
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NDocFormProfileConfiguration : System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NDocFormProfile>
    {
        public B2NDocFormProfileConfiguration() : this("dbo")
        {
        }

        public B2NDocFormProfileConfiguration(string schema)
        {
            //  Table & Column Mappings
            this.ToTable(schema + ".B2N_DOC_FORM_PROFILE");
            this.HasKey(x => new { x.DocFormId, x.TaxPayerType, x.StateAgencyType });

            this.Property(x => x.DocFormId).HasColumnName(@"DOC_FORM_ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            this.Property(x => x.TaxPayerType).HasColumnName(@"TAX_PAYER_TYPE").IsRequired().HasColumnType("smallint").HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            this.Property(x => x.AllowedHead).HasColumnName(@"ALLOWED_HEAD").IsRequired().HasColumnType("bit");
            this.Property(x => x.AllowedBranch).HasColumnName(@"ALLOWED_BRANCH").IsRequired().HasColumnType("bit");
            this.Property(x => x.StateAgencyType).HasColumnName(@"STATE_AGENCY_TYPE").IsRequired().HasColumnType("smallint").HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);

            // Foreign keys
            this.HasRequired(a => a.B2NDocForm).WithMany(b => b.B2NDocFormProfile).HasForeignKey(c => c.DocFormId); // FK_B2N_DOC_FORM_PROFILE_B2N_DOC_FORM
        }
    }

}
