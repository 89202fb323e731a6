using System;
using System.Xml.Serialization;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30
{
   [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.7.3081.0")]
   [System.SerializableAttribute()]
   [System.Diagnostics.DebuggerStepThroughAttribute()]
   [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
   [System.ComponentModel.DesignerCategoryAttribute("code")]
   public class ФайлФормаОтчПервичная 
   {
   }
}
