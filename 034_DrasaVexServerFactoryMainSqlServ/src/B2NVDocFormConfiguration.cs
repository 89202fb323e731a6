namespace DrasaVex.Server.Factory.Main.SqlServer {
    using System.Data.Common;
    using System.Data.Entity;
    using System.Data.Entity.Infrastructure;
    using System.Data.Entity.ModelConfiguration.Conventions;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NVDocFormConfiguration: System.Data.Entity.ModelConfiguration.EntityTypeConfiguration<B2NVDocForm>
    {
        public B2NVDocFormConfiguration()
            : this("dbo")
        {
        }
 
        public B2NVDocFormConfiguration(string schema)
        {
            ToTable(schema + ".B2N_V_DOC_FORM");
            HasKey(x => new { x.Description, x.B2App });
            Property(x => x.Description).HasColumnName(@"DESCRIPTION").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.Knd).HasColumnName(@"knd").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(10);
            Property(x => x.AltName).HasColumnName(@"ALT_NAME").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(500);
            Property(x => x.ExportFormatType).HasColumnName(@"EXPORT_FORMAT_TYPE").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.B2App).HasColumnName(@"b2_app").IsRequired().IsUnicode(false).HasColumnType("varchar").HasMaxLength(8);
            Property(x => x.XmlFormatDate).HasColumnName(@"xml_format_date").IsOptional().HasColumnType("datetime");
            Property(x => x.XmlFormatVersion).HasColumnName(@"xml_format_version").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(50);
            Property(x => x.StreamTypeCodes).HasColumnName(@"stream_type_codes").IsOptional().HasColumnType("nvarchar");
            Property(x => x.Agencies).HasColumnName(@"agencies").IsOptional().HasColumnType("nvarchar");
            Property(x => x.Template).HasColumnName(@"template").IsOptional().IsUnicode(false).HasColumnType("varchar").HasMaxLength(100);
        }
    }
}
