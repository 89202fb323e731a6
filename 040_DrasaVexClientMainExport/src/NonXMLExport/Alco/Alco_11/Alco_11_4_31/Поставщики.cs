/*
 * Represents one supplier in the directory. newПоставщики copies the supplier's id, name, ИНН and
 * КПП, then initializes the element, which attaches the supplier's licenses if any exist and
 * always attaches the ЮЛ_ФЛ child. The id and name become attributes of this element, while ИНН
 * and КПП are stored on the ЮЛ_ФЛ child.
 */
using System.Linq;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_31 {
    public class Поставщики : NoXMLStringerAlco499_31
    {
        private int идПостав;

        private string п000000000007;

        private Лицензии лицензии;

        public Лицензии Лицензии
        {
            get
            {
                // On first access the licenses are filtered by ИдПостав, so the id must be set
                // before anything reads this property. newПоставщики sets it in the initializer,
                // before initThis runs.
                if (лицензии == null)
                {
                    лицензии = factory(ref лицензии, Data);
                    лицензии._lstЛицензии = findЛицензии();
                }
                return лицензии;
            }
        }

        private IList<ExportDataAlco.strЛицензия> findЛицензии()
        {
            // For example, ИдПостав 7 keeps only entries whose ИдПоставщик is 7. No match gives an
            // empty list, not null.
            return Data.Поставщик_Лицензии.Where(w => ИдПостав == w.ИдПоставщик).ToList();
        }

        public int ИдПостав
        {
            get
            {
                return this.идПостав;
            }
            set
            {
                this.идПостав = value;
            }
        }
        
        public string П000000000007 {
            get {
                return ecranedString(this.п000000000007);
            }
            set {
                this.п000000000007 = value;
            }
        }

        protected override void fillAttribs()
        {
            AddAttrib("ИдПостав", ИдПостав.ToString());
            AddAttrib("П000000000007", П000000000007);
        }

        protected override void initThis(ExportData exportData)
        {
            base.initThis(exportData);
            if (Лицензии._lstЛицензии.Any())
                addSubElement(Лицензии);
            addSubElement(ЮЛ_ФЛ);
        }

        private Поставщики_ЮЛ_ФЛ юлфл;

        private Поставщики_ЮЛ_ФЛ ЮЛ_ФЛ
        {
            get
            {
                // The return value of factory is ignored here, so the getter depends on factory
                // assigning юлфл through the ref parameter.
                if(юлфл == null)
                factory(ref юлфл, Data);
                return юлфл;
            }
        }

        public string ИНН
        {
            get { return ЮЛ_ФЛ.INN; }
            set { ЮЛ_ФЛ.INN = value; }
        }
        public string КПП
        {
            get { return ЮЛ_ФЛ.KPP; }
            set { ЮЛ_ФЛ.KPP = value; }
        }

        public static Поставщики newПоставщики(ExportDataAlco.PlantNfo p, ExportDataAlco499 Data)
        {
            var пост = new Поставщики() { ИдПостав = p.ИД, П000000000007 = p.Имя, ИНН = p.ИНН, КПП = p.КПП };
            пост.initThis(Data);
            return пост;
        }
    }
}
