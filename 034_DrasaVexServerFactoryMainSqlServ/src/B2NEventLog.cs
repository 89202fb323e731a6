namespace DrasaVex.Server.Factory.Main.SqlServer
{
    // B2N_EventLog
    [System.CodeDom.Compiler.GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NEventLog
    {
        public System.Guid Id { get; set; } // Id (Primary key)
        public System.DateTime? EventTime { get; set; } // EventTime
        public System.Guid? UserId { get; set; } // UserId
        public string UserName { get; set; } // UserName
        public string HostInfo { get; set; } // HostInfo
        public short? EventType { get; set; } // EventType
        public System.Guid? ObjectId1 { get; set; } // ObjectId1
        public System.Guid? ObjectId4 { get; set; } // ObjectId4
        public System.Guid? ObjectId2 { get; set; } // ObjectId2
        public System.Guid? ObjectId3 { get; set; } // ObjectId3
        public string ObjectName4 { get; set; } // ObjectName4
        public string ObjectName3 { get; set; } // ObjectName3
        public string ObjectName1 { get; set; } // ObjectName1
        public string ObjectName2 { get; set; } // ObjectName2
        public string OthersInfo { get; set; } // OthersInfo
    
        // Foreign keys
    
        /// <summary>
        /// Parent B2NUser pointed by [B2N_EventLog].([UserId]) (FK_B2N_EventLog_B2N_User)
        /// </summary>
        public virtual B2NUser B2NUser { get; set; } // FK_B2N_EventLog_B2N_User
    }

}
// </auto-generated>
