namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NValues
    {
        public string DataKey { get; set; } // DataKey (Primary key) (length: 100)
        public string DataValue { get; set; } // DataValue (length: 100)
        
        public B2NValues()
        {
        }
    }
}
