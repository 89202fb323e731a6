namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NVCbcFullHistory
    {
        public Nullable<int> IdB2W { get; set; }
        public string Code { get; set; }
        public string ShortName { get; set; }
        public string FullName { get; set; }
        public Nullable<System.DateTime> BeginDate { get; set; }
        public Nullable<System.DateTime> EndDate { get; set; }
        public Nullable<int> IdCbcFirst { get; set; }
    }
}
