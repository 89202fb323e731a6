namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NVNavPeriod
    {
        public System.Guid PeriodId { get; set; }
        public System.Guid LevelId { get; set; }
        public string LevelType { get; set; }
        public string LevelName { get; set; }
        public string LevelAlias { get; set; }
        public Nullable<short> PeriodIndex { get; set; }
        public string PeriodAlias { get; set; }
        public Nullable<System.Guid> NavParentId { get; set; }
        public System.Guid ReportStreamId { get; set; }
        public Nullable<int> NavOrderNum { get; set; }
        public string FolderName { get; set; }
        public System.Guid TaxPayerId { get; set; }
    }
}
