/*
 * Builds one supplier element. newПоставщики copies a plant record's id, name, ИНН and КПП, then
 * initThis attaches the supplier's licenses when it has any, followed by a ЮЛ_ФЛ child. ИНН and
 * КПП are not stored here but forwarded to that child. Licenses are matched by ИдПостав, so the id
 * must be set before Лицензии is first read.
 */
using System.Xml.Serialization;
using System.Linq;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30
{
   public class Поставщики : NoXMLStringerAlco499_30
   {
		private int идПостав;

      private string п000000000007;

      private Лицензии лицензии;
      public Лицензии Лицензии
      {
		   get
		   {
			   // The list is filled once and cached, so reading Лицензии before ИдПостав is set
			   // would keep licenses matched against id 0.
			   if (null == лицензии)
			   {
				   factory(ref лицензии, Data);
                  лицензии._lstЛицензии = findЛицензии();
			   }
			   return лицензии;
		   }
      }

      private IList<ExportDataAlco.strЛицензия> findЛицензии()
      {
         return Data.Поставщик_Лицензии.Where((w)=> { return ИдПостав == w.ИдПоставщик; } ).ToList();
      }

      public int ИдПостав { get { return идПостав; } set { идПостав = value; } }

      public string П000000000007
      {
         get { return ecranedString(п000000000007); }
         set { п000000000007 = value; }
      }

      protected override void fillAttribs()
      {
         AddAttrib("ИдПостав", ИдПостав.ToString(), true);
         AddAttrib("П000000000007", П000000000007, true);
      }

      protected override void initThis(ExportData exportData)
      {
         base.initThis(exportData);
         if(Лицензии._lstЛицензии.Any())
            addSubElement(Лицензии);
         addSubElement(ЮЛ_ФЛ);
      }

      private Поставщики_ЮЛ_ФЛ юлфл;
      private Поставщики_ЮЛ_ФЛ ЮЛ_ФЛ
      {
		   get
		   {
			   if (null == юлфл)
			      factory(ref юлфл, Data);
			   return юлфл;
		   }
      }

      public string ИНН { get { return ЮЛ_ФЛ.INN; } set { ЮЛ_ФЛ.INN = value; } }

      public string КПП { get { return ЮЛ_ФЛ.KPP; } set { ЮЛ_ФЛ.KPP = value; } }

      public static Поставщики newПоставщики(ExportDataAlco.PlantNfo p, ExportDataAlco499 Data)
      {
         // Assigning ИНН in the initializer is what first creates the ЮЛ_ФЛ child.
         Поставщики post = new Поставщики { ИдПостав = p.ИД, П000000000007 = p.Имя, ИНН = p.ИНН, КПП = p.КПП };
         post.initThis(Data);
         return post;
      }
   }
}
