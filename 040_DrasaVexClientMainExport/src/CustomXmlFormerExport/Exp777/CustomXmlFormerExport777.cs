/*
 * Writes a CRS_OECD XML message for one document's CRS account sheets and splits the output into
 * several files when one grows past a configured size. CreateXml loads the report and its key
 * bindings, fetches the sheet rows from the database in batches and rebuilds each sheet. OpenFile
 * then writes the shared header, ExportAcc appends one AccountReport per eligible sheet, and
 * CloseFile closes the elements OpenFile left open. ExportAcc hands names, addresses and birth
 * data to ExportName, ExportAddress and ExportBirthInfo. All of them write through the single
 * XmlFormer held in _form, and they wrap most writes in OpenCrsSheet areas, each named by a sheet
 * id and cell keys, in the current file's map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Text;
using Csla;
using NLog;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core;
using DrasaVex.CoreLib.Delimiter;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.Edit;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Domain.ReportStream;
using DrasaVex.Domain.ReportStream.Info;
using DrasaVex.Domain.TaxPayer.Info;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Module.Interface;

using CommonServiceLocator;
using Unity;
using DevExpress.Utils;
using DevExpress.XtraGrid;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.CoreLib.Data;
using RENBERIO.SysLib.Lib2;

namespace DrasaVex.Client.Main.Export.CustomXmlFormerExport.Exp777
{
    /// <summary>
    /// Keeps all run state in fields. CreateXml fills them, and OpenFile, ExportAcc and the helpers
    /// read them, so the private methods only make sense during a CreateXml call. _needDivide is
    /// the one piece of state that CreateXml does not reset.
    /// </summary>
    public class CustomXmlFormerExport777
    {
        /// <summary>
        /// Метод создает файл в формате XML на основе полученых данных из (CustomForm)
        /// </summary>
        /// <param name="eDoc"></param>
        /// <param name="doc"></param>
        /// <param name="path"></param>
        /// <param name="ib"></param>
        /// <param name="xsd"></param>
        /// <param name="aParams"></param>
        public List<string> CreateXml(DocSlot doc, string path, ExportedDocument eDoc, string xsd, ExportingParams aParams, IProgressBlock ib = null)
        {
            try
            {
                // These are kept in fields because OpenFile and ExportAcc read them instead of
                // receiving them as arguments.
                _eDoc = eDoc;
                _xsd = xsd;
                _aParams = aParams;

                // A fresh id for each call keeps the report loaded here apart from others. The id
                // is passed to every container call below, and ClearReport releases it in finally.
                _reportId = Guid.NewGuid().ToString();
                _docMan.LoadReport(doc.ID.ToString(), _reportId);
                // Dictionaries are registered for the document's form number under the same report
                // id, and _crsOthers is set up with them. This happens once, before the loop that
                // calls InitRef for each sheet.
                _dictContainer.Registers(doc.DocForm.FormNum.ToString(), _reportId);
                _crsOthers.InitCrs(_reportId, _dictContainer);

                _path = path;
                _docSlot = doc;
                // A new list for each call, so paths from an earlier run on the same instance are
                // not returned again.
                _fileNames = new List<string>();

                if(ib != null)
                {
                    _progress = ib;
                    // Progress runs as a fraction from 0 to 1. It starts at 0.01 so the bar moves
                    // before the first sheet. The Stop control is disabled, and the loop below has
                    // no stop check.
                    _progress.SetAppearance(true, 1, 1);
                    _progress.Caption = "Формирование XML-файла Отчета по ОЭСР";
                    _progress.StopEnabled = false;
                    _progress.Position = 0.01;
                }

                // Key bindings are taken for the report just loaded. OpenFile reads its header
                // values from _bk, and ExportAcc reads the document type indicator from it.
                _bk = _docMan.GetKeyBindingContainer(_reportId);
                _dk = _docMan.GetDynamicContainer();

                // Stream and taxpayer info supply the file names, SendingCompanyIN, the INN in
                // ReportingFI and the INN inside GetContext1 ids. They must therefore be fetched
                // before GetContext1 and OpenFile are called.
                _rs = DataPortal.Fetch<ReportStreamInfo>(doc.Stream.ID);
                _tp = DataPortal.Fetch<TaxPayerInfo>(doc.Stream.Sender.TaxpayerID);

                // A positive correction number marks a corrective document. ExportAcc then filters
                // sheets by status and writes CorrDocRefId.
                _isUtoch = doc.CorrectionNumber > 0;

                // Built once here. OpenFile writes it into every file when ConsMessageRefId is
                // set; otherwise each file gets its own fresh id.
                _messageRefId = GetContext1();

                // Получаем из БД запись по идентификатору ОД и данному типу (0-Все, 1-Физ, 2-ЮЛ)
                CrsSheetList bd = SelectCrsDocCommand.Execute(doc.ID, false, aParams.NumSheetCrsExport);
                // Used only to scale the progress position.
                _accCount = bd.Sheets.Count;

                // The first file is opened before any sheet is read. A document whose sheet list
                // is empty therefore still yields one file with a header and an empty
                // ReportingGroup, which the CloseFile after the loop closes.
                OpenFile();

                // Cache of cell rows keyed by sheet id. A database call is made only when the
                // current sheet is missing from it.
                var sheetContainer = new Dictionary<int, List<CrsCell>>();
                var i = 0;
                // Stays true unless the last sheet itself caused a size split. After the loop it
                // tells whether a file is still open and must be closed.
                var empltyDul = true;
                foreach (var item in bd.Sheets)
                {
                    if (!sheetContainer.ContainsKey(item.Id))
                    {
                        // Fetches the rows for the span of sheet ids that starts at this sheet's
                        // id and ends MaxSizeBd above it, so later sheets whose ids fall in that
                        // span come from the cache. For example, a sheet with id 5000 loads the
                        // span 5000 to 6000 in one call. bd.Sheets[i] is the current item, because
                        // i follows the loop.
                        var sheetList = GetCrsListCommand.Execute(_docSlot.ID, item.Id, bd.Sheets[i].Id + MaxSizeBd);
                        // The rows are grouped by sheetId, and the dictionary is replaced rather
                        // than merged. The previous batch is dropped as soon as a sheet outside it
                        // is reached.
                        sheetContainer = sheetList.Rows.Select(s => new CrsCell
                        {
                            SheetId = s.GetInt32("sheetId"),
                            CellKey = s.GetString("cellKey"),
                            CellValue = s.GetString("cellValue")
                        }).GroupBy(x => new { x.SheetId }, (key, group) => new { key.SheetId, Result = group.ToList()})
                        .ToDictionary(k => k.SheetId, v => v.Result);
                    }

                    // задействуем метод расшифровки записи в UI элементы
                    var customSheet = CrsSheetEdit.FromBdToEntity(item.NumSheet, sheetContainer[item.Id]);
                    // Runs for each sheet with the same report id that is used throughout the
                    // call.
                    _crsOthers.InitRef(customSheet, _reportId);

                    // Обработка внесения данных в xml-файл
                    if (!customSheet.PersonSign && customSheet.TypeClient == "Individual" 
                        || !customSheet.OrgSign && customSheet.TypeClient == "Entity")
                    {
                        // The whole AccountReport is wrapped in an area for the sheet with no cell
                        // list. item.Id, not NumSheet, is passed on as numSheet and names every
                        // inner area.
                        using (OpenCrsSheet(item.Id, null))
                            ExportAcc(customSheet, item.Id);

                        // The check runs after each written sheet, and Difference adds 2 MiB of
                        // headroom to the committed length. For example, with MaxSizeCrsBigData
                        // set to 50, MaxSize is 52428800, and a split happens once the committed
                        // length passes 50331648 bytes.
                        if (_form.CommittedLengthInBytes() + Difference > MaxSize)
                        {
                            CloseFile();
                            // No new file is opened after the last sheet. empltyDul is cleared so
                            // that the file closed here is not closed a second time after the
                            // loop.
                            if (item != bd.Sheets.LastOrDefault())
                                OpenFile();
                            else
                                empltyDul = false;
                        }
                    }

                    if(ib != null)
                    {
                        if((i + 1) / _accCount * 200 % 2 == 0)
                            _progress.Position = Convert.ToDouble(i + 1) / _accCount;

                        // Lets the window handle pending messages so the progress bar repaints
                        // during the long loop. It runs only when a progress block was passed.
                        Application.DoEvents();
                    }
                    i++;
                }
                // Closes the file that is still open after the loop. It is skipped when the last
                // sheet's size split has already closed that file.
                if (empltyDul)
                    CloseFile();
                    
                // Увеличиваем прогресс бар сразу до максимума после окончательного экспорта заявки
                if (ib != null)
                    _progress.Position = 1;

                // Set only after every sheet has been processed and the last file closed; an
                // exception skips it.
                _eDoc.IsCompleted = true;
            }
            catch (Exception ex)
            {
                // The writer is terminated instead of ended, and _form is nulled so the finally
                // block does not call EndXml on it. The exception then propagates to the caller.
                LogManager.GetCurrentClassLogger().Error(ex);
                _form?.Terminate();
                _docMan.ClearReport(_reportId);
                _form = null;
                throw ex;
            }
            finally
            {
                // Runs on both paths. It releases the report loaded for this call, calls EndXml on
                // any writer still referenced and clears the field, so the next call starts
                // without a writer.
                _docMan.ClearReport(_reportId);
                if (_form != null) 
                    _form.EndXml();
                _form = null;
            }

            return _fileNames;
        }

        /// <summary>
        /// Returns null when skip is passed here or _skip was set in the constructor. A using
        /// statement accepts a null resource and disposes nothing, so every call site works in both
        /// modes. Otherwise OpenBalanced opens the area for sheetId and the given cell keys in the
        /// current file's map, and the keeper is disposed at the end of each using block. cells is
        /// null for the whole-sheet area.
        /// </summary>
        private FileRangesMap<AffectedArea>.RangeKeeper OpenCrsSheet(int sheetId, List<string> cells, bool skip = false)
        {
            if (skip || _skip) return null;
            return _eFile.Map.OpenBalanced(AffectedArea.NewOneCrsSheetArea(sheetId, cells));
        }
        #region Создание файла

        /// <summary>
        /// Writes one AccountReport for a sheet and returns true. For a corrective document it
        /// writes nothing and returns false when the sheet's RezMode status is neither 2 nor 3 and
        /// IsCrsFullExport is off. A blank RezMode counts as 0, and a non-numeric one makes
        /// Convert.ToInt16 throw FormatException. Element order follows the writes: DocSpec,
        /// AccountNumber, AccountHolder, controlling persons, balance, then payments.
        /// </summary>
        private bool ExportAcc(CrsSheetEdit sheet, int numSheet)
        {
            var isFl = sheet.TypeClient == "Individual";
            var statusType = Convert.ToInt16(string.IsNullOrWhiteSpace(sheet.RezMode) ? "0" : sheet.RezMode);
            if (_isUtoch && statusType != 2 && statusType != 3 && !_aParams.IsCrsFullExport)
                return false;
            
            _form.OpenNode("AccountReport");
            _form.AddAttribute("AccountTypeC", sheet.AccSpecialType);

            _form.OpenNode("DocSpec");
            _form.OpenNode("stf:DocTypeIndic");

            // For a first report, the indicator bound under this key decides DocTypeIndic: CRS701
            // gives OECD1, anything else gives empty text. For a correction, status 3 gives OECD3
            // and status 2 gives OECD2. Any other status, which only a full export lets through,
            // gives empty text.
            var docTypeIndic = _bk.GetValue("6000002000030000000000000000");
            _form.SetText(_isUtoch ? (statusType == 3 ? "OECD3" : (statusType == 2 ? "OECD2" : "")) 
                : (docTypeIndic == "CRS701" ? "OECD1" : ""));
            _form.CloseNode("stf:DocTypeIndic");

            _form.OpenNode("stf:DocRefId");
            _form.SetText(sheet.DocRefId);
            _form.CloseNode("stf:DocRefId");

            // CorrDocRefId is written only for corrective documents.
            if (_isUtoch)
            {
                _form.OpenNode("stf:CorrDocRefId");
                _form.SetText(sheet.CorrDocRefId);
                _form.CloseNode("stf:CorrDocRefId");
            }

            _form.CloseNode("DocSpec");
            
            // AccountNumber is opened here, but its text is set only after all its attributes.
            // Each attribute sits in its own area, named by the cell that supplies it.
            using (OpenCrsSheet(numSheet, new List<string> {"Account"}))
                _form.OpenNode("AccountNumber");

            using (OpenCrsSheet(numSheet, new List<string> { "AccTypeText" }))
                _form.AddAttributeN("AcctNumberType", sheet.AccType);

            using (OpenCrsSheet(numSheet, new List<string> { "AccState" }))
            {
                // At most one state flag is written. An unknown or empty AccState adds none, and
                // ClosedAccountEnforced is added only for ClosedAccount.
                switch (sheet.AccState)
                {
                    case "UndocumentedAccount": 
                        _form.AddAttribute("UndocumentedAccount", "true");
                        break;
                    case "UnreportedAccount":
                        _form.AddAttribute("UnreportedAccount", "true");
                        break;
                    case "ClosedAccount":
                        _form.AddAttribute("ClosedAccount", "true");
                        using (OpenCrsSheet(numSheet, new List<string> { "ClosedEnforceTxt" }))
                            _form.AddAttribute("ClosedAccountEnforced", sheet.ClosedEnforce);
                        break;
                    case "DormantAccount":
                        _form.AddAttribute("DormantAccount", "true");
                        break;
                }
            }

            if (sheet.JointAcc == "JointAccount")
            {
                using (OpenCrsSheet(numSheet, new List<string> { "JointAccTxt" }))
                    _form.AddAttribute("JointAccount", "true");
            }

            using(OpenCrsSheet(numSheet, new List<string> { "OpenDate" }))
                _form.AddAttribute("DateOpen", sheet.OpenDate == null ? "" : GetDate(((DateTime)sheet.OpenDate).ToString("dd.MM.yyyy")));

            using (OpenCrsSheet(numSheet, new List<string> { "CategoryAccText" }))
                _form.AddAttribute("AcctNumberClass", sheet.CategoryAcc);
            
            using (OpenCrsSheet(numSheet, new List<string> { "AcctContractTypeText" }))
                _form.AddAttributeN("AcctContractType", sheet.AcctContractType);

            _form.SetText(sheet.Account);
            _form.CloseNode("AccountNumber");

            _form.OpenNode("AccountHolder");
            using (OpenCrsSheet(numSheet, new List<string> { "ForClientText" }))
                _form.AddAttribute("ReportingPersonCode", sheet.ForClient);

            using (OpenCrsSheet(numSheet, new List<string> { "AuditTxt" }))
            {
                _form.OpenNode("DueDilThirdParty");
                // A blank Audit is written as 0.
                _form.SetText(string.IsNullOrWhiteSpace(sheet.Audit) ? "0" : sheet.Audit);
                _form.CloseNode("DueDilThirdParty");
            }


            // Third-party details are written only when Audit is exactly 1 and the list is not
            // empty. The counter i builds cell keys such as Auditors.Inn.0 and Auditors.Inn.1 in
            // list order.
            if (sheet.Audit == "1" && sheet.Auditors.Any())
            {
                var i = 0;
                foreach (var auditor in sheet.Auditors)
                {
                    _form.OpenNode("DueDilThirdPartyInfo");

                    using (OpenCrsSheet(numSheet, new List<string> { "Auditors.Inn." + i }))
                        _form.AddAttribute("TINRus", auditor.Inn);
                    
                    using (OpenCrsSheet(numSheet, new List<string> { "Auditors.Kpp." + i }))
                        _form.AddAttributeN("KPPRus", auditor.Kpp);
                 
                    using (OpenCrsSheet(numSheet, new List<string> { "Auditors.Name." + i }))
                        _form.AddAttribute("NameShRus", auditor.Name);

                    _form.CloseNode("DueDilThirdPartyInfo");
                    i++;
                }
            }

            // This branch writes the Individual block. Any TypeClient other than Individual takes
            // the Organisation branch, although CreateXml only passes Individual and Entity
            // sheets.
            if (isFl)
            {
                _form.OpenNode("Individual");
                var numResInfo = 0;
                // First pass: one ResCountryCode per citizenship entry, so all country codes come
                // before every TIN element.
                foreach (var ud in sheet.CitizenShipFl)
                {
                    using (OpenCrsSheet(numSheet, new List<string> { "CitizenShipFl.CitizenShipText." + numResInfo }))
                    {
                        _form.OpenNode("ResCountryCode");
                        _form.SetText(ud.CitizenShip);
                        _form.CloseNode("ResCountryCode");
                    }
                    numResInfo++;
                }

                numResInfo = 0;
                // The second pass over the same entries writes the TIN elements. Entries with a
                // blank Id or with citizenship ZZ produce no TIN.
                foreach (var cell in sheet.CitizenShipFl)
                {
                    var id = cell.Id;
                    if (!string.IsNullOrWhiteSpace(id))
                    {
                        if (!string.IsNullOrWhiteSpace(id))
                        {
                            if ((cell.CitizenShip ?? "") != "ZZ")
                            {
                                // The Id holds the issuer and the number joined by '/', and inside
                                // the number '|' stands for '/'. For example, DE/12|34 gives
                                // issuedBy DE and TIN 12/34, while an Id without '/' gives an
                                // empty TIN.
                                var idFl = id.Split('/').ToList();

                                _form.OpenNode("TIN");
                                using (OpenCrsSheet(numSheet, new List<string> { "CitizenShipFl.Id." + numResInfo }))
                                    _form.AddAttribute("TIN", idFl.Count() > 1 ? idFl[1].Replace("|", "/") : "");

                                using (OpenCrsSheet(numSheet, new List<string> { "CitizenShipFl.IdType." + numResInfo }))
                                    _form.AddAttributeN("TypeIdn", cell.IdType);

                                using (OpenCrsSheet(numSheet, new List<string> { "CitizenShipFl.Id." + numResInfo }))
                                    _form.AddAttributeN("issuedBy", idFl.Any() ? idFl[0] : "");

                                using (OpenCrsSheet(numSheet, new List<string> { "CitizenShipFl.ReasonNoIdCode." + numResInfo }))
                                    _form.AddAttributeN("ReasonCodeInd", cell.ReasonNoIdCode);

                                using (OpenCrsSheet(numSheet, new List<string> { "CitizenShipFl.ReasonNoIdDesc." + numResInfo }))
                                    _form.AddAttributeN("ReasonDescription", cell.ReasonNoIdDesc);

                                // Если значение этого атрибута не установлено, выбираем автоматически исходя из ИНН
                                using (OpenCrsSheet(numSheet, new List<string> { "CitizenShipFl.IsSpy." + numResInfo }))
                                    _form.AddAttributeN("ResIndiciaInd", string.IsNullOrEmpty(cell.IsSpy) ? ((idFl.Count() > 1 ? idFl[1].Replace("|", "/") : "") == "XX" ? "2" : "1") : cell.IsSpy);

                                using (OpenCrsSheet(numSheet, new List<string> { "CitizenShipFl.ResultCode." + numResInfo }))
                                    _form.AddAttributeN("RequestResult", cell.ResultCode);

                                // Offshore results are written only when the code is non-empty and
                                // the JurisProp list has a row whose first column equals this
                                // citizenship and whose fifth column is 1. Each '|'-separated part
                                // becomes its own RequestOffshoreResult, so A|B gives two
                                // elements.
                                if (!string.IsNullOrEmpty(cell.ResultCodeOffshore))
                                    if (_dictJurisProp.Any(a => a[0] == cell.CitizenShip && a[4] == "1"))
                                        using (OpenCrsSheet(numSheet, new List<string> { "CitizenShipFl.ResultTextOffshore." + numResInfo }))
                                            foreach (var res in cell.ResultCodeOffshore.Split('|'))
                                                _form.SimpleNodeN("RequestOffshoreResult", res);

                                // The issuer part is repeated as ResCountryCodeRepeat. It becomes
                                // XX when the issuer is blank, as for an Id like /123.
                                if (idFl.Any())
                                {
                                    var idCountry = idFl[0];
                                    if (string.IsNullOrWhiteSpace(idCountry))
                                        idCountry = "XX";
                                    using (OpenCrsSheet(numSheet, new List<string> { "CitizenShipFl.Id." + numResInfo }))
                                        _form.SimpleNodeN("ResCountryCodeRepeat", idCountry);
                                }

                                _form.CloseNode("TIN");
                            }
                            numResInfo++;
                        }
                    }
                }

                numResInfo = 0;
                // Each identity document string holds the number, type and issuer separated by
                // commas; the code reads indexes 0 to 2 of a split asked for three parts.
                foreach (var ud in sheet.Duls)
                {
                    using (OpenCrsSheet(numSheet, new List<string> { "Duls.Dul." + numResInfo }))
                    {
                        var dul = DelimiterUtils.Split(ud.Dul, 3, ",");
                        _form.OpenNode("DUL");
                        _form.AddAttribute("NumDUL", dul[0]);
                        _form.AddAttribute("TypeDUL", dul[1]);
                        _form.AddAttributeN("issuedBy", dul[2]);
                        _form.CloseNode("DUL");
                    }
                    numResInfo++;
                }

                // One area covers both the translit type cell and the Latin name cell, because
                // ExportName writes both into a single Name element.
                using (OpenCrsSheet(numSheet, new List<string> {"FizTranslitTypeTxt", "FlNameLat"}))
                    ExportName(sheet.FlTypeName, sheet.FlNameLat, sheet.FizTranslitType);

                using (OpenCrsSheet(numSheet, new List<string> { "FlNameCyr" }))
                {
                    // The Cyrillic full name holds the last, first and middle name separated by
                    // commas. Only MiddleName goes through AddAttributeN.
                    var fio = DelimiterUtils.Split(sheet.FlNameCyr, 3, ",");

                    _form.OpenNode("NameRus");
                    _form.AddAttribute("LastName", fio[0]);
                    _form.AddAttribute("FirstName", fio[1]);
                    _form.AddAttributeN("MiddleName", fio[2]);
                    _form.CloseNode("NameRus");
                }

                numResInfo = 0;
                // Addresses are numbered by position in the list, which gives cell keys of the
                // form Address.<field>.<index> inside ExportAddress.
                foreach (var ud in sheet.Address)
                {
                    ExportAddress(ud.FreeAddress, ud.FixAddress, ud.FixAddressAdd, ud.AddressType, ud.CountryCode,
                        numSheet, numResInfo);
                    numResInfo++;
                }

                using (OpenCrsSheet(numSheet, new List<string> { "BirthData" }))
                    ExportBirthInfo(sheet.BirthData);

                // Each of the following optional elements is written only when its value is
                // non-blank, in this fixed order: TINRus, ConfirmCountryCode, then up to two
                // ReasonCodeInd elements, first for a missing INN and then for missing birth data.
                var innFl = sheet.InnFl;
                if (!string.IsNullOrWhiteSpace(innFl))
                {
                    using (OpenCrsSheet(numSheet, new List<string> { "InnFl" }))
                    {
                        _form.OpenNode("TINRus");
                        _form.SetText(innFl);
                        _form.CloseNode("TINRus");
                    }
                }

                var confirmdiff = sheet.ConfirmDiff;
                if (!string.IsNullOrWhiteSpace(confirmdiff))
                {
                    using (OpenCrsSheet(numSheet, new List<string> { "ConfirmDiffText" }))
                    {
                        _form.OpenNode("ConfirmCountryCode");
                        _form.SetText(confirmdiff);
                        _form.CloseNode("ConfirmCountryCode");
                    }
                }

                var reasonNonInn = sheet.ReasonNonInnFl;
                if (!string.IsNullOrWhiteSpace(reasonNonInn))
                {
                    using (OpenCrsSheet(numSheet, new List<string> { "ReasonNonInnFl" }))
                    {
                        _form.OpenNode("ReasonCodeInd");
                        _form.SetText(reasonNonInn);
                        _form.CloseNode("ReasonCodeInd");
                    }
                }

                var reasonNonBirthData = sheet.ReasonNonBirthData;
                if (!string.IsNullOrWhiteSpace(reasonNonBirthData))
                {
                    using (OpenCrsSheet(numSheet, new List<string> { "ReasonNonBirthData" }))
                    {
                        _form.OpenNode("ReasonCodeInd");
                        _form.SetText(reasonNonBirthData);
                        _form.CloseNode("ReasonCodeInd");
                    }
                }

                _form.CloseNode("Individual");
            }
            else
            {
                // The Organisation branch writes AcctHolderType first, then the country codes,
                // identifiers, Russian identifiers, names, addresses and TrustIndicia.
                _form.OpenNode("Organisation");

                using (OpenCrsSheet(numSheet, new List<string> { "OrgTypeText" }))
                {
                    _form.OpenNode("AcctHolderType");
                    _form.SetText(sheet.OrgType);
                    _form.CloseNode("AcctHolderType");
                }

                var numResInfo = 0;
                foreach (var ud in sheet.CitizenShipUl)
                {
                    using (OpenCrsSheet(numSheet, new List<string> { "CitizenShipUl.CitizenShipText." + numResInfo }))
                    {
                        _form.OpenNode("ResCountryCode");
                        _form.SetText(ud.CitizenShip);
                        _form.CloseNode("ResCountryCode");
                    }
                    numResInfo++;
                }

                numResInfo = 0;
                // IN elements for entity identifiers. Here the index advances for every entry,
                // including entries with a blank Id, so cell keys match list positions.
                foreach (var cell in sheet.CitizenShipUl)
                {
                    var id = cell.Id;
                    if (!string.IsNullOrWhiteSpace(id))
                    {
                        // The Id layout here is type/number/issuer. TIN/12|3/DE gives INType TIN,
                        // text 12/3 and issuedBy DE, and missing parts become empty strings.
                        var idUl = id.Split('/').ToList();
                        _form.OpenNode("IN");
                        using (OpenCrsSheet(numSheet, new List<string> { "CitizenShipUl.Id." + numResInfo }))
                            _form.AddAttributeN("issuedBy", idUl.Count() > 2 ? idUl[2] : "");

                        using (OpenCrsSheet(numSheet, new List<string> { "CitizenShipUl.Id." + numResInfo }))
                            _form.AddAttribute("INType", idUl.Any() ? idUl[0] : "");

                        using (OpenCrsSheet(numSheet, new List<string> { "CitizenShipUl.ReasonNoIdText." + numResInfo }))
                            _form.AddAttributeN("ReasonCodeEnt", cell.ReasonNoIdCode);

                        using (OpenCrsSheet(numSheet, new List<string> { "CitizenShipUl.ReasonNoIdDesc." + numResInfo }))
                            _form.AddAttributeN("ReasonDescription", cell.ReasonNoIdDesc);

                        using (OpenCrsSheet(numSheet, new List<string> { "CitizenShipUl.IdType." + numResInfo }))
                            _form.AddAttributeN("TypeIdn", cell.IdType);

                        using (OpenCrsSheet(numSheet, new List<string> { "CitizenShipUl.ResultCode." + numResInfo }))
                            _form.AddAttributeN("RequestResult", cell.ResultCode);

                        _form.SetText(idUl.Count() > 1 ? idUl[1].Replace("|", "/") : "");
                        _form.CloseNode("IN");
                    }
                    numResInfo++;
                }


                // Optional elements, each written only when non-blank, in the order TINRus,
                // KPPRus, ConfirmCountryCode, ReasonCodeEnt, NameShRus.
                var innUl = sheet.InnUl;
                if (!string.IsNullOrWhiteSpace(innUl))
                {
                    using (OpenCrsSheet(numSheet, new List<string> { "InnUl" }))
                    {
                        _form.OpenNode("TINRus");
                        _form.SetText(innUl);
                        _form.CloseNode("TINRus");
                    }
                }

                var kpp = sheet.Kpp;
                if (!string.IsNullOrWhiteSpace(kpp))
                {
                    using (OpenCrsSheet(numSheet, new List<string> { "Kpp" }))
                    {
                        _form.OpenNode("KPPRus");
                        _form.SetText(kpp);
                        _form.CloseNode("KPPRus");
                    }
                }

                var confirmdiff = sheet.ConfirmDiff;
                if (!string.IsNullOrWhiteSpace(confirmdiff))
                {
                    using (OpenCrsSheet(numSheet, new List<string> { "ConfirmDiffText" }))
                    {
                        _form.OpenNode("ConfirmCountryCode");
                        _form.SetText(confirmdiff);
                        _form.CloseNode("ConfirmCountryCode");
                    }
                }

                var reasonNonInn = sheet.ReasonNonInnUl;
                if (!string.IsNullOrWhiteSpace(reasonNonInn))
                {
                    using (OpenCrsSheet(numSheet, new List<string> { "ReasonNonInnUl" }))
                    {
                        _form.OpenNode("ReasonCodeEnt");
                        _form.SetText(reasonNonInn);
                        _form.CloseNode("ReasonCodeEnt");
                    }
                }

                var orgNameCyr = sheet.OrgNameCyr;
                if (!string.IsNullOrWhiteSpace(orgNameCyr))
                {
                    using (OpenCrsSheet(numSheet, new List<string> { "OrgNameCyr" }))
                    {
                        _form.OpenNode("NameShRus");
                        _form.SetText(orgNameCyr);
                        _form.CloseNode("NameShRus");
                    }
                }
                
                // NameOrg carries the name type, the translit type and both Latin name forms as
                // attributes. One area covers the name type cell and the Latin name cell.
                using (OpenCrsSheet(numSheet, new List<string> { "OrgNameTypeText", "OrgNameLat" }))
                {
                    _form.OpenNode("NameOrg");
                    _form.AddAttributeN("nameType", sheet.OrgNameType);
                    _form.AddAttributeN("TranslitType", sheet.OrgTranslitType);
                    _form.AddAttributeN("NameEntEng", sheet.OrgNameLat);
                    _form.AddAttributeN("NameEntTranslit", sheet.OrgNameTranslitLat);
                    _form.CloseNode("NameOrg");
                }

                numResInfo = 0;
                foreach (var ud in sheet.Address)
                {
                    ExportAddress(ud.FreeAddress, ud.FixAddress, ud.FixAddressAdd, ud.AddressType, ud.CountryCode,
                        numSheet, numResInfo);
                    numResInfo++;
                }

                // A blank TrustIndicia is written as 2.
                using (OpenCrsSheet(numSheet, new List<string> { "TrustIndicia" }))
                {
                    _form.OpenNode("TrustIndicia");
                    _form.SetText(string.IsNullOrWhiteSpace(sheet.TrustIndicia) ? "2" : sheet.TrustIndicia);
                    _form.CloseNode("TrustIndicia");
                }

                _form.CloseNode("Organisation");
            }

            _form.CloseNode("AccountHolder");

            var numberCtrlPrs = 0;
            // Controlling persons are written only for an Entity whose OrgType is CRS101. Each one
            // gets a ControllingPerson element wrapping an Individual, and numberCtrlPrs numbers
            // the ControlPersons.* cell keys by list position.
            if (sheet.TypeClient == "Entity" && sheet.OrgType == "CRS101")
            {
                foreach (var cell in sheet.ControlPersons)
                {
                    _form.OpenNode("ControllingPerson");
                    _form.OpenNode("Individual");

                    using (OpenCrsSheet(numSheet, new List<string> { "ControlPersons.CitizenShip." + numberCtrlPrs }))
                    {
                        _form.OpenNode("ResCountryCode");
                        _form.SetText(cell.CitizenShip);
                        _form.CloseNode("ResCountryCode");
                    }

                    var idCtrlPrs = cell.Id;
                    if (!string.IsNullOrWhiteSpace(idCtrlPrs))
                    {
                        // Same issuer/number layout as the individual TIN, with '|' in the number
                        // written as '/'. The TIN element is skipped entirely when the Id is
                        // blank.
                        var idCtrlPrsList = idCtrlPrs.Split('/').ToList();

                        _form.OpenNode("TIN");
                        using (OpenCrsSheet(numSheet, new List<string> { "ControlPersons.Id." + numberCtrlPrs }))
                            _form.AddAttribute("TIN", idCtrlPrsList.Count() > 1 ? idCtrlPrsList[1].Replace("|", "/") : "");

                        using (OpenCrsSheet(numSheet, new List<string> { "ControlPersons.TypeIdn." + numberCtrlPrs }))
                            _form.AddAttributeN("TypeIdn", cell.IdType);

                        using (OpenCrsSheet(numSheet, new List<string> { "ControlPersons.Id." + numberCtrlPrs }))
                            _form.AddAttributeN("issuedBy", idCtrlPrsList.Any() ? idCtrlPrsList[0] : "");

                        using (OpenCrsSheet(numSheet, new List<string> { "ControlPersons.ReasonNoIdText." + numberCtrlPrs }))
                            _form.AddAttributeN("ReasonCodeInd", cell.ReasonNoId);

                        using (OpenCrsSheet(numSheet, new List<string> { "ControlPersons.ReasonNoIdDesc." + numberCtrlPrs }))
                            _form.AddAttributeN("ReasonDescription", cell.ReasonNoIdDesc);

                        // Если значение этого атрибута не установлено, выбираем автоматически исходя из ИНН
                        using (OpenCrsSheet(numSheet, new List<string> { "ControlPersons.DetectionCode." + numberCtrlPrs }))
                            _form.AddAttributeN("ResIndiciaInd", string.IsNullOrEmpty(cell.DetectionCode) ? ((idCtrlPrsList.Count() > 1 ? idCtrlPrsList[1].Replace("|", "/") : "") == "XX" ? "2" : "1") : cell.DetectionCode);
                            

                        using (OpenCrsSheet(numSheet, new List<string> { "ControlPersons.ResultCode." + numberCtrlPrs }))
                            _form.AddAttributeN("RequestResult", cell.ResultCode);

                        if (!string.IsNullOrEmpty(cell.ResultOffshorCode))
                            if (_dictJurisProp.Any(a => a[0] == cell.CitizenShip && a[4] == "1"))
                                using (OpenCrsSheet(numSheet, new List<string> { "ControlPersons.ResultOffshorCode." + numberCtrlPrs }))
                                    foreach (var res in cell.ResultOffshorCode.Split('|'))
                                        _form.SimpleNodeN("RequestOffshoreResult", res);


                        if (idCtrlPrsList.Any())
                        {
                            var idCountry = idCtrlPrsList[0];
                            if (string.IsNullOrWhiteSpace(idCountry))
                                idCountry = "XX";
                            using (OpenCrsSheet(numSheet, new List<string> { "ControlPersons.Id." + numberCtrlPrs }))
                                _form.SimpleNodeN("ResCountryCodeRepeat", idCountry);
                        }

                        _form.CloseNode("TIN");
                    }

                    // Here a DUL element is optional and written at most once per person, using
                    // the same number,type,issuer layout.
                    if (!string.IsNullOrWhiteSpace(cell.Dul) && cell.Dul != "")
                    {
                        using (OpenCrsSheet(numSheet, new List<string> { "ControlPersons.Dul." + numberCtrlPrs }))
                        {
                            var dul = DelimiterUtils.Split(cell.Dul, 3, ",");

                            _form.OpenNode("DUL");
                            _form.AddAttribute("NumDUL", dul[0]);
                            _form.AddAttribute("TypeDUL", dul[1]);
                            _form.AddAttributeN("issuedBy", dul[2]);
                            _form.CloseNode("DUL");
                        }
                    }

                    using (OpenCrsSheet(numSheet, new List<string> {"ControlPersons.ClNameTypeText." + numberCtrlPrs,
                        "ControlPersons.ClNameLat." + numberCtrlPrs}))
                        ExportName(cell.ClNameType, cell.ClNameLat, cell.TranslitType);

                    // Same last,first,middle layout as for account holders. The split happens
                    // before the area is opened.
                    var fio = DelimiterUtils.Split(cell.NameClCyr, 3, ",");

                    using (OpenCrsSheet(numSheet, new List<string> { "ControlPersons.NameClCyr." + numberCtrlPrs }))
                    {
                        _form.OpenNode("NameRus");
                        _form.AddAttribute("LastName", fio[0]);
                        _form.AddAttribute("FirstName", fio[1]);
                        _form.AddAttributeN("MiddleName", fio[2]);
                        _form.CloseNode("NameRus");
                    }

                    // isCtrlPrsn switches ExportAddress to ControlPersons.* cell keys, and the
                    // person's index takes the place of an address index. Exactly one Address is
                    // written per controlling person.
                    ExportAddress(cell.AddressFree, cell.AddressFix, cell.AddressFixAdd, cell.AddressType,
                        cell.AddressCountryCode, numSheet, numberCtrlPrs, true);

                    using (OpenCrsSheet(numSheet, new List<string> { "ControlPersons.BirthData." + numberCtrlPrs }))
                        ExportBirthInfo(cell.BirthData);

                    // Optional elements, each written only when non-blank: TINRus,
                    // ConfirmCountryCode, then ReasonCodeInd for a missing INN and for missing
                    // birth data.
                    var innFl = cell.Inn;
                    if (!string.IsNullOrWhiteSpace(innFl))
                    {
                        using (OpenCrsSheet(numSheet, new List<string> { "ControlPersons.Inn." + numberCtrlPrs }))
                        {
                            _form.OpenNode("TINRus");
                            _form.SetText(innFl);
                            _form.CloseNode("TINRus");
                        }
                    }

                    var confirmdiff = cell.ConfirmDiffCountry;
                    if (!string.IsNullOrWhiteSpace(confirmdiff))
                    {
                        using (OpenCrsSheet(numSheet, new List<string> { "ControlPersons.ConfirmDiffCountry." + numberCtrlPrs }))
                        {
                            _form.OpenNode("ConfirmCountryCode");
                            _form.SetText(confirmdiff);
                            _form.CloseNode("ConfirmCountryCode");
                        }
                    }

                    var reasonNonInn = cell.ReasonNoInnCode;
                    if (!string.IsNullOrWhiteSpace(reasonNonInn))
                    {
                        using (OpenCrsSheet(numSheet, new List<string> { "ControlPersons.ReasonNoInnCode." + numberCtrlPrs }))
                        {
                            _form.OpenNode("ReasonCodeInd");
                            _form.SetText(reasonNonInn);
                            _form.CloseNode("ReasonCodeInd");
                        }
                    }

                    var reasonNonBirthData = cell.ReasonNoBirthDataCode;
                    if (!string.IsNullOrWhiteSpace(reasonNonBirthData))
                    {
                        using (OpenCrsSheet(numSheet, new List<string> { "ControlPersons.ReasonNoBirthDataCode." + numberCtrlPrs }))
                        {
                            _form.OpenNode("ReasonCodeInd");
                            _form.SetText(reasonNonBirthData);
                            _form.CloseNode("ReasonCodeInd");
                        }
                    }
                    
                    _form.CloseNode("Individual");

                    // этот элемент отсутствует, если AcctHolderType OrganisationCRS102
                    if ((sheet.OrgType ?? "") == "CRS101")
                    {
                        // CtrlgPersonType is written only when VidCl is non-blank.
                        var vidCl = cell.VidCl;
                        if (!string.IsNullOrWhiteSpace(vidCl))
                        {
                            using (OpenCrsSheet(numSheet, new List<string> { "ControlPersons.VidCl." + numberCtrlPrs }))
                            {
                                _form.OpenNode("CtrlgPersonType");
                                _form.SetText(vidCl);
                                _form.CloseNode("CtrlgPersonType");
                            }
                        }
                    }
                    
                    _form.CloseNode("ControllingPerson");
                    numberCtrlPrs++;
                }
            }

            // One area covers both the currency cell and the balance cell.
            using (OpenCrsSheet(numSheet, new List<string> { "CurrencyCode", "Ballance" }))
            {
                //Данные об остатке на счете
                _form.OpenNode("AccountBalance");

                var ball = sheet.Ballance;
                _form.AddAttribute("currCode", sheet.CurrencyCode);

                // GetAmount brings the balance to two decimals, and a zero balance on a closed
                // account is written as the word Zero instead. The comparison with 0.00 only
                // matches when ClientCulture uses a point as the decimal separator.
                var amount = GetAmount(ball);
                if (amount == "0.00" && sheet.AccState == "ClosedAccount") {
                    amount = "Zero";
                }
                _form.AddAttribute("AccountBalance", amount);
                _form.CloseNode("AccountBalance");
            }

                // Four optional Payment blocks follow in fixed order, with types CRS501 for
                // dividends, CRS502 for interest, CRS503 for gross and CRS504 for other. Each
                // block is written only when its amount is non-blank, and PaymentDate is added in
                // yyyy-MM-dd form only when its date is set.
                var div = sheet.Dividends;
                if (!string.IsNullOrWhiteSpace(div))
                {
                    using (OpenCrsSheet(numSheet, new List<string> {"DividendsCurrCode", "Dividends"}))
                    {
                        _form.OpenNode("Payment");
                        _form.OpenNode("Type");
                        _form.SetText("CRS501");
                        _form.CloseNode("Type");
                        if (sheet.PayDateDiv != null)
                        {
                            _form.OpenNode("PaymentDate");
                            _form.SetText(((DateTime) sheet.PayDateDiv).ToString("yyyy-MM-dd"));
                            _form.CloseNode("PaymentDate");
                        }
                        _form.OpenNode("PaymentAmnt");
                        _form.AddAttributeN("currCode", sheet.DividendsCurrCode);
                        _form.SetText(GetAmount(div));
                        _form.CloseNode("PaymentAmnt");
                        _form.CloseNode("Payment");
                    }
                }

                var int1 = sheet.Interest;
                if (!string.IsNullOrWhiteSpace(int1))
                {
                    using (OpenCrsSheet(numSheet, new List<string> {"InterestCurrCode", "Interest"}))
                    {
                        _form.OpenNode("Payment");
                        _form.OpenNode("Type");
                        _form.SetText("CRS502");
                        _form.CloseNode("Type");
                        if (sheet.PayDateInt != null)
                        {
                            _form.OpenNode("PaymentDate");
                            _form.SetText(((DateTime) sheet.PayDateInt).ToString("yyyy-MM-dd"));
                            _form.CloseNode("PaymentDate");
                        }
                        _form.OpenNode("PaymentAmnt");
                        _form.AddAttributeN("currCode", sheet.InterestCurrCode);
                        _form.SetText(GetAmount(int1));
                        _form.CloseNode("PaymentAmnt");
                        _form.CloseNode("Payment");
                    }
                }

                var gross = sheet.Gross;
                if (!string.IsNullOrWhiteSpace(gross))
                {
                    using (OpenCrsSheet(numSheet, new List<string> {"GrossCurrCode", "Gross"}))
                    {
                        _form.OpenNode("Payment");
                        _form.OpenNode("Type");
                        _form.SetText("CRS503");
                        _form.CloseNode("Type");
                        if (sheet.PayDateGross != null)
                        {
                            _form.OpenNode("PaymentDate");
                            _form.SetText(((DateTime) sheet.PayDateGross).ToString("yyyy-MM-dd"));
                            _form.CloseNode("PaymentDate");
                        }
                        _form.OpenNode("PaymentAmnt");
                        _form.AddAttributeN("currCode", sheet.GrossCurrCode);
                        _form.SetText(GetAmount(gross));
                        _form.CloseNode("PaymentAmnt");
                        _form.CloseNode("Payment");
                    }
                }

                var oth = sheet.Other;
                if (!string.IsNullOrWhiteSpace(oth))
                {
                    using (OpenCrsSheet(numSheet, new List<string> {"OtherCurrCode", "Other"}))
                    {
                        _form.OpenNode("Payment");
                        _form.OpenNode("Type");
                        _form.SetText("CRS504");
                        _form.CloseNode("Type");
                        if (sheet.PayDateOthers != null)
                        {
                            _form.OpenNode("PaymentDate");
                            _form.SetText(((DateTime) sheet.PayDateOthers).ToString("yyyy-MM-dd"));
                            _form.CloseNode("PaymentDate");
                        }
                        _form.OpenNode("PaymentAmnt");
                        _form.AddAttribute("currCode", sheet.OtherCurrCode);
                        _form.SetText(GetAmount(oth));
                        _form.CloseNode("PaymentAmnt");
                        _form.CloseNode("Payment");
                    }
                }

            _form.CloseNode("AccountReport");

            // Every path that reaches this point has written a complete AccountReport.
            return true;
        }

        /// <summary>
        /// Writes BirthInfo from one string of five fields: date, city, city subentity, country
        /// code and former country name, split by the delimiter GetDelimeter picks from ',' and
        /// '~'. Blank input writes nothing. The date goes through GetDate. CountryInfo holds the
        /// country code when present and otherwise the former country name, never both. For
        /// example, dd.MM.yyyy,City,,RU, gives BirthDate, City and CountryCode.
        /// </summary>
        private void ExportBirthInfo(string info)
        {
            var delimiter = DelimiterUtils.GetDelimeter(info, ",", "~");
            string birthInfo = info;
            if (!string.IsNullOrWhiteSpace(birthInfo))
            {
                List<string> bd = DelimiterUtils.Split(birthInfo, 5, delimiter);
                _form.OpenNode("BirthInfo");
                if (!string.IsNullOrEmpty(bd[0]))
                {
                    _form.OpenNode("BirthDate");
                    _form.SetText(GetDate(bd[0]).Trim());
                    _form.CloseNode("BirthDate");
                }
                if (!string.IsNullOrWhiteSpace(bd[1]))
                {
                    _form.OpenNode("City");
                    _form.SetText(bd[1].Trim());
                    _form.CloseNode("City");
                }
                if (!string.IsNullOrWhiteSpace(bd[2]))
                {
                    _form.OpenNode("CitySubentity");
                    _form.SetText(bd[2].Trim());
                    _form.CloseNode("CitySubentity");
                }
                if (!string.IsNullOrWhiteSpace(bd[3]) || !string.IsNullOrWhiteSpace(bd[4]))
                {
                    _form.OpenNode("CountryInfo");
                    if (!string.IsNullOrWhiteSpace(bd[3]))
                    {
                        _form.OpenNode("CountryCode");
                        _form.SetText(bd[3].Trim());
                        _form.CloseNode("CountryCode");
                    }
                    else if (!string.IsNullOrWhiteSpace(bd[4]))
                    {
                        _form.OpenNode("FormerCountryName");
                        _form.SetText(bd[4].Trim());
                        _form.CloseNode("FormerCountryName");
                    }
                    _form.CloseNode("CountryInfo");
                }
                _form.CloseNode("BirthInfo");
            }
        }

        /// <summary>
        /// Writes a Name element from thirteen comma-separated fields: 0 preceding title, 1 title,
        /// 2 first name, 3 its type, 4 middle name, 5 its type, 6 prefix, 7 its type, 8 last name,
        /// 9 its type, 10 generation identifier, 11 suffix, 12 general suffix. FirstName and
        /// LastName are always written, even when empty, and their text is not trimmed. The other
        /// parts appear only when non-empty and are trimmed.
        /// </summary>
        private void ExportName(string nameType, string name, string translitType)
        {
            _form.OpenNode("Name");
            _form.AddAttributeN("nameType", nameType);
            _form.AddAttributeN("TranslitType", translitType);

            var fio = DelimiterUtils.Split(name, 13, ",");

            if (!string.IsNullOrEmpty(fio[0]))
            {
                _form.OpenNode("PrecedingTitle");
                _form.SetText(fio[0].Trim());
                _form.CloseNode("PrecedingTitle");
            }
            if (!string.IsNullOrEmpty(fio[1]))
            {
                _form.OpenNode("Title");
                _form.SetText(fio[1].Trim());
                _form.CloseNode("Title");
            }

            _form.OpenNode("FirstName");
            _form.AddAttributeN("xnlNameType", fio[3]);
            _form.SetText(fio[2]);
            _form.CloseNode("FirstName");
            if (!string.IsNullOrEmpty(fio[4]))
            {
                _form.OpenNode("MiddleName");
                _form.AddAttributeN("xnlNameType", fio[5]);
                _form.SetText(fio[4].Trim());
                _form.CloseNode("MiddleName");
            }
            if (!string.IsNullOrEmpty(fio[6]))
            {
                _form.OpenNode("NamePrefix");
                _form.AddAttributeN("xnlNameType", fio[7]);
                _form.SetText(fio[6].Trim());
                _form.CloseNode("NamePrefix");
            }
            _form.OpenNode("LastName");
            _form.AddAttributeN("xnlNameType", fio[9]);
            _form.SetText(fio[8]);
            _form.CloseNode("LastName");
            if (!string.IsNullOrEmpty(fio[10]))
            {
                _form.OpenNode("GenerationIdentifier");
                _form.SetText(fio[10].Trim());
                _form.CloseNode("GenerationIdentifier");
            }
            if (!string.IsNullOrEmpty(fio[11]))
            {
                _form.OpenNode("Suffix");
                _form.SetText(fio[11].Trim());
                _form.CloseNode("Suffix");
            }
            if (!string.IsNullOrEmpty(fio[12]))
            {
                _form.OpenNode("GeneralSuffix");
                _form.SetText(fio[12].Trim());
                _form.CloseNode("GeneralSuffix");
            }
            _form.CloseNode("Name");
        }

        /// <summary>
        /// Writes one Address element. numSheet -1 marks the institution's own addresses written by
        /// OpenFile; the fixed address is then split on ',' only, while sheet addresses get ',' or
        /// '~' through GetDelimeter. A non-blank free address is written as AddressFree; otherwise
        /// a non-blank fixed address becomes AddressFix, and a non-blank freeAdr2 then adds an
        /// AddressFree after it. All address text passes through _Lib2.Translit_RU_ENG and is
        /// trimmed.
        /// </summary>
        private void ExportAddress(string freeAdr, string fixAdr, string freeAdr2, string adrType, string adrCountry, int numSheet, int i, bool isCtrlPrsn = false)
        {
            string delimiter = ",";
            if (numSheet != -1)
                delimiter = DelimiterUtils.GetDelimeter(fixAdr, ",", "~");
            
            _form.OpenNode("Address");
            using (OpenCrsSheet(numSheet, new List<string> { (isCtrlPrsn ? "ControlPersons.AddressTypeText." : "Address.AddressTypeText.") + i }))
                _form.AddAttributeN("legalAddressType", adrType);

            using (OpenCrsSheet(numSheet, new List<string> { (isCtrlPrsn ? "ControlPersons.AddressCountryCode." : "Address.CountryCode.") + i }))
            {
                _form.OpenNode("cfc:CountryCode");
                _form.SetText(adrCountry);
                _form.CloseNode("cfc:CountryCode");
            }

            var freeAdr1 = freeAdr;
            if (!string.IsNullOrWhiteSpace(freeAdr1))
            {
                using (OpenCrsSheet(numSheet, new List<string> { (isCtrlPrsn ? "ControlPersons.AddressFree." : "Address.FreeAddress.") + i }))
                {
                    _form.OpenNode("cfc:AddressFree");
                    _form.SetText(_Lib2.Translit_RU_ENG(freeAdr1).Trim());
                    _form.CloseNode("cfc:AddressFree");
                }
            }
            else
            {
                using (OpenCrsSheet(numSheet,
                    new List<string> {(isCtrlPrsn ? "ControlPersons.AddressFix." : "Address.FixAddress.") + i}))
                {
                    var fixAdr1 = fixAdr;
                    if (!string.IsNullOrWhiteSpace(fixAdr1))
                    {
                        // Ten fields are requested and indexes 0 to 8 are used: street, building,
                        // suite, floor, district, PO box, post code, city and country subentity.
                        // City is always written, even when empty; the other fields only when
                        // non-blank.
                        var addressFix = DelimiterUtils.Split(fixAdr1, 10, delimiter);
                        _form.OpenNode("cfc:AddressFix");
                        if (!string.IsNullOrWhiteSpace(addressFix[0]))
                        {
                            _form.OpenNode("cfc:Street");
                            _form.SetText(_Lib2.Translit_RU_ENG(addressFix[0]).Trim());
                            _form.CloseNode("cfc:Street");
                        }
                        if (!string.IsNullOrWhiteSpace(addressFix[1]))
                        {
                            _form.OpenNode("cfc:BuildingIdentifier");
                            _form.SetText(_Lib2.Translit_RU_ENG(addressFix[1]).Trim());
                            _form.CloseNode("cfc:BuildingIdentifier");
                        }
                        if (!string.IsNullOrWhiteSpace(addressFix[2]))
                        {
                            _form.OpenNode("cfc:SuiteIdentifier");
                            _form.SetText(_Lib2.Translit_RU_ENG(addressFix[2]).Trim());
                            _form.CloseNode("cfc:SuiteIdentifier");
                        }
                        if (!string.IsNullOrWhiteSpace(addressFix[3]))
                        {
                            _form.OpenNode("cfc:FloorIdentifier");
                            _form.SetText(_Lib2.Translit_RU_ENG(addressFix[3]).Trim());
                            _form.CloseNode("cfc:FloorIdentifier");
                        }
                        if (!string.IsNullOrWhiteSpace(addressFix[4]))
                        {
                            _form.OpenNode("cfc:DistrictName");
                            _form.SetText(_Lib2.Translit_RU_ENG(addressFix[4]).Trim());
                            _form.CloseNode("cfc:DistrictName");
                        }
                        if (!string.IsNullOrWhiteSpace(addressFix[5]))
                        {
                            _form.OpenNode("cfc:POB");
                            _form.SetText(_Lib2.Translit_RU_ENG(addressFix[5]).Trim());
                            _form.CloseNode("cfc:POB");
                        }
                        if (!string.IsNullOrWhiteSpace(addressFix[6]))
                        {
                            _form.OpenNode("cfc:PostCode");
                            _form.SetText(_Lib2.Translit_RU_ENG(addressFix[6]).Trim());
                            _form.CloseNode("cfc:PostCode");
                        }
                        _form.OpenNode("cfc:City");
                        _form.SetText(_Lib2.Translit_RU_ENG(addressFix[7]).Trim());
                        _form.CloseNode("cfc:City");
                        if (!string.IsNullOrWhiteSpace(addressFix[8]))
                        {
                            _form.OpenNode("cfc:CountrySubentity");
                            _form.SetText(_Lib2.Translit_RU_ENG(addressFix[8]).Trim());
                            _form.CloseNode("cfc:CountrySubentity");
                        }
                        _form.CloseNode("cfc:AddressFix");
                    }
                }
            }

            if (string.IsNullOrWhiteSpace(freeAdr1) && !string.IsNullOrWhiteSpace(freeAdr2))
            {
                using (OpenCrsSheet(numSheet, new List<string> { (isCtrlPrsn ? "ControlPersons.AddressFixAdd." : "Address.FixAddressAdd.") + i }))
                {
                    _form.OpenNode("cfc:AddressFree");
                    _form.SetText(_Lib2.Translit_RU_ENG(freeAdr2).Trim());
                    _form.CloseNode("cfc:AddressFree");
                }
            }
            _form.CloseNode("Address");
        }

        #endregion

        #region Методы для работы с заключительными частями файла
        
        /// <summary>
        /// Builds an id of the form RU&lt;year of the period end&gt;-&lt;taxpayer INN&gt;-&lt;new
        /// guid&gt;, so every call returns a different value. It needs _docSlot and _tp to be set
        /// and Period.EndDate to have a value.
        /// </summary>
        private string GetContext1()
        {
            return "RU" + _docSlot.Period.EndDate.Value.ToString("yyyy") + "-" + _tp.Inn + "-" + Guid.NewGuid();
        }

        /// <summary>
        /// Closes, in reverse order, the three elements that OpenFile leaves open, then ends the
        /// document. Each call pairs with one earlier OpenFile on the same writer.
        /// </summary>
        private void CloseFile()
        {
            _form.CloseNode("ReportingGroup");
            _form.CloseNode("CrsBody");
            _form.CloseNode("CRS_OECD");
            _form.EndXml();
        }

        /// <summary>
        /// Starts a new output file and writes everything that comes before the account reports,
        /// leaving CRS_OECD, CrsBody and ReportingGroup open for ExportAcc. Each call registers the
        /// file with _eDoc, sets the file map's position provider to the new writer so that later
        /// OpenCrsSheet areas belong to this file, and adds the path to _fileNames.
        /// </summary>
        private void OpenFile()
        {
            const string fileName = "CRS";
            // The name joins a fixed prefix, the stream taxpayer's INN followed by its KPP (empty
            // when null), the current date as yyyyMMdd and a new guid, so files from one run get
            // distinct names.
            var fullPath = fileName + "_UVCRS_9965_9965_" + _rs.TaxPayerInn + (_rs.TaxPayerKpp ?? "") + "_" +
                           DateTime.Now.ToString("yyyyMMdd") + "_" + Guid.NewGuid() + ".xml";

            var path = System.IO.Path.Combine(_path, fullPath);
            _fileNames.Add(path);
            _eFile = _eDoc.AddFile(FileType.MainFile, path);
            _eFile.IsCompleted = true;
            _eFile.SchemaCheckMethod = SchemaCheckMethod.Schematron;
            _eFile.Schema = _xsd;
            // UTF8Encoding(false) writes UTF-8 without a byte order mark.
            _form = XmlFormer.CreateForFileWriting(path, new UTF8Encoding(false));
            _eFile.Map.PosProvider = _form;
            _form.StartXml();
            _form.OpenNode("CRS_OECD");
            _form.AddAttributeN("xmlns", "urn:oecd:ties:crs:v2");
            _form.AddAttributeN("xmlns:cfc", "urn:oecd:ties:commontypesfatcacrs:v2");
            _form.AddAttributeN("xmlns:stf", "urn:oecd:ties:crsstf:v5");
            _form.AddAttributeN("version", "RU:5.06");
            _form.AddAttributeN("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance");

            _form.OpenNode("MessageSpec");
            _form.OpenNode("SendingCompanyIN");
            // A bound value takes precedence. Otherwise the INN is used, with a dot and the OGRN
            // appended when the taxpayer has an OGRN. Trim('.') then removes dots at either end.
            var sendingCompanyIn = _bk.GetValue("6000020000020000000000000000");
            if (string.IsNullOrWhiteSpace(sendingCompanyIn))
                sendingCompanyIn = _rs.TaxPayerInn + (string.IsNullOrWhiteSpace(_tp.Ogrn) ? "" : "." + _tp.Ogrn);
            _form.SetText(sendingCompanyIn.Trim('.'));
            _form.CloseNode("SendingCompanyIN");
            _form.OpenNode("TransmittingCountry");
            _form.SetText("RU");
            _form.CloseNode("TransmittingCountry");
            _form.OpenNode("ReceivingCountry");
            _form.SetText("RU");
            _form.CloseNode("ReceivingCountry");
            _form.OpenNode("MessageType");
            _form.SetText("CRS");
            _form.CloseNode("MessageType");
            var warning = _bk.GetValue("6000019000020000000000000000");
            if (!string.IsNullOrEmpty(warning))
            {
                _form.OpenNode("Warning");
                _form.SetText(warning);
                _form.CloseNode("Warning");
            }
            _form.OpenNode("MessageRefId");
            // With ConsMessageRefId set, every file reuses the id built in CreateXml; without it,
            // each file gets a new id.
            _form.SetText(!_aParams.ConsMessageRefId ? GetContext1() : _messageRefId);
            _form.CloseNode("MessageRefId");
            _form.OpenNode("MessageTypeIndic");
            _form.SetText(_bk.GetValue("6000002000030000000000000000"));
            _form.CloseNode("MessageTypeIndic");
            _form.OpenNode("ReportingPeriod");
            // Only the year of the period end is used, and the reporting period is written as the
            // last day of that year.
            _form.SetText(_docSlot.Period.EndDate.Value.ToString("yyyy") + "-12-31");
            _form.CloseNode("ReportingPeriod");
            _form.OpenNode("Timestamp");
            // Local time is converted to UTC and written with a literal Z.
            _form.SetText(DateTime.Now.ToUniversalTime().ToString("yyyy-MM-ddTHH:mm:ssZ"));
            _form.CloseNode("Timestamp");
            _form.OpenNode("ContactPerson");
            _form.AddAttributeN("Phone", _bk.GetValue("6000017000020000000000000000"));
            _form.AddAttributeN("Email", _bk.GetValue("6000018000020000000000000000"));
            _form.AddAttributeN("LastName", _bk.GetValue("6000013000020000000000000000"));
            _form.AddAttributeN("FirstName", _bk.GetValue("6000014000020000000000000000"));
            _form.AddAttributeN("MiddleName", _bk.GetValue("6000015000020000000000000000"));
            _form.CloseNode("ContactPerson");
            _form.CloseNode("MessageSpec");
            _form.OpenNode("CrsBody");
            _form.OpenNode("ReportingFI");
                // The reporting code chooses the optional block written after DocSpec: 0 adds
                // InfoLicense entries, 2 adds Infoliquid, and any other value adds neither.
                var code = _bk.GetValue2("700060600003", 0, 0);
                _form.AddAttribute("ReportingCode", code);
                _form.OpenNode("ResCountryCode");
                _form.SetText("RU");
                _form.CloseNode("ResCountryCode");
                _form.OpenNode("INN");
                _form.AddAttributeN("issuedBy", "RU");
                _form.AddAttributeN("INType", "TIN");
                _form.AddAttributeN("INN", _tp.Inn);
                _form.CloseNode("INN");
                _form.OpenNode("NameOrg");
                _form.AddAttributeN("nameType", _bk.GetValue("7000008000030000000000000000"));
                _form.AddAttributeN("TranslitType", _bk.GetValue("7000508000030000000000000000"));
                _form.AddAttributeN("NameEntEng", _bk.GetValue("7000009000020000000000000000"));
                _form.AddAttributeN("NameEntTranslit", _bk.GetValue("7000509000020000000000000000"));
                _form.CloseNode("NameOrg");

                // numSheet and the index are both -1 here, which keeps the comma delimiter. The -1
                // values still go into the area names that OpenCrsSheet opens.
                ExportAddress(_bk.GetValue("7000016000020000000000000000"), _bk.GetValue("7000014000020000000000000000"), _bk.GetValue("7000015000020000000000000000"),
                    _bk.GetValue("7000011000030000000000000000"), "RU", -1, -1);

                _form.OpenNode("DocSpec");
                    _form.OpenNode("stf:DocTypeIndic");
                        _form.SetText(_bk.GetValue("7000020000030000000000000000"));
                    _form.CloseNode("stf:DocTypeIndic");
                    _form.OpenNode("stf:DocRefId");
                // The first file written by this instance takes the bound DocRefId. Every later
                // file gets a fresh id from GetContext1, including files from later CreateXml
                // calls on the same instance, because no shown code clears _needDivide.
                if (!_needDivide)
                {
                    _form.SetText(_bk.GetValue("7000017000020000000000000000"));
                    _needDivide = true;
                }
                else
                {
                    _form.SetText(GetContext1());
                }
                _form.CloseNode("stf:DocRefId");

                if (_docSlot.CorrectionNumber > 0)
                {
                    var corrDocRefId = _bk.GetValue("7000018000020000000000000000");
                    if (!string.IsNullOrEmpty(corrDocRefId))
                    {
                        _form.OpenNode("stf:CorrDocRefId");
                        _form.SetText(corrDocRefId);
                        _form.CloseNode("stf:CorrDocRefId");
                    }
                }
                _form.CloseNode("DocSpec");

                if (code == "0")
                {
                    // The license records come from the dynamic PairOfRows element with this row
                    // key. One InfoLicense is written per record id, and none when the element is
                    // absent.
                    var dyn = _dk.GetElementsOfReport(_reportId).FirstOrDefault(w =>
                        w.Type == B2DynamicItemType.PairOfRows &&
                        w.RowKey == "700062200000");

                    if (dyn != null)
                        foreach (var recordId in dyn.GetDynamicsList())
                        {
                            _form.OpenNode("InfoLicense");
                            _form.AddAttribute("DateCancel", GetDate(_bk.GetValue2("700062200001", 0, recordId)));
                            _form.AddAttribute("ReestrCode", _bk.GetValue2("700062200003", 0, recordId));
                            _form.CloseNode("InfoLicense");
                        }
                }
                else if (code == "2")
                {
                    _form.OpenNode("Infoliquid");
                        _form.SimpleNode("ResCountryCode", "RU");
                        _form.OpenNode("INN");
                            _form.AddAttribute("issuedBy", "RU");
                            _form.AddAttribute("INType", "TIN");
                            _form.AddAttribute("INN", _bk.GetValue2("700061200002", 0, 0));
                            _form.CloseNode("INN");
                            _form.OpenNode("NameOrg");
                                _form.AddAttributeN("nameType", _bk.GetValue2("700062600003", 0, 0));
                                var translitType = _bk.GetValue2("700062700003", 0, 0);
                                _form.AddAttributeN("TranslitType", translitType);
                                // NameEntEng is written for a blank translit type or for 1 or 2,
                                // and NameEntTranslit only for 3. Any other value writes neither.
                                if (string.IsNullOrWhiteSpace(translitType) || translitType == "1" ||
                                    translitType == "2")
                                    _form.AddAttributeN("NameEntEng", _bk.GetValue2("700062800002", 0, 0));
                                if (translitType == "3")
                                    _form.AddAttributeN("NameEntTranslit", _bk.GetValue2("700062900002", 0, 0));
                            _form.CloseNode("NameOrg");
                            ExportAddress(_bk.GetValue2("700061600002", 0, 0), _bk.GetValue2("700061400002", 0, 0), _bk.GetValue2("700061500002", 0, 0),
                                    _bk.GetValue2("700061100003", 0, 0), "RU", -1, -1);
                    _form.CloseNode("Infoliquid");
                } 
            _form.CloseNode("ReportingFI");
            // Left open so that CreateXml can append AccountReport elements; CloseFile closes it.
            _form.OpenNode("ReportingGroup");
        }

        /// <summary>
        /// Turns a dd.MM.yyyy date, parsed with ClientCulture, into yyyy-MM-dd, looking only at the
        /// first ten characters. For example, a value of the form dd.MM.yyyy HH:mm:ss is cut to
        /// dd.MM.yyyy and returned as yyyy-MM-dd. Input already in yyyy-MM-dd form is returned cut
        /// to ten characters, and anything else is returned unchanged and in full.
        /// </summary>
        public static string GetDate(string dat)
        {
            var dt = dat;
            if (dat.Length > 10)
                dat = dat.Substring(0, 10);
            DateTime date;
            if (DateTime.TryParseExact(dat, "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out date))
            {
                dt = date.ToString("yyyy-MM-dd");
                if (dt.Length > 10)
                    dt = dt.Substring(0, 10);
            }
            else if (DateTime.TryParseExact(dat, "yyyy-MM-dd", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out date))
                 dt = dat;
            return dt;
        }

        /// <summary>
        /// Parses with the current culture and, on success, formats with two decimals in
        /// ClientCulture. With a point separator, 15 becomes 15.00 and 2.346 becomes 2.35. Null or
        /// unparseable input is returned unchanged.
        /// </summary>
        public static string GetAmount(string amount)
        {
            decimal am;
            var i = "";
            if (decimal.TryParse(amount, out am))
            {
                i = am.ToString("0.00", B2Culture.ClientCulture);
                return i;
            }
            return amount;
        }

        #endregion

        /// <summary>
        /// Key bindings of the loaded report. Header values and the document type indicator are
        /// read from it by key.
        /// </summary>
        private IB2KeyBindingContainer _bk;
        /// <summary>
        /// Dynamic container of the loaded report; OpenFile reads the InfoLicense records from it.
        /// </summary>
        private IB2DynamicContainer _dk;
        private ReportStreamInfo _rs;
        private TaxPayerInfo _tp;
        private int _accCount;
        /// <summary>
        /// Set only when CreateXml receives a progress block, and read only under the same non-null
        /// check.
        /// </summary>
        private IProgressBlock _progress;
        /// <summary>
        /// Writer for the file that is currently open. OpenFile replaces it, and CreateXml clears
        /// it when it finishes.
        /// </summary>
        private XmlFormer _form;
        private List<string> _fileNames;
        private bool _isUtoch;
        private readonly IUnityContainer _unityContainer;
        private readonly IB2DocumentManager _docMan;
        private string _path;
        private DocSlot _docSlot;
        private string _reportId;
        private ICrsOthers _crsOthers;
        private IB2DictionaryContainer _dictContainer;
        private ExportedDocument _eDoc;
        /// <summary>
        /// Exported file entry for the current writer. Its map receives the areas opened by
        /// OpenCrsSheet.
        /// </summary>
        private ExportedFile _eFile;
        private string _xsd;
        private ExportingParams _aParams;
        private string _messageRefId;
        /// <summary>
        /// Set by the constructor. When true, OpenCrsSheet opens no areas, and the XML is written
        /// the same way.
        /// </summary>
        private bool _skip;
        /// <summary>
        /// Rows of the JurisProp list, loaded once in the constructor with 777 as the list
        /// argument. ExportAcc compares column 0 with a citizenship and column 4 with 1.
        /// </summary>
        private List<string[]> _dictJurisProp;
        /// <summary>
        /// False until OpenFile writes its first DocRefId; after that, every header gets a
        /// generated DocRefId.
        /// </summary>
        private bool _needDivide;

        /// <summary>
        /// 2 MiB (2 × 1024 × 1024) of headroom, added to the committed byte count before it is
        /// compared with MaxSize.
        /// </summary>
        private const int Difference = 2097152;
        /// <summary>
        /// The setting is in MiB and is turned into bytes when the instance is created, so a later
        /// change to the setting does not reach an existing instance.
        /// </summary>
        private readonly int MaxSize = LocalSettings.Instance.MaxSizeCrsBigData * 1024 * 1024;
        /// <summary>
        /// Width of the sheet id span fetched per database call in CreateXml.
        /// </summary>
        private const int MaxSizeBd = 1000;

        /// <summary>
        /// Resolves the document manager, the CRS helper and the dictionary container from the
        /// Unity container through the service locator, and loads the JurisProp list once. skip
        /// turns off area recording for every OpenCrsSheet call on this instance.
        /// </summary>
        public CustomXmlFormerExport777(bool skip = false)
        {
            _unityContainer = ServiceLocator.Current.GetInstance<IUnityContainer>();
            _docMan = _unityContainer.Resolve<IB2DocumentManager>();
            _crsOthers = _unityContainer.Resolve<ICrsOthers>();
            _dictContainer = _unityContainer.Resolve<IB2DictionaryContainer>();
            _skip = skip;
            _dictJurisProp = _dictContainer.GetListRef(777, "JurisProp");
        }
    }
}
