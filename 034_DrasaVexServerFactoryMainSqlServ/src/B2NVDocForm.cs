namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NVDocForm
    {
        public string Description { get; set; }
        public string Knd { get; set; }
        public string AltName { get; set; }
        public string ExportFormatType { get; set; }
        public string B2App { get; set; }
        public Nullable<System.DateTime> XmlFormatDate { get; set; }
        public string XmlFormatVersion { get; set; }
        public string StreamTypeCodes { get; set; }
        public string Agencies { get; set; }
        public string Template { get; set; }
    }
}
