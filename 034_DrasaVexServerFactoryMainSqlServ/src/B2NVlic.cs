namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NVlic
    {
        public System.Guid Id { get; set; }
        public string Contex { get; set; }
        public short Ltype { get; set; }
        public int Lsubtype { get; set; }
        public string Inn { get; set; }
        public string Kpp { get; set; }
        public Nullable<int> TaxPayerType { get; set; }
        public int Lyear { get; set; }
        public int Lmonth { get; set; }
        public string Lkey { get; set; }
        public int WorkerCount { get; set; }
        public int UserCount { get; set; }
        public int KppCount { get; set; }
        public int StreamCount { get; set; }
        public string Lsid { get; set; }
    
        public B2NVlic()
        {
            this.Id = System.Guid.NewGuid();
            this.Lsubtype = -1;
            this.Lyear = 0;
            this.Lmonth = 0;
            this.WorkerCount = 0;
            this.UserCount = 0;
            this.KppCount = 0;
            this.StreamCount = 0;
        }
    }
}
