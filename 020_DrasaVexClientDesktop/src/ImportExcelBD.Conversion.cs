/*
 * Turns the cells of an imported Excel sheet into flat B2BGLinearStruct records in list or list2,
 * and handles the form's rule-editing buttons. Plain codes become single cells. Dotted codes
 * become cells of a repeating group, and set_dynamic adds one summary cell per group; it does so
 * through the shared fields master_code, master_name, master_count and kvo_str. Number strings are
 * adapted to the current culture's decimal separator and rounded with a round-half-up helper.
 * ConvertExcelToXml turns the collected data into XML files, checks them against an XSD schema and
 * lets the user retry. It then rebuilds an Excel workbook from the XML and can pass the files on
 * for packaging.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Reflection;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DocumentFormat.OpenXml.Packaging;
using DocumentFormat.OpenXml.Spreadsheet;
using DrasaVex.Core;
using DrasaVex.CoreLib;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Controller.Crs;
using DrasaVex.Client.Main.Controller.BigData.Forms;
using System.ServiceModel;
using DrasaVex.Domain.BigData;
using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.ViewModel.BigData;

using System.Xml;
using DrasaVex.Domain;
using DrasaVex.Client.Main.Export;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Client.Desktop.ConvertExcelXml;
using DrasaVex.Client.Desktop.ConvertExcelXml.Forms;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using System.IO.Compression;


namespace DrasaVex.Client.Desktop
{
    public partial class ImportExcelBD : DevExpress.XtraEditors.XtraForm, DrasaVex.Client.Desktop.Module.Interface.IExcelForm
    {

        // вычисление из кодов его типа Int
        private void set_static(string code_act, string val_, int row_num, int massiv_nomer = 1 /* список № 1 или №2 */)
        {
            // Adds one flat cell record to list, or to list2 for any massiv_nomer other than 1.
            // The column is the whole code parsed as an integer, and both child coordinates are
            // zero. A dotted code such as "12.03" would make Convert.ToInt32 throw; such codes go
            // through set_dynamic instead.
            val_ = val_.trim();
            if (massiv_nomer == 1)
            {
                list.Add(new B2BGLinearStruct()
                {
                    cellValue = val_,
                    childColNum = 0,
                    childRowNum = 0,
                    colNum = Convert.ToInt32(code_act),
                    rowNum = row_num
                });
            }
            else
            {
                list2.Add(new B2BGLinearStruct()
                {
                    cellValue = val_,
                    childColNum = 0,
                    childRowNum = 0,
                    colNum = Convert.ToInt32(code_act),
                    rowNum = row_num
                });
            }
            return;
        } // set_static ======================================================================



        // выделим код 2 уровня из кода 3 уровня
        private string get_master_key(string key)
        {
            // Returns the text before the first '.'. instr is read as a 1-based position with 0
            // meaning not found, which is what the zero checks in is_date rely on. For "12.03",
            // instr gives 3 and left takes 2 characters, giving "12".
            return key.left(key.instr(".") - 1);
        } // get_master_key ==========================================================================

        // выделим код 3 уровня
        private string get_child_key(string key)
        {
            // Takes up to two characters after the first '.'. For "12.03" that is "03", which
            // Convert.ToInt32 later reads as 3. A code such as "12.1" yields "1", the exact text
            // set_dynamic tests for.
            return key.mid(key.instr(".") + 1, 2);
        } // get_child_key ==========================================================================



        // вычисление кода и его типа
        private void set_dynamic(bool with_data, string code_act, string val_, int row_num, int cycle_num)
        {
            // Called for each dotted cell with with_data true, and with with_data false when a
            // source row ends. State carries over between calls in master_code, master_name,
            // master_count and kvo_str. A group's cells must therefore arrive one after another
            // for its summary to be written once.
            val_ = val_.trim();
            string c;
            if (with_data)
            {
                // The data cell goes into the master column. The child column comes from the part
                // after the dot, and childRowNum counts repetitions from 1. Example: code "12.03"
                // in cycle 0 gives colNum 12, childColNum 3 and childRowNum 1.
                list.Add(new B2BGLinearStruct()
                {
                    cellValue = val_,
                    childColNum = Convert.ToInt32(get_child_key(code_act)),
                    childRowNum = cycle_num + 1,
                    colNum = Convert.ToInt32(get_master_key(code_act)),
                    rowNum = row_num
                });
            }

            // A summary cell for the open group is written when the row ends or when a code of a
            // different master arrives. An empty master_code means no group is open yet, so the
            // first call emits nothing.
            if (master_code != "")
            {
                if (with_data == false || with_data == true && master_code != get_master_key(code_act))   //     при завершении чтения строки выводим количество
                {
                    B2BGLinearStruct new_count = new B2BGLinearStruct();
                    // Without collected operation codes, the summary shows the group name and the
                    // repetition count. Name "X" with master_count 3 becomes "X, ... (3)"; with 1
                    // it becomes "X (1)". When codes were collected, kvo_str replaces this text.
                    if (kvo_str == "")
                    {
                        if (master_count > 1) new_count.cellValue = master_name + ", ... (" + master_count.ToString() + ")";
                        else new_count.cellValue = master_name + " (" + master_count.ToString() + ")";
                    }
                    else
                        new_count.cellValue = kvo_str;
                    new_count.childColNum = 0;
                    new_count.childRowNum = 0;
                    // The summary is placed in the master column itself, with zero child
                    // coordinates. Convert.ToInt16 limits master codes to the Int16 range, while
                    // data cells use Int32.
                    new_count.colNum = Convert.ToInt16(master_code);
                    new_count.rowNum = row_num;
                    list.Add(new_count);
                }
            }

            if (with_data == true)
            {
                // A new group resets the count and the operation-code text. master_name is
                // replaced only when the first repetition's child key is exactly "1"; otherwise it
                // keeps the value from an earlier group.
                if (master_code == "" || (master_code != "" && master_code != get_master_key(code_act)))  // при начале чтения строки - запоминаем имя мастер поля
                {
                    if (cycle_num == 0 && (get_child_key(code_act)) == "1") master_name = val_; // первый элемент 3 уровня - его и отображаем
                    master_code = get_master_key(code_act);
                    kvo_str = "";
                    master_count = 0;
                }

                // master_count keeps the highest repetition seen. Cycles 0, 1 and 2 leave it at 3,
                // and a later cycle 1 does not lower it.
                if (cycle_num + 1 >= master_count) master_count = cycle_num + 1;

                // string_by_code gives the column's description. When its lowercased text contains
                // the operation-code phrase, each value is appended with ';' separators: "01" then
                // "02" gives "01;02". This text later stands in for the name-and-count summary.
                c = string_by_code(code_act).lcase();
                if ((c.instr("код вида операции")) > 0)
                {
                    if (kvo_str == "") kvo_str = val_;
                    else kvo_str = kvo_str + ";" + val_;
                }

            }

            return;
        } // set_dynamic =================================================






        // проверяем, содержит ли строка s код валюты в конце
        private string find_currency_code(string s)
        {
            // Keeps only the last three characters when they are numeric, so "Account 840" gives
            // "840". Otherwise the whole input is returned unchanged.
            string c = s.right(3);

            if (c.isnumeric()) return c;
            else return s;
        } // find_currency_code ===============================






        // определение корректности формата даты
        private bool is_date(string stroka, string razd)
        {
            // Checks each occurrence of the separator in turn. A digit must stand on both sides of
            // it, a second separator must follow after a one- or two-character middle part, and a
            // digit must follow that second separator. For "7.3.9" with ".", the separator is at
            // 2, position 4 holds the second one and position 5 holds "9", so the result is true.
            int pos = 0;
            do
            {
                pos = stroka.instr(razd);
                // A zero from instr means no separator is left, so the text cannot match.
                if (pos == 0) return false;
                if (pos >= 2 && stroka.len() >= pos + 3)
                {
                    if (stroka.mid(pos - 1, 1).isnumeric() && stroka.mid(pos + 1, 1).isnumeric())
                    {
                        if (stroka.mid(pos + 2, 1) == razd || stroka.mid(pos + 3, 1) == razd)    // --- месяц < 10 или день < 10
                        {
                            if (stroka.mid(pos + 2, 1) != razd || stroka.mid(pos + 3, 1).isnumeric())
                            {
                                // With a two-character middle part, both its characters and the
                                // character after the second separator must be digits. The length
                                // check makes sure position pos+4 exists before it is read.
                                if (stroka.mid(pos + 3, 1) != razd || (stroka.mid(pos + 1, 2).isnumeric() && stroka.len() >= pos + 4 && stroka.mid(pos + 4, 1).isnumeric()))
                                    return true;
                            }
                        }
                    }
                }
                // Everything up to and including this separator is dropped, so the next instr
                // finds the following occurrence. The loop ends when none remains.
                stroka = stroka.mid(pos + 1, stroka.len());
            }
            while (stroka.instr(razd) > 0);

            return false;

        } // is_date =====================================



        // приведение строки к 2м разрядам после запятой
        private string make_2_digits(string x)
        {
            // Spaces are removed first, so figures written with spaced digit groups can still
            // parse.
            x = x.replace(" ", "");
            try
            {
                if ("1.2".isnumeric() && cdbl("1.2") == cdbl("12")) x = x.replace(".", "");    // если разделитель запятая, то точки игнорим
                if ("1,2".isnumeric() && cdbl("1,2") == cdbl("12")) x = x.replace(",", "");    // если разделитель точка, то запятые игнорим
                // Text that is not numeric in any separator form comes back without rounding, with
                // only its spaces removed.
                if (!x.isnumeric() && !x.replace(",", ".").isnumeric() && !x.replace(".", ",").isnumeric()) return x;
                if ("1.2".isnumeric() && cdbl("1.2") != cdbl("12")) x = x.replace(",", ".");
                if ("1,2".isnumeric() && cdbl("1,2") != cdbl("12")) x = x.replace(".", ",");
                
                // Example in a culture with comma decimals: "3,14159" parses to 3.14159,
                // RussianRound gives 3.14, and the result is "3,14". Any exception returns the
                // text as normalised so far.
                double y = Convert.ToDouble(x);
                double y2 = Convert.ToDouble(RussianRound(Convert.ToString(y), 2));

                return Convert.ToString(y2);                
            }
            catch
            {
                return x;
            }
        }// make_2_digits =============================




        // определение корректности формата дроби( 2 знака после запятой ) )
        private bool is_frac_2_digits(string x)
        {
            x = x.replace(" ", "");
            try
            {
                if ("1.2".isnumeric() && cdbl("1.2") == cdbl("12")) x = x.replace(".", "");    // если разделитель запятая, то точки игнорим
                if ("1,2".isnumeric() && cdbl("1,2") == cdbl("12")) x = x.replace(",", "");    // если разделитель точка, то запятые игнорим
                if (!x.isnumeric() && !x.replace(",", ".").isnumeric() && !x.replace(".", ",").isnumeric()) return false;
                if ("1.2".isnumeric() && cdbl("1.2") != cdbl("12")) x = x.replace(",", ".");
                if ("1,2".isnumeric() && cdbl("1,2") != cdbl("12")) x = x.replace(".", ",");
                // Uses the same separator normalisation as make_2_digits. The value is accepted
                // when multiplying by 100 leaves no separator in its string form: "1,25" gives 125
                // and true, while "1,255" gives 125.5 and false. Math.Abs removes a minus sign;
                // non-numeric text and exceptions give false.
                double y = cdbl(x); 
                y *= 100;
                y = Math.Abs(y);
                string s = Convert.ToString(y);
                if (s.instr(".") == 0 && s.instr(",") == 0)
                    return true;
                return false;
             }
             catch
             {
                 return false;
             }
        }  //  is_frac_2_digits ===========================


        /// <summary>
        /// Rounds half up toward positive infinity, not to even as Math.Round does by default. With
        /// 0 digits, 2.5 gives 3 and -2.5 gives -2. Input and output are strings, and text that
        /// does not parse gives "0".
        /// </summary>
        private string RussianRound(string bValue, int aDigits = 0)
        {
            Double lBase, lDividor, lValue;
            if (!Double.TryParse(bValue, out lValue))
                return "0";
            string result;
            try
            {
                // Case 2 sets the same 100 as the default 10^aDigits would, and -3 the same 0.001.
                // With -3 the value rounds to whole thousands: 1499 becomes 1.499, adding 0.5 and
                // flooring gives 1, and dividing by 0.001 gives 1000.
                switch (aDigits)
                {
                    case -3:
                        lBase = 0.001;
                        break;
                    case 0:
                        result = Convert.ToString(Math.Floor(lValue + 0.5));
                        return result;
                    case 2:
                        lBase = 100;
                        break;
                    default:
                        lBase = Math.Pow(10, aDigits); // т.е. 10^aDigits, где ^ - возведение в степень
                        break;
                }

                // Example with 2 digits: 3.14159 times 100 is 314.159; floor(314.659) is 314, and
                // dividing by 100 gives 3.14.
                lDividor = lValue * lBase;
                result = Convert.ToString(Math.Floor(lDividor + 0.5) / lBase);
            }
            catch
            {
                result = "0";
            }

            return result;

        } // RussianRound =======================================


        // выделить double из строки
        private double cdbl(string s)
        {
            // Parses with the current culture and returns 0 for text that does not parse, so a
            // failed parse and a real zero look alike. The separator probes only compare two
            // parsed values with each other.
            double y;
            if (double.TryParse(s, out y))
                return y;

            return 0;

        } // cdbl ==================================


        private string make_correct_delimiter(string x)
        {
            x=x.replace( " ", "" );
            try
            {
                // Only rewrites separators; it never parses or rounds. Text with neither '.' nor
                // ',' skips the probes entirely. Where '.' is the decimal separator and ',' groups
                // digits, "1,234.5" loses its comma and becomes "1234.5".
                if ( x.instr( "," ) == 0 && x.instr( "." )==0) return x;
                if ("1.2".isnumeric() && cdbl("1.2") == cdbl("12")) x = x.replace(".", "");    // если разделитель запятая, то точки игнорим
                if ("1,2".isnumeric() && cdbl("1,2") == cdbl("12")) x = x.replace(",", "");    // если разделитель точка, то запятые игнорим
                if (!x.isnumeric() && !x.replace(",", ".").isnumeric() && !x.replace(".", ",").isnumeric()) return x;
                if ("1.2".isnumeric() && cdbl("1.2") != cdbl("12")) x = x.replace(",", ".");
                if ("1,2".isnumeric() && cdbl("1,2") != cdbl("12")) x = x.replace(".", ",");
                return x;
            }
            catch
            {
                return x;
            }
        } // make_correct_delimiter ==================


        private string razd_from_table(string s)
        {
            // Turns the placeholder words stored in the rules table into real separator
            // characters: the space placeholder becomes " " and the line-break one becomes a line
            // feed (char 10). Any other text is used as the separator itself.
            if (s == "'пробел'") s = " ";
            if (s == "'перенос'") s = Convert.ToString(Convert.ToChar(10));

            return s;
        }


        private int min(int a, int b)
        {
            // Returns b when the two values are equal.
            if (a < b) return a;
            else return b;

        } // min ====================================



        // Проверка - можно ли объект s перевести в строку
        private bool readable(object s)
        {

            // The cast to dynamic makes Convert.ToString pick its overload at run time from the
            // value's actual type. Any exception from that binding or conversion makes the result
            // false.
            try
            {
                Convert.ToString((dynamic)s);
                return true;
            }
            catch
            {
                return false;
            }

        }  // readable ==============================




        /// <summary>
        /// Builds col_names, mapping the text of each Excel_Column_Combo entry to its 1-based
        /// position as a string, so the first entry maps to "1". Dictionary.Add throws if two
        /// entries have the same text.
        /// </summary>
        private void init_collections()
        {
            // заполним массивы для Tag - как строчки на текущий ракурс пересчета
            col_names = new Dictionary<string, string>();

            for (int i = 0; i < Excel_Column_Combo.Items.Count; i++)
            {
                col_names.Add(Excel_Column_Combo.Items[i].ToString(), Convert.ToString(i + 1));
            }

            // Запомним список кодов и типов при необходимости их дальнейшего использования
            types = new string[data_table.Rows.Count];
            // The four arrays are sized to the grid's row count, but the loop below stops one row
            // early, so the last slot of each stays null.
            codes = new string[data_table.Rows.Count];
            types2 = new string[data_table.Rows.Count];
            codes2 = new string[data_table.Rows.Count];

            for (int i = 0; i < data_table.Rows.Count - 1; i++)
            {
                // Column 2 of each row gives the main code and its type through code_by_string.
                // Column 4 is optional: codes2 and types2 are filled only when it is non-empty and
                // stay null otherwise.
                codes[i] = code_by_string(((data_table.Rows[i].Cells[2]).Value).ToString(), false);
                types[i] = code_by_string(((data_table.Rows[i].Cells[2]).Value).ToString(), true);
                if (data_table.Rows[i].Cells[4].Value != null && (data_table.Rows[i].Cells[4].Value).ToString() != "")
                {
                    codes2[i] = code_by_string(((data_table.Rows[i].Cells[4]).Value).ToString(), false);
                    types2[i] = code_by_string(((data_table.Rows[i].Cells[4]).Value).ToString(), true);
                }
            }
        }// init_collections ==========================


        // сохраним в файле выбранный формат версии
        private void save_version()
        {
            // Only stores the selected text in vers_format; with no entries in the combo it stores
            // the empty string.
            if (vers_format_combo.Items.Count == 0)
                vers_format = "";
            else
                vers_format = vers_format_combo.Text;

        } // save_version ===================================


        // Подгрузка из памяти файлов шаблонов
        private void set_default(bool keep_filename, bool force_load = false)
        {
            // The template path is StartupPath\Xml\B2N\ImportTemplate\ plus DocFormNum and
            // "I.xml". If the folder or the file is missing, the method returns before InitForm
            // and leaves the form as it was.
            string sDir = Path.Combine(System.Windows.Forms.Application.StartupPath, @"Xml\B2N\ImportTemplate");

            if (!System.IO.Directory.Exists(sDir)) return;

            template_file = System.IO.Path.Combine(sDir, DocFormNum + "I.xml");

            if (!System.IO.File.Exists(template_file)) return;

            InitForm(keep_filename);

            // Template rules are loaded only when standart_radio is checked or the caller forces
            // it; otherwise only InitForm runs.
            if (standart_radio.Checked || force_load)
                Load_Import_File(template_file, true);

            return;
        }// set_default ============================================== 


        private void simpleButton11_Click(object sender, EventArgs e)
        {
            // vers_format is set from the combo before set_default runs InitForm and possibly
            // reloads the template.
            save_version();
            set_default(true, false);
        }  // of simpleButton11 ==============================



        // подняться наверх по группам и подразделам
        private void simpleButton4_Click(object sender, EventArgs e)
        {
            // проверим существование выделенной строки
            int act_row = data_table.CurrentCell.RowIndex;
            // A selected row with a non-empty column name in cell 0 is required; otherwise nothing
            // happens.
            if (act_row < 0) return;
            if (data_table.Rows[act_row].Cells[0].Value == null) return;
            if ((data_table.Rows[act_row].Cells[0].Value).ToString() == "") return;
            // если это подраздел 1,2, и т.д.
            int min_lv = code_level((data_table.Rows[act_row].Cells[0].Value).ToString());
            // min_lv becomes the smallest code_level from the selected row to the second-to-last
            // row. If any of those rows is already at level 1, the whole block stays put, so no
            // row is shifted below the first entry.
            if (min_lv <= 1) return;

            // определим минимальный уровень в серии
            for (int i = act_row; i <= data_table.Rows.Count - 2; i++)
            {
                if (code_level((data_table.Rows[i].Cells[0].Value).ToString()) < min_lv)
                    min_lv = (code_level((data_table.Rows[i].Cells[0].Value).ToString()));
            }
            if (min_lv <= 1) return;

            // пройдем по циклу вниз и поменяем колонку на gо единицу вниз
            for (int i = act_row; i <= data_table.Rows.Count - 2; i++)
            {
                // For each row from the selection down, set_combo is given the cell text, the
                // combo's selected index drops by one, and the combo text is written back into the
                // cell.
                set_combo((data_table.Rows[i].Cells[0].Value).ToString());
                Excel_Column_Combo.SelectedIndex = Excel_Column_Combo.SelectedIndex - 1;
                data_table.Rows[i].Cells[0].Value = Excel_Column_Combo.Text;
            }
        }  // of simpleButton4_Click ==========================


        // опуститься ниже по группам и подразделам
        private void simpleButton5_Click(object sender, EventArgs e)
        {
            // проверим существование выделенной строки
            int act_row = data_table.CurrentCell.RowIndex;
            if (act_row < 0) return;
            if (data_table.Rows[act_row].Cells[0].Value == null) return;
            if ((data_table.Rows[act_row].Cells[0].Value).ToString() == "") return;
            // если это подраздел 1,2, и т.д.
            int max_lv = code_level((data_table.Rows[act_row].Cells[0].Value).ToString());
            // Mirror of the shift-up handler: nothing moves if any row in the block has a
            // code_level above 701; otherwise each row takes the next combo entry.
            if (max_lv > 701) return;

            // определим максимальный уровень в серии
            for (int i = act_row; i <= data_table.Rows.Count - 2; i++)
            {
                if (code_level((data_table.Rows[i].Cells[0].Value).ToString()) > max_lv)
                    max_lv = (code_level((data_table.Rows[i].Cells[0].Value).ToString()));
            }
            if (max_lv > 701) return;

            // пройдем по циклу вниз и поменяем колонку на gо единицу вниз
            for (int i = act_row; i <= data_table.Rows.Count - 2; i++)
            {
                set_combo((data_table.Rows[i].Cells[0].Value).ToString());
                Excel_Column_Combo.SelectedIndex = Excel_Column_Combo.SelectedIndex + 1;
                data_table.Rows[i].Cells[0].Value = Excel_Column_Combo.Text;
            }
        }  // simpleButton5_Click ==========================


        // закрыть панель - визуально 1-view
        private void simpleButton12_Click(object sender, EventArgs e)
        {
            // Returns the form to its mode view. The rules editor hides, the import modes and the
            // check box show, the box is checked with the matching button caption, and
            // we_see_rules is set to false.
            rules_editor_grp.Visible = false;
            import_modes_grp.Visible = true;
            edit_rules_chk.Visible = true;
            edit_rules_chk.Checked = true;
            simpleButton10.Text = "Подготовить правила";
            we_see_rules = false;
        } // закрыть панель - визуально 1-view ==================================



        // переключение типа загрузки руками/в БД
        private void edit_rules_chk_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps simpleButton10's caption in step with the check box: checked means the button
            // prepares rules, unchecked means it imports.
            if (edit_rules_chk.Checked)
                simpleButton10.Text = "Подготовить правила";
            else
                simpleButton10.Text = "Импорт в Баланс-2Н";
        }




        // при исползовании стандынтных правил для загрузки excel  - загрузить сразу из файла правила
        private void auto_radio_CheckedChanged(object sender, EventArgs e)
        {
            // When runtime() is true the handler skips reloading. Otherwise set_default runs, and
            // whether rules are actually loaded depends on standart_radio.
            if (runtime()) 
                return;

            set_default(true, false);
            return;
        }  // auto_radio_CheckedChanged =============================================

        // при исползовании загрузки правил для загрузки excel  - загрузить сразу из файла правила
        private void standart_radio_CheckedChanged(object sender, EventArgs e)
        {
            // Same reload as auto_radio_CheckedChanged, so a change on either radio runs
            // set_default.
            if (runtime()) 
                return;

            set_default(true, false);
            return;
        }  // standart_radio_CheckedChanged =============================================



        // преобразовать эксель к xml
        private bool ConvertExcelToXml(string _pathOut, Dictionary<int, Dictionary<string, string>> dict_all, string path_, NavigatorReportSlotInfo Doc_Slot_)
        {
            // The loop repeats only when the user chooses Retry in the error list; each pass
            // regenerates, moves, validates and reports the XML files. After the loop, the XML is
            // turned into a new Excel workbook, and the summary dialog can pass the files on for
            // packaging.
            List<string> fPath = null;
            string filePath = "";
            List<string> fPathName = new List<string> ();
            bool we_need_continue = false;
            string check_result = "";
            string new_convert_time = "";
            string str_message = "";
            int[] count = new int[4];
            List<string> mess = new List<string>();
            List<SchemaCheckResult> checkResults = new List<SchemaCheckResult>();

            do
            {
                fPath = null;
                mess.Clear();
                bool isError = false;
                count[0] = count[1] = count[2] = count[3] = 0;

                // CreateXml runs inside ProgressManager's block but is sent to the thread of the
                // open form named "MainForm" through Invoke. It returns the created paths and
                // fills mess, isError and the four counters.
                ProgressManager.Execute((IProgressBlock progress) =>
                {
                    Form mainForm = System.Windows.Forms.Application.OpenForms["MainForm"];
                    mainForm.Invoke(new Action(() =>
                    {
                        fPath = new ConvertExcelXmlProcess().CreateXml(Doc_Slot_.DocumentId.Value, dict_all, path_, mess, false, out isError, out count, progress);
                    }));
                }, "", null, false);

                // stop the timer
                stopWatch.Stop();

                // Messages that only say there are no errors are dropped, so mess.Count counts
                // real control-ratio errors.
                mess.RemoveAll(m => m == "Ошибок нет.");

                // перенесем сформированные файлы в выбранную папку
                filePath = "";
                // The generated paths are copied to fPathName, and fPath is refilled with their
                // new locations in _pathOut. If any move fails, a message is shown and the method
                // returns false; files already moved stay in _pathOut.
                fPathName = fPath.ToList();
                fPath.Clear();
                try
                {
                    foreach (string f in fPathName)
                    {
                        filePath = Path.Combine(_pathOut, Path.GetFileName(f));
                        File.Move(f, filePath);
                        fPath.Add(filePath);
                    }
                }
                catch
                {
                    XtraMessageBox.Show("Не удалось сохранить сконвертированный файл с отчетом." + System.Environment.NewLine + " Проверьте доступность выбранной директории.", "Конвертер в XML-файл Отчета по ОЭСР из Excel-файла", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                checkResults.Clear();

                SplashScreenManager splash = new SplashScreenManager(null, typeof(WaitForm5), true, true);
                splash.ShowWaitForm();
                splash.SetWaitFormCaption(" Подождите ");
                splash.SetWaitFormDescription(" Идет проверка XML-файлов отчета по схеме...");

                // For a correction (CorrectionNumber above 0), the last generated file is left out
                // of schema validation and out of the error form; after the loop it serves only to
                // rebuild the Excel workbook. Each other file is checked against the
                // CRS_UVCRS_05_04_02.xsd schema from TemplateProvider's schema folder.
                foreach (string f in fPath.GetRange(0, Doc_Slot_.CorrectionNumber > 0 ? fPath.Count - 1 : fPath.Count))
                {
                    checkResults.Add(SchemaChecker.CheckFileByVsaxLight(f, Path.Combine(TemplateProvider.GetSchemaFilesFolder(), "CRS_UVCRS_05_04_02.xsd"), true, 10000));
                }

                if (splash.IsSplashFormVisible) splash.CloseWaitForm();

                // Elapsed time is shown as hours:minutes:seconds.hundredths; 61 234 ms gives
                // "00:01:01.23".
                TimeSpan ts = stopWatch.Elapsed;

                // Format and display the TimeSpan value.
                new_convert_time = String.Format("{0:00}:{1:00}:{2:00}.{3:00}",
                    ts.Hours, ts.Minutes, ts.Seconds,
                    ts.Milliseconds / 10);

                // The success text requires both no control-ratio messages and no schema errors in
                // any file.
                if (checkResults.All(r => r.Errors.Count == 0) && mess.Count == 0)
                {
                    check_result = "XML-файл сформирован. Проверка по контрольным соотношениям и " + System.Environment.NewLine + "форматно-логический контроль пройдены успешно. Ошибок не обнаружено.";
                    we_need_continue = false;
                }
                else
                {
                    check_result = "XML-файл сформирован.";

                    List<string> schemaErrors = new List<string>();
                    int fileNum = 0;
                    // fileNum keeps the index into checkResults in step with the Select. Each
                    // block of schema errors is headed by its file name and framed by blank
                    // entries.
                    foreach (List<SchemaCheckResult.ErrorItem> errors in checkResults.Select(r => r.Errors))
                    {
                        if (errors.Count > 0)
                        {
                            string fileName = Path.GetFileName(checkResults[fileNum].FileName);
                            schemaErrors.Add(fileName);
                            schemaErrors.Add(" ");
                            schemaErrors = schemaErrors.Concat(errors.Select(r => r.Text).ToList()).ToList();
                            schemaErrors.Add(" ");
                        }
                        fileNum++;
                    }

                    CrsListError errorForm = new CrsListError(
                        "Конвертер в XML-файл Отчета по ОЭСР из Excel-файла: протоколы проверок",
                        mess.ToList(),
                        schemaErrors,
                        dict_all,
                        Doc_Slot_.DocumentId.Value,
                        fPath.GetRange(0, Doc_Slot_.CorrectionNumber > 0 ? fPath.Count - 1 : fPath.Count).ToArray(),
                        mess.Count,
                        checkResults.Sum(r => r.Errors.Count));

                    // Retry deletes every generated XML, ignoring delete failures, and runs the
                    // whole pass again. Any other result keeps the files and leaves the loop.
                    if (errorForm.ShowDialog() == System.Windows.Forms.DialogResult.Retry)  // нужно заново сформировать
                    {
                        we_need_continue = true;
                        // remove XMLs from file system
                        foreach (string f in fPath)
                        {
                            try
                            {
                                File.Delete(f);
                            }
                            catch { }
                        }
                    }
                    else
                    {
                        we_need_continue = false;
                    }
                }
            }
            while ( we_need_continue );
            // ----------  завершение цикла --------
            // ----------  завершение цикла --------
            // ----------  завершение цикла --------
            // ----------  завершение цикла --------


            string final_excel = "";
            string first_xml = "";

            // For a correction, the last file becomes first_xml and is removed from fPath, so the
            // file count and the transport container cover only the remaining files. Otherwise
            // first_xml is simply the first file.
            if (Doc_Slot_.CorrectionNumber > 0)
            {
                first_xml = fPath[fPath.Count - 1];
                fPath = fPath.GetRange(0, fPath.Count - 1);
            }
            else
            {
                first_xml = fPath[0];
            }

            // Clear empties the caller's dictionary as well; only the local reference is set to
            // null. The forced collection frees that data before the Excel conversion.
            dict_all.Clear();
            dict_all = null;

            GC.Collect();
            GC.WaitForPendingFinalizers();

            // после формирования xml файлов приступаем к формированию конечного excel
            try
            {
                ConvertXmlToExcelBackground converterToExcel;
                // For a correction, the workbook is built from first_xml alone, which is then
                // deleted unless B2LocalContext.IsDebug is set; otherwise all remaining XML files
                // feed it. Any exception is swallowed, leaving final_excel empty and
                // ConverterLastMakeExcel unchanged.
                if (Doc_Slot_.CorrectionNumber > 0)
                {
                    converterToExcel = new ConvertXmlToExcelBackground(first_xml, _pathOut, Doc_Slot_.CorrectionNumber.ToString());
                    final_excel = converterToExcel.Proccess();
                    if (!B2LocalContext.IsDebug)
                        File.Delete(first_xml);
                }
                else
                {
                    converterToExcel = new ConvertXmlToExcelBackground(fPath.ToArray(), _pathOut, Doc_Slot_.CorrectionNumber.ToString());
                    final_excel = converterToExcel.Proccess();
                }

                LocalSettings.Instance.ConverterLastMakeExcel = System.IO.Path.Combine(_pathOut, final_excel);
            }
            catch (Exception)
            {
            }


            // prepare report messages

            str_message = System.Environment.NewLine + check_result + System.Environment.NewLine + System.Environment.NewLine +
                "Обработано: "
                + System.Environment.NewLine +
                " Счетов ЮЛ - " + count[2] + System.Environment.NewLine +
                " Контролирующих лиц счетов ЮЛ - " + count[3] + System.Environment.NewLine +
                " Счетов ФЛ - " + count[0] + System.Environment.NewLine +
                " Контролирующих лиц счетов ФЛ - " + count[1] + System.Environment.NewLine + System.Environment.NewLine +
                "Сформировано файлов: " + fPath.Count + System.Environment.NewLine;

            // All files must be clean, with no ratio errors, to select the success text.
            if (mess.Count == 0 && checkResults.All(r => r.Errors.Count == 0))
            {
                // The counters above are read in the order 2, 3, 0, 1 so that legal-entity figures
                // come before individual ones, matching the labels. Only the first file is named,
                // with dots added when there are more.
                str_message = str_message + "Сформирован XML-файл: " + System.Environment.NewLine + Path.GetFileName(fPath[0]) + (fPath.Count > 1 ? " ..... " : "") + System.Environment.NewLine + System.Environment.NewLine;
                str_message = str_message + "Сформирована новая версия Excel-файла для возможного внесения изменений: " + System.Environment.NewLine + final_excel + System.Environment.NewLine;
            }
            else
            {
                str_message = str_message + "Ошибок по контрольным соотношениям: " + mess.Count + System.Environment.NewLine;
                str_message = str_message + "Ошибок форматно-логического контроля: " + checkResults.Sum(r => r.Errors.Count) + System.Environment.NewLine;
                str_message = str_message + "Сформирован временный файл: " + Path.GetFileName(fPath[0]) + (fPath.Count > 1 ? " ..... " : "") + System.Environment.NewLine + System.Environment.NewLine;

                // Both hints depend on message text: any message without the document-header
                // phrase adds the unfixed-errors note, and any message with it adds instructions
                // for the first two tabs, so both can appear.
                if (mess.Any(m => !m.Contains("Заголовок документа")))
                    str_message = str_message + "При корректировке сведений Отчета о финансовых счетах клиентов по стандарту ОЭСР (CRS) " + System.Environment.NewLine + "не все ошибки были исправлены. " + System.Environment.NewLine;

                if (mess.Any(m => m.Contains("Заголовок документа")))
                    str_message = str_message + "Имеются ошибки в двух первых вкладках документа." + System.Environment.NewLine + "Для их исправления закройте окно,  войдите в документ в состоянии \"В работе\", " + System.Environment.NewLine + "исправьте ошибки, произведите расчёт, сохраните и переведите в состояние \"Готов к сдаче\"." + System.Environment.NewLine;

                str_message = str_message + System.Environment.NewLine +
                     "В выбранной для результата папке был сформирован Excel-файл для продолжения работы " + System.Environment.NewLine +
                     "по формированию Отчета c использованием конвертера." + System.Environment.NewLine +
                     "Имя Excel-файла: " + final_excel + System.Environment.NewLine + System.Environment.NewLine;
            }

            str_message = str_message + "Длительность формирования: " + new_convert_time;

            
            string crs = "Конвертер в XML-файл Отчета по ОЭСР из Excel-файла";
            string[] deb = { "Открыть папку", "Сформировать транспортный контейнер", "Выйти" };
            // The dialog gets three choices plus a flag set when any control-ratio or schema error
            // exists. Only result index 2, the transport-container choice, packages the remaining
            // XML paths through OFRpacket with the document slot. The method returns true whether
            // or not the user packages.
            CrsMessForm messForm = new CrsMessForm(crs, str_message, deb, mess.Count > 0 || checkResults.Any(r => r.Errors.Count > 0), fPath[0]);
            
            if (messForm.ShowDialog() == System.Windows.Forms.DialogResult.OK)
            {
                int itemIndex = messForm.GetResult();

                if (itemIndex == 2)  // Сформировать транспортный контейнер
                {
                    OFRpacket oFRpacket = new OFRpacket();
                    System.Collections.ArrayList arrayListFilePath = new System.Collections.ArrayList();
                    arrayListFilePath.AddRange(fPath);
                    oFRpacket.Execute(Doc_Slot_, arrayListFilePath);
                }
            }

            return true;
        }



        /// <summary>
        /// Disposes the designer's components container before base disposal, but only when called
        /// with disposing true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

    }

}
