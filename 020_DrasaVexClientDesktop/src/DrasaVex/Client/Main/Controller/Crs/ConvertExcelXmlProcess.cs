/*
 * Converts worksheets of cell values into CRS OECD XML report files in the temp folder and returns
 * their paths. CreateXml loads the report, its bindings, taxpayer data and dictionaries, and fills
 * missing identifiers with Calculate. It then opens an ordinary file and, for a correction, a
 * second full file, and calls ExportAcc for each sheet. ExportAcc writes one AccountReport through
 * ExportName, ExportAddress and ExportBirthInfo, reading cells with GetFromDict and GetFromDoc and
 * checking them with Verify716RuleList. Files are closed and reopened near a size limit, and
 * per-sheet F8 rule results are written back into the sheet's message cell.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using Csla;
using DrasaVex.Client.Desktop.ConvertExcelXml;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.CrsDocument.Edit;
using DrasaVex.Domain.CrsDocument.Info;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Domain.Util;
using RENBERIO.SysLib.Lib2;

namespace DrasaVex.Client.Main.Controller.Crs
{
  /// <summary>
  /// Keeps per-run state in fields that CreateXml fills. Every helper below depends on _rp, _bk,
  /// _rs, _tp, _dict, _dictCash and _cells being set before it is called, so an instance handles
  /// one conversion at a time.
  /// </summary>
  public class ConvertExcelXmlProcess
  {
    #region [ Свойства ]

    /// <summary>
    /// Report parameters built from the document id. They supply ReportId for dictionary and
    /// binding lookups, PeriodEnd for identifiers and the reporting period, and CorrectionNumber,
    /// which decides whether this is a correction run.
    /// </summary>
    private StandardReport.ReportParams _rp;
    /// <summary>
    /// Key bindings of the report. GetFromDoc reads document-level values from it, and Calculate
    /// stores generated identifiers in it.
    /// </summary>
    private B2KeyBindingContainer _bk;
    /// <summary>
    /// Fetched report stream; its taxpayer INN and KPP are part of every output file name.
    /// </summary>
    private ReportStreamInfo _rs;
    /// <summary>
    /// Fetched taxpayer. Its INN goes into composite identifiers and the INN node, and its OGRN
    /// into the fallback sender identifier.
    /// </summary>
    private TaxPayerInfo _tp;
    /// <summary>
    /// Словарь листов, каждый из которых - словарь ячеек
    /// </summary>
    private Dictionary<int, Dictionary<string, string>> _cellsAll;
    /// <summary>
    /// Ячейки, приведённые к одному листу
    /// </summary>
    private Dictionary<string, string> _cells;
    /// <summary>
    /// Shared dictionary container. CreateXml registers the main template with it, and GetDictCode
    /// translates values through it.
    /// </summary>
    private B2DictionaryContainer _dict;
    /// <summary>
    /// Number of sheets in the input, one account per sheet; it bounds the export loop and the
    /// progress fraction.
    /// </summary>
    private int _accCount;
    /// <summary>
    /// Progress indicator supplied by the caller and updated once per sheet.
    /// </summary>
    private IProgressBlock _progress;
    //словарь для кеширования кода справочника
    private Dictionary<string, string> _dictCash;
    // Подготовленный к экспорту XML, версия обычного файла
    private XmlFormer _form;
    // Подготовленный к экспорту XML, версия полного файла
    private XmlFormer _formAll;
    // Список имён файлов с результатом
    private List<string> _fileName;
    // Сформированный файл содержит уточенение
    private bool _isUtoch;
    // Правила проверок F8
    private CrsConverterF8Rules _ver;
    // Максимальный размер файл для xml, байт
    private const int MaxSize = 52428800;

    // Зазор в документе, чтобы не проверять после каждой записи
    private const int Difference = 2097152;

    #endregion

    #region [ Методы ]

    /// <summary>
    /// Выгрузка сведений о счёте в Xml файл
    /// </summary>
    private bool ExportAcc(int i, XmlFormer form, string guid, List<string> mes, ref bool isError, ref int[] count)
    {
      // _cells now refers to the sheet dictionary itself, not a copy. Every SetFromDict below
      // therefore changes the caller's data, and the full-file pass sees values the ordinary-file
      // pass wrote.
      this._cells = this._cellsAll[i];
      // Only the exact text "Individual" selects the individual branch; any other value, blank
      // included, takes the organisation branch. AcctHolderType further down requires exactly
      // "Entity".
      bool isPhysicalPerson = this.GetFromDict("010002100003", mes, i, 0) == "Individual";

      // The verifier's part and row are set, and the row it reports is stored in a sheet cell,
      // before the early returns below. This therefore also happens for sheets that end up deleted
      // or filtered out.
      if (isPhysicalPerson)
      {
        Verify716RuleList.SetRowNum(Verify716Enum.AccountFl, -1);
        Verify716RuleList.SetPartType(Verify716Enum.AccountFl);
        this.SetFromDict("010088800088", i, 0, Verify716RuleList.GetRowNum(Verify716Enum.AccountFl).ToString());
      }
      else
      {
        Verify716RuleList.SetRowNum(Verify716Enum.AccountUl, -1);
        Verify716RuleList.SetPartType(Verify716Enum.AccountUl);
        this.SetFromDict("010088800088", i, 0, Verify716RuleList.GetRowNum(Verify716Enum.AccountUl).ToString());
      }

      // Если нужно удалить весь сведение
      if (this._cells.Any(c => c.Key == "del"))
        return false;

      // Отбор сведений для обычного и полного файлов уточнения по признаку типа сведений
      var typeData = this.GetFromDict("010009900002", mes, i, 0, isVer: false);
      // Correction filtering: the ordinary file keeps only types "2" and "3", and the full file
      // keeps everything except "3". So "3" goes only to the ordinary file, "2" to both, and a
      // blank type only to the full file. Outside corrections nothing is filtered here.
      if ((form == this._form && this._isUtoch && typeData != "2" && typeData != "3")
          || (form == this._formAll && this._isUtoch && typeData == "3"))
        return false;

      // Записываем признак корректировки всех данных
      if (typeData == "3")
        this.SetFromDict("010019900003", i, 0, "yes");
      else
        this.SetFromDict("010019900003", i, 0, "");

      // Just above, the flag cell is set to "yes" for type "3" and cleared otherwise, so a value
      // from an earlier run does not survive. From here on each OpenNode has its matching
      // CloseNode, in reverse order, to keep the nesting valid.
      form.OpenNode("AccountReport");
      {
        // Информация о документе
        form.OpenNode("DocSpec");
        form.OpenNode("stf:DocTypeIndic");
        {
          var docType = this.GetFromDoc("6000002000030000000000000000", mes);
          // Outside corrections, a document value equal to "CRS701" gives OECD1 and anything else
          // an empty indicator. In a correction, type "2" gives OECD2, "3" gives OECD3, and other
          // types an empty indicator.
          form.SetText(!this._isUtoch ? (docType == "CRS701" ? @"OECD1" : "") :
              (typeData == "2" ? @"OECD2" : (typeData == "3" ? @"OECD3" : "")));
        }
        form.CloseNode("stf:DocTypeIndic");

        // In a correction, types "2" and "3" get the fresh guid as DocRefId and the stored id as
        // CorrDocRefId; other records keep their stored id as DocRefId.
        if (this._isUtoch)
        {
          var docGuid = guid; // новый идентификатор документа
          var referenceId = this.GetFromDict("010001800002", mes, i, 0,
              isVer: false);
          if (typeData == "2" || typeData == "3") // если добавлением, или уточнением, или корректировкой
          {
            form.OpenNode("stf:DocRefId");
            form.SetText(docGuid);
            form.CloseNode("stf:DocRefId");
            form.OpenNode("stf:CorrDocRefId");
            form.SetText(referenceId);
            form.CloseNode("stf:CorrDocRefId");

            // Если выгружаем в полный файл уточнения, устанавливаем заменённые идентификаторы документов
            if (form == _formAll)
            {
              // Runs only on the full-file pass, which CreateXml performs after the ordinary pass
              // with the same guid. The old id moves to the correction-reference cell and the guid
              // becomes the record id, so both files carry the same pair.
              SetFromDict("010001900002", i, 0, referenceId);
              SetFromDict("010001800002", i, 0, docGuid);
            }
          }
          else
          {
            form.OpenNode("stf:DocRefId");
            form.SetText(referenceId);
            form.CloseNode("stf:DocRefId");
          }
        }
        else
        {
          form.OpenNode("stf:DocRefId");
          // Outside corrections, a blank id is replaced by the guid passed in and written back to
          // the sheet, so the id in the XML stays with the sheet data.
          var refId = this.GetFromDict("010001800002", mes, i, 0, isVer: false);

          // Если в шаблоне не указали ИД - создаём для каждого формируемого счёта свой ИД, пишем его в ячейку каждого счёта
          if (string.IsNullOrWhiteSpace(refId))
          {
            refId = guid;
            this.SetFromDict("010001800002", i, 0, refId);
          }

          form.SetText(refId);
          form.CloseNode("stf:DocRefId");
        }
        form.CloseNode("DocSpec");

        // Информация о счёте
        form.OpenNode("AccountNumber");
        // Type and class are mapped through GetDictCode, which returns the raw sheet value when
        // the dictionary has no mapping for it.
        form.AddAttributeN("AcctNumberType", this.GetDictCode("dict_tipns", this.GetFromDict("010000400003", mes, i, 0, isVer: false), mes, "010000400003"));
        // The status cell holds a single value, so at most one of the three flags is written. The
        // same value later feeds the citizenship and balance checks.
        var dormant = this.GetFromDict("010000700003", mes, i, 0);
        if (dormant == "UndocumentedAccount")
          form.AddAttributeN("UndocumentedAccount", "true");
        if (dormant == "ClosedAccount")
          form.AddAttributeN("ClosedAccount", "true");
        if (dormant == "DormantAccount")
          form.AddAttributeN("DormantAccount", "true");
        // GetDate converts the value only when verification accepts it; otherwise the raw text
        // goes into DateOpen.
        form.AddAttributeN("DateOpen", this.GetDate("010000600002", this.GetFromDict("010000600002", mes, i, 0, isVer: false), mes));
        form.AddAttributeN("AcctNumberClass", this.GetDictCode("AcctNumberClass", this.GetFromDict("010006000003", mes, i, 0, isVer: false), mes, "010006000003"));
        form.SetText(this.GetFromDict("010000500002", mes, i, 0));
        form.CloseNode("AccountNumber");

        // Информация о держателе счёта
        form.OpenNode("AccountHolder");
        // orgType stays empty unless an organisation's type is exactly "Entity". It is passed to
        // every controlling-person check below.
        string orgType = "";
        {
          form.AddAttributeN("ReportingPersonCode", this.GetDictCode("ReportingPersonCode", this.GetFromDict("010003500003", mes, i, 0, isVer: false), mes, "010003500003"));

          // Every country code written is added here so the citizenship rule can check the list
          // against the account status.
          var residents = new List<string>(); // список гражданств, нужен для верификации
          // Перечень стран гражданства или резидентства
          if (isPhysicalPerson)
          {
            // The counters are raised only for the ordinary file, so writing the full file as well
            // does not count an account twice.
            if (form == _form) //для обычного файла - это ФЛ
              count[0]++;

            form.OpenNode("Individual");
            bool emptyCountry = false;
            // Один или несколько признаков страны гражданства или резидентства для Физ. лиц DataType=StringCountryType
            foreach (var cell in _cells
              .Where(c => c.Key.StartsWith(@"010006300003" + i.ToString().PadLeft(8, '0'))))
            {
              // Matches every key made of the column key plus the zero-padded eight-digit sheet
              // index. For example, sheet 3 matches the column key followed by "00000003", so each
              // row of that column gives one ResCountryCode.
              form.OpenNode("ResCountryCode");
              form.SetText(cell.Value);
              form.CloseNode("ResCountryCode");
              // Despite its name, emptyCountry becomes true once any code is written. If it stays
              // false, the verifier records a required-row message.
              emptyCountry = true;
              residents.Add(cell.Value);
            }

            Verify716RuleList.AccStateCitizenShip(dormant, residents, mes);

            if (!emptyCountry)
            {
              Verify716RuleList.RequireRow(0, "«Государство (территория) налогового резидентства» (ResCountryCode)", mes);
            }

            // Один или несколько значений DataType=TINType, более двух значений в одной ячейке — ОШИБКА
            emptyCountry = false;
            foreach (var cell in _cells
              .Where(c => c.Key.StartsWith(@"010006300004" + i.ToString().PadLeft(8, '0'))))
            {
              // A blank TIN cell is skipped entirely: it writes no node and does not count toward
              // the required-row check.
              string contentCell = cell.Value;
              if (!string.IsNullOrWhiteSpace(contentCell))
              {
                // Text is split on '/': part 0 becomes issuedBy and part 1 the node text. "DE/123"
                // gives issuedBy DE and text 123, and text with no '/' gives issuedBy only and
                // empty text.
                List<string> tins = contentCell.Split('/').ToList();

                // The row part of the key addresses the reason, description and type cells of the
                // same row. Convert.ToInt32 throws if that part is not numeric.
                int num = System.Convert.ToInt32(CellKey.GetRow_N(cell.Key));

                Verify716RuleList.Verify(cell.Key, cell.Value, mes);

                form.OpenNode("TIN");
                form.AddAttributeN("issuedBy", tins.Any() ? tins[0] : "");
                form.AddAttributeN("ReasonCodeInd", this.GetDictCode("ReasonNoTinFL", this.GetFromDict("010006300007", mes, i, num, isVer: false), mes, "010006300007"));
                string reasonD = this.GetFromDict("010006300006", mes, i, num);
                form.AddAttributeN("ReasonDescription", reasonD);
                form.AddAttributeN("TypeIdn", this.GetFromDict("010006300008", mes, i, num, isVer: false));
                form.SetText(tins.Count > 1 ? tins[1] : "");
                form.CloseNode("TIN");
                emptyCountry = true;
              }
            }
            if (!emptyCountry)
            {
              Verify716RuleList.RequireRow(0, "«Идентификационный номер физ. лица» (TIN)", mes);
            }

            // The name-type and name cells are addressed for this sheet with row -1; ExportName
            // writes the whole Name node from them.
            ExportName(DrasaVex.Domain.Util.CellKey.ConvertCellNumber("010002600002", null, i, -1), DrasaVex.Domain.Util.CellKey.ConvertCellNumber("010002700002", null, i, -1), mes, form);
            // Сведения об имени физ. лица

            // Сведения об адресах DataType=AddressType
            var num1 = _cells
              .Where(c => c.Key.StartsWith(@"0100043") && c.Key.Substring(12, 8) == i.ToString().PadLeft(8, '0'))
              .Select(c => c.Key.Substring(20, 8)).Distinct();
            // Address rows are found from keys whose first seven characters match the address
            // block and whose characters 12 to 19 equal the padded sheet index. Each distinct row
            // part, characters 20 to 27, yields one Address built from five cells of that row.
            foreach (var num in num1)
            {
              int num2 = System.Convert.ToInt32(num);
              ExportAddress(DrasaVex.Domain.Util.CellKey.ConvertCellNumber("010004300006", null, i, num2), DrasaVex.Domain.Util.CellKey.ConvertCellNumber("010004300004", null, i, num2), DrasaVex.Domain.Util.CellKey.ConvertCellNumber("010004300005", null, i, num2), DrasaVex.Domain.Util.CellKey.ConvertCellNumber("010004300007", null, i, num2),
                DrasaVex.Domain.Util.CellKey.ConvertCellNumber("010004300003", null, i, num2), mes, form);
            }

            // Информация о рождении
            ExportBirthInfo(DrasaVex.Domain.Util.CellKey.ConvertCellNumber("010002800002", null, i, -1), mes, form);

            // Идентификационный номер налогоплательщика в Российской Федерации DataType=StringTinRus
            var ng = this.GetFromDict("010006500002", mes, i, 0);
            // Each optional element below is written only when its cell is non-blank. Two
            // different cells can each add a ReasonCodeInd node, so up to two may appear.
            if (!string.IsNullOrWhiteSpace(ng))
            {
              form.OpenNode("TINRus");
              form.SetText(ng);
              form.CloseNode("TINRus");
            }
            // Код страны подтверждения DataType=StringCountryCodeType
            ng = this.GetFromDict("010004700003", mes, i, 0);
            if (!string.IsNullOrWhiteSpace(ng))
            {
              form.OpenNode("ConfirmCountryCode");
              form.SetText(ng);
              form.CloseNode("ConfirmCountryCode");
            }
            // Причина отсутствия ИНН в РФ DataType=StringReasonCodeType
            ng = this.GetFromDict("010006600003", mes, i, 0);
            if (!string.IsNullOrWhiteSpace(ng))
            {
              form.OpenNode("ReasonCodeInd");
              form.SetText(ng);
              form.CloseNode("ReasonCodeInd");
            }
            // Причина указания в DataType=StringReasonCodeType
            ng = this.GetFromDict("010006800003", mes, i, 0);
            if (!string.IsNullOrWhiteSpace(ng))
            {
              form.OpenNode("ReasonCodeInd");
              form.SetText(ng);
              form.CloseNode("ReasonCodeInd");
            }

            // ФИО
            var tmp = this.GetFromDict("010006700002", mes, i, 0).Split(new[] { ',' }).ToList();

            // NamePersonType: LastName(tmp[0]), FirstName(tmp[1]), MiddleName(tmp[2]) - требуется три значения
            while (tmp.Count < 3)
              tmp.Add("");
            // The name cell is comma-split and padded to three parts, so "Last,First" gives an
            // empty MiddleName instead of an index error, and a blank cell gives three empty
            // attributes.
            form.OpenNode("NameRus");
            form.AddAttributeN("LastName", tmp[0]);
            form.AddAttributeN("FirstName", tmp[1]);
            form.AddAttributeN("MiddleName", tmp[2]);
            form.CloseNode("NameRus");

            form.CloseNode("Individual");
          }
          else
          {
            if (form == _form) //для обычного файла - это ЮЛ
              count[2]++;

            form.OpenNode("Organisation");
            // Один или несколько признаков страны гражданства или резидентства для юр. лиц DataType=StringCountryType
            bool emptyCountry = false;
            // Organisation countries use their own column but the same sheet-key match, residents
            // list and required-row check as individuals. No required-row check follows the
            // organisation identifier loop.
            foreach (var cell in _cells
              .Where(c => c.Key.StartsWith(@"010007300003" + i.ToString().PadLeft(8, '0'))))
            {
              form.OpenNode("ResCountryCode");
              form.SetText(cell.Value);
              form.CloseNode("ResCountryCode");
              emptyCountry = true;
              residents.Add(cell.Value);
            }

            Verify716RuleList.AccStateCitizenShip(dormant, residents, mes);

            if (!emptyCountry)
            {
              Verify716RuleList.RequireRow(0, "«Государство (территория) налогового резидентства» (ResCountryCode)", mes);
            }
            // Один или несколько значений DataType=TINType, более двух значений в одной ячейке — ОШИБКА
            foreach (var cell in _cells
              .Where(c => c.Key.StartsWith(@"010007300004" + i.ToString().PadLeft(8, '0'))))
            {
              string c = cell.Value;
              if (!string.IsNullOrWhiteSpace(c))
              {
                int num = System.Convert.ToInt32(CellKey.GetRow_N(cell.Key));

                List<string> tins = c.Split('/').ToList();

                Verify716RuleList.Verify(cell.Key, cell.Value, mes);

                form.OpenNode("IN");
                // Organisation identifiers have three '/'-separated parts in a different order:
                // INType, text, issuedBy. "X/123/RU" gives INType X, text 123 and issuedBy RU.
                form.AddAttributeN("issuedBy", tins.Count > 2 ? tins[2] : "");
                form.AddAttributeN("INType", tins.Any() ? tins[0] : "");
                form.AddAttributeN("ReasonCodeEnt", this.GetDictCode("ReasonNoTinUL", this.GetFromDict("010007300007", mes, i, num, isVer: false), mes, "010007300007"));
                form.AddAttributeN("ReasonDescription", this.GetFromDict("010007300006", mes, i, num));
                form.AddAttributeN("TypeIdn", this.GetFromDict("010007300008", mes, i, num, isVer: false));
                form.SetText(tins.Count > 1 ? tins[1] : "");
                form.CloseNode("IN");
              }
            }

            var ng = this.GetFromDict("010006500002", mes, i, 0);
            if (!string.IsNullOrWhiteSpace(ng))
            {
              form.OpenNode("TINRus");
              form.SetText(ng);
              form.CloseNode("TINRus");
            }

            ng = this.GetFromDict("010006400002", mes, i, 0);
            if (!string.IsNullOrWhiteSpace(ng))
            {
              form.OpenNode("KPPRus");
              form.SetText(ng);
              form.CloseNode("KPPRus");
            }

            ng = this.GetFromDict("010004700003", mes, i, 0);
            if (!string.IsNullOrWhiteSpace(ng))
            {
              form.OpenNode("ConfirmCountryCode");
              form.SetText(ng);
              form.CloseNode("ConfirmCountryCode");
            }

            ng = this.GetFromDict("010007600003", mes, i, 0);
            if (!string.IsNullOrWhiteSpace(ng))
            {
              form.OpenNode("ReasonCodeEnt");
              form.SetText(ng);
              form.CloseNode("ReasonCodeEnt");
            }

            ng = this.GetFromDict("010007700002", mes, i, 0);
            if (!string.IsNullOrWhiteSpace(ng))
            {
              form.OpenNode("NameRus");
              form.SetText(ng);
              form.CloseNode("NameRus");
            }

            // Name is always written, even when its cell is blank, and its type is mapped through
            // the organisation name dictionary.
            form.OpenNode("Name");
            form.AddAttributeN("nameType", this.GetDictCode("dict_tipname_UL", this.GetFromDict("010003300003", mes, i, 0, isVer: false), mes, "010003300003"));
            form.SetText(this.GetFromDict("010003400002", mes, i, 0));
            form.CloseNode("Name");

            var num1 = _cells
            .Where(c => c.Key.StartsWith(@"0100043") && c.Key.Substring(12, 8) == i.ToString().PadLeft(8, '0')).Select(c => c.Key.Substring(20, 8)).Distinct();
            foreach (string num in num1)
            {
              int num2 = System.Convert.ToInt32(num);
              ExportAddress(CellKey.ConvertCellNumber("010004300006", null, i, num2), CellKey.ConvertCellNumber("010004300004", null, i, num2), CellKey.ConvertCellNumber("010004300005", null, i, num2), CellKey.ConvertCellNumber("010004300007", null, i, num2),
                CellKey.ConvertCellNumber("010004300003", null, i, num2), mes, form);
            }

            form.CloseNode("Organisation");

            // The type cell is read again here: only the exact value "Entity" adds AcctHolderType,
            // and the mapped code is kept in orgType.
            if (GetFromDict("010002100003", mes, i, 0) == "Entity")
            {
              form.OpenNode("AcctHolderType");
              orgType = this.GetDictCode("dict_prenum", this.GetFromDict("010003200003", mes, i, 0, isVer: false), mes, "010003200003");
              form.SetText(orgType);
              form.CloseNode("AcctHolderType");
            }

          }
        }
        form.CloseNode("AccountHolder");

        // Управляющие персоны
        var ctrlPersonsNum = _cells
          .Where(c => c.Key.StartsWith(@"0100053") && c.Key.Substring(12, 8) == i.ToString().PadLeft(8, '0'))
          .Select(c => c.Key.Substring(20, 8)).Distinct();

        // Controlling persons are found the same way as addresses, from this sheet's keys in the
        // controlling-person block, one iteration per distinct row.
        foreach (string nu in ctrlPersonsNum)
        {
          int nc = System.Convert.ToInt32(nu);
          // The verifier receives this cell's integer value as its row number, not the key row nc.
          // Convert.ToInt32 throws on blank or non-numeric text.
          int num = System.Convert.ToInt32(GetFromDict("010005300099", mes, i, nc, isVer: false));
          if (isPhysicalPerson)
          {
            Verify716RuleList.SetRowNum(Verify716Enum.ControlFl, num);
            Verify716RuleList.SetPartType(Verify716Enum.ControlFl);
            if (form == _form) //для обычного файла - это управляющие ФЛ
              count[1]++;

          }
          else
          {
            Verify716RuleList.SetRowNum(Verify716Enum.ControlUl, num);
            Verify716RuleList.SetPartType(Verify716Enum.ControlUl);
            if (form == _form) //для обычного файла - это управляющие ЮЛ
              count[3]++;
          }
          // Each controlling person is checked against orgType, which is empty for individuals and
          // for organisations not typed "Entity".
          Verify716RuleList.AccTypeContrPerson(orgType, true, mes);

          form.OpenNode("ControllingPerson");
          {
            form.OpenNode("Individual");
            {
              form.OpenNode("ResCountryCode");
              // ResCountryCode is always written for a controlling person, even when its cell is
              // blank.
              form.SetText(this.GetFromDict("010005300003", mes, i, nc));
              form.CloseNode("ResCountryCode");
              var tin = this.GetFromDict("010005300004", mes, i, nc);
              if (!string.IsNullOrWhiteSpace(tin))
              {
                var tins = tin.Split('/').ToList();
                form.OpenNode("TIN");
                {
                  form.AddAttributeN("issuedBy", tins.Any() ? tins[0] : "");
                  form.AddAttributeN("TypeIdn", this.GetFromDict("010005300027", mes, i, nc, isVer: false));
                  form.AddAttributeN("ReasonCodeInd", this.GetDictCode("ReasonNoTinFL", this.GetFromDict("010005300026", mes, i, nc, isVer: false), mes, "010005300026"));
                  form.AddAttributeN("ReasonDescription", this.GetFromDict("010005300006", mes, i, nc));
                  form.SetText(tins.Count > 1 ? tins[1] : "");
                }
                form.CloseNode("TIN");
              }

              ExportName(DrasaVex.Domain.Util.CellKey.ConvertCellNumber("010005300007", null, i, nc), DrasaVex.Domain.Util.CellKey.ConvertCellNumber("010005300008", null, i, nc), mes, form);

              ExportAddress(DrasaVex.Domain.Util.CellKey.ConvertCellNumber("010005300013", null, i, nc), DrasaVex.Domain.Util.CellKey.ConvertCellNumber("010005300011", null, i, nc), DrasaVex.Domain.Util.CellKey.ConvertCellNumber("010005300012", null, i, nc), DrasaVex.Domain.Util.CellKey.ConvertCellNumber("010005300009", null, i, nc),
                DrasaVex.Domain.Util.CellKey.ConvertCellNumber("010005300010", null, i, nc), mes, form);

              ExportBirthInfo(DrasaVex.Domain.Util.CellKey.ConvertCellNumber("010005300017", null, i, nc), mes, form);

              var ng = this.GetFromDict("010005300020", mes, i, nc);
              if (!string.IsNullOrWhiteSpace(ng))
              {
                form.OpenNode("TINRus");
                form.SetText(ng);
                form.CloseNode("TINRus");
              }

              // The first confirmation-country cell wins; the second is used only when the first
              // is blank.
              ng = this.GetFromDict("010005300025", mes, i, nc);
              if (string.IsNullOrWhiteSpace(ng))
              {
                ng = this.GetFromDict("010005300024", mes, i, nc);
              }
              if (!string.IsNullOrWhiteSpace(ng))
              {
                form.OpenNode("ConfirmCountryCode");
                form.SetText(ng);
                form.CloseNode("ConfirmCountryCode");
              }

              ng = this.GetFromDict("010005300022", mes, i, nc);
              if (!string.IsNullOrWhiteSpace(ng))
              {
                form.OpenNode("ReasonCodeInd");
                form.SetText(ng);
                form.CloseNode("ReasonCodeInd");
              }

              ng = this.GetFromDict("010005300019", mes, i, nc);
              if (!string.IsNullOrWhiteSpace(ng))
              {
                form.OpenNode("ReasonCodeInd");
                form.SetText(ng);
                form.CloseNode("ReasonCodeInd");
              }

              var tmp = this.GetFromDict("010005300023", mes, i, nc).Split(',').ToList();
              while (tmp.Count < 3)
                tmp.Add("");
              form.OpenNode("NameRus");
              form.AddAttributeN("LastName", tmp[0]);
              form.AddAttributeN("FirstName", tmp[1]);
              form.AddAttributeN("MiddleName", tmp[2]);
              form.CloseNode("NameRus");
            }
            form.CloseNode("Individual");
            // CtrlgPersonType follows the Individual node inside ControllingPerson and is written
            // only when the mapped code is non-blank.
            string ncp = GetDictCode("dict_vidkl", this.GetFromDict("010005300001", mes, i, nc, isVer: false), mes, "010005300001");
            if (!string.IsNullOrWhiteSpace(ncp))
            {
              form.OpenNode("CtrlgPersonType");
              form.SetText(ncp);
              form.CloseNode("CtrlgPersonType");
            }
          }
          form.CloseNode("ControllingPerson");
        }

        // Информация об остатке
        if (isPhysicalPerson)
        {
          // The verifier's part is switched back to the account, so the balance check is
          // attributed to the account and not to the last controlling person.
          Verify716RuleList.SetPartType(Verify716Enum.AccountFl);
        }
        else
        {
          Verify716RuleList.SetPartType(Verify716Enum.AccountUl);
        }

        form.OpenNode("AccountBalance");
        var balance = this.GetFromDict("010001200002", mes, i, 0);
        // Only the exact text "0.00" on a closed account becomes "Zero"; "0" or "0.000" stay as
        // they are. AccBalance checks the adjusted value.
        if (balance == "0.00" && (dormant == "ClosedAccount"))
          balance = @"Zero";
        form.AddAttributeN("currCode", this.GetFromDict("010001200003", mes, i, 0));
        form.AddAttribute("AccountBalance", balance);
        form.CloseNode("AccountBalance");

        Verify716RuleList.AccBalance(dormant, balance, mes);

        // Информация о начисленных доходах
        {
          // Up to four Payment nodes follow, with fixed type codes CRS501 to CRS504 and the
          // currency from the neighbouring cell. A blank amount omits that payment.
          var pay = this.GetFromDict("010001500002", mes, i, 0);
          if (!string.IsNullOrWhiteSpace(pay))
          {
            form.OpenNode("Payment");
            form.OpenNode("Type");
            form.SetText(@"CRS501");
            form.CloseNode("Type");
            form.OpenNode("PaymentAmnt");
            form.AddAttributeN("currCode", this.GetFromDict("010001500003", mes, i, 0));
            form.SetText(pay);
            form.CloseNode("PaymentAmnt");
            form.CloseNode("Payment");
          }

          pay = this.GetFromDict("010001600002", mes, i, 0);
          if (!string.IsNullOrWhiteSpace(pay))
          {
            form.OpenNode("Payment");
            form.OpenNode("Type");
            form.SetText(@"CRS502");
            form.CloseNode("Type");
            form.OpenNode("PaymentAmnt");
            form.AddAttributeN("currCode", this.GetFromDict("010001600003", mes, i, 0));
            form.SetText(pay);
            form.CloseNode("PaymentAmnt");
            form.CloseNode("Payment");
          }

          pay = this.GetFromDict("010001700002", mes, i, 0);
          if (!string.IsNullOrWhiteSpace(pay))
          {
            form.OpenNode("Payment");
            form.OpenNode("Type");
            form.SetText(@"CRS503");
            form.CloseNode("Type");
            form.OpenNode("PaymentAmnt");
            form.AddAttributeN("currCode", this.GetFromDict("010001700003", mes, i, 0));
            form.SetText(pay);
            form.CloseNode("PaymentAmnt");
            form.CloseNode("Payment");
          }

          pay = this.GetFromDict("010000800002", mes, i, 0);
          if (!string.IsNullOrWhiteSpace(pay))
          {
            form.OpenNode("Payment");
            form.OpenNode("Type");
            form.SetText(@"CRS504");
            form.CloseNode("Type");
            form.OpenNode("PaymentAmnt");
            form.AddAttributeN("currCode", this.GetFromDict("010000800003", mes, i, 0));
            form.SetText(pay);
            form.CloseNode("PaymentAmnt");
            form.CloseNode("Payment");
          }

        }
        form.CloseNode("AccountReport");
        // True tells CreateXml the sheet was written to this file and should get the F8 checks;
        // false means it was deleted or filtered out.
        return true;
      }
    }

    /// <summary>
    /// Writes BirthInfo from one comma-separated cell whose parts are date, city, city subentity,
    /// country code and former country name. A blank cell writes nothing; ",Paris,,FR" gives City
    /// plus CountryInfo with CountryCode FR.
    /// </summary>
    private void ExportBirthInfo(string info, List<string> mes, XmlFormer form)
    {
      var tmp = this.GetFromDict(info, mes);
      if (string.IsNullOrWhiteSpace(tmp))
        return;
      var birthParts = tmp.Split(',').ToList();
      //NamePersonType: BirthDate(birthParts[0]), City(birthParts[1]), CitySubentity(birthParts[2]), CountryCode(birthParts[3]), FormerCountryName(birthParts[4]) - требуется пять значений
      while (birthParts.Count < 5)
        birthParts.Add("");
      form.OpenNode("BirthInfo");
      if (!string.IsNullOrEmpty(birthParts[0]))
      {
        form.OpenNode("BirthDate");
        form.SetText(GetDate(info, birthParts[0], mes));
        form.CloseNode("BirthDate");
      }
      if (!string.IsNullOrEmpty(birthParts[1]))
      {
        form.OpenNode("City");
        form.SetText(birthParts[1]);
        form.CloseNode("City");
      }
      if (!string.IsNullOrEmpty(birthParts[2]))
      {
        form.OpenNode("CitySubentity");
        form.SetText(birthParts[2]);
        form.CloseNode("CitySubentity");
      }
      // CountryInfo gets one child: CountryCode when it is present, otherwise FormerCountryName.
      if (!string.IsNullOrEmpty(birthParts[3]) || !string.IsNullOrEmpty(birthParts[4]))
      {
        form.OpenNode("CountryInfo");
        if (!string.IsNullOrEmpty(birthParts[3]))
        {
          form.OpenNode("CountryCode");
          form.SetText(birthParts[3]);
          form.CloseNode("CountryCode");
        }
        else if (!string.IsNullOrEmpty(birthParts[4]))
        {
          form.OpenNode("FormerCountryName");
          form.SetText(birthParts[4]);
          form.CloseNode("FormerCountryName");
        }
        form.CloseNode("CountryInfo");
      }
      form.CloseNode("BirthInfo");
    }

    /// <summary>
    /// Builds Name from a type cell and a comma-separated name cell padded to 13 parts. Indexes 2,
    /// 4, 6 and 8 hold name text, and each following odd index holds its xnlNameType.
    /// "Dr,,First,,,,,,Last" gives PrecedingTitle Dr, FirstName First and LastName Last; FirstName
    /// and LastName are always written, even when empty.
    /// </summary>
    private void ExportName(string nameType, string name, List<string> mes, XmlFormer form)
    {
      form.OpenNode("Name");
      form.AddAttributeN("nameType", this.GetDictCode("dict_tipname_FL", this.GetFromDict(nameType, mes, isVer: false), mes, nameType));
      var tmp = this.GetFromDict(name, mes).Split(',').ToList();
      //PersonNameStructure(21): PrecedingTitle(0), Title(1), FirstName(2), MiddleName(4), NamePrefix(6), LastName(8), GenerationIdentifier(10), Suffix(11), GeneralSuffix(12) - требуется тринадцать значений
      while (tmp.Count < 13)
        tmp.Add("");
      if (!string.IsNullOrEmpty(tmp[0]))
      {
        form.OpenNode("PrecedingTitle");
        form.SetText(tmp[0]);
        form.CloseNode("PrecedingTitle");
      }
      if (!string.IsNullOrEmpty(tmp[1]))
      {
        form.OpenNode("Title");
        form.SetText(tmp[1]);
        form.CloseNode("Title");
      }
      form.OpenNode("FirstName");
      form.AddAttributeN("xnlNameType", tmp[3]);
      form.SetText(tmp[2]);
      form.CloseNode("FirstName");
      if (!string.IsNullOrEmpty(tmp[4]))
      {
        form.OpenNode("MiddleName");
        form.AddAttributeN("xnlNameType", tmp[5]);
        form.SetText(tmp[4]);
        form.CloseNode("MiddleName");
      }
      if (!string.IsNullOrEmpty(tmp[6]))
      {
        form.OpenNode("NamePrefix");
        form.AddAttributeN("xnlNameType", tmp[7]);
        form.SetText(tmp[6]);
        form.CloseNode("NamePrefix");
      }
      form.OpenNode("LastName");
      form.AddAttributeN("xnlNameType", tmp[9]);
      form.SetText(tmp[8]);
      form.CloseNode("LastName");
      if (!string.IsNullOrEmpty(tmp[10]))
      {
        form.OpenNode("GenerationIdentifier");
        form.SetText(tmp[10]);
        form.CloseNode("GenerationIdentifier");
      }
      if (!string.IsNullOrEmpty(tmp[11]))
      {
        form.OpenNode("Suffix");
        form.SetText(tmp[11]);
        form.CloseNode("Suffix");
      }
      if (!string.IsNullOrEmpty(tmp[12]))
      {
        form.OpenNode("GeneralSuffix");
        form.SetText(tmp[12]);
        form.CloseNode("GeneralSuffix");
      }
      form.CloseNode("Name");
    }

    /// <summary>
    /// Each key picks its source by its start: keys beginning with "01" are sheet cells read with
    /// GetFromDict, and others are document values read with GetFromDoc. When the country argument
    /// is "RU", that literal is written instead of being looked up.
    /// </summary>
    private void ExportAddress(string freeAdr, string fixAdr, string freeAdr2, string adrType, string adrCountry, List<string> mes, XmlFormer form)
    {
      form.OpenNode("Address");
      form.AddAttributeN("legalAddressType", this.GetDictCode("dict_vidaddress", adrType.StartsWith("01") ? this.GetFromDict(adrType, mes, isVer: false) : this.GetFromDoc(adrType, mes, isVer: false), mes, adrType));
      form.OpenNode("cfc:CountryCode");
      form.SetText(adrCountry == "RU" ? "RU" : this.GetFromDict(adrCountry, mes));
      form.CloseNode("cfc:CountryCode");

      // A non-blank free-format address is transliterated and written, and then the structured
      // form is not read at all.
      var freeAddress = freeAdr.StartsWith("01") ? this.GetFromDict(freeAdr, mes) : this.GetFromDoc(freeAdr, mes);
      if (!string.IsNullOrWhiteSpace(freeAddress))
      {
        form.OpenNode("cfc:AddressFree");
        {
          form.SetText(freeAddress.Translit_RU_ENG());
        }
        form.CloseNode("cfc:AddressFree");
      }
      else
      {
        var fixAddress = fixAdr.StartsWith("01") ? this.GetFromDict(fixAdr, mes) : this.GetFromDoc(fixAdr, mes);
        if (!string.IsNullOrWhiteSpace(fixAddress))
        {
          // The structured address has nine comma-separated parts padded with blanks. City, part
          // 7, is always written even when empty; the other parts are written only when present.
          var fixParts = fixAddress.Split(',').ToList();
          while (fixParts.Count < 9)
            fixParts.Add("");
          form.OpenNode("cfc:AddressFix");
          //AddressFixType: Street(fixParts[0]), BuildingIdentifier(fixParts[1]), SuiteIdentifier(fixParts[2]), FloorIdentifier(fixParts[3]), DistrictName(fixParts[4]), POB(fixParts[5]), PostCode(fixParts[6]), City(fixParts[7]), CountrySubentity(fixParts[8]) - Обязательные для заполнения: City
          if (!string.IsNullOrEmpty(fixParts[0]))
          {
            form.OpenNode("cfc:Street");
            form.SetText(fixParts[0].Translit_RU_ENG());
            form.CloseNode("cfc:Street");
          }
          if (!string.IsNullOrEmpty(fixParts[1]))
          {
            form.OpenNode("cfc:BuildingIdentifier");
            form.SetText(fixParts[1].Translit_RU_ENG());
            form.CloseNode("cfc:BuildingIdentifier");
          }
          if (!string.IsNullOrEmpty(fixParts[2]))
          {
            form.OpenNode("cfc:SuiteIdentifier");
            form.SetText(fixParts[2].Translit_RU_ENG());
            form.CloseNode("cfc:SuiteIdentifier");
          }
          if (!string.IsNullOrEmpty(fixParts[3]))
          {
            form.OpenNode("cfc:FloorIdentifier");
            form.SetText(fixParts[3].Translit_RU_ENG());
            form.CloseNode("cfc:FloorIdentifier");
          }
          if (!string.IsNullOrEmpty(fixParts[4]))
          {
            form.OpenNode("cfc:DistrictName");
            form.SetText(fixParts[4].Translit_RU_ENG());
            form.CloseNode("cfc:DistrictName");
          }
          if (!string.IsNullOrEmpty(fixParts[5]))
          {
            form.OpenNode("cfc:POB");
            form.SetText(fixParts[5].Translit_RU_ENG());
            form.CloseNode("cfc:POB");
          }
          if (!string.IsNullOrEmpty(fixParts[6]))
          {
            form.OpenNode("cfc:PostCode");
            form.SetText(fixParts[6].Translit_RU_ENG());
            form.CloseNode("cfc:PostCode");
          }
          form.OpenNode("cfc:City");
          form.SetText(fixParts[7].Translit_RU_ENG());
          form.CloseNode("cfc:City");
          if (!string.IsNullOrEmpty(fixParts[8]))
          {
            form.OpenNode("cfc:CountrySubentity");
            form.SetText(fixParts[8].Translit_RU_ENG());
            form.CloseNode("cfc:CountrySubentity");
          }
          form.CloseNode("cfc:AddressFix");
        }
      }

      // Если адрес в блоке "Свободный формат" не заполнен, экспортировать адрес в блоке "Свободный формат 2"
      var freeAddress2 = freeAdr2.StartsWith("01") ? this.GetFromDict(freeAdr2, mes) : this.GetFromDoc(freeAdr2, mes);
      // The second free-format value is used only when the first is blank. A blank first value
      // together with both a structured address and a second free text therefore yields
      // cfc:AddressFix and cfc:AddressFree together.
      if (string.IsNullOrWhiteSpace(freeAddress) && !string.IsNullOrWhiteSpace(freeAddress2))
      {
        form.OpenNode("cfc:AddressFree");
        {
          form.SetText(freeAddress2.Translit_RU_ENG());
        }
        form.CloseNode("cfc:AddressFree");
      }

      form.CloseNode("Address");
    }

    /// <summary>
    /// Converts every sheet and returns the paths written in the temp folder. mes is cleared and
    /// then collects all messages, isError is raised by any message, and count holds four tallies
    /// that only the ordinary file updates.
    /// </summary>
    public List<string> CreateXml(Guid docId, Dictionary<int, Dictionary<string, string>> cells, string path, List<string> mes, bool isNeedSave, out bool isError, out int[] count, IProgressBlock ib)
    {
      _progress = ib;
      isError = false;
      count = new[] { 0, 0, 0, 0 }; // кол-во записей ФЛ, управляющих ФЛ, ЮЛ, управляющих ЮЛ
      _fileName = new List<string>();
      _progress.SetAppearance(true);
      _progress.Caption = @"Конвертер в XML-файл Отчета по ОЭСР из Excel-файла";
      _progress.SubCaption = @"Формирование XML-файла Отчета";
      _progress.StopEnabled = false;
      _progress.Position = 0.01;
      // Документ
      this._rp = new StandardReport.ReportParams(docId.ToString());
      // These fields are filled before Calculate and OpenFile run, because both read the report
      // parameters, bindings, stream and taxpayer.
      B2StandardReport.LoadReport(docId.ToString(), this._rp.ReportId, new List<string> { "60", "70", "02" });
      this._bk = B2KeyBindingContainer.GetContainer(this._rp.ReportId);
      this._rs = DataPortal.Fetch<ReportStreamInfo>(this._rp.ReportStreamId);
      this._tp = DataPortal.Fetch<TaxPayerInfo>(new Guid(this._rp.TaxPayerId));
      this._cellsAll = cells;
      this._cells = new Dictionary<string, string>();
      this._dict = B2DictionaryContainer.Instance;
      // The main template is registered under this report id so GetDictCode lookups resolve
      // against it.
      this._dict.Registers(XDocument.Load(this._rp.MainTemplate).Root, this._rp.ReportId);

      // кол-во листов Excel-файла
      this._accCount = cells.Count;

      //словарь для кеширования кода справочника
      this._dictCash = new Dictionary<string, string>();

      // Any positive correction number makes this a correction run. That adds the full file and
      // changes record filtering and DocTypeIndic.
      _isUtoch = _rp.CorrectionNumber > 0;

      _ver = new CrsConverterF8Rules(_rp, false);

      mes.Clear();

      // Verifier part and row are reset before any verification, so values left from an earlier
      // run do not affect how messages are attributed.
      Verify716RuleList.SetPartType(null);
      Verify716RuleList.SetRowNum(null, -1);

      // Calculate runs before OpenFile because the header reads the document identifier it may
      // generate.
      this.Calculate();

      // Идентификатор документа, будет записываться при каждом формировании документа уточнения
      var guid = Guid.NewGuid();
      // Открытие обычного файла, в нем будут только новые счета, добавенные в данном уточнении
      OpenFile(mes, ref isError, ref _form, guid);
      // Открытие второго файла уточнения, в нем будут все счета вместе с обновлёнными
      if (_isUtoch)
        OpenFile(mes, ref isError, ref _formAll, guid, true);

      // For each sheet, the ordinary export comes first and the full export second; the second
      // depends on ids the first wrote back into the sheet.
      for (var i = 0; i < this._accCount; i++)
      {
        // A new composite identifier per sheet, shared by both passes so the ordinary and full
        // files carry the same DocRefId.
        var curDocId = this.GetContext1();
        // Snapshot of the message count; the messages added after it become this sheet's error
        // text.
        var mesCount = mes.ToArray();
        // Messages from the full-file pass go into q and are then dropped, so mes does not get the
        // same messages twice.
        var q = new List<string>();
        // обычный файл
        var isAdded = this.ExportAcc(i, _form, curDocId, mes, ref isError, ref count);

        // Checked after the ordinary export: with a 50 MiB MaxSize and a 2 MiB Difference, new
        // files open once more than 48 MiB is committed. The current sheet's full-file record then
        // goes into the new full file, while its ordinary record stays in the old one.
        if (_form.CommittedLengthInBytes() + Difference > MaxSize)
        {
          // CloseFile also closes and ends _formAll when this is a correction, so both files are
          // reopened here under one new GUID.
          CloseFile();
          // Both new files share one fresh guid in their names. Their headers run through OpenFile
          // again, including VerifyDoc, whose messages join mes and fall within this sheet's
          // message range.
          var newGuid = Guid.NewGuid();
          OpenFile(mes, ref isError, ref _form, newGuid);
          if (_isUtoch)
            OpenFile(mes, ref isError, ref _formAll, newGuid, true);
        }

        // полный файл уточнения
        if (_isUtoch)
          this.ExportAcc(i, _formAll, curDocId, q, ref isError, ref count);

        if (!ReferenceEquals(_form, _formAll))
        {
          // дополнительные проверки по F8
          if (isAdded)
          {
            // F8 rules run only for sheets actually written to the ordinary file; the first
            // element of each result row becomes a message.
            var res = _ver.VerifyOneAcc(i, CrsSheetEdit.ToEntity(i, _cellsAll[i]));
            if (res.Count > 0)
            {
              mes.AddRange(res.Select(r => r[0]));
            }

            // удаляем старое сообщение о наличии ошибок, и пишем актуальное в ячейку сведения "Сообщения об ошибках"
            foreach (var kvp in _cellsAll[i].Where(k =>
              k.Key.StartsWith(@"010099900099")).ToList())
            {
              // ToList takes a copy of the matches first, so removing keys from the dictionary
              // while enumerating does not throw.
              _cellsAll[i].Remove(kvp.Key);
            }
            var cellKey = CellKey.ConvertCellNumber("010099900099", null, i, -1);
            // With 5 messages before this sheet and 7 after, the last two are joined with newlines
            // into the sheet's message cell and isError is set. With no new messages, the cell
            // gets the no-errors text.
            if (mes.Count() > mesCount.Count())
            {
              isError = true;
              _cellsAll[i][cellKey] =
                string.Join(Environment.NewLine, mes.GetRange(mesCount.Count(), mes.Count() - mesCount.Count()));
            }
            else
            {
              _cellsAll[i][cellKey] = @"Ошибок нет.";
            }
          }
        }

        // Integer division makes (i + 1) / _accCount equal 0 before the last sheet and 1 on it,
        // giving 0 or 200. Both are even, so the position is set on every pass.
        if ((i + 1) / _accCount * 200 % 2 == 0)
          _progress.Position = (i + 1) / (double)_accCount;
        // DoEvents lets the window repaint and handle input during this synchronous loop.
        Application.DoEvents();
      }

      // Закрываем файл(ы)
      CloseFile();

      _progress.Position = 1;
      // The report's loaded data is cleared only after every file has been closed.
      B2StandardReport.ClearReport(this._rp.ReportId);

      // Holds every file opened, rollover files included, in opening order.
      return _fileName;
    }

    /// <summary>
    /// Closes the three containers that OpenFile leaves open, innermost first, and ends the
    /// document; in a correction the full file is closed the same way.
    /// </summary>
    private void CloseFile()
    {
      this._form.CloseNode("ReportingGroup");
      this._form.CloseNode("CrsBody");
      this._form.CloseNode("CRS_OECD");
      this._form.EndXml();
      if (_isUtoch)
      {
        this._formAll.CloseNode("ReportingGroup");
        this._formAll.CloseNode("CrsBody");
        this._formAll.CloseNode("CRS_OECD");
        this._formAll.EndXml();
      }
    }


    /// <summary>
    /// Creates a temp-folder file whose name is built from the type, a fixed segment, INN and KPP,
    /// today's date and the guid. It records the path and writes the header up to an open
    /// ReportingGroup. Because form is passed by ref, the caller's field holds the new writer as
    /// soon as it is created.
    /// </summary>
    private void OpenFile(List<string> mes, ref bool isError, ref XmlFormer form, Guid guid, bool isUtoch = false)
    {
      var dateTimeNow = DateTime.Now;

      var typ = isUtoch ? "CRS_FULL" : "CRS";
      var fn = typ + @"_UVCRS_9965_9965_" + _rs.TaxPayerInn + _rs.TaxPayerKpp + @"_" + dateTimeNow.ToString("yyyyMMdd") + @"_" + guid + @".xml";
      var fullFileName = Path.Combine(Path.GetTempPath(), fn);
      _fileName.Add(fullFileName);
      // UTF8Encoding(false) writes UTF-8 without a byte-order mark.
      form = XmlFormer.CreateForFileWriting(fullFileName, new UTF8Encoding(false));

      form.StartXml();
      form.OpenNode("CRS_OECD");
      form.AddAttributeN("xmlns", @"urn:oecd:ties:crs:v1");
      form.AddAttributeN("xmlns:cfc", @"urn:oecd:ties:commontypesfatcacrs:v1");
      form.AddAttributeN("xmlns:stf", @"urn:oecd:ties:stf:v4");
      form.AddAttributeN("version", @"RU:5.03");
      form.AddAttributeN("xmlns:xsi", @"http://www.w3.org/2001/XMLSchema-instance");

      // Секция с информацией об отправке
      form.OpenNode("MessageSpec");

      // Идентифицирует компанию, которая передает сообщение AEOI по своему имени (или имени-заменителю) на основании требований.
      form.OpenNode("SendingCompanyIN");
      var SendingCompanyIN = this.GetFromDoc("6000020000020000000000000000", mes);
      // The fallback is the INN, plus "." and the OGRN when one exists. Trim('.') drops a leading
      // or trailing dot, so a blank INN with OGRN X gives X.
      if (string.IsNullOrWhiteSpace(SendingCompanyIN))
        SendingCompanyIN = this._rs.TaxPayerInn + (string.IsNullOrWhiteSpace(this._tp.Ogrn) ? "" : ("." + this._tp.Ogrn));
      form.SetText(SendingCompanyIN.Trim('.'));
      form.CloseNode("SendingCompanyIN");

      // Указывает основную юрисдикцию, передающую сообщение AEOI, используя двухбуквенный код из страновых кодов Международной организации по стандартизации (ISO).
      form.OpenNode("TransmittingCountry");
      form.SetText(@"RU");
      form.CloseNode("TransmittingCountry");

      // Один код страны юрисдикции, идентифицирующий юрисдикцию передачи сведений - получатель.
      form.OpenNode("ReceivingCountry");
      form.SetText(@"RU");
      form.CloseNode("ReceivingCountry");

      // На данный момент существует один тип сообщения AEOI для целей обмена информацией о Счетах.
      form.OpenNode("MessageType");
      form.SetText(@"CRS");
      form.CloseNode("MessageType");

      // И, наконец, поле Warning - не обязательно, но если есть- то помечать для обработки вручную - отдельная ячейка на «Реквизиты передачи»
      var Warning = this.GetFromDoc("6000019000020000000000000000", mes);
      if (!string.IsNullOrEmpty(Warning))
      {
        form.OpenNode("Warning");
        form.SetText(Warning);
        form.CloseNode("Warning");
      }
      // Уникальный идентификатор сообщения, информация из входного шаблона по ФЛ, ЮЛ и Счетам - будет иметь ссылки на сообщение
      form.OpenNode("MessageRefId");
      // GetContext1 returns a new value on each call, so each file, rollover files included, gets
      // its own MessageRefId.
      form.SetText(this.GetContext1());
      form.CloseNode("MessageRefId");

      // Признак нового или скорректированного сообщения
      form.OpenNode("MessageTypeIndic");
      form.SetText(GetDictCode(@"dict_priz", this.GetFromDoc("6000002000030000000000000000", mes, isVer: false), mes, "6000002000030000000000000000"));
      form.CloseNode("MessageTypeIndic");

      // Календарный год в котором "CrsOECD" сегмент "ReportingPeriod" отчет о счетах/плательщиков.  Дата "CrsOECD" Документ отправляется.
      form.OpenNode("ReportingPeriod");
      // Only the year of PeriodEnd is used; the period is always the last day of that year.
      form.SetText(this._rp.PeriodEnd.ToString("yyyy") + @"-12-31");
      form.CloseNode("ReportingPeriod");

      // Дата и время создания сообщения
      form.OpenNode("Timestamp");
      // The current time is converted to UTC and written with no offset and no fractional seconds.
      form.SetText(DateTime.Now.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ss"));
      form.CloseNode("Timestamp");

      // Отправитель
      form.OpenNode("ContactPerson");
      {
        form.AddAttributeN("Phone", this.GetFromDoc("6000017000020000000000000000", mes));
        form.AddAttributeN("Email", this.GetFromDoc("6000018000020000000000000000", mes));
        form.AddAttributeN("LastName", this.GetFromDoc("6000013000020000000000000000", mes));
        form.AddAttributeN("FirstName", this.GetFromDoc("6000014000020000000000000000", mes));
        form.AddAttributeN("MiddleName", this.GetFromDoc("6000015000020000000000000000", mes));

      }
      form.CloseNode("ContactPerson");
      form.CloseNode("MessageSpec");

      // Секция с информацией о самих данных
      form.OpenNode("CrsBody");

      form.OpenNode("ReportingFI");
      // Предоставление отчета

      // Страна юрисдикции
      form.OpenNode("ResCountryCode");
      form.SetText(@"RU");
      form.CloseNode("ResCountryCode");

      //information for TIN field
      form.OpenNode("INN");
      form.AddAttributeN("issuedBy", @"RU");
      form.AddAttributeN("INType", @"TIN");
      form.AddAttributeN("INN", _tp.Inn);
      form.CloseNode("INN");

      // Полное официальное имя ожидает рассматриваемое
      // финансовое учреждение
      {
        form.OpenNode("Name");
        form.AddAttributeN("nameType", GetDictCode(@"dict_tipname_UL", this.GetFromDoc("7000008000030000000000000000", mes, isVer: false), mes, "7000008000030000000000000000"));
        form.SetText(this.GetFromDoc("7000009000020000000000000000", mes));
        form.CloseNode("Name");
      }

      // Адрес ожидает рассматриваемого
      // финансового учреждения
      {
        // The institution's address reuses ExportAddress with document keys. None of them starts
        // with "01", so all are read with GetFromDoc, and the literal "RU" is written as the
        // country.
        ExportAddress("7000016000020000000000000000", "7000014000020000000000000000", "7000015000020000000000000000",
          "7000011000030000000000000000",
          @"RU",
          mes,
          form);
      }

      // Информация, чтобы определить данные сообщения
      form.OpenNode("DocSpec");

      // Тип сообщения
      form.OpenNode("stf:DocTypeIndic");
      form.SetText(this.GetFromDoc("7000020000030000000000000000", mes));
      form.CloseNode("stf:DocTypeIndic");

      // Ссылка
      form.OpenNode("stf:DocRefId");
      // идентификатор сообщения
      {
        form.SetText(this.GetFromDoc("7000017000020000000000000000", mes));
      }
      form.CloseNode("stf:DocRefId");

      // Заменяемые ссылки
      // идентификатор сообщения, которое будет определено
      if (_rp.CorrectionNumber > 0)
      {
        // CorrDocRefId appears only in corrections and only when the document value is non-empty.
        var corr = this.GetFromDoc("7000018000020000000000000000", mes);
        if (!string.IsNullOrEmpty(corr))
        {
          form.OpenNode("stf:CorrDocRefId");
          form.SetText(corr);
          form.CloseNode("stf:CorrDocRefId");
        }
      }
      form.CloseNode("DocSpec");
      form.CloseNode("ReportingFI");

      // mes holds every message so far, so any earlier message, not only header ones, sets isError
      // here.
      if (mes.Count > 0)
        isError = true;

      // ReportingGroup stays open for the account records that ExportAcc writes; CloseFile closes
      // it.
      form.OpenNode("ReportingGroup");
      // Because form aliases the field passed by ref, it equals _formAll exactly when the full
      // file is being opened. Document-level F8 checks therefore run once for each ordinary file
      // opened, rollovers included.
      if (!ReferenceEquals(form, _formAll))
      {
        // Верификация правил по F8
        var res = _ver.VerifyDoc();
        if (res.Count > 0)
        {
          isError = true;
          mes.AddRange(res.Select(r => r[0]));
        }
      }
    }

    /// <summary>
    /// Joins "RU", the period year, a dash, the taxpayer INN, a dash and a new GUID; each call
    /// returns a different value.
    /// </summary>
    private string GetContext1()
    {
      // Идентификатор сообщения, в котором будут различаться счета, ФЛ и ЮЛ
      return @"RU" + this._rp.PeriodEnd.ToString(@"yyyy") + @"-" + this._tp.Inn + @"-" + Guid.NewGuid();
    }

    /// <summary>
    /// Results are cached per dictionary and value pair for the run, and a null lookup falls back
    /// to the value itself. Verification runs on every call, cached or not, so repeated values
    /// still record messages.
    /// </summary>
    private string GetDictCode(string codeDict, string valDict, List<string> mess, string key)
    {
      var codeFullDict = codeDict + @"_" + valDict;
      string res;
      if (!this._dictCash.TryGetValue(codeFullDict, out res))
      {
        res = this._dict.GetKeyValue(codeDict, this._rp.ReportId, valDict) ?? valDict;
        this._dictCash[codeFullDict] = res;
      }
      Verify716RuleList.Verify(key, res, mess);
      return res;
    }

    /// <summary>
    /// Reads a cell of the current sheet. A 12-character key is expanded with sheet ns and row nr,
    /// and a key of any other length is used as given. A missing cell reads as "", and isVer false
    /// skips verification.
    /// </summary>
    private string GetFromDict(string key, List<string> mess, int ns = 0, int nr = 0, bool isVer = true)
    {
      var cellKey = key;
      if (key.Length == 12)
      {
        cellKey = CellKey.ConvertCellNumber(key, null, ns, nr);
      }
      string val;
      if (!this._cells.TryGetValue(cellKey, out val))
        val = "";
      if (isVer) Verify716RuleList.Verify(key, val, mess);
      return val;
    }

    /// <summary>
    /// Uses the same key expansion as GetFromDict. Because _cells refers to a sheet of the caller's
    /// input, the written value stays there after the run.
    /// </summary>
    private void SetFromDict(string key, int ns, int nr, string val)
    {
      var cellKey = key;
      if (key.Length == 12)
      {
        cellKey = CellKey.ConvertCellNumber(key, null, ns, nr);
      }
      this._cells[cellKey] = val;
    }

    /// <summary>
    /// A 12-character key gets sixteen zeros appended, giving the same 28-character shape as the
    /// literal keys in the header calls, and the value is read from the bindings.
    /// </summary>
    private string GetFromDoc(string key, List<string> mess, bool isVer = true)
    {
      var cellKey = key;
      if (key.Length == 12)
      {
        cellKey = key + @"0000000000000000";
      }
      var val = this._bk.GetValue(cellKey);
      if (isVer) Verify716RuleList.Verify(key, val, mess);
      return val;
    }

    /// <summary>
    /// Returns the converted date only when verification accepts the value; otherwise the raw text
    /// is returned and any message stays in mess.
    /// </summary>
    private string GetDate(string key, string val, List<string> mess)
    {
      if (Verify716RuleList.Verify(key, val, mess))
      {
        return Verify716RuleList.GetDate(val);
      }
      return val;
    }

    /// <summary>
    /// Расчет контрольных ячеек шаблона
    /// </summary>
    private void Calculate()
    {
      Guid docId = new Guid(this._rp.DocId);
      var mess = new List<string>();
      #region ID сообщения
      // When this lookup is blank, a new composite identifier is stored in the bindings under the
      // matching document key.
      if (string.IsNullOrWhiteSpace(GetFromDict(CellKey.ConvertCellNumber("600000400002", null, -1, -1), mess)))
      {
        var MessageRefId = this.GetContext1();
        this._bk.SetValue(@"6000004000020000000000000000", MessageRefId, false, true);
      }
      #endregion

      #region ID сведений
      // Same for the document identifier, which OpenFile reads into the institution's DocRefId.
      if (string.IsNullOrWhiteSpace(GetFromDict(CellKey.ConvertCellNumber("700001700002", null, -1, -1), mess)))
      {
        var DocRefId = this.GetContext1();
        this._bk.SetValue(@"7000017000020000000000000000", DocRefId, false, true);
      }
      #endregion
      // Set on every run. The type indicator becomes OECD1 only outside corrections, so a
      // correction keeps the document's own value, which OpenFile writes into DocTypeIndic.
      this._bk.SetValue(@"7000020000020000000000000000", @"1", false, true);
      if (!_isUtoch)
        this._bk.SetValue(@"7000020000030000000000000000", @"OECD1", false, true);
    }

    /// <summary>
    /// Заголовок сведения: наименование ЮЛ или ФИО ФЛ и номер счёта
    /// </summary>
    private string MakeCaption(Dictionary<string, string> sheet, bool isUl, int numSheet)
    {
      // Values are read through GetFromDict, that is, from _cells at numSheet. An individual with
      // "Last,First" and account A gives "ФЛ: Last First -A", with a space before the dash because
      // the middle name is empty.
      var caption = "";
      if (isUl)
      {
        caption = "ЮЛ: " + GetFromDict("010007700002", null, numSheet, 0);
      }
      else
      {
        var fio = GetFromDict("010006700002", null, numSheet, 0);
        if (!string.IsNullOrWhiteSpace(fio))
        {
          var parts = fio.Split(',').ToList();
          while (parts.Count < 3)
            parts.Add("");
          caption = "ФЛ: " + parts[0] + " " + parts[1] + " " + parts[2];
        }
      }
      caption = caption + "-" + GetFromDict("010000500002", null, numSheet, 0);
      return caption;
    }

    /// <summary>
    /// Преобразование листа в список ячеек
    /// </summary>
    private List<CrsCell> ToListCell(Dictionary<string, string> sheet)
    {
      // Each entry becomes a CrsCell whose key is packed by CrsSheet.PackKey, in the dictionary's
      // enumeration order.
      var list = new List<CrsCell>();
      list.AddRange(sheet.ToList().Select(s => new CrsCell { CellKey = CrsSheet.PackKey(s.Key), CellValue = s.Value }));
      return list;
    }
    #endregion
  }
}
