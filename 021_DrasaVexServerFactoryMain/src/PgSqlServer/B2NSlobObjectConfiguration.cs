using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;
// ReSharper disable once CheckNamespace
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// <summary>Класс связей сущности "B2NSlobObject" с базой данных и заполнения модели Entity Framework</summary>
    /// </summary>
    public class B2NSlobObjectConfiguration : EntityTypeConfiguration<B2NSlobObject>
    {
        /// <summary>
        /// Конструктор класса B2NSlobObjectConfiguration
        /// </summary>  
        public B2NSlobObjectConfiguration() : this(B2PgDbContext.PgSchema) { }

        /// <summary>
        /// Конструктор класса B2NSlobObjectConfiguration
        /// </summary>  
        /// <param name="schema">схема</param>
        public B2NSlobObjectConfiguration(string schema)
        {
            // Свойство определяет имя таблицы в базе данных для данной модели
            this.ToTable("b2n_slob_object", schema);
            // Список полей типа key 
            this.HasKey(x => x.Id);
            // Ids are assigned by the caller, never by the database.
            this.Property(x => x.Id)
                .HasColumnName("id")
                .HasColumnType("uuid")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            this.Property(x => x.ObjCode)
                .HasColumnName("obj_code")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(250);
            // The comment column allows up to 8000 characters and is still a bounded varchar,
            // unlike the unbounded value column.
            this.Property(x => x.ObjComment)
                .HasColumnName("obj_comment")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(8000);
            // The text column has no length limit. IsUnicode(false) sets only EF's model facet;
            // PostgreSQL text still stores the database encoding.
            this.Property(x => x.ObjValue)
                .HasColumnName("obj_value")
                .HasColumnType("text")
                .IsOptional()
                .IsUnicode(false);
        }// End B2NSlobObjectConfiguration
    }// End B2NSlobObjectConfiguration
}// End Namespace
