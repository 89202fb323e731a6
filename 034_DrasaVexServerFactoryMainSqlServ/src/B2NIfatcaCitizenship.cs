namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System.CodeDom.Compiler;
    
    // ReSharper disable InconsistentNaming
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    #pragma warning disable 1591
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NIfatcaCitizenship
    {
        public int Id { get; set; } // Id (Primary key)
        public int? SubjectId { get; set; } // SubjectID
        public string CountryCode { get; set; } // CountryCode

        // Foreign keys

        /// <summary>
        /// Parent B2NIfatcaSubject pointed by [B2NIfatcaCitizenship].([SubjectId]) (FK_B2NIfatcaCitizenship_B2NIfatcaSubject)
        /// </summary>
        public virtual B2NIfatcaSubject B2NIfatcaSubject { get; set; } // FK_B2NIfatcaCitizenship_B2NIfatcaSubject

        public B2NIfatcaCitizenship()
        {
        }
    }
    #pragma warning restore 1591
}
// </auto-generated>
