/*
 * Describes one producer or importer entry with an integer id and three strings, written as four
 * attributes. Only П000000000004 is read through ecranedString, and П000000000006 is added with
 * the flag false while the other three use true.
 */
using System.Xml.Serialization;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30 {
   /// <summary>
   /// Тип ПроизводителиИмпортеры
   /// </summary>
   public class ПроизводителиИмпортеры : NoXMLStringerAlco499_30
   {
      private string п000000000004;

      public int ИДПроизвИмп { get; set; }

      public string П000000000004
      {
         get { return ecranedString(п000000000004); }
         set { п000000000004 = value; }
      }

      public string П000000000005 { get; set; }

      public string П000000000006 { get; set; }

      protected override void fillAttribs()
      {
         AddAttrib("ИДПроизвИмп", ИДПроизвИмп.ToString(), true);
         AddAttrib("П000000000004", П000000000004, true);
         AddAttrib("П000000000005", П000000000005, true);
         AddAttrib("П000000000006", П000000000006, false);
      }

      /// <summary>
      /// Adds no child elements; only the base initialization runs.
      /// </summary>
      protected override void initThis(ExportData exportData)
      {
         base.initThis(exportData);
      }
   }
}
