/*
 * Holds one envoy record: nullable ids for a certificate, subject, principal and employee,
 * matching object references, and collections of documents and report streams. Accessors only
 * store and return values, and the constructor gives the two collections empty lists while every
 * reference stays null.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    using System.Collections.Generic;
    
    public class B2NEnvoy
    {
        private System.Guid _id;
        public System.Guid Id { get => _id; set => _id = value; }
        private System.Nullable<System.Guid> _envoyCertId;
        public System.Nullable<System.Guid> EnvoyCertId { get => _envoyCertId; set => _envoyCertId = value; }
        private System.Nullable<System.Guid> _subjectId;
        public System.Nullable<System.Guid> SubjectId { get => _subjectId; set => _subjectId = value; }
        /// <summary>
        /// PrincipalId and SubjectId are separate nullable ids, and each is paired with its own
        /// B2NSubject reference further down.
        /// </summary>
        private System.Nullable<System.Guid> _principalId;
        public System.Nullable<System.Guid> PrincipalId { get => _principalId; set => _principalId = value; }
        private System.Nullable<bool> _showInBranches;
        public System.Nullable<bool> ShowInBranches { get => _showInBranches; set => _showInBranches = value; }
        private System.Nullable<System.Guid> _employeeId;
        public System.Nullable<System.Guid> EmployeeId { get => _employeeId; set => _employeeId = value; }
        private System.Collections.Generic.ICollection<B2NDocument> _documents;
        public virtual System.Collections.Generic.ICollection<B2NDocument> B2NDocument { get => _documents; set => _documents = value; }
        private System.Collections.Generic.ICollection<B2NReportStream> _reportStreams;
        public virtual System.Collections.Generic.ICollection<B2NReportStream> B2NReportStream { get => _reportStreams; set => _reportStreams = value; }
        private B2NCertificate _certificate;
        public virtual B2NCertificate B2NCertificate { get => _certificate; set => _certificate = value; }
        private B2NEmployee _employee;
        public virtual B2NEmployee B2NEmployee { get => _employee; set => _employee = value; }
        /// <summary>
        /// Principal and Subject have the same type, B2NSubject, but are separate fields, so they
        /// can point at the same object or at different ones.
        /// </summary>
        private B2NSubject _principal;
        public virtual B2NSubject Principal { get => _principal; set => _principal = value; }
        private B2NSubject _subject;
        public virtual B2NSubject Subject { get => _subject; set => _subject = value; }
    
        /// <summary>
        /// Only the two collections are initialized; B2NCertificate, B2NEmployee, Principal and
        /// Subject are null until assigned.
        /// </summary>
        public B2NEnvoy()
        {
            this.B2NReportStream = new List<B2NReportStream>();
            this.B2NDocument = new List<B2NDocument>();
        }
    }
}
