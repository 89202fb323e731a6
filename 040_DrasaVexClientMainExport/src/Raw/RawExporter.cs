/*
 * Writes one document's header data and all of its cell values into an XML file under a B2RawDoc
 * root, and offers a save dialog with a suggested file name. ExportDocument fills the instance
 * fields (document, template number, template, writer, report data) that every private Export
 * method reads, so those methods work only during that call. It loads the report through the
 * loader and writes the Source, Taxpayer, AccStream, Template, TimePeriod and Doc tags, then
 * KprCells. For forms the Pfr dispatcher accepts, it also hands the open writer over for
 * sub-document data. On failure the writer is terminated and the partial file deleted, and the
 * report is unloaded in every case once writing has begun.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using System.Windows.Forms;
using System.IO;
//
using DrasaVex.CoreLib.Xml;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.Enums;
using DrasaVex.Core.Utils;

namespace DrasaVex.Client.Main.Export.Raw
{
  /// <summary>
  /// Модуль экспорта документа во внутренний формат данных Баланса-2.
  /// </summary>
  class RawExporter
  {
    // Поля

    public string ErrorMessage;
    /// <summary>
    /// The fields below are per-call state that ExportDocument sets and the private writers read.
    /// </summary>
    private DocSlot       fDoc;
    private int           fTemplateNum;
    /// <summary>
    /// Holds the cells of the report loaded for this export; ExportKprCells enumerates it.
    /// </summary>
    private StdReportStorage fReportData;
    private XmlFormer     fXml;
    /// <summary>
    /// ExportKprCells checks this for null before looking up cell value types in it.
    /// </summary>
    private MainTemplate  fTemplate;
    

    // Открытые методы

    /// <summary>
    /// Запросить у пользователя имя файла, в который следует экспортировать данный документ во внутреннем формате Баланса.
    /// </summary>
    /// <param name="aDoc">Документ</param>
    /// <param name="aOwner">Главное окно, установившее фокус ввода.</param>
    /// <returns>Имя файла или null, если пользователь нажал кнопку Отмена.</returns>
    public static string AskFileNameForExport(DocSlot aDoc, System.Windows.Forms.IWin32Window aOwner = null)
    {
      int lFormNum = aDoc.DocForm.FormNum;
      // For form number 7 this gives "7.b2doc.xml", so the suggested name ends in ".7.b2doc.xml"
      // and the first filter matches "*.7.b2doc.xml".
      string lFormNumText  = lFormNum.ToString() + ".b2doc.xml";
      // The name combines the document ID with the current local time in yyyyMMdd_HHmmss format,
      // so repeated exports of one document get distinct names.
      string lSuggestedName = "Doc_B2N_" + aDoc.ID.ToString() + "_" + DateTime.Now.ToString("yyyyMMdd_HHmmss") + "." + lFormNumText;
      string lFilter =
            "Файлы внутреннего формата данной отчетной формы (*." + lFormNumText + ")|*." + lFormNumText
          + "|Все файлы внутреннего формата Баланса-2(*.b2doc.xml)|*.b2doc.xml"
          + "|XML-файлы|*.xml"
          + "|Все файлы|*.*";
      return OiDialogs.AskFileNameForSaving("Укажите имя выгружаемого файла", lFilter, lSuggestedName, "ExportFolder", aOwner);
    }

    /// <summary>
    /// Экспортировать данные документа в XML-файл указанного имени.
    /// </summary>
    /// <param name="aDoc">Документ</param>
    /// <param name="aFileName">Имя выходного XML-файла</param>
    /// <returns>true в случае успеха, false в случае ошибки.</returns>
    public bool ExportDocument(DocSlot aDoc, string aFileName)
    {
      IB2ReportLoader lReportLoader = ExternalRefs.GetReportLoader();
      bool lResult = false;

      this.ErrorMessage = null;
      this.fDoc = aDoc;
      this.fTemplateNum = aDoc.DocForm.FormNum;
      // The template number is the form number; the template is used only to add cell value types.
      this.fTemplate = MainTemplate.CreateFromTemplateNum(fTemplateNum);

      using (XmlFormer lXmlFormer = XmlFormer.CreateForFileWriting(aFileName, System.Text.Encoding.UTF8))
      {
        this.fXml = lXmlFormer;
        // The loader returns the report ID as a string that is parsed into a Guid; the finally
        // block unloads it by that ID whether the export succeeds or throws.
        Guid lReportID = new Guid(lReportLoader.LoadReport(this.fDoc.ID.ToString()));
        try
        {
          // Report data must be loaded before StartXml, because writing begins only once the
          // report is available.
          this.fReportData = StdReportStorage.CreateFromReportID(lReportID, fTemplateNum, true);
          this.fXml.StartXml();
          lResult = IntExportDocument();
          if (lResult)
            this.fXml.EndXml();
          else
          {
            fXml.Terminate();  // для завершения формирования документа, но без записи в него
            this.fXml = null;   // чтобы не делать Close, что вызовет излишнюю запись в XML-документ
            // Удаление ошибочно созданного файла
            try
            {
              File.Delete(aFileName);
            }
            catch
            {
              // Какие проблемы с удалением - не известно
            }
          }
        }
        finally
        {
          lReportLoader.UnloadReport(lReportID.ToString());
          lReportID = new Guid();
        }//try-finally
        // The field is cleared so no writer reference outlives the using block that disposes it.
        this.fXml = null;
      }
      return lResult;
    }


    // Закрытые методы

    private bool IntExportDocument()
    {
      // Order inside the root: header tags, then cells, then the optional Pfr part, then the root
      // is closed.
      fXml.OpenNode("B2RawDoc");
      if (!ExportHeaderTags())
        return false;
      ExportKprCells();

      // The && short-circuit means the dispatcher is consulted only for forms that IsPfrDoc
      // already accepts.
      if (IsPfrDoc() && CanExportPfrPart())
        ExportPfrPart();

      fXml.CloseNode();
      return true;
    }
    private bool ExportHeaderTags()
    {
      // RawFileHeader finds these tags by element name, so a reader does not depend on their
      // order.
      ExportSourceTag();
      ExportTaxpayerTag();
      ExportAccStreamTag();
      ExportTemplateTag();
      ExportTimePeriodTag();
      ExportDocumentTag();
      return true;
    }

    private void ExportSourceTag()
    {
      fXml.OpenNode("Source");
      fXml.AddAttribute("app", "B2N");  // для того, чтобы припомнить какая программа создала этот файл. Загрузчик игнорирует эти поля.
      fXml.AddAttribute("version", System.Reflection.Assembly.GetEntryAssembly().GetName().Version.ToString()); // для диагностики. Загрузчик игнорирует эти поля.
      fXml.AddAttribute("issuer", DrasaVex.Core.B2SysInfo.Instance.MachineName + @"\" + DrasaVex.Core.B2SysInfo.Instance.UserName); // для того, чтобы копать если злоумышленник
      fXml.AddAttribute("export_date", DateTime.Now.ToString("dd.MM.yyyy HH.mm.ss"));
      fXml.CloseNode();
    }
    private void ExportTaxpayerTag()
    {
      // The sender of the document's stream is written as the taxpayer; a nature other than the
      // two listed writes only id and nature.
      Person lTaxpayer = fDoc.Stream.Sender;
      fXml.OpenNode("Taxpayer");
      fXml.AddAttribute("id", lTaxpayer.ID.Dump());
      fXml.AddAttribute("nature", GetNatureKey(lTaxpayer.Nature));
      switch (lTaxpayer.Nature)
      { 
        case PersonNature.LegalPerson:
        {
          fXml.AddAttribute("category", GetCategoryKey(lTaxpayer.TaxpayerType));
          fXml.AddAttribute("inn",      lTaxpayer.Inn);
          fXml.AddAttribute("kpp",      lTaxpayer.Kpp);
          fXml.AddAttribute("short_name", lTaxpayer.ShortName);
          fXml.AddAttribute("full_name",  lTaxpayer.FullName);
        } break;

        case PersonNature.PrivatePerson:
        {
          fXml.AddAttribute("inn",      lTaxpayer.Inn);
          fXml.AddAttribute("surname",    lTaxpayer.Surname);
          fXml.AddAttribute("name",       lTaxpayer.Name);
          fXml.AddAttribute("patronymic", lTaxpayer.Patronymic);
        } break;
      }//switch

      // is_branch must be added while Taxpayer is still the current node, that is, before the
      // ParentOrg child is opened.
      if (lTaxpayer.IsBranch())
      {
        fXml.AddAttribute("is_branch", "1");
        Person lParentOrg = lTaxpayer.ParentOrg;
        // ParentOrg is nested inside Taxpayer and carries the same attribute set, chosen by the
        // parent's own nature.
        fXml.OpenNode("ParentOrg");
        fXml.AddAttribute("id", lParentOrg.ID.Dump());
        fXml.AddAttribute("nature", GetNatureKey(lParentOrg.Nature));
        switch (lParentOrg.Nature)
        {
          case PersonNature.LegalPerson:
            {
              fXml.AddAttribute("category", GetCategoryKey(lParentOrg.TaxpayerType));
              fXml.AddAttribute("inn", lParentOrg.Inn);
              fXml.AddAttribute("kpp", lParentOrg.Kpp);
              fXml.AddAttribute("short_name", lParentOrg.ShortName);
              fXml.AddAttribute("full_name", lParentOrg.FullName);
            } break;

          case PersonNature.PrivatePerson:
            {
              fXml.AddAttribute("inn", lParentOrg.Inn);
              fXml.AddAttribute("surname", lParentOrg.Surname);
              fXml.AddAttribute("name", lParentOrg.Name);
              fXml.AddAttribute("patronymic", lParentOrg.Patronymic);
            } break;
        }//switch        
        fXml.CloseNode();
      }

      fXml.CloseNode();
    }
    private void ExportAccStreamTag()
    {
      ReportStream lAccStream = fDoc.Stream;
      fXml.OpenNode("AccStream");
      fXml.AddAttribute("id", lAccStream.ID.ToString());
      fXml.AddAttribute("type",     GetAccStreamTypeKey(lAccStream.Type));
      fXml.AddAttribute("name",     lAccStream.Name);
      fXml.AddAttribute("kpp",      lAccStream.Kpp);
      // contora1 is taken from the stream receiver's Code; contora2, which RawFileHeader also
      // reads, is not written here.
      fXml.AddAttribute("contora1", lAccStream.Receiver.Code);
      fXml.CloseNode();
    }
    private void ExportTemplateTag()
    {
      DocForm lFormInfo = fDoc.DocForm;
      fXml.OpenNode("Template");
      fXml.AddAttribute("id",           lFormInfo.ID.ToString());
      fXml.AddAttribute("template_num", lFormInfo.FormNum.StableToString());
      fXml.AddAttribute("name",         lFormInfo.NavigatorName);
      fXml.AddAttribute("knd",          lFormInfo.Knd);
      fXml.CloseNode();
    }
    private void ExportTimePeriodTag()
    {
      Period lPeriod = fDoc.Period;
      fXml.OpenNode("TimePeriod");
      fXml.AddAttribute("id",     lPeriod.ID.ToString());
      fXml.AddAttribute("year",   lPeriod.Year.StableToString());
      // The month is stored as its integer value, and RawFileHeader casts it back to B2WMonth.
      fXml.AddAttribute("month",  ((int)(lPeriod.Month)).StableToString());
      fXml.AddAttribute("name",   lPeriod.Caption());
      fXml.CloseNode();
    }
    private void ExportDocumentTag()
    {
      fXml.OpenNode("Doc");
      fXml.AddAttribute("id",      fDoc.ID.ToString());
      fXml.AddAttribute("editor",  "kpr");
      fXml.AddAttribute("instance", fDoc.InstanceNumber.StableToString());
      fXml.AddAttribute("correction", fDoc.CorrectionNumber.StableToString());
      // Empty maps to 0, Rubles to 1 and ThousandRubles to 2; any other unit writes no scale
      // attribute, which RawFileHeader then reads as 0.
      switch ((DocumentUnit)(fDoc.Unit))
      {
        case DocumentUnit.Empty:  fXml.AddAttribute("scale", 0); break;
        case DocumentUnit.Rubles:    fXml.AddAttribute("scale", 1); break;
        case DocumentUnit.ThousandRubles:    fXml.AddAttribute("scale", 2); break;
      }
      // Any status other than the three listed is written as state 0.
      int lDocStateX = 0;
      switch (fDoc.Status)
      {
        case EnDocStatus.InWorking:     lDocStateX = 1; break;
        case EnDocStatus.Completed: lDocStateX = 2; break;
        case EnDocStatus.Delivered:   lDocStateX = 3; break;
      }
      fXml.AddAttribute("state", lDocStateX.StableToString());
      fXml.CloseNode();
    }
    private void ExportKprCells()
    {
      fXml.OpenNode("KprCells");
      // Each cell becomes a c element with key k and value v, plus t when the template is present
      // and finds the cell.
      foreach (KeyValuePair<CellKey, IB2KeyBinding> lCell in fReportData.AllCells())
      {
        fXml.OpenNode("c");
        fXml.AddAttribute("k", CellKeyToUniKey(lCell.Key));
        fXml.AddAttribute("v", lCell.Value.Value);
        if (this.fTemplate != null)
        {
          MainTemplate.Cell lCellInfo = fTemplate.FindCellByKey(lCell.Key, true);
          if (lCellInfo != null)
            fXml.AddAttributeN("t", lCellInfo.ValueTypeStr);
        }
        fXml.CloseNode();
      }
      fXml.CloseNode();
    }

    private bool IsPfrDoc()
    {
      // The form number is converted to a string for the template check.
      return TemplateUtils.IsPfrForm(fDoc.DocForm.FormNum.StableToString());
    }

    private bool CanExportPfrPart()
    {
      IPfrRawExportDispatcher lPfrExporterStubInstance = ExternalRefs.GetStaticPfrRawExportDispatcher();
      // A missing dispatcher means the Pfr part is skipped.
      return lPfrExporterStubInstance != null && lPfrExporterStubInstance.CanRawExportSubDocs(fDoc.DocForm.FormNum);
    }

    private void ExportPfrPart()
    {
      IPfrRawExportDispatcher lStubInstance = ExternalRefs.GetStaticPfrRawExportDispatcher();
      if (lStubInstance != null)
      {
        // Work is done by an instance created from the static dispatcher; it writes into the same
        // open writer, so its output lands inside B2RawDoc before the root is closed.
        IPfrRawExportDispatcher lPfrReportsExporter = lStubInstance.CreateInstance();
        if (lPfrReportsExporter != null)
          lPfrReportsExporter.RawExportSubDocs(fDoc, fXml, null);
      }
    }

    private static string GetNatureKey(PersonNature aValue)
    {
      switch (aValue)
      {
        case PersonNature.LegalPerson:  return "lp";
        case PersonNature.PrivatePerson: return "np";
      }
      // Any other nature gives null.
      return null;
    }
    private static string GetCategoryKey(TaxPayerTypeEnum aValue)
    {
      switch (aValue)
      {
        case TaxPayerTypeEnum.Osno:    return "normal";
        case TaxPayerTypeEnum.Credit:      return "bank";
        case TaxPayerTypeEnum.Insurance: return "insurance";
        case TaxPayerTypeEnum.Budget: return "budgetary";
        case TaxPayerTypeEnum.ForeignOrgRep:   return "foreign";
        case TaxPayerTypeEnum.Usno:      return "usno";
        case TaxPayerTypeEnum.NongovPf:       return "ppf";
        case TaxPayerTypeEnum.Individual:     return "pboul";
      }
      // Unlisted values are written as "#" plus the number, so value 12 gives "#12".
      return "#" + ((int)aValue).StableToString();
    }
    private static string GetAccStreamTypeKey(ReportStreamType aValue)
    {
      switch (aValue)
      {
        case ReportStreamType.Fns:     return "imns";
        case ReportStreamType.Fss:      return "fss";
        case ReportStreamType.Pfr:      return "ind";
        case ReportStreamType.RosStat:  return "rosstat";
        case ReportStreamType.Rpn:      return "rpn";
        case ReportStreamType.FsRar:     return "alco";
        case ReportStreamType.FinMarket:      return "ofr";
      }
      // Same fallback as categories; RawFileHeader maps any such "#n" type back to None.
      return "#" + ((int)aValue).StableToString();
    }

    private static string  CellKeyToUniKey(CellKey aKey)
    {
      // Sheet 1, SheetIndex 0, Row 10, RowIndex 2, Column 3 gives "1::10:2:3"; a zero index leaves
      // its slot empty, so every key has exactly four colons.
      return aKey.Sheet.StableToString()
            + ":"
            + ((aKey.SheetIndex != 0) ? (aKey.SheetIndex.StableToString()) : "")
            + ":"
            + aKey.Row.StableToString()
            + ":"
            + ((aKey.RowIndex != 0) ? (aKey.RowIndex.StableToString()) : "")
            + ":"
            + aKey.Column.StableToString();
    }


  }//class RawExporter

}//namespace
