namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Collections.Generic;
    using System.CodeDom.Compiler;
    
    // ReSharper disable InconsistentNaming
    // ReSharper disable DoNotCallOverridableMethodsInConstructor
    #pragma warning disable 1591
    [GeneratedCodeAttribute("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NExternalTemplate
    {
        public int Id { get; set; } // Id (Primary key)
        public string TemplateName { get; set; } // TemplateName
        public string TemplateComment { get; set; } // TemplateComment
        public string Knd { get; set; } // Knd
        public string TemplateVersion { get; set; } // TemplateVersion
        public DateTime? StartDate { get; set; } // StartDate
        public DateTime? EndDate { get; set; } // EndDate

        // Reverse navigation

        /// <summary>
        /// Child B2NExternalAttribute where [B2NExternalAttribute].[ExtTemplateId] = [B2NExternalTemplate].[Id]
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NExternalAttribute> B2NExternalAttribute { get; set; }

        /// <summary>
        /// Child B2NExternalLoadDoc where [B2NExternalLoadDoc].[ExtTemplateId] = [B2NExternalTemplate].[Id]
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NExternalLoadDoc> B2NExternalLoadDoc { get; set; }

        /// <summary>
        /// Child B2NExternalUnloadDoc where [B2NExternalUnloadDoc].[ExtTemplateId] = [B2NExternalTemplate].[Id]
        /// </summary>
        public virtual System.Collections.Generic.ICollection<B2NExternalUnloadDoc> B2NExternalUnloadDoc { get; set; }

        public B2NExternalTemplate()
        {
            B2NExternalAttribute = new List<B2NExternalAttribute>();
            B2NExternalLoadDoc = new List<B2NExternalLoadDoc>();
            B2NExternalUnloadDoc = new List<B2NExternalUnloadDoc>();
        }
    }
    #pragma warning restore 1591
}
// </auto-generated>
