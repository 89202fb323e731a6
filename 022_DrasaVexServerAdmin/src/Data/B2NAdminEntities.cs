using System.CodeDom.Compiler;
using System.ComponentModel.DataAnnotations.Schema;
using System.Data.Entity.ModelConfiguration;

namespace DrasaVex.Server.Admin.Data
{
    // B2NVersion
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NVersion
    {
        public string VersionNumber { get; set; } // VERSION_NUMBER (Primary key) (length: 50)
        public bool Actual { get; set; } // ACTUAL

        public B2NVersion()
        {
            Actual = false;
        }
    }

    // B2N_PERM_CONNECT
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NPermConnect
    {
        public System.Guid Id { get; set; } // ID (Primary key)
        public string UserName { get; set; } // USER_NAME (length: 512)
        public string DomainName { get; set; } // DOMAIN_NAME (length: 512)
        public bool GrantConnect { get; set; } // GRANT_CONNECT

        public B2NPermConnect()
        {
            GrantConnect = false;
        }
    }

    // B2N_SETTINGS
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NSettings
    {
        public string Key { get; set; } // KEY (Primary key) (length: 100)
        public string Value { get; set; } // VALUE (length: 500)
        public string DisplayName { get; set; } // DISPLAY_NAME (length: 500)
    }

    // B2N_EVENT_LOG
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NEventLog
    {
        public System.Guid Id { get; set; } // ID (Primary key)
        public System.DateTime? EventTime { get; set; } // EVENT_TIME
        public System.Guid? UserId { get; set; } // USER_ID
        public string UserName { get; set; } // USER_NAME (length: 255)
        public string HostInfo { get; set; } // HOST_INFO (length: 255)
        public short? EventType { get; set; } // EVENT_TYPE
        public System.Guid? ObjectId1 { get; set; } // OBJECT_ID1
        public System.Guid? ObjectId4 { get; set; } // OBJECT_ID4
        public System.Guid? ObjectId2 { get; set; } // OBJECT_ID2
        public System.Guid? ObjectId3 { get; set; } // OBJECT_ID3
        public string ObjectName4 { get; set; } // OBJECT_NAME4 (length: 1000)
        public string ObjectName3 { get; set; } // OBJECT_NAME3 (length: 1000)
        public string ObjectName1 { get; set; } // OBJECT_NAME1 (length: 1000)
        public string ObjectName2 { get; set; } // OBJECT_NAME2 (length: 1000)
        public string OthersInfo { get; set; } // OTHERS_INFO (length: 4000)
    }

    // EF Configuration class for B2NVersion
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NVersionConfiguration : EntityTypeConfiguration<B2NVersion>
    {
        public B2NVersionConfiguration()
            : this("dbo")
        {
        }

        public B2NVersionConfiguration(string schema)
        {
            ToTable(schema + ".B2N_VERSION");
            HasKey(x => new { x.VersionNumber, x.Actual });

            Property(x => x.VersionNumber).HasColumnName("VERSION_NUMBER").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.Actual).HasColumnName("ACTUAL").IsRequired().HasColumnType("bit");
        }
    }

    // EF Configuration class for B2NPermConnect
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NPermConnectConfiguration : EntityTypeConfiguration<B2NPermConnect>
    {
        public B2NPermConnectConfiguration()
            : this("dbo")
        {
        }

        public B2NPermConnectConfiguration(string schema)
        {
            ToTable(schema + ".B2N_PERM_CONNECT");
            HasKey(x => x.Id);

            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.UserName).HasColumnName("USER_NAME").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(512);
            Property(x => x.DomainName).HasColumnName("DOMAIN_NAME").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(512);
            Property(x => x.GrantConnect).HasColumnName("GRANT_CONNECT").IsRequired().HasColumnType("bit");
        }
    }

    // EF Configuration class for B2NSettings
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NSettingsConfiguration : EntityTypeConfiguration<B2NSettings>
    {
        public B2NSettingsConfiguration()
            : this("dbo")
        {
        }

        public B2NSettingsConfiguration(string schema)
        {
            ToTable(schema + ".B2N_SETTINGS");
            HasKey(x => x.Key);

            Property(x => x.Key).HasColumnName("KEY").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100).HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.Value).HasColumnName("VALUE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.DisplayName).HasColumnName("DISPLAY_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
        }
    }

    // EF Configuration class for B2NEventLog
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NEventLogConfiguration : EntityTypeConfiguration<B2NEventLog>
    {
        public B2NEventLogConfiguration()
            : this("dbo")
        {
        }

        public B2NEventLogConfiguration(string schema)
        {
            ToTable(schema + ".B2N_EVENT_LOG");
            HasKey(x => x.Id);

            Property(x => x.Id).HasColumnName("ID").IsRequired().HasColumnType("uniqueidentifier").HasDatabaseGeneratedOption(DatabaseGeneratedOption.None);
            Property(x => x.EventTime).HasColumnName("EVENT_TIME").IsOptional().HasColumnType("datetime2");
            Property(x => x.UserId).HasColumnName("USER_ID").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.UserName).HasColumnName("USER_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(255);
            Property(x => x.HostInfo).HasColumnName("HOST_INFO").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(255);
            Property(x => x.EventType).HasColumnName("EVENT_TYPE").IsOptional().HasColumnType("smallint");
            Property(x => x.ObjectId1).HasColumnName("OBJECT_ID1").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.ObjectId4).HasColumnName("OBJECT_ID4").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.ObjectId2).HasColumnName("OBJECT_ID2").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.ObjectId3).HasColumnName("OBJECT_ID3").IsOptional().HasColumnType("uniqueidentifier");
            Property(x => x.ObjectName4).HasColumnName("OBJECT_NAME4").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(1000);
            Property(x => x.ObjectName3).HasColumnName("OBJECT_NAME3").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(1000);
            Property(x => x.ObjectName1).HasColumnName("OBJECT_NAME1").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(1000);
            Property(x => x.ObjectName2).HasColumnName("OBJECT_NAME2").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(1000);
            Property(x => x.OthersInfo).HasColumnName("OTHERS_INFO").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(4000);
        }
    }
}
