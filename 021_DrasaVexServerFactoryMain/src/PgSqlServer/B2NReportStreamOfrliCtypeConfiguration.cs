using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;
// ReSharper disable once CheckNamespace
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// <summary>Класс связей сущности "B2NReportStreamOfrlictype" с базой данных и заполнения модели Entity Framework</summary>
    /// </summary>
    public class B2NReportStreamOfrlictypeConfiguration : EntityTypeConfiguration<B2NReportStreamOfrlictype>
    {
        /// <summary>
        /// Конструктор класса B2NReportStreamOfrlictypeConfiguration
        /// </summary>  
        public B2NReportStreamOfrlictypeConfiguration() : this(B2PgDbContext.PgSchema) { }

        /// <summary>
        /// Конструктор класса B2NReportStreamOfrlictypeConfiguration
        /// </summary>  
        /// <param name="schema">схема</param>
        public B2NReportStreamOfrlictypeConfiguration(string schema)
        {
            // Свойство определяет имя таблицы в базе данных для данной модели
            this.ToTable("b2n_report_stream_ofrlictype", schema);
            // Список полей типа key 
            this.HasKey(x => x.Id);
            // This table uses an integer key that is not database-generated, so every row needs an
            // explicit Id, and reusing one fails on the primary key.
            this.Property(x => x.Id)
                .HasColumnName("id")
                .HasColumnType("int4")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // All descriptive columns are optional; FullName allows 512 characters while Code and
            // ShortName stop at 255.
            this.Property(x => x.Code)
                .HasColumnName("code")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(255);
            this.Property(x => x.ShortName)
                .HasColumnName("short_name")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(255);
            this.Property(x => x.FullName)
                .HasColumnName("full_name")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(512);
        }// End B2NReportStreamOfrlictypeConfiguration
    }// End B2NReportStreamOfrlictypeConfiguration
}// End Namespace
