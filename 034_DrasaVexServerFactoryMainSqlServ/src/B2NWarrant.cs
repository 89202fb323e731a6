/*
 * Holds one row of the B2N_WARRANT table as B2NWarrantConfiguration maps it: scalar columns,
 * foreign-key ids, and the navigation properties Entity Framework fills from those ids. Each
 * nullable id goes with the navigation property named after it. SubjectId is the only required
 * relation.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.SqlServer
{
    public partial class B2NWarrant
    {
        /// <summary>
        /// The database does not generate this key (DatabaseGeneratedOption.None), so a new warrant
        /// needs a Guid assigned before it is saved.
        /// </summary>
        public System.Guid Id { get; set; } // ID (Primary key)
        /// <summary>
        /// Required foreign key behind B2NSubject_SubjectId, so it must name an existing B2NSubject
        /// row.
        /// </summary>
        public System.Guid SubjectId { get; set; } // SubjectID
        /// <summary>
        /// Stored as non-Unicode varchar(250). Values longer than 250 characters fail length
        /// validation on save.
        /// </summary>
        public string Caption { get; set; } // CAPTION (length: 250)
        public bool IsActive { get; set; } // IS_ACTIVE
        public string WrntNumber { get; set; } // WRNT_NUMBER (length: 250)
        public System.DateTime? DateBegin { get; set; } // DATE_BEGIN
        public System.DateTime? DateEnd { get; set; } // DATE_END
        public System.Guid? OriginSubjectId { get; set; } // ORIGIN_SUBJECT_ID
        public bool AutoCaption { get; set; } // AUTO_CAPTION
        public string WrntSeries { get; set; } // WRNT_SERIES (length: 250)
        public bool ShowInBranch { get; set; } // SHOW_IN_BRANCH
        public bool SmartBranchData { get; set; } // SMART_BRANCH_DATA
        public bool SmartKppSusbst { get; set; } // SMART_KPP_SUSBST
        /// <summary>
        /// WarrantType, PrincipalType, AgentType and WitnessType are required smallint columns, and
        /// the constructor starts each at 0.
        /// </summary>
        public short WarrantType { get; set; } // WARRANT_TYPE
        public short PrincipalType { get; set; } // PRINCIPAL_TYPE
        /// <summary>
        /// The principal, agent, witness and represent ids each point into B2NWrntSubject through
        /// the B2NWrntSubject_ property with the same suffix. A null id leaves that relation empty.
        /// </summary>
        public System.Guid? PrincipalLegalId { get; set; } // PRINCIPAL_LEGAL_ID
        public System.Guid? PrincipalPrivateId { get; set; } // PRINCIPAL_PRIVATE_ID
        public short AgentType { get; set; } // AGENT_TYPE
        public System.Guid? LAgentSubjectId { get; set; } // LAgent_SubjectID
        public System.Guid? NAgentSubjectId { get; set; } // NAgent_SubjectID
        public short WitnessType { get; set; } // WITNESS_TYPE
        public System.Guid? LWitnessSubjectId { get; set; } // LWitness_SubjectID
        public System.Guid? NWitnessSubjectId { get; set; } // NWitness_SubjectID
        public System.Guid? RepresentPrivateId { get; set; } // REPRESENT_PRIVATE_ID
        public System.Guid? RepresentLegalId { get; set; } // REPRESENT_LEGAL_ID
        public System.Guid? EmployeeId { get; set; } // EMPLOYEE_ID
        public string WarrantGuid { get; set; } // WARRANT_GUID (length: 250)
        /// <summary>
        /// Required tinyint column, so it holds only 0 to 255.
        /// </summary>
        public byte ContoraType { get; set; } // CONTORA_TYPE
        public short? FormatVersion { get; set; } // FORMAT_VERSION

        // Reverse navigation
        public virtual System.Collections.Generic.ICollection<B2NWrntPowerPlace> B2NWrntPowerPlace { get; set; }

        // Foreign keys
        public virtual B2NEmployee B2NEmployee { get; set; }
        /// <summary>
        /// B2NSubject_OriginSubjectId and B2NSubject_SubjectId both lead to B2NSubject. The suffix
        /// names the id column behind each one.
        /// </summary>
        public virtual B2NSubject B2NSubject_OriginSubjectId { get; set; }
        public virtual B2NWrntSubject B2NWrntSubject_LAgentSubjectId { get; set; }
        public virtual B2NWrntSubject B2NWrntSubject_LWitnessSubjectId { get; set; }
        public virtual B2NWrntSubject B2NWrntSubject_NAgentSubjectId { get; set; }
        public virtual B2NWrntSubject B2NWrntSubject_NWitnessSubjectId { get; set; }
        public virtual B2NWrntSubject B2NWrntSubject_PrincipalLegalId { get; set; }
        public virtual B2NWrntSubject B2NWrntSubject_PrincipalPrivateId { get; set; }
        public virtual B2NWrntSubject B2NWrntSubject_RepresentLegalId { get; set; }
        public virtual B2NWrntSubject B2NWrntSubject_RepresentPrivateId { get; set; }
        public virtual B2NSubject B2NSubject_SubjectId { get; set; }
        /// <summary>
        /// ShowInBranch and AutoCaption are not set here and keep false.
        /// </summary>
        public B2NWarrant()
        {
            // Starts as an empty string, so a new warrant stores "" rather than NULL, even though
            // the column allows NULL.
            WrntNumber = "";
            SmartBranchData = false;
            SmartKppSusbst = false;
            WarrantType = 0;
            PrincipalType = 0;
            AgentType = 0;
            WitnessType = 0;
            ContoraType = 0;
            Caption = null;
            // A new warrant starts active.
            IsActive = true;
            // Starts with an empty list, so callers can add power places without a null check.
            B2NWrntPowerPlace = new System.Collections.Generic.List<B2NWrntPowerPlace>();
        }
    }

}
