using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NBankConfiguration : EntityTypeConfiguration<B2NBank>
    {
        public B2NBankConfiguration()
            : this("dbo")
        {
        }

        public B2NBankConfiguration(string schema)
        {
            // Table & Column Mappings
            ToTable(schema + ".B2N_BANK");
            HasKey(x => x.Id);

            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(System.ComponentModel.DataAnnotations.Schema.DatabaseGeneratedOption.None);
            Property(x => x.LegalPersonId).HasColumnName("LEGAL_PERSON_ID").IsRequired().HasColumnType("uniqueidentifier");
            Property(x => x.RegNumber).HasColumnName("REG_NUMBER").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(10);
            Property(x => x.Bik).HasColumnName("BIK").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(9);
            Property(x => x.Mfo).HasColumnName("MFO").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(10);
            Property(x => x.ReportReceiver).HasColumnName("REPORT_RECEIVER").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);

            // Foreign keys
            HasRequired(a => a.B2NLegalPerson).WithMany(b => b.B2NBank).HasForeignKey(c => c.LegalPersonId);
        }
    }
}
