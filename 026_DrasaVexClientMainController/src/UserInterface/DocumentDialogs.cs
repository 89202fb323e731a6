/*
 * Collects the small modal dialogs and helpers the document window uses for Excel and
 * interface-table exchange, filters and exports. Most dialogs are built by DialogKit.Show, which
 * stacks the given controls over OK and Cancel and returns true only on OK. The wrapper classes
 * keep their controls as fields, so the caller can call ShowDialog and then read the values back.
 * The wait-window classes drive a SplashScreenManager from progress messages. The last helpers
 * turn a data table into an HTML page and grid rows into an xlsx file.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraEditors;
using DevExpress.XtraSplashScreen;
using DrasaVex.Client.Exchange.Excel;
using DrasaVex.Client.Interface.MessageBox;
using DrasaVex.Client.Main.Common.ExcelExchange;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.UniInterfaceTable.Command;
using DrasaVex.Domain.UniInterfaceTable.Criteria;
using DrasaVex.Domain.UniInterfaceTable.Info;

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    /// <summary>Small modal dialogs of the document window, built from a few controls.</summary>
    internal static class DialogKit
    {
        /// <summary>A dialog with the given controls stacked top-down and OK/Cancel buttons.</summary>
        public static bool Show(IWin32Window owner, string caption, params Control[] controls)
        {
            // The form, and the controls passed in that become its children, are disposed when
            // Show returns.
            using (var f = new XtraForm { Text = caption, FormBorderStyle = FormBorderStyle.FixedDialog, StartPosition = FormStartPosition.CenterParent, MinimizeBox = false, MaximizeBox = false, ShowInTaskbar = false, Width = 480 })
            {
                int y = 12;
                // Controls are laid out top-down from y = 12 with an 8-pixel gap, and any
                // non-button narrower than 440 is widened. For example, two controls 40 and 16
                // high sit at y 12 and 60, the buttons sit at 88, and the client area is 124 high.
                foreach (var c in controls) { c.Location = new Point(12, y); if (c.Width < 440 && !(c is Button)) c.Width = 440; f.Controls.Add(c); y += c.Height + 8; }
                // OK and Cancel sit side by side on the right, just under the last control.
                var ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Location = new Point(280, y + 4) };
                var cancel = new Button { Text = "Отмена", DialogResult = DialogResult.Cancel, Location = new Point(370, y + 4) };
                f.Controls.Add(ok); f.Controls.Add(cancel);
                f.AcceptButton = ok; f.CancelButton = cancel;
                f.ClientSize = new Size(464, y + 40);
                return f.ShowDialog(owner) == DialogResult.OK;
            }
        }

        /// <summary>
        /// A fixed label two lines high, for a question or a note.
        /// </summary>
        public static Label Text(string text) => new Label { Text = text, AutoSize = false, Height = 40 };

        /// <summary>The 1-based number of the option chosen, or -1 on cancel.</summary>
        public static int Select(IWin32Window owner, string caption, params string[] options)
        {
            // Radio buttons on one form are mutually exclusive. The first option starts checked,
            // so OK without a change returns 1.
            var buttons = options.Select((o, i) => new RadioButton { Text = o, Checked = i == 0, Height = 24 }).ToArray();
            if (!Show(owner, caption, buttons)) return -1;
            // FindIndex is 0-based, so choosing the second option gives 2.
            return Array.FindIndex(buttons, b => b.Checked) + 1;
        }

        /// <summary>The checked items of a list, or null on cancel.</summary>
        public static List<T> Check<T>(IWin32Window owner, string caption, IList<T> items, Func<T, string> text, Func<T, bool> isChecked, params Control[] extra)
        {
            var list = new CheckedListBox { Height = 240, CheckOnClick = true };
            // Items keep their list order, so each checked index maps back to the item at the same
            // position.
            foreach (var it in items) list.Items.Add(text(it), isChecked(it));
            if (!Show(owner, caption, new Control[] { list }.Concat(extra).ToArray())) return null;
            // For example, items A, B, C with A and C checked give [A, C].
            return list.CheckedIndices.Cast<int>().Select(i => items[i]).ToList();
        }
    }

    public static class ProgressBlockExtensions
    {
        /// <summary>Shows the bar and lets the user stop the work when allowCancel is set.</summary>
        public static void SetAppearance(this IProgressBlock block, bool allowCancel)
        {
            // Shows the block first, then allows or blocks its stop command.
            block.SetAppearance(true);
            block.StopEnabled = allowCancel;
        }
    }

    /// <summary>The wait window of an Excel exchange, over the owner form or in the middle of the screen.</summary>
    public class envelopSplash : ISplashEnvelop, IDisposable
    {
        private readonly SplashScreenManager manager;

        public envelopSplash(Form owner, bool centerScreen)
        {
            // A null parent centres the wait form on the screen rather than over owner.
            manager = new SplashScreenManager(centerScreen ? null : owner, typeof(ExchangeWaitForm), true, true);
        }

        public static envelopSplash getSplashEnvelop(Form owner, bool centerScreen = false) => new envelopSplash(owner, centerScreen);

        public void Run(string caption, string description)
        {
            // The form is shown before any text is set; an empty caption or description keeps the
            // wait form's own text.
            manager.ShowWaitForm();
            if (!string.IsNullOrEmpty(caption)) manager.SetWaitFormCaption(caption);
            if (!string.IsNullOrEmpty(description)) manager.SetWaitFormDescription(description);
        }

        public void Stop() => manager.CloseWaitForm();

        public void SendCommand(CrsWaitFormCommands command, string arg)
        {
            // statusTextCaption is handled here as a description change; every other command goes
            // to ExchangeWaitForm.ProcessCommand.
            if (command == CrsWaitFormCommands.statusTextCaption) manager.SetWaitFormDescription(arg);
            else manager.SendCommand(command, arg);
        }

        public void Dispose() => manager.Dispose();

        private class ExchangeWaitForm : DefaultWaitForm
        {
            public ExchangeWaitForm() { SetCaption("Подождите"); SetDescription(""); }
            public override void ProcessCommand(Enum cmd, object arg)
            {
                // Only progress updates act: an argument of 40 shows "Выполнено 40%" as the
                // caption, and other commands are ignored.
                if (CrsWaitFormCommands.advanceProgress.Equals(cmd)) SetCaption($"Выполнено {arg}%");
            }
        }
    }

    /// <summary>Shows the progress messages of an Excel import over the document window.</summary>
    public class excelProgress : IProgress<ProgressExcelExchangeMessage>
    {
        private readonly Form form;
        /// <summary>
        /// Created by the first runWaitForm message and reused for later ones; messages that need
        /// it before then do nothing.
        /// </summary>
        private SplashScreenManager manager;

        public excelProgress(Form form) { this.form = form; }

        public void Report(ProgressExcelExchangeMessage m)
        {
            // Calls from a worker thread are re-posted to the form's thread with BeginInvoke, and
            // this call returns at once. The re-posted messages are handled later, in the order
            // they were posted.
            if (form.InvokeRequired) { form.BeginInvoke((Action)(() => Report(m))); return; }
            switch (m.messageID)
            {
                case ExcelExchangeNessages.setWaitCursor: form.Cursor = Cursors.WaitCursor; break;
                case ExcelExchangeNessages.resetWaitCursor: form.Cursor = Cursors.Default; break;
                case ExcelExchangeNessages.runWaitForm:
                    manager = manager ?? new SplashScreenManager(form, typeof(DefaultWaitForm), true, true);
                    manager.ShowWaitForm();
                    // When the message has no text, the caption is set to "Подождите".
                    manager.SetWaitFormCaption(m.messageText ?? "Подождите");
                    break;
                case ExcelExchangeNessages.closeWaitForm: manager?.CloseWaitForm(); break;
                case ExcelExchangeNessages.setCaptionWaitForm: manager?.SetWaitFormCaption(m.messageText); break;
                // Any other message id sets the description, to an empty one when the text is
                // null.
                default: manager?.SetWaitFormDescription(m.messageText ?? ""); break;
            }
        }
    }

    /// <summary>Asks a question and lets the user change the folder it is about.</summary>
    public static class QuestWitnPatn
    {
        /// <summary>
        /// path changes only when the user presses OK; on cancel it keeps the value passed in and
        /// false is returned.
        /// </summary>
        public static bool execWithThePath(Form owner, string question, ref string path)
        {
            var box = new ButtonEdit { Text = path };
            box.ButtonClick += (s, e) =>
            {
                // The folder browser opens at the folder currently typed in the box.
                using (var dlg = new FolderBrowserDialog { SelectedPath = box.Text })
                    if (dlg.ShowDialog() == DialogResult.OK) box.Text = dlg.SelectedPath;
            };
            if (!DialogKit.Show(owner, "Баланс-2Н", DialogKit.Text(question), new Label { Text = "Папка:", Height = 16 }, box)) return false;
            path = box.Text;
            return true;
        }
    }

    public static class excelExchangeSelectorUOKS
    {
        /// <summary>
        /// Returns 1 or 2 for the chosen variant, or -1 on cancel.
        /// </summary>
        public static int select(Form owner) => DialogKit.Select(owner, "Вариант загрузки",
            "Загрузка с одного листа во все разделы", "Загрузка по разделам из книги Excel");
    }

    public static class excelExchangeSelector1151056
    {
        public static int select(Form owner) => DialogKit.Select(owner, "Вариант выгрузки",
            "Выгрузить все сведения", "Выгрузить только корректируемые сведения");
    }

    /// <summary>Import of the document from the universal interface tables, or its export to them.</summary>
    public class ExchangeUniITForm
    {
        private readonly bool isImport;
        private readonly Guid docId;

        public ExchangeUniITForm(bool isImport, Guid docId) { this.isImport = isImport; this.docId = docId; }

        public DialogResult ShowDialog()
        {
            // Loads the interface-table records linked to this document; the import or export flag
            // goes into the criteria.
            var rows = DataPortal.Fetch<UniInterfaceTableInfoList>(new UniInterfaceTableCriteria(docId, isImport)).ToList();
            var caption = isImport ? "Импорт из интерфейсных таблиц" : "Экспорт в интерфейсные таблицы";
            // An import needs at least one stored record, so an empty list ends here with Cancel.
            if (isImport && rows.Count == 0)
            {
                XtraMessageBox.Show("В интерфейсных таблицах нет данных для этого документа.", caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
                return DialogResult.Cancel;
            }
            var list = new ListBox { Height = 200 };
            // Position 0 is a new record; record k of rows sits at position k + 1.
            list.Items.Add("(новая запись)");
            foreach (var r in rows) list.Items.Add($"{r.Id}: {r.Inn}/{r.Kpp} {r.Period} {r.StatusText} {r.DocComment} ({r.CellCount})");
            // Import starts on the first stored record, export on the new record.
            list.SelectedIndex = isImport ? 1 : 0;
            // A new record cannot be imported, so choosing it on import is treated as cancel.
            if (!DialogKit.Show(null, caption, list) || list.SelectedIndex < 0 || (isImport && list.SelectedIndex == 0)) return DialogResult.Cancel;
            // Position 0 gives id 0; position 2, for example, gives rows[1].Id.
            var id = list.SelectedIndex == 0 ? 0 : rows[list.SelectedIndex - 1].Id;
            // The using block closes the wait window when the command returns or throws.
            using (WaitFormManager.Show(caption + " ..."))
            {
                if (isImport) ImportUniITCommand.Execute(id, docId);
                else ExportUniITCommand.Execute(id, docId);
            }
            return DialogResult.OK;
        }
    }

    /// <summary>Options of the import from the interface (buffer) tables.</summary>
    public class CrsImportItForm
    {
        private readonly CheckBox formClear = new CheckBox { Text = "Очистить интерфейсные таблицы после импорта", Height = 24 };
        private readonly CheckBox ramClear = new CheckBox { Text = "Сохранить имеющиеся данные документа (добавить к ним)", Height = 24 };
        private readonly bool isCrs;

        public CrsImportItForm(Guid docId, bool isCrs) { this.isCrs = isCrs; }

        /// <summary>
        /// Holds the outcome of the last ShowDialog; it stays None until that is called.
        /// </summary>
        public DialogResult DialogResult { get; private set; } = DialogResult.None;

        public DialogResult ShowDialog()
        {
            return DialogResult = DialogKit.Show(null, isCrs ? "Импорт счетов из интерфейсных таблиц" : "Импорт из интерфейсных таблиц", formClear, ramClear)
                ? DialogResult.OK : DialogResult.Cancel;
        }

        /// <summary>
        /// Meant to be read after ShowDialog; both boxes start unchecked.
        /// </summary>
        public void GetData(out bool aFormClear, out bool aRamClear) { aFormClear = formClear.Checked; aRamClear = ramClear.Checked; }
    }

    /// <summary>Parameters of the VAT calculation from the purchase and sales books.</summary>
    public class NDSCalcForm
    {
        /// <summary>
        /// Checked by default, so pressing OK alone asks for the calculation.
        /// </summary>
        private readonly CheckBox calc = new CheckBox { Text = "Рассчитать показатели по книгам покупок и продаж", Checked = true, Height = 24 };
        private readonly ReportParams rp;

        public NDSCalcForm(ReportParams rp) { this.rp = rp; }

        public DialogResult ShowDialog() => DialogKit.Show(null, "Расчет НДС", calc) ? DialogResult.OK : DialogResult.Cancel;

        public bool GetCheck() => calc.Checked;
    }

    /// <summary>Choice of the document's parts for an Excel exchange.</summary>
    public class fmExcelExchange
    {
        private readonly IList<IB2ReportPart> all;
        private readonly IB2ReportPart active;
        private readonly CheckBox extended = new CheckBox { Text = "Расширенный формат крупноразмерных таблиц", Height = 24 };

        public fmExcelExchange(IList<IB2ReportPart> parts, IB2ReportPart activePart) { all = parts; active = activePart; }

        /// <summary>
        /// Set by ShowDialog: the checked parts, or null on cancel.
        /// </summary>
        public IList<IB2ReportPart> Parts { get; private set; }
        public bool bigDataExtendedFormat => extended.Checked;

        public DialogResult ShowDialog()
        {
            // Every part starts checked, and a part without a caption is listed by its template
            // key. The extended-format box sits under the list.
            Parts = DialogKit.Check(null, "Выгрузка в Excel", all, p => p.OriginCaption ?? p.KeyTemplate, p => true, extended);
            // Cancel is returned both on cancel and when no part is left checked.
            return Parts != null && Parts.Any() ? DialogResult.OK : DialogResult.Cancel;
        }

        /// <summary>The sheets of the workbook to load; the active part's sheet is offered first. Null on cancel.</summary>
        public static IList<ExcelSheetTemplateBind> extractSelectedBinds(IList<ExcelSheetTemplateBind> binds, IB2ReportPart activePart)
        {
            if (binds == null || !binds.Any()) return null;
            // Only sheets bound to the active part's template start checked; with no active part,
            // all of them do.
            var sel = DialogKit.Check(null, "Загрузка из Excel", binds, b => b.ExcelSheetName, b => activePart == null || b.KeyTemplate == activePart.KeyTemplate);
            // Null is returned when nothing is checked, the same as on cancel.
            return sel != null && sel.Any() ? sel : null;
        }
    }

    /// <summary>The panel the document's parts are built in.</summary>
    public class DocumentContainer : ContainerControl { }

    /// <summary>Filter of the CRS sheets by caption text and by the excluded mark.</summary>
    public class CrsFilter
    {
        private readonly TextBox context = new TextBox();
        private readonly ComboBox excluded = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList };

        public CrsFilter(CrsFilterSet set)
        {
            context.Text = set?.Context ?? "";
            excluded.Items.AddRange(new object[] { "Все листы", "Только исключенные", "Только не исключенные" });
            // Excluded values null, true and false map to list positions 0, 1 and 2.
            excluded.SelectedIndex = set?.Excluded == null ? 0 : set.Excluded.Value ? 1 : 2;
        }

        public DialogResult ShowDialog() => DialogKit.Show(null, "Фильтр", new Label { Text = "Наименование содержит:", Height = 16 }, context, excluded) ? DialogResult.OK : DialogResult.Cancel;

        /// <summary>
        /// Reverses that mapping: position 0 gives null, 1 gives true and 2 gives false. Blank text
        /// gives a null Context.
        /// </summary>
        public CrsFilterSet GetResult() => new CrsFilterSet
        {
            Context = string.IsNullOrWhiteSpace(context.Text) ? null : context.Text,
            Excluded = excluded.SelectedIndex == 0 ? (bool?)null : excluded.SelectedIndex == 1
        };
    }
}

namespace DrasaVex.Client.Main.Controller.UserInterface.ExcelDialogs
{
    /// <summary>Whether an import replaces the data of the document or adds to it.</summary>
    public static class fmDataAppendMode
    {
        public static bool continueImportAndSetClearData(Action<bool> setClearData)
        {
            var v = DialogKit.Select(null, "Загрузка из Excel", "Заменить данные документа", "Добавить к данным документа");
            if (v < 0) return false;
            // Option 1 (replace) passes true and option 2 (add) passes false; on cancel,
            // setClearData is never called.
            setClearData(v == 1);
            return true;
        }
    }

    /// <summary>What to do with a workbook whose format does not fit the document.</summary>
    public static class fmExcelLoadIfNoValid
    {
        public static enumExcelLoadOptions whenExcelNoValid(string fileName)
        {
            // Only the file name, without its folder, goes into the caption.
            switch (DialogKit.Select(null, "Формат файла не соответствует документу: " + System.IO.Path.GetFileName(fileName),
                "Загрузить этот файл", "Загружать все файлы без проверки", "Пропустить этот файл", "Пропускать все такие файлы"))
            {
                case 1: return enumExcelLoadOptions.enLoadThis;
                case 2: return enumExcelLoadOptions.enLoadAll;
                case 3: return enumExcelLoadOptions.enNoLoadThis;
                case 4: return enumExcelLoadOptions.enNoLoadAll;
                // Cancel (-1), like any other number, gives enAbort.
                default: return enumExcelLoadOptions.enAbort;
            }
        }
    }

    /// <summary>Shows the errors of an Excel exchange, if any.</summary>
    public static class fmExcelExchangeErrors
    {
        public static void execErrors(IList<DrasaVex.Client.Exchange.Excel.Common.ExchangeError> errors)
        {
            // Nothing is shown when there are no errors.
            if (errors == null || !errors.Any()) return;
            // Each error message goes on its own line.
            var box = new TextBox { Multiline = true, ReadOnly = true, ScrollBars = ScrollBars.Vertical, Height = 240, Text = string.Join(Environment.NewLine, errors.Select(e => e.ErrorMsg)) };
            DialogKit.Show(null, "Ошибки загрузки из Excel", box);
        }
    }
}

namespace DrasaVex.Client.Main.Controller.UserInterface.SpecialForm
{
    /// <summary>The document window's wait form.</summary>
    public class WaitForm1 : DevExpress.XtraSplashScreen.DefaultWaitForm
    {
        public WaitForm1() { SetCaption("Подождите"); SetDescription("Идет расчет ..."); }
    }
}

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    /// <summary>The table turn mode in which detail rows are shown as columns.</summary>
    public static class TurnTableConvertor
    {
        public const int DetailColumn = 1;
    }

    /// <summary>Names of the databases the big-data commands address (the PostgreSQL edition keeps one database).</summary>
    public static class DbName
    {
        public const string B2_Garbage = "B2_Garbage";
    }
}

namespace DrasaVex.Client.Main.Controller.UserInterface
{
    /// <summary>A data table as an HTML page; the mask picks the columns, groupColumn (if any) starts a heading on each new value.</summary>
    public static class DataTableToHTML
    {
        public static string toHTML_Table(System.Data.DataTable dt, IList<bool> mask, string groupColumn)
        {
            // mask works by column position: a column is kept when mask is null or its flag is
            // true, and columns past the end of mask are dropped. With three columns and mask
            // [true, false], only the first column is kept.
            var cols = dt.Columns.Cast<System.Data.DataColumn>().Where((c, i) => mask == null || (i < mask.Count && mask[i])).ToList();
            var sb = new System.Text.StringBuilder("<html><head><meta charset=\"utf-8\"></head><body><table border=\"1\" cellspacing=\"0\">\n<tr>");
            // Captions and cell values are HTML-encoded, so text containing < or & shows as
            // written rather than as markup.
            foreach (var c in cols) sb.Append("<th>").Append(System.Net.WebUtility.HtmlEncode(c.Caption)).Append("</th>");
            sb.Append("</tr>\n");
            object group = null;
            foreach (System.Data.DataRow r in dt.Rows)
            {
                // A heading row spanning all kept columns is written whenever the group value
                // differs from the previous row's, so unsorted data repeats headings: values A, A,
                // B, A give headings A, B, A. The group column need not be among the kept ones. An
                // unknown name writes no headings.
                if (groupColumn != null && dt.Columns.Contains(groupColumn) && !Equals(r[groupColumn], group))
                {
                    group = r[groupColumn];
                    sb.Append("<tr><td colspan=\"").Append(cols.Count).Append("\"><b>").Append(System.Net.WebUtility.HtmlEncode(Convert.ToString(group))).Append("</b></td></tr>\n");
                }
                sb.Append("<tr>");
                foreach (var c in cols) sb.Append("<td>").Append(System.Net.WebUtility.HtmlEncode(Convert.ToString(r[c]))).Append("</td>");
                sb.Append("</tr>\n");
            }
            return sb.Append("</table></body></html>").ToString();
        }
    }

    /// <summary>The rows of a grid view (display texts of the chosen columns) written to an xlsx file.</summary>
    public static class ConvertGridToExcel
    {
        /// <summary>The visible columns of the view without the excluded field names.</summary>
        public static List<DevExpress.XtraGrid.Columns.GridColumn> CreateColList(DevExpress.XtraGrid.Views.Grid.GridView view, List<string> excluded) =>
            view.Columns.Cast<DevExpress.XtraGrid.Columns.GridColumn>().Where(c => c.Visible && (excluded == null || !excluded.Contains(c.FieldName))).OrderBy(c => c.VisibleIndex).ToList();

        public static string ToExcel<T>(DevExpress.XtraGrid.Views.Grid.GridView view, string sheetName, List<DevExpress.XtraGrid.Columns.GridColumn> cols, string fileName)
        {
            // The first row holds the column captions; each data row follows with its texts as the
            // grid displays them, formatting included.
            var rows = new List<string[]> { cols.Select(c => c.Caption).ToArray() };
            // Handles 0 to DataRowCount - 1 walk the data rows in the view's current sort and
            // filter order.
            for (int h = 0; h < view.DataRowCount; h++)
                rows.Add(cols.Select(c => view.GetRowCellDisplayText(h, c)).ToArray());
            DevExpress.XtraPrinting.PrintingSystemBase.WriteSimpleXlsx(fileName, rows);
            return fileName;
        }
    }
}
