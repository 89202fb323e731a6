/*
 * Holds one loaded external document: its template id, a status, two identifying strings, a period
 * given as type, number and year, a comment, a correction number, the cells loaded into it and a
 * reference to the template. The constructor sets the cell collection to an empty list, and
 * everything else starts at its default.
 */
namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    using System;
    using System.Collections.Generic;
    
    public class B2NExternalLoadDoc
    {
        private int _id;
        public int Id { get => _id; set => _id = value; }
        private System.Nullable<int> _extTemplateId;
        public System.Nullable<int> ExtTemplateId { get => _extTemplateId; set => _extTemplateId = value; }
        private System.Nullable<short> _status;
        /// <summary>
        /// Status is a nullable short with no range check, so any short value or none can be
        /// stored.
        /// </summary>
        public System.Nullable<short> Status { get => _status; set => _status = value; }
        private string _inn;
        public string Inn { get => _inn; set => _inn = value; }
        private string _kpp;
        public string Kpp { get => _kpp; set => _kpp = value; }
        private System.Nullable<short> _periodType;
        /// <summary>
        /// The period is split into three nullable shorts with no cross-check, so for example
        /// PeriodNo 4 can be stored with PeriodYear unset.
        /// </summary>
        public System.Nullable<short> PeriodType { get => _periodType; set => _periodType = value; }
        private System.Nullable<short> _periodNo;
        public System.Nullable<short> PeriodNo { get => _periodNo; set => _periodNo = value; }
        private System.Nullable<short> _periodYear;
        public System.Nullable<short> PeriodYear { get => _periodYear; set => _periodYear = value; }
        private string _docComment;
        public string DocComment { get => _docComment; set => _docComment = value; }
        /// <summary>
        /// CorrectionNumber is a non-nullable short that is explicitly set to 0, the same as its
        /// default, so a new document reads 0 unlike the nullable fields above.
        /// </summary>
        private short _correctionNumber = 0;
        public short CorrectionNumber { get => _correctionNumber; set => _correctionNumber = value; }
        private System.Collections.Generic.ICollection<B2NExternalLoadCell> _loadCells;
        public virtual System.Collections.Generic.ICollection<B2NExternalLoadCell> B2NExternalLoadCell { get => _loadCells; set => _loadCells = value; }
        private B2NExternalTemplate _template;
        public virtual B2NExternalTemplate B2NExternalTemplate { get => _template; set => _template = value; }
    
        /// <summary>
        /// Only the cell collection is initialized; B2NExternalTemplate is null and ExtTemplateId
        /// is unset until assigned.
        /// </summary>
        public B2NExternalLoadDoc()
        {
            this.B2NExternalLoadCell = new List<B2NExternalLoadCell>();
        }
    }
}
