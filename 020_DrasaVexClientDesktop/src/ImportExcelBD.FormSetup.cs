/*
 * Runs the setup dialog for importing Excel data into one part of a report. ShowForm stores the
 * document, part and form number, then calls execute, which resets the controls through InitForm
 * and shows the form modally. InitForm chooses the import mode and title from the form number and
 * collects the target cells into Rules_Info. It reads those cells either from the part's grid
 * columns or from an XML template. Load_Import_File fills the rules grid from a saved .b2i
 * settings file, and a double-click on a rule passes it to the Import_Rule dialog through
 * Rules_Info and writes the result back. In data_table, column 0 holds the Excel column, 1 the
 * date mark, 2 the target cell, 3 the separator and 4 the second target.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;

using DrasaVex.Domain.BigData.RowCell;
using DrasaVex.Client.Desktop.Module;
using DrasaVex.Client.Desktop.Module.Interface;
using DrasaVex.Client.Main.Controller.BigData.Parts;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using RENBERIO.SysLib;
using System.Xml.Linq;

using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.ViewModel.Enums;
using CommonServiceLocator;
using Unity;

namespace DrasaVex.Client.Desktop
{
    public partial class ImportExcelBD : DevExpress.XtraEditors.XtraForm, IExcelForm
    {
        /// <summary>
        /// Resolved from the service locator once, when the form object is constructed.
        /// </summary>
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();

        /// <summary>
        /// Set by ShowForm from the second half of a 72-character document id, or left empty.
        /// </summary>
        private string report_id = "";

        /// <summary>
        /// Format version used by Load_Import_File to pick a matching ImportConfig entry; only
        /// taken into account when it is non-empty and a default load is requested.
        /// </summary>
        private string vers_format = "";
        private string kvo_str = "";
        private string last_zn = "1";

        private string master_code = "";
        private string master_name = "";
        private string report_id_ = "";

        /// <summary>
        /// Trims the text with str.trim and then passes it to the library's Russian-to-Latin
        /// transliteration; trans_to_ru does the reverse direction the same way.
        /// </summary>
        private string trans_to_eng(string stroka)
        {
            return RENBERIO.SysLib.Lib2._Lib2.Translit_RU_ENG(str.trim(stroka));
        }

        private string trans_to_ru(string stroka)
        {
            return RENBERIO.SysLib.Lib2._Lib2.Translit_ENG_RU(str.trim(stroka));
        }

        /// <summary>
        /// Rebuilds a comma-separated address with each part passed through str.trim and joined by
        /// bare commas. For three parts the result is part0 + "," + part1 + "," + part2, with no
        /// comma after the last part.
        /// </summary>
        private string clean_adres(string dirty_adres)
        {
            string[] parts = dirty_adres.Split(',');
            if (parts.Count() == 0)
            {
                return dirty_adres;
            }
            string result = "";
            for (int i = 0; i < parts.Count(); i++)
            {
                // The ternary adds a comma after every part but the last, so the number of commas
                // in the result matches the input.
                result = result + str.trim(parts[i]) + (i < parts.Count() - 1 ? "," : "");
            }
            return result;
        }

        /// <summary>
        /// Left-pads the number with zeros to width n, e.g. complete(7, 3) gives "007". PadLeft
        /// never cuts, so complete(1234, 3) stays "1234".
        /// </summary>
        private string complete(int s, int n)
        {
            string value = Convert.ToString(s);
            return value.PadLeft(n, '0');
        }

        /// <summary>
        /// String form of the padding helper: complete("5", 2) gives "05".
        /// </summary>
        private string complete(string s, int n)
        {
            // An empty value stays empty instead of turning into a row of zeros.
            if (s == "")
            {
                return "";
            }
            return s.PadLeft(n, '0');
        }

        /// <summary>
        /// Selects the Excel column combo item whose text equals value_, stepping through the items
        /// from the first one. The value has to be one of the items InitForm added (A to Z, then AA
        /// to ZZ).
        /// </summary>
        private void set_combo(string value_)
        {
            Excel_Column_Combo.SelectedIndex = 0;
            // The search is linear, so the result is the first matching item.
            while (Excel_Column_Combo.Text != value_)
            {
                Excel_Column_Combo.SelectedIndex += 1;
            }
        }

        /// <summary>
        /// Converts a 1-based column number to its letter using the combo's item order: 1 gives
        /// "A", 26 gives "Z", 28 gives "AB". Because it changes SelectedIndex, the visible combo
        /// selection moves as a side effect.
        /// </summary>
        private string get_excel_col_num(int column_num)
        {
            Excel_Column_Combo.SelectedIndex = column_num - 1;
            return Excel_Column_Combo.Text;
        }

        /// <summary>
        /// Reverse of get_excel_col_num: "A" gives 1, "Z" gives 26 and "AA" gives 27. It depends on
        /// InitForm having filled the combo first.
        /// </summary>
        private int code_level(string value_)
        {
            set_combo(value_);
            return Excel_Column_Combo.SelectedIndex + 1;
        }

        /// <summary>
        /// Offers a choice of format version only for form 656, parts 9 and 9.1. The first entry,
        /// the current format, is preselected.
        /// </summary>
        private void set_versions()
        {
            if (DocFormNum == "656")
            {
                if (PartCode == "9" || PartCode == "9.1")
                {
                    vers_format_combo.Items.Clear();
                    vers_format_combo.Items.Add("Актуальная");
                    vers_format_combo.Items.Add("До 4кв.2017г.");
                    vers_format_combo.SelectedIndex = 0;
                    vers_format_combo.Visible = true;
                    vers_format_label.Visible = true;
                    return;
                }
            }
            // For every other form or part the version controls are hidden and emptied.
            vers_format_combo.Visible = false;
            vers_format_label.Visible = false;
            vers_format_combo.Items.Clear();
        }

        /// <summary>
        /// Запуск выбранного диалога.
        /// </summary>
        /// <param name="docId"></param>
        /// <param name="partCode"></param>
        /// <param name="docFormNum"></param>
        /// <returns></returns>
        Stopwatch stopWatch = new Stopwatch();
        /// <summary>
        /// Entry point used by callers. It returns the value of used after the modal dialog has
        /// closed; the flag is cleared here first, so a fresh call starts from false.
        /// </summary>
        public bool ShowForm(string docId, string partCode, string docFormNum)
        {
            used = false;
            report_id = "";
            // A 72-character id carries two 36-character ids joined together. The first 36
            // characters become DocId and the rest, taken with str.mid, becomes report_id.
            if (str.len(docId) == 72)
            { 
                report_id = str.mid(docId, 36 + 1, 36);
                docId = str.left(docId, 36); 
            }
            DocId = docId;
            PartCode = partCode;
            DocFormNum = docFormNum;

            // Has to run before execute: InitForm and Load_Import_File read DocFormNum, PartCode
            // and the version controls.
            set_versions(); // версии формата (для 9-го раздела)

            // Blocks until the user closes the form.
            execute();

            return (used);
        }

        /// <summary>
        /// Resets the form to its starting state. With keep_filename true the chosen Excel file,
        /// the mode radios, the rules editor visibility and the add-lines option are kept. The rule
        /// table, the sheet and line selections and the import file name are always cleared.
        /// </summary>
        private void InitForm(bool keep_filename)
        {
            // we_see_rules is reset only on a full reset, so a reload from the buttons keeps it.
            if (!keep_filename)
            {
                we_see_rules = false;
            }
            string nl = Environment.NewLine;
            if (!keep_filename)
            {
                simpleButton10.Text = "Импорт в Баланс-2Н";
            }
            auto_radio.Text = "Автонастройка" + nl +
                "Режим, предназначенный для работы с книгами/журналами, содержащими стандартный заголовок (\"шапку\") с номерами столбцов." + nl +
                "Программа самостоятельно определит местоположение данных и настроится на используемые разделители." + nl +
                "Данные будут обработаны правильно даже при использовании объединенных или стоящих не рядом столбцов.";
            standart_radio.Text = "Стандартный" + nl +
                "Программа будет использовать правила, стандартные для текущего раздела документа." + nl +
                "Если файл с данными не полностью соответствует шаблону стандартизированного файла, установите галочку \"Редактировать правила перед импортом данных\", чтобы настроить программу именно на Ваш файл." + nl +
                "Убедитесь, что настройки местоположения данных верны, в данном режиме для них всегда устанавливаются стандартные значения.";
            if (!keep_filename)
            {
                rules_editor_grp.Visible = false;
                import_modes_grp.Visible = true;
                auto_radio.Enabled = true;
                standart_radio.Enabled = true;
                edit_rules_chk.Checked = false;
            }
            progressBar.Visible = false;
            empty_radio.Checked = true;
            line_num_combo.Items.Clear();
            list_num_combo.Items.Clear();
            Excel_Column_Combo.Items.Clear();
            for (int line_num = 1; line_num <= 100; line_num++)
            {
                line_num_combo.Items.Add(line_num);
            }
            for (int list_num = 1; list_num <= 30; list_num++)
            {
                list_num_combo.Items.Add(list_num);
            }
            // Fills the column list the way Excel names columns: 26 single letters followed by 676
            // two-letter names, 702 in all. Index 26 is "AA". get_excel_col_num and code_level
            // depend on this order.
            for (char letter = 'A'; letter <= 'Z'; letter++)
            {
                Excel_Column_Combo.Items.Add(letter.ToString());
            }
            for (char first = 'A'; first <= 'Z'; first++)
            {
                for (char second = 'A'; second <= 'Z'; second++)
                {
                    Excel_Column_Combo.Items.Add(first.ToString() + second.ToString());
                }
            }
            line_num_combo.SelectedIndex = 0;
            list_num_combo.SelectedIndex = 0;
            line_num_text.Text = "";
            import_file_text.Text = "";
            if (!keep_filename)
            {
                excel_file_text.Text = "";
                add_lines_check.Checked = false;
            }
            // Leaves exactly one empty row. Load_Import_File writes each rule into Rows[k] and
            // only then appends a row, so the first rule goes into this row.
            data_table.Rows.Clear();
            data_table.Rows.Add();

            string doc_kind = "";
            // Forms 597, 598, 801, 802 and 803 are not big. For them the part code is cut to its
            // first two characters, and the target cells come from the XML template instead of the
            // grid model.
            big = true;
            if (DocFormNum == "597" || DocFormNum == "598" || DocFormNum == "801" || DocFormNum == "802" || DocFormNum == "803")
            {
                big = false;
            }
            if (!big)
            {
                PartCode = str.left(PartCode, 2);
            }
            if (DocFormNum == "562" || DocFormNum == "656" || DocFormNum == "752" || DocFormNum == "1054")
            {
                doc_kind = "НДС";
            }
            if (DocFormNum == "571" || DocFormNum == "635")
            {
                doc_kind = "Прибыль";
            }
            if (DocFormNum == "597")
            {
                doc_kind = "Книга покупок";
            }
            if (DocFormNum == "598")
            {
                doc_kind = "Книга продаж";
            }
            if (DocFormNum == "801")
            {
                doc_kind = "Доп.лист книги покупок";
            }
            if (DocFormNum == "802")
            {
                doc_kind = "Доп.лист книги продаж";
            }
            if (DocFormNum == "803")
            {
                if (PartCode == "14")
                {
                    doc_kind = "Журнал выставленных счетов-фактур";
                }
                else
                {
                    doc_kind = "Журнал полученных счетов-фактур";
                }
            }
            if (!keep_filename)
            {
                // Auto-configuration is offered for VAT parts other than 12 and for every non-big
                // form. For the rest the auto option is disabled and standard mode is forced. With
                // keep_filename true the user's earlier choice stays.
                if ((doc_kind == "НДС" && PartCode != "12") || !big)
                {
                    auto_radio.Checked = true;
                }
                else
                {
                    auto_radio.Enabled = false;
                    standart_radio.Checked = true;
                }
            }
            if (big)
            {
                // For example, form 656 part 9 gives "(НДС, Раздел 9)", while a profit form gives
                // "Приложение" followed by the part code.
                this.Text = "Импорт из Excel в Баланс-2Н (" + doc_kind + ", " + (doc_kind == "НДС" ? "Раздел " : "Приложение ") + PartCode + ")";
            }
            else
            {
                this.Text = "Импорт из Excel в Баланс-2Н (" + doc_kind + ")";
            }
            if (doc_kind == "НДС")
            {
                Doc_Description_Label.Text = "Для заполнения разделов 8-12 декларации по НДС можно импортировать данные из Excel-файлов книг и журналов учета счетов-фактур." + nl +
                    "Импортируемые данные могут заменять введенные ранее или быть добавлены к ним.";
            }
            if (doc_kind == "Прибыль")
            {
                Doc_Description_Label.Text = "Для заполнения Приложения №2 декларации по налогу на прибыль можно импортировать данные из Excel-файлов. " + nl +
                    "Импортируемые данные могут заменять введенные ранее или быть добавлены к ним.";
            }
            if (!big)
            {
                Doc_Description_Label.Text = "Для заполнения данного раздела документа можно импортировать данные из Excel-файлов.";
            }

            // Rules_Info collects the cells a rule can target, in up to 100 slots. k starts at -1
            // and is increased before each write, so it always points at the last slot filled.
            Rules_Info.k = -1;
            Rules_Info.cell_code = new string[100];
            Rules_Info.cell_type = new string[100];
            Rules_Info.cell_caption = new string[100];
            if (big)
            {
                // Builds the part model and takes the band columns of its first big-data grid
                // control. Each column becomes one target cell.
                B2ReportBigPart part = ModelSelector.GetPart(PartCode, null, null, new ReportParams(DocId, null, false, null));
                List<B2BigGridBandColumn> columns = ((B2BigGrid)part.Controls.FirstOrDefault(c => c.Type == ControlTypeEnum.BigDataGrid)).BandColumns;
                ReportParams report_params = new ReportParams(DocId, null, false, null);
                foreach (B2BigGridBandColumn column in columns)
                {
                    // System columns are never offered as import targets.
                    if (column.IsSystem) continue;
                    // A column without DialogKey is a plain cell, and its code is its column
                    // number. A column with a key opens a nested grid, whose columns are added in
                    // its place.
                    if (column.DialogKey == null)
                    {
                        Rules_Info.k++;
                        Rules_Info.cell_code[Rules_Info.k] = column.NumberColumns.ToString();
                        Rules_Info.cell_type[Rules_Info.k] = column.Properties.Type.ToString();
                        Rules_Info.cell_caption[Rules_Info.k] = column.CaptionBand;
                        if (doc_kind == "НДС" && column.Caption != "")
                        {
                            Rules_Info.cell_caption[Rules_Info.k] = "(" + column.Caption + ") " + Rules_Info.cell_caption[Rules_Info.k];
                        }
                    }
                    else
                    {
                        // The nested grid is looked up by the parent's DialogKey. If no grid is
                        // found the column adds nothing.
                        B2BigGrid grid = ModelSelector.GetGrid(PartCode, null, null, report_params, column.DialogKey, null);
                        if (grid != null)
                        {
                            foreach (B2BigGridBandColumn sub_column in grid.BandColumns)
                            {
                                if (sub_column.IsSystem) continue;
                                Rules_Info.k++;
                                // Nested codes join the parent and child numbers, so sub-column 2
                                // of column 5 gets code "5.2".
                                Rules_Info.cell_code[Rules_Info.k] = column.NumberColumns + "." + sub_column.NumberColumns.ToString();
                                Rules_Info.cell_type[Rules_Info.k] = sub_column.Properties.Type.ToString();
                                Rules_Info.cell_caption[Rules_Info.k] = sub_column.CaptionBand;
                                if (sub_column.Caption != "")
                                {
                                    Rules_Info.cell_caption[Rules_Info.k] = "(" + sub_column.Caption + ") " + Rules_Info.cell_caption[Rules_Info.k];
                                }
                            }
                        }
                    }
                }
            }
            else
            {
                // The template XML is read with DTD processing ignored and no XmlResolver, so the
                // reader does not fetch external entities. Any load error shows a message and
                // stops InitForm, leaving the target list empty with k = -1.
                XDocument template_doc;
                try
                {
                    using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(template_file,
                        new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Ignore, XmlResolver = null }))
                    {
                        template_doc = XDocument.Load(reader);
                    }
                }
                catch
                {
                    MessageBox.Show("Ошибка при загрузке файла конфигурации импорта: не удалось загрузить данные в XML-структуру.",
                        "Ошибка загрузки");
                    return;
                }
                var volumes = template_doc.Descendants("Volume");
                if (volumes.Count() == 0)
                {
                    MessageBox.Show("Ошибка при разборе файла конфигурации импорта: не найден элемент, описывающий типы ячеек.",
                        "Ошибка загрузки");
                    return;
                }
                // Defaults to the first Volume element and switches to the one whose Id equals
                // PartCode if there is one.
                XElement volume = volumes.ElementAt(0);
                foreach (XElement element in volumes)
                {
                    XAttribute id = element.Attribute("Id");
                    // Only cells that have code, type and description are taken. A cell missing
                    // any of the three is skipped without a message.
                    if (id != null && id.Value.ToString() == PartCode)
                    {
                        volume = element;
                        break;
                    }
                }
                var cells = volume.Descendants("Cell");
                foreach (XElement cell in cells)
                {
                    XAttribute code = cell.Attribute("code");
                    XAttribute type = cell.Attribute("type");
                    XAttribute description = cell.Attribute("description");
                    XAttribute dynamic = cell.Attribute("dynamic");
                    if (code != null && type != null && description != null)
                    {
                        Rules_Info.k++;
                        Rules_Info.cell_code[Rules_Info.k] = code.Value.ToString();
                        Rules_Info.cell_type[Rules_Info.k] = type.Value.ToString();
                        Rules_Info.cell_caption[Rules_Info.k] = description.Value.ToString();
                        // A cell marked dynamic="1" gets "+" appended to its type, e.g. "N"
                        // becomes "N+", which marks it apart from fixed cells.
                        if (dynamic != null && dynamic.Value.ToString() == "1")
                        {
                            Rules_Info.cell_type[Rules_Info.k] = Rules_Info.cell_type[Rules_Info.k] + "+";
                        }
                    }
                }
            }
            // Turns the last index into a count when k is above zero; five entries leave k at 4,
            // and it becomes 5.
            if (Rules_Info.k > 0)
            {
                Rules_Info.k++;
            }
        }

        /// <summary>
        /// A full reset followed by a modal dialog owned by the open form named "MainForm".
        /// </summary>
        private void execute()
        {
            InitForm(false);
            ShowDialog(Application.OpenForms["MainForm"]);
        }

        public ImportExcelBD()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Reports whether a load is running: either the stage label shows text or the progress bar
        /// is visible. Button handlers return early in that case, so the form cannot be closed and
        /// files cannot be swapped during a load.
        /// </summary>
        bool runtime()
        {
            if ((stage_lbl.Visible && stage_lbl.Text.trim() != "") || progressBar.Visible)
            {
                return (true); // еще запущена загрузка
            }
            return (false); // загрузка не запущена
        }
        /// <summary>
        /// Closes the form unless a load is running.
        /// </summary>
        private void simpleButton9_Click(object sender, EventArgs e)
        {
            if (runtime()) return;
            this.Close();
        }

        /// <summary>
        /// Picks the Excel data file. The file name is stored first, because save_version and
        /// set_default are called after it in this order.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            if (runtime()) return;
            open_dialog.FileName = "";
            open_dialog.Filter = "Файлы Excel|*.xls;*.xlsx";
            DialogResult dr = open_dialog.ShowDialog();
            if (dr == DialogResult.OK)
            {
                excel_file_text.Text = open_dialog.FileName;
                save_version();
                set_default(true, false);
            }
        }

        /// <summary>
        /// Opens the selected Excel file with Process.Start. Any exception is shown as a message
        /// instead of being passed on.
        /// </summary>
        private void simpleButton2_Click(object sender, EventArgs e)
        {
            if (runtime()) return;
            if (excel_file_text.Text == "")
            {
                MessageBox.Show("Excel-файл с данными не выбран.", "Просмотр");
                return;
            }
            try
            {
                Process.Start(excel_file_text.Text);
            }
            catch (Exception ex)
            {
                MessageBox.Show("Ошибка просмотра файла: " + ex.Message, "Просмотр");
            }
        }

        /// <summary>
        /// Fills the rule table and the sheet and line settings from a .b2i XML settings file. It
        /// stops at the first structural error, after showing a message.
        /// </summary>
        private void Load_Import_File(string import_file, bool default_load = false)
        {
            XDocument import_doc;
            try
            {
                using (System.Xml.XmlReader reader = System.Xml.XmlReader.Create(import_file,
                    new System.Xml.XmlReaderSettings { DtdProcessing = System.Xml.DtdProcessing.Ignore, XmlResolver = null }))
                {
                    import_doc = XDocument.Load(reader);
                }
            }
            catch
            {
                MessageBox.Show("Ошибка при разборе файла конфигурации импорта: не удалось загрузить данные в XML-структуру.", 
                    "Ошибка загрузки");
                return;
            }
            // A file may hold several ImportConfig entries. The loop below picks the one for this
            // form and part, and uses the first entry when none matches.
            var form_info = import_doc.Descendants("ImportConfig");
            if (form_info.Count() == 0)
            {
                MessageBox.Show("Ошибка при разборе файла конфигурации импорта: не найден элемент, описывающий параметры файла.",
                    "Ошибка загрузки");
                return;
            }
            // Falling back to the first entry means a file made for another form or part gets to
            // the checks below and is refused there with a message.
            var part_info = form_info.ElementAt(0);
            string ver_info_ = "";
            // Stops at the first entry whose template and part match and whose version either is
            // not set or equals vers_format.
            foreach (XElement element in form_info)// для ускорения работы программы
            {
                XAttribute template_id = element.Attribute("template_id");
                if (template_id != null)
                {
                    XAttribute part = element.Attribute("part");
                    if (part != null)
                    {
                        ver_info_ = "";
                        // The version_info attribute is read only for default loads with a chosen
                        // format, so manual loads ignore versions.
                        if (default_load & vers_format != "")
                        {
                            XAttribute ver_info = element.Attribute("version_info");
                            if (ver_info != null)
                            {
                                ver_info_ = ver_info.Value;
                            }
                        }
                        if (template_id.Value == DocFormNum & part.Value == PartCode)
                        {
                            // An entry without a version always matches. An entry with a version
                            // matches only when it equals vers_format.
                            if (ver_info_ == "" | (ver_info_ != "" & vers_format == ver_info_))
                            {
                                part_info = element;
                                break;
                            }
                        }
                    }
                }
            }
            // From here on the chosen entry has to name this form and this part and carry list and
            // line. Each missing or differing value ends the load.
            var template_id_Attr = part_info.Attribute("template_id");
            if (template_id_Attr == null)
            {
                MessageBox.Show("Ошибка при разборе файла конфигурации импорта: не найдена информация о виде шаблона.",
                    "Ошибка загрузки");
                return;
            }
            if (template_id_Attr.Value != DocFormNum)
            {
                MessageBox.Show("Невозможно загрузить файл импорта: выбранный файл импорта был создан в другом документе или другой версии данного документа.",
                    "Ошибка загрузки");
                return;
            }
            var part_Attr = part_info.Attribute("part");
            if (part_Attr == null)
            {
                MessageBox.Show("Ошибка при разборе файла конфигурации импорта: не найдена информация о разделе документа.",
                    "Ошибка загрузки");
                return;
            }
            if (part_Attr.Value != PartCode)
            {
                MessageBox.Show("Невозможно загрузить файл импорта: выбранный файл импорта был создан в другом разделе данного документа.",
                    "Ошибка загрузки");
                return;
            }
            var list_Attr = part_info.Attribute("list");
            if (list_Attr == null)
            {
                MessageBox.Show("Ошибка при разборе файла конфигурации импорта: не найдена информация о вкладке документа.",
                    "Ошибка загрузки");
                return;
            }
            var line_Attr = part_info.Attribute("line");
            if (line_Attr == null)
            {
                MessageBox.Show("Ошибка при разборе файла конфигурации импорта: не найдена информация о стартовой строке документа.",
                    "Ошибка загрузки");
                return;
            }
            // last_line is optional. When it is present, the end-of-data option switches to
            // "equal" and the stored line number is shown.
            var last_line_Attr = part_info.Attribute("last_line");
            if (last_line_Attr != null)
            {
                equal_radio.Checked = true;
                line_num_text.Text = last_line_Attr.Value;
            }
            // Each rule needs column and code. date, separator and code2 are optional and fill
            // columns 1, 3 and 4 of the row.
            var rules = part_info.Descendants("rule");
            int k = 0;
            foreach (XElement rule in rules)
            {
                var Excel_Column = rule.Attribute("column");
                if (Excel_Column == null)
                {
                    MessageBox.Show("Ошибка при разборе файла конфигурации импорта: не найдена информация о столбце Excel внутри правила.",
                        "Ошибка загрузки");
                    return;
                }
                var b2_code = rule.Attribute("code");
                if (b2_code == null)
                {
                    MessageBox.Show("Ошибка при разборе файла конфигурации импорта: не найдена информация о колонке Баланс2Н внутри правила.",
                        "Ошибка загрузки");
                    return;
                }
                // Rule k goes into row k, and a new empty row is appended after it. Rows filled
                // before a rule that fails to parse stay in the table.
                data_table.Rows[k].Cells[0].Value = Excel_Column.Value;
                var d_type = rule.Attribute("date");
                if (d_type != null)
                {
                    data_table.Rows[k].Cells[1].Value = d_type.Value;
                }
                // The stored code is turned into the text shown in the grid through
                // string_by_code.
                data_table.Rows[k].Cells[2].Value = string_by_code(b2_code.Value);
                var separator = rule.Attribute("separator");
                if (separator != null)
                {
                    data_table.Rows[k].Cells[3].Value = separator.Value;
                }
                var b2_code2 = rule.Attribute("code2");
                if (b2_code2 != null)
                {
                    data_table.Rows[k].Cells[4].Value = string_by_code(b2_code2.Value);
                }
                k++;
                data_table.Rows.Add();
            }
            // The list and line values are 1-based, so list="2" selects index 1. A value that does
            // not parse as an integer leaves the selection from InitForm unchanged.
            int val;
            if (Int32.TryParse(list_Attr.Value, out val))
            {
                list_num_combo.SelectedIndex = val - 1;
            }
            if (Int32.TryParse(line_Attr.Value, out val))
            {
                line_num_combo.SelectedIndex = val - 1;
            }
            // A default load does not show its file name in the import-file field.
            if (!default_load)
            {
                import_file_text.Text = import_file;
            }
        }
        /// <summary>
        /// Loads settings picked by the user. vers_format is cleared and the table is reset while
        /// the chosen Excel file and mode are kept.
        /// </summary>
        private void simpleButton6_Click(object sender, EventArgs e) // загрузить файл импорта
        {
            vers_format = "";
            open_dialog.FileName = "";
            open_dialog.Filter = "Файлы настроек импорта|*.b2i";
            DialogResult dr = open_dialog.ShowDialog();
            if (dr != DialogResult.OK) return;
            // The reset has to happen before loading, because Load_Import_File writes into rows
            // from index 0 up.
            InitForm(true); // только сброс
            Load_Import_File(open_dialog.FileName);
        }

        /// <summary>
        /// After a Yes answer, removes all rules and settings while keeping the selected Excel file
        /// and mode.
        /// </summary>
        private void simpleButton8_Click(object sender, EventArgs e)
        {
            DialogResult dr = MessageBox.Show("Вы уверены, что хотите удалить все правила и настройки?",
                "Удалить всё", MessageBoxButtons.YesNo);
            if (dr == DialogResult.No) return;
            InitForm(true);
        }

        /// <summary>
        /// Opens the rule editor for the double-clicked row and passes the rule in both directions
        /// through Rules_Info. form_action then tells what the user chose: 0 does nothing, 1 saves
        /// and 2 deletes the row.
        /// </summary>
        private void data_table_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            bool existing_rule = false;
            // The current cell gives the row; the column clicked does not matter.
            int rw_id = data_table.CurrentCell.RowIndex;
            Rules_Info.rule1 = "";
            // Rows without a target in column 2 are ignored.
            if (data_table.Rows[rw_id].Cells[2].Value == null) return;
            if (data_table.Rows[rw_id].Cells[2].Value.ToString().trim() == "") return;
            // A row with an Excel column in column 0 counts as an existing rule, and its values
            // are copied into Rules_Info for the editor.
            if (data_table.Rows[rw_id].Cells[0].Value != null)
            {
                if (data_table.Rows[rw_id].Cells[0].Value.ToString() != "")
                {
                    existing_rule = true;
                    Rules_Info.with_data = false;
                    Rules_Info.with_no_data = false;
                    Rules_Info.rule1 = data_table.Rows[rw_id].Cells[0].Value.ToString();
                    Rules_Info.rule2 = data_table.Rows[rw_id].Cells[2].Value.ToString();
                    Rules_Info.razd = false;
                    if (data_table.Rows[rw_id].Cells[4].Value != null)
                    {
                        if (data_table.Rows[rw_id].Cells[4].Value.ToString() != "")
                        {
                            Rules_Info.razd = true;
                            Rules_Info.rule3 = data_table.Rows[rw_id].Cells[4].Value.ToString();
                            Rules_Info.razd_str = data_table.Rows[rw_id].Cells[3].Value.ToString();
                        }
                    }
                    Rules_Info.data_str = "";
                    if (data_table.Rows[rw_id].Cells[1].Value != null)
                    {
                        if (data_table.Rows[rw_id].Cells[1].Value.ToString() != "")
                        {
                            // The date mark is written below as "+ (X)" or "- (X)". Index 0 holds
                            // the sign and index 3 holds X, so "- (d)" gives data_str "d" and sets
                            // with_no_data.
                            string str_ = data_table.Rows[rw_id].Cells[1].Value.ToString();
                            Rules_Info.data_str = str_.Substring(3, 1);
                            if (str_.Substring(0, 1) == "+")
                            {
                                Rules_Info.with_data = true;
                            }
                            else
                            {
                                Rules_Info.with_no_data = true;
                            }
                        }
                    }
                }
            }
            // The editor reads and writes Rules_Info, so everything above has to be set before it
            // runs.
            Import_Rule ir = new Import_Rule();
            ir.execute();

            if (Rules_Info.form_action == 0) return;
            // Saving needs both an Excel column and a target. When the separator option is off,
            // columns 3 and 4 are cleared so that no old second target is left behind.
            if (Rules_Info.form_action == 1 && Rules_Info.rule1 != "" && Rules_Info.rule2 != "")
                {
                    data_table.Rows[rw_id].Cells[0].Value = Rules_Info.rule1;
                    data_table.Rows[rw_id].Cells[1].Value = "";
                    if (Rules_Info.with_data)
                    {
                        data_table.Rows[rw_id].Cells[1].Value = "+ (" + Rules_Info.data_str + ")";
                    }
                    if (Rules_Info.with_no_data)
                    {
                        data_table.Rows[rw_id].Cells[1].Value = "- (" + Rules_Info.data_str + ")";
                    }
                    if (Rules_Info.razd)
                    {
                        data_table.Rows[rw_id].Cells[3].Value = Rules_Info.razd_str;
                        data_table.Rows[rw_id].Cells[4].Value = Rules_Info.rule3;
                    }
                    else
                    {
                        data_table.Rows[rw_id].Cells[3].Value = "";
                        data_table.Rows[rw_id].Cells[4].Value = "";
                    }
                    data_table.Rows[rw_id].Cells[2].Value = Rules_Info.rule2;
                    // Editing a new rule adds a fresh empty row for the next one, but only while
                    // the table has fewer than 100 rows.
                    if (!existing_rule)
                    {
                        if (data_table.Rows.Count < 100) // insert new rule
                        {
                            data_table.Rows.Add();
                        }
                    }
                }
                // Deleting removes the whole row at the index taken before the editor opened.
                if (Rules_Info.form_action == 2)
                {
                    data_table.Rows.RemoveAt(rw_id);
                }
        }
        /// <summary>
        /// Tells whether the dictionary has the key by reading it through the indexer. A missing
        /// key, or any other exception from the lookup, gives false.
        /// </summary>
        private bool contains(Dictionary<string, string> coll, string key)
        {
            try
            {
                string dummy = coll[key];
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
