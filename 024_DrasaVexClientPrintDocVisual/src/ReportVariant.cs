/*
 * Describes one report choice: either a PDF417 entry or an XML print template with its parts,
 * template number and service type.
 */
namespace DrasaVex.Client.PrintDoc.Visual
{
    using System;
    
    class ReportVariant
    {
        public String Name;
        public Boolean IsPdf417;
        public System.Xml.XmlDocument PrintTemplate;
        public Boolean IsStrongName;
        public PrintingParts Parts;
        public Int32 IndexOfTemplate;
        public String ServiceType; // Вид ЭУслуги (для выбора соответствующих отчетов)
    }
}
