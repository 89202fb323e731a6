/*
 * Root of the 4.30 export. It writes ДатаДок, ВерсФорм and НаимПрог as attributes and registers
 * the report form, reference and document sections as children in that order. Each child getter
 * passes its backing field by ref to factory and returns the result.
 */
using System.Xml.Serialization;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30
{
   public class Файл : alcoFileStringer499_30
   {
      private ФормаОтч формаОтч;
      public ФормаОтч ФормаОтч { get { return factory(ref формаОтч, Data); } }

      private Справочники справочники;
      public Справочники Справочники { get { return factory(ref справочники, Data); } }

      private Документ документ;
      public Документ Документ { get { return factory(ref документ, Data); } }

      [XmlAttribute()]
      public string ДатаДок { get { return Data.ДатаДок; } }

      [XmlAttribute()]
      public string ВерсФорм { get { return Data.ВерсФорм; } }

      /// <summary>
      /// The program name comes from Data.ВерсПрог and is read through ecranedString; the other two
      /// attributes are copied as is.
      /// </summary>
      [XmlAttribute()]
      public string НаимПрог { get { return ecranedString(Data.ВерсПрог); } }

      protected override void fillAttribs()
      {
         AddAttrib("ДатаДок", ДатаДок, true);
         AddAttrib("ВерсФорм", ВерсФорм, true);
         AddAttrib("НаимПрог", НаимПрог, true);
      }

      protected override void initThis(ExportData exportData)
      {
         base.initThis(exportData);
         addSubElement(ФормаОтч);
         addSubElement(Справочники);
         addSubElement(Документ);
      }
   }
}
