/*
 * Holds НомерКорр as a string, which XmlSerializer writes as an attribute of XML Schema type
 * integer.
 */
using System.Xml.Serialization;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30
{
   public class ФайлФормаОтчКорректирующая
   {
      private string номерКоррField;
      [XmlAttribute(DataType = "integer")]
      public string НомерКорр
      {
         get { return this.номерКоррField; }
         set { this.номерКоррField = value; }
      }
   }
}
