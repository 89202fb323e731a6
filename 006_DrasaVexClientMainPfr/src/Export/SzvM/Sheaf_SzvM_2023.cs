/*
 * Writes the 2023 personal-data report as one Windows-1251 XML file per sheaf. The file name comes
 * from GenerateFileIDForImns and is also stored in the ИдФайл attribute. DoStartSheaf derives the
 * liquidation flag, place code and period code from the master's KPR cells and the document. It
 * then writes the Файл and Документ elements with the taxpayer and signer blocks, and leaves
 * Документ open. ExportSheet appends one ПерсСвФЛ per person, and DoEndOfSheetAdding closes
 * Документ and Файл, so start must come first and end last.
 */
using System;
using System.Linq;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Cells;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.Enums;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Export.SzvM
{
internal class Sheaf_SzvM_2023 : PfrExportSheafBase
{
      /// <summary>
      /// Both constants go into the header: the form version as ВерсФорм on Файл, and the code as
      /// КНД on Документ.
      /// </summary>
      protected const string cFormVersion = "5.01";
      protected const string cKnd = "1151162";

      protected Master_SzvM_2023 fMyMaster;

      /// <summary>
      /// KPR cell storage taken from the master at start. The liquidation flag, place code, phone
      /// and reorganisation data are all read from it.
      /// </summary>
      protected IKprCellsStorage fKprCells;
      protected int fRepYear;
      protected B2WMonth fRepMonth;
      /// <summary>
      /// Correction flag of the whole document. ExportSheet honours a record's cancelling flag only
      /// when this is set.
      /// </summary>
      protected bool fIsCorrection;
      /// <summary>
      /// Liquidation is signalled by any non-empty value in one KPR cell. It switches the period
      /// code to the liquidation set and adds the СвРеоргЮЛ block for legal persons.
      /// </summary>
      protected bool fIsLiquidation;
      protected string fPlaceCode;
      protected string fPeriodCode;

      protected string fFileID;
      /// <summary>
      /// Counter reset to zero for each file at start.
      /// </summary>
      protected int fOrderNum;

      protected override void FillSchemaInfo()
      {
        base.FillSchemaInfo();
        this.Result.Schema = "NO_PERSSVFL_1_297_00_05_01_02.xsd";
        this.Result.SchemaCheckMethod = SchemaCheckMethod.ClassicXsd;
      }

      protected override void DoStartSheaf(object aAddInfo)
      {
        this.fMyMaster = this.Master as Master_SzvM_2023;

        this.fKprCells = this.fMyMaster.KprCells;
        this.fRepYear = this.Master.Doc.Period.Year;
        this.fRepMonth = (B2WMonth)this.Master.Doc.Period.B2WMonthID;
        this.fIsCorrection = this.Master.Doc.IsCorrection();
        this.fIsLiquidation = KprCellsStorageEx.GetString(this.fKprCells, 60, 5, 2, 0, 0).NotNullOrEmpty();
        this.fPlaceCode = KprCellsStorageEx.GetString(this.fKprCells, 60, 610, 2, 0, 0);
        // Computed once per file from the document period and the taxpayer's nature; see
        // GetPeriodCode for the mapping.
        this.fPeriodCode = this.GetPeriodCode(this.Master.Doc.Period, this.fIsLiquidation, this.Master.Subjects.Tp.Nature);

        this.fOrderNum = 0;
        // The same identifier serves as the file name, with .xml appended, and as the ИдФайл
        // attribute written by WriteHeader.
        this.fFileID = this.GenerateFileIDForImns("NO_PERSSVFL_");
        this.OpenXml(System.IO.Path.Combine(this.Master.Folder, this.fFileID + ".xml"), Stuff.Windows1251);
        this.fXml.StartXml();

        this.WriteHeader();
      }

      protected override void DoEndOfSheetAdding()
      {
        // Документ was left open by WriteHeader, so the person nodes land inside it after СвНП and
        // Подписант.
        this.fXml.CloseNode("Документ");
        this.fXml.CloseNode("Файл");

        this.fXml.EndXml();
      }

      public override void ExportSheet(ISDRootRecord aRecord, long aSubDocID, PfrSubDocType aSubDocType, Guid aPersonID, object aAddInfo)
      {
        var aRec = aRecord as Concrete.SzvM.SzvM_2023.RootRec;

        this.fOrderNum = this.fOrderNum + 1;

        using (this.OpenSubdocRange(aSubDocID, "main"))
        {
            this.fXml.OpenNode("ПерсСвФЛ");

            var aIsBranFl = false;
            // A person is annulled only when the whole document is a correction and the record
            // itself is flagged cancelling. A cancelling record in a primary document is exported
            // as an ordinary one.
            if (this.fIsCorrection && aRec.IsCancelling) {
              this.fXml.AddAttribute("ПрАннулир", "1");
              aIsBranFl = true;
            }
            this.fXml.AddAttributeN("ИННФЛ", aRec.Inn);
            this.fXml.AddAttribute("СНИЛС", aRec.Snils);

            // Annulled persons always report a zero payment sum, whatever income the record holds.
            if (aIsBranFl) {
              this.fXml.AddAttribute("СумВыпл", 0M);
            }
            else {
              this.fXml.AddAttribute("СумВыпл", aRec.Income);
            }

            this.WriteFioForImns(aRec.Surname, aRec.Name, aRec.Patronymic, "ФИО", EnWriteFio.wfNNN);

            this.fXml.CloseNode();
        }
      }

      //-------

      private void WriteHeader()
      {
        this.fXml.OpenNode("Файл");

        this.fXml.AddAttribute("ВерсФорм", cFormVersion);
        this.fXml.AddAttribute("ВерсПрог", Exporter.GetVersionStringForExport());
        this.fXml.AddAttribute("ИдФайл", this.fFileID);

        // Документ is opened here but not closed; it stays open for the person nodes until
        // DoEndOfSheetAdding.
        this.fXml.OpenNode("Документ");
        this.fXml.AddAttribute("КНД", cKnd);
        this.fXml.AddAttribute("ДатаДок", this.DateDoc().StableToString());
        this.fXml.AddAttribute("ОтчетГод", this.Master.Doc.Period.Year.StableToString());
        this.fXml.AddAttribute("Период", this.fPeriodCode);
        this.fXml.AddAttribute("КодНО", this.Master.Subjects.Receiver.ToImns);
        this.fXml.AddAttribute("НомКорр", this.Master.Doc.CorrectionNumber.StableToString());
        this.fXml.AddAttribute("ПоМесту", this.fPlaceCode);

        this.Write_Taxpayer();
        this.WriteSigner();

        // Нет узлов 'ПерсСвФЛ'
      }

      /// <summary>
      /// Returns the Период code. Outside liquidation each month maps to its two-digit number, e.g.
      /// March gives "03". In liquidation a non-empty aLiquidationPeriodCode wins. Otherwise legal
      /// persons get "71" to "82" (March gives "73") and private persons get a two-letter code
      /// (March gives "AE"). An unrecognised month, or a liquidation with any other nature, yields
      /// "00".
      /// </summary>
      private string GetPeriodCode(Period aPeriod, bool aIsLiquidation, PersonNature aNature, string aLiquidationPeriodCode = null)
      {
        if (!aIsLiquidation) {
          switch (aPeriod.Month) {
          case B2WMonth.Month01:
            return "01";
          case B2WMonth.Month02:
            return "02";
          case B2WMonth.Month03:
            return "03";
          case B2WMonth.Month04:
            return "04";
          case B2WMonth.Month05:
            return "05";
          case B2WMonth.Month06:
            return "06";
          case B2WMonth.Month07:
            return "07";
          case B2WMonth.Month08:
            return "08";
          case B2WMonth.Month09:
            return "09";
          case B2WMonth.Month10:
            return "10";
          case B2WMonth.Month11:
            return "11";
          case B2WMonth.Month12:
            return "12";
          }
          // Reached only for month values outside the twelve cases.
          return "00";
        }

        // Коды ликвидации

        if (aLiquidationPeriodCode.NotNullOrEmpty()) {
          return aLiquidationPeriodCode;
        }

        if (aNature == PersonNature.LegalPerson) {
          switch (aPeriod.Month) {
          case B2WMonth.Month01:
            return "71";
          case B2WMonth.Month02:
            return "72";
          case B2WMonth.Month03:
            return "73";
          case B2WMonth.Month04:
            return "74";
          case B2WMonth.Month05:
            return "75";
          case B2WMonth.Month06:
            return "76";
          case B2WMonth.Month07:
            return "77";
          case B2WMonth.Month08:
            return "78";
          case B2WMonth.Month09:
            return "79";
          case B2WMonth.Month10:
            return "80";
          case B2WMonth.Month11:
            return "81";
          case B2WMonth.Month12:
            return "82";
          }
        }

        if (aNature == PersonNature.PrivatePerson) {
          switch (aPeriod.Month) {
          case B2WMonth.Month01:
            return "AC";
          case B2WMonth.Month02:
            return "AD";
          case B2WMonth.Month03:
            return "AE";
          case B2WMonth.Month04:
            return "BC";
          case B2WMonth.Month05:
            return "BD";
          case B2WMonth.Month06:
            return "BE";
          case B2WMonth.Month07:
            return "CC";
          case B2WMonth.Month08:
            return "CD";
          case B2WMonth.Month09:
            return "CE";
          case B2WMonth.Month10:
            return "DC";
          case B2WMonth.Month11:
            return "DD";
          case B2WMonth.Month12:
            return "DE";
          }
        }

        // Reached in liquidation when the nature is neither legal nor private person, or when the
        // month matched no case.
        return "00";
      }

      private void Write_Taxpayer()
      {
        this.fXml.OpenNode("СвНП");

        // Телефон
        if (KprCellsStorageEx.GetString(this.fKprCells, 60, 921, 2, 0, 0).NotNullOrEmpty()) {
          // The phone stored in the KPR cell takes precedence; the cell is read a second time here
          // to get its value.
          this.fXml.AddAttribute("Тлф", KprCellsStorageEx.GetString(this.fKprCells, 60, 921, 2, 0, 0));
        }
        else {
          // Without a cell value, the taxpayer's own phone is used instead.
          this.fXml.AddAttributeN("Тлф", this.Master.Subjects.Tp.Phone);
        }
        // The nature chooses between the НПЮЛ and НПФЛ sub-elements. Any other nature leaves СвНП
        // with only the phone attribute.
        switch (this.Master.Subjects.Tp.Nature) {
        case PersonNature.LegalPerson:
          this.fXml.OpenNode("НПЮЛ");
          this.fXml.AddAttribute("НаимОрг", this.Master.Subjects.Tp.Name);
          this.fXml.AddAttribute("ИННЮЛ", this.Master.Subjects.Tp.Inn);
          this.fXml.AddAttribute("КПП", this.Master.Subjects.Tp.Kpp);

          // Reorganisation details are read from three further KPR cells and added only for a
          // liquidating legal person.
          if (this.fIsLiquidation) {
            this.fXml.OpenNode("СвРеоргЮЛ");
            this.fXml.AddAttribute("ФормРеорг", KprCellsStorageEx.GetString(this.fKprCells, 60, 7, 2, 0, 0));
            this.fXml.AddAttributeN("ИННЮЛ", KprCellsStorageEx.GetString(this.fKprCells, 60, 8, 2, 0, 0));
            this.fXml.AddAttributeN("КПП", KprCellsStorageEx.GetString(this.fKprCells, 60, 10, 2, 0, 0));
            this.fXml.CloseNode();
          }

          this.fXml.CloseNode();
          break;
        case PersonNature.PrivatePerson:
          this.fXml.OpenNode("НПФЛ");
          this.fXml.AddAttribute("ИННФЛ", this.Master.Subjects.Tp.Inn);
          this.fXml.AddAttributeN("ОГРНИП", this.Master.Subjects.Tp.OGRN);

          this.WriteFioForImns(this.Master.Subjects.Tp.Fio, EnWriteFio.wfNNN);

          this.fXml.CloseNode();
          break;
        }

        this.fXml.CloseNode();
      }

      private void WriteSigner()
      {
        this.fXml.OpenNode("Подписант");

        // Only the first signer is used; any further signers are ignored.
        var signer = this.Master.Subjects.Signers.FirstOrDefault();
        if (signer != null) {
          // A Boss signs with ПрПодп 1 and a name only. Every other signer type gets 2, plus a
          // СвПред block naming the authorising document and organisation.
          if (signer.SignerType == KprSignType.Boss) {
            this.fXml.AddAttribute("ПрПодп", "1");
            this.WriteFioForImns(signer.Fio, EnWriteFio.wfNNN);
          }
          else {
            this.fXml.AddAttribute("ПрПодп", "2");
            this.WriteFioForImns(signer.Fio, EnWriteFio.wfNNN);

            this.fXml.OpenNode("СвПред");
            this.fXml.AddAttribute("НаимДок", signer.PresentDoc);
            this.fXml.AddAttributeN("НаимОрг", signer.PresentOrgName);
            this.fXml.CloseNode();
          }
        }
        else {
          // With no signer a fatal error is recorded, but the Подписант element is still opened
          // and closed, so the node stack stays balanced.
          this.AddError(ErrorLevel.Fatal, "В документе отсутствуют подписи.");
        }

        this.fXml.CloseNode();
      }
}

}
