/*
 * Imports rows from one worksheet of an Excel workbook, opened through COM automation, into a
 * document section, following a grid of rules that maps sheet columns to target codes and types.
 * import reads the sheet in blocks of 1000 rows and runs over them twice. The first pass only
 * validates values and records up to 50 type errors. The second pass runs only when the first
 * ended without an abort or an error, and converts and writes the values. In big mode values go to
 * set_dynamic and set_static and list is sent with ImportListBigDataCommand; otherwise values are
 * keyed into dict and sent through the resolved IB2DocumentManager, in both cases every 1000
 * written rows and once more at the end.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Linq;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Unity;

using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.CoreLib;
using DrasaVex.Domain.BigData.RowCell;


namespace DrasaVex.Client.Desktop
{
    public partial class ImportExcelBD : DevExpress.XtraEditors.XtraForm, DrasaVex.Client.Desktop.Module.Interface.IExcelForm
    {
        /// <summary>
        /// Runs the whole import using the workbook path in excel_file_text, the sheet chosen in
        /// list_num_combo, the first row in line_num_combo and the rules in data_table. It returns
        /// early, after a message, in these cases: Excel cannot be created, the file cannot be
        /// opened, the sheet number is too high, the licence row allowance is used up, the rules
        /// need more columns than the probe allows, or a block read fails. When the reading loops
        /// finish, Excel is unloaded, and the form closes only if no type error was recorded.
        /// </summary>
        private void import()
        {
            // These three flags make each question or warning appear at most once per import.
            // After the user agrees to round amounts (pro_flag) or integers (pro_flag2), later
            // values are rounded without asking. pro_third limits the over-length text warning to
            // a single message box.
            bool pro_flag = false;
            bool pro_flag2 = false;
            bool pro_third = false;
            // Counts the rows finished in the write pass. Each time it reaches a multiple of 1000,
            // the collected data is flushed. Its final value decides whether a remainder is
            // flushed and whether the success message or the no-data message is shown.
            int row_count = 0;
            string ent = Environment.NewLine;
            init_collections();
            // new Guid throws a FormatException when DocId is not a GUID string, so a bad id stops
            // the import before Excel is touched.
            Guid docguid = new Guid(DocId);
            string pro_code = "";
            List<string> pro_tables = new List<string>();
            string pro_type = "";
            string pro_name = "";
            string pro_big_key = "";
            // Becomes true after the first ImportDynamicSheet call. This limits the last argument
            // of that call to being true at most once per import.
            bool pro_once = false;
            // Indexed 1 and 2 to match count_11, which counts from 1. Slot 1 holds the first part
            // of a cell value, and slot 2 holds the part after the rule's separator, or an empty
            // string when there is none.
            string[] pro_values = new string[3];
            bool pro_second = false;
            string pro_count = "";
            bool pro_imported = false;
            bool pro_b = false;
            bool pro_first = false;
            bool pro_x = false;
            bool flag;
            bool pro_update;
            DateTime dt;
            string data_cell = "";
            int pro_min_num = 0;
            int pro_max_num = 0;
            int pro_column_max = 0;
            int pro_last_col = 0;
            int line_max = 0;
            // Rows per block. Each range .Value call returns a whole block as one array, so one
            // COM call serves up to 1000 rows; the progress bar is also checked once per block.
            int pro_interval = 1000;
            // source holds one block of cell values from Excel. value_array holds the pieces of a
            // single cell after a ';' split, or only the cell itself when no split applies.
            dynamic[,] source;
            dynamic[] value_array;
            dynamic source_cell = null;
            // Sheet row number of the row being handled. It drives the progress bar and is reset
            // to 0 when the write pass begins.
            int pro_cycle = 0;
            string cur_str1 = "";
            string cur_str2 = "";
            string pro_search = "";
            // Non-big target store. Each key is a rule code, then complete(0, 8), then complete of
            // a row number; each value is the text stored for that key. It is cleared after every
            // ImportDynamicSheet call.
            dict = new Dictionary<string, string>();
            string master_table = "";
            dynamic b2_document = null;

            // Only the non-big path needs the document manager and a table list. master_table is
            // PartCode followed by ten zeros, and pro_tables receives one table code chosen by
            // DocFormNum; for form 803 the choice also depends on PartCode. Any other form number
            // leaves pro_tables empty. In big mode b2_document stays null, and every
            // ImportDynamicSheet call below sits in a branch that runs only when big is false.
            if (big == false)
            {
                b2_document = _container.Resolve<IB2DocumentManager>();
                master_table = PartCode + "0000000000";
                if (DocFormNum == "597")
                {
                    pro_tables.Add("1000004");
                }
                if (DocFormNum == "598")
                {
                    pro_tables.Add("1200004");
                }
                if (DocFormNum == "801")
                {
                    pro_tables.Add("1100004");
                }
                if (DocFormNum == "802")
                {
                    pro_tables.Add("1300004");
                }
                if (DocFormNum == "803")
                {
                    if (PartCode == "14")
                    {
                        pro_tables.Add("1400005");
                    }
                    else
                    {
                        pro_tables.Add("1500005");
                    }
                }
            }

            // Copies the first five grid cells of each rule row into strings, turning null into
            // "", so later tests compare against "" without null checks. The copy stops one row
            // short of Rows.Count, leaving the last row's slots null. Every later loop over
            // value_table also stops at index Rows.Count - 2, so those slots are never read.
            string[,] value_table = new string[data_table.Rows.Count, 5];
            // Shifted by one: slot i + 1 holds the flag of grid row i, which is why the value loop
            // reads is_multiple[pro_count_9 + 1]. For example, the flag of grid row 0 lands in
            // slot 1, and slot 0 stays false.
            bool[] is_multiple = new bool[data_table.Rows.Count];
            int count_a, count_b;

            for (count_a = 0; count_a < data_table.Rows.Count - 1; count_a++)
            {
                for (count_b = 0; count_b <= 4; count_b++)
                {
                    if (data_table.Rows[count_a].Cells[count_b].Value == null)
                    {
                        value_table[count_a, count_b] = "";
                    }
                    else
                    {
                        value_table[count_a, count_b] = data_table.Rows[count_a].Cells[count_b].Value.ToString();
                    }
                }
            }

            // Finds pro_column_max, the largest code_level result among rules whose first cell is
            // filled. The first pass treats it as the rightmost sheet column to fetch. If
            // code_level returns 2, 5 and 3 for three rules, pro_column_max ends as 5.
            int lvl = 0;
            for (count_a = 1; count_a < data_table.Rows.Count; count_a++)
            {
                // The multiplicity flag comes from the text in grid cell 2. Big mode tests it with
                // IsMultiple, and the other mode with IsPseudoMultiple. A true flag later makes
                // the cell be split on ';' into several values.
                if (big == true)
                {
                    is_multiple[count_a] = IsMultiple(data_table.Rows[count_a-1].Cells[2].Value.ToString());
                }
                else
                {
                    is_multiple[count_a] = IsPseudoMultiple(data_table.Rows[count_a-1].Cells[2].Value.ToString());
                }
                if (value_table[count_a - 1, 0] != "")
                {
                    lvl = code_level(value_table[count_a - 1, 0]);
                    if (lvl > pro_column_max)
                    {
                        pro_column_max = lvl;
                    }
                }
            }

            string total_errors_str = "";
            int count_error = 0;
            bool pro_abort = false;

            // When keep_open_excel is true, the existing excel_core and wb are used and this block
            // is skipped. Otherwise a new Excel instance is created, and the chosen file is opened
            // in it.
            if (keep_open_excel == false)
            {
                bool excel_installed = false;
                Type excel_type = null;
                // GetTypeFromProgID returns null when nothing is registered under
                // Excel.Application. CreateInstance can still throw when the server fails to
                // start. Both cases leave excel_installed false and end in the same not-found
                // message.
                excel_type = Type.GetTypeFromProgID("Excel.Application");
                if (excel_type != null)
                {
                    try
                    {
                        excel_core = Activator.CreateInstance(excel_type);
                        excel_installed = true;
                    }
                    catch
                    {
                    }
                }
                if (excel_installed == false)
                {
                    System.Windows.Forms.MessageBox.Show("Программа Microsoft Excel не найдена. Импорт выполнен не будет.", "Импорт");
                    return;
                }
                
                // Refresh repaints the label at once, because Workbooks.Open runs on the UI thread
                // and the form gets no chance to redraw before that call returns.
                stage_lbl.Text = "Открытие файла данных...";
                stage_lbl.Visible = true;
                stage_lbl.Refresh();
                
                try
                {
                    wb = excel_core.Workbooks.Open(excel_file_text.Text);
                }
                catch (Exception ee)
                {
                    stage_lbl.Visible = false;
                    unload_excel(true);
                    MessageBox.Show("Программе Microsoft Excel не удалось открыть выбранный файл с данными. Причина: " + ee.Message, "Импорт");
                    return;
                }
                
                stage_lbl.Visible = false;
            }
            
            // SelectedIndex counts from zero and Worksheets counts from one, hence the + 1.
            // Choosing the third entry on a workbook with two sheets gives 3 > 2 and stops the
            // import.
            if (list_num_combo.SelectedIndex + 1 > wb.Worksheets.Count)
            {
                unload_excel(true);
                MessageBox.Show("В выбранном файле не найден лист N" + (list_num_combo.SelectedIndex + 1) + ", документ содержит меньшее количество листов: " + wb.Worksheets.Count + ".", "Импорт");
                return;
            }

            ws = wb.Worksheets(list_num_combo.SelectedIndex + 1);
            // SpecialCells(11) asks Excel for its last used cell, so line_max is that cell's row.
            // It is the upper bound for both passes, and rows below it are never read.
            line_max = ws.cells.specialcells(11).Row;

            // For forms 752 and 1054 the row count is capped by the licence: list_count is the
            // number of rows the section already holds, and SheetsLimit is the allowance. Nothing
            // is imported when the section is full. Otherwise line_max is lowered so that
            // list_count + line_max - 3 does not exceed the allowance. Example: with an allowance
            // of 100, 90 rows present and line_max 50, 90 + 47 > 100, so line_max becomes 100 - 90
            // + 3 = 13.
            if (DocFormNum == "752" || DocFormNum == "1054")
            {
                DrasaVex.Client.Solver.SolverRequest pro_request = new DrasaVex.Client.Solver.SolverRequest();
                var limits = pro_request.GetDynamicsLimits(docguid);
                lic_sheets = limits.SheetsLimit;
                list_count = DrasaVex.Domain.BigData.Command.GetCountRowsCommand.Execute(new Guid(DocId), PartCode);
                if (list_count >= lic_sheets)
                {
                    unload_excel(true);
                    MessageBox.Show("Импорт оставлен, так как предусмотренное Вашей лицензией количество строк в данном разделе уже заполнено.", "Лицензионное ограничение");
                    return;
                }
                else
                {
                    if ((list_count + line_max - 3) > lic_sheets)
                    {
                        line_max = lic_sheets - list_count + 3;
                    }
                }
            }

            list = null;
            progressBar.Visible = true;
            stage_lbl.Text = "Проверка данных (шаг 1 из 2, начало " + DateTime.Now.ToLongTimeString() + "). Ждите...";
            stage_lbl.Visible = true;
            // Both passes run the same reading code. Pass 1 checks values and counts errors. Pass
            // 2 repeats the same reads and writes the values, and it starts only if pass 1 ended
            // with no abort and no error.
            for (int partition_num = 1; partition_num <= 2; partition_num++)
            {
                if (partition_num == 2)
                {
                    stage_lbl.Text = "Запись данных (шаг 2 из 2, начало " + DateTime.Now.ToLongTimeString() + "). Ждите...";
                    stage_lbl.Refresh();
                    progressBar.Position = 0;
                    pro_cycle = 0;
                }

                // Works out pro_last_col, the rightmost column to fetch. Reading the text of row 1
                // in column pro_column_max serves as a probe. If the probe throws, or no rule has
                // a column, pro_last_col falls back to 1, and then any pro_column_max above 1
                // fails the next check. When the probe succeeds, pro_last_col equals
                // pro_column_max and the check passes.
                if (partition_num == 1)
                {
                    progressBar.Properties.Maximum = line_max;
                    progressBar.Properties.Minimum = 0;
                    progressBar.Position = 0;
                    flag = true;
                    if (pro_column_max == 0) flag = false;
                    if (pro_column_max > 0)
                    {
                        try
                        {
                            string col_text = ws.cells(1, pro_column_max).text;
                        }
                        catch
                        {
                            flag = false;
                        }
                    }
                    if (flag)
                    {
                        pro_last_col = pro_column_max;
                    }
                    else
                    {
                        pro_last_col = 1;
                    }
                    if (pro_column_max > pro_last_col)
                    {
                        unload_excel(true);
                        MessageBox.Show("Набор правил и файл данных не соответствуют друг другу! В файле данных меньше заполненных столбцов, чем требуется по установленным правилам.", "Импорт");
                        return;
                    }
                    // The item count of Excel_Column_Combo is the largest column number accepted
                    // here, so a rule set that reaches beyond it is refused before any row is
                    // read.
                    if (pro_last_col > Excel_Column_Combo.Items.Count)
                    {
                        unload_excel(true);
                        MessageBox.Show("Количество столбцов в файле данных превышает лимит программы (\"ZZ\"). Уменьшите количество используемых столбцов.", "Импорт");
                        return;
                    }
                    
                    // pro_search is the column name for pro_last_col. It forms the right edge of
                    // every block range below, so only columns A through pro_search are fetched.
                    pro_search = get_excel_col_num(pro_last_col);
                }

                // Each pass starts again at the first data row entered in line_num_combo.
                // Convert.ToInt32 throws if that text is not a number.
                pro_min_num = Convert.ToInt32(line_num_combo.Text);
                // A new list is created at the start of each pass, so nothing gathered during the
                // check pass carries into the write pass.
                list = new List<B2BGLinearStruct>();
                // Set on one of three conditions: a row whose leading cells contain the end
                // marker, a row past last_line, or a blank row when last_line is zero. It ends the
                // row loop and then the block loop, but not the pass loop, so pass 2 still runs
                // from the start row up to the same point.
                bool stop_reading = false;
                while (pro_min_num <= line_max)
                {
                    try
                    {
                        // Fetches rows pro_min_num through pro_min_num + pro_interval in one call.
                        // The Value of a multi-cell range comes back as a two-dimensional array
                        // indexed from 1, so source[1, c] belongs to row pro_min_num. With
                        // pro_min_num 5 and pro_search F, the range is A5:F1005. Only its first
                        // 1000 rows are used, and the next block starts at row 1005.
                        source = ws.range("A" + pro_min_num + ":" + pro_search + Convert.ToString(pro_min_num + pro_interval)).Value;
                    }
                    catch
                    {
                        MessageBox.Show("Внимание!" + Environment.NewLine + "Программа Microsoft Excel в процессе импорта неожиданно перестала отвечать на запросы программы Баланс-2Н!" + Environment.NewLine + "Пожалуйста, нажмите <ОК>, закройте программу Баланс-2Н, затем запустите её снова и повторите импорт.", "Импорт данных из Excel");
                        return;
                    }

                    // The bar moves only when the whole-percent value of pro_cycle is higher than
                    // that of the current position. Only then is Application.DoEvents called,
                    // which repaints the form and processes pending input between blocks. Example:
                    // with a maximum of 20000, pro_cycle 1005 gives 5 percent against 0 percent,
                    // so the bar moves.
                    if ((pro_cycle > progressBar.Properties.Minimum) && (pro_cycle <= progressBar.Properties.Maximum))
                    {
                        int num1 = Convert.ToInt32(((decimal)pro_cycle / (decimal)progressBar.Properties.Maximum) * 100);
                        int num2 = Convert.ToInt32(((decimal)progressBar.Position / (decimal)progressBar.Properties.Maximum) * 100);
                        if (num1 > num2)
                        {
                            progressBar.Position = pro_cycle;
                            Application.DoEvents();
                        }
                    }
                    for (int pro_row = 1; pro_row <= pro_interval; pro_row++)
                    { 
                        // The sheet row is pro_min_num + pro_row - 1, and it must not pass
                        // line_max. Example: with pro_min_num 1001 and line_max 1500, pro_row 501
                        // would be row 1501, so the block ends there.
                        if (pro_min_num + pro_row > line_max + 1)
                        {
                            break;
                        }
                        pro_cycle = pro_min_num + pro_row - 1;
                        bool flag_multi_none = false;

                        // A positive last_line is an inclusive last row: the row equal to it is
                        // still read. Zero means no bound, and then a blank row ends reading
                        // instead.
                        if ((last_line < pro_min_num + pro_row - 1) && (last_line > 0))
                        {
                            stop_reading = true;
                            break;
                        }

                        // Decides whether the row has data by looking only at the leading rules,
                        // grid rows 0 to min(3, Rows.Count - 2); rules without a column are
                        // skipped. The first non-blank cell among them decides. If, with spaces
                        // removed and in any letter case, it contains ВСЕГО, reading stops.
                        // Otherwise the row counts as data.
                        for (var pro_count_8 = 0; pro_count_8 <= min(3, data_table.Rows.Count - 2); pro_count_8++)
                        {
                            if (value_table[pro_count_8, 0] == "")
                            {
                                continue;
                            }
                            // col_names turns the rule's column entry into a column index within
                            // the block array. source[pro_row, index] is therefore that column's
                            // cell in the current row.
                            source_cell = source[pro_row, Convert.ToInt32(col_names[value_table[pro_count_8, 0]])];
                            if (source_cell == null)
                            {
                                data_cell = "";
                            }
                            else
                            {
                                // A value that Convert.ToString cannot handle is treated as an
                                // empty cell, so it neither marks the row as data nor stops
                                // reading.
                                try
                                {
                                    data_cell = str.trim(Convert.ToString(source_cell));
                                }
                                catch
                                {
                                    data_cell = "";
                                }
                            }
                            
                            if (str.instr(str.ucase(str.replace(data_cell, " ", "")), "ВСЕГО") > 0)
                            {
                                stop_reading = true;
                                break;
                            }
                            if (str.trim(data_cell) != "")
                            {
                                flag_multi_none = true;
                                break;
                            }
                        }
                        if (stop_reading)
                        {
                            break;
                        }

                        // A row with nothing in the leading columns ends reading when last_line is
                        // zero. When last_line is set, the row's values are skipped, but in pass 2
                        // it still reaches the row-end step below and counts toward row_count.
                        if (!flag_multi_none)
                        {
                            if (last_line == 0)
                            {
                                stop_reading = true;
                                break;
                            }
                        }
                        else
                        {
                            pro_first = false;
                            int multi_count = 0;
                            // In pass 2 every data row starts with the master fields reset. list
                            // is emptied whenever row_count is 0 or ends in 000, which are exactly
                            // the points where nothing has been collected yet or a flush has just
                            // run.
                            if (partition_num == 2)
                            {
                                master_code = "";
                                master_name = "";
                                master_count = 0;
                                if ((str.right(pro_count, 3) == "000") || (row_count == 0))
                                {
                                    list.Clear();
                                }
                            }
                            // Walks every rule that has a column and reads its cell in the current
                            // row. readable decides whether the cell can be used. Values that are
                            // empty, a lone '-', or exactly the rule's separator are ignored, so
                            // such cells produce neither a stored value nor an error.
                            for (var pro_count_9 = 0; pro_count_9 <= data_table.Rows.Count - 2; pro_count_9++)
                            {
                                if (value_table[pro_count_9, 0] != "")
                                {
                                    if (readable(source[pro_row, Convert.ToInt32(col_names[value_table[pro_count_9, 0]])]))
                                    {
                                        data_cell = str.trim(Convert.ToString(source[pro_row, Convert.ToInt32(col_names[value_table[pro_count_9, 0]])]));
                                        if ((data_cell != "") && (data_cell != "-") && (data_cell != razd_from_table(value_table[pro_count_9, 3])))
                                        {
                                            // Line feeds (chr 10) are stripped, except when the
                                            // line feed is itself the rule's separator; then they
                                            // must stay for the split further down.
                                            if (razd_from_table(value_table[pro_count_9, 3]) != str.chr(10))
                                            {
                                                data_cell = str.replace(data_cell, str.chr(10), "");
                                            }
                                            if (str.trim(data_cell) != "")
                                            {
                                                // For a multiple rule the cell is split on ';' into
                                                // several values, each written with its position in
                                                // cycle. If the rule's separator contains ';', the
                                                // cell is kept whole, because ';' then belongs to
                                                // the two-part split. pro_x records whether the
                                                // current cell is multiple, which later chooses
                                                // set_dynamic over set_static, or joining over
                                                // direct storage. Example: 'A;B;C' gives three
                                                // values, written with cycle 0, 1 and 2.
                                                bool util = is_multiple[pro_count_9 + 1];
                                                if (util)
                                                {
                                                    if (str.instr(razd_from_table(value_table[pro_count_9, 3]), ";") > 0)
                                                    {
                                                        value_array = new string[] {data_cell};
                                                    }
                                                    else
                                                    {
                                                        value_array = Convert.ToString(data_cell).Split(';');
                                                    }
                                                    pro_x = true;
                                                    if (pro_first == util)
                                                    {
                                                        if ((Convert.ToInt32(value_array.Count()) + 1) > multi_count)
                                                        {
                                                            multi_count = Convert.ToInt32(value_array.Count() + 1);
                                                        }
                                                        else
                                                        {
                                                            multi_count = Convert.ToInt32(value_array.Count() + 1);
                                                        }
                                                    }
                                                    pro_first = util;

                                                }
                                                else
                                                {
                                                    value_array = new string[] {data_cell};
                                                    pro_x = false;
                                                }
                                                cur_str1 = "";
                                                cur_str2 = "";
                                                // cycle is a field, not a local, and it is passed to
                                                // set_dynamic as the element index. The element
                                                // whose cycle equals value_array.Count() - 1 is the
                                                // last one, and joined strings are stored only at
                                                // that point.
                                                for (cycle = 0; cycle < Convert.ToInt32(value_array.Count()); cycle++)
                                                {
                                                    data_cell = Convert.ToString(value_array[cycle]);
                                                    if (str.trim(data_cell) != "")
                                                    {
                                                        // Each element is trimmed again unless the separator
                                                        // is a single space, in which case the element's
                                                        // outer spaces are kept as they are.
                                                        if (razd_from_table((value_table[pro_count_9, 3])) != " ")
                                                        {
                                                            data_cell = Convert.ToString(str.trim(Convert.ToString((value_array[cycle]))));
                                                        }
                                                        pro_b = true;
                                                        // Column 1 of a rule is an optional condition. Its
                                                        // fourth character is passed to is_date together
                                                        // with the value. With '+' as the first character,
                                                        // the value is kept only when is_date returns true;
                                                        // with '-', only when it returns false; any other
                                                        // first character keeps it. A value dropped by the
                                                        // condition is not counted as an error.
                                                        if (value_table[pro_count_9, 1] != "")
                                                        {
                                                            pro_big_key = str.mid(value_table[pro_count_9, 1], 4, 1);
                                                            pro_imported = is_date(data_cell, pro_big_key);
                                                            if ((str.mid(value_table[pro_count_9, 1], 1, 1) == "+") && (pro_imported == false) || (str.mid(value_table[pro_count_9, 1], 1, 1) == "-") && (pro_imported != false))
                                                            {
                                                                pro_b = false;
                                                            }
                                                        }
                                                        if (pro_b)
                                                        {
                                                            // Splits the value into two parts at the rule's
                                                            // separator. A separator written in braces is a set
                                                            // of single characters tried in order, and the first
                                                            // one present wins; '{}' alone stands for a space. A
                                                            // plain separator is searched as a whole string.
                                                            // When the second part's type starts with D, the
                                                            // search runs from the right on the right-trimmed
                                                            // value; otherwise it runs from the left.
                                                            pro_second = false;
                                                            pro_values[1] = data_cell;
                                                            pro_values[2] = "";
                                                            pro_name = razd_from_table(value_table[pro_count_9, 3]);
                                                            if (pro_name != "")
                                                            {
                                                                if ((str.left(pro_name, 1) == "{") && (str.right(pro_name, 1) == "}"))
                                                                {
                                                                    if (str.len(pro_name) > 2)
                                                                    {
                                                                        pro_name = str.mid(pro_name, 2, str.len(pro_name) - 2);
                                                                    }
                                                                    else
                                                                    {
                                                                        pro_name = " ";
                                                                        pro_second = false;
                                                                    }
                                                                    pro_second = true;
                                                                }
                                                                else
                                                                {
                                                                    pro_second = false;
                                                                }

                                                                if (pro_second)
                                                                {
                                                                    for (var a = 1; a <= str.len(pro_name); a++)
                                                                    {
                                                                        if (str.left(types2[pro_count_9], 1) == "D")
                                                                        {
                                                                            pro_max_num = str.instrrev(str.rtrim(data_cell), str.mid(pro_name, a, 1), -1);

                                                                        }
                                                                        else
                                                                        {
                                                                            pro_max_num = str.instr(data_cell, str.mid(pro_name, a, 1));
                                                                        }
                                                                        if (pro_max_num > 0)
                                                                        {
                                                                            break;
                                                                        }
                                                                    }
                                                                }
                                                                else
                                                                {
                                                                    if (str.left(types2[pro_count_9], 1) == "D")
                                                                    {
                                                                        pro_max_num = str.instrrev(str.rtrim(data_cell), pro_name, -1);

                                                                    }
                                                                    else
                                                                    {
                                                                        pro_max_num = str.instr(data_cell, pro_name);
                                                                    }

                                                                }
                                                                // A match at position 1 leaves the first part empty
                                                                // and puts everything after the first character into
                                                                // the second. A match at the last character keeps
                                                                // everything before it as the first part. A match
                                                                // inside the value splits around it, skipping one
                                                                // character for a brace set or the separator's full
                                                                // length otherwise, and trims the facing sides. No
                                                                // match keeps the whole value as the first part.
                                                                // Example: 'А12/7' split on '/' gives 'А12' and '7'.
                                                                if (pro_max_num == 1)
                                                                {
                                                                    pro_values[1] = "";
                                                                    pro_values[2] = str.mid(data_cell, 2, str.len(data_cell));
                                                                }
                                                                else if ((str.len(data_cell) == pro_max_num) && (pro_max_num > 0))
                                                                {
                                                                    pro_values[1] = str.mid(data_cell, 1, str.len(data_cell) - 1);
                                                                    pro_values[2] = "";
                                                                }
                                                                else if (pro_max_num > 1)
                                                                {
                                                                    if ((str.len(data_cell) > pro_max_num))
                                                                    {
                                                                        pro_values[1] = str.rtrim(str.mid(data_cell, 1, pro_max_num - 1));
                                                                        pro_values[2] = str.ltrim(str.mid(data_cell, pro_max_num + (pro_second ? 1 : str.len(pro_name)), str.len(data_cell)));
                                                                        // A leading '№' is removed from the first part when
                                                                        // both parts are non-empty. For example, '№12/7'
                                                                        // split on '/' first gives '№12' and '7', and then
                                                                        // '12' and '7'.
                                                                        if ((pro_values[1] != "") && (pro_values[2] != "") && (str.left(str.ltrim(pro_values[1]), 1) == "№"))
                                                                        {
                                                                            pro_values[1] = str.ltrim(pro_values[1]);
                                                                            pro_values[1] = str.mid(pro_values[1], 2, str.len(pro_values[1]));
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                            // One part is processed when the second is empty,
                                                            // two otherwise. The first part uses the rule's
                                                            // codes and types entries, and the second part uses
                                                            // codes2 and types2.
                                                            if (pro_values[2] == "")
                                                            {
                                                                pro_max_num = 1;
                                                            }
                                                            else
                                                            {
                                                                pro_max_num = 2;
                                                            }
                                                            for (var count_11 = 1; count_11 <= pro_max_num; count_11++)
                                                            {
                                                                if (count_11 == 1)
                                                                {
                                                                    pro_code = codes[pro_count_9];
                                                                    pro_type = types[pro_count_9];
                                                                }
                                                                else
                                                                {
                                                                    pro_code = codes2[pro_count_9];
                                                                    pro_type = types2[pro_count_9];
                                                                }
                                                                switch (str.left(pro_type, 1)) {
                                                                case "M":
                                                                    // Spaces and non-breaking spaces (chr 160) are
                                                                    // removed, so '1 234,50' becomes '1234,50'. The text
                                                                    // БЕЗНДС, in any letter case, is read as 0. The
                                                                    // result then passes through make_correct_delimiter.
                                                                    pro_values[count_11] = str.replace(pro_values[count_11], " ", "");
                                                                    pro_values[count_11] = str.replace(pro_values[count_11], str.chr(160), "");
                                                                    if (str.ucase(pro_values[count_11]) == "БЕЗНДС")
                                                                    {
                                                                        pro_values[count_11] = "0";
                                                                    }
                                                                    pro_values[count_11] = make_correct_delimiter(pro_values[count_11]);
                                                                    // Only the first over-precise amount raises a
                                                                    // question. That is a value that reads as a number
                                                                    // in any of three forms (as it is, commas turned
                                                                    // into dots, or dots turned into commas) and fails
                                                                    // is_frac_2_digits. Declining sets pro_abort and
                                                                    // ends the import. Accepting rounds the value with
                                                                    // make_2_digits and sets pro_flag, after which every
                                                                    // later amount goes through make_2_digits without
                                                                    // asking, in both passes.
                                                                    if (!pro_flag)
                                                                    {
                                                                        if ((str.isnumeric(pro_values[count_11]) || str.isnumeric(str.replace(pro_values[count_11], ",", ".")) || str.isnumeric(str.replace(pro_values[count_11], ".", ","))) && !(is_frac_2_digits(pro_values[count_11])))
                                                                        {
                                                                            
                                                                            DialogResult pro_req = MessageBox.Show("В документе присутствуют данные, не соответствующие формату и препятствующие отправке декларации: дробная часть содержит более двух знаков, например: " + ent + "строка " + (pro_min_num + pro_row - 1) + ", столбец " + data_table.Rows[pro_count_9].Cells[0].Value.ToString() + " - значение " + pro_values[count_11] + ent + "Округлить данные до двух знаков после запятой и продолжить импорт?", "Вопрос", MessageBoxButtons.YesNo);
                                                                            if (pro_req != DialogResult.Yes)
                                                                            {
                                                                                pro_abort = true;
                                                                                break;
                                                                            }
                                                                            else
                                                                            {
                                                                                pro_values[count_11] = make_2_digits(pro_values[count_11]);
                                                                                pro_flag = true;
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        pro_values[count_11] = make_2_digits(pro_values[count_11]);
                                                                    }
                                                                    // After cleanup, an amount is accepted when
                                                                    // str.isnumeric takes it as it is, or takes it both
                                                                    // with commas turned into dots and with dots turned
                                                                    // into commas. In pass 1 accepted amounts are only
                                                                    // checked. In pass 2, big mode writes them through
                                                                    // set_dynamic or set_static, and the other mode keys
                                                                    // them into dict.
                                                                    if (str.isnumeric(pro_values[count_11]) || (str.isnumeric(str.replace(pro_values[count_11], ",", ".")) && str.isnumeric(str.replace(pro_values[count_11], ".", ","))))
                                                                    {
                                                                        if (partition_num != 2)
                                                                        {
                                                                            continue;
                                                                        }
                                                                        if (big)
                                                                        {
                                                                            if (pro_x)
                                                                            {
                                                                                set_dynamic(true, pro_code, pro_values[count_11], pro_min_num + pro_row - 1, cycle);
                                                                            }
                                                                            else
                                                                            {
                                                                                set_static(pro_code, pro_values[count_11], pro_min_num + pro_row - 1, 1);
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            // The row part of the key is the sheet row minus 4
                                                                            // plus max_line. With max_line 0, sheet row 5
                                                                            // becomes 1 and sheet row 10 becomes 6. The middle
                                                                            // part is always complete(0, 8).
                                                                            dict[pro_code + complete(0, 8) + complete(pro_min_num + pro_row - 5 + max_line, 8)] = pro_values[count_11];
                                                                        }

                                                                    }
                                                                    else
                                                                    {
                                                                        // At most 50 type errors are recorded: the next bad
                                                                        // value sets pro_abort instead, which ends the
                                                                        // import with those 50 listed. Each entry names the
                                                                        // sheet row, the text of the rule's grid column cell
                                                                        // and the value, shown as <пусто> when blank.
                                                                        if (count_error >= 50)
                                                                        {
                                                                            pro_abort = true;
                                                                            break;
                                                                        }
                                                                        count_error++;
                                                                        total_errors_str = total_errors_str + count_error + ") Ошибка <Несоответствие типов>: строка " + (pro_min_num + pro_row - 1) + ", столбец " + data_table.Rows[pro_count_9].Cells[0].Value.ToString() + ". Должно быть число с двумя знаками после запятой, а получено: " + (str.trim(pro_values[count_11]) == "" ? "<пусто>" : pro_values[count_11]) + ent + ent;
                                                                    }
                                                                    break;
                                                                    case "I":
                                                                        // Integers get the same space cleanup as amounts but
                                                                        // no БЕЗНДС mapping. The first fractional value
                                                                        // raises a question. Declining aborts the import.
                                                                        // Accepting sets pro_flag2, and RussianRound(value,
                                                                        // 0) is then applied to every later integer without
                                                                        // asking.
                                                                        pro_values[count_11] = str.replace(pro_values[count_11], " ", "");
                                                                        pro_values[count_11] = str.replace(pro_values[count_11], str.chr(160), "");
                                                                        pro_values[count_11] = make_correct_delimiter(pro_values[count_11]);
                                                                        if (!pro_flag2)
                                                                        {
                                                                            if ((str.isnumeric(pro_values[count_11]) || str.isnumeric(str.replace(pro_values[count_11], ",", ".")) || str.isnumeric(str.replace(pro_values[count_11], ".", ","))) && (Math.Floor(Convert.ToDouble(pro_values[count_11])) != Convert.ToDouble(pro_values[count_11])))
                                                                            {
                                                                                DialogResult pro_req = MessageBox.Show("В документе присутствуют данные, не соответствующие формату и препятствующие отправке декларации: целочисленная ячейка содержит дробное число, например: " + ent + "строка " + (pro_min_num + pro_row - 1) + ", столбец " + data_table.Rows[pro_count_9].Cells[0].Value.ToString() + " - значение " + pro_values[count_11] + ent + "Округлить данные до целого и продолжить импорт?", "Вопрос", MessageBoxButtons.YesNo);
                                                                                if (pro_req != DialogResult.Yes)
                                                                                {
                                                                                    pro_abort = true;
                                                                                    break;
                                                                                }
                                                                                else
                                                                                {
                                                                                    pro_values[count_11] = RussianRound(pro_values[count_11], 0);
                                                                                    pro_flag2 = true;
                                                                                }
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            pro_values[count_11] = RussianRound(pro_values[count_11], 0);
                                                                        }
                                                                        if (str.isnumeric(pro_values[count_11]) || (str.isnumeric(str.replace(pro_values[count_11], ",", ".")) && str.isnumeric(str.replace(pro_values[count_11], ".", ","))))
                                                                        {
                                                                            // Integers are written only in pass 2 in big mode.
                                                                            // In the other mode they are still checked and their
                                                                            // errors reported, but no dict entry is made for
                                                                            // them.
                                                                            if ((partition_num != 2) || !(big))
                                                                            {
                                                                                continue;
                                                                            }
                                                                            if (pro_x)
                                                                            {
                                                                                set_dynamic(true, pro_code, pro_values[count_11], pro_min_num + pro_row - 1, cycle);
                                                                            }
                                                                            else
                                                                            {
                                                                                set_static(pro_code, pro_values[count_11], pro_min_num + pro_row - 1, 1);
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            if (count_error >= 50)
                                                                            {
                                                                                pro_abort = true;
                                                                                break;
                                                                            }
                                                                            count_error++;
                                                                            total_errors_str = total_errors_str + count_error + ") Ошибка <Несоответствие типов>: строка " + (pro_min_num + pro_row - 1) + ", столбец " + data_table.Rows[pro_count_9].Cells[0].Value.ToString() + ". Должно быть целое число, а получено: " + (str.trim(pro_values[count_11]) == "" ? "<пусто>" : pro_values[count_11]) + ent + ent;
                                                                        }
                                                                    break;
                                                                    case "D":
                                                                        // A date part must parse with DateTime.TryParse,
                                                                        // which uses the current culture, and the literal
                                                                        // '1.001' is rejected even if it parses. A parsed
                                                                        // date is rebuilt from dt.Day, dt.Month and dt.Year,
                                                                        // passed through in2, in2 and in4 and joined with
                                                                        // dots, so the stored text does not depend on how
                                                                        // the cell was written.
                                                                        pro_update = true;
                                                                        if ((!(System.DateTime.TryParse(pro_values[count_11], out dt)) ? (true) : (false)) || (pro_values[count_11] == "1.001"))
                                                                        {
                                                                            pro_update = false;
                                                                        }


                                                                        if (pro_update)
                                                                        {
                                                                            if (partition_num != 2)
                                                                            {
                                                                                continue;
                                                                            }
                                                                            pro_values[count_11] = str.in2(Convert.ToString(dt.Day)) + "." + str.in2(Convert.ToString(dt.Month)) + "." + str.in4(Convert.ToString(dt.Year));
                                                                            if (big == true)
                                                                            {
                                                                                if (pro_x)
                                                                                {
                                                                                    set_dynamic(true, pro_code, pro_values[count_11], (pro_min_num + pro_row) - 1, cycle);
                                                                                }
                                                                                else
                                                                                {
                                                                                    set_static(pro_code, pro_values[count_11], (pro_min_num + pro_row) - 1, 1);
                                                                                }
                                                                                continue;
                                                                            }
                                                                            // In the non-big mode a multiple cell becomes one
                                                                            // dict entry per code. Each element's part is
                                                                            // appended to cur_str1 or cur_str2 followed by ';'.
                                                                            // When the last element is reached, the trailing ';'
                                                                            // is dropped and the joined text is stored. Example:
                                                                            // 'x;y' builds 'x;', then 'x;y;', and stores 'x;y'.
                                                                            if (pro_x)
                                                                            {
                                                                                if (count_11 == 1)
                                                                                {
                                                                                    cur_str1 = cur_str1 + pro_values[count_11] + ";";
                                                                                    if (cycle == value_array.Count() - 1)
                                                                                    {
                                                                                        if (str.right(cur_str1, 1) == ";")
                                                                                        {
                                                                                            cur_str1 = str.left(cur_str1, str.len(cur_str1) - 1);
                                                                                        }
                                                                                        dict[pro_code + complete(0, 8) + complete((pro_min_num + pro_row) - 5 + max_line, 8)] = Convert.ToString(cur_str1);
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    cur_str2 = cur_str2 + pro_values[count_11] + ";";
                                                                                    if (cycle == value_array.Count() - 1)
                                                                                    {
                                                                                        if (str.right(cur_str2, 1) == ";")
                                                                                        {
                                                                                            cur_str2 = str.left(cur_str2, str.len(cur_str2) - 1);
                                                                                        }
                                                                                        dict[pro_code + complete(0, 8) + complete((pro_min_num + pro_row) - 5 + max_line, 8)] = Convert.ToString(cur_str2);
                                                                                    }

                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                dict[pro_code + complete(0, 8) + complete((pro_min_num + pro_row) - 5 + max_line, 8)] = pro_values[count_11];
                                                                            }
                                                                            continue;
                                                                        }

                                                                        // A date that fails to parse reaches this point in
                                                                        // either pass. It is counted as a type error under
                                                                        // the same 50-entry cap.
                                                                        if (count_error >= 50)
                                                                        {
                                                                            pro_abort = true;
                                                                            break;
                                                                        }
                                                                        count_error++;
                                                                        total_errors_str = total_errors_str + count_error + ") Ошибка <Несоответствие типов>: строка " + (pro_min_num + pro_row - 1) + ", столбец " + data_table.Rows[pro_count_9].Cells[0].Value.ToString() + ". Должна быть дата, а получено: " + (str.trim(pro_values[count_11]) == "" ? "<пусто>" : pro_values[count_11]) + ent + ent;
                                                                        break;
                                                                    case "S":
                                                                        // Text longer than 1000 characters draws a single
                                                                        // warning during pass 1. It is still imported and is
                                                                        // not counted as an error.
                                                                        if ((partition_num == 1) && (!pro_third) && (str.len(pro_values[count_11]) > 1000))
                                                                        {
                                                                            
                                                                            pro_third = true;
                                                                            MessageBox.Show("При проверке данных обнаружено превышение разрешенной длины поля. Фактическое количество символов: " + str.len(pro_values[count_11]) + "." + ent + "Разрешенное количество символов: 1000." + ent + "Не забудьте выполнить проверку на ошибки после импорта (клавиша F8)!");
                                                                        }

                                                                        if (partition_num != 2)
                                                                        {
                                                                            continue;
                                                                        }

                                                                        if (big == true)
                                                                        {
                                                                            // For multiple text cells in big mode, forms 562,
                                                                            // 656, 752 and 1054 have one part-10 code (14.5 for
                                                                            // 562, 13.5 for the others) whose text is replaced
                                                                            // by find_currency_code. Code 2.1 in those forms,
                                                                            // outside part 12, goes through str.add0 before
                                                                            // set_dynamic.
                                                                            if (pro_x)
                                                                            {

                                                                                pro_imported = false;
                                                                                {
                                                                                    if ((DocFormNum == "562" && PartCode == "10") && (pro_code == "14.5"))
                                                                                    {
                                                                                        pro_imported = true;
                                                                                    }
                                                                                }
                                                                                {
                                                                                    if ((DocFormNum == "656" && PartCode == "10") && (pro_code == "13.5"))
                                                                                    {
                                                                                        pro_imported = true;
                                                                                    }
                                                                                }
                                                                                {
                                                                                    if ((DocFormNum == "752" || DocFormNum == "1054") && ((PartCode == "10") && (pro_code == "13.5")))
                                                                                    {
                                                                                        pro_imported = true;
                                                                                    }
                                                                                }
                                                                                if (pro_imported)
                                                                                {
                                                                                    pro_values[count_11] = find_currency_code(pro_values[count_11]);
                                                                                }
                                                                                if (((DocFormNum == "562") || (DocFormNum == "656") || (DocFormNum == "752") || (DocFormNum == "1054")) && ((PartCode != "12") && (pro_code == "2.1")))
                                                                                {
                                                                                    pro_values[count_11] = str.add0(pro_values[count_11]);
                                                                                }
                                                                                set_dynamic(true, pro_code, pro_values[count_11], pro_min_num + pro_row - 1, cycle);
                                                                            }
                                                                            else
                                                                            {
                                                                                // For single text cells of forms 562, 656, 752 and
                                                                                // 1054, a fixed part-and-code pair per part has its
                                                                                // text replaced by find_currency_code. The parts are
                                                                                // 8, 8.1, 9, 9.1, 11 and 12, plus part 10 for forms
                                                                                // 752 and 1054. All other single text goes to
                                                                                // set_static unchanged.
                                                                                if (((DocFormNum == "562") || (DocFormNum == "656") || (DocFormNum == "752") || (DocFormNum == "1054")))
                                                                                {

                                                                                    pro_imported = false;
                                                                                    {
                                                                                        if ((DocFormNum == "562" && PartCode == "8") && (pro_code == "17"))
                                                                                        {
                                                                                            pro_imported = true;
                                                                                        }
                                                                                    }
                                                                                    {
                                                                                        if ((DocFormNum == "562" && PartCode == "8.1") && (pro_code == "17"))
                                                                                        {
                                                                                            pro_imported = true;
                                                                                        }
                                                                                    }
                                                                                    {
                                                                                        if ((DocFormNum == "562" && PartCode == "9") && (pro_code == "15"))
                                                                                        {
                                                                                            pro_imported = true;
                                                                                        }
                                                                                    }
                                                                                    {
                                                                                        if ((DocFormNum == "562" && PartCode == "9.1") && (pro_code == "15"))
                                                                                        {
                                                                                            pro_imported = true;
                                                                                        }
                                                                                    }
                                                                                    {
                                                                                        if ((DocFormNum == "562" && PartCode == "11") && (pro_code == "17"))
                                                                                        {
                                                                                            pro_imported = true;
                                                                                        }
                                                                                    }
                                                                                    {
                                                                                        if ((DocFormNum == "562" && PartCode == "12") && (pro_code == "5"))
                                                                                        {
                                                                                            pro_imported = true;
                                                                                        }
                                                                                    }
                                                                                    {
                                                                                        if ((DocFormNum == "656" && PartCode == "8") && (pro_code == "17"))
                                                                                        {
                                                                                            pro_imported = true;
                                                                                        }
                                                                                    }
                                                                                    {
                                                                                        if ((DocFormNum == "656" && PartCode == "8.1") && (pro_code == "17"))
                                                                                        {
                                                                                            pro_imported = true;
                                                                                        }
                                                                                    }
                                                                                    {
                                                                                        if ((DocFormNum == "656" && PartCode == "9") && (pro_code == "16"))
                                                                                        {
                                                                                            pro_imported = true;
                                                                                        }
                                                                                    }
                                                                                    {
                                                                                        if ((DocFormNum == "656" && PartCode == "9.1") && (pro_code == "16"))
                                                                                        {
                                                                                            pro_imported = true;
                                                                                        }
                                                                                    }
                                                                                    {
                                                                                        if ((DocFormNum == "656" && PartCode == "11") && (pro_code == "16"))
                                                                                        {
                                                                                            pro_imported = true;
                                                                                        }
                                                                                    }
                                                                                    {
                                                                                        if ((DocFormNum == "656" && PartCode == "12") && (pro_code == "5"))
                                                                                        {
                                                                                            pro_imported = true;
                                                                                        }
                                                                                    }
                                                                                    {
                                                                                        if ((DocFormNum == "752" || DocFormNum == "1054") && (PartCode == "8") && (pro_code == "17"))
                                                                                        {
                                                                                            pro_imported = true;
                                                                                        }
                                                                                    }
                                                                                    {
                                                                                        if ((DocFormNum == "752" || DocFormNum == "1054") && (PartCode == "8.1") && (pro_code == "17"))
                                                                                        {
                                                                                            pro_imported = true;
                                                                                        }
                                                                                    }
                                                                                    {
                                                                                        if ((DocFormNum == "752" || DocFormNum == "1054") && (PartCode == "9") && (pro_code == "16"))
                                                                                        {
                                                                                            pro_imported = true;
                                                                                        }
                                                                                    }
                                                                                    {
                                                                                        if ((DocFormNum == "752" || DocFormNum == "1054") && (PartCode == "9.1") && (pro_code == "16"))
                                                                                        {
                                                                                            pro_imported = true;
                                                                                        }
                                                                                    }
                                                                                    {
                                                                                        if ((DocFormNum == "752" || DocFormNum == "1054") && (PartCode == "10") && (pro_code == "17"))
                                                                                        {
                                                                                            pro_imported = true;
                                                                                        }
                                                                                    }
                                                                                    {
                                                                                        if ((DocFormNum == "752" || DocFormNum == "1054") && (PartCode == "11") && (pro_code == "16"))
                                                                                        {
                                                                                            pro_imported = true;
                                                                                        }
                                                                                    }
                                                                                    {
                                                                                        if ((DocFormNum == "752" || DocFormNum == "1054") && (PartCode == "12") && (pro_code == "5"))
                                                                                        {
                                                                                            pro_imported = true;
                                                                                        }
                                                                                    }
                                                                                    if (pro_imported == true)
                                                                                    {
                                                                                        pro_values[count_11] = find_currency_code(pro_values[count_11]);
                                                                                    }

                                                                                }
                                                                                set_static(pro_code, pro_values[count_11], pro_min_num + pro_row - 1, 1);
                                                                            }
                                                                        }
                                                                        else
                                                                        {
                                                                            // Outside big mode the currency lookup applies to
                                                                            // one full code for each of forms 597, 598, 801 and
                                                                            // 802, and to two codes for form 803. The value is
                                                                            // then joined for multiple cells or stored directly,
                                                                            // in the same way as dates.
                                                                            pro_imported = false;
                                                                            {
                                                                                if (DocFormNum == "597" && pro_code == "100000400019")
                                                                                {
                                                                                    pro_imported = true;
                                                                                }
                                                                            }
                                                                            {
                                                                                if (DocFormNum == "598" && pro_code == "120000400017")
                                                                                {
                                                                                    pro_imported = true;
                                                                                }
                                                                            }
                                                                            {
                                                                                if (DocFormNum == "801" && pro_code == "110000400019")
                                                                                {
                                                                                    pro_imported = true;
                                                                                }
                                                                            }
                                                                            {
                                                                                if (DocFormNum == "802" && pro_code == "130000400017")
                                                                                {
                                                                                    pro_imported = true;
                                                                                }
                                                                            }
                                                                            {
                                                                                if (DocFormNum == "803" && (pro_code == "140000500018" || pro_code == "150000500017"))
                                                                                {
                                                                                    pro_imported = true;
                                                                                }
                                                                            }
                                                                            if (pro_imported)
                                                                            {
                                                                                pro_values[count_11] = find_currency_code(pro_values[count_11]);
                                                                            }
                                                                            if (pro_x)
                                                                            {
                                                                                if (count_11 == 1)
                                                                                {
                                                                                    cur_str1 = cur_str1 + pro_values[count_11] + ";";
                                                                                    if (cycle == value_array.Count() - 1)
                                                                                    {
                                                                                        if (str.right(cur_str1, 1) == ";")
                                                                                        {
                                                                                            cur_str1 = str.left(cur_str1, str.len(cur_str1) - 1);
                                                                                        }
                                                                                        dict[pro_code + complete(0, 8) + complete((pro_min_num + pro_row) - 5 + max_line, 8)] = Convert.ToString(cur_str1);
                                                                                    }
                                                                                }
                                                                                else
                                                                                {
                                                                                    cur_str2 = cur_str2 + pro_values[count_11] + ";";
                                                                                    if (cycle == value_array.Count() - 1)
                                                                                    {
                                                                                        if (str.right(cur_str2, 1) == ";")
                                                                                        {
                                                                                            cur_str2 = str.left(cur_str2, str.len(cur_str2) - 1);
                                                                                        }
                                                                                        dict[pro_code + complete(0, 8) + complete((pro_min_num + pro_row) - 5 + max_line, 8)] = Convert.ToString(cur_str2);
                                                                                    }

                                                                                }
                                                                            }
                                                                            else
                                                                            {
                                                                                dict[pro_code + complete(0, 8) + complete((pro_min_num + pro_row) - 5 + max_line, 8)] = pro_values[count_11];
                                                                            }
                                                                        }
                                                                        break;

                                                                }
                                                                // pro_abort is tested after each nested loop, up to
                                                                // and including the pass loop, so a declined
                                                                // question or the error cap stops all reading at
                                                                // once.
                                                                if (pro_abort)
                                                                {
                                                                    break;
                                                                }

                                                            }
                                                            if (pro_abort)
                                                            {
                                                                break;
                                                            }

                                                        }

                                                    }

                                                }
                                                if (pro_abort)
                                                {
                                                    break;
                                                }

                                            }

                                        }

                                    }

                                }

                            }

                        }
                        if (pro_abort)
                        {
                            break;
                        }
                        // Every row that gets here in pass 2 ends with set_dynamic(false, ...) for
                        // its row number and is counted. When row_count reaches a multiple of
                        // 1000, for example 1000 or 2000, the buffer is flushed and then cleared.
                        // Big mode sends list through ImportListBigDataCommand for this document
                        // and part, and the other mode sends dict through ImportDynamicSheet.
                        if (partition_num == 2)
                        {
                            set_dynamic(false, "", "", pro_min_num + pro_row - 1, 0);
                            row_count = row_count + 1;
                            pro_count = Convert.ToString(row_count);
                            if ((str.right(pro_count, 3) == "000") && (row_count > 0))
                            {
                                if (big == true)
                                {
                                    DrasaVex.Domain.BigData.Command.ImportListBigDataCommand.Execute(docguid, PartCode, list);
                                    list.Clear();
                                }
                                else
                                {
                                    // The last argument is true only for the first
                                    // ImportDynamicSheet call of the import, whether that call
                                    // happens here or at the end. It also requires has_data or
                                    // add_data to be false. Every later call passes false.
                                    b2_document.ImportDynamicSheet(docguid, master_table, pro_tables, dict, ((!has_data) || (!add_data)) && (!pro_once));
                                    dict.Clear();
                                    pro_once = true;
                                }
                            }
                        }
                    }
                    if (pro_abort || stop_reading)
                    {
                        break;
                    }
                    // Moves to the next block. Because each block uses exactly pro_interval rows,
                    // no row is handled twice even though each range fetch reaches one row
                    // further.
                    pro_min_num = pro_min_num + pro_interval;
                }

                // An abort skips pass 2, and so does any type error from pass 1. Values are
                // therefore written only when the whole range passed validation without a type
                // error.
                if (pro_abort)
                {
                    break;
                }
                if (count_error > 0)
                {
                    break;
                }
            }
            
            stage_lbl.Visible = false;
            progressBar.Visible = false;
            string total_errors = "";
            // count_error never goes above 50, because the cap aborts before a 51st error is
            // counted. A count of exactly 50 therefore gets a header saying that only the first 50
            // errors are listed.
            if (count_error == 50)
            {
                total_errors = "Первые 50 найденных ошибок: " + ent + ent + total_errors_str;
            }
            else
            {
                total_errors = total_errors_str;
            }

            ImportExcelErrors excel_frm = new ImportExcelErrors();
            if (count_error > 0)
            {
                excel_frm.execute(total_errors);
            }
            // The remainder is flushed unless row_count is a multiple of 1000, because those rows
            // already went out with the last in-loop flush. Example: with 2500 rows, flushes
            // happen at 1000 and 2000, and this call sends the last 500. used is then set to true.
            if (row_count > 0)
            {
                pro_count = Convert.ToString(row_count);
                if ((str.right(pro_count, 3) != "000") && (row_count > 0))
                {
                    if (big)
                    {
                        DrasaVex.Domain.BigData.Command.ImportListBigDataCommand.Execute(docguid, PartCode, list);
                    }
                    else
                    {
                        b2_document.ImportDynamicSheet(docguid, master_table, pro_tables, dict, ((!has_data) || (!add_data)) && (!pro_once));
                        dict.Clear();
                        pro_once = true;
                    }
                }
                MessageBox.Show("Данные импортированы.", "Импорт из Excel", MessageBoxButtons.OK, MessageBoxIcon.Information);
                used = true;
            }
            else if (count_error == 0)
            {
                MessageBox.Show("Данных для импорта не найдено.", "Импорт из Excel");
            }

            // Excel is unloaded on every path that reaches this point. The form closes only when
            // there were no type errors; otherwise it stays open alongside the error list.
            unload_excel(true);
            if (count_error == 0)
            {
                Close();
            }
        }
    }
}
