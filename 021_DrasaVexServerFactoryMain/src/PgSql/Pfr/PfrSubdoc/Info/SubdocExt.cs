/*
 * Holds one flat record of values as settable properties, with no logic, defaults or validation;
 * nothing in this class fills, checks or reads them.
 */
namespace DrasaVex.Server.Factory.Main.PgSql.Pfr.PfrSubdoc.Info {
    using System;
    using Csla;
    
    public class SubdocExt
    {
        /// <summary>
        /// Nullable properties may stay empty, while the value-typed Id, VolumeId and SubdocType
        /// read as zero until they are assigned.
        /// </summary>
        public long Id { get; set; }
        public int VolumeId { get; set; }
        public Guid? PfrPersonId { get; set; }
        public short SubdocType { get; set; }
        public byte? CorrType { get; set; }
        public string Data1 { get; set; }
        public string Data2 { get; set; }
        public string Data3 { get; set; }
        public string Name { get; set; }
        public string Patronymic { get; set; }
        public string SurName { get; set; }
        public short? RepYear { get; set; }
        public byte? RepMonth { get; set; }
        public int? Num { get; set; }
        public string KindValue { get; set; }
        public string Inn { get; set; }
        public DateTime? BirthDate { get; set; }
        public string Snils { get; set; }
    }
}
