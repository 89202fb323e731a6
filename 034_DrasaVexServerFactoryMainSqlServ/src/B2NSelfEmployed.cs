namespace DrasaVex.Server.Factory.Main.SqlServer
{
    using System;
    using System.Data.Entity;
    using System.ComponentModel.DataAnnotations.Schema;
    using System.CodeDom.Compiler;
    
    [GeneratedCode("EF.Reverse.POCO.Generator", "2.19.1.0")]
    public class B2NSelfEmployed
    {
        public System.Guid Id { get; set; } // ID
        public string Ogrnip { get; set; } // OGRNIP (length: 15)
        public string PfrRegnum { get; set; } // PFR_Regnum (length: 14)
        public string PfrRegnumSelf { get; set; } // PFR_Regnum_Self (length: 6)
        public string FssRegnum { get; set; } // FSS_Regnum (length: 10)
        public string FssRegnumSelf { get; set; } // FSS_Regnum_Self (length: 5)
        public string OkvedCode { get; set; } // OKVED_Code (length: 10)
        public string OkvedName { get; set; } // OKVED_Name (length: 400)
        public string Okpo { get; set; } // OKPO (length: 10)
        public System.Guid? PrivatePersonId { get; set; } // PrivatePersonID
        public string OkfsCode { get; set; } // OKFS_Code (length: 2)
        public string OkfsName { get; set; } // OKFS_Name (length: 255)
        public string OkopfCode { get; set; } // OKOPF_Code (length: 5)
        public string OkopfName { get; set; } // OKOPF_Name (length: 255)
        public string BookRegNum { get; set; } // BookRegNum (length: 1000)
        public string BookOrderNum { get; set; } // BookOrderNum (length: 1000)
        public string Oktmo { get; set; } // OKTMO (length: 11)
        
        public virtual B2NPrivatePerson B2NPrivatePerson { get; set; } // FK_B2N_Self_Employed_B2N_PrivatePerson
        
        public B2NSelfEmployed()
        {
        }
    }
}
