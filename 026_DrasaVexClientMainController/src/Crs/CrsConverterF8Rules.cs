/*
 * Checks one CRS report, its header and its account rows, against a catalogue of coded rules and
 * returns each breach as a string array. Each array holds a rule code, a message, then the fields
 * to highlight and usually a severity code. The constructor loads the header fields, the reference
 * dictionaries and the joint-account list. VerifyDoc checks the header and VerifyOneAcc checks one
 * account through VerifyAcc, which calls the third-party, document, residency, address and
 * controlling-person checks. All of them share mutable state (client kind, row number, current
 * item label) that GetRowHeader turns into the prefix of every message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DrasaVex.CoreLib.Delimiter;
using DrasaVex.Domain.CrsDocument.Edit;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.BaseFunctions;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.CoreLib.Data;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Core;
using System.Text.RegularExpressions;
using System.Globalization;
using DrasaVex.Client.Main.Controller.StandardReport;
using CommonServiceLocator;
using Unity;

namespace DrasaVex.Client.Main.Controller.Crs
{
    /// <summary>
    /// One instance serves one report. The header data, the reference container and the
    /// joint-account list are fixed at construction, while the fields describing the account or
    /// nested item being checked change on every call.
    /// </summary>
    public class CrsConverterF8Rules
    {

        #region Приватная область

        #region Переменные области
        //отчет
        private readonly ReportParams _rp;
        //блока данных на проверку
        private readonly CrsEdit _all;

        /// <summary>
        /// VerifyAcc recomputes _isFl and _isUl for each account, and there _isFl is always the
        /// negation of _isUl. VerifyAccCitizenChip and GetRowHeader branch on them, so calling a
        /// public helper check directly uses whatever client kind the last VerifyAcc call left
        /// behind.
        /// </summary>
        private bool _isFl;
        private bool _isUl;
        /// <summary>
        /// Set once by the constructor. It only controls whether GetRowHeader prints the account
        /// row number: when true, the ", Поле №" part is left out of every message.
        /// </summary>
        private readonly bool _isBd;
        /// <summary>
        /// Answers every dictionary question the rules ask: ExistsRefValue says whether a value
        /// belongs to a named reference, and GetRefValue fetches a stored value such as a regular
        /// expression or a jurisdiction property.
        /// </summary>
        private readonly CrsOthers _crsOthers;
        /// <summary>
        /// Pairs every account number found in the document with its joint flag. Only the number
        /// part is read, by GetCountAcc, to count how many rows of the document share one number.
        /// </summary>
        private readonly List<Tuple<string, bool>> _listJoint;
        /// <summary>
        /// Reporting year taken from PeriodEnd. Rules 5.14.1 and 7.24_2 use it to apply only from
        /// the 2022 report onwards.
        /// </summary>
        private readonly int _year;
        #endregion

        #region Конструкторы
        public CrsConverterF8Rules(ReportParams rp, bool isBd = false)
        {
            // The period end date drives several rules later on: open-date and birth-date upper
            // bounds, payment-date years and the year gates.
            _rp = rp;
            _year = _rp.PeriodEnd.Year;
            // The header fields are taken from the key bindings registered for this report id,
            // flattened to a key/value dictionary, then mapped by CrsEdit.ToEntity. VerifyDoc
            // reads all its fields from _all.
            _all = CrsEdit.ToEntity(B2KeyBindingContainer.GetContainer(_rp.ReportId).Bindings.ToDictionary(k => k.Key, v => v.Value.Value));
            _isBd = isBd;
            _crsOthers = new CrsOthers();
            // The dictionary container is first resolved from the Unity container through the
            // service locator.
            IB2DictionaryContainer ext = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<IB2DictionaryContainer>();

            // If that container has nothing registered for this report id, the shared
            // B2DictionaryContainer instance is used instead and the report's main template is
            // registered into it before InitCrs receives it.
            if (!ext.IsExistrRefReportId(_rp.ReportId))
            {
                ext = B2DictionaryContainer.Instance;
                ext.Registers(_rp.MainTemplate, _rp.ReportId);
            }
            _crsOthers.InitCrs(rp.ReportId, ext);
            // The joint-account list is read for the whole document. new Guid throws a
            // FormatException when DocId is not a GUID string, so construction fails for such a
            // report.
            var crsListJoint = GetCrsListJointCommand.Execute(new Guid(_rp.DocId));
            _listJoint = new List<Tuple<string, bool>>();
            // Each row becomes (Account, IsJoint). Repeated account numbers stay in the list
            // because GetCountAcc counts them: three rows with the same number give a count of 3.
            _listJoint.AddRange(crsListJoint.Rows.Select(s => new Tuple<string, bool>(s.GetString("Account"), s.GetBool("IsJoint"))));
        }
        #endregion

        /// <summary>
        /// Row number of the account under check, set at the start of VerifyAcc and printed by
        /// GetRowHeader unless _isBd is set.
        /// </summary>
        private int _currentRow = -1;
        /// <summary>
        /// Holds -1 outside the controlling-person loop. Inside the loop it holds the person's
        /// RowNum, and GetRowHeader prints that number only when it is neither -1 nor 0.
        /// </summary>
        private int _currentRowCp = -1;
        /// <summary>
        /// _currentAdress, _currentTin and _currentCp hold a short text label of the nested item
        /// being checked. The address, residency and controlling-person loops set them and clear
        /// them afterwards, so messages raised outside a loop carry no item label.
        /// </summary>
        private string _currentAdress = "";
        private string _currentTin = "";
        private string _currentCp = "";
        /// <summary>
        /// The integer values of the ErrClassificatorError members, written as strings. Most rules
        /// put one of them last in a result row to mark it as an error or a warning.
        /// </summary>
        private string _err = ((int)ErrClassificatorError.Error).ToString();
        private string _warn = ((int)ErrClassificatorError.Warn).ToString();
        //Юрсдикции, ТИНЫ не предоставляемые страной (в автоматической фоме)
        private readonly List<string> _lstUlNotin = new List<string>() { "BH", "BS", "BM", "KY", "MC", "TC", "VG", "MS" };
        private readonly List<string> _liscC   = new List<string>() { "AE", "AG", "BS", "BB", "BH", "CY", "DM", "GD", "ME", "MT", "KN", "LC", "PA", "SC", "TC", "TR", "VU" };
        /// <summary>
        /// Offshore-query result codes that rules 4.10.8 and 7.32.9 reject when the client or
        /// person has only one residency entry.
        /// </summary>
        private readonly List<string> _liscRoffsor   = new List<string>() { "01", "02", "03", "04" };
        /// <summary>
        /// Проверка бд CRS v8.01
        /// </summary>
        /// <param name="num"></param>
        /// <param name="acc"></param>
        /// <returns></returns>
        public List<string[]> VerifyOneAcc(int num, CrsSheetEdit acc)

        {
            // Result rows for one account are collected here and returned whole; nothing is thrown
            // for a failing rule.
            var res = new List<string[]>();
            // The account-specific reference data in _crsOthers is initialised for this row before
            // any account rule runs.
            _crsOthers.InitRef(acc, _rp.ReportId);
            // All account-level findings, including those from the nested residency, address,
            // document and controlling-person lists, come back through VerifyAcc.
            res.AddRange(VerifyAcc(num, acc));
            return res;

        }

        /// <summary>
        /// Проверка бд CRS v8.01
        /// </summary>
        /// <returns></returns>
        public List<string[]> VerifyDoc()

        {
            // Header rows carry only three elements, with null in the field slot, so they link to
            // no field and carry no severity code. Their prefix comes from GetRowHeader, which
            // prints "Заголовок документа" only while _isUl and _isFl are both false, that is
            // before this instance has verified any account.
            var res = new List<string[]>();
            // назначение адреса отправителя
            var senderAdress = DelimiterUtils.Split(_all.AddressFix, (short)10);
            #region Верификация документа

            //"1.01."
            if (string.IsNullOrWhiteSpace(_all.ModeText))
            {
                // Rules 1.01 to 1.06 test only that a value is present. The e-mail rule also
                // requires an '@', so "a@" passes while "name.example" fails.
                res.Add(new[] { "1.01", $"{GetRowHeader()}Поле \"Признак Отчета\" должно быть заполнено", null });

            }
            //"1.02."
            if (string.IsNullOrWhiteSpace(_all.Family))
            {
                res.Add(new[] { "1.02", $"{GetRowHeader()}Поле  \"Фамилия контактного лица\" должно быть заполнено", null });
            }
            //"1.03."
            if (string.IsNullOrWhiteSpace(_all.Name))
            {
                res.Add(new[] { "1.03", $"{GetRowHeader()}Поле  \"Имя контактного лица\" должно быть заполнено", null });
            }
            //"1.04."
            if (string.IsNullOrWhiteSpace(_all.Phone))
            {
                res.Add(new[] { "1.04", $"{GetRowHeader()}Поле  \"Телефон контактного лица\" должно быть заполнено", null });
            }
            //"1.05."
            if (string.IsNullOrWhiteSpace(_all.Email) || !_all.Email.Contains("@"))
            {
                res.Add(new[] { "1.05", $"{GetRowHeader()}Поле  \"Эл. почта контактного лица\" должно быть правильно заполнено", null });
            }
            //"1.06."
            if (string.IsNullOrWhiteSpace(_all.MessageRefId))
            {
                // DocRefId (2.04) is tested the same way: only that it is non-blank.
                res.Add(new[] { "1.06", $"{GetRowHeader()}Значение идентификатора (MessageRefId) должно быть заполнено. По-видимому, Вы не произвели расчет документа (F7)", null });
            }
            //"1.08."
            if (!string.IsNullOrWhiteSpace(_all.Description) && _all.Description.IsCyrSymbol())
            {
                // Explanations may be left empty. Only non-blank text containing Cyrillic letters
                // is reported.
                res.Add(new[] { "1.08", $"{GetRowHeader()}Поле  \"Пояснения\" не должно содержать кириллических символов", null });
            }
            if (!string.IsNullOrWhiteSpace(_all.Family) && _all.Family.IsLatSymbol())
            {
                // Rules 1.09 to 1.11 run opposite to 2.01: the contact person's names may not
                // contain Latin letters, while the organisation name may not contain Cyrillic
                // ones. Blank names are skipped here, so a blank surname is reported once, by
                // 1.02.
                res.Add(new[] { "1.09", $"{GetRowHeader()}Поле  \"Фамилия контактного лица\" должно быть заполнено и состоять только из кириллических символов", null });
            }
            if (!string.IsNullOrWhiteSpace(_all.Name) && _all.Name.IsLatSymbol())
            {
                res.Add(new[] { "1.10", $"{GetRowHeader()}Поле  \"Имя контактного лица\" должно быть заполнено и состоять только из кириллических символов", null });
            }
            // The patronymic is optional. Only a filled patronymic is tested, and only for Latin
            // letters.
            if (!string.IsNullOrWhiteSpace(_all.FatherName) && _all.FatherName.IsLatSymbol())
            {
                res.Add(new[] { "1.11", $"{GetRowHeader()}Поле  \"Отчество контактного лица\" при наличии должно состоять только из кириллических символов", null });
            }
            //"2.01"
            if (string.IsNullOrWhiteSpace(_all.NameOrg) || _all.NameOrg.IsCyrSymbol())
            {
                // A blank organisation name and one containing Cyrillic fall under the same rule
                // code and message.
                res.Add(new[] { "2.01", $"{GetRowHeader()}Поле \"Наименование\" должно быть заполнено и не содержать кириллических символов", null });
            }
            //"2.02"
            if (string.IsNullOrWhiteSpace(_all.AddressFix) && string.IsNullOrWhiteSpace(_all.AddressFree))
            {
                // Either address form is enough. When both are filled, each one is still scanned
                // for Cyrillic by 2.06 and 2.07.
                res.Add(new[] { "2.02", $"{GetRowHeader()}Адрес отправителя должен быть заполнен либо в фиксированном, либо в произвольном формате", null });
            }

            //"2.03"
            if (!string.IsNullOrWhiteSpace(_all.AddressFix) && string.IsNullOrWhiteSpace(senderAdress[7]))
            {
                // The fixed sender address is split into 10 parts and part 7 is read as the city.
                // The rule only applies when a fixed address exists, so a free-form-only address
                // needs no city.
                res.Add(new[] { "2.03", $"{GetRowHeader()}В фиксированном адресе отправителя поле City (Город) должно быть заполнено", null });
            }
            if (string.IsNullOrWhiteSpace(_all.DocRefId))
            {
                res.Add(new[] { "2.04", $"{GetRowHeader()}Значение идентификатора блока данных  (DocRefId) должно быть заполнено. По-видимому, Вы не произвели расчет документа (F7)", null });
            }
            if (_rp.CorrectionNumber > 0 && string.IsNullOrWhiteSpace(_all.CorrDocRefId))
            {
                // CorrDocRefId is required only for corrections, that is when CorrectionNumber is
                // above zero. A primary report with number 0 is not checked.
                res.Add(new[] { "2.05", $"{GetRowHeader()}Значение идентификатора блока данных, направленного ранее, который уточняется в этом сообщении (CorrDocRefId), должно быть заполнено.", null });
            }
            if (!string.IsNullOrWhiteSpace(_all.AddressFix) && _all.AddressFix.IsCyrSymbol())
            {
                res.Add(new[] { "2.06", $"{GetRowHeader()}В фиксированном адресе отправителя имеются кириллические символы", null });
            }
            if (!string.IsNullOrWhiteSpace(_all.AddressFree) && _all.AddressFree.IsCyrSymbol())
            {
                res.Add(new[] { "2.07", $"{GetRowHeader()}В произвольном адресе отправителя имеются кириллические символы", null });
            }

            // All header rules run independently, so one document can return several findings at
            // once, for example 1.02 and 1.09 never both for the same surname but 1.05 and 2.01
            // together.
            return res;


            #endregion
        }

        /// <summary>
        /// Runs every account-level rule in a fixed order and returns the findings. It first
        /// records the row number and client kind in the shared fields, so that the checks it calls
        /// and GetRowHeader see this account. Rules do not stop at the first failure: each failing
        /// rule adds its own row, so one bad value can produce several findings.
        /// </summary>
        private List<string[]> VerifyAcc(int num, CrsSheetEdit acc)

        {
            var res = new List<string[]>();
            // Must be set before any message is built, because every GetRowHeader call below reads
            // it.
            _currentRow = acc.RowNum;
            #region Верификация верификация блока данных  CrsSheet
            // Only a TypeClient equal to the name of TypeClient.Entity counts as a legal entity.
            // Any other value, blank included, is treated as an individual, while rule 3.52
            // separately reports values missing from the client-type dictionary.
            _isUl = acc.TypeClient == nameof(TypeClient.Entity);
            _isFl = !_isUl;
            // For CRS703 documents no account rule runs and an empty list is returned. The row
            // number and client-kind flags above have already been updated for this account by
            // then.
            if (_all.Mode == "CRS703")
            {
                return res; // счета не обрабатываем
            }
            //"3.52."
            if (!string.IsNullOrWhiteSpace(acc.TypeClient) && !_crsOthers.ExistsRefValue("dict_vlad_type", _rp.ReportId, acc.TypeClient))
            {
                // Blank client types skip this rule; only a filled value absent from
                // dict_vlad_type is reported.
                res.Add(new[] { "3.52", $"{GetRowHeader()}Значение поля \"Тип клиента, выгодоприобретателя\" обязательно должно быть заполнено из справочника: {acc.TypeClient ?? ""}", nameof(CrsSheetEdit.TypeClientText), _err });
            }
            //"3.01."
            if (string.IsNullOrWhiteSpace(acc.DocRefId))
            {
                // Account-level DocRefId only needs to be present; it is not compared with the
                // header's DocRefId.
                res.Add(new[] { "3.01", $"{GetRowHeader()}Значение идентификатора блока данных  (DocRefId) должно быть заполнено", null, _err });
            }
            //"3.04."
            if (string.IsNullOrWhiteSpace(acc.AccType) || !_crsOthers.ExistsRefValue("dict_tipns", _rp.ReportId, acc.AccType))
            {
                // A blank account type fails the rule outright. A filled one must exist in the
                // dict_tipns reference for this report.
                res.Add(new[] { "3.04", $"{GetRowHeader()}Значение поля \"Тип номера счета или его аналога\" должно быть не пустым и заполнено из справочника: {acc.AccType ?? ""}", nameof(CrsSheetEdit.AccTypeText), _err });
            }
            // добавить вид договора
            if (_rp.PeriodEnd.Year > 2022)
            {
                // The contract-kind rule applies only when the period ends after 2022, so a 2022
                // report skips it. The value must come from the AcctContractType reference.
                if (string.IsNullOrWhiteSpace(acc.AcctContractType) || !_crsOthers.ExistsRefValue("AcctContractType", _rp.ReportId, acc.AcctContractType))
                {
                    res.Add(new[] { "3.04_01", $"{GetRowHeader()}Значение поля \"Вид договора (счета или его аналога) об оказании финансовых услуг\" должно быть заполнено из справочника: {acc.AcctContractType ?? ""}", nameof(CrsSheetEdit.AcctContractType) });
                }
                
            }
            if (string.IsNullOrWhiteSpace(acc.AccSpecialType) || !_crsOthers.ExistsRefValue("dict_acc_typeC", _rp.ReportId, acc.AccSpecialType))
            {
                // Checked for every period. The special-account flag must be filled and exist in
                // dict_acc_typeC.
                res.Add(new[] { "3.04_02", $"{GetRowHeader()}значение \"Признак специального счета или его аналога\" должно быть не пустым и заполнено из справочника значениями 0 или 1: {acc.AccSpecialType ?? ""}", nameof(CrsSheetEdit.AccSpecialTypeText), _err });
            }


            //"3.05."
            if (string.IsNullOrWhiteSpace(acc.Account))
            {
                // A blank number fails here. The literal NANUM is the accepted marker for accounts
                // without numbering and is handled by 3.06.
                res.Add(new[] { "3.05", $"{GetRowHeader()}Значение поля \"Номер\" должно быть заполнено, а при отсутствии нумерации счетов должно быть значение NANUM", nameof(CrsSheetEdit.Account), _err });
            }
            if (!string.IsNullOrWhiteSpace(acc.Account) && acc.Account != "A" && acc.TypeClient == "Individual" && acc.Account.IsCyrSymbol())
            {
                // Applies only when the client type is the literal Individual and the number is
                // neither blank nor the single value A. The whole number is scanned for Cyrillic.
                res.Add(new[] { "3.05.1", $"{GetRowHeader()}Значение поля \"Номер\" содержит кириллические символы: {acc.Account ?? ""}", nameof(CrsSheetEdit.Account), _err });
            }
            //"3.06."
            if ((acc.Account ?? "") == "NANUM")
            {
                if ((acc.AccType ?? "") != "OECD605")
                {
                    // A NANUM number requires account type OECD605. The finding highlights both
                    // the type and the number.
                    res.Add(new[] { "3.06.1", $"{GetRowHeader()}При значении поля \"Номер счета\" NANUM, поле \"Тип номера счета или его аналога\" должно быть OTHER (Другой): {acc.AccType ?? ""}", nameof(CrsSheetEdit.AccTypeText), nameof(CrsSheetEdit.Account), this._err });
                }
            }
            //"3.07."
            if ((acc.AccType ?? "") == "OECD601" || (acc.AccType ?? "") == "OECD603")
            {
                if (!string.IsNullOrWhiteSpace(acc.Account))
                {
                    // For types OECD601 and OECD603, the first two characters of the number must
                    // be a code that the d02 country reference returns a value for. Two spaces are
                    // appended before Substring, so a one-character number such as "D" is looked
                    // up as "D " instead of throwing.
                    if (string.IsNullOrWhiteSpace(_crsOthers.GetRefValue("d02", _rp.ReportId, ((acc.Account ?? "  ") + "  ").Substring(0, 2), true)))
                    {
                        res.Add(new[] { "3.07", $"{GetRowHeader()}В значении поля \"Номер счета\" первые два символа должны соответствовать коду страны по ISO 3166: {acc.Account ?? ""}", nameof(CrsSheetEdit.Account), _err });
                    }
                }
            }
            //"3.08."
            if ((acc.AccType ?? "") == "OECD603")
            {
                if (!string.IsNullOrWhiteSpace(acc.Account))
                {
                    if ((acc.Account ?? "").Length != 12)
                    {
                        // OECD603 numbers must be exactly 12 characters long. A 12-character
                        // number with a bad country prefix is still reported by 3.07.
                        res.Add(new[] { "3.08", $"{GetRowHeader()}Длина значения поля \"Номер счета\" должно быть равна 12: {acc.Account ?? ""}", nameof(CrsSheetEdit.Account), _err });

                    }
                }
            }

            //"3.09."
            if (acc.OpenDate == null)
            {
                // With no open date only 3.09 is reported, and the range rules in the else branch
                // are skipped.
                res.Add(new[] { "3.09", $"{GetRowHeader()}Значение поля \"Дата открытия\" должно быть заполнено", nameof(CrsSheetEdit.OpenDate), _err });

            }
            else
            {
                // Both bounds are built by parsing dd.MM.yyyy strings with
                // B2Culture.ClientCulture. For a period ending in 2023 the upper bound is
                // 31.12.2023 at midnight, so an account opened on 01.01.2024 fails 3.11 and one
                // opened on 31.12.2023 passes.
                if (acc.OpenDate.Value < Convert.ToDateTime("01.01.1900", B2Culture.ClientCulture))
                {
                    res.Add(new[] { "3.10", $"{GetRowHeader()}В поле \"Дата открытия\" дата открытия счета/аналога ранее 01.01.1900: {acc.OpenDate.Value.ToString("dd.MM.yyyy")}", nameof(CrsSheetEdit.OpenDate), _err });

                }
                if (acc.OpenDate.Value > Convert.ToDateTime("31.12." + _rp.PeriodEnd.Year, B2Culture.ClientCulture))
                {
                    res.Add(new[] { "3.11", $"{GetRowHeader()}В поле \"Дата открытия\" дата открытия счета/аналога позднее конца отчетного периода: {acc.OpenDate.Value.ToString("dd.MM.yyyy")}", nameof(CrsSheetEdit.OpenDate), _err });
                }

            }
            //"3.12."
            if (string.IsNullOrWhiteSpace(acc.CategoryAcc) || !_crsOthers.ExistsRefValue("AcctNumberClass", _rp.ReportId, acc.CategoryAcc))
            {
                // When the category is blank or missing from AcctNumberClass, only 3.12 is
                // reported and every category-dependent rule in the else branch is skipped.
                res.Add(new[] { "3.12", $"{GetRowHeader()}Значение поля \"Категория договора/счета\" должно быть не пустым и заполнено из справочника: {acc.CategoryAcc ?? ""}", nameof(CrsSheetEdit.CategoryAccText), _err });
            }
            else
            {
                if ((acc.CategoryAcc ?? "") == "2.0")
                {
                    if ((acc.AccState ?? "") == "UndocumentedAccount")
                    {
                        // Category 2.0 accounts cannot be undocumented. Together with 3.12_0
                        // below, an undocumented account is accepted only in category 1.1.
                        res.Add(new[] { "3.12_1", $"{GetRowHeader()}При значении поля \"Категория договора/счета\" равном \"новый договор (счета или его аналога)\" состояние счета не должно быть UndocumentedAccount", nameof(CrsSheetEdit.Account), nameof(CrsSheetEdit.CategoryAccText), nameof(CrsSheetEdit.AccStateText), _err });
                    }
                }

                if ((acc.AccState ?? "") == "UndocumentedAccount")
                {
                    if ((acc.CategoryAcc ?? "") != "1.1")
                    {
                        // Any category other than 1.1 on an undocumented account is reported,
                        // including 2.0, which also triggers 3.12_1.
                        res.Add(new[] { "3.12_0", $"{GetRowHeader()}При значении поля \"Состояние счета\" равном Незадокументированный счёт (UndocumentedAccount) Категория договора (счета или его аналога) может быть только 1.1", nameof(CrsSheetEdit.CategoryAccText), nameof(CrsSheetEdit.AccStateText), _err });
                    }
                }
                if (acc.OpenDate.HasValue)
                {
                    // The cutoff date is parsed with the client culture. Because && binds tighter
                    // than ||, the test reads: (category 1.1 and opened after 19.07.2018) or (not
                    // 1.1 and opened on or before it). A 2.0 account opened 01.07.2018 fails; a
                    // 1.1 account opened 19.07.2018 passes.
                    DateTime pdate = Convert.ToDateTime("19.07.2018", B2Culture.ClientCulture);
                    if (acc.CategoryAcc == "1.1" && acc.OpenDate.Value > pdate || (acc.CategoryAcc != "1.1" && acc.OpenDate.Value <= pdate))
                    {
                        res.Add(new[] { "3.12_2", $"{GetRowHeader()}При данном значении поля \"Категория договора/счета\" дата открытия счета должно быть согласована с датой вступления в силу Постановления № 693 (19.07.2018)", nameof(CrsSheetEdit.OpenDate), nameof(CrsSheetEdit.CategoryAccText), _err });
                    }
                }

                if ((acc.CategoryAcc ?? "") != "1.1")
                {
                    if ((acc.AccState ?? "") == "DormantAccount")
                    {
                        // Dormant accounts, like undocumented ones, are accepted only in category
                        // 1.1.
                        res.Add(new[] { "3.12_3", $"{GetRowHeader()}при значении поля \"Состояние счета\" равном \"Неактивный (спящий) счёт (DormantAccount)\" категория договора (счета или его аналога) может быть только 1.1", nameof(CrsSheetEdit.CategoryAccText), nameof(CrsSheetEdit.AccStateText), _err });
                    }
                }

            }

            // номер совместного счета
            var joinAccQty = GetCountAcc(acc.Account);
            // GetCountAcc counts the document rows that carry the same account number. With a
            // count of 1 the joint flag must stay empty (Б2Н_2); with 2 or more it must be set
            // (Б2Н_3). A count of 0, when the number is absent from the list, triggers neither
            // rule.
            if (joinAccQty == 1 && !string.IsNullOrWhiteSpace(acc.JointAcc))
            {
                res.Add(new[] { "Б2Н_2", $"{GetRowHeader()}Нет необходимости в заполнении признака совместного счета: найден только один счет с таким номером", nameof(CrsSheetEdit.JointAccTxt), _err });
            }
            if (joinAccQty > 1 && string.IsNullOrWhiteSpace(acc.JointAcc))
            {
                res.Add(new[] { "Б2Н_3", $"{GetRowHeader()}Не установлен признак совместного счета: найдено счетов с таким номером: {joinAccQty}", nameof(CrsSheetEdit.JointAccTxt), _err });
            }
            if (!string.IsNullOrWhiteSpace(acc.B1000000) && !_crsOthers.ExistsRefValue("ConfirmBeneficiary", _rp.ReportId, acc.B1000000))
            {
                // The balance-over-one-million flag is optional, but a filled value must exist in
                // the ConfirmBeneficiary reference.
                res.Add(new[] { "Б2Н_4", $"{GetRowHeader()}Значение поля \"Баланс по счёту более 1 млн. долларов\" отсутствует в допустимом списке значений для него: {acc.B1000000 ?? ""}", nameof(CrsSheetEdit.B1000000Text), _err });

            }
            if (!string.IsNullOrWhiteSpace(acc.AccState) && !_crsOthers.ExistsRefValue("dict_sost_acc", _rp.ReportId, acc.AccState))
            {
                // Account state is optional here, but a filled state must be in dict_sost_acc. The
                // state also drives 3.12_x, 3.24, 3.25 and the residency rules.
                res.Add(new[] { "Б2Н_5", $"{GetRowHeader()}Значение поля \"Состояние счёта\" отсутствует в допустимом списке значений для него: {acc.AccState ?? ""}", nameof(CrsSheetEdit.AccStateText), _err });
            }

            if (string.IsNullOrWhiteSpace(acc.Ballance))
            {
                // Only the presence of the balance text is checked here. Its numeric value is read
                // only by 3.24, for closed accounts.
                res.Add(new[] { "3.13", $"{GetRowHeader()}Значение поля \"Баланс счета\" должно быть заполнено", nameof(CrsSheetEdit.Ballance), _err });

            }
            //"3.14."
            if (string.IsNullOrWhiteSpace(acc.CurrencyCode) || !_crsOthers.ExistsRefValue("d07", _rp.ReportId, acc.CurrencyCode))
            {
                // Every currency code, for the balance and for each of the four payment kinds, is
                // validated against the same d07 reference.
                res.Add(new[] { "3.14", $"{GetRowHeader()}Значение поля \"Код валюты счёта\" должно быть заполнено по справочнику", nameof(CrsSheetEdit.CurrencyCode), _err });

            }
            //"3.15."

            if (!string.IsNullOrWhiteSpace(acc.Dividends))
            {
                if (string.IsNullOrWhiteSpace(acc.DividendsCurrCode) || !_crsOthers.ExistsRefValue("d07", _rp.ReportId, acc.DividendsCurrCode))
                {
                    // The four payment kinds follow one pattern when their amount is filled. The
                    // currency code must be in d07; a currency differing from the account currency
                    // is only a warning; a payment date outside the reporting year is an error.
                    // With period end 2023, a dividend dated 15.01.2024 fails 3.15_2, while a
                    // missing date is not reported.
                    res.Add(new[] { "3.15", $"{GetRowHeader()}Значение поля \"Код валюты выплаты дивидентов\" должно быть заполнено по справочнику", nameof(CrsSheetEdit.DividendsCurrCode), _err });
                }
            }
            if (!string.IsNullOrWhiteSpace(acc.Dividends))
            {
                if ((acc.DividendsCurrCode ?? "") != (acc.CurrencyCode ?? ""))
                {
                    // Both codes are compared after null becomes an empty string. A missing
                    // dividend currency against a filled account currency therefore gives this
                    // warning as well as 3.15.
                    res.Add(new[] { "3.15_1", $"{GetRowHeader()}Значение поля \"Код валюты выплаты дивидентов\" не совпадает с кодом валюты счета. Убедитесь в корректности введенных данных!", nameof(CrsSheetEdit.DividendsCurrCode), nameof(CrsSheetEdit.CurrencyCode), _warn });
                }
            }
            if (!string.IsNullOrWhiteSpace(acc.Dividends))
            {
                if (acc.PayDateDiv != null && acc.PayDateDiv.Value.Year != _rp.PeriodEnd.Year)
                {
                    res.Add(new[] { "3.15_2", $"{GetRowHeader()}В строке поля \"Дата поступления платежей на счет\" дата должно быть в рамках отчетного периода", nameof(CrsSheetEdit.PayDateDiv), _err });
                }
            }

            // "3.16."
            if (!string.IsNullOrWhiteSpace(acc.Interest))
            {
                if (string.IsNullOrWhiteSpace(acc.InterestCurrCode) || !_crsOthers.ExistsRefValue("d07", _rp.ReportId, acc.InterestCurrCode))
                {
                    // Interest follows the dividend pattern: currency from d07 (3.16), mismatch
                    // warning (3.16_1), date within the reporting year (3.16_2).
                    res.Add(new[] { "3.16", $"{GetRowHeader()}Значение поля \"Код валюты выплаты процентов\" должно быть заполнено по справочнику", nameof(CrsSheetEdit.InterestCurrCode), _err });
                }
            }
            if (!string.IsNullOrWhiteSpace(acc.Interest))
            {
                if ((acc.InterestCurrCode ?? "") != (acc.CurrencyCode ?? ""))
                {
                    res.Add(new[] { "3.16_1", $"{GetRowHeader()}Значение поля \"Код валюты выплаты процентов\" не совпадает с кодом валюты счета. Убедитесь в корректности введенных данных!", nameof(CrsSheetEdit.InterestCurrCode), nameof(CrsSheetEdit.CurrencyCode), _warn });
                }
            }
            if (!string.IsNullOrWhiteSpace(acc.Interest))
            {
                if (acc.PayDateInt != null && acc.PayDateInt.Value.Year != _rp.PeriodEnd.Year)
                {
                    res.Add(new[] { "3.16_2", $"{GetRowHeader()}В строке поля \"Дата поступления платежей на счет\" дата должно быть в рамках отчетного периода", nameof(CrsSheetEdit.PayDateInt), _err });
                }
            }

            //"3.17."
            if (!string.IsNullOrWhiteSpace(acc.Gross))
            {
                if (string.IsNullOrWhiteSpace(acc.GrossCurrCode) || !_crsOthers.ExistsRefValue("d07", _rp.ReportId, acc.GrossCurrCode))
                {
                    // Redemption payments use the same d07 lookup for their currency code.
                    res.Add(new[] { "3.17", $"{GetRowHeader()}Значение поля \"Код валюты выплаты погашений\" должно быть заполнено по справочнику", nameof(CrsSheetEdit.GrossCurrCode) });
                }
            }
            if (!string.IsNullOrWhiteSpace(acc.Gross))
            {
                if ((acc.GrossCurrCode ?? "") != (acc.CurrencyCode ?? ""))
                {
                    res.Add(new[] { "3.17_1", $"{GetRowHeader()}Значение поля \"Код валюты выплаты погашений\" не совпадает с кодом валюты счета. Убедитесь в корректности введенных данных!", nameof(CrsSheetEdit.GrossCurrCode), nameof(CrsSheetEdit.CurrencyCode), _warn });
                }
            }
            if (!string.IsNullOrWhiteSpace(acc.Gross))
            {
                if (acc.PayDateGross.HasValue && acc.PayDateGross.Value.Year != _rp.PeriodEnd.Year)
                {
                    res.Add(new[] { "3.17_2", $"{GetRowHeader()}В поле \"Дата поступления платежей на счет\" дата должно быть в рамках отчетного периода", nameof(CrsSheetEdit.PayDateGross), _err });
                }
            }
            //"3.18"
            if (!string.IsNullOrWhiteSpace(acc.Other))
            {
                if (string.IsNullOrWhiteSpace(acc.OtherCurrCode) || !_crsOthers.ExistsRefValue("d07", _rp.ReportId, acc.OtherCurrCode))
                {
                    // Other payments use the same d07 lookup, mismatch warning and year test,
                    // under codes 3.18 to 3.18_2.
                    res.Add(new[] { "3.18", $"{GetRowHeader()}Значение поля \"Код валюты иных выплат\" должно быть заполнено по справочнику", nameof(CrsSheetEdit.OtherCurrCode), _err });
                }
            }
            if (!string.IsNullOrWhiteSpace(acc.Other))
            {
                if ((acc.OtherCurrCode ?? "") != (acc.CurrencyCode ?? ""))
                {
                    res.Add(new[] { "3.18_1", $"{GetRowHeader()}Значение \"Код валюты иных выплаты\" не совпадает с кодом валюты счета. Убедитесь в корректности введенных данных!", nameof(CrsSheetEdit.OtherCurrCode), nameof(CrsSheetEdit.CurrencyCode), _warn });
                }
            }
            if (!string.IsNullOrWhiteSpace(acc.Other))
            {
                if (acc.PayDateOthers.HasValue && acc.PayDateOthers.Value.Year != _rp.PeriodEnd.Year)
                {
                    res.Add(new[] { "3.18_2", $"{GetRowHeader()}В поле \"Дата поступления платежей на счет\" дата должно быть в рамках отчетного периода", nameof(CrsSheetEdit.PayDateOthers), _err });
                }
            }
            //"3.19"
            if (string.IsNullOrWhiteSpace(acc.Dividends) && !string.IsNullOrWhiteSpace(acc.DividendsCurrCode))
            {
                // Rules 3.19 to 3.22 are the converse of the payment rules above. A currency code
                // or a payment date left behind without its amount is reported, one finding per
                // leftover field.
                res.Add(new[] { "3.19", $"{GetRowHeader()}Значение выплат \"Сумма(дивиденды)\", при указанном коде валюты, должно быть заполнено", nameof(CrsSheetEdit.Dividends), _err });
            }

            if (string.IsNullOrWhiteSpace(acc.Dividends) && acc.PayDateDiv != null)
            {
                res.Add(new[] { "3.19_1", $"{GetRowHeader()}Значение выплат \"Сумма(дивиденды)\", при указанной дате выплат, должно быть заполнено", nameof(CrsSheetEdit.Dividends), _err });
            }
            //"3.20"
            if (string.IsNullOrWhiteSpace(acc.Interest) && !string.IsNullOrWhiteSpace(acc.InterestCurrCode))
            {
                res.Add(new[] { "3.20", $"{GetRowHeader()}Значение выплат \"Сумма(проценты)\", при указанном коде валюты, должно быть заполнено", nameof(CrsSheetEdit.Interest), _err });
            }

            if (string.IsNullOrWhiteSpace(acc.Interest) && acc.PayDateInt != null)
            {
                res.Add(new[] { "3.20_1", $"{GetRowHeader()}Значение выплат \"Сумма(проценты)\", при указанной дате выплат, должно быть заполнено", nameof(CrsSheetEdit.Interest), _err });
            }
            //"3.21"
            if (string.IsNullOrWhiteSpace(acc.Gross) && !string.IsNullOrWhiteSpace(acc.GrossCurrCode))
            {
                res.Add(new[] { "3.21", $"{GetRowHeader()}Значение выплат \"Сумма(погашения)\", при указанном коде валюты, должно быть заполнено", nameof(CrsSheetEdit.Gross), _err });
            }

            if (string.IsNullOrWhiteSpace(acc.Gross) && acc.PayDateGross != null)
            {
                res.Add(new[] { "3.21_1", $"{GetRowHeader()}Значение выплат \"Сумма(погашения)\", при указанной дате выплат, должно быть заполнено", nameof(CrsSheetEdit.Gross), _err });
            }
            //"3.22"
            if (string.IsNullOrWhiteSpace(acc.Other) && !string.IsNullOrWhiteSpace(acc.OtherCurrCode))
            {
                res.Add(new[] { "3.22", $"{GetRowHeader()}Значение выплат \"Сумма(прочие)\", при указанном коде валюты, должно быть заполнено", nameof(CrsSheetEdit.Other), _err });
            }

            if (string.IsNullOrWhiteSpace(acc.Other) && acc.PayDateOthers != null)
            {
                res.Add(new[] { "3.22_1", $"{GetRowHeader()}Значение выплат \"Сумма(прочие)\", при указанной дате выплат, должно быть заполнено", nameof(CrsSheetEdit.Other), _err });
            }

            //"3.24"
            if ((acc.AccState ?? "") == "ClosedAccount")
            {
                // A closed account must have a balance that parses as exactly zero: "0.00" passes.
                // A blank balance, text that decimal.TryParse rejects under the current culture,
                // or any non-zero value is reported as a warning.
                if (!decimal.TryParse(acc.Ballance, out decimal res1) || res1 != 0)
                {
                    res.Add(new[] { "3.24", $"{GetRowHeader()}В поле \"Баланс счета\" присутствует остаток при закрытом счете (рекомендуется обнулить счет 0.00): {acc.Ballance ?? ""}", nameof(CrsSheetEdit.Ballance), _warn });
                }
            }


            // ESB-12436 и строка 080 AN25 добавлен
            if (!_crsOthers.ExistsRefValue("ReportingPersonCode", _rp.ReportId, acc.ForClient))
            {
                // Unlike most dictionary rules, 3.51 has no blank guard. ForClient is passed to
                // the ReportingPersonCode lookup even when it is empty.
                res.Add(new[] { "3.51", $"{GetRowHeader()}Значение поля \"Далее по данному счету/договору информация представлена для\" обязательно должно быть заполнено из справочника: {acc.ForClient ?? ""}", nameof(CrsSheetEdit.ForClientText), _err });
            }

            //"3.25"
            if ((acc.AccState ?? "") == "ClosedAccount" && !_crsOthers.ExistsRefValue("closed_enforce", _rp.ReportId, acc.ClosedEnforce))
            {
                // The forced-closure field is needed only for closed accounts and must come from
                // closed_enforce. As with 3.51, a blank value goes straight to the lookup.
                res.Add(new[] { "3.25", $"{GetRowHeader()}При закрытом счете Поле \"Счет закрыт принудительно\" должно быть заполнено из справочника", nameof(CrsSheetEdit.ClosedEnforceTxt), _err });
            }
            //"3.27"
            if (!string.IsNullOrWhiteSpace(acc.Audit) && !_crsOthers.ExistsRefValue("DueDilThirdParty", _rp.ReportId, acc.Audit))
            {
                // The audit value is optional, but a filled one must be in DueDilThirdParty. The
                // value "1" also triggers the auditor list rules in VerifyThirdParty.
                res.Add(new[] { "3.27", $"{GetRowHeader()}Поле \"Подтверждение факта, что ОФР поручил третьему лицу производить запрос, анализ, проверку полноты и достоверности информации о владельце договора\" должно быть заполнено из справочника", nameof(CrsSheetEdit.AuditTxt), _err });
            }
            // Third-party checks run for both client kinds, before the identity rules.
            res.AddRange(VerifyThirdParty(num, acc));


            // The Latin name splits into 13 parts (per Б2Н_11: 2 first name, 4 middle name, 5
            // middle-name type, 8 surname). The Cyrillic name splits into 3 (0 surname, 1 first
            // name, 2 patronymic). Birth data splits into 5 (0 date, 1 city, 2 district, 3 country
            // code, 4 former country name). The rules below read these positions.
            var flName = DelimiterUtils.Split(acc.FlNameLat, (short)13);
            var flNameCyr = DelimiterUtils.Split(acc.FlNameCyr, (short)3);
            var birthDataSpl = DelimiterUtils.Split(acc.BirthData, (short)5, ",", "~");

            if (_isFl)
            {
                // Residency checks run here for individuals and further down for legal entities.
                // In both cases VerifyAccCitizenChip picks its list from the flags set at the
                // start of this method.
                res.AddRange(VerifyAccCitizenChip(num, acc));
            }


            // Identity documents are checked for every client kind. VerifyDul only looks at the
            // entries present in acc.Duls.
            res.AddRange(VerifyDul(num, acc));
            //"4.11"
            if (_isFl && string.IsNullOrWhiteSpace(acc.ReasonNonInnFl) && string.IsNullOrWhiteSpace(acc.InnFl))
            {
                // Rules 4.11 and 4.12 make the INN and its non-disclosure reason mutually
                // exclusive for individuals: exactly one of the two must be filled.
                res.Add(new[] { "4.11", $"{GetRowHeader()}При незаполненном поле \"Российский идентификационный номер налогоплательщика (ИНН)\" причина непредоставления должно быть заполнено", nameof(CrsSheetEdit.InnFl), nameof(CrsSheetEdit.ReasonNonInnFlText), _err });
            }
            //"4.12"
            if (_isFl && !string.IsNullOrWhiteSpace(acc.ReasonNonInnFl) && !string.IsNullOrWhiteSpace(acc.InnFl))
            {
                res.Add(new[] { "4.12", $"{GetRowHeader()}При заполненном поле \"Российский идентификационный номер налогоплательщика (ИНН)\" причина непредоставления не заполняется", nameof(CrsSheetEdit.InnFl), nameof(CrsSheetEdit.ReasonNonInnFlText), _err });
            }


            if (_isFl && !string.IsNullOrWhiteSpace(acc.FlTypeName) && !_crsOthers.ExistsRefValue("dict_tipname_FL", _rp.ReportId, acc.FlTypeName))
            {
                // The individual's name type is optional, but a filled value must be in
                // dict_tipname_FL.
                res.Add(new[] { "4.13", $"{GetRowHeader()}Поле \"Тип имени клиента, выгодоприобретателя\" должно быть заполнено из справочника: {acc.FlTypeName ?? ""}", nameof(CrsSheetEdit.FlTypeNameText), _err });
            }


            if (_isFl && (acc.CategoryAcc ?? "") == "2.0" && (string.IsNullOrWhiteSpace(acc.FizTranslitType) || !_crsOthers.ExistsRefValue("TranslitType_ind", _rp.ReportId, acc.FizTranslitType)))
            {
                // For new (2.0) individual accounts the transliteration type is mandatory and must
                // be in TranslitType_ind. Rule 4.13.2 then rejects type 4 even if the reference
                // contains it.
                res.Add(new[] { "4.13.1", $"{GetRowHeader()}Поле \"Тип транслитерации, использованный в имени клиента:\" для новых счетов должно быть заполнено из справочника: {acc.FizTranslitType ?? ""}", nameof(CrsSheetEdit.FizTranslitTypeTxt), _err });
            }
            if (_isFl && (acc.CategoryAcc ?? "") == "2.0" && !string.IsNullOrWhiteSpace(acc.FizTranslitType))
            {
                if ((acc.FizTranslitType ?? "") == "4")
                {
                    res.Add(new[] { "4.13.2", $"{GetRowHeader()}Используемый тип транслитерации 4 не является допустимым для данной категории счета 2.0", nameof(CrsSheetEdit.FizTranslitTypeTxt), _err });
                }
            }

            if (!string.IsNullOrWhiteSpace(acc.ReasonNonInnFl) && !_crsOthers.ExistsRefValue("ReasonNoINNFL", _rp.ReportId, acc.ReasonNonInnFl))
            {
                // This reference check runs for any client kind, even though the INN reason rules
                // above apply only to individuals.
                res.Add(new[] { "Б2Н_7", $"{GetRowHeader()}Значение поля \"Причина непредоставления информации об ИНН\" отсутствует в допустимом списке значений для него: {acc.ReasonNonInnFl ?? ""}", nameof(CrsSheetEdit.ReasonNonInnFlText), _err });

            }

            //"4.14"
            if (_isFl && (string.IsNullOrWhiteSpace(flName[2]) || flName[2].IsCyrSymbol()))
            {
                // Latin first name and surname are required for individuals and may contain no
                // Cyrillic. A blank name part and a Cyrillic one give the same finding.
                res.Add(new[] { "4.14", $"{GetRowHeader()}В поле \"Имя клиента, выгодоприобретателя (на латинице)\" поле First Name(Имя) должно быть заполнено и не содержать кириллических символов: {flName[2] ?? ""}", nameof(CrsSheetEdit.FlNameLat), _err });

            }
            //"4.15"
            if (_isFl && (string.IsNullOrWhiteSpace(flName[8]) || flName[8].IsCyrSymbol()))
            {
                res.Add(new[] { "4.15", $"{GetRowHeader()}В поле \"Имя клиента, выгодоприобретателя (на латинице)\" поле Last Name(Фамилия) должно быть заполнено и не содержать кириллических символов: {flName[8] ?? ""}", nameof(CrsSheetEdit.FlNameLat), _err });
            }
            //"4.16"
            if (!string.IsNullOrWhiteSpace(flName[5]) && string.IsNullOrWhiteSpace(flName[4]))
            {
                // Applies to any client kind. A middle-name type without the middle name itself is
                // reported; a middle name without a type is accepted.
                res.Add(new[] { "4.16", $"{GetRowHeader()}В поле \"Имя клиента, выгодоприобретателя (на латинице)\" при заполненном типе отчества необходимо заполнить само Отчество", nameof(CrsSheetEdit.FlNameLat), _err });
            }


            //"4.17"
            if (_isFl && (string.IsNullOrWhiteSpace(flNameCyr[1]) || flNameCyr[1].IsLatSymbol()))
            {
                // The Cyrillic first name and surname are required for individuals and may contain
                // no Latin letters. The patronymic part is not checked here.
                res.Add(new[] { "4.17", $"{GetRowHeader()}В поле \"Имя клиента, выгодоприобретателя (на кириллице)\" поле Имя должно быть заполнено и не содержать символов на латинице: {flNameCyr[1] ?? ""}", nameof(CrsSheetEdit.FlNameCyr), _err });

            }
            //"4.18"
            if (_isFl && (string.IsNullOrWhiteSpace(flNameCyr[0]) || flNameCyr[0].IsLatSymbol()))
            {
                res.Add(new[] { "4.18", $"{GetRowHeader()}В поле \"Имя клиента, выгодоприобретателя (на кириллице)\" поле Фамилия должно быть заполнено и не содержать символов на латинице: {flNameCyr[0] ?? ""}", nameof(CrsSheetEdit.FlNameCyr), _err });
            }
            //"4.19"
            if (_isFl && string.IsNullOrWhiteSpace(acc.ReasonNonBirthData) && string.IsNullOrWhiteSpace(acc.BirthData))
            {
                // Rules 4.19 and 4.20 make birth data and its non-disclosure reason mutually
                // exclusive for individuals.
                res.Add(new[] { "4.19", $"{GetRowHeader()}Поле \"Дата и место рождения\" при отсутствии причины непредставления должно быть заполнено", nameof(CrsSheetEdit.BirthData), _err });
            }
            //"4.20"
            if (_isFl && !string.IsNullOrWhiteSpace(acc.ReasonNonBirthData) && !string.IsNullOrWhiteSpace(acc.BirthData))
            {
                res.Add(new[] { "4.20", $"{GetRowHeader()}Поле \"При заполненной Дате и месте рождения причина не заполняется", nameof(CrsSheetEdit.ReasonNonBirthDataText), _err });
            }
            if (!string.IsNullOrWhiteSpace(birthDataSpl[3]) && !_crsOthers.ExistsRefValue("d02", _rp.ReportId, birthDataSpl[3]))
            {
                // The birth country part is optional, but a filled code must be in d02. Rule
                // 4.22.2 separately rejects XX and ZZ.
                res.Add(new[] { "Б2Н_8", $"{GetRowHeader()}В поле \"Дата и место рождения\" код страны отсутствует в допустимом списке значений для него: {birthDataSpl[3] ?? ""}", nameof(CrsSheetEdit.BirthData), _err });
            }
            if (!string.IsNullOrWhiteSpace(acc.BirthData) && !string.IsNullOrWhiteSpace(birthDataSpl[0]))
            {

                // A birth date must parse exactly as dd.MM.yyyy, be no earlier than 01.01.1900 and
                // fall strictly before 31 December of the reporting year. For 2023, 30.12.2023
                // passes, while 31.12.2023 and 1.2.1990 (day and month not two-digit) fail.
                if (DateTime.TryParseExact(birthDataSpl[0], "dd.MM.yyyy", B2Culture.ClientCulture, DateTimeStyles.None, out DateTime res1) &&
                    res1 >= Convert.ToDateTime("01.01.1900", B2Culture.ClientCulture) &&
                    res1 < Convert.ToDateTime("31.12." + _rp.PeriodEnd.Year, B2Culture.ClientCulture))
                { }
                else
                {
                    res.Add(new[] { "4.21", $"{GetRowHeader()}В поле \"Дата и место рождения\" ошибка в дате, которая не должна быть ранее 1900 г. или позднее даты, указанной в элементе Отчетный год: {birthDataSpl[0] ?? ""}", nameof(CrsSheetEdit.BirthData), _err });
                }
            };
            //"4.22"
            if (_isFl && !string.IsNullOrWhiteSpace(acc.BirthData) && acc.BirthData.IsCyrSymbol())
            {
                // The whole birth-data string is scanned for Cyrillic, including the date part.
                res.Add(new[] { "4.22", $"{GetRowHeader()}В строке Дата и место рождения имеются кириллические символы: {acc.TypeClient ?? ""}", nameof(CrsSheetEdit.BirthData), _err });
            }
            if (!string.IsNullOrWhiteSpace(acc.BirthData) && string.IsNullOrWhiteSpace(birthDataSpl[0]))
            {
                // Birth data that is filled but has an empty date part is reported here. Rule 4.21
                // does not parse such a value, because its date part is blank.
                res.Add(new[] { "4.22.1", $"{GetRowHeader()}при непустой строке \"Дата и место рождения\" должно быть заполнено поле дата рождения", nameof(CrsSheetEdit.BirthData), _err });
            }
            if (!string.IsNullOrWhiteSpace(acc.BirthData))
            {
                if (birthDataSpl[3] == "ZZ" || birthDataSpl[3] == "XX")
                {
                    // XX and ZZ are refused as birth countries for any client kind, whenever birth
                    // data is filled.
                    res.Add(new[] { "4.22.2", $"{GetRowHeader()}В поле \"Дата и место рождения\" для кода страны места рождения клиента значения ХХ и ZZ не допускаются", nameof(CrsSheetEdit.BirthData), _err });
                }
            }
            //"4.23"

            if (_isFl && (acc.CategoryAcc ?? "") == "2.0" && string.IsNullOrWhiteSpace(acc.BirthData))
            {
                // New (2.0) individual accounts need birth data even when a non-disclosure reason
                // is given, so the reason alternative of 4.19 does not apply to them.
                res.Add(new[] { "4.23", $"{GetRowHeader()}Cтрока \"Дата и место рождения\" при новом договоре (счета или его аналога) должно быть заполнено", nameof(CrsSheetEdit.BirthData), _err });
            }
            if (!string.IsNullOrWhiteSpace(acc.ReasonNonBirthData) && !_crsOthers.ExistsRefValue("ReasonNoBirth", _rp.ReportId, acc.ReasonNonBirthData))
            {
                // The birth-data reason is optional, but a filled value must be in ReasonNoBirth.
                res.Add(new[] { "Б2Н_9", $"{GetRowHeader()}Значение поля \"Причина непредоставления информации о дате и месте рождения\" отсутствует в допустимом списке значений для него: {acc.ReasonNonBirthData ?? ""}", nameof(CrsSheetEdit.ReasonNonBirthDataText), _err });

            }

            if (!DelimiterUtils.VerifyCountDelimeter(acc.BirthData, (short)4, ",", "~"))
            {
                // VerifyCountDelimeter takes the expected number of separators, not parts: 4 for
                // the 5 birth-data parts, 12 for the 13 Latin name parts, 2 for the 3 Cyrillic
                // name parts. These three run for any client kind.
                res.Add(new[] { "Б2Н_10", $"{GetRowHeader()}Поле \"Дата и место рождения\" должно состоять из 5 разделённых знаком \"~\" частей: дата рождения, город, район города, код страны или прежнее название страны: {acc.BirthData ?? ""}", nameof(CrsSheetEdit.BirthData), _err });
            }
            if (!DelimiterUtils.VerifyCountDelimeter(acc.FlNameLat, (short)12))
            {
                res.Add(new[] { "Б2Н_11", $"{GetRowHeader()}Поле \"Имя клиента, выгодоприобретателя (на латинице)\" должно состоять из 13 разделённых знаком \",\" частей: титул перед именем, обращение, имя, тим имени, отчество, тип отчества, приставка имени, тип приставки, фамилия, тип фамилии, поколение, инициалы, комментарии: {acc.FlNameLat ?? ""}", nameof(CrsSheetEdit.FlNameLat), _err });
            }
            if (!DelimiterUtils.VerifyCountDelimeter(acc.FlNameCyr, (short)2))
            {
                res.Add(new[] { "Б2Н_12", $"{GetRowHeader()}Поле \"Имя клиента, выгодоприобретателя (на кириллице)\" должно состоять из 3 разделённых знаком \",\" частей: фамилия, имя, отчество: {acc.FlNameCyr ?? ""}", nameof(CrsSheetEdit.FlNameCyr), _err });
            }
            //"5.1"
            if (_isUl && !string.IsNullOrWhiteSpace(acc.TrustIndicia) && !_crsOthers.ExistsRefValue("TrustIndicia", _rp.ReportId, acc.TrustIndicia))
            {
                // The legal-entity rules start here. They read the same account object through
                // other fields (InnUl, Kpp, Org*). A filled trust indicator must come from
                // TrustIndicia.
                res.Add(new[] { "5.1", $"{GetRowHeader()}Значение поля \"Владелец договора (счета или его аналога) - юридическое лицо является иностранной структурой без образования юридического лица\"  должно заполняться из справочника: {acc.TrustIndicia ?? ""}", nameof(CrsSheetEdit.TrustIndiciaTxt), _err });
            }
            if (_isUl)
            {
                // For legal entities VerifyAccCitizenChip walks CitizenShipUl.
                res.AddRange(VerifyAccCitizenChip(num, acc));
            }
            //"5.10"
            if (_isUl && !string.IsNullOrWhiteSpace(acc.InnUl))
            {
                if (!B2BaseFunctions.InnCrcValidate(acc.InnUl) || acc.InnUl.Length != 10)
                {
                    // A legal entity's INN must pass InnCrcValidate and be exactly 10 characters
                    // long; an individual's, below, must be 12. Both failures share code 5.10 but
                    // highlight different fields.
                    res.Add(new[] { "5.10", $"{GetRowHeader()}Значение Российского идентификационного номера налогоплательщика (ИНН) заполнено некорректно: {acc.InnUl ?? ""}", nameof(CrsSheetEdit.InnUl), _err });

                }
            }
            // физ лица ИНН 12 цифр, государственный реквизит
            if (_isFl && !string.IsNullOrWhiteSpace(acc.InnFl))
            {
                if (!B2BaseFunctions.InnCrcValidate(acc.InnFl) || acc.InnFl.Length != 12)
                {
                    res.Add(new[] { "5.10", $"{GetRowHeader()}Значение Российского идентификационного номера налогоплательщика (ИНН) заполнено некорректно: {acc.InnFl ?? ""}", nameof(CrsSheetEdit.InnFl), _err });

                }
            }

            //"5.11"
            if (_isUl && !string.IsNullOrWhiteSpace(acc.Kpp) && !string.IsNullOrWhiteSpace(B2BaseFunctions.CheckKpp(acc.Kpp)))
            {
                // A KPP is rejected when CheckKpp returns non-blank text for it; that text is not
                // copied into the message.
                res.Add(new[] { "5.11", $"{GetRowHeader()}Значение Российского кода причины постановки на учет налогоплательщика (КПП) заполнено некорректно: {acc.Kpp ?? ""}", nameof(CrsSheetEdit.Kpp) });

            }
            //"5.12"
            if (_isUl && string.IsNullOrWhiteSpace(acc.ReasonNonInnUl) && string.IsNullOrWhiteSpace(acc.InnUl))
            {
                // Rules 5.12 and 5.13 mirror 4.11 and 4.12 for legal entities: either the INN or
                // the reason, never both and never neither.
                res.Add(new[] { "5.12", $"{GetRowHeader()}При незаполненном поле \"Российский идентификационный номер налогоплательщика (ИНН)\" причина непредоставления должно быть заполнено", nameof(CrsSheetEdit.ReasonNonInnUlText), _err });

            }
            //"5.13"
            if (_isUl && !string.IsNullOrWhiteSpace(acc.ReasonNonInnUl) && !string.IsNullOrWhiteSpace(acc.InnUl))
            {
                res.Add(new[] { "5.13", $"{GetRowHeader()}При заполненном Российском идентификационном номере налогоплательщика (ИНН) причина не заполняется", nameof(CrsSheetEdit.InnUl), nameof(CrsSheetEdit.ReasonNonInnUlText), _err });
            }

            if (!string.IsNullOrWhiteSpace(acc.ReasonNonInnUl) && !_crsOthers.ExistsRefValue("ReasonNoINNUL", _rp.ReportId, acc.ReasonNonInnUl))
            {
                // Runs for any client kind whenever a legal-entity INN reason is filled, against
                // ReasonNoINNUL.
                res.Add(new[] { "Б2Н_13", $"{GetRowHeader()}Значение поля \"Причина непредоставления информации об ИНН\" отсутствует в допустимом списке значений для него: {acc.ReasonNonInnUl ?? ""}", nameof(CrsSheetEdit.ReasonNonInnUlText), _err });
            }
            //"5.14.0"
            if (!string.IsNullOrWhiteSpace(acc.OrgNameType) && !_crsOthers.ExistsRefValue("dict_tipname_UL", _rp.ReportId, acc.OrgNameType)){
                // The organisation name type is checked for any client kind when it is filled.
                res.Add(new[] { "5.14.0", $"{GetRowHeader()}Поле \"Тип наименования (краткое, полное)\" должно быть заполнено из справочника: {acc.OrgNameType ?? ""}", nameof(CrsSheetEdit.OrgNameTypeText), _err });
            }
                

            if (_isUl && (acc.CategoryAcc ?? "") == "2.0" && _year > 2021 && !string.IsNullOrWhiteSpace(acc.OrgTranslitType) && !_crsOthers.ExistsRefValue("TranslitType_org", _rp.ReportId, acc.OrgTranslitType))
            {
                // For new legal-entity accounts the transliteration type is checked from the 2022
                // report on, and only when filled. A blank type is not reported by 5.14.1.
                res.Add(new[] { "5.14.1", $"{GetRowHeader()}Для счетов категории 2.0(новых) поле \"Тип транслитерации, использованный в наименовании организации:\" должно быть заполнено из справочника, начиная с отчета за 2022 год: {acc.OrgTranslitType ?? ""}", nameof(CrsSheetEdit.OrgTranslitTypeTxt), _err });
            }

            if (_isUl && !string.IsNullOrWhiteSpace(acc.OrgTranslitType))
            {
                if ((acc.OrgTranslitType ?? "") == "4")
                {
                    if ((acc.CategoryAcc ?? "") == "2.0")
                    {
                        // Transliteration type 4 is refused for new (2.0) legal-entity accounts,
                        // whatever the reference holds.
                        res.Add(new[] { "5.14.3", $"{GetRowHeader()}Используемый тип транслитерации 4 не является допустимым для данной категории счета 2.0", nameof(CrsSheetEdit.OrgTranslitTypeTxt), _err });
                    }
                }
            }
            if (_isUl && !string.IsNullOrWhiteSpace(acc.OrgTranslitType))
            {
                if (acc.OrgTranslitType == "1" || acc.OrgTranslitType == "2")
                {
                    if (string.IsNullOrWhiteSpace(acc.OrgNameLat) || !VerifyFormatId("RegExpTrans", "NameEntEng", acc.OrgNameLat))
                    {
                        // Types 1 and 2 require the Latin name to match the RegExpTrans pattern
                        // stored under NameEntEng. The key is passed in VerifyFormatId's country
                        // slot.
                        res.Add(new[] { "5.14.5", $"{GetRowHeader()}При данном типе транслитерации строка \"Наименование организации (на латинице)\" должна быть заполнена и не содержать кириллических и запрещенных символов", nameof(CrsSheetEdit.OrgNameLat), _err });
                    }
                }
            }
            if (_isUl && !string.IsNullOrWhiteSpace(acc.OrgTranslitType))
            {
                if (acc.OrgTranslitType == "3" || acc.OrgTranslitType == "4")
                {
                    if (string.IsNullOrWhiteSpace(acc.OrgNameTranslitLat) || !VerifyFormatId("RegExpTrans", "NameEntTranslit", acc.OrgNameTranslitLat))
                    {
                        // Types 3 and 4 require the transliterated name to match the RegExpTrans
                        // pattern stored under NameEntTranslit. A blank name fails before any
                        // pattern is fetched.
                        res.Add(new[] { "5.14.6", $"{GetRowHeader()}При данном типе транслитерации строка \"Наименование при транслитерации на латиницу\" должна быть заполнена и не содержать кириллических символов", nameof(CrsSheetEdit.OrgNameTranslitLat), _err });
                    }
                }
            }

            //"5.15"
            if (_isUl && (string.IsNullOrWhiteSpace(acc.OrgNameCyr) || acc.OrgNameCyr.IsLatSymbol()))
            {
                // The short Russian name is required for legal entities and may contain no Latin
                // letters.
                res.Add(new[] { "5.15", $"{GetRowHeader()}\"Наименование организации на русском языке (сокращенное)\" должно быть заполнено и не содержать символов на латинице: {acc.OrgNameCyr ?? ""}", nameof(CrsSheetEdit.OrgNameCyr), _err });

            }
            //"5.16"
            if (_isUl && (string.IsNullOrWhiteSpace(acc.OrgType) || !_crsOthers.ExistsRefValue("dict_prenum", _rp.ReportId, acc.OrgType)))
            {
                // The organisation type must come from dict_prenum. The value CRS101 also drives
                // rules 7.33 and 7.34 at the end of this method.
                res.Add(new[] { "5.16", $"{GetRowHeader()}Значение поля  \"Тип организации-клиента, выгодоприобретателя\" должно быть заполнено из справочника", nameof(CrsSheetEdit.OrgTypeText), _err });

            }

            if (!string.IsNullOrWhiteSpace(acc.ConfirmDiff) && !_crsOthers.ExistsRefValue("ConfirmCountryCode", _rp.ReportId, acc.ConfirmDiff))
            {
                // The country-difference confirmation is optional, but a filled value must be in
                // ConfirmCountryCode. Whether it is needed is decided by 6.08 to 6.11.
                res.Add(new[] { "Б2Н_14", $"{GetRowHeader()}Значение поля \"Подтверждение достоверности расхождения кода страны\" отсутствует в допустимом списке значений для него: {acc.ConfirmDiff ?? ""}", nameof(CrsSheetEdit.ConfirmDiffText), _err });

            }

            if (acc.Address == null || acc.Address.Count == 0)
            {
                // Reported when the address list is null or empty. VerifyAccAddress still runs and
                // adds nothing for such a list.
                res.Add(new[] { "Б2Н_44", $"{GetRowHeader()}Необходимо ввести хотя бы один адрес", null });
            }
            res.AddRange(VerifyAccAddress(num, acc));

            if (_isUl && acc.CitizenShipUl != null
                && acc.CitizenShipUl.Where(c => !string.IsNullOrWhiteSpace(c.CitizenShip)).Count()
                != acc.CitizenShipUl.Where(c => !string.IsNullOrWhiteSpace(c.CitizenShip)).Select(s => s.CitizenShip).Distinct().Count()
                || _isFl && acc.CitizenShipFl != null
                && acc.CitizenShipFl.Where(c => !string.IsNullOrWhiteSpace(c.CitizenShip)).Count()
                != acc.CitizenShipFl.Where(c => !string.IsNullOrWhiteSpace(c.CitizenShip)).Select(s => s.CitizenShip).Distinct().Count())
            {
                // Duplicates are counted among non-blank residency codes only: ["DE","DE","FR"]
                // has 3 entries but 2 distinct codes and fails, while ["DE","","FR"] passes. By
                // precedence the test reads (legal entity with duplicates) or (individual with
                // duplicates).
                res.Add(new[] { "6.07", $"{GetRowHeader()}Имеется повтор одной страны юрисдикции резидентства", null });

            }
            //"6.08"
            if (_isUl && string.IsNullOrWhiteSpace(acc.ConfirmDiff))
            {
                if (acc.CitizenShipUl != null && acc.Address != null)
                {
                    // выдать ошибку - коды расходятся (Подтверждение НУЖНО)
                    if (!acc.Address.Select(a => a.CountryCode).Intersect(acc.CitizenShipUl.Select(u => u.CitizenShip)).Any())
                    {
                        // Without a confirmation, at least one address country must equal one of
                        // the residency codes. An address in DE with residency FR fails; addresses
                        // in DE and FR with residency FR pass.
                        res.Add(new[] { "6.08", $"{GetRowHeader()}В поле \"Подтверждение достоверности расхождения кода страны налогового резидентства и кода страны, ассоциированной с адресом клиента\" НЕОБХОДИМА ОТМЕТКА ОФР (коды расходятся)", nameof(CrsSheetEdit.ConfirmDiffText), _err });
                    }
                }
            }
            //"6.09"
            if (_isFl)
            {
                // For individuals, the mismatch rules 6.09 and 6.11 are skipped entirely when any
                // residency entry is ZZ.
                if (acc.CitizenShipFl != null && acc.CitizenShipFl.All(a => a.CitizenShip != "ZZ"))
                {
                    if (string.IsNullOrWhiteSpace(acc.ConfirmDiff))
                    {
                        if (acc.CitizenShipFl != null && acc.Address != null)
                        {
                            // выдать ошибку - коды расходятся (Подтверждение НУЖНО)
                            if (!acc.Address.Select(a => a.CountryCode).Intersect(acc.CitizenShipFl.Select(u => u.CitizenShip)).Any())
                            {
                                res.Add(new[] { "6.09", $"{GetRowHeader()}В поле \"Подтверждение достоверности расхождения кода страны налогового резидентства и кода страны, ассоциированной с адресом клиента\" НЕОБХОДИМА ОТМЕТКА ОФР (коды расходятся)", nameof(CrsSheetEdit.ConfirmDiffText), _err });
                            }
                        }
                    }
                }
            }
            //"6.10"
            if (_isUl && !string.IsNullOrWhiteSpace(acc.ConfirmDiff))
            {
                if (acc.CitizenShipUl != null && acc.Address != null)
                {
                    if (acc.Address.Select(a => a.CountryCode).Intersect(acc.CitizenShipUl.Select(u => u.CitizenShip)).Any())
                    {
                        // Rules 6.10 and 6.11 are warnings: a confirmation is present although at
                        // least one address country already matches a residency code.
                        res.Add(new[] { "6.10", $"{GetRowHeader()}*** ПРЕДУПРЕЖДЕНИЕ *** В поле \"Подтверждение достоверности расхождения кода страны налогового резидентства и кода страны, ассоциированной с адресом клиента\" НЕТ НЕОБХОДИМОСТИ ПОДТВЕРЖДЕНИЯ ОФР (есть совпадение кодов)", nameof(CrsSheetEdit.ConfirmDiffText), _warn });
                    }
                }
            }
            //"6.11"
            if (_isFl)
            {
                if (acc.CitizenShipFl != null && acc.CitizenShipFl.All(a => a.CitizenShip != "ZZ"))
                {
                    if (!string.IsNullOrWhiteSpace(acc.ConfirmDiff))
                    {
                        if (acc.CitizenShipFl != null && acc.Address != null)
                        {
                            if (acc.Address.Select(a => a.CountryCode).Intersect(acc.CitizenShipFl.Select(u => u.CitizenShip)).Any())
                            {
                                res.Add(new[] { "6.11", $"{GetRowHeader()}*** ПРЕДУПРЕЖДЕНИЕ *** В поле \"Подтверждение достоверности расхождения кода страны налогового резидентства и кода страны, ассоциированной с адресом клиента\" НЕТ НЕОБХОДИМОСТИ ПОДТВЕРЖДЕНИЯ ОФР (есть совпадение кодов)", nameof(CrsSheetEdit.ConfirmDiffText), _warn });
                            }
                        }
                    }
                }
            }
            // Controlling persons are checked for any client kind when present. The CRS101 rules
            // below then look at the same list.
            res.AddRange(VerifyAccControlPerson(num, acc));
            if (_isUl && acc.OrgType == nameof(CrsOrgType.CRS101) && acc.ControlPersons != null)
            {
                //7.33
                if (acc.ControlPersons.Any(cp => cp.CitizenShip == "RU"))
                {
                    // For CRS101 organisations, any controlling person with residency RU is an
                    // error.
                    res.Add(new[] { "7.33", $"{GetRowHeader()}Cведения о Контролирующем лице Российской юрисдикции при данном Типе организации-клиента/выгодоприобретателя НЕ ЗАПОЛНЯЮТСЯ", nameof(CrsSheetEdit.OrgTypeText), _err });
                }
            }
            if (_isUl && acc.OrgType == nameof(CrsOrgType.CRS101))
            {
                //7.34
                if (acc.ControlPersons == null || !acc.ControlPersons.Any())
                {
                    // For CRS101 organisations, a null or empty controlling-person list is also an
                    // error.
                    res.Add(new[] { "7.34", $"{GetRowHeader()}При данном Типе организации-клиента/выгодоприобретателя НЕОБХОДИМО ЗАПОЛНИТЬ ИНФОРМАЦИЮ О КОНТРОЛИРУЮЩЕМ ЛИЦЕ", nameof(CrsSheetEdit.OrgTypeText), _err });
                }
            }
            #endregion
            // The returned list mixes errors and warnings; callers tell them apart by the severity
            // element, not by the rule code.
            return res;
        }

        /// <summary>
        /// Only an Audit value of exactly "1" opens the auditor checks. Each auditor needs a name,
        /// a 10-character INN passing InnCrcValidate, and, when a KPP is given, one that CheckKpp
        /// accepts. The index i builds each finding's Auditors.&lt;Property&gt;.&lt;i&gt; field
        /// path.
        /// </summary>
        private List<string[]> VerifyThirdParty(int num, CrsSheetEdit acc)
        {
            var res = new List<string[]>();
            if (acc.Audit == "1")   // Q 3/5 "1"
            {
                if (!acc.Auditors.Any())
                {
                    // An empty auditor list is reported once, and the loop below then adds
                    // nothing.
                    res.Add(new[] { "Б2Н_45", $"{GetRowHeader()}Должен быть введен хотя бы один аудитор", nameof(CrsSheetEdit.AuditTxt), _err });
                }
                int i = 0;
                foreach (var acAud in acc.Auditors)
                {
                    if (string.IsNullOrWhiteSpace(acAud.Name))
                    {
                        res.Add(new[] { "3.28", $"{GetRowHeader()}Поле \"Сокращенное наименование организации на русском языке\" должно быть заполнено", $"{nameof(CrsSheetEdit.Auditors)}.{nameof(IWithName.Name)}.{i.ToString()}", _err });
                    }
                    //"3.29"
                    if (string.IsNullOrWhiteSpace(acAud.Inn) || !B2BaseFunctions.InnCrcValidate(acAud.Inn) || acAud.Inn.Length != 10)
                    {
                        // A blank INN stops at the first test thanks to short-circuit evaluation,
                        // so InnCrcValidate and Length are not evaluated for it.
                        res.Add(new[] { "3.29", $"{GetRowHeader()}Поле \"ИНН\" должно быть корректно заполнено", $"{nameof(CrsSheetEdit.Auditors)}.{nameof(IWithInn.Inn)}.{i.ToString()}", _err });
                    }
                    //"3.30"
                    if (!string.IsNullOrWhiteSpace(acAud.Kpp) && !string.IsNullOrWhiteSpace(B2BaseFunctions.CheckKpp(acAud.Kpp)))
                    {
                        res.Add(new[] { "3.30", $"{GetRowHeader()}Значение Российского кода причины постановки на учет налогоплательщика (КПП) заполнено некорректно", $"{nameof(CrsSheetEdit.Auditors)}.{nameof(IWithKpp.Kpp)}.{i.ToString()}", _err });

                    }
                    i++;
                }
            }

            // Any other Audit value, blank included, returns an empty list.
            return res;
        }
        /// <summary>
        /// Each identity document string splits into 3 parts: 0 number, 1 type, 2 issuing country.
        /// A blank document adds nothing. A filled one needs a number, a type from TypeDUL, and a
        /// country from d02 that is not RU. The index i builds the Duls.Dul.&lt;i&gt; field path,
        /// and num is only carried along.
        /// </summary>
        public List<string[]> VerifyDul(int num, CrsSheetEdit acc)
        {
            var res = new List<string[]>();
            //Document

            int i = 0;
            foreach (var itemdoc in acc.Duls)
            {
                var docList = DelimiterUtils.Split(itemdoc.Dul, (short)3);
                if (!string.IsNullOrWhiteSpace(itemdoc.Dul) && string.IsNullOrWhiteSpace(docList[0]))
                {
                    res.Add(new[] { "4.10.11", $"{GetRowHeader()}В строке \"Иностранный документ, удостоверяющий личность\" поле \"Номер документа\" должно быть заполнено", $"{nameof(CrsSheetEdit.Duls)}.{nameof(CrsDulEdit.Dul)}.{i.ToString()}", _err });
                }
                if (!string.IsNullOrWhiteSpace(itemdoc.Dul) && !_crsOthers.ExistsRefValue("TypeDUL", _rp.ReportId, docList[1]))
                {
                    res.Add(new[] { "4.10.12", $"{GetRowHeader()}В строке \"Иностранный документ, удостоверяющий личность\" поле \"Тип документа\" должно быть не пустым и заполнено из справочника: {docList[1] ?? ""}", $"{nameof(CrsSheetEdit.Duls)}.{nameof(CrsDulEdit.Dul)}.{i.ToString()}", _err });
                }
                if (!string.IsNullOrWhiteSpace(itemdoc.Dul) && !_crsOthers.ExistsRefValue("d02", _rp.ReportId, docList[2]))
                {
                    res.Add(new[] { "4.10.13", $"{GetRowHeader()}В строке \"Иностранный документ, удостоверяющий личность\" поле \"Код страны\" должно быть не пустым и заполнено из справочника: {docList[2] ?? ""}", $"{nameof(CrsSheetEdit.Duls)}.{nameof(CrsDulEdit.Dul)}.{i.ToString()}", _err });
                }
                if (!string.IsNullOrWhiteSpace(itemdoc.Dul) && docList[2] == "RU")
                {
                    res.Add(new[] { "4.10.16", $"{GetRowHeader()}В строке \"Иностранный документ, удостоверяющий личность\" код страны, выдавшей ДУЛ не может быть равным RU ", $"{nameof(CrsSheetEdit.Duls)}.{nameof(CrsDulEdit.Dul)}.{i.ToString()}", _err });
                }
                i++;
            }


            // Findings for several documents stay in list order, so index 0 of the field path
            // points at the first document.
            return res;
        }


        /// <summary>
        /// Checks each residency entry of the current client. It walks CitizenShipFl when _isFl is
        /// set and CitizenShipUl otherwise, so the client kind must have been set by VerifyAcc
        /// first. Individuals write Id as country/number (2 parts), legal entities as
        /// type/number/country (3 parts). Each entry's label goes into _currentTin for the message
        /// header and is cleared after the loop.
        /// </summary>
        public List<string[]> VerifyAccCitizenChip(int num, CrsSheetEdit acc)
        {
            var res = new List<string[]>();

            int i = 0;
            if (_isFl)
            {
                if (acc.CitizenShipFl != null)
                {
                    foreach (var itemcitizenship in acc.CitizenShipFl)
                    {
                        // The label joins residency, Id and reason with "_", trims outer
                        // underscores and collapses doubled ones. "DE", "DE/123", "" gives
                        // "DE_DE/123"; "DE", "", "02" gives "DE_02".
                        _currentTin = $"{itemcitizenship.CitizenShip}_{itemcitizenship.Id}_{itemcitizenship.ReasonNoIdCode}".Trim(new[] { '_' }).Replace("__", "_");
                        // Part 0 is the issuing country and part 1 the number. A number of XX
                        // means no TIN is given, and many rules below branch on it.
                        var splited = DelimiterUtils.Split(itemcitizenship.Id, (short)2, "/");
                        var resultCodeOff = DelimiterUtils.Split(itemcitizenship.ResultCodeOffshore, (short)0, "|");
                        // exExt is true only when every "|"-separated offshore result code is in
                        // RequestOffshoreResult. Aggregate starts from true, so a split with no
                        // parts also yields true; rule 4.10.6 reports a blank field separately.
                        var exExt = resultCodeOff.Aggregate(true, (current, one) => current && _crsOthers.ExistsRefValue("RequestOffshoreResult", _rp.ReportId, one));
                        if (string.IsNullOrWhiteSpace(itemcitizenship.CitizenShip))
                        {
                            res.Add(new[] { "4.01", $"{GetRowHeader()}Поле \"Юрисдикция резидентства\" должно быть заполнено", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.CitizenShipText)}.{i.ToString()}", _err });
                        }
                        if (((acc.AccState ?? "") == nameof(CrsState.UndocumentedAccount)) && (itemcitizenship.CitizenShip ?? "") != "XX" ||
                            ((acc.AccState ?? "") != nameof(CrsState.UndocumentedAccount)) && (itemcitizenship.CitizenShip ?? "") == "XX")
                        {
                            // Residency XX and UndocumentedAccount must go together. An
                            // undocumented account with residency DE fails, and so does an active
                            // account with residency XX.
                            res.Add(new[] { "4.01.0", $"{GetRowHeader()}Поле \"Код страны юрисдикции\" может быть равен XX только если счет является незадокументированным и наоборот: при незадокументированном счете Код страны юрисдикции должен быть равен ХХ", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.CitizenShipText)}.{i.ToString()}", nameof(CrsSheetEdit.AccStateText), _err });
                        }
                        if (!string.IsNullOrWhiteSpace(itemcitizenship.CitizenShip) && !_crsOthers.ExistsRefValue("d02", _rp.ReportId, itemcitizenship.CitizenShip))
                        {
                            // The residency code itself must be a d02 value when filled; blanks
                            // are left to 4.01.
                            res.Add(new[] { "Б2Н_15", $"{GetRowHeader()}Значение поля \"Юрисдикция резидентства\" отсутствует в допустимом списке значений для него: {itemcitizenship.CitizenShip ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.CitizenShipText)}.{i.ToString()}", _err });

                        }

                        if (!string.IsNullOrWhiteSpace(splited[0]) && !_crsOthers.ExistsRefValue("d02", _rp.ReportId, splited[0]))
                        {
                            res.Add(new[] { "Б2Н_16", $"{GetRowHeader()}В поле \"Идентификационный номер\" код страны, выпустившей идентификационный номер, отсутствует в допустимом списке значений для него: {splited[0] ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.Id)}.{i.ToString()}", _err });

                        }
                        if (!string.IsNullOrWhiteSpace(itemcitizenship.Id))
                        {
                            if ((itemcitizenship.CitizenShip ?? "") != splited[0])
                            {

                                if ((itemcitizenship.CitizenShip ?? "") != "RU")
                                {
                                    if ((itemcitizenship.CitizenShip ?? "") != "XX")
                                    {
                                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ")
                                        {
                                            // The issuing country must equal the residency code
                                            // unless residency is RU, XX or ZZ. A null residency
                                            // is compared as an empty string here.
                                            res.Add(new[] { "4.03", $"{GetRowHeader()}В поле \"Идентификационный номер\" код страны, выпустившей идентификационный номер, должен соответствовать коду страны юрисдикции", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.CitizenShipText)}.{i.ToString()}", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.Id)}.{i.ToString()}", _err });
                                        }
                                    }
                                }
                            }
                            if (splited[1].IsCyrSymbol())
                            {
                                // The Cyrillic test on the number part is a warning, not an error,
                                // and runs only when Id is filled.
                                res.Add(new[] { "4.04", $"{GetRowHeader()}Поле \"Идентификационный номер\" не должно содержать кириллические символы: {splited[1] ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.Id)}.{i.ToString()}", _warn });

                            }
                        }
                        // причина непредставления 
                        if (itemcitizenship.CitizenShip != "XX" && itemcitizenship.CitizenShip != "RU" && itemcitizenship.CitizenShip != "ZZ" && string.IsNullOrWhiteSpace(splited[1]))
                        {
                            // The number is required for any residency other than XX, RU and ZZ.
                            // These comparisons use the raw value, so a null residency also
                            // requires a number.
                            res.Add(new[] { "4.041", $"{GetRowHeader()}Поле \"Идентификационный номер\" для данной юрисдикции должно быть заполнено", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.Id)}.{i.ToString()}", _err });

                        }
                        if (itemcitizenship.CitizenShip == "XX" && !string.IsNullOrWhiteSpace(splited[0]))
                        {
                            // With residency XX, Id must carry no country part (4.02.1), yet Id
                            // must not be empty either (4.02.2).
                            res.Add(new[] { "4.02.1", $"{GetRowHeader()}при значении поля \"Юрисдикция налогового резидентства\" равном ХХ, поле код страны, выдавшей номер, не заполняется", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.Id)}.{i.ToString()}", _err });
                        }
                        if (itemcitizenship.CitizenShip == "XX" && string.IsNullOrWhiteSpace(itemcitizenship.Id))
                        {
                            res.Add(new[] { "4.02.2", $"{GetRowHeader()}При значении поля \"Юрисдикция налогового резидентства\" равном ХХ, поле код страны, выдавшей номер, не заполняется, а номер TIN устанавливается XX", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.Id)}.{i.ToString()}", _err });
                        }
                        if (string.IsNullOrWhiteSpace(itemcitizenship.ReasonNoIdCode))
                        {
                            if ((itemcitizenship.CitizenShip ?? "") != "ZZ" && splited[1] == "XX")
                            {
                                // A number of XX needs a reason code unless residency is ZZ.
                                res.Add(new[] { "4.05", $"{GetRowHeader()}При отсутствии идентификационного номера поле \"Причина непредставления номера\" должно быть заполнено", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.ReasonNoIdText)}.{i.ToString()}", _err });
                            }
                        }
                        //ESB-12328
                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ" && !string.IsNullOrWhiteSpace(itemcitizenship.ReasonNoIdCode) && !_crsOthers.ExistsRefValue("ReasonNoTinFL", _rp.ReportId, itemcitizenship.ReasonNoIdCode))
                        {
                            // A filled reason code must be in ReasonNoTinFL; ZZ residencies skip
                            // this and all following ZZ-guarded rules.
                            res.Add(new[] { "4.09.0", $"{GetRowHeader()}Значение поля \"Причина непредоставления номера\" должно соответствовать справочнику: {itemcitizenship.ReasonNoIdCode ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.ReasonNoIdText)}.{i.ToString()}", _err });
                        }
                        //ESB-12328 Вернули по просьбе ОФР
                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ" && splited[1] != "XX" && !string.IsNullOrWhiteSpace(splited[1]) && !string.IsNullOrWhiteSpace(itemcitizenship.ReasonNoIdCode))
                        {
                            // A real number (neither blank nor XX) and a reason code are mutually
                            // exclusive.
                            res.Add(new[] { "4.06", $"{GetRowHeader()}При заполненном Идентификационном номере причина не заполняется", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.Id)}.{i.ToString()}", _err });
                        }
                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ" && (itemcitizenship.ReasonNoIdCode ?? "") == "10" && string.IsNullOrWhiteSpace(itemcitizenship.ReasonNoIdDesc))
                        {
                            // Reason 10 requires a description (4.07), and any other reason
                            // forbids one (4.08).
                            res.Add(new[] { "4.07", $"{GetRowHeader()}Поле \"Описание причины (на русском языке)\" если указана \"Иная причина\", должно быть заполнено", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.ReasonNoIdDesc)}.{i.ToString()}", _err });
                        }

                        //ESB-12328 Вернули по просьбе ОФР
                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ" && (itemcitizenship.ReasonNoIdCode ?? "") != "10" && !string.IsNullOrWhiteSpace(itemcitizenship.ReasonNoIdDesc))
                        {

                            res.Add(new[] { "4.08", $"{GetRowHeader()}Поле \"Описание причины (на русском языке)\" заполняется только при указанном значении \"Иная причина\"", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.ReasonNoIdDesc)}.{i.ToString()}", _err });
                        }
                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ" && splited[1] == "XX")
                        {
                            if ((acc.CategoryAcc ?? "") == "2.0")
                            {
                                if ((itemcitizenship.ReasonNoIdCode ?? "") == "22")
                                {
                                    // For new (2.0) contracts, a number of XX may not use reason
                                    // 22.
                                    res.Add(new[] { "4.09", $"{GetRowHeader()}При значении номера XX для новых договоров Причина непредставления номера не должно быть \"Согласно пункту 13 Положения № 693\"", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.ReasonNoIdCode)}.{i.ToString()}", _err });
                                }
                            }
                        }
                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ" && splited[1] == "XX" && _crsOthers.GetRefValue("JurisProp", _rp.ReportId, splited[0], false, 4) == nameof(ValueClassificator_JurisProp4.NoTIN))
                        {
                            if ((itemcitizenship.ReasonNoIdCode ?? "") != "02")
                            {
                                // The JurisProp value fetched with index 4 for the issuing country
                                // decides 4.09.1 to 4.09.3. NoTIN allows only reason 02, AutoTIN
                                // forbids 03, and AutoTIN or RequestTIN forbid 02.
                                res.Add(new[] { "4.09.1", $"{GetRowHeader()}При значении номера XX причина непредоставления номера, для указанного кода страны его выдавшей, может быть только с кодом 02, поскольку указанная юрисдикция не предусматривает выдачу TIN или его аналога." + i, _err });
                            }
                        }
                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ" && splited[1] == "XX" && _crsOthers.GetRefValue("JurisProp", _rp.ReportId, splited[0], false, 4) == "AutoTIN")
                        {
                            if ((itemcitizenship.ReasonNoIdCode ?? "") == "03")
                            {
                                res.Add(new[] { "4.09.2", $"{GetRowHeader()}При значении номера XX Причина непредоставления номера, для указанного кода страны его выдавшей, НЕ МОЖЕТ быть с кодом 03, поскольку указанной юрисдикцией TIN присваивается автоматически.", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.ReasonNoIdCode)}.{i.ToString()}", _err });
                            }
                        }


                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ" && splited[1] == "XX" && (new List<string>() { "AutoTIN", "RequestTIN" }.Contains(_crsOthers.GetRefValue("JurisProp", _rp.ReportId, splited[0], false, 4))))
                        {
                            if ((itemcitizenship.ReasonNoIdCode ?? "") == "02")
                            {
                                res.Add(new[] { "4.09.3", $"{GetRowHeader()}При значении номера XX Причина непредоставления номера, для указанного кода страны его выдавшей, НЕ МОЖЕТ быть с кодом 02, поскольку указанная юрисдикция предусматривает выдачу TIN или его аналога.", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.ReasonNoIdCode)}.{i.ToString()}", _err });
                            }
                        }
                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ" && splited[1] != "XX" && string.IsNullOrWhiteSpace(itemcitizenship.IdType))
                        {
                            res.Add(new[] { "4.10.1", $"{GetRowHeader()}Должен быть заполнен \"Тип используемого идентификатора\"", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.IdType)}.{i.ToString()}", _err });
                        }
                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ")
                        { // ESB-12571
                            if ((itemcitizenship.IdType ?? "") == "1" && splited[1] != "XX" && !VerifyFormatId("StructureTIN", splited[0], splited[1]))
                            {
                                res.Add(new[] { "4.10.2", $"{GetRowHeader()}В поле \"Идентификационный номер\" Номер не соответствует шаблону юрисдикции, его выпустившей. Проверьте(исправьте) номер, либо используйте другой тип TINа: 2 или 3: {splited[1] ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.Id)}.{i.ToString()}", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.IdType)}.{i.ToString()}", _err });

                            }
                        }
                        // ESB-12682  если остальные типы TIN использованы, проверка для них
                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ")
                        { // ESB-12571
                            if ((itemcitizenship.IdType ?? "") == "3" && splited[1] != "XX" && !VerifyFormatId("StructureOtherTIN", splited[0], splited[1]))
                            {
                                res.Add(new[] { "4.10.2.1", $"{GetRowHeader()}В поле \"Идентификационный номер\" Номер не соответствует шаблону юрисдикции, его выпустившей. Проверьте(исправьте) номер, либо используйте другой тип TINа: 1 или 2: {splited[1] ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.Id)}.{i.ToString()}", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.IdType)}.{i.ToString()}", _err });

                            }
                        }


                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ" && splited[1] == "XX" && !string.IsNullOrWhiteSpace(itemcitizenship.IdType))
                        {
                            // With a number of XX the IdType must stay empty.
                            res.Add(new[] { "4.10.3", $"{GetRowHeader()}при номере TIN=XX \"Тип используемого идентификатора\" должен быть пустой", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.IdType)}.{i.ToString()}", _err });
                        }
                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ" && !string.IsNullOrWhiteSpace(itemcitizenship.Id) && !_crsOthers.ExistsRefValue("ResIndiciaInd", _rp.ReportId, itemcitizenship.IsSpy))
                        {
                            // When Id is filled, the foreign-link indicator must be in
                            // ResIndiciaInd; the value is passed even when blank.
                            res.Add(new[] { "4.10.4", $"{GetRowHeader()}Значение поля \"Признак выявления связи с иностранным государством\" должно быть не пустым и заполнено из справочника значениями 1 или 2: {itemcitizenship.IsSpy ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.IsSpy)}.{i.ToString()}", _err });
                        }
                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ")
                        {
                            // A request-result code from RequestResult is required when the number
                            // is XX, the account is undocumented or dormant, or the reason is 10.
                            // The | operators evaluate every operand but give the same truth value
                            // as ||.
                            if (splited[1] == "XX" || ((acc.AccState ?? "") == nameof(CrsState.UndocumentedAccount)) | ((acc.AccState ?? "") == nameof(CrsState.DormantAccount)) | itemcitizenship.ReasonNoIdCode == "10")
                            {
                                if (string.IsNullOrWhiteSpace(itemcitizenship.ResultCode) || !_crsOthers.ExistsRefValue("RequestResult", _rp.ReportId, itemcitizenship.ResultCode))
                                {
                                    res.Add(new[] { "4.10.5", $"{GetRowHeader()}При отсутствии TIN (XX) необходимо из справочника заполнить значение поля \"Код результата запроса о налоговом резидентстве\": {itemcitizenship.ResultCode ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.ResultCode)}.{i.ToString()}", _err });
                                }
                            }
                        }
                        // When the JurisProp value fetched with index 5 for the issuing country is
                        // "1", the offshore result field must be filled and every code in it valid
                        // (exExt).
                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ" && _crsOthers.GetRefValue("JurisProp", _rp.ReportId, splited[0], false, 5) == "1")
                        {
                            if (string.IsNullOrWhiteSpace(itemcitizenship.ResultCodeOffshore) || !exExt)
                            {
                                res.Add(new[] { "4.10.6", $"{GetRowHeader()}Необходимо из справочника заполнить поле \"Код результата запроса по офшорной юрисдикции\": {itemcitizenship.ResultCodeOffshore ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.ResultCodeOffshore)}.{i.ToString()}", _err });
                            }
                        }
                        if (acc.CitizenShipFl.Count == 1 && itemcitizenship.CitizenShip == "RU")
                        {
                            // A client whose only residency entry is RU is reported.
                            res.Add(new[] { "4.10.7", $"{GetRowHeader()}У клиента НЕ должно быть только юрисдикция России: {itemcitizenship.ResultCodeOffshore ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.CitizenShip)}.{i.ToString()}", _err });
                        }
                        // With a single residency entry and an offshore issuing country, offshore
                        // codes 01 to 04 are refused. A value such as "05|02" shares 02 with
                        // _liscRoffsor and fails.
                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ" && acc.CitizenShipFl.Count == 1 && _crsOthers.GetRefValue("JurisProp", _rp.ReportId, splited[0], false, 5) == "1" && _liscRoffsor.Intersect(resultCodeOff).Any())
                        {
                            res.Add(new[] { "4.10.8", $"{GetRowHeader()}Для поля \"Код результата запроса по офшорной юрисдикции\" использование кодов 01,02,03,04 возможно только при наличии второй юрисдикции (кроме XX и ZZ) ", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.ResultCodeOffshore)}.{i.ToString()}", _err });
                        }
                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ" && splited[0] == "RU")
                        {
                            // A foreign number issued by RU is reported whatever the residency
                            // code is.
                            res.Add(new[] { "4.10.9", $"{GetRowHeader()}Код страны, выдавшей иностранный идентификационный номер физическому лицу, НЕ ДОЛЖЕН быть равен RU: {itemcitizenship.Id ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.Id)}.{i.ToString()}", _err });

                        }
                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ" && !string.IsNullOrWhiteSpace(itemcitizenship.Id) && splited[1] == "XX")
                        {
                            if ((acc.AccState ?? "") != "UndocumentedAccount" && (acc.AccState ?? "") != "DormantAccount" && string.IsNullOrWhiteSpace(acc.InnFl) && itemcitizenship.ResultCode != "04" && itemcitizenship.ResultCode != "06" && !acc.Duls.Any())
                            {
                                // A number of XX on an account that is neither undocumented nor
                                // dormant needs other identification: a Russian INN, a request
                                // result of 04 or 06, or at least one identity document.
                                res.Add(new[] { "4.10.9.1", $"{GetRowHeader()}При значении номера TIN=XX и незаполненном элементе TINRus (Российский идентификационный номер налогоплательщика (ИНН)), а также Кодом результата запроса о налоговом резидентстве НЕ равным 04 или 06, поле \"Иностранный документ, удостоверяющий личность физического лица\" должно быть заполнено ", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.CitizenShipText)}.{i.ToString()}", _err });
                            }
                        }


                        #region Справочники - Доп_проверки

                        if (!DelimiterUtils.VerifyCountDelimeter(itemcitizenship.Id, (short)1, "/"))
                        {
                            // For individuals, Id must contain exactly one "/" separator, giving 2
                            // parts; legal entities need two separators (Б2Н_24).
                            res.Add(new[] { "Б2Н_18", $"{GetRowHeader()}Поле \"Идентификационный номер\" для физических лиц должно состоять из 2 разделённых знаком \"/\" частей: кода страны и номера: {itemcitizenship.Id ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.Id)}.{i.ToString()}", _err });
                        }
                        if (!string.IsNullOrWhiteSpace(itemcitizenship.IdType) && !_crsOthers.ExistsRefValue("Type_TIN", _rp.ReportId, itemcitizenship.IdType))
                        {
                            // A filled IdType must exist in the shared Type_TIN reference, which
                            // both client kinds use.
                            res.Add(new[] { "Б2Н_19", $"{GetRowHeader()}Значение поля \"Тип используемого идентификатора\" отсутствует в допустимом списке значений для него: {itemcitizenship.IdType ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipFl)}.{nameof(CrsCitizenshipFlEdit.IdType)}.{i.ToString()}", _err });

                        }



                        #endregion
                        i++;
                    }
                }
            }
            else
            {
                if (acc.CitizenShipUl != null)
                {
                    foreach (var itemcitizenship in acc.CitizenShipUl)
                    {
                        _currentTin = $"{itemcitizenship.CitizenShip}_{itemcitizenship.Id}_{itemcitizenship.ReasonNoIdCode}".Trim(new[] { '_' }).Replace("__", "_");
                        // For legal entities, part 0 is the identifier type (dict_ul_intip), part
                        // 1 the number and part 2 the issuing country.
                        var splited = DelimiterUtils.Split(itemcitizenship.Id, (short)3, "/");
                        if (string.IsNullOrWhiteSpace(itemcitizenship.CitizenShip))
                        {
                            res.Add(new[] { "5.01", $"{GetRowHeader()}Поле \"Юрисдикция резидентства\" должно быть заполнено", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.CitizenShipText)}.{i.ToString()}", _err });

                        }
                        if (((acc.AccState ?? "") == nameof(CrsState.UndocumentedAccount)) && (itemcitizenship.CitizenShip ?? "") != "XX" ||
                            ((acc.AccState ?? "") != nameof(CrsState.UndocumentedAccount)) && (itemcitizenship.CitizenShip ?? "") == "XX")
                        {
                            // The same XX-versus-undocumented pairing as for individuals applies
                            // to legal entities.
                            res.Add(new[] { "5.01.0", $"{GetRowHeader()}Поле \"Код страны юрисдикции\" может быть равен XX только если счет является незадокументированным и наоборот: при незадокументированном счете Код страны юрисдикции должен быть равен ХХ", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.CitizenShipText)}.{i.ToString()}", nameof(CrsSheetEdit.AccStateText), _err });
                        }
                        if (!string.IsNullOrWhiteSpace(itemcitizenship.CitizenShip) && !_crsOthers.ExistsRefValue("d02", _rp.ReportId, itemcitizenship.CitizenShip))
                        {
                            res.Add(new[] { "Б2Н_20", $"{GetRowHeader()}Значение поля \"Юрисдикция резидентства\" отсутствует в допустимом списке значений для него: {itemcitizenship.CitizenShip ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.CitizenShipText)}.{i.ToString()}", _err });
                        }
                        //ESB-12457
                        if (!string.IsNullOrWhiteSpace(splited[2]) && !_crsOthers.ExistsRefValue("d02", _rp.ReportId, splited[2]))
                        {
                            res.Add(new[] { "Б2Н_21", $"{GetRowHeader()}В поле \"Идентификационный номер\" код страны, выпустившей идентификационный номер, отсутствует в допустимом списке значений для него: {splited[2] ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.Id)}.{i.ToString()}", _err });
                        }
                        //ESB-12457
                        if (!string.IsNullOrWhiteSpace(splited[0]) && !_crsOthers.ExistsRefValue("dict_ul_intip", _rp.ReportId, splited[0]))
                        {
                            res.Add(new[] { "Б2Н_22", $"{GetRowHeader()}В поле \"Идентификационный номер\" тип идентификационного номера организации отсутствует в допустимом списке значений для него: {splited[0] ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.Id)}.{i.ToString()}", _err });

                        }
                        if (string.IsNullOrWhiteSpace(itemcitizenship.Id))
                        {
                            // A blank Id is reported once and the comparisons in the else branch
                            // are skipped. Later rules still read the split parts.
                            res.Add(new[] { "5.02", $"{GetRowHeader()}Поле \"Идентификационный номер\" должно быть заполнено: тип, номер (при отсутствии - XX) и код страны, выдавшей номер", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.Id)}.{i.ToString()}", _err });

                        }
                        else
                        {
                            if ((itemcitizenship.CitizenShip ?? "") != splited[2])
                            {
                                // ESB-12457
                                if ((itemcitizenship.CitizenShip ?? "") != "RU")
                                {
                                    if ((itemcitizenship.CitizenShip ?? "") != "XX")
                                    {
                                        if ((itemcitizenship.CitizenShip ?? "") != "ZZ")
                                        {
                                            // A mismatch between issuing country and residency is
                                            // reported unless the residency is RU, XX or ZZ.
                                            res.Add(new[] { "5.03", $"{GetRowHeader()}В поле \"Идентификационный номер\" код страны, выпустившей идентификационный номер, как правило, соответствует коду страны юрисдикции", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.CitizenShip)}.{i.ToString()}", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.Id)}.{i.ToString()}", _err });
                                        }
                                    }
                                }
                            }
                            if (splited[1].IsCyrSymbol())
                            {
                                res.Add(new[] { "5.04", $"{GetRowHeader()}Поле \"Идентификационный номер\" не должно содержать кириллические символы: {splited[1] ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.Id)}.{i.ToString()}", _err });
                            }
                            if ((itemcitizenship.CitizenShip ?? "") != "XX")
                            {
                                // ESB-12457
                                if ((itemcitizenship.CitizenShip ?? "") != "RU")
                                {
                                    if ((itemcitizenship.CitizenShip ?? "") != "ZZ" && splited[1] == "")
                                    {
                                        // An empty number part is detected by comparing with an
                                        // empty string, and only for residencies other than XX, RU
                                        // and ZZ.
                                        res.Add(new[] { "5.041", $"{GetRowHeader()}Поле \"Идентификационный номер\" для данной юрисдикции должно быть заполнено", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.Id)}.{i.ToString()}", _err });
                                    }
                                }
                            }
                        }
                        // причина непредставления
                        if (string.IsNullOrWhiteSpace(itemcitizenship.ReasonNoIdCode) && splited[1] == "XX")
                        {
                            // A number of XX requires a reason code.
                            res.Add(new[] { "5.05", $"{GetRowHeader()}При отсутствии идентификационного номера поле \"Причина непредставления номера\" должно быть заполнено", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.Id)}.{i.ToString()}", _err });
                        }
                        if ((itemcitizenship.ReasonNoIdCode ?? "") == "13" && splited[1] == "XX")
                        {
                            if ((acc.CategoryAcc ?? "") != "2.0")
                            {
                                if (decimal.TryParse(acc.BallanceUsd, out decimal res1) && res1 > 250000)
                                {
                                    // Reason 13 with a number of XX on an older contract (any
                                    // category other than 2.0) is refused when BallanceUsd parses
                                    // above 250000. "300000" fails, "250000" passes, and an
                                    // unparsable value is not reported.
                                    res.Add(new[] { "5.05.0", $"{GetRowHeader()}По ранее заключенному договору, совокупная стоимость которого превышает 250 тысяч долларов США, не может использоваться код причины непредоставления TIN (13): {acc.BallanceUsd ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.ReasonNoIdText)}.{i}", $"{nameof(CrsSheetEdit.BallanceUsd)}", $"{nameof(CrsSheetEdit.CategoryAccText)}", _err });
                                }
                            }
                        }
                        //ESB-12328  (ESB - 13438)
                        if (!string.IsNullOrWhiteSpace(itemcitizenship.ReasonNoIdCode) && !_crsOthers.ExistsRefValue("ReasonNoTinUL", _rp.ReportId, itemcitizenship.ReasonNoIdCode))
                        {
                            // A filled reason must be in ReasonNoTinUL; 5.10.6 below repeats the
                            // lookup for XX numbers even when the reason is blank.
                            res.Add(new[] { "Б2Н_23", $"{GetRowHeader()}Значение поля \"Причина непредоставления номера\" отсутствует в допустимом списке значений для него: {itemcitizenship.ReasonNoIdCode ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.ReasonNoIdText)}.{i.ToString()}", _err });
                        }
                        //ESB-12328 Вернули на основании письма от ОФР  новый формат
                        if (!string.IsNullOrWhiteSpace(itemcitizenship.ReasonNoIdCode) && !string.IsNullOrWhiteSpace(itemcitizenship.Id) && splited[1] != "XX")
                        {
                            // A real number and a reason code are mutually exclusive for legal
                            // entities too.
                            res.Add(new[] { "5.06", $"{GetRowHeader()}При заполненном Идентификационном номере причина не заполняется", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.Id)}.{i.ToString()}" });
                        }
                        if ((itemcitizenship.ReasonNoIdCode ?? "") == "09" && string.IsNullOrWhiteSpace(itemcitizenship.ReasonNoIdDesc))
                        {
                            // For legal entities the "other reason" code is 09, where individuals
                            // use 10. A description is required with 09 and forbidden otherwise
                            // (5.08).
                            res.Add(new[] { "5.07", $"{GetRowHeader()}Поле \"Описание причины (на русском языке)\" если указана \"Иная причина\", должно быть заполнено", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.ReasonNoIdDesc)}.{i.ToString()}", _err });
                        }
                        //ESB-12328 Вернули на основании письма от ОФР  новый формат
                        if ((itemcitizenship.ReasonNoIdCode ?? "") != "09" && !string.IsNullOrWhiteSpace(itemcitizenship.ReasonNoIdDesc))
                        {
                            res.Add(new[] { "5.08", $"{GetRowHeader()}Поле \"Описание причины (на русском языке)\" заполняется только при указанном значении \"Иная причина\"", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.ReasonNoIdDesc)}.{i.ToString()}", _err });
                        }

                        if (splited[1] == "XX")
                        {
                            if ((acc.CategoryAcc ?? "") == "2.0")
                            {
                                if ((itemcitizenship.ReasonNoIdCode ?? "") == "13")
                                {
                                    // A number of XX on a new (2.0) contract may not use reason
                                    // 13.
                                    res.Add(new[] { "5.09", $"{GetRowHeader()}При значении номера XX для новых договоров Причина непредставления номера не должно быть \"Согласно пункту 13 Положения № 693\"", $"{nameof(CrsSheetEdit.CitizenShipUl)}.ReasonNoIdText.{i.ToString()}", _err });
                                }
                            }
                        }

                        if (splited[1] == "XX")
                        {
                            if ((acc.CategoryAcc ?? "") != "2.0")
                            {
                                if ((itemcitizenship.ReasonNoIdCode ?? "") == "01")
                                {
                                    // On older contracts, a number of XX may not use reason 01.
                                    res.Add(new[] { "5.09.1", $"{GetRowHeader()}при значении номера XX для старых договоров Причина непредоставления номера (01), начиная с формата 5.03 не используется", $"{nameof(CrsSheetEdit.CitizenShipUl)}.ReasonNoIdText.{i.ToString()}", _err });
                                }
                            }
                        }
                        if (splited[1] == "XX" && _lstUlNotin.Contains(splited[2]))
                        {
                            if ((itemcitizenship.ReasonNoIdCode ?? "") != "02")
                            {
                                // When the issuing country is in _lstUlNotin, a number of XX may
                                // only use reason 02.
                                res.Add(new[] { "5.09.2", $"{GetRowHeader()}При значении номера XX причина непредоставления номера, для указанного кода страны его выдавшей, может быть только с кодом 02, поскольку указанная юрисдикция не предусматривает выдачу TIN или его аналога.", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.ReasonNoIdCode)}.{i.ToString()}", _err });
                            }
                        }
                        if (splited[1] == "XX" && _crsOthers.GetRefValue("JurisProp", _rp.ReportId, splited[2], false, 3) == "AutoTIN")
                        {
                            if ((itemcitizenship.ReasonNoIdCode ?? "") == "03" || ((itemcitizenship.ReasonNoIdCode ?? "") == "05"))
                            {
                                // The JurisProp value fetched with index 3 for the issuing country
                                // decides 5.09.3 and 5.09.4. AutoTIN forbids reasons 03 and 05,
                                // and AutoTIN or RequestTIN forbid 02 and 04.
                                res.Add(new[] { "5.09.3", $"{GetRowHeader()}При значении номера XX причина непредоставления номера, для указанного кода страны его выдавшей, НЕ МОЖЕТ быть с кодами 02,03,04,05. Укажите код 09 и опишите причину.", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.ReasonNoIdCode)}.{i.ToString()}", _err });
                            }
                        }
                        if (splited[1] == "XX" && (new List<string>() { "AutoTIN", "RequestTIN" }.Contains(_crsOthers.GetRefValue("JurisProp", _rp.ReportId, splited[2], false, 3))))
                        {
                            if ((itemcitizenship.ReasonNoIdCode ?? "") == "02" || ((itemcitizenship.ReasonNoIdCode ?? "") == "04"))
                            {
                                res.Add(new[] { "5.09.4", $"{GetRowHeader()}при значении номера XX Причина непредоставления номера, для указанного кода страны его выдавшей, НЕ МОЖЕТ быть с кодом 02, поскольку указанная юрисдикция предусматривает выдачу TIN или его аналога.", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.ReasonNoIdCode)}.{i.ToString()}", _err });
                            }
                        }

                        // Типы идентификационных номеров
                        if (splited[1] != "XX" && string.IsNullOrWhiteSpace(itemcitizenship.IdType))
                        {
                            // A real number needs an IdType, and type 1 must match the StructureIN
                            // pattern of the issuing country.
                            res.Add(new[] { "5.10.1", $"{GetRowHeader()}Должен быть заполнен Тип используемого идентификатора", $"{nameof(CrsSheetEdit.CitizenShipUl)}.IdType.{i.ToString()}", _err });
                        }
                        if ((itemcitizenship.IdType ?? "") == "1" && splited[1] != "XX" && !VerifyFormatId("StructureIN", splited[2], splited[1]))
                        {
                            res.Add(new[] { "5.10.2", $"{GetRowHeader()}В поле \"Идентификационный номер\"Номер не соответствует шаблону юрисдикции, его выпустившей. Проверьте(исправьте) номер, либо используйте другой тип TINа: 2 или 3: {splited[1] ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.Id)}.{i.ToString()}", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.IdType)}.{i.ToString()}", _err });
                        }
                        if (splited[1] != "XX" && (itemcitizenship.IdType ?? "") != "3" && splited[0] == "Other")
                        {
                            // An identifier of type Other with a real number requires IdType 3.
                            // The finding highlights both IdType and Id.
                            res.Add(new[] { "5.10.3", $"{GetRowHeader()}в поле \"Тип используемого идентификатора\" используйте другой тип TINа:3", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.IdType)}.{i.ToString()}", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.Id)}.{i.ToString()}", _err });
                        }
                        if (splited[1] == "XX" && !string.IsNullOrWhiteSpace(itemcitizenship.IdType))
                        {
                            // With a number of XX the IdType must stay empty.
                            res.Add(new[] { "5.10.4", $"{GetRowHeader()}при TIN=XX поле \"Тип используемого идентификатора\" должен быть пустой", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.IdType)}.{i.ToString()}", _err });
                        }

                        #region Справочники

                        if (!DelimiterUtils.VerifyCountDelimeter(itemcitizenship.Id, (short)2, "/"))
                        {
                            // For legal entities, Id must contain two "/" separators, giving 3
                            // parts.
                            res.Add(new[] { "Б2Н_24", $"{GetRowHeader()}Поле \"Идентификационный номер\" для юридических лиц должно состоять из 3 разделённых знаком \"/\" частей: тип номера, номер и код страны: {itemcitizenship.Id ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.Id)}.{i.ToString()}", _err });
                        }
                        if (!string.IsNullOrWhiteSpace(itemcitizenship.IdType))
                        {
                            if (!_crsOthers.ExistsRefValue("Type_TIN", _rp.ReportId, itemcitizenship.IdType))
                            {
                                res.Add(new[] { "Б2Н_25", $"{GetRowHeader()}Значение поля \"Тип используемого идентификатора\" отсутствует в допустимом списке значений для него: {itemcitizenship.IdType ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.IdType)}.{i.ToString()}", _err });

                            }
                        }
                        //  "5.10.6"
                        if (splited[1] == "XX" && (!_crsOthers.ExistsRefValue("ReasonNoTinUL", _rp.ReportId, itemcitizenship.ReasonNoIdCode)))
                        {
                            // A number of XX requires a reason from ReasonNoTinUL. A blank reason
                            // fails here as well as in 5.05.
                            res.Add(new[] { "5.10.6", $"{GetRowHeader()}значение поля должно заполняться из справочника ReasonCodeEnt: {itemcitizenship.ReasonNoIdCode ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.ReasonNoIdCode)}.{i.ToString()}", _err });
                        }
                        //  "5.10.7"
                        if ((splited[1] == "XX" || (itemcitizenship.ReasonNoIdCode ?? "") == "09") || ((acc.AccState ?? "") == "UndocumentedAccount"))
                        {
                            if (!_crsOthers.ExistsRefValue("RequestResult", _rp.ReportId, itemcitizenship.ResultCode))
                            {
                                // A request-result code from RequestResult is required when the
                                // number is XX, the reason is 09, or the account is undocumented.
                                res.Add(new[] { "5.10.7", $"{GetRowHeader()}Значение поля \"Код результата запроса о налоговом резидентстве\" не может быть пустым и должно быть заполнено из справочника: {itemcitizenship.ResultCode ?? ""}", $"{nameof(CrsSheetEdit.CitizenShipUl)}.{nameof(CrsCitizenshipUlEdit.ReasonNoIdCode)}.{i.ToString()}", _err });
                            }
                        }
                        #endregion
                        i++;
                    }
                }
            }
            // Cleared so that messages raised later for the same account carry no residency label.
            _currentTin = "";

            // Residency findings for both kinds come back in list order, with i marking each
            // entry's position in its list.
            return res;
        }
        /// <summary>
        /// Верификация флотов "Адреса"
        /// </summary>
        /// <param name="num">Номер строки</param>
        /// <param name="acc">Строка, которая проверяется </param>
        /// <returns></returns>
        public List<string[]> VerifyAccAddress(int num, CrsSheetEdit acc)
        {
            #region Верификация блока данных  CrsAddressBd

            // Each address is split into 10 parts with part 7 as the city. Its label in
            // _currentAdress is country_fixed_free_type, trimmed and with doubled underscores
            // collapsed, and it is cleared after the loop. A null address list adds nothing.
            int i = 0;
            var res = new List<string[]>();
            if (acc.Address != null)
            {
                foreach (var addr in acc.Address)
                {
                    var splitFix = DelimiterUtils.Split(addr.FixAddress, (short)10, ",", "~");
                    _currentAdress = $"{addr.CountryCode}_{addr.FixAddress}_{addr.FreeAddress}_{addr.AddressType}".Trim(new[] { '_' }).Replace("__", "_");
                    if (string.IsNullOrWhiteSpace(addr.CountryCode))
                    {
                        // A blank country is reported here; a filled one is also tested against
                        // d02 by Б2Н_27.
                        res.Add(new[] { "6.01", $"{GetRowHeader()}\"Код страны, ассоциированной с адресом держателя счета или получателя выплат\", должно быть заполнено", $"{nameof(CrsSheetEdit.Address)}.{nameof(CrsAddressEdit.CountryText)}.{i.ToString()}", _err });

                    }
                    if (!string.IsNullOrWhiteSpace(addr.CountryCode))
                    {
                        if (addr.CountryCode == "ZZ" || addr.CountryCode == "XX")
                        {
                            // XX and ZZ are accepted placeholders for residency elsewhere but are
                            // refused as address countries.
                            res.Add(new[] { "6.01.1", $"{GetRowHeader()}В поле \"Код страны, ассоциированной с адресом держателя счета или получателя выплат\" значения ХХ и ZZ не допускаются в блоке элемента Address", $"{nameof(CrsSheetEdit.Address)}.{nameof(CrsAddressEdit.CountryText)}.{i.ToString()}", _err });

                        }
                    }
                    if (string.IsNullOrWhiteSpace(addr.FixAddress) && string.IsNullOrWhiteSpace(addr.FreeAddress))
                    {
                        // Each address needs the fixed or the free form. The finding highlights
                        // both fields.
                        res.Add(new[] { "6.02", $"{GetRowHeader()}\"Адрес держателя счета или получателя выплат\" должен быть заполнен либо в фиксированном, либо в произвольном формате", $"{nameof(CrsSheetEdit.Address)}.{nameof(CrsAddressEdit.FixAddress)}.{i.ToString()}", $"{nameof(CrsSheetEdit.Address)}.{nameof(CrsAddressEdit.FreeAddress)}.{i.ToString()}", _err });

                    }
                    if (!string.IsNullOrWhiteSpace(addr.FixAddress) && string.IsNullOrWhiteSpace(splitFix[7]))
                    {
                        // The city is required only when the fixed form is used.
                        res.Add(new[] { "6.03", $"{GetRowHeader()}В фиксированном адресе держателя счета или получателя выплат поле City (Город) должно быть заполнено", $"{nameof(CrsSheetEdit.Address)}.{nameof(CrsAddressEdit.FixAddress)}.{i.ToString()}", _err });

                    }
                    if (addr.FixAddress.IsCyrSymbol())
                    {
                        // All three address texts are scanned for Cyrillic: the fixed address, its
                        // additional part and the free-form address.
                        res.Add(new[] { "6.04", $"{GetRowHeader()}Значение \"Адрес владельца счета в фиксированном формате\" содержит кириллические символы: {addr.FixAddress ?? ""}", $"{nameof(CrsSheetEdit.Address)}.{nameof(CrsAddressEdit.FixAddress)}.{i.ToString()}", _err });

                    }
                    if (addr.FixAddressAdd.IsCyrSymbol())
                    {
                        res.Add(new[] { "6.05", $"{GetRowHeader()}значение \"Дополнительный адрес владельца счета в произвольном формате\" содержит кириллические символы: {addr.FixAddressAdd ?? ""}", $"{nameof(CrsSheetEdit.Address)}.{nameof(CrsAddressEdit.FixAddressAdd)}.{i.ToString()}", _err });

                    }
                    if (addr.FreeAddress.IsCyrSymbol())
                    {
                        res.Add(new[] { "6.06", $"{GetRowHeader()}значение \"Адрес владельца счета в произвольном формате\" содержит кириллические символ: {addr.FreeAddress ?? ""}", $"{nameof(CrsSheetEdit.Address)}.{nameof(CrsAddressEdit.FreeAddress)}.{i.ToString()}", _err });

                    }
                    if (!DelimiterUtils.VerifyCountDelimeter(addr.FixAddress, (short)8, ",", "~"))
                    {
                        // The fixed address must have 8 separators, giving 9 parts.
                        res.Add(new[] { "Б2Н_26", $"{GetRowHeader()}Поле \"Адрес владельца счета в фиксированном формате\" должно состоять из 9 разделённых знаком \"~\" частей: улица, номер дома, номер квартиры или офиса, этаж, район или регион, а/я, почтовый индекс, город, край или республика: {addr.FixAddress ?? ""}", $"{nameof(CrsSheetEdit.Address)}.{nameof(CrsAddressEdit.FixAddress)}.{i.ToString()}", _err });
                    }
                    if (!string.IsNullOrWhiteSpace(addr.CountryCode) && !_crsOthers.ExistsRefValue("d02", _rp.ReportId, addr.CountryCode))
                    {
                        res.Add(new[] { "Б2Н_27", $"{GetRowHeader()}Значение поля \"Страна, ассоциированная с адресом\" отсутствует в допустимом списке значений для него: {addr.CountryCode ?? ""}", $"{nameof(CrsSheetEdit.Address)}.{nameof(CrsAddressEdit.CountryText)}.{i.ToString()}", _err });
                    }

                    if (!string.IsNullOrWhiteSpace(addr.AddressType) && !_crsOthers.ExistsRefValue("dict_vidaddress", _rp.ReportId, addr.AddressType))
                    {
                        // A filled address type must be in dict_vidaddress; a blank one is
                        // accepted.
                        res.Add(new[] { "Б2Н_28", $"{GetRowHeader()}Значение поля \"Вид адреса\" отсутствует в допустимом списке значений для него: {addr.AddressType ?? ""}", $"{nameof(CrsSheetEdit.Address)}.{nameof(CrsAddressEdit.AddressTypeText)}.{i.ToString()}", _err });

                    }
                    i++;
                }
            }
            _currentAdress = "";
            #endregion

            // The address label is already cleared here, so later messages of the account carry no
            // address label.
            return res;
        }

        /// <summary>
        /// Checks every controlling person of the account. For each one it stores RowNum and a
        /// label (Id_Inn_LatinName_CyrillicName) in the shared header fields. It splits Id, the
        /// fixed address, birth data, both names and the identity document as the account-level
        /// rules do, then runs the rules. After the loop the header fields return to -1 and empty.
        /// </summary>
        public List<string[]> VerifyAccControlPerson(int num, CrsSheetEdit acc)
        {
            #region Верификация блока данных  AccControlPerson
            var res = new List<string[]>();
            int i = 0;
            if (acc.ControlPersons != null)
            {
                foreach (var accCp in acc.ControlPersons)
                {
                    // A RowNum of 0 makes GetRowHeader print the label without a row number; any
                    // other value prints both.
                    _currentRowCp = accCp.RowNum;
                    _currentCp = $"{accCp.Id}_{accCp.Inn}_{accCp.ClNameLat}_{accCp.NameClCyr}".Trim(new[] { '_' }).Replace("__", "_");
                    // As for individuals, part 0 is the issuing country and part 1 the number,
                    // with XX meaning no TIN.
                    var splited = DelimiterUtils.Split(accCp.Id, (short)2, "/");
                    var splitFix = DelimiterUtils.Split(accCp.AddressFix, (short)10, ",", "~");
                    var splitBirthData = DelimiterUtils.Split(accCp.BirthData, (short)5, ",", "~");
                    var flName = DelimiterUtils.Split(accCp.ClNameLat, (short)13);
                    var flNameCyr = DelimiterUtils.Split(accCp.NameClCyr, (short)3);
                    var documentSplit = DelimiterUtils.Split(accCp.Dul, (short)3);
                    //"7.12"
                    var ResultOffshor = DelimiterUtils.Split(accCp.ResultOffshorCode, (short)0, "|");
                    // exExt is true only when every offshore result code is in
                    // RequestOffshoreResult.
                    var exExt = ResultOffshor.Aggregate(true, (current, one) => current && _crsOthers.ExistsRefValue("RequestOffshoreResult", _rp.ReportId, one)
                    );
                    if (!string.IsNullOrWhiteSpace(accCp.VidCl) && !_crsOthers.ExistsRefValue("dict_vidkl", _rp.ReportId, accCp.VidCl))
                    {
                        // A filled controlling-person kind must be in dict_vidkl.
                        res.Add(new[] { "Б2Н_29", $"{GetRowHeader()}Значение поля \"Вид контролирующего лица\" отсутствует в допустимом списке значений для него: {accCp.VidCl ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.VidClText)}.{i.ToString()}", _err });

                    }
                    if (!string.IsNullOrWhiteSpace(splited[0]) && !_crsOthers.ExistsRefValue("d02", _rp.ReportId, splited[0]))
                    {
                        res.Add(new[] { "Б2Н_30", $"{GetRowHeader()}В поле \"Идентификационный номер\" код страны, выпустившей идентификационный номер, отсутствует в допустимом списке значений для него: {splited[0] ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.Id)}.{i.ToString()}", _err });

                    }
                    if (string.IsNullOrWhiteSpace(accCp.CitizenShip))
                    {
                        // The residency code is required (7.01), and a filled one must be in d02
                        // (Б2Н_31).
                        res.Add(new[] { "7.01", $"{GetRowHeader()}Поле \"Код страны юрисдикции\" должно быть заполнено", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.CitizenShipText)}.{i.ToString()}", _err });
                    }
                    if (!string.IsNullOrWhiteSpace(accCp.CitizenShip) && !_crsOthers.ExistsRefValue("d02", _rp.ReportId, accCp.CitizenShip))
                    {
                        res.Add(new[] { "Б2Н_31", $"{GetRowHeader()}Значение поля \"Юрисдикция резидентства\" отсутствует в допустимом списке значений для него: {accCp.CitizenShip ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.CitizenShipText)}.{i.ToString()}", _err });

                    }

                    if ((accCp.CitizenShip ?? "") == "XX" && !string.IsNullOrWhiteSpace(splited[0]))
                    {
                        // With residency XX, Id must carry no issuing country.
                        res.Add(new[] { "7.01.1", $"{GetRowHeader()}При значении поля \"Юрисдикция налогового резидентства\" равном ХХ, поле код страны, выдавшей номер, не заполняется", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.Id)}.{i.ToString()}", _err });
                    }
                    if ((accCp.CitizenShip ?? "") != splited[0])
                    {
                        if ((accCp.CitizenShip ?? "") != "RU")
                        {
                            if ((accCp.CitizenShip ?? "") != "XX")
                            {
                                if ((accCp.CitizenShip ?? "") != "ZZ")
                                {
                                    // The issuing country must equal the residency unless the
                                    // residency is RU, XX or ZZ. A blank Id with residency DE also
                                    // fails, because part 0 is then blank.
                                    res.Add(new[] { "7.01.2", $"{GetRowHeader()}В поле \"Идентификационный номер\" код страны, выпустившей идентификационный номер, должен соответствовать коду страны юрисдикции", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.Id)}.{i.ToString()}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.CitizenShipText)}.{i.ToString()}", _err });

                                }
                            }
                        }
                    }
                    // ESB-12332
                    if (splited[0] == "RU")
                    {
                        // An issuing country of RU is reported whatever the residency.
                        res.Add(new[] { "7.01.3", $"{GetRowHeader()}Код страны, выдавшей иностранный идентификационный номер физическому лицу, НЕ ДОЛЖЕН быть равен RU: {accCp.Id ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.Id)}.{i.ToString()}", _err });

                    }
                    if (accCp.CitizenShip != "XX" && string.IsNullOrWhiteSpace(accCp.Id))
                    {
                        // Id may be empty only when the residency is XX. A null residency is not
                        // equal to XX, so it also requires Id.
                        res.Add(new[] { "7.02", $"{GetRowHeader()}Поле \"Идентификационный номер\" должно быть заполнено; код страны, выпустившей номер - обязательно и номер (при отсутствии - XX)", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.Id)}.{i.ToString()}", _err });

                    }
                    if (splited[1] != "XX" && string.IsNullOrWhiteSpace(accCp.IdType))
                    {
                        // A number other than XX needs an IdType, and type 1 must then match the
                        // StructureTIN pattern of its issuing country.
                        res.Add(new[] { "7.02.1", $"{GetRowHeader()}Поле \"Тип используемого идентификатора\" должно быть заполнено", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.IdType)}.{i.ToString()}", _err });

                    }
                    if ((accCp.IdType ?? "") == "1" && splited[1] != "XX" && !VerifyFormatId("StructureTIN", splited[0], splited[1]))
                    {
                        res.Add(new[] { "7.02.2", $"{GetRowHeader()}В поле \"Идентификационный номер\" номер не соответствует шаблону юрисдикции, его выпустившей. Проверьте(исправьте) номер, либо используйте другой тип TINа: 2 или 3: {splited[1] ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.Id)}.{i.ToString()}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.IdType)}.{i.ToString()}", _err });

                    }
                    if (splited[1] == "XX" && !string.IsNullOrWhiteSpace(accCp.IdType))
                    {
                        // With a number of XX the IdType must stay empty.
                        res.Add(new[] { "7.02.3", $"{GetRowHeader()}При TIN=ХХ Тип используемого идентификатора должен быть пустой", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.IdType)}.{i.ToString()}", _err });

                    }
                    if ((accCp.CitizenShip ?? "") != "XX")
                    {
                        // ESB-12457
                        if ((accCp.CitizenShip ?? "") != "RU")
                        {
                            if ((accCp.CitizenShip ?? "") != "ZZ" && string.IsNullOrWhiteSpace(splited[1]))
                            {
                                // The number part is required unless the residency is XX, RU or
                                // ZZ.
                                res.Add(new[] { "7.02.4", $"{GetRowHeader()}Поле \"Идентификационный номер\" для данной юрисдикции должно быть заполнено", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.Id)}.{i.ToString()}", _err });
                            }
                        }
                    }
                    if (!string.IsNullOrWhiteSpace(accCp.Id) && splited[1].IsCyrSymbol())
                    {
                        res.Add(new[] { "7.04", $"{GetRowHeader()}Поле \"Идентификационный номер\" не должно содержать кириллические символы: {splited[1] ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.Id)}.{i.ToString()}", _warn, _err });
                    }
                    //ESB-12328
                    if (!string.IsNullOrWhiteSpace(accCp.ReasonNoId) && !_crsOthers.ExistsRefValue("ReasonNoTinFL", _rp.ReportId, accCp.ReasonNoId))
                    {
                        // A filled TIN reason must be in ReasonNoTinFL, the same reference used
                        // for individual clients.
                        res.Add(new[] { "Б2Н_32", $"{GetRowHeader()}Значение поля \"Причина непредоставления номера\" отсутствует в допустимом списке значений для него: {accCp.ReasonNoId ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ReasonNoIdText)}.{i.ToString()}", _err });

                    }
                    // причина непредставления
                    if (splited[1] == "XX" && string.IsNullOrWhiteSpace(accCp.ReasonNoId))
                    {
                        // A number of XX requires a reason code.
                        res.Add(new[] { "7.05", $"{GetRowHeader()}При значении номера XX поле \"Причина непредставления номера\" должно быть заполнено", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.Id)}.{i.ToString()}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ReasonNoIdText)}.{i.ToString()}", _err });

                    }
                    if ((accCp.ReasonNoId ?? "") == "22" && splited[1] == "XX")
                    {
                        if ((acc.CategoryAcc ?? "") != "2.0")
                        {
                            if (decimal.TryParse(acc.BallanceUsd, out decimal res1) && res1 > 250000)
                            {
                                // Reason 22 with a number of XX on an older contract is refused
                                // when BallanceUsd parses above 250000, traced as for 5.05.0.
                                res.Add(new[] { "7.05.0", $"{GetRowHeader()}По ранее заключенному договору, совокупная стоимость которого превышает 250 тысяч долларов США, не может использоваться код причины непредоставления TIN (22): {acc.BallanceUsd ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ReasonNoIdText)}.{i}", $"{nameof(CrsSheetEdit.BallanceUsd)}", $"{nameof(CrsSheetEdit.CategoryAccText)}", _err });
                            }
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(accCp.Id) && splited[1] != "XX" && !string.IsNullOrWhiteSpace(accCp.ReasonNoId))
                    {
                        // A real number and a reason code are mutually exclusive.
                        res.Add(new[] { "7.06", $"{GetRowHeader()}При заполненном поле \"Идентификационный номер\" причина не заполняется", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.Id)}.{i.ToString()}", $"{nameof(CrsSheetEdit.ControlPersons)}.RasonNoIdText.{i.ToString()}", _err });
                    }
                    if ((accCp.ReasonNoId ?? "") == "10" && string.IsNullOrWhiteSpace(accCp.ReasonNoIdDesc))
                    {
                        // Reason 10 requires a description, and 7.24 forbids a description with
                        // any other reason.
                        res.Add(new[] { "7.07", $"{GetRowHeader()}Поле \"Описание  (на русском языке) причины непредставления TIN\" при указанном значении \"Иная причина\", должно быть заполнено", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ReasonNoIdDesc)}.{i.ToString()}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ReasonNoIdText)}.{i.ToString()}", _err });

                    }
                    if (string.IsNullOrWhiteSpace(accCp.ClNameLat) || accCp.ClNameLat.IsCyrSymbol())
                    {
                        // The whole Latin name must be filled and contain no Cyrillic; 7.25 and
                        // 7.26 then check its parts.
                        res.Add(new[] { "7.08", $"{GetRowHeader()}Поле \"Имя контролирующего лица\" должно быть заполнено и не содержать кириллических символов: {accCp.ClNameLat ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ClNameLat)}.{i.ToString()}", _err });

                    }
                    if (!string.IsNullOrWhiteSpace(accCp.AddressType) && !_crsOthers.ExistsRefValue("dict_vidaddress", _rp.ReportId, accCp.AddressType))
                    {
                        res.Add(new[] { "Б2Н_33", $"{GetRowHeader()}Значение поля \"Вид адреса\" отсутствует в допустимом списке значений для него: {accCp.AddressType ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.AddressTypeText)}.{i.ToString()}", _err });

                    }
                    if (string.IsNullOrWhiteSpace(accCp.AddressFix) && string.IsNullOrWhiteSpace(accCp.AddressFree))
                    {
                        // Each controlling person needs the fixed or the free address form.
                        res.Add(new[] { "7.09", $"{GetRowHeader()}\"Адрес контролирующего лица\" должен быть заполнен либо в фиксированном, либо в произвольном формате", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.AddressFix)}.{i.ToString()}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.AddressFree)}.{i.ToString()}", _err });

                    }
                    if (!string.IsNullOrWhiteSpace(accCp.AddressFix) && string.IsNullOrWhiteSpace(splitFix[7]))
                    {
                        // In the fixed form, part 7 (city) must be filled.
                        res.Add(new[] { "7.10", $"{GetRowHeader()}В фиксированном адресе контролирующего лица поле City (Город) должно быть заполнено", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.AddressFix)}.{i.ToString()}", _err });

                    }
                    if (!string.IsNullOrWhiteSpace(accCp.AddressCountryCode) && !_crsOthers.ExistsRefValue("d02", _rp.ReportId, accCp.AddressCountryCode))
                    {
                        res.Add(new[] { "Б2Н_34", $"{GetRowHeader()}Значение поля \"Код страны, ассоциированной с адресом\" отсутствует в допустимом списке значений для него: {accCp.AddressCountryCode ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.AddressCountryCode)}.{i.ToString()}", _err });

                    }
                    if (string.IsNullOrWhiteSpace(accCp.AddressCountryCode))
                    {
                        // The address country is required (7.14), and a filled one must be in d02
                        // (Б2Н_34).
                        res.Add(new[] { "7.14", $"{GetRowHeader()}Поле \"Код страны, ассоциированной с адресом контролирующего лица\", должно быть заполнено", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.AddressCountryCode)}.{i.ToString()}", _err });
                    }
                    if (!string.IsNullOrWhiteSpace(accCp.BirthData))
                    {

                        // Controlling-person birth dates have only a lower bound. A dd.MM.yyyy
                        // date from 01.01.1900 onwards passes even when it is later than the
                        // reporting year.
                        if (!DateTime.TryParseExact(splitBirthData[0], "dd.MM.yyyy", B2Culture.ClientCulture, DateTimeStyles.None, out DateTime res1) ||
                            res1 < Convert.ToDateTime("01.01.1900", B2Culture.ClientCulture))
                        { res.Add(new[] { "7.15", $"{GetRowHeader()}В поле \"Дата и место рождения\" указана несуществующая дата или её значение ранее 01.01.1900: {splitBirthData[0] ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.BirthData)}.{i.ToString()}", _err }); };

                    }
                    //"7.16"
                    if (accCp.AddressFix.IsCyrSymbol())
                    {
                        // The fixed address, its additional part and the free address are each
                        // scanned for Cyrillic.
                        res.Add(new[] { "7.16", $"{GetRowHeader()}Поле \"Адрес в фиксированном формате контролирующего лица\" содержит кириллические символы: {accCp.AddressFix ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.AddressFix)}.{i.ToString()}", _err });

                    }
                    //ESB ESB - 13579 
                    if (accCp.AddressFixAdd.IsCyrSymbol())
                    {
                        res.Add(new[] { "7.17", $"{GetRowHeader()}Поле \"Дополнительный Адрес в произвольном формате контролирующего лица\" содержит кириллические символы: {accCp.AddressFixAdd ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.AddressFixAdd)}.{i.ToString()}", _err });

                    }
                    if (accCp.AddressFree.IsCyrSymbol())
                    {
                        res.Add(new[] { "7.18", $"{GetRowHeader()}Поле \"Адрес в произвольном формате контролирующего лица\" содержит кириллические символы: {accCp.AddressFree ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.AddressFree)}.{i.ToString()}", _err });

                    }
                    if (!string.IsNullOrWhiteSpace(accCp.BirthData) && accCp.BirthData.IsCyrSymbol())
                    {
                        res.Add(new[] { "7.19", $"{GetRowHeader()}Поле \"Дата и место рождения\" содержит кириллические символы: {accCp.BirthData ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.BirthData)}.{i.ToString()}", _err });

                    }

                    if (splitBirthData[3] == "XX" || splitBirthData[3] == "ZZ")
                    {
                        // XX and ZZ are refused as birth countries.
                        res.Add(new[] { "7.19.1", $"{GetRowHeader()}В поле \"Дата и место рождения\" для кода страны места рождения контролирующего лица значения ХХ и ZZ не допускаются.", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.BirthData)}.{i.ToString()}", _err });
                    }

                    // ЕБС - 13579
                    if (!string.IsNullOrWhiteSpace(accCp.ReasonNoInnCode) && !_crsOthers.ExistsRefValue("ReasonNoINNFL", _rp.ReportId, accCp.ReasonNoInnCode))
                    {
                        res.Add(new[] { "Б2Н_35", $"{GetRowHeader()}Значение поля \"Причина непредоставления ИНН\" отсутствует в допустимом списке значений для него: {accCp.ReasonNoInnCode ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ReasonNoInnText)}.{i.ToString()}", _err });

                    }
                    if (string.IsNullOrWhiteSpace(accCp.Inn) && string.IsNullOrWhiteSpace(accCp.ReasonNoInnCode))
                    {
                        // The Russian INN and its reason are mutually exclusive: exactly one must
                        // be filled.
                        res.Add(new[] { "7.20", $"{GetRowHeader()}При незаполненном поле \"Российский ИНН\" обнаружено отсутствии допустимого кода причины непредставления. Введите причину из справочника вручную.", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ReasonNoInnText)}.{i.ToString()}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.Inn)}.{i.ToString()}", _err });

                    }
                    if (!string.IsNullOrWhiteSpace(accCp.Inn) && !string.IsNullOrWhiteSpace(accCp.ReasonNoInnCode))
                    {
                        res.Add(new[] { "7.21", $"{GetRowHeader()}При заполненном Российском ИНН поле причины не заполняется", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.Inn)}.{i.ToString()}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ReasonNoInnText)}.{i.ToString()}", _err });

                    }
                    //ESB-12584
                    if (string.IsNullOrWhiteSpace(splitBirthData[0]) && !_crsOthers.ExistsRefValue("ReasonNoBirth", _rp.ReportId, accCp.ReasonNoBirthData))
                    {
                        // A blank birth date passes only when ReasonNoBirthData is a value of the
                        // ReasonNoBirth reference.
                        res.Add(new[] { "7.22", $"{GetRowHeader()}Поле \"Дата рождения\" при отсутствии причины непредоставления (21, 23) должно быть заполнено", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ReasonNoBirthData)}.{i.ToString()}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.BirthData)}.{i.ToString()}", _err });

                    }
                    //ESB-12584
                    if (string.IsNullOrWhiteSpace(accCp.BirthData))
                    {
                        if ((accCp.ReasonNoBirthDataCode ?? "") == "23")
                        {
                            if ((acc.AccState ?? "") != "UnreportedAccount" && (acc.AccState ?? "") != "DormantAccount" && (acc.AccState ?? "") != "UndocumentedAccount")
                            {
                                // Reason code 23 without birth data is accepted only for the
                                // states UnreportedAccount, DormantAccount and
                                // UndocumentedAccount.
                                res.Add(new[] { "7.22.1", $"{GetRowHeader()}Причина непредоставления информации о дате и месте рождения с кодом 23 может указываться только для спящего/незадокументированного счета", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ReasonNoBirthData)}.{i.ToString()}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.BirthData)}.{i.ToString()}", _err });
                            }
                        }
                    }

                    //ESB-12584
                    if ((accCp.ReasonNoBirthDataCode ?? "") == "21")
                    {
                        if ((acc.CategoryAcc ?? "") != "2.0")
                        {
                            if (decimal.TryParse(acc.BallanceUsd, out decimal res1) && res1 > 250000)
                            {
                                // Reason 21 on an older contract is refused when BallanceUsd
                                // parses above 250000.
                                res.Add(new[] { "7.22.0", $"{GetRowHeader()}По ранее заключенному договору, совокупная стоимость которого превышает 250 тысяч долларов США, не может использоваться код причины непредоставления информации о Дате рождения (21): {acc.BallanceUsd ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ReasonNoBirthData)}.{i}", $"{nameof(CrsSheetEdit.BallanceUsd)}", $"{nameof(CrsSheetEdit.CategoryAccText)}", _err });
                            }
                        }
                    }

                    if (!string.IsNullOrWhiteSpace(accCp.BirthData) && !string.IsNullOrWhiteSpace(accCp.ReasonNoBirthData))
                    {
                        // Birth data and its reason are mutually exclusive.
                        res.Add(new[] { "7.23", $"{GetRowHeader()}При заполненной Дате и месте рождения поле причины не заполняется", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.BirthData)}.{i.ToString()}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ReasonNoBirthData)}.{i.ToString()}", _err });
                    }
                    if (!string.IsNullOrWhiteSpace(accCp.BirthData) && string.IsNullOrWhiteSpace(splitBirthData[1]) && string.IsNullOrWhiteSpace(splitBirthData[3]) && string.IsNullOrWhiteSpace(splitBirthData[4]))
                    {
                        // Filled birth data needs at least the city (part 1), the country code
                        // (part 3) or the former country name (part 4). A district alone is not
                        // enough.
                        res.Add(new[] { "7.23.1", $"{GetRowHeader()}В поле \"Дата и место рождения\" должны быть заполнены либо город рождения, либо информация о стране рождения", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.BirthData)}.{i.ToString()}", _err });
                    }
                    if (!string.IsNullOrWhiteSpace(accCp.ReasonNoIdDesc))
                    {
                        if ((accCp.ReasonNoId ?? "") != "10")
                        {
                            res.Add(new[] { "7.24", $"{GetRowHeader()}Поле \"Описание причины непредставления TIN\" заполняется только при указанном значении \"Иная причина\"", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ReasonNoIdText)}.{i.ToString()}", _err });

                        }
                    }
                    if (!string.IsNullOrWhiteSpace(accCp.ClNameType) && !_crsOthers.ExistsRefValue("dict_tipname_FL", _rp.ReportId, accCp.ClNameType))
                    {
                        // A filled name type must be in dict_tipname_FL.
                        res.Add(new[] { "7.24_1", $"{GetRowHeader()}Поле \"Тип имени клиента, выгодоприобретателя\" должно быть заполнено из справочника", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ClNameTypeText)}.{i.ToString()}", _err });

                    }
                    if (!string.IsNullOrWhiteSpace(accCp.TranslitType) && _year > 2021 && !_crsOthers.ExistsRefValue("TranslitType_ind", _rp.ReportId, accCp.TranslitType))
                    {
                        // The transliteration type is checked from the 2022 report on, and only
                        // when filled.
                        res.Add(new[] { "7.24_2", $"{GetRowHeader()}Поле \"Тип транслитерации имени\" должно быть не пустым и заполнено из справочника, начиная с отчета за 2022 год", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.TranslitType)}.{i.ToString()}", _err });

                    }
                    if (string.IsNullOrWhiteSpace(flName[2]))
                    {
                        // These part rules only test for presence. Cyrillic in the Latin name is
                        // caught for the whole string by 7.08.
                        res.Add(new[] { "7.25", $"{GetRowHeader()}В поле \"Имя контролирующего лица (на латинице)\" поле Имя должно быть заполнено", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ClNameLat)}.{i.ToString()}", _err });

                    }
                    if (string.IsNullOrWhiteSpace(flName[8]))
                    {
                        res.Add(new[] { "7.26", $"{GetRowHeader()}В поле \"Имя контролирующего лица (на латинице)\" поле Фамилия должно быть заполнено", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ClNameLat)}.{i.ToString()}", _err });

                    }
                    if (!string.IsNullOrWhiteSpace(flName[5]) && string.IsNullOrWhiteSpace(flName[4]))
                    {
                        // A middle-name type without the middle name is reported, as in 4.16.
                        res.Add(new[] { "7.27", $"{GetRowHeader()}В поле \"Имя контролирующего лица (на латинице)\" при заполненном типе отчества необходимо заполнить само Отчество", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ClNameLat)}.{i.ToString()}", _err });
                    }
                    if (string.IsNullOrWhiteSpace(accCp.NameClCyr) || accCp.NameClCyr.IsLatSymbol())
                    {
                        // The whole Cyrillic name must be filled and contain no Latin letters;
                        // 7.28.1 and 7.28.2 then require the surname and first name parts.
                        res.Add(new[] { "7.28", $"{GetRowHeader()}Поле \"Имя лица (на кириллице)\" должно быть заполнено и не содержать символов на латинице: {accCp.NameClCyr ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.NameClCyr)}.{i.ToString()}", _err });

                    }
                    if (string.IsNullOrWhiteSpace(flNameCyr[0]))
                    {
                        res.Add(new[] { "7.28.1", $"{GetRowHeader()}В поле \"Имя лица (на кириллице)\" поле \"Фамилия\" должно быть заполнено", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.NameClCyr)}.{i.ToString()}", _err });
                    }

                    if (string.IsNullOrWhiteSpace(flNameCyr[1]))
                    {
                        res.Add(new[] { "7.28.2", $"{GetRowHeader()}В поле \"Имя лица (на кириллице)\" поле \"Имя\" должно быть заполнено", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.NameClCyr)}.{i.ToString()}", _err });
                    }
                    //ESB-12584
                    if ((acc.CategoryAcc ?? "") == "2.0" || ((accCp.ReasonNoBirthDataCode ?? "") != "21" && (accCp.ReasonNoBirthDataCode ?? "") != "23"))
                    {
                        if (string.IsNullOrWhiteSpace(splitBirthData[0]))
                        {
                            // The birth date is required for new contracts, and for older ones
                            // unless reason 21 or 23 is given. An older contract with reason 21
                            // may leave it blank; a new one with 21 may not.
                            res.Add(new[] { "7.29", $"{GetRowHeader()}Поле \"Дата и место рождения\" при новом договоре (счета или его аналога) должно быть заполнено", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.BirthData)}.{i.ToString()}", _err });

                        }
                    }

                    if (!string.IsNullOrWhiteSpace(accCp.ConfirmDiffCountry) && !_crsOthers.ExistsRefValue("ConfirmCountryCode", _rp.ReportId, accCp.ConfirmDiffCountry))
                    {
                        res.Add(new[] { "Б2Н_36", $"{GetRowHeader()}Значение поля \"Подтверждение достоверности расхождения кода страны\" отсутствует в допустимом списке значений для него: {accCp.ConfirmDiffCountry ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ConfirmDiffCountryText)}.{i.ToString()}", _err });

                    }
                    if ((accCp.AddressCountryCode ?? "") != (accCp.CitizenShip ?? "") && string.IsNullOrWhiteSpace(accCp.ConfirmDiffCountry))
                    {
                        // A single address country is compared with a single residency here. DE
                        // against FR without confirmation is an error; DE against DE with a
                        // confirmation is a warning (7.31).
                        res.Add(new[] { "7.30", $"{GetRowHeader()}В поле \"Подтверждение достоверности расхождения кодов стран\" НЕОБХОДИМА ОТМЕТКА ОФР (коды расходятся)", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ConfirmDiffCountryText)}.{i.ToString()}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.CitizenShipText)}.{i.ToString()}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.AddressCountryCode)}.{i.ToString()}", _err });

                    }
                    if ((accCp.AddressCountryCode ?? "") == (accCp.CitizenShip ?? "") && !string.IsNullOrWhiteSpace(accCp.ConfirmDiffCountry))
                    {
                        res.Add(new[] { "7.31", $"{GetRowHeader()}*** ПРЕДУПРЕЖДЕНИЕ *** В поле \"Подтверждение достоверности расхождения кодов стран\" НЕТ НЕОБХОДИМОСТИ ПОДТВЕРЖДЕНИЯ ОФР (есть совпадение кодов)", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ConfirmDiffCountryText)}.{i.ToString()}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.CitizenShipText)}.{i.ToString()}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.AddressCountryCode)}.{i.ToString()}", _warn });

                    }
                    if (splited[1] == "XX")
                    {
                        if ((acc.CategoryAcc ?? "") == "2.0")
                        {
                            if ((accCp.ReasonNoId ?? "") == "22")
                            {
                                // A number of XX on a new (2.0) contract may not use reason 22.
                                res.Add(new[] { "7.32", $"{GetRowHeader()}При значении номера XX для новых договоров Причина непредставления номера не должно быть Согласно пункту 13 Положения № 693)", $"{nameof(CrsSheetEdit.ControlPersons)}.ReasonNoIdText.{i.ToString()}", _err });
                            }
                        }
                    }
                    if (!_crsOthers.ExistsRefValue("ResIndiciaInd", _rp.ReportId, accCp.DetectionCode))
                    {
                        // DetectionCode goes to the ResIndiciaInd lookup even when it is blank.
                        res.Add(new[] { "7.32.1", $"{GetRowHeader()}Значение поля \"Признак выявления связи с иностранным государством\" должно заполняться из справочника: {accCp.DetectionCode ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.DetectionCode)}.{i.ToString()}", _err });
                    }

                    if (splited[1] == "XX" && (string.IsNullOrWhiteSpace(accCp.ResultCode) || !_crsOthers.ExistsRefValue("RequestResult", _rp.ReportId, accCp.ResultCode)))
                    {
                        // A number of XX requires a request-result code from RequestResult.
                        res.Add(new[] { "7.32.2", $"{GetRowHeader()}Значение поля \"Код результата запроса о налоговом резидентстве \" должно заполняться из справочника: {accCp.ResultCode ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ResultCode)}.{i.ToString()}", _err });
                    }


                    if (splited[1] == "XX" && string.IsNullOrWhiteSpace(accCp.Dul) && string.IsNullOrWhiteSpace(accCp.Inn))
                    {
                        // ESB-12686
                        if ((acc.AccState ?? "") != "DormantAccount" && (acc.AccState ?? "") != "UndocumentedAccount")
                        {
                            // A number of XX with neither an identity document nor an INN is
                            // reported unless the account is dormant or undocumented.
                            res.Add(new[] { "7.32.3", $"{GetRowHeader()}При значении номера TIN=XX и элемент TINRus (Российский ИНН) не заполнен, \"Иностранный документ, удостоверяющий личность\" должно быть заполнено", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.Dul)}.{i.ToString()}", _err });

                        }
                    }
                    // ESB-12651 + 10 код
                    if (string.IsNullOrWhiteSpace(splited[1]) && accCp.ResultCode != "04" && accCp.ResultCode != "06" && string.IsNullOrWhiteSpace(accCp.Dul))
                    {
                        // An empty number part, as opposed to XX, also needs an identity document
                        // unless the request result is 04 or 06.
                        res.Add(new[] { "7.32.3.1", $"{GetRowHeader()}при пустом значении номера TIN и Кодом результата запроса о налоговом резидентстве НЕ равном 04 или 06, поле \"Иностранный документ, удостоверяющий личность физического лица\" должно быть заполнено для данной юрисдикции", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.Dul)}.{i.ToString()}", _err });
                    }

                    if (!string.IsNullOrWhiteSpace(accCp.Dul))
                    {
                        if (string.IsNullOrWhiteSpace(documentSplit[0]))
                        {
                            // The document string splits as in VerifyDul: 0 number, 1 type
                            // (TypeDUL), 2 issuing country (d02).
                            res.Add(new[] { "7.32.4", $"{GetRowHeader()}В столбце \"Иностранный документ, удостоверяющий личность\" поле \"Номер документа\" должно быть заполнено", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.Dul)}.{i.ToString()}", _err });
                        }
                        if (!_crsOthers.ExistsRefValue("TypeDUL", _rp.ReportId, documentSplit[1]))
                        {
                            res.Add(new[] { "7.32.5", $"{GetRowHeader()}В столбце \"Иностранный документ, удостоверяющий личность\" поле \"Тип документа\" должно быть не пустым и заполнено из справочника: {documentSplit[1] ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.Dul)}.{i.ToString()}", _err });
                        }
                        if (!_crsOthers.ExistsRefValue("d02", _rp.ReportId, documentSplit[2]))
                        {
                            res.Add(new[] { "7.32.6", $"{GetRowHeader()}В столбце \"Иностранный документ, удостоверяющий личность\" поле \"Код страны\" должно быть не пустым и заполнено из справочника: {documentSplit[2] ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.Dul)}.{i.ToString()}", _err });
                        }
                    }
                    if (_crsOthers.GetRefValue("JurisProp", _rp.ReportId, splited[0], false, 5) == "1")
                    {
                        if (string.IsNullOrWhiteSpace(accCp.ResultOffshorCode) || !exExt)
                        {
                            // When the JurisProp value fetched with index 5 for the issuing
                            // country is "1", the offshore result must be filled and every code in
                            // it valid.
                            res.Add(new[] { "7.32.7", $"{GetRowHeader()}Необходимо из справочника заполнить результат запроса по офшорной юрисдикции: {accCp.ResultOffshorCode ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ResultOffshorCode)}.{i.ToString()}", _err });
                        }

                    }
                    if (acc.ControlPersons.Count == 1 && accCp.CitizenShip == "RU")
                    {
                        // Count == 1 here refers to the number of controlling persons on the
                        // account, not to residency entries.
                        res.Add(new[] { "7.32.8", $"{GetRowHeader()}У контролирующдего лица  НЕ должно быть только юрисдикция России: {accCp.CitizenShip ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.CitizenShip)}.{i.ToString()}", _err });

                    }
                    if (acc.ControlPersons.Count == 1 && _crsOthers.GetRefValue("JurisProp", _rp.ReportId, splited[0], false, 5) == "1" && _liscRoffsor.Intersect(ResultOffshor).Any())
                    {
                        // With one controlling person and an offshore issuing country, offshore
                        // codes 01 to 04 are refused.
                        res.Add(new[] { "7.32.9", $"{GetRowHeader()}Для поля \"Код результата запроса по офшорной юрисдикции\" использование кодов 01,02,03,04 возможно только при наличии второй юрисдикции (кроме XX и ZZ).", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ResultOffshorCode)}.{i.ToString()}", _err });
                    }
                    if (!string.IsNullOrWhiteSpace(accCp.Dul) && (documentSplit[2] != accCp.CitizenShip))
                    {
                        // The country that issued the identity document must equal the person's
                        // residency.
                        res.Add(new[] { "7.32.10", $"{GetRowHeader()}Cтрана, выдавшая ДУЛ должна быть страной юрисдикции, коды не совпадают: {documentSplit[2]} и {accCp.CitizenShip ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.Dul)}.{i.ToString()}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.CitizenShip)}.{i.ToString()}", _err });

                    }

                    #region Справочники-Доп_проверки

                    if (!string.IsNullOrWhiteSpace(accCp.Id))
                    {
                        if (accCp.Id.ToCharArray().Count(c => c == '/') != 1)
                        {
                            // Exactly one "/" is required, counted directly on the characters of
                            // Id.
                            res.Add(new[] { "Б2Н_37", $"{GetRowHeader()}Поле \"Идентификационный номер\" должно состоять из 2 разделённых знаком \"/\" частей: кода страны и номера: {accCp.Id ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.Id)}.{i.ToString()}", _err });
                        }
                    }

                    if (!DelimiterUtils.VerifyCountDelimeter(accCp.AddressFix, (short)8, ",", "~"))
                    {
                        // The fixed address must have 8 separators (9 parts), birth data 4 (5
                        // parts), the Latin name 12 (13 parts) and the Cyrillic name 2 (3 parts).
                        res.Add(new[] { "Б2Н_38", $"{GetRowHeader()}Поле \"Адрес в фиксированном формате контролирующего лица\" должно состоять из 9 разделённых знаком \"~\" частей: улица, номер дома, номер квартиры или офиса, этаж, район или регион, а/я, почтовый индекс, город, край или республика: {accCp.AddressFix ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.AddressFix)}.{i.ToString()}", _err });

                    }
                    if (!string.IsNullOrWhiteSpace(splitBirthData[3]) && !_crsOthers.ExistsRefValue("d02", _rp.ReportId, splitBirthData[3]))
                    {
                        res.Add(new[] { "Б2Н_39", $"{GetRowHeader()}В поле \"Дата и место рождения\" код страны отсутствует в допустимом списке значений для него: {splitBirthData[3] ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.BirthData)}.{i.ToString()}", _err });

                    }
                    if (!DelimiterUtils.VerifyCountDelimeter(accCp.BirthData, (short)4, ",", "~"))
                    {
                        res.Add(new[] { "Б2Н_40", $"{GetRowHeader()}Поле \"Дата и место рождения\" должно состоять из 5 разделённых знаком \"~\" частей: дата рождения, город, район города, код страны или прежнее название страны: {accCp.BirthData ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.BirthData)}.{i.ToString()}", _err });

                    }
                    if (!DelimiterUtils.VerifyCountDelimeter(accCp.ClNameLat, (short)12))
                    {
                        res.Add(new[] { "Б2Н_41", $"{GetRowHeader()}Поле \"Имя контролирующего лица (на латинице)\" должно состоять из 13 разделённых знаком \",\" частей: титул перед именем, обращение, имя, тим имени, отчество, тип отчества, приставка имени, тип приставки, фамилия, тип фамилии, поколение, инициалы, комментарии: {accCp.ClNameLat ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.ClNameLat)}.{i.ToString()}", _err });

                    }
                    if (!DelimiterUtils.VerifyCountDelimeter(accCp.NameClCyr, (short)2))
                    {
                        res.Add(new[] { "Б2Н_42", $"{GetRowHeader()}Поле \"Имя лица (на кириллице)\" должно состоять из 3 разделённых знаком \",\" частей: фамилия, имя, отчество: {accCp.NameClCyr ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.NameClCyr)}.{i.ToString()}", _err });

                    }
                    if (!string.IsNullOrWhiteSpace(accCp.IdType))
                    {
                        if (!_crsOthers.ExistsRefValue("Type_TIN", _rp.ReportId, accCp.IdType))
                        {
                            // A filled IdType must be in Type_TIN.
                            res.Add(new[] { "Б2Н_43", $"{GetRowHeader()}Значение поля \"Тип используемого идентификатора\" отсутствует в допустимом списке значений для него: {accCp.IdType ?? ""}", $"{nameof(CrsSheetEdit.ControlPersons)}.{nameof(CrsControlPersonEdit.IdType)}.{i.ToString()}", _err });

                        }
                    }

                    #endregion
                    i++;
                }
            }
            // Resetting the controlling-person fields makes later headers fall back to the address
            // or TIN label, or to none.
            _currentRowCp = -1;
            _currentCp = "";
            #endregion
            return res;
        }

        /// <summary>
        /// Counts the entries of _listJoint whose account number equals accNo by ordinal string
        /// comparison. The IsJoint flag is not read.
        /// </summary>
        private int GetCountAcc(string accNo)
        {
            return _listJoint.Count(c => c.Item1 == accNo);
        }

        #region
        /// <summary>
        /// Builds the " * ...: " prefix of every message from the shared state. An individual with
        /// _isBd false, row 3, no controlling person and _currentTin "FR_FR/123" gives " * Счета
        /// ФЛ, Поле №3, ТИН  (FR_FR/123): ". At most one item label is printed, in the order
        /// controlling person, address, TIN.
        /// </summary>
        private string GetRowHeader()
        {

            var res = new StringBuilder().Append(" * ");

            if (_isUl)
            {
                res.Append("Счета ЮЛ");
            }
            else if (_isFl)
            {
                res.Append("Счета ФЛ");
            }
            else
            {
                // When neither client-kind flag is set, the header ends here with no row number,
                // no item label and no trailing colon.
                res.Append("Заголовок документа");
                return res.ToString();
            }
            if (!_isBd)
            {
                res.Append(", Поле №").Append(_currentRow);
            }
            // -1 means outside the controlling-person loop, and 0 prints the label alone.
            if (_currentRowCp != -1 && _currentRowCp != 0)
            {
                res.Append(", контролирующие лица, Поле №").Append(_currentRowCp).Append(" (" + _currentCp + ")");
            }
            else if (_currentRowCp == 0)
            {
                res.Append(", контролирующие лица").Append(" (" + _currentCp + ")");
            }
            else if (!string.IsNullOrWhiteSpace(_currentAdress))
            {
                res.Append(", адрес ").Append(" (" + _currentAdress + ")");
            }
            else if (!string.IsNullOrWhiteSpace(_currentTin))
            {
                res.Append(", ТИН ").Append(" (" + _currentTin + ")");
            }

            res.Append(": ");
            return res.ToString();
        }
        #endregion

        #region Регулярные выражения
        /// <summary>
        /// A new Regex is built from the pattern on every call. IsMatch succeeds on a match
        /// anywhere in val unless the pattern is anchored; an invalid pattern or a null argument
        /// throws.
        /// </summary>
        private bool RegExpVerify(string val, string pattern)
        {
            var regex = new Regex(pattern);
            return regex.IsMatch(val);
        }
        #endregion

        #region справочники
        /// <summary>
        /// Верификация формата ID ТИНа
        /// </summary>
        /// <param name="refName"></param>
        /// <param name="country">Код страны</param>
        /// <param name="val">Значение</param>
        /// <returns></returns>
        private bool VerifyFormatId(string refName, string country, string val)
        {
            // The reference value stored under the key is used as a regular expression. When the
            // lookup returns the key itself, the value is accepted without any pattern check.
            // Otherwise val must match: with a pattern "^[0-9]{11}$", "12345678901" passes and
            // "1234" fails.
            var relGetRef = _crsOthers.GetRefValue(refName, _rp.ReportId, country, false);
            if (relGetRef == country)
            {
                return true;
            }

            return RegExpVerify(val, relGetRef);
        }
        #endregion
        #endregion
    }
}
