/*
 * Counts the account reports in exported CRS XML files and builds a one-line summary for the user.
 * GetStatStringForDocResult passes each completed main or sub file to CollectForFile.
 * CollectForFile parses the file, walks the AccountReport elements under CrsBody/ReportingGroup,
 * and sorts each one by whether its AccountHolder has an Organisation or an Individual child. The
 * four counters are instance fields that are never reset, so a collector reused for several
 * documents reports running totals.
 */
using System;
using System.Linq;
using System.Xml.Linq;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export.PostStatistics
{
  /// <summary>
  /// Собиратель статистики для экспортированных документов CRS.
  /// </summary>
  internal class StatCollector_CRS: IExportPostStatCollector
  {
    // Поля
    int fTotal = 0, fLP = 0, fNP = 0, fNA = 0;


    // Открытые методы

    /// <summary>
    /// Прочитать и проанализировать сформированные файлы и вернуть строку для вывода.
    /// </summary>
    /// <param name="aDocRes">Информация об экспортированном файле.</param>
    /// <returns>Строка для вывода польователю.</returns>
    public string GetStatStringForDocResult(ExportedDocument aDocRes)
    {
      // Only files typed MainFile or SubFile that report IsCompleted are read; other files add
      // nothing to the counts.
      foreach (ExportedFile lFile in aDocRes.Files.Where(x => x.Type == FileType.MainFile || x.Type == FileType.SubFile))
        if (lFile.IsCompleted)
          CollectForFile(lFile.FileName, aDocRes.Doc.DocForm.FormNum);
      string lResult = "Количество счетов всего: " + fTotal.ToString();
      // With no reports the text ends after the total; with 5 reports, 3 of them organisations and
      // 2 individuals, it lists 3 and 2 and leaves out the undetermined part because fNA is 0.
      if (fTotal > 0)
      {
        lResult += "; из них счетов ЮЛ: " + fLP.ToString() + ", ФЛ: " + fNP.ToString();
        if (fNA > 0)
          lResult += ", не определено: " + fNA.ToString();
      }
      lResult += ".";
      return lResult;
    }//method


    // Закрытые методы

    private void CollectForFile(string aFileName, int aFormNum)
    {
      // An empty name or a file that does not exist adds nothing and raises no error.
      if (Stuff.IsNullOrEmpty(aFileName)) return;
      if (!System.IO.File.Exists(aFileName)) return;

      XDocument lXml;
      try
      {
        // The reader is set to skip DTD processing and resolve no external resources while the
        // file loads.
        System.Xml.XmlReaderSettings lSettings = new System.Xml.XmlReaderSettings();
        lSettings.DtdProcessing = System.Xml.DtdProcessing.Ignore;
        lSettings.XmlResolver = null;
        using (System.Xml.XmlReader lReader = System.Xml.XmlReader.Create(aFileName, lSettings))
          lXml = XDocument.Load(lReader);
      }
      catch (Exception)
      {
        // Any load or parse failure means the file adds nothing to the counts.
        return;
      }
      XNamespace lN = "urn:oecd:ties:crs:v2";
      // The root is checked by local name only, but every child lookup below requires the v2 CRS
      // namespace.
      if (lXml.Root.Name.LocalName != "CRS_OECD")
        return;

      XElement lBodyX = lXml.Root.Element(lN + "CrsBody");
      if (lBodyX == null) return;
      XElement lReportGrpX = lBodyX.Element(lN + "ReportingGroup");
      if (lReportGrpX == null) return;

      // Обход всех отчетов
      int lTotalCount = 0, lLpCount = 0, lNpCount = 0, lNAcount = 0; 
      XElement lAccHolderX;
      foreach (var lReportX in lReportGrpX.Elements(lN+"AccountReport"))
      { 
        // Each report lands in exactly one bucket, so per file the total equals organisations plus
        // individuals plus undetermined.
        lTotalCount++;
        lAccHolderX = lReportX.Element(lN+"AccountHolder");
        if (lAccHolderX != null)
        {
          // Organisation wins if both children are present; a holder with neither, or a report
          // with no AccountHolder, counts as undetermined.
          if (lAccHolderX.Element(lN+"Organisation") != null)
            lLpCount++;
          else if (lAccHolderX.Element(lN+"Individual") != null)
            lNpCount++;
          else
            lNAcount++;
        }
        else
          lNAcount++;
      }//foreach

      // Per-file counts are added to the running fields only after the whole walk.
      fLP += lLpCount; fNP += lNpCount; fNA += lNAcount; fTotal += lTotalCount;
    }//method
   
  }//class StatCollector_CRS()
}//namespace
