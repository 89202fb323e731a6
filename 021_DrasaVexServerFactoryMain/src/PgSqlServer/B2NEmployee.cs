/*
 * Holds one employee record as plain get/set properties over private fields: ids, contact strings,
 * flags and dates, plus single references and collections that point at other types in this
 * namespace. No accessor validates or changes a value, and no setter updates any other field, so
 * keeping an id such as PositionId consistent with its matching object reference is up to whoever
 * fills the object. The constructor is the only logic here, and it sets each collection to an
 * empty list.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    using System.Collections.Generic;
    
    public class B2NEmployee
    {
        private System.Guid _id;
        /// <summary>
        /// Id is a non-nullable Guid, so a new instance holds Guid.Empty until a value is assigned;
        /// nothing here generates one.
        /// </summary>
        public System.Guid Id { get => _id; set => _id = value; }
        /// <summary>
        /// The foreign-key-style ids are nullable, so "not set" is a distinct state from any Guid
        /// value, unlike Id above.
        /// </summary>
        private System.Nullable<System.Guid> _positionId;
        public System.Nullable<System.Guid> PositionId { get => _positionId; set => _positionId = value; }
        private System.Nullable<System.Guid> _privatePersonId;
        public System.Nullable<System.Guid> PrivatePersonId { get => _privatePersonId; set => _privatePersonId = value; }
        private string _phone;
        public string Phone { get => _phone; set => _phone = value; }
        private string _email;
        public string Email { get => _email; set => _email = value; }
        private string _fax;
        public string Fax { get => _fax; set => _fax = value; }
        /// <summary>
        /// IsChiefExecutive is a plain bool and defaults to false, whereas ShowInBranches below is
        /// nullable and can be true, false or unset.
        /// </summary>
        private bool _isChiefExecutive;
        public bool IsChiefExecutive { get => _isChiefExecutive; set => _isChiefExecutive = value; }
        private System.Nullable<bool> _showInBranches;
        public System.Nullable<bool> ShowInBranches { get => _showInBranches; set => _showInBranches = value; }
        private string _positionName;
        public string PositionName { get => _positionName; set => _positionName = value; }
        /// <summary>
        /// BeginDate and EndDate are independent nullable values; nothing checks that EndDate falls
        /// after BeginDate or that either is present.
        /// </summary>
        private System.Nullable<System.DateTime> _beginDate;
        public System.Nullable<System.DateTime> BeginDate { get => _beginDate; set => _beginDate = value; }
        private System.Nullable<System.DateTime> _endDate;
        public System.Nullable<System.DateTime> EndDate { get => _endDate; set => _endDate = value; }
        private System.Nullable<System.Guid> _employerId;
        public System.Nullable<System.Guid> EmployerId { get => _employerId; set => _employerId = value; }
        /// <summary>
        /// Three separate document collections share the element type B2NDocument and differ only
        /// in the property they are exposed through, so one document can appear in more than one of
        /// them.
        /// </summary>
        private System.Collections.Generic.ICollection<B2NDocument> _documentsAccGeneralSign;
        public virtual System.Collections.Generic.ICollection<B2NDocument> B2NDocument_AccGeneralSignId { get => _documentsAccGeneralSign; set => _documentsAccGeneralSign = value; }
        private System.Collections.Generic.ICollection<B2NDocument> _documentsExecutorSign;
        public virtual System.Collections.Generic.ICollection<B2NDocument> B2NDocument_ExecutorSignId { get => _documentsExecutorSign; set => _documentsExecutorSign = value; }
        private System.Collections.Generic.ICollection<B2NDocument> _documentsHeadSign;
        public virtual System.Collections.Generic.ICollection<B2NDocument> B2NDocument_HeadSignId { get => _documentsHeadSign; set => _documentsHeadSign = value; }
        private System.Collections.Generic.ICollection<B2NEnvoy> _envoys;
        public virtual System.Collections.Generic.ICollection<B2NEnvoy> B2NEnvoy { get => _envoys; set => _envoys = value; }
        /// <summary>
        /// The report stream collections repeat the same three-way split as the document
        /// collections above.
        /// </summary>
        private System.Collections.Generic.ICollection<B2NReportStream> _reportStreamsAccGeneralSign;
        public virtual System.Collections.Generic.ICollection<B2NReportStream> B2NReportStream_AccGeneralSignId { get => _reportStreamsAccGeneralSign; set => _reportStreamsAccGeneralSign = value; }
        private System.Collections.Generic.ICollection<B2NReportStream> _reportStreamsExecutorSign;
        public virtual System.Collections.Generic.ICollection<B2NReportStream> B2NReportStream_ExecutorSignId { get => _reportStreamsExecutorSign; set => _reportStreamsExecutorSign = value; }
        private System.Collections.Generic.ICollection<B2NReportStream> _reportStreamsHeadSign;
        public virtual System.Collections.Generic.ICollection<B2NReportStream> B2NReportStream_HeadSignId { get => _reportStreamsHeadSign; set => _reportStreamsHeadSign = value; }
        private System.Collections.Generic.ICollection<B2NWarrant> _warrants;
        public virtual System.Collections.Generic.ICollection<B2NWarrant> B2NWarrant { get => _warrants; set => _warrants = value; }
        /// <summary>
        /// The reference properties are not set by the constructor and stay null until assigned,
        /// unlike the collections.
        /// </summary>
        private B2NEmployeePosition _employeePosition;
        public virtual B2NEmployeePosition B2NEmployeePosition { get => _employeePosition; set => _employeePosition = value; }
        private B2NPrivatePerson _privatePerson;
        public virtual B2NPrivatePerson B2NPrivatePerson { get => _privatePerson; set => _privatePerson = value; }
        private B2NSubject _subject;
        public virtual B2NSubject B2NSubject { get => _subject; set => _subject = value; }
    
        /// <summary>
        /// Every collection is replaced with an empty List, so callers can call Add or enumerate at
        /// once without a null check; a setter can still put null back later.
        /// </summary>
        public B2NEmployee()
        {
            this.B2NEnvoy = new List<B2NEnvoy>();
            this.B2NReportStream_AccGeneralSignId = new List<B2NReportStream>();
            this.B2NReportStream_ExecutorSignId = new List<B2NReportStream>();
            this.B2NReportStream_HeadSignId = new List<B2NReportStream>();
            this.B2NWarrant = new List<B2NWarrant>();
            this.B2NDocument_AccGeneralSignId = new List<B2NDocument>();
            this.B2NDocument_ExecutorSignId = new List<B2NDocument>();
            this.B2NDocument_HeadSignId = new List<B2NDocument>();
        }
    }
}
