using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;
// ReSharper disable once CheckNamespace
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// <summary>Класс связей сущности "B2NReportStreamType" с базой данных и заполнения модели Entity Framework</summary>
    /// </summary>
    public class B2NReportStreamTypeConfiguration : EntityTypeConfiguration<B2NReportStreamType>
    {
        /// <summary>
        /// Конструктор класса B2NReportStreamTypeConfiguration
        /// </summary>  
        public B2NReportStreamTypeConfiguration() : this(B2PgDbContext.PgSchema) { }

        /// <summary>
        /// Конструктор класса B2NReportStreamTypeConfiguration
        /// </summary>  
        /// <param name="schema">схема</param>
        public B2NReportStreamTypeConfiguration(string schema)
        {
            // Свойство определяет имя таблицы в базе данных для данной модели
            this.ToTable("b2n_report_stream_type", schema);
            // Список полей типа key 
            this.HasKey(x => x.Id);
            // Stream type ids are supplied by the caller, as for the other uuid keys.
            this.Property(x => x.Id)
                .HasColumnName("id")
                .HasColumnType("uuid")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            this.Property(x => x.TypeName)
                .HasColumnName("type_name")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(500);
            // Code is a required integer with no unique constraint here, so two types may share
            // one code.
            this.Property(x => x.Code)
                .HasColumnName("code")
                .HasColumnType("int4")
                .IsRequired();
        }// End B2NReportStreamTypeConfiguration
    }// End B2NReportStreamTypeConfiguration
}// End Namespace
