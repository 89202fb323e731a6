using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;
// ReSharper disable once CheckNamespace
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// <summary>Класс связей сущности "B2NSettings" с базой данных и заполнения модели Entity Framework</summary>
    /// </summary>
    public class B2NSettingsConfiguration : EntityTypeConfiguration<B2NSettings>
    {
        /// <summary>
        /// Конструктор класса B2NSettingsConfiguration
        /// </summary>  
        public B2NSettingsConfiguration() : this(B2PgDbContext.PgSchema) { }

        /// <summary>
        /// Конструктор класса B2NSettingsConfiguration
        /// </summary>  
        /// <param name="schema">схема</param>
        public B2NSettingsConfiguration(string schema)
        {
            // Свойство определяет имя таблицы в базе данных для данной модели
            this.ToTable("b2n_settings", schema);
            // Список полей типа key 
            this.HasKey(x => x.Key);
            // The key is the setting's own string name, supplied by the caller; it cannot be null
            // and is capped at 100 characters, and a duplicate insert fails on the primary key.
            this.Property(x => x.Key)
                .HasColumnName("key")
                .HasColumnType("varchar")
                .IsRequired()
                .HasMaxLength(100)
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            // Value is optional and capped at 500 characters, so longer settings are rejected on
            // save.
            this.Property(x => x.Value)
                .HasColumnName("value")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(500);
            this.Property(x => x.DisplayName)
                .HasColumnName("display_name")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(500);
        }// End B2NSettingsConfiguration
    }// End B2NSettingsConfiguration
}// End Namespace
