/*
 * Runs a modal editor for one import rule that maps an Excel column to one or two target columns,
 * with all input and output passing through the shared Module.Rules_Info object. execute is the
 * entry point: Init_Empty resets every control and fills the lists, Read_Settings loads the stored
 * rule when rule1 is non-empty, and the form is then shown modally over the open form named
 * MainForm. Each button handler ends the dialog and reports the outcome in form_action (0 cancel,
 * 1 save, 2 delete). On save the inputs are validated and written back into Rules_Info, with the
 * separator stored as encoded text that Read_Settings decodes.
 */
using System;
using System.Linq;
using System.Windows.Forms;

using System.Xml.Serialization;

namespace DrasaVex.Client.Desktop
{
    public partial class Import_Rule : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Puts every control into its new-rule state and fills the lists. Read_Settings relies on
        /// this running first, because its search loops start from the index 0 selected here.
        /// </summary>
        private void Init_Empty()
        {
            date_separator_text.Text = "";
            separator_type_combo.SelectedIndex = 0;
            separator_value_text.Text = "";
            Cell2_Check.Checked = false;
            If_Date_Not_Present_Check.Checked = false;
            If_Date_Present_Check.Checked = false;
            Delete_Rule_Button.Enabled = false;

            byte letter_from;
            // Bytes 65 to 90 are the ASCII codes of A to Z, so this adds the single-letter column
            // names A to Z.
            for (letter_from = 65; letter_from<=90; letter_from++)
            {
                Excel_Column_Combo.Items.Add(Convert.ToChar(letter_from).ToString());
            }
            byte letter_to_1, letter_to_2;
            // Adds the two-letter names AA to ZZ after the single letters, 26 + 26 * 26 = 702
            // entries in all, in spreadsheet column order.
            for (letter_to_1 = 65; letter_to_1 <= 90; letter_to_1++)
            {
                for (letter_to_2 = 65; letter_to_2 <= 90; letter_to_2++)
                {
                    Excel_Column_Combo.Items.Add(Convert.ToChar(letter_to_1).ToString() + Convert.ToChar(letter_to_2).ToString());
                }
            }
            Excel_Column_Combo.SelectedIndex = 0;

            col2_combo.Enabled = false;
            col1_combo.Items.Clear();
            col2_combo.Items.Clear();

            int i;
            // Both target lists get the same k captions from Rules_Info in the same order, so a
            // list index also indexes cell_code in Save_Rule_Button_Click.
            for (i = 0; i < Module.Rules_Info.k; i++)
            {
                col1_combo.Items.Add(Module.Rules_Info.cell_caption[i]);
                col2_combo.Items.Add(Module.Rules_Info.cell_caption[i]);
            }
            if (col1_combo.Items.Count > 0) col1_combo.SelectedIndex = 0;
        }

        /// <summary>
        /// Moves the controls to the stored rule by stepping SelectedIndex forward until the shown
        /// text matches. Each stored value must be present in its list, because the search only
        /// moves forward and has no stopping point of its own.
        /// </summary>
        private void Read_Settings()
        {
            while (Excel_Column_Combo.Text != Module.Rules_Info.rule1) Excel_Column_Combo.SelectedIndex++;
            while (col1_combo.Text != Module.Rules_Info.rule2) col1_combo.SelectedIndex++;
            if (Module.Rules_Info.razd)
            {
                Cell2_Check.Checked = true;
                string proverka = Module.Rules_Info.razd_str;
                // Decodes the stored separator: "{...}" is a set of characters (type 1) with the
                // braces removed, for example "{,;}" gives ",;"; "'пробел'" selects type 2 and
                // "'перенос'" selects type 3; any other text is a plain string and keeps type 0
                // from Init_Empty. Save never stores an empty separator when razd is set, and it
                // rejects plain strings that begin with "{" or "'", so the first character is
                // enough to decide.
                if (proverka.Substring(0, 1) == "{")
                {
                    separator_type_combo.SelectedIndex = 1;
                    separator_value_text.Text = proverka.Substring(1, proverka.Length - 2);
                }
                else if (proverka.Substring(0, 1) == "'")
                {
                    if (proverka == "'пробел'") separator_type_combo.SelectedIndex = 2;
                    if (proverka == "'перенос'") separator_type_combo.SelectedIndex = 3;
                }
                else
                {
                    separator_value_text.Text = proverka;
                }
                // Checking Cell2_Check above made its handler select index 1, so the search goes
                // back to 0 first. Otherwise a stored third rule at index 0 would be skipped.
                if (col2_combo.Items.Count > 0) col2_combo.SelectedIndex = 0;
                while (col2_combo.Text != Module.Rules_Info.rule3) col2_combo.SelectedIndex++;
            }            
            if (Module.Rules_Info.data_str != "")
            {
                date_separator_text.Text = Module.Rules_Info.data_str;
            }
            if (Module.Rules_Info.with_data) If_Date_Present_Check.Checked = true;
            if (Module.Rules_Info.with_no_data) If_Date_Not_Present_Check.Checked = true;
            // Delete is offered only when an existing rule was loaded. Init_Empty disables it for
            // a new rule.
            Delete_Rule_Button.Enabled = true;
        }

        public void execute()
        {
            Init_Empty();
            if (Module.Rules_Info.rule1 != "") Read_Settings();
            // ShowDialog blocks until a button handler closes or hides the form. The caller then
            // reads form_action and the rule fields from Rules_Info.
            this.ShowDialog(System.Windows.Forms.Application.OpenForms["MainForm"]);
        }

        public Import_Rule()
        {
            // The controls are only built here. Their contents are set by execute each time the
            // dialog is shown.
            InitializeComponent();
        }

        private void simpleButton1_Click(object sender, EventArgs e)
        {            
            // Cancel reports 0 and closes without changing any rule fields.
            Module.Rules_Info.form_action = 0;
            this.Close();
        }

        private void Cell2_Check_CheckedChanged(object sender, EventArgs e)
        {
            // When the second column is switched on, it preselects index 1 so that it differs from
            // the first list's default of index 0. When switched off, index -1 clears its text, so
            // the empty text later means no second column.
            if (Cell2_Check.Checked == true) 
            {
                col2_combo.Enabled = true;
                if (col2_combo.Items.Count > 1) col2_combo.SelectedIndex = 1;
            }
            else
            {
                col2_combo.Enabled = false;
                col2_combo.SelectedIndex = -1;
            }
        }

        private void simpleButton4_Click(object sender, EventArgs e)
        {
            string line = Environment.NewLine;
            BigDataImportHelp ArticleFactoringHelp = new BigDataImportHelp();
            string helpStr;
            helpStr = "- Разделителем множественных данных (например, нескольких пар ИНН/КПП) всегда " +
                "является точка с запятой." + line +
                "- Для создания правила выберите в первом списке столбец Excel, а во втором - столбец Баланс-2Н." + line +
                "- Для того чтобы разнести данные из одного столбца Excel на два столбца Баланс-2Н, поставьте галочку рядом со вторым списком столбцов " +
                "Баланс-2Н и выберите нужный столбец для второго данного, после чего укажите разделитель между данными. Разделитель-строка берется целиком, " +
                "разделитель-множество - по одному символу, для пробела и переноса есть отдельные опции." + line +
                "- Для случаев, когда к одному и тому же столбцу Excel нужно применять разные правила в зависимости от содержимого (например, Номер и дату счета-фактуры нужно разносить " +
                "на 2 столбца, а Номер ГТД, который может быть записан в том же столбце, - не нужно), отличительным признаком является " +
                "наличие даты. Поставьте галочку рядом с \"Применять, если в ячейке есть дата\", когда дата есть (например, Номер и дата счета-фактуры), " +
                "либо рядом с \"Применять, если в ячейке нет даты\", когда её нет (например, номер ГТД). Сразу же укажите, что будет являться разделителем " +
                "для искомой даты. " + line + 
                "- Групповой сдвиг столбцов Excel выполняется по кнопкам на главной форме и действует на все строки таблицы, начиная с выделенной и до " +
                "конца таблицы." + line + 
                "- Код из столбца \"Наименование и код валюты\" берется как три последние цифры значения ячейки." + line +
                "- В столбцах, содержащих номер (например, Номер и дата счета-фактуры), символ номера (\"№\"), стоящий перед самим номером, при импорте " +
                "отбрасывается. " + line +
                "В режиме \"до пустой строки\" действует правило: если одно из полей Excel-файла, входящих в первые 3 правила импорта, содержит в " +
                "любом регистре слово \"ИТОГО\" или слово \"ВСЕГО\", данная строка не импортируется, и импорт прекращается.";
            // Passes a window title, a heading and the assembled text to the help window.
            ArticleFactoringHelp.Show_Text("Правила настройки импорта", "Руководство по настройке импорта файлов:", helpStr);
         }

        private void Save_Rule_Button_Click(object sender, EventArgs e)
        {
            const string FileNamePrefix = "Сохранение правила";
      
            // Types 0 and 1 (string and set) need text to split on, while types 2 and 3 (space and
            // line break) carry their own meaning. The next check uses the same split to reject
            // any separator when there is no second column.
            if (Cell2_Check.Checked && separator_value_text.Text == "" && separator_type_combo.SelectedIndex < 2)
            {
				MessageBox.Show("Для разнесения данных из одного столбца Excel в два столбца Баланс-2Н необходимо указать разделитель для данных!", FileNamePrefix);
                return;                
            }
            if (!Cell2_Check.Checked && (separator_value_text.Text != "" || separator_type_combo.SelectedIndex > 1))
            {
				MessageBox.Show("Вы указали разделитель для данных, но не указали второй столбец в Баланс-2Н! Укажите второй столбец (необходимо поставить галочку рядом со вторым списком полей).", FileNamePrefix);
                return;
            }
            if (Cell2_Check.Checked && ((col1_combo.Text == col2_combo.Text)))
            {
                MessageBox.Show("Поле для первого и второго столбца Баланс-2Н должны быть различными!", FileNamePrefix);
                return;       
            }
            if (If_Date_Not_Present_Check.Checked && If_Date_Present_Check.Checked)
            {
                MessageBox.Show("Невозможно установить одновременно и опцию, разрешающую дату в ячейку и опцию, это запрещающую!", FileNamePrefix);
                return;       
            }
            // Substring cannot fail on empty text here, because the first check has already
            // returned for type 0 with no text. Rejecting a leading "{" or "'" keeps plain strings
            // apart from the encoded set and named forms.
            if (Cell2_Check.Checked && separator_type_combo.SelectedIndex == 0 && ((separator_value_text.Text.Substring(0, 1) == "{") || (separator_value_text.Text.Substring(0, 1) == "'")))
            {
                MessageBox.Show("Разделитель данных типа <Символ/Строка> не может начинаться на <'> и на <{>.", FileNamePrefix);
                return;       
            }
            // These two flags are written to Rules_Info before the remaining checks, so a later
            // rejection still leaves them changed.
            if (If_Date_Present_Check.Checked)
            {
                Module.Rules_Info.with_data = true;
            }
            else
            {
                Module.Rules_Info.with_data = false;
            }
            if (If_Date_Not_Present_Check.Checked)
            {
                Module.Rules_Info.with_no_data = true;
            }
            else
            {
                Module.Rules_Info.with_no_data = false;
            }
            if (Module.Rules_Info.with_data || Module.Rules_Info.with_no_data)
            {
                if (date_separator_text.Text == "")
                {
                    MessageBox.Show("Для применения условий на наличие/отсутствие даты необходимо указать разделитель для даты!", FileNamePrefix);
                    return;
                } 
            }
            // Limits the date separator to one character. Because of that, the Contains test below
            // is a plain membership test of that one character.
            if (date_separator_text.Text.Length > 1)
            {
                MessageBox.Show("Разделитель для даты должен быть одним символом!", FileNamePrefix);
                return;
            }
            string bad_separators = "<>\"&";
            if (date_separator_text.Text != "" && bad_separators.Contains(date_separator_text.Text))
            {
                MessageBox.Show("Нельзя использовать в качестве разделителя даты следующие символы: <>\"&", FileNamePrefix);
                return;
            }
            if (separator_value_text.Text.Contains("<") || separator_value_text.Text.Contains(">") || separator_value_text.Text.Contains("\"") || separator_value_text.Text.Contains("&"))
            {
                MessageBox.Show("Разделитель данных не может содержать следующие символы: <>\"&", FileNamePrefix);
                return;
            }
            // The date separator is stored only when a date condition is on. Text typed without
            // either condition is dropped.
            Module.Rules_Info.data_str = "";
            if (Module.Rules_Info.with_data || Module.Rules_Info.with_no_data)
            {
                Module.Rules_Info.data_str = date_separator_text.Text;
            }
            bool flag2 = false;
            // Flags a ";" separator when a chosen column's cell_code contains a dot. The second
            // column is looked at only when it is enabled, since its index is -1 otherwise.
            if (Cell2_Check.Checked)
            {
                if (separator_value_text.Text.Contains(";"))
                {
                    if (Module.Rules_Info.cell_code[col1_combo.SelectedIndex].Contains(".") || Module.Rules_Info.cell_code[col2_combo.SelectedIndex].Contains("."))
                    {
                        flag2 = true;
                    }
                }
            }
            else
            {
                if (separator_value_text.Text.Contains(";"))
                {
                    if (Module.Rules_Info.cell_code[col1_combo.SelectedIndex].Contains("."))
                    {
                        flag2 = true;
                    }
                }
            }
            if (flag2)
            {
                // Answering No cancels the save and leaves the dialog open. Answering Yes
                // continues with the semicolon kept.
                if (MessageBox.Show("Вы заполняете правило для множественного поля. В данном случае нельзя использовать разделитель \"точка с запятой\", так как за этим разделителем закреплена задача отделения различных групп значений друг от друга. Тем не менее, если в ваших данных нигде не встречается два или больше групп значений, вы можете отказаться от множественности этого поля и использовать \"точку с запятой\". Считать это поле немножественным?", FileNamePrefix, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                {
                    return;
                }
           }
            Module.Rules_Info.rule1 = Excel_Column_Combo.Text;
            Module.Rules_Info.rule2 = col1_combo.Text;
            // rule3 and razd_str are updated only for two-column rules. A one-column rule keeps
            // their earlier values and only clears razd.
            if (Cell2_Check.Checked==false)
            {
                Module.Rules_Info.razd = false;
            }
            else
            {
                Module.Rules_Info.razd = true;
                Module.Rules_Info.rule3 = col2_combo.Text;
                // Encodes the separator in the forms that Read_Settings decodes, for example a set
                // ",;" is stored as "{,;}".
                if (separator_type_combo.SelectedIndex == 0) Module.Rules_Info.razd_str = separator_value_text.Text;
                if (separator_type_combo.SelectedIndex == 1) Module.Rules_Info.razd_str = "{"+separator_value_text.Text+"}";
                if (separator_type_combo.SelectedIndex == 2) Module.Rules_Info.razd_str = "'пробел'";
                if (separator_type_combo.SelectedIndex == 3) Module.Rules_Info.razd_str = "'перенос'";
            }
            // Hide, like Close, makes ShowDialog return. The caller then acts on form_action 1.
            Module.Rules_Info.form_action = 1;
            this.Hide();
        }

        private void Delete_Rule_Button_Click(object sender, EventArgs e)
        {
            // Reports a delete request and changes no rule fields. Removing the rule is left to
            // the caller.
            Module.Rules_Info.form_action = 2;
            this.Hide();
        }

        private void If_Date_Present_Check_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the two date conditions exclusive. Unchecking the other box runs its handler,
            // but that handler only acts on a checked box, so nothing loops.
            if (If_Date_Present_Check.Checked)
            {
                If_Date_Not_Present_Check.Checked = false;
            }
        }

        private void If_Date_Not_Present_Check_CheckedChanged(object sender, EventArgs e)
        {
            if (If_Date_Not_Present_Check.Checked)
            {
                If_Date_Present_Check.Checked = false;
            }
        }
    }
}
