/*
 * Writes one SZV-M XML file per sheaf in UTF-8. DoStartSheaf opens the file and writes the
 * ЭДПФР/СЗВ-М header. ExportSheet then adds one ЗЛ element per person inside a СписокЗЛ list that
 * is opened only when the first person arrives. DoEndOfSheetAdding closes the list, adds the fill
 * date and a СлужебнаяИнформация block, and ends the document. The three calls share the open
 * writer, the running sequence number and the list-open flag, so they must run in this order:
 * start once, add sheets any number of times, end once.
 */
using System;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Export.SzvM
{
internal class Sheaf_SzvM_2016 : PfrExportSheafBase
{
      protected Master_SzvM_2016 fMyMaster;

      /// <summary>
      /// Options record passed in as the sheaf's extra info. DoStartSheaf reads the correction
      /// type, year and month from it directly, so every sheaf must be started with this record.
      /// </summary>
      protected Concrete.SzvM.SzvMOpt_2016.RootRec fOpt;
      /// <summary>
      /// Reporting period written into ОтчетныйПериод. It comes from the document period, except
      /// that Cancelling and Additional forms replace both year and month with the correction year
      /// and month from the options.
      /// </summary>
      protected int fRepYear;
      protected int fRepMonth;

      protected PfrCorrType fCorrType = PfrCorrType.Source;
      /// <summary>
      /// One GUID per file, used both in the file name and in the АФ:GUID element so the two match.
      /// </summary>
      protected Guid fFileGuid;

      /// <summary>
      /// Tracks whether СписокЗЛ has been opened. A sheaf that receives no persons never writes the
      /// list element at all.
      /// </summary>
      protected bool fIsListOpen;
      /// <summary>
      /// Running НомерПП value, incremented before each person is written. The first ЗЛ in a file
      /// gets 1, and numbering restarts in every file.
      /// </summary>
      protected int fOrderNum;

      protected override void FillSchemaInfo()
      {
        base.FillSchemaInfo();
        this.Result.Schema = "pfr_szv-m.xsd";
        this.Result.SchemaCheckMethod = SchemaCheckMethod.ClassicXsd;
      }

      protected override void DoStartSheaf(object aAddInfo)
      {
        this.fMyMaster = this.Master as Master_SzvM_2016;

        this.fOpt = aAddInfo as Concrete.SzvM.SzvMOpt_2016.RootRec;
        this.fRepYear = this.Master.Doc.Period.Year;
        this.fRepMonth = this.Master.Doc.Period.BeginDate.Denull().Month;
        this.fCorrType = this.fOpt.CorrType;
        switch (this.fCorrType) {
        case PfrCorrType.Cancelling:
        case PfrCorrType.Additional:
          this.fRepYear = this.fOpt.CorrYear;
          this.fRepMonth = this.fOpt.CorrMonth;
          break;
        }

        this.fIsListOpen = false;
        this.fOrderNum = 0;

        this.fFileGuid = Guid.NewGuid();
        // The file name is built from the form name and the same GUID that is later written into
        // the service block.
        string aXmlFilePath = System.IO.Path.Combine(this.Master.Folder, this.GenerateFileNameForPfr("СЗВ-М", this.fFileGuid));
        this.OpenXml(aXmlFilePath, System.Text.Encoding.UTF8);
        this.fXml.StartXml();

        this.WriteHeader();
      }

      protected override void DoEndOfSheetAdding()
      {
        // The list must be closed before ДатаЗаполнения, which is its sibling inside СЗВ-М.
        if (this.fIsListOpen) {
          this.fXml.CloseNode("СписокЗЛ");
          this.fIsListOpen = false;
        }

        // Falls back to today's date when the document has no sign date.
        var aSignDate = this.Master.Doc.SignDate.Denull(DateTime.Today); ;
        this.fXml.SimpleNode("ДатаЗаполнения", aSignDate.ToString("yyyy-MM-dd"));

        this.fXml.CloseNode("СЗВ-М");

        // Service info is written after СЗВ-М is closed, so it sits directly under the root ЭДПФР.
        this.fXml.OpenNode("СлужебнаяИнформация");
        this.fXml.SimpleNode("АФ:GUID", this.fFileGuid.ToString());
        this.fXml.SimpleNode("АФ:ДатаВремя", DateTime.Now.ToString("yyyy-MM-ddTHH:mm:sszzz"));
        this.fXml.SimpleNode("АФ3:ПрограммаПодготовки", Exporter.GetVersionStringForExport());
        this.fXml.CloseNode();

        this.fXml.CloseNode("ЭДПФР");
        this.fXml.EndXml();
      }

      public override void ExportSheet(ISDRootRecord aRecord, long aSubDocID, PfrSubDocType aSubDocType, Guid aPersonID, object aAddInfo)
      {
        var my = aRecord as Concrete.SzvM.SzvM_2016.RootRec;

        // Открываем список
        if (!this.fIsListOpen) {
          // Opened on the first sheet only; every later person goes into the same list until
          // DoEndOfSheetAdding closes it.
          this.fXml.OpenNode("СписокЗЛ");
          this.fIsListOpen = true;
        }

        // Выгружаем субдок
        this.fOrderNum++;

        using (this.OpenSubdocRange(aSubDocID, "main"))
        {
          this.fXml.OpenNode("ЗЛ");

          this.fXml.AddAttribute("НомерПП", this.fOrderNum.StableToString());

          this.WriteFioForPfr(my.Surname, my.Name, my.Patronymic, EnWriteFio.wfRRN, null, "УТ");
          this.fXml.SimpleNode("СНИЛС", my.Snils);

          // ИНН is optional and is left out entirely when null or empty, while СНИЛС is always
          // written.
          if (my.Inn.NotNullOrEmpty()) {
            this.fXml.SimpleNode("ИНН", my.Inn);
          }

          this.fXml.CloseNode(); // ЗЛ
        }
      }

      //---------

      private void WriteHeader()
      {
        this.fXml.OpenNode("ЭДПФР");
        this.fXml.AddAttribute("xmlns", "http://пф.рф/ВС/СЗВ-М/2017-01-01");
        this.fXml.AddAttribute("xmlns:УТ", "http://пф.рф/унифицированныеТипы/2014-01-01");
        this.fXml.AddAttribute("xmlns:АФ", "http://пф.рф/АФ");
        this.fXml.AddAttribute("xmlns:АФ3", "http://пф.рф/АФ/2017-01-01");
        this.fXml.AddAttribute("xmlns:ns1", "http://www.w3.org/2000/09/xmldsig#");
        this.fXml.AddAttribute("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");

        this.fXml.OpenNode("СЗВ-М");
        // Source maps to 1, Additional to 2 and Cancelling to 3; any other value keeps the default
        // 1.
        var aCorrType = "1";
        switch (this.fCorrType) {
        case PfrCorrType.Source:
          aCorrType = "1";
          break;
        case PfrCorrType.Additional:
          aCorrType = "2";
          break;
        case PfrCorrType.Cancelling:
          aCorrType = "3";
          break;
        }
        this.fXml.SimpleNode("ТипФормы", aCorrType);

        this.WriteTaxpayerInfo();

        // The period is the last header element, so the person list that ExportSheet opens follows
        // it inside СЗВ-М.
        this.fXml.OpenNode("ОтчетныйПериод");
        this.fXml.SimpleNode("Месяц", this.fRepMonth.StableToString());
        this.fXml.SimpleNode("КалендарныйГод", this.fRepYear.StableToString());
        this.fXml.CloseNode(); //ОтчетныйПериод
      }

      private void WriteTaxpayerInfo()
      {
        this.fXml.OpenNode("Страхователь");

        var aSender = this.Master.Doc.Stream.Sender;
        this.fXml.SimpleNode("РегНомер", aSender.PfrNumber);

        // Legal persons get their name, INN and the stream's KPP. Private persons get their full
        // name and INN with no KPP. Any other nature writes only the registration number.
        switch (aSender.Nature) {
        case PersonNature.LegalPerson:
          this.fXml.SimpleNode("НаименованиеКраткое", aSender.ShortOrFullName());
          this.fXml.SimpleNode("ИНН", aSender.Inn);
          this.fXml.SimpleNode("КПП", this.Master.Doc.Stream.Kpp);
          break;
        case PersonNature.PrivatePerson:
          this.fXml.SimpleNode("НаименованиеКраткое", aSender.Fio());
          this.fXml.SimpleNode("ИНН", aSender.Inn);
          break;
        }

        this.fXml.CloseNode();
      }
}

}
