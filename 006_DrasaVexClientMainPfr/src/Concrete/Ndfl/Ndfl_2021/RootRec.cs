using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Interfaces;
using System.Linq.Expressions;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Domain.Enums;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.CoreLib.Crypto;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
    /// <summary>
    /// Файл обмена НДФЛ, корневой элемент
    /// </summary>
    internal class RootRec : SDRootRecord<RootRec>, IFieldsHasheable, INdflRootRec, ISDPersonLinkSource, ISDPersonFioSource
    {
        #region Properties

        /// <summary>
        /// ИНН.
        /// </summary>
        public String Inn
        {
            get { return GetProperty(PInn, ref fInn); }
            set { SetProperty(PInn, ref fInn, value); }
        }
        private string fInn;
        /// <summary>
        /// PInn.
        /// </summary>
        public static readonly OiPropertyInfo<string> PInn = RegisterProperty(x => x.Inn, "ИНН");

        /// <summary>
        /// Дата рождения.
        /// </summary>
        public DateTime? BirthDate
        {
            get { return GetProperty(PBirthDate, ref fBirthDate); }
            set { SetProperty(PBirthDate, ref fBirthDate, value); }
        }
        private DateTime? fBirthDate;
        /// <summary>
        /// PBirthDate.
        /// </summary>
        public static readonly OiPropertyInfo<DateTime?> PBirthDate = RegisterProperty(x => x.BirthDate, "Дата рождения");

        /// <summary>
        /// Гражданство.
        /// </summary>
        public int? CitizenshipID
        {
            get { return GetProperty(PCitizenshipID, ref fCitizenshipID); }
            set { SetProperty(PCitizenshipID, ref fCitizenshipID, value); }
        }
        private int? fCitizenshipID;
        /// <summary>
        /// PCitizenshipID.
        /// </summary>
        public static readonly OiPropertyInfo<int?> PCitizenshipID = RegisterProperty(x => x.CitizenshipID, "Гражданство");

        /// <summary>
        /// Статус.
        /// </summary>
        public DrasaVex.Domain.Enums.PfrResidentStatus? ResidentStatus
        {
            get { return GetProperty(PResidentStatus, ref fResidentStatus); }
            set { SetProperty(PResidentStatus, ref fResidentStatus, value); }
        }
        private DrasaVex.Domain.Enums.PfrResidentStatus? fResidentStatus;
        /// <summary>
        /// PResidentStatus.
        /// </summary>
        public static readonly OiPropertyInfo<DrasaVex.Domain.Enums.PfrResidentStatus?> PResidentStatus = RegisterProperty(x => x.ResidentStatus, "Статус");

        /// <summary>
        /// Тип документа, удостоверяющего личность.
        /// </summary>
        public int? PassportCertType
        {
            get { return GetProperty(PPassportCertType, ref fPassportCertType); }
            set { SetProperty(PPassportCertType, ref fPassportCertType, value); }
        }
        private int? fPassportCertType;
        /// <summary>
        /// PPassportCertType.
        /// </summary>
        public static readonly OiPropertyInfo<int?> PPassportCertType = RegisterProperty(x => x.PassportCertType, "Тип документа, удостоверяющего личность");

        /// <summary>
        /// Серия документа, удостоверяющего личность.
        /// </summary>
        public String PassportSeries
        {
            get { return GetProperty(PPassportSeries, ref fPassportSeries); }
            set { SetProperty(PPassportSeries, ref fPassportSeries, value); }
        }
        private string fPassportSeries;
        /// <summary>
        /// PPassportSeries.
        /// </summary>
        public static readonly OiPropertyInfo<string> PPassportSeries = RegisterProperty(x => x.PassportSeries, "Серия документа, удостоверяющего личность");

        /// <summary>
        /// Номер документа, удостоверяющего личность.
        /// </summary>
        public String PassportNumber
        {
            get { return GetProperty(PPassportNumber, ref fPassportNumber); }
            set { SetProperty(PPassportNumber, ref fPassportNumber, value); }
        }
        private string fPassportNumber;
        /// <summary>
        /// PPassportNumber.
        /// </summary>
        public static readonly OiPropertyInfo<string> PPassportNumber = RegisterProperty(x => x.PassportNumber, "Номер документа, удостоверяющего личность");

        #region NumberReference

        /// <summary>
        /// Номер справки.
        /// </summary>
        public int? SheetNum
        {
            get { return GetProperty(PSheetNum, ref fSheetNum); }
            set { SetProperty(PSheetNum, ref fSheetNum, value); }
        }
        private int? fSheetNum;
        /// <summary>
        /// PSheetNum.
        /// </summary>
        public static readonly OiPropertyInfo<int?> PSheetNum = RegisterProperty(x => x.SheetNum, "Номер справки");

        #endregion

        #region IndicatorCorrection

        /// <summary>
        /// Тип справки.
        /// </summary>
        public DrasaVex.Domain.Enums.PfrCorrType CorrType
        {
            get { return GetProperty(PCorrType, ref fCorrType); }
            set { SetProperty(PCorrType, ref fCorrType, value); }
        }
        private DrasaVex.Domain.Enums.PfrCorrType fCorrType;
        /// <summary>
        /// PCorrType.
        /// </summary>
        public static readonly OiPropertyInfo<DrasaVex.Domain.Enums.PfrCorrType> PCorrType = RegisterProperty(x => x.CorrType, "Тип справки");
        
        #endregion

        #region NumberCorrection

        /// <summary>
        /// Номер корректировки.
        /// </summary>
        public int CorrNum
        {
            get { return GetProperty(PCorrNum, ref fCorrNum); }
            set { SetProperty(PCorrNum, ref fCorrNum, value); }
        }
        private int fCorrNum;
        /// <summary>
        /// PCorrNum.
        /// </summary>
        public static readonly OiPropertyInfo<int> PCorrNum = RegisterProperty(x => x.CorrNum, "Номер корректировки");

        #endregion

        #region Sheets Collection

        /// <summary>
        /// Список сведений (справок).
        /// </summary>
        public SDList<SheetRec> Sheets { get { return GetList(PSheets, ref fSheets); } }
        private SDList<SheetRec> fSheets;
        /// <summary>
        /// PSheets.
        /// </summary>
        public static readonly OiPropertyInfo<SDList<SheetRec>> PSheets = RegisterList(x => x.Sheets, "Список сведений (справок)");

        #endregion

        #region TestValue - Тестовая вычисляемая величина 

        /// <summary>
        /// Тестовая вычислимая величина.
        /// </summary>
        public int? TestValue
        {
            get { return GetUnleashableProperty(PTestValue, ref fTestValue, Calc_TestValue); }
            set { SetProperty(PTestValue, ref fTestValue, value); }
        }
        private int? fTestValue;
        /// <summary>
        /// PTestValue.
        /// </summary>
        public static readonly OiPropertyInfo<int?> PTestValue = RegisterProperty(x => x.TestValue, OiPropertyFlags.Unleashable, "Тестовая вычислимая величина");

        /// <summary>
        /// Расчёт TestValue.
        /// </summary>
        /// <returns>Расчитанное значение.</returns>
        private int? Calc_TestValue()
        {
            // Returns null while the sheet number is unset; otherwise twice it, e.g. sheet number
            // 7 gives 14. The getter uses this only when no value was set explicitly.
            return (fSheetNum == null)
                ? null
                : (int?)(fSheetNum * 2);
        }

        #endregion

        #endregion Properties

        static RootRec()
        {
            // Runs once per type, before any instance is used, so every RootRec maps its
            // properties to file elements through the same rule set.
            SetCellRules(GetCellRules());
        }

        /// <summary>
        /// Получить набор правил, устанавливающих соответсвия свойств записи и элементов файла обмена ПФР (НДФЛ).
        /// </summary>
        /// <returns>Набор правил.</returns>
        protected static List<PropertyToCellRule> GetCellRules()
        {
            // Sheet number and correction type have no rule here, so they never reach the exchange
            // file; they travel only through the express fields below.
            List<PropertyToCellRule> result = new List<PropertyToCellRule>()
            {
                Rule_String(PInn, PfrKey.NdflInn),
                Rule_Date(PBirthDate, PfrKey.NdflBirthDate),
                Rule_Int(PCitizenshipID, PfrKey.NdflCitizenshipID, CellRuleOptions.Nullable),
                Rule_Enum(PResidentStatus, PfrKey.NdflResidentStatus, CellRuleOptions.Nullable),
                Rule_Int(PPassportCertType, PfrKey.NDFL_credtype, CellRuleOptions.Nullable),
                Rule_String(PPassportSeries, PfrKey.NDFL_credser),
                Rule_String(PPassportNumber, PfrKey.NDFL_credno),
                // PSheetNum - не выгружается
                // PCorrType - не выгружается
                Rule_Int(PCorrNum, PfrKey.NdflCorrNum, CellRuleOptions.ConvertZeroToNull),
                Rule_List(PSheets, PfrKey.NdflSheetsCount, ListDimension.Tables)
            };
            return result;
        }

        protected override void ReadExpressFieldsFromStorage(IPfrSubDocExpressFields aExFields)
        {
            // The name fields are read through the shared helper; only correction type and sheet
            // number are this record's own express fields.
            ReadFioFieldsFromStorage(aExFields);

            // The stored integer is cast straight to the enum, so an unknown stored value becomes
            // an unnamed enum value rather than failing.
            CorrType = (PfrCorrType)aExFields.CorrType;
            SheetNum = aExFields.Num;
        }

        protected override void WriteExpressFieldsToStorage(IPfrSubDocExpressFields aExFields)
        {
            WriteFioFieldsToStorage(aExFields);

            aExFields.CorrType = (int)CorrType;
            aExFields.Num = SheetNum;
        }

        #region INdflRootRec

        /// <summary>
        /// ИНН.
        /// </summary>
        public override string GetInn()
        {
            return Inn;
        }

        /// <summary>
        /// Дата начала отчётного периода.
        /// </summary>
        public DateTime ReportBegDate
        {
            get
            {
                // Without an owning document the current date stands in for the period start, so
                // rate checks then use the current year.
                return (Doc == null)
                    ? DateTime.Today
                    : Stuff.Denull(Doc.Period.BeginDate);
            }
        }

        /// <summary>
        /// Год документа.
        /// </summary>
        public int ReportYear
        {
            get { return (Doc == null) ? DateTime.Today.Year : Stuff.Denull(Doc.Period.BeginDate).Year; }
        }

        /// <summary>
        /// Признак того, что этот документ содержит доходы, не допустимые для установленного статуса налогоплательщика документа.
        /// </summary>
        /// <param name="aResidentship">Статус налогоплательщика.</param>
        /// <returns>Истина, если существуют запрещённые для статуса доходы.</returns>
        public bool HasDisallowedItemsForResidentship(PfrResidentStatus aResidentship)
        {
            // Stops at the first sheet that fails either check; the sheet's own rate is checked
            // before its individual incomes.
            foreach (SheetRec sheet in Sheets)
            {
                // Расчитанные ставки тоже проверим.
                if (!NdflDicts.IsRateAllowed(sheet.Rate, aResidentship, ReportYear, true))
                    return true;
                // Проверим собственно записи.
                if (sheet.HasDisallowedItems(aResidentship, sheet.Rate, ReportBegDate))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Удалить все записи, имеющие ставки налогообложения, не допустимые данному документу согласно его статусу налогоплательщика.
        /// </summary>
        public void RemoveDisallowedItems()
        {
            // An unset status is passed on through Stuff.Denull rather than stopping the removal.
            RemoveDisallowedItems(Stuff.Denull(ResidentStatus));
        }

        /// <summary>
        /// Удалить все записи, имеющие ставки налогообложения, не допустимые для указанного статуса резиденства налогоплательщика.
        /// </summary>
        /// <param name="aResidentStatus">Статус резиденства.</param>
        public void RemoveDisallowedItems(PfrResidentStatus aResidentStatus)
        {
            // Whole sheets with a disallowed rate are dropped first, so the per-item pass below
            // only visits sheets that survive.
            Sheets.RemoveAll(x => !NdflDicts.IsRateAllowed(x.Rate, aResidentStatus, ReportYear, true));
            foreach (var sheet in Sheets)
            {
                // Caches are committed only for sheets that actually lost items.
                if (sheet.RemoveDisallowedItems(aResidentStatus, sheet.Rate, ReportBegDate))
                    sheet.CommitCaches();
            }
        }

        /// <summary>
        /// Рассчитать авторасчётные усечённые суммы во всех справках.
        /// </summary>
        public void RecalcAutoCalc()
        {
            foreach (var sheet in Sheets)
            {
                sheet.RecalcAutoCalc();
            }
        }

        /// <summary>
        /// Объединить справки с одинаковыми ставками налогообложения.
        /// </summary>
        /// <param name="aOptions">Параметры объединения справок для алгоритма.</param>
        public void MergeSheetsWithSameRates(MergeIncomesParams aOptions)
        {
            // Overwrites the caller's action, so the same options object reports this step even
            // when called from a duplicate-person merge.
            aOptions.Action = EnMergeIncomesAction.MergeSameRates;
            // Starts at 1 because each sheet is merged into the earliest earlier sheet with the
            // same rate; the first sheet has nothing before it.
            for (int i = 1; i < Sheets.Count; i++)
            {
                // Первый кандидат
                var sheet = Sheets[i];
                var rate = sheet.Rate;
                // Sheets with a zero or negative rate are never merged, even when several share
                // that rate.
                if (rate <= 0)
                    continue;
                // Ищем второй
                SheetRec sameSheet = null;
                for (int j = 0; j < i; j++)
                {
                    if (Sheets[j].Rate == rate)
                    {
                        sameSheet = Sheets[j];
                        break;
                    }
                }
                if (sameSheet != null)
                {
                    // Слияние
                    sameSheet.MergeFromSheet(sheet, aOptions);
                    sameSheet.CommitCaches();
                    // A sheet left with no incomes after the merge is removed; otherwise it stays
                    // and its caches are refreshed.
                    if (!sheet.StructuredIncomes.HasAnyIncome())
                    {
                        Sheets.RemoveAt(i);
                        // Steps back so the next loop step visits the sheet that shifted into the
                        // removed position.
                        i--;
                    }
                    else
                    {
                        sheet.CommitCaches();
                    }
                }
            }
        }

        /// <summary>
        /// Слить другую запись о персоне со своей
        /// </summary>
        /// <param name="aSrcRec">Запись о персоне, данные из которой дополнят нашу запись</param>
        /// <param name="aOptions">Параметры команды объединения</param>
        public void MergeFromAnotherPerson(RootRec aSrcRec, MergeIncomesParams aOptions)
        {
            aOptions.Action = EnMergeIncomesAction.MergeDuplicatePersons;
            // Sheets are moved before the same-rate merge, so sheets taken over from the other
            // person can combine with this record's own.
            MoveSheetsFromAnotherRecord(aSrcRec);
            if (aOptions.MergeSameRates)
            {
                // This call replaces the action set above with MergeSameRates on the shared
                // options object.
                MergeSheetsWithSameRates(aOptions);
            }
        }

        /// <summary>
        /// Объединить персональные данные из нескольких записей
        /// </summary>
        /// <param name="aSrcRecs">Записи, данные из которых включаются в объединение</param>
        /// <param name="aOptions">Параметры объединения записей для алгоритма</param>
        public void MergeFromAnotherPersons(IEnumerable<RootRec> aSrcRecs, MergeIncomesParams aOptions)
        {
            aOptions.Action = EnMergeIncomesAction.MergeDuplicatePersons;
            // Every source is emptied in turn; the same-rate merge runs once, after all of them,
            // and not after each source.
            foreach (var item in aSrcRecs)
            {
                MoveSheetsFromAnotherRecord(item);
            }
            if (aOptions.MergeSameRates)
            {
                MergeSheetsWithSameRates(aOptions);
            }
        }

        /// <summary>
        /// Переместить справки из указанной записи в текущую запись
        /// </summary>
        /// <param name="aSrcRec">Запись-источник, справки из которой требуется переместить</param>
        private void MoveSheetsFromAnotherRecord(RootRec aSrcRec)
        {
            // Copies the list before clearing the source, so the same sheet objects are not listed
            // in both records at once.
            List<SheetRec> sheetsToRemove = aSrcRec.Sheets.ToList();
            aSrcRec.Sheets.Clear();
            // Перенос сведений
            foreach (var item in sheetsToRemove)
            {
                // Moved sheets go after this record's own sheets, so in a later same-rate merge
                // the original sheets receive the incomes.
                Sheets.Add(item);
            }
        }

        #endregion //~ INdflRootRec

        public String GetPassportCaption()
        {
            // Series, number and the short document-type name are joined with a space between
            // series and number.
            return Stuff.Combine(PassportSeries, " ", PassportNumber, PassportTypesDict.GetAbbrevNameByID(PassportCertType));
        }

        #region IFieldsHasheable - Члены

        /// <summary>
        /// Добавить поля для вычисления значения хеш-функции.
        /// </summary>
        /// <param name="aHasher">Калькулятор хеша.</param>
        void IFieldsHasheable.AddToHasher(FieldsHasher aHasher)
        {
            // The order of fields feeds the hash, so reordering or adding fields changes hashes of
            // unchanged records.
            aHasher.Add(Surname);
            aHasher.Add(Name);
            aHasher.Add(Patronymic);
            aHasher.Add(Inn);
            aHasher.Add(BirthDate);
            aHasher.Add(CitizenshipID);
            // The nullable enum goes through AddEnum, like the correction type below, rather than
            // through Add.
            aHasher.AddEnum(ResidentStatus);
            aHasher.Add(PassportCertType);
            aHasher.Add(PassportSeries);
            aHasher.Add(PassportNumber);
            aHasher.Add(SheetNum);
            aHasher.AddEnum(CorrType);
            aHasher.Add(CorrNum);
            // The sheet list is included, so any change inside a sheet also changes this record's
            // hash.
            aHasher.Add(Sheets);
        }

        #endregion //~ IFieldsHasheable - Члены

        #region ISDPersonLinkSource - реализация
        /// <summary>
        /// Дата рождения.
        /// </summary>
        DateTime? ISDPersonLinkSource.PersonBirthDate { get { return BirthDate; } }

        /// <summary>
        /// Тип документа, удостоверяющего личность.
        /// </summary>
        int? ISDPersonLinkSource.PersonPassportCertType { get { return PassportCertType; } }

        /// <summary>
        /// Серия документа, удостоверяющего личность.
        /// </summary>
        string ISDPersonLinkSource.PersonPassportSeries { get { return PassportSeries; } }

        /// <summary>
        /// Номер документа, удостоверяющего личность.
        /// </summary>
        string ISDPersonLinkSource.PersonPassportNumber { get { return PassportNumber; } }

        /// <summary>
        /// Серия и номер документа, удостоверяющего личность.
        /// </summary>
        string ISDPersonLinkSource.PersonPassportSeriesAndNumber { get { return null; } }

        /// <summary>
        /// Статус.
        /// </summary>
        PfrResidentStatus? ISDPersonLinkSource.PersonResidentStatus { get { return ResidentStatus; } }

        /// <summary>
        /// Гражданство.
        /// </summary>
        int? ISDPersonLinkSource.PersonCitizenshipID { get { return CitizenshipID; } }

        #endregion //~ ISDPersonLinkSource - реализация

        #region INdflRootRec - Члены

        /// <summary>
        /// Тип справки.
        /// </summary>
        PfrCorrType INdflRootRec.NdflCorrType { get { return CorrType; } }

        /// <summary>
        /// Сумма доходов.
        /// </summary>
        decimal? INdflRootRec.NdflTotalIncomes_Raw()
        {
            // Tracks whether any income exists, so a record with no incomes returns null rather
            // than 0.
            bool found = false;
            decimal result = 0;
            foreach (var sheet in Sheets)
            {
                foreach (var income in sheet.RawIncomes)
                {
                    result += income.Sum;
                    found = true;
                }
            }
            return found ? result : (decimal?)null;
        }

        /// <summary>
        /// Строка с перечнем кодов доходов (вида 0000, 0000, ...).
        /// </summary>
        string INdflRootRec.NdflIncomeCodesStrForGrid_Raw()
        {
            // Codes follow the order in which each income type first appears across sheets, and
            // each code appears only once.
            var codes = Sheets
                .SelectMany(x => x.RawIncomes)
                .Select(x => x.IncomeID)
                .Distinct()
                .Select(x => NdflDicts.IncomeIDToCode(x));

            return string.Join(", ", codes);
        }

        void INdflRootRec.NdflRecalcAutoCalc()
        {
            RecalcAutoCalc();
        }

        void INdflRootRec.NdflMergeFromAnotherPerson(INdflRootRec aSrcRec, MergeIncomesParams aOptions)
        {
            // A source that is not this record type is ignored silently, and the options object is
            // left as it was.
            if (aSrcRec is RootRec srcRec)
                MergeFromAnotherPerson(srcRec, aOptions);
        }

        void INdflRootRec.NdflMergeFromAnotherPersons(IEnumerable<INdflRootRec> aSrcRecs, MergeIncomesParams aOptions)
        {
            // Sources of other record types are skipped. The query runs lazily, once, inside the
            // merge loop.
            var srcRecs = aSrcRecs
                .Select(x => x as RootRec)
                .Where(x => x != null);
            MergeFromAnotherPersons(srcRecs, aOptions);
        }

        #endregion //~ INdflRootRec - Члены
    }
}
