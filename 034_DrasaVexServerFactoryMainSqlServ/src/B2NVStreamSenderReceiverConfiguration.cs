#pragma warning disable 1591    // Ignore "Missing XML Comment" warning

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.Data.Entity.ModelConfiguration;

    /// <summary>
    /// EntityTypeConfiguration for table "dbo.B2N_V_STREAM_SENDER_RECEIVER"
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NVStreamSenderReceiverConfiguration : EntityTypeConfiguration<DrasaVex.Server.Factory.Main.SqlServer.B2NVStreamSenderReceiver>
    {
        public B2NVStreamSenderReceiverConfiguration() : this("dbo")
        {
        }

        public B2NVStreamSenderReceiverConfiguration(string schema)
        {
            ToTable(schema + ".B2N_V_STREAM_SENDER_RECEIVER");
            HasKey(x => new { x.ReportStreamId, x.SenderId });

            Property(x => x.ReportStreamId)
                .HasColumnName("report_stream_id")
                .IsRequired()
                .HasColumnType("uniqueidentifier");
            Property(x => x.SenderId)
                .HasColumnName("SENDER_ID")
                .IsRequired()
                .HasColumnType("uniqueidentifier");
            Property(x => x.ReceiverId)
                .HasColumnName("RECEIVER_ID")
                .IsOptional()
                .HasColumnType("uniqueidentifier");
        }
    }

}
#pragma warning restore 1591
