namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NStateDc
    {
        public System.Guid Id { get; set; } // ID
        public long SubdocId { get; set; } // SubdocID
        public string DcCookie { get; set; } // DCCookie (length: 40)
        public int DcType { get; set; } // DCType
        public int DcState { get; set; } // DCState
        public int LegacyFlag { get; set; } // Flag_Pfr_Legacy
        
        public B2NStateDc()
        {
        }
    }
}
