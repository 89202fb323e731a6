/*
 * Redeclares YL_FL_Item with the same ЮЛ-or-ФЛ rule as the base class, hiding that one.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11
{
   public class NoXMLStringer499 : alcoNoXMLStringer
   {
      protected static string YL_FL_Item(string valINN, string valKPP, string posINN, string posKPP, string posINN_F = null)
      {
         // A 10-character ИНН with a 9-character КПП yields ЮЛ, while a 12-character ИНН always
         // yields ФЛ.
         if (12 != valINN.Length && !string.IsNullOrEmpty(valKPP) && 9 == valKPP.Length)
            return string.Format("<ЮЛ {0}=\"{1}\" {2}=\"{3}\" />", posINN, valINN, posKPP, valKPP);
         return string.Format("<ФЛ {0}=\"{1}\" /> ", string.IsNullOrEmpty(posINN_F) ? posINN : posINN_F, valINN);
      }
   }
}
