namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NSettings
    {
        public string Key { get; set; } // Key (Primary key) (length: 50)
        public string Value { get; set; } // Value (length: 512)
        public string DisplayName { get; set; } // DisplayName (length: 256)
        
        public B2NSettings()
        {
        }
    }
}
