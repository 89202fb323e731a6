/*
 * Validates identifier codes and resolves reference names for report calculation functions. The
 * static checks cover INN, KPP, Belarusian UNP, SNILS and a bank account against its BIK. Each
 * returns an empty string or true when the value passes and a Russian message otherwise; CheckUnp
 * picks the legal-entity or the individual checksum routine from the first two characters.
 * GetDictElement maps a reference name and code to a display name by fetching data through the
 * CSLA DataPortal. The instance methods each take one argument string, most read the current
 * report context from RepPar, and they return strings or B2List row tables.
 */
using System;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml.Linq;
using B2TinChecker.Lib;
using Csla;
using NLog;
using DrasaVex.Client.Main.Controller.Calculate.Args;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.Calculate.List;
using DrasaVex.Domain.CrsDocument.Info;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.DocumentLight.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NsiCbc.Info;
using DrasaVex.Domain.NsiCbc.Criteria;
using DrasaVex.Domain.NsiCountry.Info;
using DrasaVex.Domain.NsiCurrency.Info;
using DrasaVex.Domain.NsiOkfs.Info;
using DrasaVex.Domain.NsiOkopf.Info;
using DrasaVex.Domain.NsiOkpd2.Info;
using DrasaVex.Domain.NsiOkved.Info;
using DrasaVex.Domain.NsiRegion.Info;
using DrasaVex.Domain.ReportPeriod.Info;
using DrasaVex.Domain.ReportStreamOfrLicense.Edit;
using DrasaVex.Domain.StateAgencyOffice.Info;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Domain.CrsDocument.Criteria;

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions
{
    /// <summary>
    /// Базовые функции
    /// </summary>
    public partial class B2BaseFunctions
    {
        #region Методы

        #region Проверки данных

        /// <summary>
        /// Проверка правильности введенного кода ИНН
        /// </summary>
        /// <param name="val">Строковое представление кода</param>
        /// <returns></returns>
        public static string CheckInn(string val)
        {
            // Returns an empty string when the value passes, otherwise the message of the first
            // failing rule. An empty input passes the digit test, because All is true on an empty
            // sequence, and then fails the length test.
            var result = "";
            if (!val.All(Char.IsDigit))
                result = "ИНН = [" + val + "] не число";
            else if (val.Length < 10)
                result = "ИНН = [" + val + "] содержит менее 10 знаков";
            else
            {
                // Ten-digit and longer values both go to InnCrcValidate; the branches differ only
                // in the message, so an 11-digit value is reported with the 12-character wording.
                if (val.Length > 10)
                {
                    if (InnCrcValidate(val)==false)
                        result = "Неверный ИНН = [" + val + "], количество знаков не 12 или неверно контрольное число";
                }
                else
                {
                    if (InnCrcValidate(val)==false)
                        result = "Неверный ИНН = [" + val + "], неверно контрольное число";
                }
            }
            return result;
        }
        /// <summary>
        /// Проверка правильности введенного кода КПП
        /// </summary>
        /// <param name="val">Строковое представление кода</param>
        /// <returns></returns>
        public static string CheckKpp(string val)
        {
            // Only digit content and exact length are checked, with no checksum; an empty string
            // reaches the length message.
            var result = "";
            if (!val.All(Char.IsDigit))
                result = "КПП = [" + val + "] не число";
            else if (val.Length != 9)
                result = "КПП = [" + val + "] содержит не 9 знаков";
            return result;
        }
        /// <summary>
        /// Проверка контрольного числа УНП ФЛ
        /// </summary>
        /// <param name="sUnp"></param>
        /// <returns></returns>
        public static string InnCrcBelFLValidate(string sUnp)
        {
            var result = "";

            // Weights for the nine-character code: the letters at positions 1 and 2 are turned
            // into numbers, then positions 1 to 8 are multiplied by these weights in order and the
            // sum is taken modulo 11.
            var factorUnp1 = new[] { 29, 23, 19, 17, 13, 7, 5, 3 };
            var baseTable = new[] { 10, 11, 12, 14, 17, 20, 22 };
            var idxList = new[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9 };
            int crcSum;
            int valueSum = 0;
            int i;
            int crcValue;
            // Each Cyrillic letter is followed by its Latin look-alike, so IndexOf divided by 2
            // gives the same number for either alphabet. For example, Cyrillic "В" at index 2 and
            // Latin "B" at index 3 both give 1. The first position accepts seven letters, the
            // second ten.
            var elementUnp = new[] { "А", "A", "В", "B", "С", "C", "Е", "E", "Н", "H", "К", "K", "М", "M" };
            var elementUnp2 = new[] { "А", "A", "В", "B", "С", "C", "Е", "E", "Н", "H", "К", "K", "М", "M","О","O","Р","P","Т","T" };
            var lstUnp1 = elementUnp.ToList();
            var lstUnp2 = elementUnp2.ToList();
            // Expects at least nine characters, which CheckUnp ensures before calling.
            if (!lstUnp1.Contains(sUnp.Substring(0, 1))) { result = "УНПфл = [" + sUnp + "] неверная 1-я цифра"; } 
            else if (!lstUnp2.Contains(sUnp.Substring(1,1))) { result = "УНПфл = [" + sUnp + "] неверная 2-я цифра"; }
            else
            {
                // The first letter contributes (i + baseTable[i]) * 29; for example, "A" gives i =
                // 0 and 10 * 29 = 290.
                i = lstUnp1.IndexOf(sUnp.Substring(0, 1)) / 2;
                valueSum = valueSum + (i + baseTable[i]) * factorUnp1[0];
                // The second letter contributes (i + idxList[i]) * 23, which is 2i * 23 because
                // idxList[i] equals i; for example, "B" gives 2 * 23 = 46.
                i = lstUnp2.IndexOf(sUnp.Substring(1, 1)) / 2;
                valueSum = valueSum + (i + idxList[i]) * factorUnp1[1];
                // Digits at positions 3 to 8 use weights 19, 17, 13, 7, 5, 3. For "AB1234564" the
                // sum is 290 + 46 + 163 = 499, and 499 % 11 = 4 matches the last digit, so the
                // code passes.
                for (i = 2; i < 8; i++)
                {
                    valueSum = valueSum + (sUnp[i] - '0') * factorUnp1[i];
                }
                // A remainder of 10 can never equal a single check digit, so such codes always
                // fail.
                crcSum = valueSum % 11;
                crcValue = sUnp[8] - '0';
                if (crcValue != crcSum) { result = "УНПфл = [" + sUnp + "] неправильный контрольный разряд"; }
            }
            return result;
        }

        /// <summary>
        /// Проверка контрольного числа УНП
        /// </summary>
        /// <param name="sUnp"></param>
        /// <returns></returns>
        public static string InnCrcBelULValidate(string sUnp)
        {
            var result="";

            var 	factorUnp1 = new int[]{ 29, 23, 19, 17, 13, 7, 5, 3 };
            int crcSum;
            int crcValue;
            int valueSum;
            // Only the range of the first digit is checked here; CheckUnp has already confirmed
            // that all nine characters are digits.
            var firstDigit = sUnp[0] - '0';
            if (firstDigit<1 || firstDigit>8) { result = "УНПюл = [" + sUnp + "] неверная 1-я цифра"; } else
            {
                valueSum = 0;
                // The eight leading digits are weighted, summed modulo 11 and compared with the
                // ninth. For "100000007", 1 * 29 = 29 and 29 % 11 = 7, so it passes. As in the
                // individual check, a remainder of 10 never matches.
                for (int i =0;i<8;i++) valueSum = valueSum + (sUnp[i] - '0')*factorUnp1[i];
                crcSum = valueSum%11;
                crcValue = sUnp[8] - '0';
                if (crcValue!=crcSum) { result = "УНПюл = [" + sUnp + "] неправильный контрольный разряд"; }
            }
            return result;
        }

        /// <summary>
        /// Decides the payer type from the first two characters, checks that the relevant part is
        /// numeric, and runs the matching checksum only while no earlier message is set.
        /// </summary>
        public static string CheckUnp(string unp)
        {
            var tipIP = "Юр";
            var result = "";
            // The type detection and numeric checks below still run after this message and may
            // replace it, but the checksum step is skipped because result is no longer empty.
            if (unp.Length != 9)
            {
                result = "УНП = [" + unp + "] содержит не 9 знаков";
            }else
            if (unp=="000000000")
            {
                result = "УНП = [" + unp + "] неверно";
            }else
            if (unp.Substring(0,2).All(Char.IsDigit))
            {
                tipIP = "Юр";
            }
            else
            {
                tipIP = "Физ";
            }
            if (tipIP == "Юр" && !unp.All(Char.IsDigit))
                result = "УНП = [" + unp + "] не число";
            else
            if (tipIP == "Физ" && !unp.Substring(2, 7).All(Char.IsDigit))
                result = "УНП(3-7) = [" + unp + "] не число";
            // Result is still empty here only when the length, zero and numeric checks passed, so
            // the checksum routines can index all nine characters.
            if (result == "")
            {
                if (tipIP == "Юр") result = InnCrcBelULValidate(unp);
                if (tipIP == "Физ") result = InnCrcBelFLValidate(unp);
            }				
            return result;
        }

        #endregion

        /// <summary>
        /// Получить значение элемента справочника
        /// </summary>
        /// <param name="dictName">Имя справочника</param>
        /// <param name="dictCode">Код элемента</param>
        /// <param name="bDate">Дата начала действия кода</param>
        /// <param name="eDate">Дата окончания действия кода</param>
        /// <returns></returns>
        public static string GetDictElement(string dictName, string dictCode, DateTime? bDate = null, DateTime? eDate = null)
        {
            // The name is stripped of leading and trailing '#' and upper-cased, so "#okved#"
            // selects the OKVED case; the Cyrillic aliases lead to the same lookups. An unknown
            // name returns null.
            var tDictName = dictName.Trim(new char[] { '#' }).ToUpper();
            switch (tDictName)
            {
                case "R_REGION":
                    {
                        // Each list case fetches the whole list and filters it by code; a missing
                        // code returns null. Here the short name is preferred over the full name
                        // when it is not blank.
                        var tRegions = RegionInfoList.GetAllRegions();
                        var tRegionEnum = tRegions.Where(c => c.Code == dictCode);
                        if (tRegionEnum.Count() == 0)
                            return null;
                        if (!String.IsNullOrWhiteSpace(tRegionEnum.FirstOrDefault().ShortName))
                            return tRegionEnum.FirstOrDefault().ShortName;
                        else
                            return tRegionEnum.FirstOrDefault().FullName;
                    }
                case "COUNTRY":
                    {
                        var tCountryList = DataPortal.Fetch<CountryInfoList>();
                        var tCountry = tCountryList.Where(c => c.NumberCode == dictCode);
                        if (tCountry.Count() == 0)
                            return null;
                        return tCountry.FirstOrDefault().ShortName;
                    }
                case "CURRENCY_DIG":
                    {
                        var tCurrancyList = DataPortal.Fetch<NsiCurrencyInfoList>();
                        var tCurrancy = tCurrancyList.Where(c => c.NumCode == dictCode);
                        if (tCurrancy.Count() == 0)
                            return null;
                        return tCurrancy.FirstOrDefault().CurrName;
                    }
                case "OKFS":
                case "ОКФС":
                    {
                        var tOkfsList = DataPortal.Fetch<OkfsInfoList>();
                        var tOkfs = tOkfsList.Where(c => c.Code == dictCode);
                        if (tOkfs.Count() == 0)
                            return null;
                        return tOkfs.FirstOrDefault().Name;
                    }
                case "OKOPF":
                case "ОКОПФ":
                    {
                        var tOkopfList = DataPortal.Fetch<OkopfInfoList>();
                        var tOkopf = tOkopfList.Where(c => c.Code == dictCode);
                        if (tOkopf.Count() == 0)
                            return null;
                        return tOkopf.FirstOrDefault().Name;
                    }
                case "OKVED":
                case "ОКВЭД":
                    {
                        var tOkvedList = DataPortal.Fetch<OkvedInfoList>();
                        var tOkved = tOkvedList.Where(c => c.Code == dictCode);
                        if (tOkved.Count() == 0)
                            return null;
                        return tOkved.FirstOrDefault().Name;
                    }
                case "KBK":
                case "КБК":
                    {
                        // Missing dates widen the search to DateTime.MinValue and MaxValue, and
                        // the FullName of the single element fetched by these criteria is
                        // returned.
                        var jur_lvl= default(int?);
                        var startDate = bDate ?? DateTime.MinValue;
                        var current = DataPortal.Fetch<NsiCbcInfo>(new NsiCbcCriteria(jur_lvl, startDate, eDate == null ? DateTime.MaxValue : (DateTime)eDate, dictCode));
                        return current.FullName;
                    }
                case "OKPD2":
                case "ОКПД2":
                    {
                        var tOkpd2List = DataPortal.Fetch<NsiOkpd2Info>().Okpd2;
                        var tOkpd2 = tOkpd2List.Where(c => c.Code == dictCode);
                        if (tOkpd2.Count() == 0)
                            return null;
                        return tOkpd2.FirstOrDefault().CodeName;
                    }
                case "TAX_INSP":
                case "TAXINSP":
                case "ИФНС":
                case "ИМНС":
                    {
                        // Looked up by code with StateAgencyType.Unknown; FullName is preferred,
                        // and Name is used when FullName is null.
                        var tOrgan = DataPortal.Fetch<StateAgencyOfficeInfo>(new DrasaVex.Domain.StateAgencyOffice.Criteria.GetByCodeCriteria(dictCode, StateAgencyType.Unknown));
                        if (tOrgan == null)
                            return null;
                        return tOrgan.FullName ?? tOrgan.Name;
                    }
                default: return null;
            }
        }

        /// <summary>
        /// Creates a new B2TinCheckerCom on each call and forwards every input; the return code and
        /// each out message come unchanged from CheckTin.
        /// </summary>
        public static int VerifyTin(string country, string tin, string taxPayerType, string gender, string bornDate, out string outMsg,
        out string outStep1, out string outStep2, out string outStep3, out string outCheckType, out string outCheckGender, out string outCheckDate)
        {
            var tB2TinChecker = new B2TinCheckerCom();
            return tB2TinChecker.CheckTin(country, tin, taxPayerType, gender, bornDate, out outMsg, out outStep1, out outStep2, out outStep3, out outCheckType, out outCheckGender, out outCheckDate);
        }

        public static string CheckSnilsInternal(string snils)
        {
            // Пустая строка или null — допустимо
            if (string.IsNullOrWhiteSpace(snils))
                return "";

            // Удаляем все нецифровые символы
            string digits = Regex.Replace(snils, @"[^\d]", "");

            // СНИЛС должен содержать ровно 11 цифр
            if (digits.Length != 11)
                return "СНИЛС должен состоять из 11 цифр.";

            // Все цифры не должны быть одинаковыми
            if (Regex.IsMatch(digits, @"^(\d)\1{10}$"))
                return "СНИЛС не может состоять из одинаковых цифр.";

            // Первые 9 цифр — номер застрахованного лица
            long number = long.Parse(digits.Substring(0, 9));

            // Если номер меньше или равен 001-001-998, контрольное число не проверяется
            if (number <= 1001998L)
                return "";

            // Расчёт контрольной суммы
            int sum = 0;
            // Weights run from 9 down to 1. For "112233445" the sum is 9+8+14+12+15+12+12+8+5 =
            // 95, so the check part must be "95".
            for (int i = 0; i < 9; i++)
            {
                int digit = digits[i] - '0';
                sum += digit * (9 - i);
            }

            // Определяем контрольное число по правилам
            int checkSum = 0;
            // A sum below 100 is itself the check number, and 100 or 101 gives 0. Larger sums are
            // reduced modulo 101 and the same rule is applied, so 205 % 101 = 3 gives "03".
            if (sum < 100)
            {
                checkSum = sum;
            }
            else if (sum == 100 || sum == 101)
            {
                checkSum = 0;
            }
            else
            {
                // Берём остаток от деления на 101
                int mod = sum % 101;
                if (mod < 100)
                {
                    checkSum = mod;
                }
                else if (mod == 100 || mod == 101)
                {
                    checkSum = 0;
                }
                
            }

            // The last two digits are compared as a number, so "07" matches a computed 7; the
            // message formats both sides with two digits.
            int expected = int.Parse(digits.Substring(9, 2));
            if (checkSum != expected)
            {
                return $"Неверное контрольное число СНИЛС (ожидалось {checkSum:D2}, получено {expected:D2}).";
            }
            // Успешно
            return "";
        }

        public static bool CheckRsInternal(string rs, string bik, bool ctrlRs, out string error)
        {
            // Null inputs become empty strings and surrounding spaces are removed, so a null BIK
            // reports the BIK length message first.
            error = "";
            rs = (rs ?? "").Trim();
            bik = (bik ?? "").Trim();

            // --- Проверка длины ---
            if (bik.Length != 9)
            {
                error = "БИК не 9-значный.";
                return false;
            }
            if (rs.Length != 20)
            {
                error = "Счет не 20-значный.";
                return false;
            }

            // With ctrlRs false, only the two lengths are checked.
            if (!ctrlRs)
                return true; // пропускаем дополнительную проверку

            // --- Если 6-й символ — буква, заменяем его на цифру ---
            char sixth = rs[5];
            // A letter in the sixth position is replaced by its index in the Latin or Cyrillic
            // table, so Latin "C" and Cyrillic "С" both become '2'. Any other non-digit rejects
            // the account.
            if (!char.IsDigit(sixth))
            {
                // Таблица соответствия латинских и русских букв
                const string lat = "ABCEHKMPTX";
                const string rus = "АВСЕНКМРТХ";
                int idx = lat.IndexOf(sixth);
                if (idx >= 0)
                {
                    var arr = new StringBuilder(rs);
                    arr[5] = idx.ToString()[0];
                    rs = arr.ToString();
                }
                else
                {
                    int idxRus = rus.IndexOf(sixth);
                    if (idxRus >= 0)
                    {
                        var arr = new StringBuilder(rs);
                        arr[5] = idxRus.ToString()[0];
                        rs = arr.ToString();
                    }
                    else
                    {
                        error = "Неверный код клиринговой валюты (6-й символ счета).";
                        return false;
                    }
                }
            }

            // --- расчет контрольного числа ---
            int[] weights = new int[] { 7, 1, 3 };

            // Подготавливаем последние 3 цифры БИК
            string bikLast3 =
                bik.Substring(6, 2) == "00"
                    ? "0" + bik.Substring(4, 2)  // если 7-8-й символы "00", берем 5-6-й с ведущим нулем
                    : bik.Substring(6, 3);       // иначе последние 3 цифры

            // Считаем контрольную сумму
            int np = 0;

            // Для последних 3 цифр БИК
            for (int i = 0; i < 3; i++)
            {
                // BIK part: when BIK digits 7–8 are "00", "0" plus digits 5–6 is used, so
                // "044030000" gives "030"; otherwise the last three digits are used, so
                // "044525225" gives "225". These digits are weighted 7, 1, 3.
                int digit = bikLast3[i] - '0';
                int w = weights[i];
                np += (digit * w) % 10;
            }

            // Account digits are weighted 7, 1, 3 repeating from the first digit, and each product
            // is cut to its last digit before adding, so digit 9 with weight 7 adds 3. The account
            // passes when the BIK and account total ends in 0.
            for (int i = 0; i < 20; i++)
            {
                int digit = rs[i] - '0';
                int w = weights[i % 3];
                np += (digit * w) % 10;
            }

            // --- Проверка итога ---
            bool isValid = (np % 10) == 0;
            if (!isValid)
                error = "Неверное контрольное число счета.";

            return isValid;
        }

        /// <summary>
        /// Instance numbers below 1 are reported as "1": 0 gives "1" and 3 gives "3". The argument
        /// is unused.
        /// </summary>
        public object DocumentInstance(string arg)
        {
            return (RepPar.InstanceNumber < 1 ? 1 : RepPar.InstanceNumber).ToString();
        }

        public object OfficialsData(string arg)
        {
            var tArgs = GetArgs(arg, "000", true);

            // At least three arguments are required; with fewer the method returns null.
            if (tArgs.Count() < 3)
                return null;

            // When the first argument names a registered base function, matched after
            // upper-casing, that function is invoked with "0". Its result text replaces the
            // argument, or an empty string when the result is null. Otherwise the argument is
            // resolved through GetVal.
            if (B2BaseFunctionList.ListOfFunctions.Keys.Contains(tArgs[0].ToUpper()))
                tArgs[0] = (Methods[B2BaseFunctionList.ListOfFunctions[tArgs[0].ToUpper()]].Invoke(this, new object[] { "0" }) ?? "").ToString();
            else
                tArgs[0] = GetVal(tArgs[0], true, ArgTypeEnum.All);
            var logger = LogManager.GetCurrentClassLogger();
            // Null arguments are logged as the placeholders n0, n1 and n2, so the log line always
            // has three parts.
            logger.Info((tArgs[0] ?? "n0") + "/" + (tArgs[1] ?? "n1") + "/" + (tArgs[2] ?? "n2"));
            // The three arguments go to Cl.GetEmployeValue, and its result is logged and returned
            // unchanged.
            var tRez = Cl.GetEmployeValue(tArgs[0], tArgs[1], tArgs[2]);
            
            logger.Info("Результат: " + (tRez ?? ""));
            return tRez;
        }

        public object OfficialBossID(string arg)
        {
            // The argument is unused; the current RepPar.SubjectId is passed to Cl.GetBossId.
            return Cl.GetBossId(RepPar.SubjectId);
        }

        public object ListOfrLicenses(string arg)
        {
            // Builds one row per license of the current report stream. Each row has seven cells
            // keyed by fresh GUIDs, so the keys differ on every call.
            var licences = DataPortal.Fetch<ReportStreamOfrLicenseEditList>(RepPar.ReportStreamId);
            var lst = new B2List();
            foreach (var lic in licences)
            {
                var row = new B2ListRowCell();
                row.AddCell(Guid.NewGuid().ToString(), lic.LicenseNo);
                // Dates are formatted dd.MM.yyyy and left null when absent. The fourth cell is "1"
                // only for a license with no end date.
                row.AddCell(Guid.NewGuid().ToString(), lic.BeginDate.HasValue ? lic.BeginDate.Value.ToString("dd.MM.yyyy") : null);
                row.AddCell(Guid.NewGuid().ToString(), lic.EndDate.HasValue ? lic.EndDate.Value.ToString("dd.MM.yyyy") : null);
                row.AddCell(Guid.NewGuid().ToString(), !lic.EndDate.HasValue ? "1" : "");
                row.AddCell(Guid.NewGuid().ToString(), lic.Issuer);
                row.AddCell(Guid.NewGuid().ToString(), lic.ReportStreamOfrLicTypeCode);
                row.AddCell(Guid.NewGuid().ToString(), lic.ReportStreamOfrLicTypeName);

                lst.AddRow(row);
            }
            return lst;
        }

        public object setDocComment(string arg)
        {
            var tArgs = GetArgs(arg, "1", true);
            if (tArgs.Count() > 0)
                SetNoteCommand.Execute(new Guid(RepPar.DocId), tArgs[0]);
            return "<none>";
        }

        public object ListDocs(string arg)
        {
            var tArgs = GetArgs(arg, "1", true);
            // Documents are selected by the current period, the first argument and the current
            // report stream. Each becomes an eight-cell row keyed by fresh GUIDs, in the order id,
            // name, correction, instance, state, number, sign date, comment.
            var documents = DataPortal.Fetch<CrsDocumentInfoList>(new CrsDocumentListCriteria(RepPar.PeriodId, tArgs[0], RepPar.ReportStreamId));
            var lst = new B2List();
            foreach (var lic in documents)
            {
                var row = new B2ListRowCell();
                row.AddCell(Guid.NewGuid().ToString(), lic.Id.ToString());
                row.AddCell(Guid.NewGuid().ToString(), lic.Name);
                row.AddCell(Guid.NewGuid().ToString(), lic.CorrectionNo);
                row.AddCell(Guid.NewGuid().ToString(), lic.InstanceNo);
                row.AddCell(Guid.NewGuid().ToString(), lic.State);
                row.AddCell(Guid.NewGuid().ToString(), lic.Number);
                row.AddCell(Guid.NewGuid().ToString(), lic.DayteSign);
                row.AddCell(Guid.NewGuid().ToString(), lic.Comment);

                lst.AddRow(row);
            }
            return lst;
        }

        public object RosStatPeriodCod(string arg)
        {
            var rosStatPeriodCod = "";
            var reportPeriod = ReportPeriodInfo.GetById(RepPar.PeriodId);
            // The period code is built from the last three characters of the root "code" attribute
            // of the main template; an empty or blank code yields "".
            var templateCode = XDocument.Load(RepPar.MainTemplate).Root.Attribute("code").Value;
            if (!String.IsNullOrWhiteSpace(templateCode))
            {
                templateCode = templateCode.Substring(templateCode.Length - 3, 3);
                // For a period starting in August, "004" gives quarter (8 - 1) / 3 + 1 = 3, so
                // "0403", and "012" gives "1208". Other template codes follow the period's level:
                // quarterly periods use the "04" form and all others the "12" form.
                if (templateCode == "001")
                    rosStatPeriodCod = "0101";
                else if (templateCode == "004")
                    rosStatPeriodCod = "04" + ((int)(reportPeriod.BeginDate.Value.Month - 1) / 3 + 1).ToString().PadLeft(2, '0');
                else if (templateCode == "012")
                    rosStatPeriodCod = "12" + reportPeriod.BeginDate.Value.ToString("MM");
                else if (reportPeriod.ReportLevelType == DrasaVex.Domain.Enums.PeriodType.Quarter)
                    rosStatPeriodCod = "04" + ((int)(reportPeriod.BeginDate.Value.Month - 1) / 3 + 1).ToString().PadLeft(2, '0');
                else
                    rosStatPeriodCod = "12" + reportPeriod.BeginDate.Value.ToString("MM");
            }
            return rosStatPeriodCod;
        }

        public object DocumentEdIzm(string arg)
        {
            // The document's unit maps to "0", "1" or "2" for rubles, thousands and millions; any
            // other unit yields "".
            var unit = DataPortal.Fetch<DocumentLightInfo>(new Guid(RepPar.DocId)).Unit;
            switch (unit)
            {
                case DocumentUnit.Rubles:
                    return "0";
                case DocumentUnit.ThousandRubles:
                    return "1";
                case DocumentUnit.MillionRubles:
                    return "2";
                default:
                    return "";
            }
        }

        public object Tp(string arg)
        {
            return null;
        }
        #endregion
    }
}
