/*
 * Maps B2NTextParts to b2n_text_parts, where each row belongs to one B2NReportStream via
 * ReportStreamId. Every column is required: the year, month and group integers, two 50-character
 * tokens and a date. The key is supplied by the application, and the stream relationship does not
 * cascade on delete.
 */
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NTextPartsConfiguration
        : EntityTypeConfiguration<B2NTextParts>
    {
        public B2NTextPartsConfiguration() : this(B2PgDbContext.PgSchema)
        {}

        public B2NTextPartsConfiguration(string schema) 
        {

            ToTable("b2n_text_parts", schema);
            HasKey(x => x.Id);

            Property(x => x.Id)
                .HasColumnName("id")
                .HasColumnType("uuid")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);

            Property(x => x.ReportStreamId)
                .HasColumnName("report_stream_id")
                .HasColumnType("uuid")
                .IsRequired();

            // Pyear, MonthId and Grp are required int4 columns with no range set here, so any
            // 32-bit value passes, including a MonthId of 0 or 13.
            Property(x => x.Pyear)
                .HasColumnName("pyear")
                .HasColumnType("int4")
                .IsRequired();

            Property(x => x.MonthId)
                .HasColumnName("month_id")
                .HasColumnType("int4")
                .IsRequired();

            Property(x => x.Grp)
                .HasColumnName("grp")
                .HasColumnType("int4")
                .IsRequired();

            Property(x => x.Utoken)
                .HasColumnName("utoken")
                .HasColumnType("varchar")
                .IsRequired()
                .HasMaxLength(50);

            // LastTime is stored in a date column, so only the day survives; a value holding a day
            // and a time comes back with just the day.
            Property(x => x.LastTime)
                .HasColumnName("last_time")
                .HasColumnType("date")
                .IsRequired();

            Property(x => x.OriginalToken)
                .HasColumnName("original_token")
                .HasColumnType("varchar")
                .IsRequired()
                .HasMaxLength(50);

            // WithMany names the stream's B2NTextParts collection, so a part added to that
            // collection takes its ReportStreamId from the stream when saved.
            HasRequired(a => a.B2NReportStream)
                .WithMany(b => b.B2NTextParts)
                .HasForeignKey(c => c.ReportStreamId)
                .WillCascadeOnDelete(false);

        }
    }
}
