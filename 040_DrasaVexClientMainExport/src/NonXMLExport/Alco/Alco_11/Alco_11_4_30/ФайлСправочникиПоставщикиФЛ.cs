/*
 * Holds one string, П000000000009, which XmlSerializer writes as an attribute; it has no behavior
 * beyond get and set.
 */
using System.Xml.Serialization;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30
{
   public class ФайлСправочникиПоставщикиФЛ
   {
      private string п000000000009Field;

      [XmlAttribute]
      public string П000000000009
      {
         get { return this.п000000000009Field; }
         set { this.п000000000009Field = value; }
      }
   }
}
