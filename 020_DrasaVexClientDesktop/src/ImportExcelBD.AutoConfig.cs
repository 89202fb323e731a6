/*
 * Auto-configures an Excel import by finding a numbered header row in the chosen workbook and
 * mapping each expected column label to a sheet column. auto_config first builds a table of
 * expected labels (level_zn) and a label count (h_cell_level) from DocFormNum, PartCode and the
 * layout flags. It then starts Excel through its ProgID and scans sheets for a row that begins
 * with "1" and continues with those labels. Several findings change the layout flags and jump back
 * to the again label, which rebuilds the label table and rescans from the start. Once a header
 * matches, the data_table grid gets the column positions, a type flag is set per grid row, and
 * rows below the header are sampled to fill the separator cells.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Domain;
using DrasaVex.CoreLib;
using DevExpress.XtraWizard;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.Utils;

namespace DrasaVex.Client.Desktop
{
    public partial class ImportExcelBD : XtraForm, IExcelForm
    {
        /// <summary>
        /// Returns true once a header has been matched and the grid configured. Each early exit
        /// shows a message box and returns false. Excel must be registered on the machine. When
        /// keep_open_excel is false, the instance is released through unload_excel(true) before a
        /// true result.
        /// </summary>
        private bool auto_config()
        {
            // auto_razd and razd_complete choose among layout variants of the same form, and the
            // label table below follows them. Restarts at the again label change these two flags.
            bool auto_razd = false;
            // ask_to_ver_format limits the version-switch retry for form 656 to a single attempt
            // per call.
            bool ask_to_ver_format = false;
            bool razd_complete = false;
            // razd_checked is set the first time the adjacent-cell test at position 4 or 13
            // succeeds and is never reset. It therefore allows at most one promotion to the full
            // layout per call.
            bool razd_checked = false;

            int list_i,
                line_i,
                cell_i,
                cell_nom,
                i,
                i2,
                row_i,
                h_cell_level;

            // alevels[n] is the sheet column where header position n matched, and level_zn[n] is
            // the label expected there. Both are indexed from 1, and slot 0 is unused. type_zn is
            // indexed by data_table row instead.
            int[] alevels = new int[40];
            string[] level_zn = new string[40];
            bool[] type_zn = new bool[13];

            string cell_value = "";
            string common_error_text = "";

            bool cells_over = false;
            bool not_found = false;
            bool err_ok = false;

            bool exist = false;

            long md_rows_cnt = 0;


            string v_text = "";
            string v2_text = "";

            bool replace_done = false;


            int first_list,
                last_list;

            // Both file checks run before Excel is started, so a missing path costs no COM work.
            if (excel_file_text.Text == "")
            {
                MessageBox.Show("Не выбран файл с данными.", "Автонастройка");
                return false;
            }

            if (!File.Exists(excel_file_text.Text))
            {
                MessageBox.Show("Указанный файл с данными не найден на диске (возможно, он был удален или перемещен).", "Автонастройка");
                return false;
            }

            // Clears vers_format unless B2Utils.in_ holds for DocFormNum with "656" and "562". The
            // label branches below compare vers_format, so a leftover value would change which
            // table is built.
            if (!B2Utils.in_(new string[] { DocFormNum, "656", "562" })) vers_format = "";

            // Forms in this group start out assuming the extended layout. The scan later confirms
            // it, promotes it to the full layout, or falls back to the plain one.
            if (B2Utils.in_(new string[] { DocFormNum, "597", "598", "801", "802" }) || (DocFormNum == "752" || DocFormNum == "1054") && (PartCode == "8" || PartCode == "8.1" || PartCode == "9" || PartCode == "9.1"))
            {
                auto_razd = true;
            }

            // Every restart lands here. auto_razd, razd_complete, razd_checked and
            // ask_to_ver_format are not reset, so they carry the decision of the previous pass
            // into the new label table.
            again:

            unload_excel(false);

            // For these forms vers_format follows the flags: razd_complete wins over auto_razd,
            // which wins over the default.
            if (B2Utils.in_(new string[] { DocFormNum, "597", "598", "801", "802", "803", "752", "1054" }))
            {
                vers_format = "До 1.07.2021"; if (auto_razd) { vers_format = "2021"; } if (razd_complete) { vers_format = "2021 стандарт"; }
            }

            first_list = 0;
            last_list = 0;
            line_i = 0;
            i = 0;
            exist = false;
            cells_over = false;
            replace_done = false;
            not_found = false;
            err_ok = false;
            cell_value = "";
            common_error_text = "";
            h_cell_level = 0;
            // Fresh arrays on each pass keep labels and column positions from an earlier layout
            // out of this one. Slots of level_zn that are not assigned stay null.
            level_zn = new string[40];
            alevels = new int[40];
            type_zn = new bool[13];

            if ((DocFormNum == "752" || DocFormNum == "1054") && (PartCode == "8" || PartCode == "8.1") || (DocFormNum == "597" || DocFormNum == "801"))
            {
                if (razd_complete)
                {
                    h_cell_level = 19;
                    for (i = 1; i <= h_cell_level; i++) level_zn[i] = Convert.ToString(i);
                }
                else
                {
                    h_cell_level = 16;
                    if (auto_razd)
                    {
                        if (DocFormNum == "1054")
                        {
                            for (i = 1; i <= 19; i++) level_zn[i] = Convert.ToString(i);
                            h_cell_level = 19;
                        }
                        else
                        {
                            // Extended layout for 597/801 has 20 positions: "1".."12", an empty
                            // label at 13, then "13".."19" at 14..20. An empty label matches only
                            // if the cell directly right of the previous match is empty, because
                            // the comparison runs before empty cells are skipped.
                            h_cell_level = 20;
                            for (i = 1; i <= 12; i++) level_zn[i] = Convert.ToString(i);
                            level_zn[13] = "";
                            for (i = 14; i <= 20; i++) level_zn[i] = Convert.ToString(i - 1);
                        }
                    }
                    else
                    {
                        for (i = 1; i <= 16; i++) level_zn[i] = Convert.ToString(i);
                    }
                }
            }

            // Part 9 of form 1054 uses this 31-position table on every pass and forces
            // razd_complete on and auto_razd off. The later part-9 branch leaves it alone because
            // of its != "1054" test. With auto_razd off, none of the layout switches in the scan
            // apply to it.
            if (DocFormNum == "1054")
            {
                if (PartCode == "9" || PartCode == "9.1")
                {
                    h_cell_level = 31;

                    for (i = 1; i <= 3; i++) level_zn[i] = Convert.ToString(i);
                    level_zn[4] = "3а";
                    for (i = 5; i <= 13; i++) level_zn[i] = Convert.ToString(i - 1);
                    level_zn[14] = "13а";
                    level_zn[15] = "13б";
                    level_zn[16] = "14";
                    level_zn[17] = "14а";
                    level_zn[18] = "15";
                    level_zn[19] = "15а";
                    level_zn[20] = "15б";
                    level_zn[21] = "16";
                    level_zn[22] = "17";
                    level_zn[23] = "17а";
                    level_zn[24] = "18";
                    level_zn[25] = "18а";
                    level_zn[26] = "18б";
                    for (i = 27; i <= 31; i++) level_zn[i] = Convert.ToString(i - 8);

                    razd_complete = true;
                    auto_razd = false;
                    vers_format = "2021 стандарт";
                }
            }

            if (PartCode == "9" || PartCode == "9.1" || DocFormNum == "598" || DocFormNum == "802")
            {
                if (DocFormNum == "752" || DocFormNum == "598" || DocFormNum == "802")
                {
                    if (razd_complete)
                    {
                        // Full layout: 27 positions, with "3а" directly after "3" at position 4,
                        // then "4".."12" at 5..13, the suffixed labels, and "20".."23" at 24..27.
                        h_cell_level = 27;
                        for (i = 1; i <= 3; i++) level_zn[i] = Convert.ToString(i);
                        level_zn[4] = "3а";
                        for (i = 5; i <= 13; i++) level_zn[i] = Convert.ToString(i - 1);
                        level_zn[14] = "13а";
                        level_zn[15] = "13б";
                        level_zn[16] = "14";
                        level_zn[17] = "14а";
                        level_zn[18] = "15";
                        level_zn[19] = "16";
                        level_zn[20] = "17";
                        level_zn[21] = "17а";
                        level_zn[22] = "18";
                        level_zn[23] = "19";
                        for (i = 24; i <= 27; i++) level_zn[i] = Convert.ToString(i - 4);
                    }
                    else
                    {
                        if (auto_razd)
                        {
                            h_cell_level = 28;
                        }
                        else
                        {
                            h_cell_level = 24;
                        }

                        // Example, extended: 28 positions are "1","2","3", empty at 4, "3а" at 5,
                        // "4".."12" at 6..14, "13а" through "19" at 15..24, and "20".."23" at
                        // 25..28. Without auto_razd, positions 4 and 5 are "3а","3б" and the table
                        // ends at 24.
                        for (i = 1; i <= 3; i++) level_zn[i] = Convert.ToString(i);
                        for (i = 6; i <= 14; i++) level_zn[i] = Convert.ToString(i - 2);
                        level_zn[15] = "13а";
                        level_zn[16] = "13б";
                        level_zn[17] = "14";
                        level_zn[18] = "14а";
                        level_zn[19] = "15";
                        level_zn[20] = "16";
                        level_zn[21] = "17";
                        level_zn[22] = "17а";
                        level_zn[23] = "18";
                        level_zn[24] = "19";
                        if (auto_razd)
                        {
                            level_zn[4] = "";
                            level_zn[5] = "3а";
                            for (i = 25; i <= 28; i++) level_zn[i] = Convert.ToString(i - 5);
                        }
                        else
                        {
                            level_zn[4] = "3а";
                            level_zn[5] = "3б";
                        }
                    }
                }
                else
                {
                    // Forms 562 and 656 take this branch. 562 fixes 20 positions, and 656 gets 22
                    // or 21 depending on vers_format.
                    if (DocFormNum == "562") { h_cell_level = 20; }

                    if (vers_format == "Актуальная")
                    {
                        if (DocFormNum == "656") h_cell_level = 22;

                        // Example, 656 current version:
                        // "1","2","3","3а","3б","4".."12","13а","13б", then positions 17..22 carry
                        // "14".."19". The other version has "1".."12","13а","13б", then positions
                        // 15..21 carry "14".."20", and so contains no "3а".
                        for (i = 1; i <= 3; i++) level_zn[i] = Convert.ToString(i);
                        level_zn[4] = "3а";
                        level_zn[5] = "3б";
                        for (i = 6; i <= 14; i++) level_zn[i] = Convert.ToString(i - 2);
                        level_zn[15] = "13а";
                        level_zn[16] = "13б";
                        for (i = 17; i <= h_cell_level; i++) level_zn[i] = Convert.ToString(i - 3);
                    }
                    else
                    {
                        if (DocFormNum == "656") h_cell_level = 21;

                        if (DocFormNum != "1054")
                        {
                            for (i = 1; i <= 12; i++) level_zn[i] = Convert.ToString(i);
                            level_zn[13] = "13а";
                            level_zn[14] = "13б";
                            for (i = 15; i <= h_cell_level; i++) level_zn[i] = Convert.ToString(i - 1);
                        }
                    }
                }
            }

            // Parts 10 and 11 and form 803 use 19 plainly numbered positions. The extended layout
            // appends "20".."23".
            if ((PartCode == "10" || PartCode == "11") && (DocFormNum == "562" || DocFormNum == "656" || DocFormNum == "752" || DocFormNum == "1054") ||
                DocFormNum == "803")
            {
                for (i = 1; i <= 19; i++) level_zn[i] = Convert.ToString(i);
                h_cell_level = 19;
                if (auto_razd)
                {
                    h_cell_level = 23;
                    for (i = 20; i <= 23; i++) level_zn[i] = Convert.ToString(i);
                }
            }

            bool file_exist = false;

            Type typeEx = null;

            // A missing ProgID or a failing CreateInstance both leave file_exist false and end the
            // method with a message.
            typeEx = Type.GetTypeFromProgID("Excel.Application");

            if (typeEx != null)
            {
                try
                {
                    excel_core = Activator.CreateInstance(typeEx); file_exist = true;
                }
                catch { }
            }

            if (file_exist == false)
            {
                MessageBox.Show("Программа Microsoft Excel не найдена. Автонастройка выполнена не будет.", "Автонастройка");
                return false;
            }

            // If Excel cannot open the file, the instance just created is released before
            // returning.
            try { wb = excel_core.Workbooks.Open(excel_file_text.Text); } // Opens the workbook
            catch (Exception ex)
            {
                unload_excel(true);
                MessageBox.Show("Программе Microsoft Excel не удалось открыть выбранный файл с данными. Причина: " + ex.Message, "Автонастройка");
                return false;
            }

            // Index 0 scans every sheet, and any other index k scans only sheet k+1. A sheet
            // number beyond the workbook's count jumps straight to the error path with err_ok set.
            if (list_num_combo.SelectedIndex == 0)// Выбор обрабатываемого листа книги Excel
            {
                first_list = 1;
                last_list = wb.Worksheets.Count;
            }
            else
            {
                if (list_num_combo.SelectedIndex + 1 > wb.Worksheets.Count) { err_ok = true; MessageBox.Show("Невозможно выполнить автонастройку по листу N" + (list_num_combo.SelectedIndex + 1) + ", так как документ содержит меньшее количество листов: " + wb.Worksheets.Count + ".", "Автонастройка"); goto l_found; }
                first_list = list_num_combo.SelectedIndex + 1; last_list = first_list;
            }

            // last_zn and max_len record the deepest header position any candidate row reached in
            // this pass, for the error message. Example: a row matching "1".."5" and failing at
            // position 6 leaves max_len 6 and last_zn level_zn[6].
            last_zn = "1";
            max_len = 0;
            for (list_i = first_list; list_i <= last_list; list_i++)
            {
                ws = wb.Worksheets(list_i);

                // Only rows 1 to 100 and columns 1 to 26 of each sheet are searched. The first
                // cell whose displayed text is exactly "1" starts a candidate header.
                for (i = 1; i <= 100; i++)// Цикл по строкам
                {
                    for (cell_i = 1; cell_i <= 26; cell_i++)// Цикл по колонкам
                    {
                        if (ws.cells(i, cell_i).text == "1") // Найдена ячейка с цифрой
                        {
                            alevels[1] = cell_i;
                            line_i = cell_i;
                            // Each further position is sought to the right of the previous match,
                            // up to 31 cells away. Empty cells are skipped, and the first
                            // non-empty cell must carry the expected label. Example: "1" in column
                            // 2, column 3 empty, "2" in column 4. At position 2, i2=1 reads column
                            // 3, i2=2 matches column 4, so alevels[2]=4.
                            for (cell_nom = 2; cell_nom <= h_cell_level; cell_nom++)
                            {
                                cells_over = false;
                                exist = false;

                                if (cell_nom > max_len) { last_zn = level_zn[cell_nom]; max_len = cell_nom; }

                                i2 = 1;
                                while (i2 <= 31)
                                {
                                    cell_value = ws.cells(i, line_i + i2).text;
                                    cell_value = cell_value.ToLower();
                                    cell_value = cell_value.Trim();

                                    if (!razd_checked)
                                    {
                                        // In the extended part 9 layout, position 4 expects an
                                        // empty cell. A non-empty cell directly after "3"
                                        // therefore means the full layout applies, and the scan
                                        // restarts with it.
                                        if (auto_razd && cell_nom == 4 && cell_value != "" && i2 == 1)
                                        {
                                            if (DocFormNum == "598" || DocFormNum == "802" ||
                                                (DocFormNum == "752" || DocFormNum == "1054") && (PartCode == "9" || PartCode == "9.1"))
                                            {
                                                razd_checked = true;
                                                razd_complete = true;
                                                goto again;
                                            }
                                        }
                                    }

                                    if (!razd_checked)
                                    {
                                        // Same test at position 13 for the part 8 group, whose
                                        // extended layout expects an empty column there.
                                        if (auto_razd && cell_nom == 13 && cell_value != "" && i2 == 1)
                                        {
                                            if (DocFormNum == "597" || DocFormNum == "801" ||
                                                (DocFormNum == "752" || DocFormNum == "1054") && (PartCode == "8" || PartCode == "8.1"))
                                            {
                                                razd_checked = true;
                                                razd_complete = true;
                                                goto again;
                                            }
                                        }
                                    }

                                    if (auto_razd)
                                    {
                                        // A "3б" anywhere in the scanned header means the plain
                                        // part 9 layout with "3а" and "3б" applies. The extended
                                        // assumption is dropped, Excel is released and the scan
                                        // restarts.
                                        if (cell_value == "3б")
                                        {
                                            if (DocFormNum == "598" || DocFormNum == "802" ||
                                                (DocFormNum == "752" || DocFormNum == "1054") && (PartCode == "9" || PartCode == "9.1"))
                                            {
                                                auto_razd = false;
                                                razd_complete = false;
                                                unload_excel(false);
                                                goto again;
                                            }
                                        }
                                    }

                                    if (!auto_razd)
                                    {
                                        // Reverse direction for parts 10 and 11 and form 803: a
                                        // "19" at position 19 followed directly by "20" means the
                                        // extra columns exist. The 23-position extended table is
                                        // then tried.
                                        if (cell_value == "19" && cell_nom == 19)
                                        {
                                            if (DocFormNum == "803" ||
                                                (DocFormNum == "752" || DocFormNum == "1054") && (PartCode == "10" || PartCode == "11"))
                                            {
                                                if (ws.cells(i, line_i + i2 + 1).text == "20")
                                                {
                                                    auto_razd = true;
                                                    unload_excel(false);
                                                    goto again;
                                                }
                                            }
                                        }
                                    }

                                    // Besides the exact label, the four suffixed labels listed
                                    // here are also accepted when written with the look-alike
                                    // letter a that differs from the one stored in level_zn.
                                    if (cell_value == level_zn[cell_nom] ||
                                        (cell_value == "14a" && level_zn[cell_nom] == "14а") ||
                                        (cell_value == "17a" && level_zn[cell_nom] == "17а") ||
                                        (cell_value == "13a" && level_zn[cell_nom] == "13а") ||
                                        (cell_value == "3a" && level_zn[cell_nom] == "3а"))
                                    {
                                        exist = true;
                                        break;
                                    }

                                    // A non-empty cell that does not match ends this candidate
                                    // row. If all 31 cells are empty, the row also ends because
                                    // exist stays false.
                                    if (cell_value != "") { cells_over = true; break; }
                                    i2 = i2 + 1;
                                }

                                if (auto_razd)
                                {
                                    // A position that only the extended layout has but that was
                                    // not found makes the scan fall back to the plain layout and
                                    // restart.
                                    if ((DocFormNum == "752" || DocFormNum == "1054") && (PartCode == "8" || PartCode == "8.1") || (DocFormNum == "597" || DocFormNum == "801"))
                                    {
                                        if ((level_zn[cell_nom] == "17") && !exist)
                                        {
                                            razd_complete = false;
                                            auto_razd = false;
                                            goto again;
                                        }
                                    }

                                    if ((DocFormNum == "752" || DocFormNum == "1054") && (PartCode == "9" || PartCode == "9.1") || (DocFormNum == "598" || DocFormNum == "802"))
                                    {
                                        if (cell_nom == 20 && !exist)
                                        {
                                            razd_complete = false;
                                            auto_razd = false;
                                            goto again;
                                        }
                                    }
                                }

                                if (!exist)
                                {
                                    // For form 656 part 9, a missing position 21 is treated as
                                    // found one column further right. replace_done records this so
                                    // that its grid row is removed at the end.
                                    if (DocFormNum == "656")
                                    {
                                        if (PartCode == "9" || PartCode == "9.1")
                                        {
                                            if (cell_nom == 21)
                                            {
                                                exist = true;
                                                i2 = 1;
                                                replace_done = true;
                                            }
                                        }
                                    }
                                }

                                if (cells_over || !exist) goto l_sled_row;

                                // line_i moves to the matched column, so the header labels must
                                // appear left to right in table order.
                                line_i = line_i + i2;
                                alevels[cell_nom] = line_i;
                            }

                            // After set_default(true, true), column 0 of every grid row except the
                            // last is replaced. Its text goes through code_level to a header
                            // position, alevels gives the sheet column found for it, and
                            // get_excel_col_num converts that column.
                            set_default(true, true);

                            i2 = 0;
                            while (i2 <= data_table.Rows.Count - 2)
                            {
                                {
                                    data_table.Rows[i2].Cells[0].Value = get_excel_col_num(alevels[code_level(data_table.Rows[i2].Cells[0].Value.ToString())]);
                                }

                                i2 = i2 + 1;
                            }

                            // The sheet and row combos are set to where the header was found.
                            // Later code reads their Text back as numbers.
                            list_num_combo.SelectedIndex = list_i - 1;
                            line_num_combo.SelectedIndex = i;

                            // For parts 8.1 and 9.1, if any header column in the row directly
                            // below contains ИТОГО after upper-casing, the configured row moves
                            // down by one.
                            if (PartCode == "8.1" || PartCode == "9.1")
                            {
                                i2 = 1;
                                while (i2 <= h_cell_level)
                                {
                                    v_text = ws.cells(i + 1, alevels[i2]).text;
                                    v_text = v_text.ToUpper();
                                    if (v_text.Contains("ИТОГО"))
                                    {
                                        line_num_combo.SelectedIndex = i + 1;
                                        break;
                                    }

                                    i2 = i2 + 1;
                                }
                            }

                            // On success l_found is reached with not_found and err_ok both false,
                            // so the error block is skipped.
                            goto l_found;
                        }
                    }

// Target for a candidate row that failed to match; the loops continue with the next row.
l_sled_row:

                    { }
                }
            }

            // Reached only after every row of every selected sheet has failed.
            not_found = true;

            l_found:

            if (not_found || err_ok)
            {
                common_error_text = "";
                // Fewer than three positions reached means no numbered header row was found at
                // all. Otherwise the message names the deepest label that could not be matched.
                if (max_len < 3)
                {
                    common_error_text = "Не найдена шапка таблицы, содержащая строку с номерами столбцов.";
                }
                else
                {
                    if (last_zn == "3б")
                    {
                        common_error_text = "Заголовочная таблица отличается от шаблонной. Возможно, выбранный файл содержит сведения другого типа.";
                    }
                    else
                    {
                        common_error_text = "В заголовочной таблице не найдена графа \"" + last_zn + "\". Возможно, выбранный файл содержит сведения другого типа.";
                    }

                    // Form 656 part 9 in the current version stalled at "3а". The other version's
                    // table has no "3а", so the version combo moves to its second item,
                    // save_version runs, and the whole search reruns once.
                    if (DocFormNum == "656" && (PartCode == "9" || PartCode == "9.1") && last_zn == "3а" && !ask_to_ver_format && vers_format == "Актуальная")
                    {
                        ask_to_ver_format = true;

                        if (vers_format_combo.Items.Count >= 2) vers_format_combo.SelectedIndex = 1;

                        save_version();

                        goto again;
                    }
                }

                if (not_found)
                {
                    unload_excel(true);
                }

                MessageBox.Show("Программе не удалось автоматически настроиться на файл с выбранными данными. " + common_error_text, "Автонастройка"); return false;
            }



            // type_zn keeps one flag per data_table row and is passed to razd_nom_d and
            // razd_inn_kpp below. The array was reallocated before this pass, so entries not set
            // true here stay false.
            if (PartCode == "8" || PartCode == "8.1" || DocFormNum == "597" || DocFormNum == "801")
            {
                type_zn[3] = false;
                type_zn[5] = false;
                type_zn[6] = false;
                type_zn[7] = false;
                type_zn[8] = true;
                type_zn[10] = true;
                type_zn[11] = false;
            }
            if (PartCode == "9" || PartCode == "9.1" || DocFormNum == "598" || DocFormNum == "802")
            {
                if (vers_format == "Актуальная")
                {
                    type_zn[3] = false;
                    type_zn[6] = false;
                    type_zn[7] = false;
                    type_zn[8] = false;
                    type_zn[9] = true;
                    type_zn[10] = false;
                    type_zn[11] = true;
                }
                else
                {
                    type_zn[3] = false;
                    type_zn[5] = false;
                    type_zn[6] = false;
                    type_zn[7] = false;
                    type_zn[8] = true;
                    type_zn[9] = false;
                    type_zn[10] = true;
                }
            }

            if (PartCode == "10" && DocFormNum != "597")
            {
                if (DocFormNum == "656")
                {
                    type_zn[3] = false;
                    type_zn[5] = false;
                    type_zn[6] = false;
                    type_zn[7] = false;
                    type_zn[8] = false;
                    type_zn[9] = true;
                    type_zn[10] = true;
                }
                else
                {
                    type_zn[4] = false;
                    type_zn[6] = false;
                    type_zn[7] = false;
                    type_zn[8] = false;
                    type_zn[9] = false;
                    type_zn[10] = true;
                    type_zn[11] = true;
                }
            }
            if (PartCode == "11")
            {
                if (DocFormNum == "656")
                {
                    type_zn[3] = false;
                    type_zn[5] = false;
                    type_zn[6] = false;
                    type_zn[7] = false;
                    type_zn[8] = false;
                    type_zn[9] = false;
                }
                else
                {
                    type_zn[4] = false;
                    type_zn[6] = false;
                    type_zn[7] = false;
                    type_zn[8] = false;
                    type_zn[9] = false;
                    type_zn[10] = false;
                }
            }
            if (PartCode == "12") type_zn[3] = false;

            make_test();

            // Reopens the sheet whose number is the text of the selected list_num_combo item.
            ws = wb.Worksheets(Convert.ToInt32(list_num_combo.Text));

            md_rows_cnt = 0;
            // The row of the cell returned by specialcells(11) caps the sampling loop below.
            md_rows_cnt = ws.cells.specialcells(11).Row;

            row_i = Convert.ToInt32(line_num_combo.Text);

            v_text = "";
            v2_text = "";

            // Rows are sampled downward from the configured row until define_complete() returns
            // true. The loop stops after at most 2000 rows past that row, or on reaching
            // md_rows_cnt.
            while (!define_complete())
            {
                if (row_i > Convert.ToInt32(line_num_combo.Text) + 2000) break;
                if (row_i >= md_rows_cnt) break;

                i = 1;
                // Grid rows 1 to Count-2 are visited, so row 0 and the last row are never
                // examined.
                while (i <= data_table.Rows.Count - 2)
                {
                    // Only grid rows whose column 3 text ends with a space are looked at.
                    if (data_table.Rows[i].Cells[3].Value != null && data_table.Rows[i].Cells[3].Value.ToString().EndsWith(" "))
                    {
                        if (str.trim(data_table.Rows[i].Cells[3].Value.ToString()) == "'пробел'")
                        {
                            v_text = "";
                            // razd_nom_d reads this sheet row's cell in the row's column and
                            // returns a value, and it may also fill v_text through ref. An empty
                            // result keeps the placeholder for a later sheet row. A ";" result is
                            // discarded when the row's type flag is true.
                            v2_text = razd_nom_d(type_zn[i], ws.cells(row_i, code_level(data_table.Rows[i].Cells[0].Value.ToString())).Text, ref v_text);
                            if (v2_text != "")
                            {
                                if (!type_zn[i] || !(v2_text == ";"))
                                {
                                    data_table.Rows[i].Cells[3].Value = v2_text;

                                    // When column 1 starts with "+", v_text is written into it and
                                    // the "-" form into the next row, so such grid rows come in
                                    // +/- pairs.
                                    if (data_table.Rows[i].Cells[1].Value != null && str.left(data_table.Rows[i].Cells[1].Value.ToString(), 1) == "+")
                                    {
                                        if (v_text != "")
                                        {
                                            data_table.Rows[i].Cells[1].Value = "+ (" + v_text + ")";
                                            data_table.Rows[i + 1].Cells[1].Value = "- (" + v_text + ")";
                                        }
                                    }
                                }
                            }
                        }

                        // The "/" placeholder goes through razd_inn_kpp with the same empty and
                        // ";" rules, and without touching the paired row.
                        if (str.trim(data_table.Rows[i].Cells[3].Value.ToString()) == "/")
                        {
                            v2_text = razd_inn_kpp(type_zn[i], ws.cells(row_i, code_level(data_table.Rows[i].Cells[0].Value.ToString())).Text);
                            if (v2_text != "")
                            {
                                if (!type_zn[i] || !(v2_text == ";"))
                                {
                                    data_table.Rows[i].Cells[3].Value = v2_text;
                                }
                            }
                        }
                    }

                    i = i + 1;
                }

                row_i = row_i + 1;
            }

            erase_test();

            // Excel stays open after success only when keep_open_excel is set.
            if (!keep_open_excel) unload_excel(true);

            // Undoes the extra grid row for the accepted position 21 of form 656. Row 19's columns
            // 0 and 2 are cleared and the last row removed, but only when the grid has exactly 21
            // rows.
            if (replace_done && data_table.Rows.Count == 21)
            {
                data_table.Rows[19].Cells[0].Value = "";
                data_table.Rows[19].Cells[2].Value = "";
                data_table.Rows.RemoveAt(data_table.Rows.Count - 1);
            }

            return true;
        }
    }
}
