using System.CodeDom.Compiler;
using System.Data.Entity;
using System.Data.Entity.ModelConfiguration;
using System.Data.Entity.ModelConfiguration.Configuration;
using System.ComponentModel.DataAnnotations;
using System.ComponentModel.DataAnnotations.Schema;

// ReSharper disable DoNotCallOverridableMethodsInConstructor
// ReSharper disable InconsistentNaming
namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_TEXT_PARTS
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NTextPartsConfiguration : EntityTypeConfiguration<B2NTextParts>
    {
        public B2NTextPartsConfiguration() : this("dbo")
        {
        }

        public B2NTextPartsConfiguration(string schema)
        {            
            ToTable(schema + ".B2N_TEXT_PARTS");

            HasKey(x => x.Id);

            // Properties
            Property(x => x.Id)
                .HasColumnName("ID")
                .IsRequired()
				.HasColumnType("uniqueidentifier")				
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            Property(x => x.ReportStreamId)
                .HasColumnName("REPORT_STREAM_ID")
                .IsRequired()
				.HasColumnType("uniqueidentifier")				
            ;
            Property(x => x.Pyear)
                .HasColumnName("PYEAR")
                .IsRequired()
				.HasColumnType("int")			
            ;
            Property(x => x.MonthId)
                .HasColumnName("MONTH_ID")
                .IsRequired()
				.HasColumnType("int")			
            ;
            Property(x => x.Grp)
                .HasColumnName("GRP")
                .IsRequired()
				.HasColumnType("int")			
            ;
            Property(x => x.Utoken)
                .HasColumnName("UTOKEN")
                .IsRequired()
                .IsUnicode(false)
				.HasColumnType("varchar")
				.HasMaxLength(50)
            ;
            Property(x => x.LastTime)
                .HasColumnName("LAST_TIME")
                .IsRequired()
				.HasColumnType("datetime2")			
            ;
            Property(x => x.OriginalToken)
                .HasColumnName("ORIGINAL_TOKEN")
                .IsRequired()
                .IsUnicode(false)
				.HasColumnType("varchar")
				.HasMaxLength(50)
            ;

            // Relationships
            HasRequired(a => a.B2NReportStream).WithMany(b => b.B2NTextParts).HasForeignKey(c => c.ReportStreamId); //  (FK_B2N_TEXT_PARTS_TO_REPORT_STREAM)
        }
    }

}
// </auto-generated>
