/*
 * Holds one subdocument record: a person's names and identity fields, the reporting year, month
 * and correction type, three free data strings, and links to its cells, errors and owning volume.
 * The constructor starts both child collections empty, so callers can add to them right after
 * construction without a null check. The volume reference starts null until it is set.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Server.Factory.Main.PgSqlServer
{
    public class B2NPfrSubdoc
    {
        public B2NPfrSubdoc()
        {
            this.B2NPfrCell = new List<B2NPfrCell>();
            this.B2NPfrError = new List<B2NPfrError>();
        }
    
        public long Id { get; set; }
        /// <summary>
        /// Key value kept beside the B2NPfrVolume reference below; this class does not keep the two
        /// in step.
        /// </summary>
        public int VolumeId { get; set; }
        public Nullable<System.Guid> PfrPersonId { get; set; }
        public short SubdocType { get; set; }
        public string Surname { get; set; }
        public string Name { get; set; }
        public string Patronymic { get; set; }
        /// <summary>
        /// Repyear and Repmonth are nullable, so a record may carry no reporting period.
        /// </summary>
        public Nullable<short> Repyear { get; set; }
        public Nullable<short> Repmonth { get; set; }
        public Nullable<short> Corrtype { get; set; }
        public Nullable<int> Num { get; set; }
        public string Data1 { get; set; }
        public string Data2 { get; set; }
        public string Data3 { get; set; }
        public string Snils { get; set; }
        public string Inn { get; set; }
        public Nullable<System.DateTime> Birthdate { get; set; }
        public Nullable<int> PaspType { get; set; }
        public string PaspSeries { get; set; }
        public string PaspNumber { get; set; }
        public string CustomId { get; set; }
    
        public virtual ICollection<B2NPfrCell> B2NPfrCell { get; set; }
        public virtual ICollection<B2NPfrError> B2NPfrError { get; set; }
        public virtual B2NPfrVolume B2NPfrVolume { get; set; }
    }
}
