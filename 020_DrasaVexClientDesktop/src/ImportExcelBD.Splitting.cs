/*
 * Handles part of the Excel import form: releasing the Excel automation objects, detecting
 * separators in sample cell text, saving the column-to-rule mapping to a settings file, and
 * switching to the rules editor. razd_inn_kpp and razd_nom_d inspect a text value, optionally
 * split on ';', and return a display token for the separator they find; razd_nom_d also reports
 * the date's own separator through get_date_razd. make_test, define_complete and erase_test share
 * column 3 of data_table, using one appended trailing space per entry as a temporary mark.
 * code_by_string and string_by_code map between the captions, codes and types held in the parallel
 * Rules_Info arrays.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Security.AccessControl;
using System.Security.Principal;
using System.Runtime.InteropServices;
using DrasaVex.Domain.BigData.RowCell;
using DevExpress.XtraSplashScreen;
using DrasaVex.Client.Desktop.Module;
using DrasaVex.Client.Desktop.Module.Interface;

namespace DrasaVex.Client.Desktop
{
    public partial class ImportExcelBD : DevExpress.XtraEditors.XtraForm, IExcelForm
    {
        /// <summary>
        /// Any exception inside the try is swallowed, so a failure partway through skips the
        /// remaining steps. The GC calls still run afterwards, and the double Collect around
        /// WaitForPendingFinalizers lets runtime wrappers finalized in the first pass be reclaimed
        /// in the second.
        /// </summary>
        private void unload_excel(Boolean hide_hint = true)
        {
            if (hide_hint) stage_lbl.Visible = false;
            progressBar.Visible = false;
            try
            {
                if (ws != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(ws);
                ws = null;
                if (ws2 != null)
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(ws2);
                ws2 = null;
                if (wb != null)
                {
                    ((dynamic)wb).Saved = true;
                    ((dynamic)wb).Close(false, false, false);
                }
                wb = null;
                if (excel_core != null)
                {
                    int id = 0;
                    Process prs = null;
                    // The window handle and process id are read before Quit and ReleaseComObject,
                    // because excel_core cannot be queried after it is released. The process is
                    // then killed so no Excel instance survives the release.
                    int hwnd = ((dynamic)excel_core).Hwnd;
                    GetWindowThreadProcessId((IntPtr)hwnd, out id);
                    prs = Process.GetProcessById(id);
                    ((dynamic)excel_core).Quit();
                    System.Runtime.InteropServices.Marshal.ReleaseComObject(excel_core);
                    excel_core = null;
                    prs.Kill();
                    prs = null;
                }
            }
            catch { }
            GC.Collect();
            GC.WaitForPendingFinalizers();
            GC.Collect();
        }

        private void simpleButton3_Click(object sender, EventArgs e)
        {
            //Запись текущей версии списка выбора столбцов
            save_version();

            //Автоматическое определение столбцов правил
            auto_config();
        }

        /// <summary>
        /// Looks for the separator between a 10-digit number and a following number in a value at
        /// least 20 characters long, such as "7701234567/770101001", which gives "/". A space
        /// returns "'пробел'", a line break returns "'перенос'", and any other non-letter,
        /// non-digit character is returned as is. The result is "" if nothing is found.
        /// </summary>
        private string razd_inn_kpp(bool dynamic, string s)
        {
            string r;
            string[] rr;
            int i, j;

            r = str.trim(s);
            if (r != "")
            {
                // When dynamic is true, the value is split on ';' and each piece is tested in
                // turn. Otherwise the whole value is tested as a single piece.
                switch (dynamic)
                {
                    case true:
                        rr = r.Split(Convert.ToChar(";"));
                        j = rr.GetLength(0) - 1;
                        break;
                    default:
                        rr = new String[1];
                        rr[0] = r;
                        j = 0;
                        break;
                }
                for (i = 0; i <= j; i++)
                {
                    r = str.trim(rr[i]);
                    // A piece shorter than 20 characters, or one whose first 10 characters are not
                    // all digits followed by a non-digit, stops the scan with "". A piece that
                    // passes that test but has an unrecognised 11th character moves on to the next
                    // piece.
                    if (str.len(r) >= 20)
                    {
                        if (!str.isnumeric(str.mid(r, 11, 1)) && str.isnumeric(str.mid(r, 1, 10)))
                        {
                            if (str.mid(r, 11, 1) == " " && str.isnumeric(str.mid(r, 12, 1)))
                            {
                                return "'пробел'";
                            }
                            else if (str.mid(r, 11, 1) == "\n" && str.isnumeric(str.mid(r, 12, 1)))
                            {
                                return "'перенос'";
                            }
                            else if (!str.isnumeric(str.mid(r, 11, 1)) && str.isnumeric(str.mid(r, 12, 1)) && str.instr("abcdefghijklmnopqrstuvwxyzабвгдеёжзийклмнопрстуфхцчшщъыьэюя", str.lcase(str.mid(r, 11, 1))) == 0)
                            {
                                return str.mid(r, 11, 1);
                            }
                        }
                        else break;
                    }
                    else break;
                }
            }
            return "";
        }

        /// <summary>
        /// Detects how a document number is separated from a trailing date and returns " от " as
        /// "от", a space, a line break, or a single punctuation character. It also writes the
        /// date's internal separator into date_razd.
        /// </summary>
        private string razd_nom_d(bool dynamic, string s, ref string date_razd)
        {
            string r;
            string[] rr;
            int i, j, k, n, m;

            r = s.Trim();
            if (r != "")
            {
                switch (dynamic)
                {
                    case true:
                        rr = r.Split(Convert.ToChar(";"));
                        m = rr.GetLength(0) - 1;
                        break;
                    default:
                        rr = new String[1];
                        rr[0] = r;
                        m = 0;
                        break;
                }
                for (i = 0; i <= m; i++)
                {
                    r = rr[i].Trim();
                    // Pieces shorter than 8 characters stop the scan. Otherwise date tails of 10
                    // down to 6 characters are tried, longest first, so a full date is preferred
                    // over a shorter tail of it.
                    if (r.Length >= 8)
                    {
                        for (n = 10; n >= 6; n--)
                        {
                            // A tail is accepted as a date only if it has no surrounding spaces,
                            // passes str.isdate and contains exactly 2 non-digit characters. For
                            // example, "dd.mm.yyyy" has two dots.
                            if (str.right(r, n) == str.trim(str.right(r, n)) && str.isdate(str.right(r, n)))
                            {
                                j = 0;
                                for (k = 1; k <= str.len(str.right(r, n)); k++)
                                {
                                    if (!str.isnumeric(str.mid(str.right(r, n), k, 1))) j += 1;
                                }
                                if (j == 2)
                                {
                                    if (str.right(r, 4 + n) == " от " + str.right(r, n) && str.len(r) > n + 4 && str.mid(r, str.len(r) - (n + 4), 1) != "")
                                    {
                                        date_razd = get_date_razd(str.right(r, n));
                                        return "от";
                                    }
                                    else if (str.len(r) > n + 1 && str.mid(r, str.len(r) - n, 1) == " " && str.mid(r, str.len(r) - (n + 1), 1) != "")
                                    {
                                        date_razd = get_date_razd(str.right(r, n));
                                        return "'пробел'";
                                    }
                                    else if (str.len(r) > n + 1 && str.mid(r, str.len(r) - n, 1) == "\n" && str.mid(r, str.len(r) - (n + 1), 1) != "")
                                    {
                                        date_razd = get_date_razd(str.right(r, n));
                                        return "'перенос'";
                                    }
                                    else if (str.len(r) > n + 1 && str.trim(str.mid(r, str.len(r) - n, 1)) != "" && !str.isnumeric(str.mid(r, str.len(r) - n, 1)) && str.mid(r, str.len(r) - n, 1) != "\r" && str.instr("abcdefghijklmnopqrstuvwxyzабвгдеёжзийклмнопрстуфхцчшщъыьэюя", str.lcase(str.mid(r, str.len(r) - n, 1))) == 0)
                                    {
                                        date_razd = get_date_razd(str.right(r, n));
                                        return str.mid(r, str.len(r) - n, 1);
                                    }
                                    else break;
                                }
                            }
                        }
                    }
                    else break;
                }
            }
            return "";
        }

        /// <summary>
        /// Returns the first non-digit character of s, for example "." for a dotted date, or ""
        /// when s is all digits.
        /// </summary>
        private string get_date_razd(string s)
        {
            for (int i = 1; i <= str.len(s); i++)
            {
                if (!str.isnumeric(str.mid(s, i, 1))) return str.mid(s, i, 1);
            }
            return "";
        }

        /// <summary>
        /// Returns false while any column-3 entry still ends with a space, which is the mark
        /// make_test appends. Rows from index 1 up to Count - 2 are checked, so the first and last
        /// rows are skipped.
        /// </summary>
        private Boolean define_complete()
        {
            for (int i = 1; i <= data_table.Rows.Count - 2; i++)
            {
                if (data_table.Rows[i].Cells[3].Value != null)
                    if (data_table.Rows[i].Cells[3].Value.ToString().EndsWith(" "))
                    {
                        return false;
                    }
            }
            return true;
        }

        /// <summary>
        /// Appends one space to each non-empty column-3 value in the same row range as
        /// define_complete. erase_test strips exactly one trailing space again.
        /// </summary>
        private void make_test()
        {
            for (int i = 1; i <= data_table.Rows.Count - 2; i++)
            {
                if (data_table.Rows[i].Cells[3].Value != null)
                    if (data_table.Rows[i].Cells[3].Value.ToString() != "")
                        data_table.Rows[i].Cells[3].Value = data_table.Rows[i].Cells[3].Value.ToString() + " ";
            }
        }

        private void erase_test()
        {
            for (int i = 1; i <= data_table.Rows.Count - 2; i++)
            {
                if (data_table.Rows[i].Cells[3].Value != null)
                    if (data_table.Rows[i].Cells[3].Value.ToString().EndsWith(" "))
                        data_table.Rows[i].Cells[3].Value = data_table.Rows[i].Cells[3].Value.ToString().Substring(0, data_table.Rows[i].Cells[3].Value.ToString().Length - 1);
            }
        }

        /// <summary>
        /// Uses a linear search of the parallel Rules_Info arrays. Only indices 0 to 98 can match,
        /// since reaching 99 returns "", and the arrays need at least 100 entries when no earlier
        /// match exists. When type is true, cell_type is returned instead of cell_code.
        /// </summary>
        private string code_by_string(string stroka, bool type = false)
        {
            int i = 0;
            while (Rules_Info.cell_caption[i] != stroka && i < 99) i += 1;
            if (i == 99) return "";
            if (!type) return Rules_Info.cell_code[i]; else return Rules_Info.cell_type[i];
        }

        /// <summary>
        /// This is the reverse lookup of code_by_string, with the same 0 to 98 search range.
        /// </summary>
        private string string_by_code(string code)
        {
            int i = 0;
            while (Rules_Info.cell_code[i] != code && i < 99) i += 1;
            if (i == 99) return "";
            return Rules_Info.cell_caption[i];
        }

        /// <summary>
        /// Writes the current mapping as XML text to a .b2i file. The root ImportConfig element
        /// carries the template, part, sheet and line, and each row below it becomes a rule
        /// element.
        /// </summary>
        private void simpleButton7_Click(object sender, EventArgs e)
        {
            string s = Environment.NewLine;
            string rule = "";
            string text = "";
            
            save_dialog.FileName = "";
            save_dialog.Filter = "Файлы настроек импорта|*.b2i";

            DialogResult result = save_dialog.ShowDialog();
            if (result != DialogResult.OK) return;

            int i_val;

            // The header declares windows-1251, which matches the code page used by WriteAllText
            // below, so a reader honouring the declaration decodes the text correctly.
            text = "<?xml version=\"1.0\" encoding=\"windows-1251\" ?> " + s;
            text = text + "<Document>" + s;
            text = text + "<ImportConfig template_id=\"" + DocFormNum + "\" part=\"" + PartCode + "\" list=\"" + list_num_combo.Text + "\" line=\"" + line_num_combo.Text;
            text = text +  "\"";

            // last_line is written only when equal_radio is checked and the text parses as an
            // integer.
            if (equal_radio.Checked && line_num_text.Text != "" && int.TryParse(line_num_text.Text, out i_val))
                text += " last_line=\"" + i_val + "\" ";

            text += ">" + s;

            // Unlike the separator helpers, this loop starts at row 0 and stops before the last
            // row. The caption in column 2 is stored as its code, and column 4's caption is
            // converted to code2 in the same way.
            for (int i = 0; i <= data_table.Rows.Count - 2; i++)
            {
                rule = "<rule code=\"" + code_by_string(data_table.Rows[i].Cells[2].Value.ToString()) + "\" column=\"" + data_table.Rows[i].Cells[0].Value + "\"" ;

                if ((data_table.Rows[i].Cells[1].Value != null) && (data_table.Rows[i].Cells[1].Value.ToString() != ""))
                    rule += " date=\"" + data_table.Rows[i].Cells[1].Value + "\" ";

                if ((data_table.Rows[i].Cells[3].Value != null) && (data_table.Rows[i].Cells[3].Value.ToString() != ""))
                    rule += " separator=\"" + data_table.Rows[i].Cells[3].Value + "\" ";

                if ((data_table.Rows[i].Cells[4].Value != null) && (data_table.Rows[i].Cells[4].Value.ToString() != ""))
                    rule += " code2=\"" + code_by_string(data_table.Rows[i].Cells[4].Value.ToString()) + "\" ";

                rule += "/>";

                text = text + rule + s;
            }

            text = text + "</ImportConfig>" + s;
            text = text + "</Document>" + s;

            System.IO.File.WriteAllText(save_dialog.FileName, text, System.Text.Encoding.GetEncoding(1251));

            // Shows the saved path in the import file field.
            import_file_text.Text = save_dialog.FileName;

            MessageBox.Show("Файл настроек импорта сохранен.", "Сохранение настроек");
        }

        private void go_to_rules()
        {
            edit_rules_chk.Visible = false;
            import_modes_grp.Visible = false;
            rules_editor_grp.Visible = true;
            simpleButton10.Text = "Импорт в Баланс-2Н";
            // Besides showing the rules editor and hiding the mode controls, this sets
            // we_see_rules to record that the rules view is open.
            we_see_rules = true;   // признак просмотра
        }
    }
}
