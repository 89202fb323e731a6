namespace DrasaVex.Server.Factory.Main.SqlServer
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public partial class B2NVersion
    {
        public string VersionNumber { get; set; }
        public bool Actual { get; set; }
    
        public B2NVersion()
        {
            this.Actual = false;
        }
    }
}
