/*
 * Builds the output file ID for alcohol reports and picks the concrete root stringer for a
 * document slot. stringerAlco handles form numbers 499 and 500 only. It chooses the 4.31 or 4.30
 * classes from the period start and returns null for any other form.
 */
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using System.Linq;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco
{
   public abstract class alcoFileStringer : FileStringer
   {
      protected ExportDataAlco Data { get { return _exportData as ExportDataAlco; } }

      #region Имя выходного файла.
      protected override string createFileID()
      {
         // The period flag is left-padded to two digits and followed by the last character of
         // ОтчетГод. For example, flag "3" with ОтчетГод "2019" gives "039".
         return "_" + senderINN + "_" + Data.ПризПериодОтч.PadLeft(2, '0') + Data.ОтчетГод.Last() + "_" + DDMMYYYY + "_" + GUID;
      }
      #endregion

      #region Генератор.

      public static FileStringer stringerAlco(DocSlot aSlot, ExportingParams aExpParams)
      {
         switch (aSlot.DocForm.FormNum)
         {
         case 499:
            Alco_11.Alco_11_4_31.Файл file499_31 = null;
            Alco_11.Alco_11_4_30.Файл file499_30 = null;
            // When DateEarlerThenDate2 returns true for the fixed cutoff and the period's
            // BeginDate, the 4.31 classes are built; otherwise the 4.30 ones are.
            return utilsNonXML.DateEarlerThenDate2(utilsNonXML.getDate("30.06.2015", "dd.MM.yyyy"), aSlot.Period.BeginDate) ?
              (FileStringer)NoXMLStringer.factory(ref file499_31, new Alco_11.ExportDataAlco499_31(aSlot, aExpParams)) :
              (FileStringer)NoXMLStringer.factory(ref file499_30, new Alco_11.ExportDataAlco499_30(aSlot, aExpParams));

         case 500:
            Alco_12.Alco_12_4_31.Файл file500_31 = null;
            Alco_12.Alco_12_4_30.Файл file500_30 = null;
            return utilsNonXML.DateEarlerThenDate2(utilsNonXML.getDate("30.06.2015", "dd.MM.yyyy"), aSlot.Period.BeginDate) ?
              (FileStringer)NoXMLStringer.factory(ref file500_31, new Alco_12.ExportDataAlco500_31(aSlot, aExpParams)) :
              (FileStringer)NoXMLStringer.factory(ref file500_30, new Alco_12.ExportDataAlco500_30(aSlot, aExpParams));
         }
         return null;
      }
      #endregion
   }
}
