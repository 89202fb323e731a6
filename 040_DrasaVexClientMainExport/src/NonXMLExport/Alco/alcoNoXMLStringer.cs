/*
 * Base for alcohol-report elements, giving typed Data access and two text helpers, one for INN/KPP
 * elements and one for simple tagged values.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco
{
   public class alcoNoXMLStringer : NoXMLStringer
   {
      protected ExportDataAlco Data { get { return _exportData as ExportDataAlco; } }

      protected static string YL_FL_Item(string valINN, string valKPP, string posINN, string posKPP, string posINN_F = null)
      {
         if (12 != valINN.Length && !string.IsNullOrEmpty(valKPP) && 9 == valKPP.Length)
            return string.Format("<ЮЛ {0}=\"{1}\" {2}=\"{3}\" />", posINN, valINN, posKPP, valKPP);
         return string.Format("<ФЛ {0}=\"{1}\" /> ", string.IsNullOrEmpty(posINN_F) ? posINN : posINN_F, valINN);
      }

      protected string formPropValue(string name, string value, bool rqrd = true)
      {
         // A non-empty value is wrapped as <name>value</name> after ecranedString. An empty or
         // null one gives <name/> when rqrd is true and an empty string otherwise.
         return !string.IsNullOrEmpty(value) ? string.Format("<{0}>{1}</{0}>", name, ecranedString(value)) : (rqrd ? string.Format("<{0}/>", name) : "");
      }
   }
}
