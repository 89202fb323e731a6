/*
 * Describes a warrant: its number, series, caption, validity dates and flags, plus Guid ids of the
 * principal, agent, witness, representative, employee and subjects it involves. Each nullable id
 * has a virtual navigation property with a matching name that carries the linked object. Two
 * document collections and a collection of power places point back at the warrant, and the
 * constructor starts each of them empty so callers can add items without a null check.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NWarrant
    {
        public System.Guid Id { get; set; }
        /// <summary>
        /// Unlike the other subject ids, this one is not nullable, so every warrant carries a
        /// subject value.
        /// </summary>
        public System.Guid Subjectid { get; set; }
        public string Caption { get; set; }
        public bool ShowInBranch { get; set; }
        public bool IsActive { get; set; }
        public string WrntNumber { get; set; }
        /// <summary>
        /// Both dates are optional, and nothing here checks that DateBegin falls before DateEnd.
        /// </summary>
        public Nullable<System.DateTime> DateBegin { get; set; }
        public Nullable<System.DateTime> DateEnd { get; set; }
        public Nullable<System.Guid> OriginSubjectId { get; set; }
        public Nullable<System.Guid> PrincipalLegalId { get; set; }
        public Nullable<System.Guid> PrincipalPrivateId { get; set; }
        public Nullable<System.Guid> LagentSubjectid { get; set; }
        public Nullable<System.Guid> NagentSubjectid { get; set; }
        public Nullable<System.Guid> LwitnessSubjectid { get; set; }
        public Nullable<System.Guid> NwitnessSubjectid { get; set; }
        public bool AutoCaption { get; set; }
        public string WrntSeries { get; set; }
        public bool SmartBranchData { get; set; }
        public bool SmartKppSusbst { get; set; }
        /// <summary>
        /// The four type codes are plain shorts with no enum shown, and the constructor sets each
        /// to 0.
        /// </summary>
        public short WarrantType { get; set; }
        public short PrincipalType { get; set; }
        public short AgentType { get; set; }
        public short WitnessType { get; set; }
        public Nullable<System.Guid> RepresentPrivateId { get; set; }
        public Nullable<System.Guid> RepresentLegalId { get; set; }
        public Nullable<System.Guid> EmployeeId { get; set; }
        public string WarrantGuid { get; set; }
        public short ContoraType { get; set; }
        public short? FormatVersion { get; set; }
    
        /// <summary>
        /// Documents are split by which of their two warrant ids refers to this warrant.
        /// </summary>
        public virtual ICollection<B2NDocument> B2NDocument_AccGeneralWarrantId { get; set; }
        public virtual ICollection<B2NDocument> B2NDocument_EnvoyWarrantId { get; set; }
        public virtual ICollection<B2NWrntPowerPlace> B2NWrntPowerPlace { get; set; }
        public virtual B2NEmployee B2NEmployee { get; set; }
        public virtual B2NSubject OriginSubject { get; set; }
        public virtual B2NSubject Subject { get; set; }
        /// <summary>
        /// The id fields and these objects are separate properties, and this class does not keep
        /// them in step, so change both together.
        /// </summary>
        public virtual B2NWrntSubject LagentSubject { get; set; }
        public virtual B2NWrntSubject LwitnessSubject { get; set; }
        public virtual B2NWrntSubject NagentSubject { get; set; }
        public virtual B2NWrntSubject NwitnessSubject { get; set; }
        public virtual B2NWrntSubject PrincipalLegal { get; set; }
        public virtual B2NWrntSubject PrincipalPrivate { get; set; }
        public virtual B2NWrntSubject RepresentLegal { get; set; }
        public virtual B2NWrntSubject RepresentPrivate { get; set; }

        public B2NWarrant()
        {
            this.WarrantType = 0;
            this.PrincipalType = 0;
            this.AgentType = 0;
            this.WitnessType = 0;
            this.B2NWrntPowerPlace = new List<B2NWrntPowerPlace>();
            this.B2NDocument_AccGeneralWarrantId = new List<B2NDocument>();
            this.B2NDocument_EnvoyWarrantId = new List<B2NDocument>();
        }
    }
}
