using System;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Export.Dicts;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Export.Formula
{
    /// <summary>
    /// Базовый класс для калькулятора формул
    /// </summary>
    internal partial class FormulaCalculator
    {

        /// <summary>
        /// Наименование организации
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$PresentName", "Наименование организации")]
        private static void M_PresentName(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            var sign = aThis.Signs.FirstSign();
            switch (aThis.MacrosMode)
            {
                case FormulaMacrosMode.Export:
                    {
                        //наименование организации
                        if (sign.SignerType != KprSignType.PresentOrg)
                        {
                            aResult.AssignString(sign.PresentOrgName);
                        }
                        else
                        {
                            aResult.AssignString(aThis.Subjects.Tp.KprPresentName());
                        }
                        break;
                    }
                case FormulaMacrosMode.Import:
                    {
                        //если подписанта нет, создать его
                        aThis.SetFirstSignType(KprSignType.PresentOrg);
                        if (aWriteMode)
                        {
                            //запись наименования организации
                            sign.PresentOrgName = aImportedValue;
                        }
                        else
                        {
                            //чтение наименования организации
                            aResult.AssignString(sign.PresentOrgName);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Фамилия, имя, отчество представителя
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$PresentFio", "ФИО представителя")]
        private static void M_PresentFio(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            // The index comes from the first argument and defaults to 0. It is used as-is on both
            // KprPresentFIO() and sign.Fio, in both directions.
            var i = aArgs.GetInt(0, 0); //1-Фамилия / 2-имя /3-отчество
            var sign = aThis.Signs.FirstSign();
            switch (aThis.MacrosMode)
            {
                case FormulaMacrosMode.Export:
                    {
                        // фио представителя
                        if (sign.SignerType == KprSignType.PresentOrg
                            || sign.SignerType == KprSignType.Boss)
                        {
                            aResult.AssignString(aThis.Subjects.Tp.KprPresentFIO()[i]);
                        }
                        else
                        {
                            aResult.AssignString(sign.Fio[i]);
                        }
                        break;
                    }
                case FormulaMacrosMode.Import:
                    {
                        //если подписанта нет, создать его
                        aThis.SetFirstSignType(KprSignType.PresentFL);
                        if (aWriteMode)
                        {
                            //запись ФИО представителя
                            sign.Fio[i] = aImportedValue;
                        }
                        else
                        {
                            //чтение ФИО представителя
                            aResult.AssignString(sign.Fio[i]);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Проверка наличия наименования фамилии имени представителя
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$PresentExists", "Наличие фамилии имени представителя")]
        private static void M_PresentExists(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            //проверка наличия ФИО
            var fio = aThis.Subjects.Tp.KprPresentFIO();
            // The result is 1 only when both surname and name are non-empty; the patronymic is not
            // required. It is computed the same way in every mode.
            if (fio != null
                && Stuff.NotNullOrEmpty(fio.Surname)
                && Stuff.NotNullOrEmpty(fio.Name))
            {
                aResult.AssignInt(1);
            }
            else
            {
                aResult.AssignInt(0);
            }
        }

        /// <summary>
        /// Вид документа, подтверждающего полномочия представителя
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$PresentIdentityCard", "Вид документа, подтверждающего полномочия представителя")]
        private static void M_PresentIdentityCard(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            // $PresentIdentityCard({Номер подписанта}, {Название функции})
            if (aArgs.Count < 2)
            {
                aThis.ReportDebugOnlyError("$PresentIdentityCard требует наличия двух аргументов.", aItem);
                return;
            }
            var signNum = aArgs.GetInt(0, 0);
            // The signer number is 1-based; a missing or zero first argument asks for index -1.
            ExchangeSubjects.DocSign sign = aThis.Signs.GetItem(signNum - 1);
            // A missing signer is silently skipped, leaving aResult unassigned in both directions.
            if (sign == null)
            {
                return;
            }

            // Argument 2 names the property read or written on the identity card through
            // CallGetByName or CallSetByName.
            var name = aArgs.GetIdentifier(1, "");
            ExchangeSubjects.IdentityDoc svc = sign.KprIdentityCard();
            if (!aWriteMode)
            {
                aResult.AssignString(aThis.CallGetByName(svc, name, aItem));
            }
            else
            {
                aThis.CallSetByName(svc, name, aImportedValue, aItem);
            }
        }

        /// <summary>
        /// Вид документа
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$DocumentKND", "Вид документа")]
        private static void M_DocumentKnd(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            //чтение-запись кода формы из КПР
            if (!aWriteMode)
            {
                aResult.AssignString(aThis.Subjects.Doc.Knd);
            }
            else
            {
                aThis.Subjects.Doc.Knd = aImportedValue;
            }
        }

        /// <summary>
        /// Номер корректировки
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$Utoch", "Номер корректировки")]
        private static void M_Utoch(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            if (!aWriteMode)
            {
                aResult.AssignInt(aThis.Subjects.Doc.CorrectionNum);
            }
            else
            {
                // Unparsable imported text stores 0 as the correction number.
                aThis.Subjects.Doc.CorrectionNum = Stable.StableToInt(aImportedValue, 0);
            }
        }

        /// <summary>
        /// Номер по порядку в пачке
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$InstanceNumber", "Номер по порядку в пачке")]
        private static void M_InstanceNumber(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            if (!aWriteMode)
            {
                aResult.AssignInt(aThis.Subjects.Doc.InstanceNum);
            }
            else
            {
                // Unparsable imported text stores 0 as the instance number.
                aThis.Subjects.Doc.InstanceNum = Stable.StableToInt(aImportedValue, 0);
            }
        }

        /// <summary>
        /// Год отчетности
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$Year", "Год отчетности")]
        private static void M_Year(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            if (!aWriteMode)
            {
                aResult.AssignInt(aThis.Subjects.Doc.Period.Year);
            }
            else
            {
                // Unparsable imported text stores 0 as the year.
                aThis.Subjects.Doc.Period.Year = Stable.StableToInt(aImportedValue, 0);
            }
        }

        /// <summary>
        /// Код периода отчетности
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$DocumentPeriod", "Код периода отчетности")]
        private static void M_DocumentPeriod(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            int decodeType;
            int code = 0;

            switch (aThis.MacrosMode)
            {
                case FormulaMacrosMode.Export:
                    {
                        // The first argument picks the decoding scheme. 1 uses the simple
                        // decoding, 2 uses a main, liquidation and interim table, 3 uses
                        // reference-book/table pairs, and anything else, including a missing
                        // argument, uses the simple decoding with type 0.
                        decodeType = aArgs.GetInt(0, 0);
                        switch (decodeType)
                        {
                            case 1:
                                {
                                    //вариант простого декодирования внутреннего кода периода
                                    code = aThis.DecodePeriod1(1);
                                    break;
                                }
                            case 2:
                                {
                                    // Arguments 1 to 5 are, in order: main table, liquidation
                                    // table, liquidation mark, interim table, interim mark. The
                                    // import branch reads the same positions but uses 3 and 5 as
                                    // cell keys, so one formula serves both directions.
                                    code = aThis.DecodePeriod2_NativeToExchange(
                                        aArgs.GetString(1, ""),
                                        aArgs.GetString(2, ""),
                                        aArgs.GetString(3, ""),
                                        aArgs.GetString(4, ""),
                                        aArgs.GetString(5, ""),
                                        aItem
                                        );
                                    break;
                                }
                            case 3:
                                {
                                    code = aThis.DecodePeriod3_NativeToExchange(aItem, aArgs);
                                    break;
                                }
                            default:
                                {
                                    code = aThis.DecodePeriod1(0);
                                    break;
                                }
                        }
                        // The exchange code is always written as at least two digits: 3 becomes
                        // "03", and every failed lookup, which returns 0, becomes "00".
                        aResult.AssignString(code.ToString("00"));
                        break;
                    }
                case FormulaMacrosMode.Import:
                    {
                        ExchangeSubjects.Period prd = aThis.Subjects.Doc.Period;
                        if (aWriteMode)
                        {
                            //для восстановления внутреннего кода надо знать код из документа
                            //этот код должен быть в значении, передаваемом на запись
                            bool isCodeParsed;
                            // isCodeParsed stays false when the imported text is empty or not a
                            // number. ExchangeCode is then 0, and the month fallback below is
                            // skipped.
                            prd.ExchangeCode = Stable.StrToInt(aImportedValue, out isCodeParsed, 0);

                            //восстановление внутреннего кода по коду из документа
                            int nativeMonth = 0;
                            int variantCode = 0;
                            CellKey ck = null;
                            decodeType = aArgs.GetInt(0, 0);
                            switch (decodeType)
                            {
                                case 2:
                                    {
                                        //основной;ликвид;промеж;лм;1 / 2
                                        if (aThis.DecodePeriod2_ExchangeToNative(
                                            aArgs.GetString(1, ""),
                                            aArgs.GetString(2, ""),
                                            aArgs.GetString(4, ""),
                                            out nativeMonth, out variantCode
                                            )
                                        )
                                        {
                                            //записать в свойство
                                            prd.Month = (B2WMonth)nativeMonth;
                                            //записать в ячейку
                                            switch (variantCode)
                                            {
                                                // The variant code says which table matched. The
                                                // main period sets no cell, while liquidation and
                                                // interim periods put "1" into the cell named by
                                                // argument 3 or 5.
                                                case 0:
                                                    //основной период
                                                    ck = null;
                                                    break;

                                                case 1:
                                                    //ликвидационный период
                                                    ck = aArgs.GetCellKey(3);
                                                    break;

                                                case 2:
                                                    //промежуточный период
                                                    ck = aArgs.GetCellKey(5);
                                                    break;
                                            }
                                            // ck stays null when the matched variant's cell
                                            // argument is absent, and then no cell is written.
                                            if (ck != null)
                                            {
                                                aThis.SetCellValue(ck, "1", false);
                                            }
                                        }
                                        break;
                                    }
                                case 3:
                                    {
                                        //{1}-{им.таб.}-{знач.1}-{таб.}-{знач.2}-{таб1}... -{кол.во пар определяется динамически} //
                                        if (aThis.DecodePeriod3_ExchangeToNative(aArgs, out nativeMonth, out variantCode))
                                        {
                                            prd.Month = (B2WMonth)nativeMonth;
                                            // Here the stored value is the variant code itself,
                                            // not "1", so the cell tells which pair matched.
                                            ck = aArgs.GetCellKey(1);
                                            if (ck != null)
                                            {
                                                aThis.SetCellValue(ck, Stable.StableToString(variantCode), false);
                                            }
                                        }
                                        break;
                                    }
                            }

                            //если месяц не определился - определить его по коду из документа
                            if (prd.Month == B2WMonth.None)
                            {
                                if (
                                    //если код был в документе
                                    isCodeParsed
                                    )
                                {
                                    prd.Month = Dicts.Periods.ConvertExchangePeriodToB2WMonth(prd.ExchangeCode);
                                }
                            }
                        }
                        else
                        {
                            //прочитать код из документа
                            aResult.AssignString(Stable.StableToString(prd.ExchangeCode));
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Простое декодирование внутреннего кода периода (для ФНС)
        /// </summary>
        /// <param name="aDecodeType">0-Год/ 1-Остальное</param>
        /// <returns></returns>
        private int DecodePeriod1(int aDecodeType)
        {
            return 0;
        }

        /// <summary>
        /// Декодирование этипа 2 (по части NtoX и частью XtoN)
        /// N - nativeMonth
        /// X - exchangeCode
        /// L - liquidationPeriod
        /// I - interimTable
        /// </summary>
        /// <param name="aMainTable">таблица перевода из внутренних кодов в выгружаемые</param>
        /// <param name="aLiquidationTable">таблица перевода из внутренних кодов в выгружаемые, указывает является ли месяц ликвидационным</param>
        /// <param name="aLiqMark"></param>
        /// <param name="aInterimTable">таблица перевода из внутренних кодов в выгружаемые, указывает является ли месяц промежуточным</param>
        /// <param name="aInterMark"></param>
        /// <param name="aItem"></param>
        /// <returns></returns>
        private int DecodePeriod2_NativeToExchange(string aMainTable, string aLiquidationTable, string aLiqMark, string aInterimTable, string aInterMark, FormulaItem aItem)
        {
            // The liquidation mark is checked first, so when both marks are non-zero the
            // liquidation table is used and the interim mark is ignored.
            bool isLiquidation = Stable.StrToInt(aLiqMark, 0) != 0;
            bool isIntermidiatePeriod = Stable.StrToInt(aInterMark, 0) != 0;
            string kind = "";
            string table;
            // The native month is the numeric value of the B2WMonth enum; the tables are keyed by
            // that number.
            int nativeMonth = (int)Subjects.Doc.Period.Month;

            if (isLiquidation)
            {
                table = aLiquidationTable;
                kind = "ликвидационный";
            }
            else if (isIntermidiatePeriod)
            {
                table = aInterimTable;
                kind = "промежуточный";
            }
            else
            {
                table = aMainTable;
                kind = "основной";
            }

            // A negative result means the month is in none of the table's pairs, because the table
            // lookup returns -1 by default.
            int result = DecodePeriodTable_NativeToExchange(table, nativeMonth);
            if (
                result < 0)
            {
                //не определен код периода отчетности
                ReportDebugOnlyError("Не определен код периода отчетности для периода [" + nativeMonth.ToString() + "] (" + kind + ").", aItem);
                // 0 is returned instead of the negative code so the caller still writes a
                // two-digit value ("00") after reporting the problem.
                return 0;
            }
            else
            {
                return result;
            }
        }

        /// <summary>
        /// Декодирование этипа 2 (по части NtoX и частью XtoN)
        /// N - nativeMonth
        /// X - exchangeCode
        /// L - liquidationPeriod
        /// I - interimTable
        /// </summary>
        /// <param name="aMainTable"></param>
        /// <param name="aLiquidationTable"></param>
        /// <param name="aInterimTable"></param>
        /// <param name="rNativeMonth">Recieves month value</param>
        /// <param name="rVariantCode">
        /// Recieves variant found
        ///  0 - main
        ///  1 - liquidation
        ///  2 - interim
        /// </param>
        /// <returns></returns>
        private bool DecodePeriod2_ExchangeToNative(string aMainTable, string aLiquidationTable, string aInterimTable, out int rNativeMonth, out int rVariantCode)
        {
            // rVariantCode starts at -1, so a failed lookup never looks like the main variant 0.
            rNativeMonth = 0;
            rVariantCode = -1;
            int exchangeCode = Subjects.Doc.Period.ExchangeCode;
            int nativeMonth;

            // The tables are tried in a fixed order: main, then liquidation, then interim. An
            // exchange code present in more than one table always resolves to the earliest one, so
            // reordering these blocks changes which cell gets marked on import.
            nativeMonth = DecodePeriodTable_ExchangeToNative(aMainTable, exchangeCode);
            if (nativeMonth >= 0)
            {
                rNativeMonth = nativeMonth;
                rVariantCode = 0;
                return true;
            }
            nativeMonth = DecodePeriodTable_ExchangeToNative(aLiquidationTable, exchangeCode);
            if (nativeMonth >= 0)
            {
                rNativeMonth = nativeMonth;
                rVariantCode = 1;
                return true;
            }
            nativeMonth = DecodePeriodTable_ExchangeToNative(aInterimTable, exchangeCode);
            if (nativeMonth >= 0)
            {
                rNativeMonth = nativeMonth;
                rVariantCode = 2;
                return true;
            }

            string errTable = aMainTable + ";" + aLiquidationTable + ";" + aInterimTable;
            LogError(ErrorLevel.Warning, "Не удалось определить период отчетности для кода [" + exchangeCode.ToString() + "]. Внутренний код периода отчетности не найден в списке соответствия [" + errTable + "].");
            return false;
        }

        private int DecodePeriod3_NativeToExchange(FormulaItem aItem, ArgumentsList aArgs)
        {
            // Argument 1 is the reference-book code to look for. Arguments from 2 on are
            // code/table pairs, and only the first pair whose code equals it is used.
            int refBookCode = aArgs.GetInt(1, 0);
            int listRefBookCode;
            string table;
            int exchangeCode;

            int nativeMonth = (int)Subjects.Doc.Period.Month;
            // основной;дополнительный;1-табл1-2-табл2... 
            for (int i = 2; i < aArgs.Count - 1; i += 2)
            {
                listRefBookCode = aArgs.GetInt(i, 0);
                if (
                    refBookCode == listRefBookCode)
                {
                    table = aArgs.GetString(i + 1, "");
                    exchangeCode = DecodePeriodTable_NativeToExchange(table, nativeMonth);
                    if (
                        exchangeCode < 0)
                    {
                        //ошибка
                        ReportDebugOnlyError("Не определен код периода отчетности для периода [" + nativeMonth.ToString() + "]. Внутренний код периода отчетности не найден в списке соответствия " + refBookCode.ToString() + ": [" + table + "].", aItem);
                        // A matching pair with a table that lacks the month stops the search:
                        // later pairs with the same code are not tried.
                        return 0;
                    }
                    else
                    {
                        return exchangeCode;
                    }
                }
            }

            //ошибка
            ReportDebugOnlyError("Не определен код периода отчетности для периода [" + nativeMonth.ToString() + "]. Нет списка соответствия для кода справочника " + refBookCode.ToString() + ".", aItem);

            return 0;
        }

        private bool DecodePeriod3_ExchangeToNative(ArgumentsList aArgs, out int rNativeMonth, out int rVariantCode)
        {
            rNativeMonth = 0;
            rVariantCode = -1;
            int variantCode;
            string table;
            int nativeMonth;
            int exchangeCode = Subjects.Doc.Period.ExchangeCode;
            int i;

            // Unlike export, no reference-book code selects a pair; every table is tried in
            // argument order, and the first table containing the exchange code decides both month
            // and variant.
            for (i = 2; i < aArgs.Count - 1; i += 2)
            {
                variantCode = aArgs.GetInt(i, 0);
                table = aArgs.GetString(i + 1, "");

                nativeMonth = DecodePeriodTable_ExchangeToNative(table, exchangeCode);
                if (nativeMonth >= 0)
                {
                    rNativeMonth = nativeMonth;
                    rVariantCode = variantCode;
                    return true;
                }
            }

            // The warning lists every table argument: index 3, then 5, 7 and so on, joined with
            // commas.
            string errTable = aArgs.GetString(3, "");
            for (int j = 4; j < aArgs.Count - 1; j += 2)
            {
                errTable += "," + aArgs.GetString(j + 1, "");
            }

            LogError(ErrorLevel.Warning, "Не удалось определить период отчетности для кода [" + exchangeCode.ToString() + "]. Внутренний код периода отчетности не найден в списке соответствия [" + errTable + "].");
            return false;
        }

        /// <summary>
        /// Возвращает код на основе таблицы перевода из внутренних кодов в выгружаемые
        /// </summary>
        /// <param name="aTable"></param>
        /// <param name="aNativeMonth"></param>
        /// <param name="aDefault"></param>
        /// <returns></returns>
        private static int DecodePeriodTable_NativeToExchange(string aTable, int aNativeMonth, int aDefault = -1)
        {
            //пример строки
            //  ВыгружаемыйКод,::Списсок внутренних значений через запятую::
            //  21,1-12
            //  12,4-6

            //проход по разрешенным диапазонам
            int lastPos = 0;
            bool isRange;
            string pt1, pt2;
            string aNativeMonthStr = Stable.IntToStr(aNativeMonth);
            // Entries are separated by ',' and each pair by '-'. The left part is the exchange
            // code and the right part the native month. For table "21-3,31-6" and month 6, the
            // result is 31; month 9 returns aDefault.
            while (ParseNextDelimitedRangeLexem(aTable, ref lastPos, out isRange, out pt1, out pt2, ',', '-'))
            {
                // Lexems without '-' are not pairs and are skipped.
                if (isRange)
                {
                    // The month is matched first as trimmed text and then as a number, so "06"
                    // still matches month 6. -100 is the fallback for an unparsable right part, so
                    // such an entry cannot match a real month.
                    if (pt2.Trim() == aNativeMonthStr)
                    {
                        // An unparsable exchange code yields aDefault, just as if the month were
                        // not found.
                        return Stable.StrToInt(pt1, aDefault);
                    }
                    else if (Stable.StableToInt(pt2, -100) == aNativeMonth)
                    {
                        return Stable.StrToInt(pt1, aDefault);
                    }
                }
            }
            return aDefault;
        }

        /// <summary>
        /// Возвращает код на основе таблицы перевода из внутренних кодов в выгружаемые
        /// </summary>
        /// <param name="aTable"></param>
        /// <param name="aExchangeCode"></param>
        /// <param name="aDefault"></param>
        /// <returns></returns>
        private static int DecodePeriodTable_ExchangeToNative(string aTable, int aExchangeCode, int aDefault = -1)
        {
            //пример строки
            //  ВыгружаемыйКод,::Списсок внутренних значений через запятую::
            //  21,1-12
            //  12,4-6

            //проход по разрешенным диапазонам
            int lastPos = 0;
            bool isRange;
            string pt1, pt2;
            while (ParseNextDelimitedRangeLexem(aTable, ref lastPos, out isRange, out pt1, out pt2, ',', '-'))
            {
                if (isRange)
                {
                    // The left part is compared numerically; an unparsable left part counts as 0,
                    // so it can match only an exchange code of 0. For table "21-3,31-6" and code
                    // 31, the result is 6.
                    if (Stable.StableToInt(pt1.Trim(), 0) == aExchangeCode)
                    {
                        return Stable.StrToInt(pt2, aDefault);
                    }
                }
            }
            return aDefault;
        }

        /// <summary>
        /// Возвращает код на основе таблицы перевода из внутренних кодов в выгружаемые
        /// </summary>
        /// <param name="aTable"></param>
        /// <param name="aNativeMonth"></param>
        /// <param name="aDefault"></param>
        /// <returns></returns>
        private static string DecodePeriodTable_NativeToExchangeStr(string aTable, int aNativeMonth, string aDefault = null)
        {
            //пример строки
            //  ВыгружаемыйКод,::Списсок внутренних значений через запятую::
            //  21,1-12
            //  12,4-6

            //проход по разрешенным диапазонам
            int lastPos = 0;
            bool isRange;
            string pt1, pt2;
            string aNativeMonthStr = Stable.IntToStr(aNativeMonth);
            while (ParseNextDelimitedRangeLexem(aTable, ref lastPos, out isRange, out pt1, out pt2, ',', '-'))
            {
                if (isRange)
                {
                    if (pt2.Trim() == aNativeMonthStr)
                    {
                        // The exchange code is returned as the untrimmed text of the left part, so
                        // leading zeros or letters in the table are kept.
                        return pt1;
                    }
                    else if (Stable.StableToInt(pt2, -100) == aNativeMonth)
                    {
                        return pt1;
                    }
                }
            }
            return aDefault;
        }

        /// <summary>
        /// Возвращает код на основе таблицы перевода из внутренних кодов в выгружаемые
        /// </summary>
        /// <param name="aTable"></param>
        /// <param name="aExchangeCode"></param>
        /// <param name="aDefault"></param>
        /// <returns></returns>
        private static int DecodePeriodTable_ExchangeStrToNative(string aTable, string aExchangeCode, int aDefault = -1)
        {
            //пример строки
            //  ВыгружаемыйКод,::Списсок внутренних значений через запятую::
            //  21,1-12
            //  12,4-6
            aExchangeCode = Stuff.Denull(aExchangeCode);

            //проход по разрешенным диапазонам
            int lastPos = 0;
            bool isRange;
            string pt1, pt2;
            while (ParseNextDelimitedRangeLexem(aTable, ref lastPos, out isRange, out pt1, out pt2, ',', '-'))
            {
                // The match is a case-insensitive text comparison. Both sides have null turned
                // into a non-null value first, so a null code or lexem does not throw here.
                if (
                    isRange
                    && aExchangeCode.Equals(Stuff.Denull(pt1), System.StringComparison.InvariantCultureIgnoreCase)
                    )
                {
                    return Stable.StrToInt(pt2, aDefault);
                }
            }
            return aDefault;
        }

        /// <summary>
        /// Содержимое раздела (С передачей данных через табличную часть)
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$DocumentData", "Содержимое раздела (С передачей данных через табличную часть)")]
        private static void M_DocumentData(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            //$DocumentData(Электронный_адрес_заполнения)

        }

        /// <summary>
        /// Количество файлов/документов в пакете
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$DocumentCount", "Количество файлов/документов в пакете")]
        private static void M_DocumentCount(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            //$DocumentCount
            switch (aThis.MacrosMode)
            {
                case FormulaMacrosMode.Export:
                    {
                        //count of documents/files in export file
                        aResult.AssignInt(1);
                        break;
                    }
                case FormulaMacrosMode.Import:
                    {
                        //количество документов при импорте
                        if (aWriteMode)
                        {
                            // Unparsable imported text stores a document count of 0.
                            aThis.Subjects.ImportedData.DocumentsCount = Stable.StableToInt(aImportedValue, 0);
                        }
                        else
                        {
                            aResult.AssignInt(aThis.Subjects.ImportedData.DocumentsCount);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// Номер части текущего документа
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$DocumentPart", "Номер части текущего документа")]
        private static void M_DocumentPart(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            //$DocumentPart
            switch (aThis.MacrosMode)
            {
                case FormulaMacrosMode.Export:
                    {
                        //for export file
                        break;
                    }
                case FormulaMacrosMode.Import:
                    {
                        //for import file
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Информация о текущем документе
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$Document", "Информация о текущем документе")]
        private static void M_Document(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            //$Document(доп_информация)
            string name = aArgs.GetIdentifier(0, "");
            // Without a property name nothing is read or written. The error is reported with no
            // formula item, unlike the other macros.
            if (Stuff.IsNullOrEmpty(name))
            {
                aThis.ReportDebugOnlyError("Не указано имя свойства для функции $Document.", null);
                return;
            }
            ExchangeSubjects.Document svc = aThis.Subjects.Doc;
            if (!aWriteMode)
            {
                aResult.AssignString(aThis.CallGetByName(svc, name, aItem));
            }
            else
            {
                aThis.CallSetByName(svc, name, aImportedValue, aItem);
            }
        }

        /// <summary>
        /// Подписи к документу №№ от 1 до 5
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$DocumentSigns", "Подписи к документу")]
        private static void M_DocumentSigns(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            //$DocumentSigns(N, доп_информация_о_подписанте)
            int argsCount = aArgs.Count;
            int i; //int parameter
            string i2;  //text parameter
            string item2;

            string param1 = aArgs.GetIdentifier(0, ""); //NCode, "Count" or 'CountType'
            // When the first argument is not a positive number, it is treated as a keyword
            // ("count" or "counttype") instead of a signer number.
            i = Stable.StrToInt(param1);

            switch (argsCount)
            {
                // With a single argument, only the keyword "count" is accepted, and it returns the
                // number of signs that pass the filter. That is not always the same as
                // $SignsCount, which uses the plain Count.
                case 1: // $DocumentSigns({Количество / CountType }) 
                    {
                        i2 = param1;
                        switch (DrasaVex.CoreLib.Stuff.XToLowerInvariant(i2))
                        {
                            case "count":
                                //   количество действующих подписей к документу (В админке "Количество действующих подписей к документу")
                                {
                                    aResult.AssignInt(aThis.Signs.CountWithFilter());
                                    break;
                                }
                            default:
                                {
                                    aThis.ReportDebugOnlyError("Неверный параметр для $DocumentSigns (" + i2 + ").", aItem);
                                    break;
                                }
                        }
                        break;
                    }
                case 2:  // $DocumentSigns({Номер подписанта}, {Реквизит подписанта}) //
                    {
                        // Signer numbers in formulas are 1-based, while GetItem is 0-based, hence
                        // i - 1.
                        if (i > 0)
                        {
                            ExchangeSubjects.DocSign ds1 = aThis.Signs.GetItem(i - 1); //GetItem) работает с с 0
                            if (ds1 == null)
                            {
                                return;
                            }
                            var item = aArgs.GetIdentifier(1, "");
                            if (!aWriteMode)
                            {
                                aResult.AssignString(aThis.CallGetByName(ds1, item, aItem));
                            }
                            else
                            {
                                aThis.CallSetByName(ds1, item, aImportedValue, aItem);
                            }
                        }
                        else
                        {
                            i2 = param1;
                            switch (DrasaVex.CoreLib.Stuff.XToLowerInvariant(i2))
                            {
                                // "counttype" returns the number of signs of the type given as
                                // argument 2.
                                case "counttype":
                                    {
                                        aResult.AssignInt(aThis.Signs.CountType(aArgs.GetString(1, "")));
                                        break;
                                    }
                                default:
                                    {
                                        aThis.ReportDebugOnlyError("Неверные параметры для $DocumentSigns (" + i2 + ", " + aArgs.GetString(1, "") + ").", aItem);
                                        break;
                                    }
                            }
                        }
                        break;
                    }
                default:
                    {
                        // Three or more arguments select a sub-object of the signer (fio,
                        // identitycard, address, passportdata) and then a property of it by name.
                        // Arguments past the third are not read.
                        if (argsCount >= 3)
                        {
                            if (i > 0)
                            {
                                //N реквизит реквизит

                                ExchangeSubjects.DocSign ds = aThis.Signs.GetItem(i - 1);
                                if (ds == null)
                                {
                                    return;
                                }
                                string item = aArgs.GetIdentifier(1, "");

                                item2 = aArgs.GetIdentifier(2, "");
                                ExchangeSubjects.ICallPropertyByName svc2 = null;
                                // The sub-object name is matched case-insensitively. An unknown
                                // name reports an error and leaves aResult unassigned.
                                switch (DrasaVex.CoreLib.Stuff.XToLowerInvariant(item))
                                {
                                    case "fio":
                                        svc2 = ds.Fio;
                                        break;
                                    case "identitycard":
                                        svc2 = ds.KprIdentityCard();
                                        break;
                                    case "address":
                                        svc2 = ds.KprAddress();
                                        break;
                                    case "passportdata":
                                        svc2 = ds.KprPassportData();
                                        break;
                                    default:
                                        {
                                            aThis.ReportDebugOnlyError("Неверные параметры для $DocumentSigns (" + param1 + ", " + item + ", ...).", aItem);
                                            return;
                                        }
                                }


                                if (!aWriteMode)
                                {
                                    aResult.AssignString(aThis.CallGetByName(svc2, item2, aItem));
                                }
                                else
                                {
                                    aThis.CallSetByName(svc2, item2, aImportedValue, aItem);
                                }
                            }
                            else
                            {
                                aThis.ReportDebugOnlyError("Неверные параметры для $DocumentSigns (" + param1 + ", ...).", aItem);
                            }
                        }

                        break;
                    }
            }
        }

        /// <summary>
        /// Количество текущих обрабатываемых подписей
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$SignsCount", "Количество текущих обрабатываемых подписей")]
        private static void M_SignsCount(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            // The count is read-only; in write mode the imported value is ignored.
            if (!aWriteMode)
            {
                aResult.AssignInt(aThis.Signs.Count);
            }
        }

        /// <summary>
        /// Порядковый номер подписанта с указанным типом подписи для выгрузки (для наиболее близкого элемента)
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$SignsIndex", "Порядковый номер подписанта с указанным типом подписи для выгрузки (для наиболее близкого элемента)")]
        private static void M_SignsIndex(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            //$SignsIndex("tt1,tt2,tt3")

            var par1 = aArgs.GetString(0, "");
            if (Stuff.IsNullOrEmpty(par1))
            {
                aThis.ReportDebugOnlyError("Отсутствует параметр со списком типов подписей.", aItem);
                return;
            }
            // The sign list returns a 0-based position, while formulas use 1-based numbers, hence
            // + 1.
            aResult.AssignInt(aThis.Signs.FindAnyOfTypesOrAddNew(par1) + 1);
        }

        [Fm("$Occurs", "Порядковый номер подписанта с указанным типом подписи с указанной сортировкой")]
        private static void M_Occurs(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            //$Occurs({Номер сортировки подписанта}{Тип_подписи})

            aThis.RaiseOnExternalValueNeed("occurs", aResult);
        }

        /// <summary>
        /// Данные для перемещения в/из регистра 1
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$Data", "Данные для перемещения в/из регистра 1")]
        private static void M_Data(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            //$Data
            switch (aThis.MacrosMode)
            {
                case FormulaMacrosMode.Export:
                    {
                        break;
                    }
                case FormulaMacrosMode.Import:
                    {
                        // On import the value read from the file is passed through unchanged;
                        // export assigns nothing.
                        aResult.AssignString(aImportedValue);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Создание дочернего файла
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$FileCreate", "Создание дочернего файла")]
        private static void M_FileCreate(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            // Child files are created only on export; in other modes aResult stays unassigned.
            if (aThis.MacrosMode != FormulaMacrosMode.Export) return;

            //$FileCreate(Имя шаблона выгрузки)
            //ищем дочерний файл с нужной ссылкой
            //ссылка - ID значения в справочнике дочерних файлов

            var templateLink = aArgs.GetInt(0, 0);
            // The template link is an ID in the child-file reference book, so zero, negative or
            // non-numeric values are rejected before the event is raised.
            if (templateLink <= 0)
            {
                aThis.ReportDebugOnlyError("Не определен или определен неверно номер шаблона выгрузки для дочернего файла.", aItem);
                return;
            }
            string fileName, errorMessage;
            aThis.RaiseOnFileCreateOccured(templateLink, out fileName, out errorMessage);

            // An error message from the handler is logged as a warning only. The file name
            // returned by the handler is still written to the result.
            if (Stuff.NotNullOrEmpty(errorMessage))
            {
                aThis.LogError(ErrorLevel.Warning, errorMessage);
            }

            aResult.AssignString(fileName);
        }

        /// <summary>
        /// Загрузка дочернего файла и использование/вставка данных в создаваемый
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$FileLoad", "Загрузка дочернего файла и использование/вставка данных в создаваемый")]
        private static void M_FileLoad(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {

            switch (aThis.MacrosMode)
            {
                case FormulaMacrosMode.Export:
                case FormulaMacrosMode.Import:
                    {
                        //$FileLoad(Имя шаблона загрузки, имя ячейки куда вставить)
                        var templateLink = aArgs.GetInt(0, 0);
                        if (templateLink <= 0)
                        {
                            aThis.ReportDebugOnlyError("Не определен или определен неверно номер шаблона загрузки для дочернего файла.", aItem);
                            break;
                        }
                        var cell = aArgs.GetCellKey(1);

                        //ищем дочерний файл с нужной ссылкой (ID значения в справочнике дочерних файлов)
                        //если дочерний файл определен - вставляем данные в ячейку
                        string errorMessage = null;
                        // The handler receives the imported value along with the template link
                        // before any cell is touched.
                        aThis.RaiseOnFileLoadOccured(templateLink, aImportedValue, out errorMessage);
                        
                        if (Stuff.NotNullOrEmpty(errorMessage))
                        {
                            aThis.LogError(ErrorLevel.Warning, errorMessage);
                            // On a handler error the value is not put into the cell.
                            return;
                        }

                        // The cell argument is optional; without it the file is loaded but no cell
                        // is set.
                        if (cell != null)
                            aThis.SetCellValue(cell, aImportedValue, false);

                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Добавление приложений
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$FileAdd", "Добавление приложений")]
        private static void M_FileAdd(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            if (aThis.MacrosMode != FormulaMacrosMode.Export) return;
            //$FileAdd(Имя_файла)
            //создает приложения
            //ссылаемся на некоторые идентификаторы справочников

            var attachType = (B2WAttachmentType) aArgs.GetInt(0, 0);
            var attachName = aArgs.GetString(1, "");

            //выгружается сцепленное имя вложенного файла
            string fileName;
            // The handler returns the composed name of the attached file, and that name is what
            // gets exported.
            aThis.RaiseOnAttachedFileAdd(attachType, attachName, out fileName);
            aResult.AssignString(fileName);
        }

        /// <summary>
        /// Добавление внешних файлов
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$AddExternalFile", "Добавление внешних файлов")]
        private static void M_AddExternalFile(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            if (aThis.MacrosMode != FormulaMacrosMode.Export) return;

            //$AddExternalFile({Путь_к_файлу}{имя_файла_в_архиве}{кодировка}).
            //$AddExternalFile({Имя_файла_в_регистре}{имя_файла_в_архиве}{идентификатор_типа_шаблона }).
            var itemPath = aArgs.GetString(0, "");
            var arcName = aArgs.GetString(1, "");

            //copy found file to archive    
            if (Stuff.IsNullOrEmpty(itemPath))
                return;
            // The event is raised before the archive name is derived, so when no archive name is
            // given the handler receives it empty.
            aThis.RaiseOnAddExternalFile(itemPath, arcName, FileType.Attachment);

            //Если имя для вставки в архив не указано, то "подсмотреть" его по пути {Путь_к_файлу}
            if (Stuff.IsNullOrEmpty(arcName) && Stuff.NotNullOrEmpty(itemPath))
            {
                // When no archive name is given, the file name without its directory is used as
                // the result. For example, "C:\\dir\\a.xml" gives "a.xml".
                arcName = Stuff.SplitFileName(itemPath, EnSplitFilePart.NameAndExt);
            }

            aResult.AssignString(arcName);
        }

        /// <summary>
        /// Номер пакета
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$PFRPackNumUnique", "Номер пакета")]
        private static void M_PFRPackNumUnique(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            switch (aThis.MacrosMode)
            {
                case FormulaMacrosMode.Export:
                    {
                        // генератор номера пакета
                        aResult.AssignInt(90001);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>
        /// Вставка данных из атрибутов используемой схемы
        /// </summary>
        /// <param name="aThis">Объект-калькулятор, из которого вызывается метод</param>
        /// <param name="aItem">Элемент формулы, из которого вызывается метод</param>
        /// <param name="aArgs">Параметры формулы, переданные из объекта-калькулятора</param>
        /// <param name="aWriteMode">признак записи (импорт)</param>
        /// <param name="aImportedValue">значение, передаваемое на запись</param>
        /// <param name="aResult"></param>
        [Fm("$Attr", "Вставка данных из атрибутов используемой схемы")]
        private static void M_Attr(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
            //$Attr(Название_Атрибута)
            aThis.ReportDebugOnlyError("Функция $Attr не поддерживается.", aItem);
        }

        [Fm("$AddDynamic", "Обработка списков")]
        private static void M_AddDynamic(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, bool aWriteMode, string aImportedValue, FormulaValue aResult)
        {
        }

    }
}
