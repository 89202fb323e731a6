using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// Представление: Потоки сдачи с указанием отправителя и получателя.
    /// Объект данных EF, EF конфиг
    /// </summary>	
    public class B2NVStreamSenderReceiverConfiguration : EntityTypeConfiguration<B2NVStreamSenderReceiver>
    {
        /// <summary>
        /// The parameterless constructor defers to the context's shared schema, so this view is
        /// looked up in the same schema as the report slot view and the other mapped objects.
        /// </summary>
        public B2NVStreamSenderReceiverConfiguration()
            : this(B2PgDbContext.PgSchema)
        { }

        /// <summary>
        /// The schema argument lets this mapping be pointed at another schema while keeping the
        /// column list in one place. Column names and types below must track the view definition,
        /// since a mismatch only surfaces when a query first runs.
        /// </summary>
        public B2NVStreamSenderReceiverConfiguration(string schema)
        {
            // This is a view linking each reporting stream to its sender and top-level receiver;
            // treat it as read-only and keep it out of any schema generation, because EF would
            // otherwise try to create it as a table.
            ToTable("b2n_v_stream_sender_receiver", schema);
            // EF relies on id being unique across the view's rows. Duplicate ids would collapse
            // into one tracked instance per id and hide the differing sender or receiver values.
            HasKey(x => x.Id);

            // Уникальный идентификатор
            Property(x => x.Id)
                .HasColumnName(@"id")
                .HasColumnType("uuid")
                .IsRequired().HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Ссылка на поток сдачи
            Property(x => x.ReportStreamId)
                .HasColumnName(@"report_stream_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Ссылка на отправителя
            Property(x => x.SenderId)
                .HasColumnName(@"sender_id")
                .HasColumnType("uuid")
                .IsOptional();
            // Ссылка на верхний (основной) уровень получателя
            Property(x => x.ReceiverId)
                .HasColumnName(@"receiver_id")
                .HasColumnType("uuid")
                .IsOptional();
        }
    }


}
