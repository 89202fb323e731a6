/*
 * Validates one row of the income declaration's second appendix, column by column, and returns its
 * error and warning strings; the list is empty when the row has no cells or only blank ones.
 * Verify_Pribil_2 loads the row into the shared _listOneRow field, then walks the columns in a
 * fixed order through the numCol counter. Each column value goes to a B2BDVerifyLib check, and
 * each failure becomes a log line through CreateRowLog. Some values are carried forward: the form
 * sign and the citizenship code decide how later document and registration columns are checked,
 * and whether any registration column is filled decides the power-of-attorney check. Two
 * child-list columns are checked child row by child row, and the income list also tracks groups of
 * child rows according to _mMode.
 */
using DrasaVex.Client.Main.Controller.BigData;
using DrasaVex.Client.Main.Controller.BigData.Enums;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Domain.BigData;
using DrasaVex.Domain.BigData.RowCell;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Controller.BigData.Verify
{
    public partial class B2BDVerifyRow
    {
        /// <summary>
        /// Проверка одной строки Приложения 2 Декларации о доходах
        /// </summary>
        /// <param name="rowId">Номер </param>
        /// <returns></returns>
        public List<string> Verify_Pribil_2(int rowId, int rowNum)
        {
            // Messages are added in column order and returned as they stand, so callers see them
            // in the same sequence as the grid columns.
            var rowResult = new List<string>();

            // The row is kept in the _listOneRow field rather than a local because both child-list
            // sections below filter it again for child row ids, so this assignment must come
            // before them.
            _listOneRow = GetRow(rowId);
            // A row with zero cells, or with cells that are all null or whitespace, produces no
            // messages at all, so empty trailing grid rows are never reported as missing required
            // values.
            if (_listOneRow.Count == 0 || _listOneRow.All(l => String.IsNullOrWhiteSpace(l.cellValue))) return rowResult;

            // rowName is the prefix of every message built in this method, both through
            // CreateRowLog and in the hand-built group messages.
            String rowName = GetRowName(rowNum);
            // numCol starts at the first column and each region increments it before its check, so
            // a column's position is set purely by region order; adding or removing a region
            // shifts every later column, including the two child-list columns at the end.
            int numCol = 1;
            // Code receives the out value of each check and is passed on to CreateRowLog; it is
            // reused, so it only reflects the most recent check.
            String Code = "";

            #region Номер по порядку
            // First column: a numeric-code check with the flag argument true and the bounds 1 and
            // 10.
            if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol), GetColValue(numCol), out Code, true, 1, 10))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region Дата представления
            numCol++;
            if (!B2BDVerifyLib.NeedDate(GetColName(_grid, numCol), GetColValue(numCol), out Code))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region Номер инспекции
            numCol++;
            if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol), GetColValue(numCol), out Code, true, 1, 2))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region ОКТМО
            numCol++;
            if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol), GetColValue(numCol), out Code, false, 1, 12))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region Номер контрольного раздела
            numCol++;
            if (!B2BDVerifyLib.NeedString(GetColName(_grid, numCol), GetColValue(numCol), out Code, false, 50))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region Фамилия
            numCol++;
            if (!B2BDVerifyLib.NeedString(GetColName(_grid, numCol), GetColValue(numCol), out Code, true, 60))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region Имя
            numCol++;
            if (!B2BDVerifyLib.NeedString(GetColName(_grid, numCol), GetColValue(numCol), out Code, true, 60))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region Отчество
            numCol++;
            if (!B2BDVerifyLib.NeedString(GetColName(_grid, numCol), GetColValue(numCol), out Code, false, 60))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region Признак формы
            // Label keeps the form sign after this region because the country-of-registration
            // check further down depends on it.
            string Label;
            bool isOK = false;
            numCol++;
            Label = GetColValue(numCol);
            // The last bound is 4 for PROFIT_2015 and 6 for PROFIT_2016 and PROFIT_2020; the other
            // arguments match.
            switch (_version_prib)
            {
                case Templates.PROFIT_2015:
                    isOK = B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol), Label, out Code, true, 1, 4);
                    break;
                case Templates.PROFIT_2016:
                case Templates.PROFIT_2020:
                    isOK = B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol), Label, out Code, true, 1, 6);
                    break;
            }
            // Because isOK starts false, a template outside the three switch cases also adds a log
            // line for this column.
            if (!isOK)
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region Дата рождения
            numCol++;
            if (!B2BDVerifyLib.NeedDate(GetColName(_grid, numCol), GetColValue(numCol), out Code))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region Код гражданства
            numCol++;
            string residStateCode = GetColValue(numCol);
            // isNeedDocFields is true only for a citizenship code of exactly three characters
            // other than "643": "840" gives true, "643" gives false, "64" gives false, and null
            // becomes "" through ?? and gives false. It later drives the document series and
            // power-of-attorney checks.
            bool isNeedDocFields = (residStateCode ?? "").Length == 3 && residStateCode != "643";
            if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol), residStateCode, out Code, true, 1, 3))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region Код типа документа
            numCol++;
            if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol), GetColValue(numCol), out Code, true, 1, 2))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region Номер документа
            numCol++;
            if (!B2BDVerifyLib.NeedString(GetColName(_grid, numCol), GetColValue(numCol), out Code, true, 25))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region ИНН физического лица
            numCol++;
            // isNotEmpty records whether any of the nine columns from the INN through the building
            // number holds non-whitespace text; it is set whether or not that column's own check
            // passed.
            bool isNotEmpty = false;
            var str = GetColValue(numCol);
            if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol), str, out Code, false, 6, 6))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            isNotEmpty = isNotEmpty || !String.IsNullOrWhiteSpace(str);
            #endregion

            #region Страна регистрации
            numCol++;
            str = GetColValue(numCol);
            // The flag is true when the form sign is "1" or the citizenship code is "643": Label
            // "1" with "840" gives true, Label "2" with "840" gives false.
            if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol), str, out Code, ((Label == "1") || (residStateCode == "643")), 2, 2))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            isNotEmpty = isNotEmpty || !String.IsNullOrWhiteSpace(str);
            #endregion

            #region Регион места регистрации
            numCol++;
            str = GetColValue(numCol);
            if (!B2BDVerifyLib.NeedString(GetColName(_grid, numCol), str, out Code, false, 50))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            isNotEmpty = isNotEmpty || !String.IsNullOrWhiteSpace(str);
            #endregion

            #region Район места регистрации
            numCol++;
            str = GetColValue(numCol);
            if (!B2BDVerifyLib.NeedString(GetColName(_grid, numCol), str, out Code, false, 50))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            isNotEmpty = isNotEmpty || !String.IsNullOrWhiteSpace(str);
            #endregion

            #region Город места регистрации
            numCol++;
            str = GetColValue(numCol);
            if (!B2BDVerifyLib.NeedString(GetColName(_grid, numCol), str, out Code, false, 50))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            isNotEmpty = isNotEmpty || !String.IsNullOrWhiteSpace(str);
            #endregion

            #region Населенный пункт места регистрации
            numCol++;
            str = GetColValue(numCol);
            if (!B2BDVerifyLib.NeedString(GetColName(_grid, numCol), str, out Code, false, 50))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            isNotEmpty = isNotEmpty || !String.IsNullOrWhiteSpace(str);
            #endregion

            #region Улица места регистрации
            numCol++;
            str = GetColValue(numCol);
            if (!B2BDVerifyLib.NeedString(GetColName(_grid, numCol), str, out Code, false, 20))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            isNotEmpty = isNotEmpty || !String.IsNullOrWhiteSpace(str);
            #endregion

            #region Дом места регистрации
            numCol++;
            str = GetColValue(numCol);
            if (!B2BDVerifyLib.NeedString(GetColName(_grid, numCol), str, out Code, false, 20))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            isNotEmpty = isNotEmpty || !String.IsNullOrWhiteSpace(str);
            #endregion

            #region Корпус места регистрации
            numCol++;
            str = GetColValue(numCol);
            if (!B2BDVerifyLib.NeedString(GetColName(_grid, numCol), str, out Code, false, 20))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            isNotEmpty = isNotEmpty || !String.IsNullOrWhiteSpace(str);
            #endregion

            #region Серия документа
            numCol++;
            // The document series is checked with isNeedDocFields as its flag and both bounds 3.
            if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid, numCol), GetColValue(numCol), out Code, isNeedDocFields, 3, 3))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region Признак доверенности
            numCol++;
            // The flag is true only when isNeedDocFields holds and all nine registration columns
            // are blank: citizenship "840" with an empty address gives true, the same with only a
            // street filled gives false, and citizenship "643" always gives false.
            if (!B2BDVerifyLib.NeedString(GetColName(_grid, numCol), GetColValue(numCol), out Code, isNeedDocFields && !isNotEmpty, 255))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region Месяц
            numCol++;
            // The month is checked as a whole number in the range 0 to 99 with the flag true.
            if (!B2BDVerifyLib.NeedLongRanged(GetColName(_grid, numCol), GetColValue(numCol), out Code, true, 0, 99))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region Сумма облагаемых всего
            numCol++;
            // The three sum columns use NeedDouble with the flags true, false and true, in this
            // order.
            if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol), GetColValue(numCol), out Code, true))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region На вычеты
            numCol++;
            if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol), GetColValue(numCol), out Code, false))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region На сумму исчисленного НДФЛ
            numCol++;
            if (!B2BDVerifyLib.NeedDouble(GetColName(_grid, numCol), GetColValue(numCol), out Code, true))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region Код дохода
            numCol++;
            // The last five columns before the child list use NeedBigInteger with 15 as the bound;
            // only the income code passes true, matching the regions marked optional.
            if (!B2BDVerifyLib.NeedBigInteger(GetColName(_grid, numCol), GetColValue(numCol), out Code, true, 15))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region Сумма дохода
            numCol++;
            if (!B2BDVerifyLib.NeedBigInteger(GetColName(_grid, numCol), GetColValue(numCol), out Code, false, 15))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region  Код вычета (Необязательное поле)
            numCol++;
            if (!B2BDVerifyLib.NeedBigInteger(GetColName(_grid, numCol), GetColValue(numCol), out Code, false, 15))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region Сумма вычета (Необязательное поле)
            numCol++;
            if (!B2BDVerifyLib.NeedBigInteger(GetColName(_grid, numCol), GetColValue(numCol), out Code, false, 15))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region Дата уплаты НДФЛ (Необязательное поле)
            numCol++;
            if (!B2BDVerifyLib.NeedBigInteger(GetColName(_grid, numCol), GetColValue(numCol), out Code, false, 15))
                rowResult.Add(CreateRowLog(rowName, _grid, numCol, Code, rowNum));
            #endregion

            #region Вычеты (вторая часть)
            // Колонки дочернего списка: [Код дохода][Сумма дохода][Код вычета][Сумма вычета]

            String str_code = "";
            // str_code, count_val and flag hold the current group across child rows: the last
            // income code that opened a group, its sum, and whether that group's first row had
            // deduction data (or a deduction mismatch). They live outside the loop so they persist
            // from row to row, and they start fresh on each call.
            double count_val = 0;
            bool flag = false;

            numCol++;
            // When GetColId gives null for this position, the whole income child list is skipped
            // and adds no messages.
            var incomeColId = GetColId(numCol);
            if (incomeColId != null)
            {
                // Child rows are the distinct childRowId values of cells whose status is not 2;
                // grouping depends on the order of this sequence, since each row is compared only
                // with the group state left by earlier rows.
                var subRows = _listOneRow.Where(xx => xx.status != 2).Select(xx => xx.childRowId).Distinct();
                // Four cells are read per child row, so childCell is indexed 0 to 3 as the comment
                // above describes.
                int ChildCol = 4;

                // childRowNum counts child rows from 1 and is used only in messages; it is not the
                // childRowId.
                int childRowNum = 0;
                foreach (int row in subRows)
                {
                    childRowNum++;
                    var childCell = GetChildColValue(row, ChildCol);
                    string incomeCode = childCell[0];
                    // A row with a blank income code skips every check and leaves the group state
                    // untouched, so a blank row between two rows with the same code does not break
                    // their group.
                    bool isIncomeNotEmpty = !String.IsNullOrWhiteSpace(incomeCode);
                    double incomeSum;
                    // When the income sum does not parse, parseResult is false and incomeSum is 0.
                    bool parseResult = Double.TryParse(childCell[1], out incomeSum);
                    string deductCode = childCell[2];
                    double deductSum;
                    // hasDeduct only says whether the deduction sum parses; whether a deduction
                    // code is present is compared against it separately below.
                    bool hasDeduct = Double.TryParse(childCell[3], out deductSum);

                    // Без множественных доходов: новый код дохода или это первая строка.
                    // Единый счёт по сумме: указана сумма дохода.
                    bool isDubl = (_mMode == MultiIncomesMode.PdiNoMultiIncomes && (incomeCode != str_code || str_code == ""))
                        || (_mMode == MultiIncomesMode.MnBalanced && (parseResult && Math.Abs(incomeSum) > TOLERANCE));

                    // Если строка не пустая, то проверить поля.
                    if (isIncomeNotEmpty)
                    {
                        // In PdiNoMultiIncomes mode a row opens a group when its code differs from
                        // str_code or no code is held: codes 2000, 2000, 2010 give isDubl true,
                        // false, true. In MnBalanced mode a row opens a group when its income sum
                        // parses and its magnitude exceeds TOLERANCE. In any other mode isDubl is
                        // false. isDubl is also the flag for the income-sum check on the second
                        // cell.
                        if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid_040043, 1), childCell[0], out Code, true, 4, 4))
                            rowResult.Add(CreateRowLog(rowName, _grid_040043, 1, Code, rowNum, numCol, childRowNum));
                        if (!B2BDVerifyLib.NeedDouble(GetColName(_grid_040043, 2), childCell[1], out Code, isDubl))
                            rowResult.Add(CreateRowLog(rowName, _grid_040043, 2, Code, rowNum, numCol, childRowNum));
                        if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid_040043, 3), childCell[2], out Code, false, 3, 3))
                            rowResult.Add(CreateRowLog(rowName, _grid_040043, 3, Code, rowNum, numCol, childRowNum));
                        if (!B2BDVerifyLib.NeedDouble(GetColName(_grid_040043, 4), childCell[3], out Code, false))
                            rowResult.Add(CreateRowLog(rowName, _grid_040043, 4, Code, rowNum, numCol, childRowNum));

                        // Grouping here is by consecutive income codes: a new code opens a group,
                        // and the same code continues it.
                        if (_mMode == MultiIncomesMode.PdiNoMultiIncomes)// множественные доходы запрещены
                        {
                            if (isDubl)
                            {
                                //запомнить код и сумму дохода.
                                str_code = incomeCode;
                                // count_val keeps the opening row's sum (0 if it did not parse)
                                // for comparison with the later rows of the group, and flag is set
                                // just after from the deduction data of this row.
                                count_val = incomeSum;
                                // Если код вычета и сумма заполнены неправильно.
                                if (!String.IsNullOrWhiteSpace(deductCode) != hasDeduct)
                                {
                                    // On a mismatch between deduction code and deduction sum, flag
                                    // is set to true so that a later row of the group with a
                                    // deduction is not also reported by the missing-deduction
                                    // branch.
                                    rowResult.Add(rowName + GetColName(_grid, numCol) + VerifyDocument._delimiter
                                        + "Код и сумма вычета должны либо оба отсутствовать, либо присутствовать одновременно."
                                        + " Строка дочернего списка: " + childRowNum + VerifyDocument._delimiter + _partCode + VerifyDocument._delimiter + rowNum + VerifyDocument._delimiter + numCol);
                                    flag = true;
                                }
                                else
                                    //существует вычет
                                    flag = hasDeduct;
                            }
                            else
                            {
                                //меняется ли сумма внутри группы
                                if (parseResult && incomeSum != count_val)
                                    rowResult.Add(rowName + GetColName(_grid, numCol, childRowNum) + VerifyDocument._delimiter + "Предупреждение. Для одного кода дохода указано несколько сумм. Укажите вариант выгрузки таких данных во вкладке 'Из Титульного листа'." + " Строка дочернего списка: " + childRowNum + VerifyDocument._delimiter + _partCode + VerifyDocument._delimiter + rowNum + VerifyDocument._delimiter + numCol);

                                // Если код вычета и сумма заполнены неправильно.
                                if (!String.IsNullOrWhiteSpace(deductCode) != hasDeduct)
                                {
                                    // Just before this, a continuing row whose sum parses and
                                    // differs from count_val gets a warning: 2000/500 then
                                    // 2000/600 warns, while 2000/500 then 2000 with a blank sum
                                    // does not, because parseResult is false. The deduction checks
                                    // below run after that warning.
                                    rowResult.Add(rowName + GetColName(_grid, numCol, childRowNum) + VerifyDocument._delimiter + "Код и сумма вычета должны либо оба отсутствовать, либо присутствовать одновременно." + " Строка дочернего списка: " + childRowNum + VerifyDocument._delimiter + _partCode + VerifyDocument._delimiter + rowNum + VerifyDocument._delimiter + numCol);
                                }
                                else if (hasDeduct && !flag)
                                {
                                    // Reached when the group's first row had no deduction (flag
                                    // false) but this continuing row has one.
                                    rowResult.Add(rowName + GetColName(_grid, numCol, childRowNum) +
                                        VerifyDocument._delimiter +
                                        "В пределах одной группы строк с одинаковым кодом дохода " +
                                        "информация о вычетах должна либо присутствовать во всех строках, " +
                                        "либо отсутствовать (в этом случае группа должна состоять из одной строки)." +
                                        " Строка дочернего списка: " + childRowNum + VerifyDocument._delimiter + _partCode + VerifyDocument._delimiter + rowNum + VerifyDocument._delimiter + numCol);
                                }
                                // И Вычетов нет.
                                else if (!hasDeduct)
                                {
                                    // Reached when a continuing row has no deduction, whatever
                                    // flag holds: two rows of code 2000 without deductions report
                                    // the second row.
                                    rowResult.Add(rowName + GetColName(_grid, numCol, childRowNum) +
                                        VerifyDocument._delimiter +
                                        "В пределах одной группы нескольких строк с одинаковым кодом дохода " +
                                        "информация о вычетах должна присутствовать во всех строках. " +
                                        "Если вычетов нет, ограничтесь одной строкой на один код дохода. " +
                                        "Если необходимо указать несколько выплат с одним кодом дохода, " +
                                        "проверьте соответствующий параметр во вкладке «Из Титульного листа»." +
                                        " Строка дочернего списка: " + childRowNum + VerifyDocument._delimiter + _partCode + VerifyDocument._delimiter + rowNum + VerifyDocument._delimiter + numCol);
                                }
                            }
                        }
                        else if (_mMode == MultiIncomesMode.MnBalanced)// режим единого счета по сумме
                        {
                            // Grouping here is by sum: a row with a nonzero income sum opens a
                            // group, and rows without one continue it.
                            if (isDubl)
                            {
                                //запомнить код и сумму дохода.
                                str_code = incomeCode;
                                // str_code and flag are then used by the continuing rows;
                                // count_val is reset below but is not compared in this mode.
                                count_val = incomeSum;
                                // Если код вычета и сумма заполнены неправильно.
                                if (!String.IsNullOrWhiteSpace(deductCode) != hasDeduct)
                                {
                                    rowResult.Add(rowName + GetColName(_grid, numCol, childRowNum) + VerifyDocument._delimiter
                                        + "Код и сумма вычета должны либо оба отсутствовать, либо присутствовать одновременно."
                                        + " Строка дочернего списка: " + childRowNum + VerifyDocument._delimiter + _partCode + VerifyDocument._delimiter + rowNum + VerifyDocument._delimiter + numCol);
                                    flag = true;
                                }
                                else
                                    //существует вычет
                                    flag = hasDeduct;
                            }
                            else if (str_code != incomeCode)
                            {
                                // A row with no usable sum whose code differs from the held one
                                // cannot continue a group. The message depends on whether a code
                                // is held: after 2000/500, a row 2010 with a blank sum gets the
                                // "codes differ" text, and with no code held it gets the plain
                                // missing-sum text.
                                if (!String.IsNullOrWhiteSpace(str_code))
                                    rowResult.Add(rowName + GetColName(_grid, numCol, childRowNum) + VerifyDocument._delimiter + "В строке не указана сумма дохода, притом что коды дохода предыдущей и текущей строки - разные." + " Строка дочернего списка: " + childRowNum + VerifyDocument._delimiter + _partCode + VerifyDocument._delimiter + rowNum + VerifyDocument._delimiter + numCol);
                                else
                                    rowResult.Add(rowName + GetColName(_grid, numCol, childRowNum) + VerifyDocument._delimiter + "В строке не указана сумма дохода." + " Строка дочернего списка: " + childRowNum + VerifyDocument._delimiter + _partCode + VerifyDocument._delimiter + rowNum + VerifyDocument._delimiter + numCol);
                                // Clearing the held code means every following row without a sum,
                                // whatever its code, gets the missing-sum message until a row with
                                // a nonzero sum opens a new group; flag is not cleared here.
                                str_code = "";
                                count_val = 0;
                            }
                            // Если код вычета и сумма заполнены неправильно.
                            else if (!String.IsNullOrWhiteSpace(deductCode) != hasDeduct)
                            {
                                // A continuing row with the same code is first checked for a
                                // deduction code without a sum, or a sum without a code.
                                rowResult.Add(rowName + GetColName(_grid, numCol, childRowNum) + VerifyDocument._delimiter + "Код и сумма вычета должны либо оба отсутствовать, либо присутствовать одновременно." + " Строка дочернего списка: " + childRowNum + VerifyDocument._delimiter + _partCode + VerifyDocument._delimiter + rowNum + VerifyDocument._delimiter + numCol);
                            }
                            else if (hasDeduct && !flag)
                            {
                                // Reached when the row that opened the group had no deduction data
                                // but this continuing row has it.
                                rowResult.Add(rowName + GetColName(_grid, numCol, childRowNum) +
                                    VerifyDocument._delimiter +
                                    "В пределах одной группы строк с информацией о доходе с указанным кодом дохода " +
                                    "информация о вычетах должна либо присутствовать во всех строках, " +
                                    "либо отсутствовать (в этом случае группа должна состоять из одной строки)." +
                                    " Строка дочернего списка: " + childRowNum + VerifyDocument._delimiter + _partCode + VerifyDocument._delimiter + rowNum + VerifyDocument._delimiter + numCol);
                            }
                            // И Вычетов нет.
                            else if (!hasDeduct)
                            {
                                // Reached when a continuing row carries no deduction: 2000/500
                                // followed by 2000 with no sum and no deduction reports the second
                                // row.
                                rowResult.Add(rowName + GetColName(_grid, numCol, childRowNum) +
                                    VerifyDocument._delimiter +
                                    "В пределах одной группы нескольких строк с информацией о доходе с указанным кодом дохода " +
                                    "информация о вычетах должна присутствовать во всех строках. " +
                                    "Если вычетов нет, ограничтесь одной строкой на один факт получения дохода." +
                                    " Строка дочернего списка: " + childRowNum + VerifyDocument._delimiter + _partCode + VerifyDocument._delimiter + rowNum + VerifyDocument._delimiter + numCol);
                            }
                        }
                        else
                        {
                            // In any other mode no group state is read or changed; str_code,
                            // count_val and flag keep their values and only field checks run for
                            // the row.
                            if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid_040043, 1), childCell[0], out Code, true, 4, 4))
                                rowResult.Add(CreateRowLog(rowName, _grid_040043, 1, Code, rowNum, numCol, childRowNum));
                            if (!B2BDVerifyLib.NeedDouble(GetColName(_grid_040043, 2), childCell[1], out Code, false))
                                rowResult.Add(CreateRowLog(rowName, _grid_040043, 2, Code, rowNum, numCol, childRowNum));
                            if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid_040043, 3), childCell[2], out Code, false, 3, 3))
                                rowResult.Add(CreateRowLog(rowName, _grid_040043, 3, Code, rowNum, numCol, childRowNum));
                            if (!B2BDVerifyLib.NeedDouble(GetColName(_grid_040043, 4), childCell[3], out Code, false))
                                rowResult.Add(CreateRowLog(rowName, _grid_040043, 4, Code, rowNum, numCol, childRowNum));
                        }

                    } // end not empty
                } // end fo child rows
            }

            #endregion

            #region Уменьшение, уплачено за каждый год из трех
            // The next column is the second child list, two cells per child row.
            numCol++;
            var colId = GetColId(numCol);
            // As with the income list, a null column id skips this section with no messages.
            if (colId != null)
            {
                // Child rows are chosen the same way as for the income list, from cells of
                // _listOneRow whose status is not 2.
                var subRows = _listOneRow.Where(xx => xx.status != 2).Select(xx => xx.childRowId).Distinct();
                int ChildCol = 2;

                // childRow numbers rows from 1 for messages only.
                int childRow = 0;
                foreach (int row in subRows)
                {
                    childRow++;
                    var childCell = GetChildColValue(row, ChildCol);
                    // Unlike the income list, blank child rows are not skipped: every row gets
                    // both checks, each with the flag true, the first cell with both bounds 3.
                    if (!B2BDVerifyLib.NeedNumericCode(GetColName(_grid_051052, 1), childCell[0], out Code, true, 3, 3))
                        rowResult.Add(CreateRowLog(rowName, _grid_051052, 1, Code, rowNum, numCol, childRow));
                    if (!B2BDVerifyLib.NeedDouble(GetColName(_grid_051052, 2), childCell[1], out Code, true))
                        rowResult.Add(CreateRowLog(rowName, _grid_051052, 2, Code, rowNum, numCol, childRow));
                }
            }
            #endregion

            // The list holds messages from the parent columns first, then from the child rows, in
            // the order they were checked.
            return rowResult;
        }

    };
}
