namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NPfrSubdoc
    {
        public long Id { get; set; } // ID (Primary key)
        public int VolumeId { get; set; } // VolumeID
        public System.Guid? PfrPersonId { get; set; } // PfrPersonID
        public short SubdocType { get; set; } // SubdocType
        public string Surname { get; set; } // Surname (length: 55)
        public string Name { get; set; } // Name (length: 55)
        public string Patronymic { get; set; } // Patronymic (length: 55)
        public short? Repyear { get; set; } // repyear
        public byte? Repmonth { get; set; } // repmonth
        public byte? Corrtype { get; set; } // corrtype
        public int? Num { get; set; } // Num
        public string Data1 { get; set; } // data1 (length: 150)
        public string Data2 { get; set; } // data2 (length: 150)
        public string Data3 { get; set; } // data3 (length: 150)
        public string Snils { get; set; } // SNILS (length: 12)
        public string Inn { get; set; } // INN (length: 12)
        public System.DateTime? Birthdate { get; set; } // birthdate
        public int? PaspType { get; set; } // PaspType
        public string PaspSeries { get; set; } // PaspSeries (length: 15)
        public string PaspNumber { get; set; } // PaspNumber (length: 15)
        public string CustomId { get; set; } // CustomID (length: 100)
        
        public virtual System.Collections.Generic.ICollection<B2NPfrCell> B2NPfrCell { get; set; } // B2N_PfrCell.FK_B2N_PfrCell_B2N_PfrSubdoc
        public virtual System.Collections.Generic.ICollection<B2NPfrError> B2NPfrError { get; set; } // B2N_PfrError.FK_B2N_PfrError_B2N_PfrSubdoc
        public virtual B2NPfrVolume B2NPfrVolume { get; set; } // FK_B2N_PfrSubdoc_B2N_PfrVolume
        
        public B2NPfrSubdoc()
        {
            this.B2NPfrCell = new System.Collections.Generic.List<B2NPfrCell>();
            this.B2NPfrError = new System.Collections.Generic.List<B2NPfrError>();
        }
    }
}
