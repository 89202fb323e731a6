using DrasaVex.Server.Factory.Main.PgSqlServer;
using System.Data.Entity.ModelConfiguration;
using System.ComponentModel.DataAnnotations.Schema;
// ReSharper disable once CheckNamespace
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    /// <summary>
    /// <summary>Класс связей сущности "B2NRole" с базой данных и заполнения модели Entity Framework</summary>
    /// </summary>
    public class B2NRoleConfiguration : EntityTypeConfiguration<B2NRole>
    {
        /// <summary>
        /// Конструктор класса B2NRoleConfiguration
        /// </summary>  
        public B2NRoleConfiguration() : this(B2PgDbContext.PgSchema) { }

        /// <summary>
        /// Конструктор класса B2NRoleConfiguration
        /// </summary>  
        /// <param name="schema">схема</param>
        public B2NRoleConfiguration(string schema)
        {
            // Свойство определяет имя таблицы в базе данных для данной модели
            this.ToTable("b2n_role", schema);
            // Список полей типа key 
            this.HasKey(x => x.Id);
            // Role ids must be assigned by the caller before insert.
            this.Property(x => x.Id)
                .HasColumnName("id")
                .HasColumnType("uuid")
                .IsRequired()
                .HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            this.Property(x => x.Name)
                .HasColumnName("name")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(500);
            this.Property(x => x.Comment)
                .HasColumnName("comment")
                .HasColumnType("varchar")
                .IsOptional()
                .HasMaxLength(500);
            // RoleType is nullable, so code reading it has to handle a missing value.
            this.Property(x => x.RoleType)
                .HasColumnName("role_type")
                .HasColumnType("int4")
                .IsOptional();
            // Disabled is a nullable bool, so a row can be neither enabled nor disabled; null
            // needs an explicit choice when read.
            this.Property(x => x.Disabled)
                .HasColumnName("disabled")
                .HasColumnType("bool")
                .IsOptional();
        }// End B2NRoleConfiguration
    }// End B2NRoleConfiguration
}// End Namespace
