namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.CodeDom.Compiler;
    
    // ReSharper disable InconsistentNaming
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    #pragma warning disable 1591
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NIcrsDul
    {
        public int Id { get; set; } // Id (Primary key)
        public int? PrivatePersonId { get; set; } // PrivatePersonId
        public string Dul { get; set; } // DUL

        // Foreign keys

        /// <summary>
        /// Parent B2NIcrsPrivatePerson pointed by [B2NIcrsDul].([PrivatePersonId]) (FK_B2NIcrsDUL_B2NIcrsPrivatePerson)
        /// </summary>
        public virtual B2NIcrsPrivatePerson B2NIcrsPrivatePerson { get; set; } // FK_B2NIcrsDUL_B2NIcrsPrivatePerson

        public B2NIcrsDul()
        {
        }
    }
    #pragma warning restore 1591
}
// </auto-generated>
