using System;
using System.Linq.Expressions;
using System.ComponentModel.DataAnnotations.Schema;
using System.CodeDom.Compiler;
namespace DrasaVex.Server.Factory.Main.SqlServer
{
    ///<summary>
    /// Банк
    ///</summary>
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NBank
    {
        ///<summary>
        /// Id SysGuid
        ///</summary>
        public System.Guid Id { get; set; } // Id (Primary key)

        ///<summary>
        /// Id юр. лица SysGuid
        ///</summary>
        public System.Guid LegalPersonId { get; set; } // LegalPersonId

        ///<summary>
        /// Регистрационный номер банка-получателя SysName
        ///</summary>
        public string RegNumber { get; set; } // RegNumber (length: 20)

        ///<summary>
        /// БИК кредитной организации (филиала) - получателя SysName Да
        ///</summary>
        public string Bik { get; set; } // BIK (length: 9)

        ///<summary>
        /// Код филиала кредитной организации SysName Да
        ///</summary>
        public string Mfo { get; set; } // MFO (length: 9)

        ///<summary>
        /// Номер корсчета кредитной организации SysName Да
        ///</summary>
        public string ReportReceiver { get; set; } // ReportReceiver (length: 20)

        // Foreign keys

        /// <summary>
        /// Parent B2NLegalPerson (pk: Id) where [B2NBank].[LegalPersonId] = [B2NLegalPerson].[Id] (FK_B2NBank_B2NLegalPerson)
        /// </summary>
        public virtual B2NLegalPerson B2NLegalPerson { get; set; } // FK_B2NBank_B2NLegalPerson

        public B2NBank()
        {
        }
    }

}
// </auto-generated>
