using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using DrasaVex.CoreLib.Collections;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Export.Cells;

namespace DrasaVex.Client.Main.Export.Formula
{
    partial class FormulaCalculator
    {
        // Создание списка из ячеек.
        //  aItem       - строка-идентификатор функции.
        //  aArgs       - аргументы (переменные и ключи ячеек), которые задают создаваемый список.
        //  aResult     - результат выполнения функции.
        private static void F_ListCreate(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            IntFListCreate(EnListCreateType.T1, aThis, aItem, aArgs, aResult);
        }

        // Создание списка из ячеек по префиксу ключа.
        //  aItem       - строка-идентификатор функции.
        //  aArgs       - аргументы (переменные и ключи ячеек), которые задают создаваемый список.
        //  aResult     - результат выполнения функции.
        private static void F_ListCreate2(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            IntFListCreate(EnListCreateType.T2, aThis, aItem, aArgs, aResult);
        }

        // Создание списка из ячеек по префиксу ключа в текущей таблицы.
        //  aItem       - строка-идентификатор функции.
        //  aArgs       - аргументы (переменные и ключи ячеек), которые задают создаваемый список.
        //  aResult     - результат выполнения функции.
        private static void F_ListCreate3(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            IntFListCreate(EnListCreateType.T3, aThis, aItem, aArgs, aResult);
        }

        // Создание списка из ячеек.
        //  aListType   - тип создания списка.
        //  aItem       - строка-идентификатор функции.
        //  aArgs       - аргументы (переменные и ключи ячеек), которые задают создаваемый список.
        //  aResult     - результат выполнения функции.
        private static void IntFListCreate(EnListCreateType aListType, FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            // The result stays unassigned when no row qualifies, so callers see an empty result
            // instead of a zero-row list.
            FormulaArray tmplist = new FormulaArray();

            int argscount = aArgs.Count;
            if (argscount <= 0)
            {
                // Неверное число аргументов.
                return;
            }

            // Проверяем аргументы.
            FormulaCalculator.ListVarColumn[] listCols = ParseListVarColumnsList(aThis, aItem, aArgs);
            // The parser returns an empty array on the first bad argument, so one bad argument
            // cancels the whole list.
            argscount = listCols.Length;
            if (argscount <= 0)
            {
                // Ошибки обработаны в ParseListVarColumnsList.
                return;
            }

            // Устанавливаем число столбцов по числу аргументов.
            tmplist.SetColsCount(argscount);

            // Заполняем список.
            int tableCount, i, j;
            CellKey key, key2;
            IKprCellsStorage kprcell;
            bool addrow;
            string[] rowStr = new string[argscount];

            // The first argument has to be a cell key, because its sheet and row decide how many
            // sheets and rows are walked.
            if (listCols[0].Type != ListVarColType.Key)
            {
                // Первый аргумент списка обязательно ключ для программной ячейки,
                // содержащей список.
                aThis.ReportDebugOnlyError("Первый аргумент должен быть ключом ячейки.", aItem);
                return;
            }

            // Проверяем наличие ключа и определяем хранилище, которое его содержит.

            // Индекс столбца и число строк программной ячейки, которые
            // задаются по первому аргументу.
            key = listCols[0].Key;
            PrevDocAccess prevDoc = key.PrevDocAccess;
            // Only the current document's storage is read. Any other PrevDocAccess stops with an
            // error and leaves the result untouched.
            if (prevDoc == PrevDocAccess.CurrentDoc)
            {
                kprcell = aThis.fCells;
            }
            else
            {
                aThis.ReportDebugOnlyError("Выгрузка данных с использованием сведений прошлых периодов не поддерживается.", aItem);
                return;
            }

            key2 = new CellKey();

            i = 0;
            tableCount = kprcell.GetSheetsCount(key.Sheet);
            // The third variant walks only the calculator's current sheet. A negative SheetIndex
            // means there is no current sheet, and then all sheets are scanned as in the other
            // variants.
            if ((aListType == EnListCreateType.T3) && (aThis.SheetIndex >= 0))
            {
                i = aThis.SheetIndex;
                tableCount = aThis.SheetIndex+1;
            }

            for (int sheetIndex = i; sheetIndex < tableCount; sheetIndex++)
            {
                int rowCount;

                // The row count comes from the first key's column in this sheet, so every other
                // key column is read over that same row range, even if it has more or fewer rows.
                for (rowCount = kprcell.GetRowsCount(key.Sheet, sheetIndex, key.Row), i = 0; i < rowCount; i++)
                {
                    addrow = false;

                    for (j = 0; j < argscount; j++)
                    {
                        switch (listCols[j].Type)
                        {
                            case ListVarColType.Key:
                                
                                key2.Assign(listCols[j].Key);
                                
                                // The first variant always puts the loop's sheet and row into
                                // every key. The other variants do this only in the parts the key
                                // leaves masked, so a key with a fixed row reads that same cell on
                                // every row.
                                if (aListType == EnListCreateType.T1)
                                {
                                    key2.SheetIndex = sheetIndex;
                                    key2.RowIndex = i;
                                }
                                else
                                {
                                    if (key2.IsSheetMasked())
                                        key2.SheetIndex = sheetIndex;
                                    
                                    if (key2.IsRowMasked())
                                        key2.RowIndex = i;
                                }
                                
                                string str = kprcell.GetString(key2);
                                
                                // A row is added only if at least one key column has a non-empty
                                // string. Row and table number columns never make a row count as
                                // filled, so a row of numbers alone is skipped.
                                if (!Stuff.IsNullOrEmpty(str))
                                {
                                    addrow = true;
                                }
                                
                                rowStr[j] = str;
                                
                                break;
                            case ListVarColType.RowNum:
                                // Row and table numbers are zero-based. The Plus1 variants give
                                // one-based numbers, so row 0 shows as "1".
                                rowStr[j] = i.ToString();
                                break;
                            case ListVarColType.RowNumPlus1:
                                rowStr[j] = (i+1).ToString();
                                break;
                            case ListVarColType.TableNum:
                                rowStr[j] = sheetIndex.ToString();
                                break;
                            case ListVarColType.TableNumPlus1:
                                rowStr[j] = (sheetIndex+1).ToString();
                                break;
                            default:
                                rowStr[j] = "";
                                break;
                        }
                    }
                    
                    if (addrow)
                    {
                        // Добавляем очередную строку в список.
                        int k1 = tmplist.AddRow();
                        
                        for (j = 0; j < argscount; j++)
                        {
                            tmplist[k1, j] = new FormulaValue(rowStr[j]);
                        }
                    }
                }
            }
            
            // Если задан список, записываем его в результат.
            if (tmplist.RowsCount > 0)
            {
                aResult.AssignList(tmplist, false);
            }
        }

        // Разобрать аргументы списка для F_ListCreate, F_ListCreate2, F_ListCreate3.
        //  aItem       - строка-идентификатор функции.
        //  aArgs       - аргументы (переменные и ключи ячеек), которые задают создаваемый список.
        // Возвращает разобранные аргументы.
        private static FormulaCalculator.ListVarColumn[] ParseListVarColumnsList(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs)
        {
            int count = aArgs.Count;
            string str;
            ListVarColumn[] listCols = new ListVarColumn[count];

            for (int i = 0; i < count; i++)
            {
                str = aArgs.GetString(i, "");
                if (Stuff.IsNullOrEmpty(str))
                {
                    // Ошибка в аргументе. Аргумент не может быть пустым.
                    aThis.ReportDebugOnlyError("Параметр этой функции (" + (i+1).ToString() + "-й) не может быть пустым.", aItem);
                    return new ListVarColumn[0];
                }

                // Any string that is recognised as a cell key is taken as a key column. Only plain
                // strings go on to the special variable names below.
                if (CellKeys.RecognizeCellKey(str) != RecognizeCellKeyResult.None)
                {
                    // Задан ключ ячейки.
                    listCols[i].Type = ListVarColType.Key;
                    listCols[i].Key = new CellKey(str, CellKey.EnKeyStringFormat.AutoDetect);
                }
                else
                {
                    // Задана специальная переменная.
                    listCols[i].Key = null;

                    switch (str)
                    {
                        case "nn":
                            listCols[i].Type = ListVarColType.TableNum;
                            break;
                        case "xxx":
                            listCols[i].Type = ListVarColType.RowNum;
                            break;
                        case "nn1":
                            listCols[i].Type = ListVarColType.TableNumPlus1;
                            break;
                        case "xxx1":
                            listCols[i].Type = ListVarColType.RowNumPlus1;
                            break;
                        default:
                            // Names that were already replaced by the table or row number variable
                            // are still recognised through the postprocessing flags, and are
                            // mapped to the zero-based table or row number.
                            if (aArgs.IsPostprocessedNN(i))
                            {
                                listCols[i].Type = ListVarColType.TableNum;
                            }
                            else if (aArgs.IsPostprocessedXXX(i))
                            {
                                listCols[i].Type = ListVarColType.RowNum;
                            }
                            else
                            {
                                // Ошибка в аргументе. Неверная специальная переменная.
                                aThis.ReportDebugOnlyError("Неверный параметр (" + (i+1).ToString() + "-й).", aItem);
                                return new ListVarColumn[0];
                            }
                            break;
                    }
                }
            }

            return listCols;
        }

        // Число элементов в списке, который образуют все ячейки,
        // начиная с ключа первого аргумента в том же столбце таблицы отчета,
        // вплоть до конца таблицы.
        //  aItem       - строка-идентификатор функции.
        //  aArgs       - аргументы (переменные и ключи ячеек), которые задают создаваемый список.
        //  aResult     - результат выполнения функции.
        private static void F_ListCount(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            int count = 0;

            if (aArgs.Count > 0)
            {
                // Первый аргумент должен быть списком.
                FormulaArray list = aArgs.GetList(0, null);
                if (list != null)
                {
                    count = list.RowsCount;
                }
            }

            aResult.AssignInt(count);
        }

        // Список с удалением пустых строк.
        //  aItem       - строка-идентификатор функции.
        //  aArgs       - аргументы (переменные и ключи ячеек), которые задают создаваемый список.
        //  aResult     - результат выполнения функции.
        private static void F_ListNotEmpty(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            FormulaArray tmplist, list;

            // Число аргументов.
            int count = aArgs.Count;
            if (count < 2)
            {
                // Неверное число аргументов.
                return;
            }

            int[] argscols;
            int argcolscount;

            // Получаем первый аргумент.
            list = aArgs.GetList(0, null);
            if (list == null)
            {
                // Неверный первый аргумент.
                return;
            }

            // Получаем массив индексов колонок в списке (второй и последующие аргументы).
            if (!ParseColNumsArguments(aArgs, 1, count-1, list.ColsCount, out argcolscount, out argscols))
            {
                return;
            }

            // Устанавливаем число столбцов.
            tmplist = new FormulaArray();
            tmplist.SetColsCount(list.ColsCount);

            // Фильтруем.
            {
                int rows = list.RowsCount;
                bool empty;
                int j;

                for (int i = 0; i < rows; i++)
                {
                    empty = false;
                    for (j = 0; j < argcolscount; j++)
                    {
                        // A row is kept as soon as any one of the chosen columns is non-empty. It
                        // is dropped only when all of them are empty. The flag name reads the
                        // other way round from its meaning.
                        if (!list[i, argscols[j]].IsEmpty())
                        {
                            empty = true;
                            break;
                        }
                    }

                    if (empty)
                    {
                        AppendListRowToList(tmplist, list, i);
                    }
                }
            }
            
            if (tmplist.RowsCount > 0)
            {
                // Перезаписываем исходный список.
                aResult.AssignList(tmplist, false);
            }
        }

        // Добавляет строку aSrcRow из исходного списка aSrc в конечный список aDest.
        // Если ширина конечного списка больше ширины исходного, то недостающие элементы
        // будут принимать неопределенное значение.
        //  aDest       - конечный список.
        //  aSrc        - исходный список.
        //  aSrcRow     - номер копируемой строки исходного списка.
        private static void AppendListRowToList(FormulaArray aDest, FormulaArray aSrc, int aSrcRow)
        {
            // The copy width is the larger of the two widths. If the source is wider than the
            // destination's set width, the indexer is relied on to take the extra columns.
            int destwidth = aDest.ColsCount;
            if (destwidth < aSrc.ColsCount)
            {
                destwidth = aSrc.ColsCount;
            }

            int k = aDest.AddRow();
            for (int i = 0; i < destwidth; i++)
            {
                aDest[k, i] = aSrc[aSrcRow, i];
            }
        }

        // Получить номера колонок из аргументов. Общий код.
        //  aArgs                    - аргументы функции.
        //  aStartArgIndex           - индекс первого аргумента с номером (начиная с 0).
        //  aEndArgIndex             - индекс последнего аргумента с номером.
        //  aColsCount               - число колонок в списке.
        // При успешном завершении получаем:
        //  rCount                   - число номеров.
        //  rColNums                 - список номеров (с индексом элемента с 0).
        // Возвращает:
        //  HIGH   - номера успешно получены.
        //  LOW    - ошибка получения номеров.
        private static bool ParseColNumsArguments(ArgumentsList aArgs, int aStartArgIndex, int aEndArgIndex, int aColsCount, out int rCount, out int[] rColNums)
        {
            int allargs = aEndArgIndex-aStartArgIndex+1;
            rColNums = new int[allargs];
            rCount = 0;
            int colnum;
            
            for (int i = aStartArgIndex; i <= aEndArgIndex; i++)
            {
                colnum = aArgs.GetInt(i);
                
                // Invalid column numbers are skipped, not rejected, so the arguments 0, 2, 9 on a
                // three-column list give just one index, 1.
                if (colnum <= 0)
                {
                    continue;
                }

                if (colnum <= aColsCount)
                {
                    // One-based numbers become zero-based indexes, so argument 3 selects index 2.
                    rColNums[rCount] = colnum-1;
                    rCount++;
                }
            }
            
            // The array is sized for every argument, but only the first rCount entries are filled.
            // Callers must loop up to rCount, not up to the array length.
            return rCount > 0;
        }

        // Получить пары номеров колонок и допустимых для них значений из аргументов. Общий код.
        //  aArgs                    - аргументы функции.
        //  aStartArgIndex           - индекс первого аргумента с номером (начиная с 0).
        //  aEndArgIndex             - индекс последнего аргумента с номером.
        //  aColsCount               - число колонок в списке.
        // При успешном завершении получаем:
        //  rCount                   - число номеров.
        //  rColNums                 - список номеров (с индексом элемента с 0).
        //  rVals                    - список значений.
        // Возвращает:
        //  HIGH   - номера успешно получены.
        //  LOW    - ошибка получения номеров.
        private static bool ParseColsAndValsArgumentPairs(ArgumentsList aArgs, int aStartArgIndex, int aEndArgIndex, int aColsCount, out int rCount, out int[] rColNums, out FormulaValue[] rVals)
        {
            int allargs = aEndArgIndex-aStartArgIndex+1;
            // At least one column-value pair is needed. With fewer than two arguments in the
            // range, the out arrays are null.
            if (allargs < 2)
            {
                rColNums = null;
                rVals = null;
                rCount = 0;
                return false;
            }

            // Sized by whole pairs, for example 5 arguments give 2 slots. Skipped pairs leave
            // unused slots past rCount.
            rColNums = new int[allargs/2];
            rVals = new FormulaValue[allargs/2];
            rCount = 0;
            int colnum;

            // Arguments are read in pairs (column, value). An odd argument left over at the end of
            // the range has no value, so it is ignored.
            for (int i = aStartArgIndex; (i+1) <= aEndArgIndex; i = i+2)
            {
                colnum = aArgs.GetInt(i);
                
                if (colnum <= 0)
                {
                    continue;
                }

                if (colnum <= aColsCount)
                {
                    rColNums[rCount] = colnum-1;
                    rVals[rCount] = aArgs.GetValue(i+1);
                    
                    rCount++;
                }
            }
            
            return rCount > 0;
        }

        // Выборка строк из списка по значениям в колонках.
        //  aItem       - строка-идентификатор функции.
        //  aArgs       - аргументы функции.
        //  aResult     - результат выполнения функции.
        private static void F_ListSelectRows(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            FormulaArray tmplist, list;

            // Число аргументов.
            int count = aArgs.Count;
            if (count < 3)
            {
                // Неверное число аргументов.
                return;
            }

            int[] argscols;
            FormulaValue[] argsvalues;
            int argscolscount;

            // Получаем первый аргумент.
            list = aArgs.GetList(0, null);
            if (list == null)
            {
                // Неверный первый аргумент.
                return;
            }

            // Получаем массив индексов колонок и массив допустимых значений в них (второй и последующие аргументы).
            if (!ParseColsAndValsArgumentPairs(aArgs, 1, count-1, list.ColsCount, out argscolscount, out argscols,
                                               out argsvalues))
            {
                return;
            }

            // Устанавливаем число столбцов.
            tmplist = new FormulaArray();
            tmplist.SetColsCount(list.ColsCount);

            // Фильтруем.
            {
                int rows = list.RowsCount;
                bool suitable;
                int j;

                for (int i = 0; i < rows; i++)
                {
                    suitable = true;
                    for (j = 0; j < argscolscount; j++)
                    {
                        // A row has to match every pair (logical AND). Matching uses
                        // ListCompareValue, not plain equality.
                        if (!FormulaValue.ListCompareValue(list[i, argscols[j]], argsvalues[j]))
                        {
                            suitable = false;
                            break;
                        }
                    }

                    if (suitable)
                    {
                        AppendListRowToList(tmplist, list, i);
                    }
                }
            }
            
            if (tmplist.RowsCount > 0)
            {
                // Перезаписываем исходный список.
                aResult.AssignList(tmplist, false);
            }
        }

        // Отыскать по списку значений столбца aFindResultCol для которого значения в колонках в aArgs совпадают 
        // со значениями args. aArgs должен иметь число колонок, достаточное для использования всех значений aArgs.
        // Отбираются все элементы, соответствующие всем условиям, как и для ListSelectRows,
        //  aItem       - строка-идентификатор функции.
        //  aArgs       - аргументы функции.
        //  aResult     - результат выполнения функции.
        private static void F_ListEqual(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            FormulaArray tmplist, list;

            // Число аргументов.
            int count = aArgs.Count;
            // At least a list, one column-value pair and a result column are needed, so the
            // minimum is 4 arguments. The pairs stop one argument before the result column.
            if (count < 4)
            {
                // Неверное число аргументов.
                return;
            }

            int[] argscols;
            FormulaValue[] argsvalues;
            int argscolscount;

            // Получаем первый аргумент.
            list = aArgs.GetList(0, null);
            if (list == null)
            {
                // Неверный первый аргумент.
                return;
            }

            // Получаем массив индексов колонок и массив допустимых значений в них (второй и последующие аргументы).
            if (!ParseColsAndValsArgumentPairs(aArgs, 1, count-2, list.ColsCount, out argscolscount, out argscols,
                                               out argsvalues))
            {
                return;
            }

            // Получаем номер колонки таблицы, ткоторый формируется результирующий список.
            int resultcol = aArgs.GetInt(count-1) - 1;
            if ((resultcol < 0) || (resultcol >= list.ColsCount))
            {
                return;
            }

            // Формируем результирующий список.
            tmplist = new FormulaArray();
            // Устанавливаем число столбцов.
            tmplist.SetColsCount(1);
            
            // Фильтруем.
            {
                int rows = list.RowsCount;
                int resrow;
                bool suitable;
                int j;

                for (int i = 0; i < rows; i++)
                {
                    suitable = true;
                    for (j = 0; j < argscolscount; j++)
                    {
                        if (!FormulaValue.ListCompareValue(list[i, argscols[j]], argsvalues[j]))
                        {
                            suitable = false;
                            break;
                        }
                    }

                    if (suitable)
                    {
                        // Добавляем строку в список.
                        resrow = tmplist.AddRow();
                        tmplist[resrow, 0] = list[i, resultcol];
                    }
                }
            }
            
            if (tmplist.RowsCount > 0)
            {
                // Перезаписываем исходный список.
                aResult.AssignList(tmplist, false);
            }
        }

        // Выбор значения из таблицы по значениям в колонках.
        //  aItem       - строка-идентификатор функции.
        //  aArgs       - аргументы функции.
        //  aResult     - результат выполнения функции.
        private static void F_ListSelect(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            FormulaArray list;

            // Число аргументов.
            int count = aArgs.Count;
            if (count < 3)
            {
                // Неверное число аргументов.
                return;
            }

            int[] argscols;
            FormulaValue[] argsvalues;
            int argscolscount;

            // Получаем первый аргумент.
            list = aArgs.GetList(0, null);
            if (list == null)
            {
                // Неверный первый аргумент.
                return;
            }

            int resultcol;

            // Определяем режим работы функции. Если число аргументов нечетное, то он выдает
            // значение из заданной колонки найденой строки. Если четное, то функция выдает
            // номер строки.
            if ((count % 2) == 0)
            {
                // Получаем массив индексов колонок и массив допустимых значений в них (аргументы со второго по предпоследний).
                if (!ParseColsAndValsArgumentPairs(aArgs, 1, count-2, list.ColsCount, out argscolscount, out argscols,
                                                   out argsvalues))
                {
                    return;
                }

                // Получаем номер колонки таблицы, ткоторый формируется результирующий список.
                resultcol = aArgs.GetInt(count-1) - 1;
                if ((resultcol < 0) || (resultcol >= list.ColsCount))
                {
                    return;
                }
            }
            else
            {
                // Получаем массив индексов колонок и массив допустимых значений в них (аргументы со второго по последний).
                if (!ParseColsAndValsArgumentPairs(aArgs, 1, count-1, list.ColsCount, out argscolscount, out argscols,
                                                   out argsvalues))
                {
                    return;
                }
                
                // Номер колонки таблицы, из которой формируется результирующее значение.
                resultcol = -1;
            }

            // Фильтруем.
            {
                int rows = list.RowsCount;
                bool suitable;
                int j;

                for (int i = 0; i < rows; i++)
                {
                    suitable = true;
                    for (j = 0; j < argscolscount; j++)
                    {
                        if (!FormulaValue.ListCompareValue(list[i, argscols[j]], argsvalues[j]))
                        {
                            suitable = false;
                            break;
                        }
                    }

                    if (suitable)
                    {
                        // Only the first matching row is used. With no match the result is left
                        // unassigned.
                        if (resultcol < 0)
                        {
                            // Режим работы функции по выдаче номера строки (start = 1).
                            aResult.AssignInt(i+1);
                            return;
                        }
                        else
                        {
                            // Режим работы функции по выдаче значению из конкретной колонки.
                            aResult.Assign(list[i, resultcol]);
                            return;
                        }
                    }
                }
            }
        }


        // Суммирование значений в колонке с фильтрацией строк по значениям в колонках.
        //  aItem       - строка-идентификатор функции.
        //  aArgs       - аргументы функции.
        //  aResult     - результат выполнения функции.
        private static void F_ListSum(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            FormulaArray list;

            // Число аргументов.
            int count = aArgs.Count;
            if (count < 2)
            {
                // Неверное число аргументов.
                return;
            }

            // Получаем первый аргумент.
            list = aArgs.GetList(0, null);
            if (list == null)
            {
                // Неверный первый аргумент.
                return;
            }

            int[] argscols;
            FormulaValue[] argsvalues;
            int argscolscount;

            // Определяем режим работы функции. Если аргументов не меньше четырех, то заданы пары колонка-значение
            // для фильтрации строк. Последний аргумент всегда является номером колонки, в которой нужно суммировать значения.
            if (count >= 4)
            {
                // Получаем массив индексов колонок и массив допустимых значений в них.
                if (!ParseColsAndValsArgumentPairs(aArgs, 1, count-1, list.ColsCount, out argscolscount, out argscols,
                                                   out argsvalues))
                {
                    return;
                }
            }
            else
            {
                // Проверять значения не нужно.
                argscols = null;
                argsvalues = null;
                argscolscount = 0;
            }

            // The argument counter is reused here to hold the zero-based sum column index.
            count = aArgs.GetInt(count-1) - 1;
            if ((count < 0) || (count >= list.ColsCount))
            {
                return;
            }

            // Фильтруем.
            decimal sum = (decimal)0;
            {
                int rows = list.RowsCount;
                bool suitable;
                int j;

                for (int i = 0; i < rows; i++)
                {
                    suitable = true;
                    for (j = 0; j < argscolscount; j++)
                    {
                        if (!FormulaValue.ListCompareValue(list[i, argscols[j]], argsvalues[j]))
                        {
                            suitable = false;
                            break;
                        }
                    }

                    if (suitable)
                    {
                        // Values that cannot be read as a decimal add 0, so text cells do not stop
                        // the sum.
                        sum += list[i, count].AsDecimal((decimal)0);
                    }
                }
            }

            // The sum is always assigned when the checks pass. With no matching rows it is 0, not
            // empty.
            aResult.AssignDecimal(sum);
        }

        // Значение из списка по номеру строки и номеру колонки.
        //  aItem       - строка-идентификатор функции.
        //  aArgs       - аргументы функции.
        //  aResult     - результат выполнения функции.
        private static void F_ListData(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            FormulaArray list;
            int rowindex, colindex;

            // Число аргументов.
            int count = aArgs.Count;
            if (count < 3)
            {
                // Неверное число аргументов.
                return;
            }

            // Получаем первый аргумент.
            list = aArgs.GetList(0, null);
            if (list == null)
            {
                // Неверный первый аргумент.
                return;
            }

            // The row comes from the second argument and the column from the last one, both
            // one-based. With 4 or more arguments the third argument is the fallback value for an
            // out-of-range position. With exactly 3 arguments the second argument is the row and
            // the third is the column.
            rowindex = aArgs.GetInt(1) - 1;
            colindex = aArgs.GetInt(count-1) - 1;

            if ((rowindex >= 0) && (rowindex < list.RowsCount) && (colindex >= 0) && (colindex < list.ColsCount))
            {
                aResult.Assign(list[rowindex, colindex]);
            }
            else
            {
                // With only 3 arguments an out-of-range position leaves the result unassigned.
                if (count >= 4)
                {
                    aResult.Assign(aArgs.GetValue(2));
                }
            }
        }
        
        // Список на основе последовательного перечисления элементов выборки.
        //  aItem       - строка-идентификатор функции.
        //  aArgs       - аргументы функции.
        //  aResult     - результат выполнения функции.
        private static void F_ListByValues(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            System.Collections.Generic.List<FormulaValue> valList = new System.Collections.Generic.List<FormulaValue>();
            int nRowCount = 0;
            bool bstop = false;
            int nColCount = 0;
            int nargcount = 0;

            nargcount = aArgs.Count;
            if (nargcount < 2)
            {
                // Должно быть минимум два аргумента:
                //  0  - N,         в нашей матрице.
                //  1+ - Значения.
                return;
            }

            // Определяем число столбцов.
            nColCount = aArgs.GetInt(0, 0);
            if (nColCount <= 0)
            {
                // Неверное число колонок.
                return;
            }

            // Определяем число строк нашего массива.
            nRowCount = 0;
            bool appendValue;
            int k = 0;

            // Rows are read in groups of nColCount arguments. Only the first non-empty value in a
            // group decides whether the row is kept. A group whose values are all empty or
            // Empty-typed ends the list, and any values after it are dropped.
            do
            {
                // Проверка на то что нам надо добавить новую строку.
                bstop = true;
                
                for (int j = 0; j < nColCount; j++)
                {
                    FormulaValue val;
                    k++;
                    
                    // Получаем значение.
                    if (k < nargcount)
                    {
                        // Значение задано аргументом функции.
                        val = aArgs.GetValue(k);
                        // Once the row is known to hold data, the rest of its values are added
                        // without checking, so empty strings inside a kept row stay in place.
                        if (!bstop)
                        {
                            // Добавляем значение без обработки. Строка добавлена.
                            valList.Add(val);
                            continue;
                        }

                        // Вычисляем - нужно ли добавлять новую строку.
                        switch (val.Type)
                        {
                            case FormulaValueType.Empty:
                                // Значение неопределено.
                                break;
                            case FormulaValueType.String:
                                appendValue = Stuff.NotNullOrEmpty(val.AsString());

                                if (appendValue)
                                {
                                    bstop = false;
                                }
                                break;
                            default:
                                // Значения других типов -> добавляем строку.
                                bstop = false;
                                break;
                        }
                        
                        valList.Add(val);
                    }
                    else
                    {
                        // Значение не задано аргументом функции.
                        // Добавляем значение без обработки.
                        val = new FormulaValue();
                        valList.Add(val);
                    }
                }
                
                // Ни у одного значения новой строки нет значение -> не добавляем строку.
                if (bstop)
                {
                    break;
                }

                nRowCount++;
            }
            while (k < nargcount - 1);

            if (nRowCount <= 0)
            {
                // Матрицу получить не удалось.
                return;
            }

            // Заполняем результатные таблицы.

            // Устанавливаем число столбцов.
            FormulaArray tmplist;
            tmplist = new FormulaArray();
            tmplist.SetColsCount(nColCount);

            // Добавляем строки.
            int valList_CurrentElement = -1;
            for (int i = 0; i < nRowCount; i++)
            {
                tmplist.AddRow();
                for (int j = 0; j < nColCount; j++)
                {
                    valList_CurrentElement = valList_CurrentElement + 1;

                    // Добавляем значения.
                    tmplist[i, j] = valList[valList_CurrentElement];
                }
            }

            // Если задан список, записываем его в результат.
            aResult.AssignList(tmplist, false);
        }

        // Объединение списков путём добавления элементов всех списков в конец списка-результата с расширением всех списков до размерности наибольшего из них.
        //  aThis       - калькулятор формул.
        // aItem       - строка-идентификатор функции.
        //  aArgs       - аргументы (объединяемые списки).
        //  aResult     - результат выполнения функции.
        private static void F_ListJoin(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            FormulaArray list;
            FormulaArray tmplist;

            int nargcount = aArgs.Count;
            if (nargcount == 0)
            {
                // Число аргументов - 0.
                return;
            }

            int targetcolscount = 0; // Ширина конечного списка.
            int targetrowscount = 0; // Высота конечного списка.

            // Вычисляем размеры конечного списка как максимальные размеры его аргументов.
            for (int i = 0; i < nargcount; i++)
            {
                // Arguments that are not lists are skipped in both passes. Each list's rows are
                // added in argument order.
                list = aArgs.GetList(i, null);

                if (list == null)
                {
                    // Аргумент не является списком.
                    continue;
                }

                if (targetcolscount < list.ColsCount)
                {
                    targetcolscount = list.ColsCount;
                }

                targetrowscount = targetrowscount + list.RowsCount;
            }

            // If no argument is a list with rows and columns, the result is left unassigned.
            if ((targetrowscount == 0) || (targetcolscount == 0))
            {
                // Нет непустых списков. 
                return;
            }

            // Создаём конечный список.
            tmplist = new FormulaArray();
            // Устанавливаем число столбцов.
            tmplist.SetColsCount(targetcolscount);
            // Резервируем максимально необходимое число строк.
            tmplist.Reserve(targetrowscount);

            // Собираем список по строкам всех аргументов.
            int argcolscount, rowscount;
            int i2, i3, k;
            for (int i = 0; i < nargcount; i++)
            {
                list = aArgs.GetList(i, null);

                if (list == null)
                {
                    // Аргумент не является списком.
                    continue;
                }

                argcolscount = list.ColsCount; // Ширина очередного исходного списка.
                rowscount = list.RowsCount; // Высота очередного исходного списка.

                for (i2 = 0; i2 < rowscount; i2++)
                {
                    // Добавляем строку конечного списка.
                    k = tmplist.AddRow();

                    for (i3 = 0; i3 < argcolscount; i3++)
                    {
                        // Копируем элементы строки исходного списка.
                        tmplist[k, i3] = list[i2, i3];
                    }

                    // Narrower lists are padded with Empty values up to the widest width, for
                    // example a 2-column list joined with a 4-column one gets two blank cells on
                    // each of its rows.
                    for (i3 = argcolscount; i3 < targetcolscount; i3++)
                    {
                        // Дополняем строку до ширины конечного списка.
                        tmplist[k, i3] = new FormulaValue();
                    }
                }
            }

            // Итоговый список "в кармане". Записываем его в результат.
            aResult.AssignList(tmplist, false);
        }

        // Уникальные значения в списке по заданным колонкам (отбрасывание дубликатов строк).
        //  aItem       - строка-идентификатор функции.
        //  aArgs       - аргументы функции.
        //  aResult     - результат выполнения функции.
        private static void F_ListUnique(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            IntFListUnique(false, aThis, aItem, aArgs, aResult);
        }

        // Уникальные значения в списке по заданным колонкам (отбрасывание дубликатов строк) с сохранением типов значений.
        //  aItem       - строка-идентификатор функции.
        //  aArgs       - аргументы функции.
        //  aResult     - результат выполнения функции.
        private static void F_ListUnique2(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            IntFListUnique(true, aThis, aItem, aArgs, aResult);
        }

        // Уникальные значения в списке по заданным колонкам (отбрасывание дубликатов строк) с сохранением типов значений.
        // Реализация 2-х функций.
        //  aIsListUnique2    - true - с сохранением типов, false - без сохранения.
        //  aItem       - строка-идентификатор функции.
        //  aArgs       - аргументы функции.
        //  aResult     - результат выполнения функции.
        private static void IntFListUnique(bool aIsListUnique2, FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            FormulaArray tmplist, list;

            // Число аргументов.
            int count = aArgs.Count;
            if (count < 2)
            {
                // Неверное число аргументов.
                return;
            }

            int[] argscols;
            int argscolscount;

            // Получаем первый аргумент.
            list = aArgs.GetList(0, null);
            if (list == null)
            {
                // Неверный первый аргумент.
                return;
            }

            // Получаем массив индексов колонок (второй и последующие аргументы).
            if (!ParseColNumsArguments(aArgs, 1, count-1, list.ColsCount, out argscolscount, out argscols))
            {
                return;
            }

            // Устанавливаем число столбцов.
            tmplist = new FormulaArray();
            // The result is as wide as the number of valid column arguments, not as wide as the
            // source list. Column order follows the argument order.
            tmplist.SetColsCount(argscolscount);

            // Фильтруем.
            {
                int rows = list.RowsCount;
                // Keys are compared ignoring case, so rows whose chosen columns differ only in
                // letter case count as duplicates and only the first of them is kept.
                Dictionary<string, int> lines = new Dictionary<string, int>(StringComparer.InvariantCultureIgnoreCase);
                StringBuilder buf = new StringBuilder();
                bool newrow;
                string line;
                int outrow, j, i;

                for (i = 0; i < rows; i++)
                {
                    buf.Clear();
                    for (j = 0; j < argscolscount; j++)
                    {
                        buf.Append(list[i, argscols[j]].AsString());
                        // The separator after each column keeps the joined texts apart, so columns
                        // "ab","c" and "a","bc" give different dictionary keys and are not taken
                        // for duplicates.
                        buf.Append('\x1');
                    }
                    
                    line = buf.ToString();
                    // The first row with a given key wins. Later rows with the same key are
                    // dropped, so the output keeps the order of first appearance.
                    if (lines.ContainsKey(line))
                    {
                        newrow = false;
                    }
                    else
                    {
                        newrow = true;
                        lines.Add(line, 1);
                    }
                    
                    if (newrow)
                    {
                        outrow = tmplist.AddRow();
                        for (j = 0; j < argscolscount; j++)
                        {
                            if (aIsListUnique2)
                            {
                                tmplist[outrow, j] = list[i, argscols[j]];
                            }
                            else
                            {
                                // Without type preservation every output cell becomes a string
                                // built from AsString, so numbers and other types come out as
                                // text.
                                tmplist[outrow, j] = new FormulaValue(list[i, argscols[j]].AsString());
                            }
                        }
                    }
                }
            }
            
            if (tmplist.RowsCount > 0)
            {
                // Перезаписываем исходный список.
                aResult.AssignList(tmplist, false);
            }
        }

        // Динамическое заполнение списка значений в текущей таблице.
        // В аргументах передается ключ ячейки с шириной списка
        // и ключи ячеек, куда записывать значения во всех строках.
        //  aItem       - строка-идентификатор функции.
        //  aArgs       - аргументы функции.
        //  aResult     - результат выполнения функции.
        private static void F_SetDynamicRow(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            FormulaArray list;
            int argscount;
            int rowCount;
            int colCount;
            
            // Ключи ячеек для записи значений.
            System.Collections.Generic.List<CellKey> cells = new System.Collections.Generic.List<CellKey>();

            argscount = aArgs.Count;
            if (argscount < 2)
            {
                // Неверное число аргументов.
                return;
            }

            // Определяем ключ ячейки списка и кэшируем ссылки на ячейки.
            list = aArgs.GetList(0, null);
            CellKey cellKey;

            // A missing list means zero rows. Nothing is written, but the existing rows are still
            // cleared below.
            if (list != null)
            {
                rowCount = list.RowsCount;
                colCount = list.ColsCount;
            }
            else
            {
                // Устанавливаем число строк и столбцов в 0 для списка.
                rowCount = 0;
                colCount = 0;
            }

            for (int i = 1; i < argscount; i++)
            {
                cellKey = aArgs.GetStrCellKey(i);

                if (cellKey != null)
                {
                    // Меняем позицию в таблице в ключе ячейки (снимаем маскирование) и записываем в список.
                    aThis.UnmaskKey(cellKey);
                    // The row is reset to 0 so that the key marks the column start. Each write
                    // below uses a copy with its own row, and the stored key is never changed.
                    cellKey.RowIndex = 0;
                    cells.Add(cellKey);
                }
                else
                {
                    // Ячейки для записи не указаны -> пропускаем заполнение.
                    cells.Add(null);
                }
            }

            CellKey listCellKey = null;
            if ((cells.Count > 0) && (cells[0] != null))
            {
                // Таблица и столбец строитсяю по первому ключу на основе первой правильной ссылки на ячейку.
                listCellKey = cells[0];
            }

            int in_numRows = 0;
            if (listCellKey != null)
            {
                in_numRows = aThis.fCells.GetRowsCount(listCellKey.Sheet, listCellKey.SheetIndex, listCellKey.Row);
            }

            // Заполняем значения по строкам и ключам
            for (int rowIndex = 0; rowIndex < rowCount; rowIndex++)
            {
                for (int cellsIndex = 0; cellsIndex < cells.Count; cellsIndex++)
                {
                    cellKey = cells[cellsIndex];

                    if (cellKey != null)
                    {
                        
                        // Добавляем значение ячейки.
                        cellKey = cellKey.Duplicate();
                        cellKey.RowIndex = rowIndex;
                        // The key at argument position n takes list column n. Keys beyond the list
                        // width are cleared on every row and are not filled.
                        if (cellsIndex < colCount)
                        {
                            aThis.fCells.SetString(cellKey, list[rowIndex, cellsIndex].AsString());
                        }
                        else
                        {
                            // Получили ячейку правее размера списка. Очищаем ячейку.
                            aThis.fCells.SetString(cellKey, null);
                        }
                    }
                }
            }
            
            // Rows below the new list length that held data are cleared, so a shorter list does
            // not leave old rows behind.
            if (in_numRows > rowCount)
            {
                // Очищаем оставшиеся строки таблицы (in_numRows - кол-во строк в таблице)
                for (int rowIndex = rowCount; rowIndex < in_numRows; rowIndex++)
                {
                    for (int cellsIndex = 0; cellsIndex < cells.Count; cellsIndex++)
                    {
                        cellKey = cells[cellsIndex];

                        if (cellKey != null)
                        {
                            // Очистка.
                            cellKey = cellKey.Duplicate();
                            cellKey.RowIndex = rowIndex;
                            aThis.fCells.SetString(cellKey, null);
                        }
                    }
                }
            }
            
        }


        // Получение названия справочника и элемента из словаря формул или константного справочника.
        //  aItem    - строка-идентификатор функции.
        //  aArgs    - аргументы функции.
        //  aResult  - результат выполнения функции.
        private static void F_DictName(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            string dictargument;
            string codeargument;
            
            // Имя справочника.
            dictargument = aArgs.GetString(0, "");
            
            // Код записи в справочнике.
            codeargument = aArgs.GetString(1, "");

            // The formula dictionary is checked first. The constant dictionaries are used only
            // when the template is missing or has no such dictionary, and a null answer from them
            // becomes an empty string.
            if ((aThis.MainTemplate != null) && (aThis.MainTemplate.HasDict(dictargument)))
            {
                // Словарь формул имеет справочник dictargument.
                aResult.AssignString(aThis.MainTemplate.GetDictNameByKey(dictargument, codeargument));
            }
            else
            {
                // Работаем с константными справочниками.
                aResult.AssignString(Stuff.Denull(ExternalRefs.GetMainCalcBaseFunctions().GetDictElement(dictargument, codeargument)));
            }
        }

        // Получение значения таблицы из словаря формул.
        //  aItem    - строка-функция.
        //  aArgs    - аргументы функции.
        //  aResult  - результат выполнения функции.
        private static void F_ListDict(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
        {
            // Должно быть аргумента: aArgCount;
            //  0    - Имя таблицы.
            //  1    - Колонка таблицы.
            int aArgCount = aArgs.Count;
            if (aArgCount < 2)
            {
                return;
            }

            string dict_key = aArgs.GetString(0, "");
            int dict_cols_count = aArgCount - 1;

            string[] aDictCols = new string[dict_cols_count];
            int[] aDictColsNum = new int[dict_cols_count];

            // Получаем значения таблицы.
            if (aThis.MainTemplate != null)
            {
                MainTemplate.Dict dict = aThis.MainTemplate.GetDict(dict_key);
                // An unknown dictionary or a missing template leaves the result unassigned. A
                // dictionary with no items gives an empty list.
                if (dict != null)
                {
                    // Заполняем массивы names[] и numbers[] именами колонок и номерами этих колонок в словаре.
                    int i;
                    for (i = 0; i < dict_cols_count; i++)
                    {
                        aDictCols[i] = aArgs.GetString(i + 1, "");
                        aDictColsNum[i] = dict.GetColNumByName(aDictCols[i]);
                    }
                    
                    // Перезаписываем результат в масиссив.
                    FormulaArray values = new FormulaArray();
                    // Устанавливаем количество колонок.
                    values.SetColsCount(dict_cols_count);
                    int k, j;

                    // Заполняем.
                    foreach (MainTemplate.DictItem item in dict.Items)
                    {
                        k = values.AddRow();
                        
                        // Инициализируем массив нужными значениями.
                        for (j = 0; j < dict_cols_count; j++)
                        {
                            // A column name that the dictionary does not know gives a negative
                            // number. Those cells are left unset in every row.
                            if (aDictColsNum[j] >= 0)
                            {
                                // Запись ключей.
                                values[k, j] = new FormulaValue(item.GetValueByColNum(dict, aDictColsNum[j]));
                            }
                        }
                    }
                    
                    // Если задан список, записываем его в результат.
                    aResult.AssignList(values, false);
                }
            }
        }


        // Существуют ли значения в таблице?
        //  aItem    - строка-идентификатор функции.
        //  aArgs    - аргументы функции.
        //  aResult  - результат выполнения функции.
        private static void F_IfExistTable(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgn, FormulaValue aResult)
        {
            string key;
            CellKey cell = new CellKey();
            bool o = false;

            key = aArgn.GetString(0, "");

            // Only 2-character (current sheet) and 4-character (full table) keys are accepted.
            // Longer keys are cut to 4 characters, so any cell key can name its table.
            switch (key.Length)
            {
                case 0:
                    aThis.ReportDebugOnlyError("Ключ таблицы не задан.", aItem);
                    return;
                case 1:
                case 3:
                    aThis.ReportDebugOnlyError("Неверное значение ключа таблицы: " + key + ".", aItem);
                    return;
                case 2:
                    // Таблица текущего листа.
                    break;
                case 4:
                    // Полный номер таблицы.
                    break;
                default:
                    key = Stuff.Left(key, 4);
                    break;
            }

            if (!cell.Assign(key, CellKey.EnKeyStringFormat.OldPartialKey))
            {
                aThis.ReportDebugOnlyError("Неверное значение ключа таблицы: " + key + ".", aItem);
                return;
            }

            // Снимаем заморозку с положения ячейки.
            aThis.UnmaskKey(cell);

            // Проверяем наличие значений в таблице.
            o = aThis.fCells.CellsWithPrefix_StringValues(cell).Where(v => !Stuff.IsNullOrEmpty(v)).Any();

            // The second argument is returned when a value is found and the third when none is, so
            // both arguments are expected.
            if (o)
            {
                aResult.Assign(aArgn.GetValue(1));
            }
            else
            {
                aResult.Assign(aArgn.GetValue(2));
            }
        }

        // Существуют ли значения в строке?
        //  aItem    - строка-идентификатор функции.
        //  aArgs    - аргументы функции.
        //  aResult  - результат выполнения функции.
        private static void F_IfExistRow(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgn, FormulaValue aResult)
        {
            string key;
            CellKey cell = new CellKey();
            bool o = false;

            key = aArgn.GetString(0, "");

            // Row keys have to be 7, 10 or 12 characters long. Longer keys are cut to 12
            // characters. Other short lengths are errors.
            switch (key.Length)
            {
                case 0:
                    aThis.ReportDebugOnlyError("Ключ строки не задан.", aItem);
                    return;
                case 7:
                case 10:
                case 12:
                    break;
                default:
                    if (key.Length <= 12)
                    {
                        aThis.ReportDebugOnlyError("Неверное значение ключа строки: " + key + ".", aItem);
                        return;
                    }

                    key = Stuff.Left(key, 12);
                    break;
            }

            if (!cell.Assign(key, CellKey.EnKeyStringFormat.OldPartialKey))
            {
                aThis.ReportDebugOnlyError("Неверное значение ключа строки: " + key + ".", aItem);
                return;
            }

            // Снимаем заморозку с положения ячейки.
            aThis.UnmaskKey(cell);
            // After unmasking, a key that still has a masked row names a whole table, so the
            // prefix is cut to the table part and the whole table is checked.
            if (cell.IsRowMasked())
            {
                // Задан номер таблицы - выбираем все значения таблицы
                // и анализируем наличие значений.
                // Ключ в таком варианте длиной в три символа. Обрезаем его.
                cell.Length = 3;
            }

            // Проверяем наличие значений в строке.
            o = aThis.fCells.CellsWithPrefix_StringValues(cell).Where(v => !Stuff.IsNullOrEmpty(v)).Any();

            if (o)
            {
                aResult.Assign(aArgn.GetValue(1));
            }
            else
            {
                aResult.Assign(aArgn.GetValue(2));
            }
        }

        // Получить динамическое значение ячейки (+1,-2,-3 и тд. значения).
        //  aItem    - строка-идентификатор функции.
        //  aArgs    - аргументы функции.
        //  aResult  - результат выполнения функции.
        private static void F_DynamicValue(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgn, FormulaValue aResult)
        {
            int offset;
            string key;
            CellKey cell = new CellKey();

            // Смещение строки.
            offset = aArgn.GetInt(0, 0);

            key = aArgn.GetString(1, "");
            if (Stuff.IsNullOrEmpty(key))
            {
                aThis.ReportDebugOnlyError("Ключ не задан.", aItem);
                return;
            }

            if (!cell.Assign(key, CellKey.EnKeyStringFormat.OldFullKey))
            {
                aThis.ReportDebugOnlyError("Неверное значение ключа: " + key + ".", aItem);
                return;
            }

            // Снимаем заморозку с положения ячейки.
            aThis.UnmaskKey(cell);

            // The offset moves the row from the unmasked position and can be negative. For
            // example, row 5 with offset -2 reads row 3.
            cell.RowIndex = cell.RowIndex + offset;

            // Получаем значение.
            aResult.AssignString(aThis.GetCellValue(cell, ""));

            // An empty or missing cell gives 0, not an empty string, so arithmetic on the result
            // still works.
            if (aResult.IsEmpty())
            {
                aResult.AssignInt(0);
            }
        }

        // Динамическое количество ячеек таблицы.
        //  aItem    - строка-идентификатор функции.
        //  aArgs    - аргументы функции.
        //  aResult  - результат выполнения функции.
        private static void F_DynamicCount(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgn, FormulaValue aResult)
        {
            string key;
            int mode, rowCount, row;
            string value;
            CellKey cell = new CellKey();
            AvlTree<string, int> values = null;

            key = aArgn.GetString(0, "");
            mode = aArgn.GetInt(1, 0);

            // Mode 0 counts the non-empty rows. Mode 1 counts the distinct non-empty values,
            // ignoring case. Other modes are errors.
            switch (mode)
            {
                case 0:
                case 1:
                    if (Stuff.IsNullOrEmpty(key))
                    {
                        aThis.ReportDebugOnlyError("Ключ не задан.", aItem);
                        return;
                    }

                    if (!cell.Assign(key, CellKey.EnKeyStringFormat.OldFullKey))
                    {
                        aThis.ReportDebugOnlyError("Неверное значение ключа: " + key + ".", aItem);
                        return;
                    }

                    // Снимаем заморозку с положения ячейки.
                    aThis.UnmaskKey(cell);

                    // Режим, использующий пересчитанный список, готовим список значений.
                    if (mode == 1)
                    {
                        values = new AvlTree<string, int>(KeysComparer_String.OrdinalIgnoreCase);
                    }

                    // Выборка.
                    int count = 0;
                    // The rows walked are those of the key's own column in the unmasked sheet, and
                    // the key's row is overwritten on each pass.
                    for (rowCount = aThis.fCells.GetRowsCount(cell.Sheet, cell.SheetIndex, cell.Row), row = 0; row < rowCount; row++)
                    {
                        cell.RowIndex = row;
                        value = aThis.GetCellValue(cell, "");

                        if (Stuff.IsNullOrEmpty(value))
                        {
                            // Строка не анализируется.
                            continue;
                        }

                        switch (mode)
                        {
                            case 0:
                                // Считаем строки.
                                count++;
                                break;
                            case 1:
                                // Пополняем список.
                                values.Enrich(value, 1);
                                break;
                        }
                    }

                    switch (mode)
                    {
                        case 0:
                            aResult.AssignInt(count);
                            break;
                        case 1:
                            aResult.AssignInt(values.Count);
                            break;
                    }

                    break;
                default:
                    aThis.ReportDebugOnlyError("Неверное значение режима подсчета.", aItem);
                    return;
            }
        }

        // Перемещение значений таблиц.
        //  aItem    - строка-идентификатор функции.
        //  aArgs    - аргументы функции.
        //  aResult  - результат выполнения функции.
        // Способ работы таков. В параметрах первого и второго аргументов задают исходный и конечный префикс перемещаемых ячеек. 
        // Проверяем, что длина первого и второго ключей равны.
        // Ищем все ячейки с префиксом source_key и перемещаем их значение в ячейку с ключом 
        // target_key+(source_key+source_key_length,Len(source_key) - source_key_length).
        private static void F_MoveValues(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgn, FormulaValue aResult)
        {
            string source_key, target_key;
            
            // Получаем аргументы.
            source_key = aArgn.GetString(0, "");
            target_key = aArgn.GetString(1, "");

            // Проверяем аргументы.
            if (Stuff.IsNullOrEmpty(source_key))
            {
                aThis.ReportDebugOnlyError("Не задан исходный префикс ключей.", aItem);
                return;
            }

            if (Stuff.IsNullOrEmpty(target_key))
            {
                aThis.ReportDebugOnlyError("Не задан конечный префикс ключей.", aItem);
                return;
            }

            // Equal prefix lengths make sure the target prefix replaces exactly the source prefix
            // part of each key, and the rest of the key stays the same.
            if (source_key.Length != target_key.Length)
            {
                aThis.ReportDebugOnlyError("Длины исходного и конечного префикса ключей не совпадают.", aItem);
                return;
            }

            CellKey kprCellTemplate = new CellKey(source_key, CellKey.EnKeyStringFormat.OldPartialKey);
            CellKey kprCellTarget = new CellKey(target_key, CellKey.EnKeyStringFormat.OldPartialKey);

            if (kprCellTemplate.IsEmpty())
            {
                aThis.ReportDebugOnlyError("Ошибочно задан исходный префикс ключей.", aItem);
                return;
            }

            if (kprCellTarget.IsEmpty())
            {
                aThis.ReportDebugOnlyError("Ошибочно задан конечный префикс ключей.", aItem);
                return;
            }

            // Снимаем заморозку с положения ячейки.
            aThis.UnmaskKey(kprCellTemplate);
            aThis.UnmaskKey(kprCellTarget);

            // Получаем список ключей, 
            List<CellKey> cellsall = aThis.fCells.CellsWithPrefix_Keys(kprCellTemplate).ToList();
            CellKey currValueKey;

            foreach (CellKey key in cellsall)
            {
                // Вычисляем совпадающую часть ключей.
                currValueKey = key.Duplicate();

                // Заменяем в ключе source_key+common длиной Len(source_key) - source_key_length его на
                // префикс конечного ключа target_key.
                // Вычисляем длину исходного ключа.
                // Меняем на целевой.
                currValueKey.PartiallyAssign(kprCellTarget, kprCellTarget.Length);

                aThis.fCells.MoveValue(key, currValueKey);
            }
        }
    }
}
