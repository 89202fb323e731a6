namespace DrasaVex.Server.Factory.Main.SqlServer {
    using System.ComponentModel.DataAnnotations.Schema;
    using System.ComponentModel.DataAnnotations;
    using System.Data.Entity.ModelConfiguration;

// B2N_EVENT_LOG
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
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
 
            // Foreign keys
            HasOptional(a => a.B2NUser).WithMany(b => b.B2NEventLog).HasForeignKey(c => c.UserId);
        }
    }

}
