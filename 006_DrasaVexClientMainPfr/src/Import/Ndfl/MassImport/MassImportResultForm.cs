/*
 * Shows the outcome of a mass import. When the result has errors to show, the work is handed to
 * ImportResultsForm filtered to errors. Otherwise a modal dialog lists every imported unit in a
 * read-only grid, with each ImportedUnit wrapped in a TItem whose properties feed the grid columns
 * by field name. Common errors that belong to no single unit appear in a yellow banner placed
 * above the grid. Buttons and a double-click open an HTML/text log for the whole import or for the
 * selected unit, and the selected-unit button is enabled through a SuspendableAction that wraps
 * IntRefreshControls.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Enums;

namespace DrasaVex.Client.Main.Pfr.Import.Ndfl.MassImport
{
    internal partial class MassImportResultForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Key passed to SettingsStorage.DialogSettings when the dialog's settings scope is opened.
        /// </summary>
        private const string cFormName = "MassImportResultForm";

        /// <summary>
        /// Grid data source, filled in DistributeValues with one TItem per entry of
        /// fImResult.Units, in the same order.
        /// </summary>
        private readonly BindingList<TItem> fList = new BindingList<TItem>();

        /// <summary>
        /// Wraps IntRefreshControls; it is suspended during construction, RestorePersistent and
        /// DistributeValues, so grid events raised while controls are built or bound reach a
        /// suspended action.
        /// </summary>
        private readonly SuspendableAction fRefreshing;

        /// <summary>
        /// Assigned by IntExecute before any other method reads it.
        /// </summary>
        private ImportResult fImResult;

        /// <summary>
        /// Private, so instances come only from Execute; suspension starts before
        /// InitializeComponent because it wires FocusedRowChanged, which leads to RefreshControls.
        /// </summary>
        private MassImportResultForm()
        {
            this.fRefreshing = new SuspendableAction(IntRefreshControls);
            this.fRefreshing.Suspend();
            InitializeComponent();
            this.fRefreshing.Unsuspend();
        }

        /// <summary>
        /// Открывает окно, показывает его результат (кнопка закрыть), и больше ничего не делает
        /// </summary>
        public static void Execute(ImportResult aImResult)
        {
            // On this path the other results form is shown with ShowOnlyErrors, and this form is
            // never created.
            if (aImResult.HasErrorToShow())
            {
                ImportResultsForm.ExecuteFromNavigator(aImResult, ImportResultsForm.Opts.ShowOnlyErrors);
            }
            else
            {
                // The using block disposes the form once the modal ShowDialog inside IntExecute
                // returns.
                using (var f = new MassImportResultForm())
                {
                    f.IntExecute(aImResult);
                }
            }
        }

        /// <summary>
        /// Order matters: the result must be stored first because DistributeValues reads it, and
        /// RefreshControls runs after binding so the button state reflects the initially selected
        /// row.
        /// </summary>
        private void IntExecute(ImportResult aImResult)
        {
            this.fImResult = aImResult;
            RestorePersistent();
            DistributeValues();
            RefreshControls();
            ShowDialog();
        }

        private void StorePersistent()
        {
            using (SettingsStorage store = SettingsStorage.DialogSettings(cFormName))
            {
            }
        }

        private void RestorePersistent()
        {
            this.fRefreshing.Suspend();
            using (SettingsStorage store = SettingsStorage.DialogSettings(cFormName))
            {
            }
            this.fRefreshing.Unsuspend();
        }

        /// <summary>
        /// The banner text is set at most once per call, because each ShowCommonErrorText call
        /// shifts the grid down.
        /// </summary>
        private void DistributeValues()
        {
            this.fRefreshing.Suspend();
            if (this.fImResult.CommonErrors.Count > 0)
            {
                ExchangeError criticalError = null;
                // If GetFirstCriticalError still yields null, criticalError stays null and the
                // level summary below is used instead.
                if (this.fImResult.CommonErrors.HasCriticalError())
                {
                    criticalError = this.fImResult.CommonErrors.GetFirstCriticalError();
                    if (criticalError != null)
                    {
                        ShowCommonErrorText(criticalError.Message);
                    }
                }
                if (criticalError == null)
                {
                    // Only Error and Warning produce a banner; any other maximum level leaves the
                    // banner hidden.
                    ErrorLevel maxLevel = this.fImResult.CommonErrors.MaxErrorLevel();
                    switch (maxLevel)
                    {
                        case ErrorLevel.Error:
                            ShowCommonErrorText("Имеются ошибки загрузки общего плана. Подробнее см. полный текст протокола (кнопка внизу этого окна).");
                            break;
                        case ErrorLevel.Warning:
                            ShowCommonErrorText("Имеются предупреждающие сообщения общего плана. Подробнее см. полный текст протокола (кнопка внизу этого окна).");
                            break;
                    }
                }
            }

            // ClearAndAddRange replaces any previous rows, and the DataSource is set after the
            // list is filled.
            this.fList.ClearAndAddRange(from x in this.fImResult.Units select new TItem(x));
            this.theList.DataSource = this.fList;
            this.fRefreshing.Unsuspend();
        }

        private void AssembleValues()
        {
        }

        private void RefreshControls()
        {
            this.fRefreshing.DoAction();
        }

        private void IntRefreshControls()
        {
            // The row is null when nothing is selected; units with no Data also keep the per-row
            // log button disabled, matching the checks in OpenLogForSelectedUnit.
            TItem row = this.theListView.GetSelectedRowObject() as TItem;
            this.theOpenSelectedFileLog.Enabled = row != null && row.Data != null;
        }

        /// <summary>
        /// ValidateForm always returns true, so this handler always closes the dialog with OK.
        /// </summary>
        private void theOK_Click(object sender, EventArgs e)
        {
            if (ValidateForm())
            {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private bool ValidateForm()
        {
            return true;
        }

        /// <summary>
        /// Puts the banner where the grid started and moves the grid below it with a 4-pixel gap.
        /// With the designer values (grid Top 12, Height 584, banner Height 45), the grid ends at
        /// Top 61 and Height 535.
        /// </summary>
        private void ShowCommonErrorText(string aText)
        {
            this.theCommonErrorFrame.Location = this.theList.Location;
            this.theCommonErrorFrame.Width = this.theList.Width;
            this.theList.Top = this.theList.Top + this.theCommonErrorFrame.Height + 4;
            this.theList.Height = this.theList.Height - (this.theCommonErrorFrame.Height + 4);
            this.theCommonError.Text = aText;
            this.theCommonErrorFrame.Visible = true;
        }

        private void OpenLogWindow()
        {
            if (this.fImResult != null)
            {
                // Both HTML and plain-text versions of the whole-import report are built and
                // handed to LogBrowserForm together.
                string text = this.fImResult.BuildLogReportText(ExchangeReportFormat.Html);
                string text2 = this.fImResult.BuildLogReportText(ExchangeReportFormat.Text);
                LogBrowserForm.Execute(text, text2, "Отчет по результатам загрузки");
            }
        }

        private void OpenLogWindowForUnit(ImportedUnit aUnit)
        {
            if (this.fImResult != null)
            {
                // Same as OpenLogWindow, but the report is limited to the given unit.
                string text = this.fImResult.BuildLogReportForUnit(ExchangeReportFormat.Html, aUnit);
                string text2 = this.fImResult.BuildLogReportForUnit(ExchangeReportFormat.Text, aUnit);
                LogBrowserForm.Execute(text, text2, "Отчет по результатам загрузки выделенного файла (группы файлов)");
            }
        }

        private void OpenLogForSelectedUnit()
        {
            // Returns quietly when the selected object is missing or is not a TItem, or when it
            // carries no unit.
            if (!(this.theListView.GetSelectedRowObject() is TItem row))
            {
                return;
            }

            if (row.Data == null)
            {
                return;
            }

            OpenLogWindowForUnit(row.Data);
        }

        private void theOpenLogReport_Click(object sender, EventArgs e)
        {
            OpenLogWindow();
        }

        private void theOpenSelectedFileLog_Click(object sender, EventArgs e)
        {
            OpenLogForSelectedUnit();
        }

        private void theListView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            // Only multi-click (double-click) rows open the unit log; a single click only changes
            // focus.
            if (e.Clicks > 1)
            {
                OpenLogForSelectedUnit();
            }
        }

        private void theListView_FocusedRowChanged(
            object sender,
            DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            RefreshControls();
        }

        private void theListView_CustomDrawCell(
            object sender,
            DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventArgs e)
        {
            // Matches by the FieldName string, so renaming IsImportedStr requires changing both
            // this check and the designer column.
            if (e.Column.FieldName == "IsImportedStr")
            {
                TItem row = this.theListView.GetRow(e.RowHandle) as TItem;
                if (row != null)
                {
                    // Colours the Yes/No text green-or-red style by the unit's IsImported flag;
                    // rows that are not TItem keep the default colour.
                    e.Appearance.ForeColor = row.IsImported ? B2Colors.OkOnWhite : B2Colors.BadOnWhite;
                }
            }
        }

        /// <summary>
        /// Row adapter for the grid: the property names must equal the designer FieldName strings.
        /// Every property reads Data without a null check, so it must not be null when the grid
        /// binds.
        /// </summary>
        internal class TItem
        {
            public ImportedUnit Data;

            public TItem(ImportedUnit aUnit)
            {
                this.Data = aUnit;
            }

            /// <summary>
            /// Requires both the unit's Doc wrapper and the inner DocSlot; the AS*, OrgName and
            /// ParentOrg columns check this before reaching Doc.Stream.
            /// </summary>
            public bool HasDoc
            {
                get
                {
                    return this.Data.Doc != null && this.Data.Doc.Doc != null;
                }
            }

            public DocSlot Doc
            {
                get
                {
                    if (this.Data.Doc != null && this.Data.Doc.Doc != null)
                    {
                        return this.Data.Doc.Doc;
                    }

                    return null;
                }
            }

            /// <summary>
            /// With a single file the result is just its name, and with none it is an empty string.
            /// With two or more files, a count prefix is formed by ToStringWithUnit and wrapped in
            /// parentheses. For example, files a.xml and b.xml give that prefix followed by "a.xml;
            /// b.xml".
            /// </summary>
            public string FilesStr
            {
                get
                {
                    string res = "";
                    if (this.Data.Files.Count > 1)
                    {
                        res = "("
                              + (this.Data.Files.Count).ToStringWithUnit("файл", "файла", "файлов")
                              + ") ";
                    }

                    res += string.Join("; ", from x in this.Data.Files select x.FileName);

                    return res;
                }
            }

            public bool IsImported => this.Data.IsImported;

            public string IsImportedStr
            {
                get
                {
                    // Shown as Нет/Да text; the colour for this column comes from
                    // theListView_CustomDrawCell.
                    if (!this.IsImported)
                    {
                        return "Нет";
                    }

                    return "Да";
                }
            }

            /// <summary>
            /// Each of these three columns passes true to the unit's method and shows the result as
            /// text.
            /// </summary>
            public string Conclusion => this.Data.GetConclusionText(true);

            public string ErrorsCount => this.Data.GetErrorsCount(true).ToString();

            public string WarningsCount => this.Data.GetWarningsCount(true).ToString();

            public string PeriodStr
            {
                get
                {
                    // Yields null, which shows an empty cell, when the unit has no document.
                    if (this.Data.Doc != null && this.Data.Doc.Doc != null)
                    {
                        return this.Data.Doc.Doc.Period.Caption(YearAndMonthToStringOptions.None);
                    }

                    return null;
                }
            }

            public string ASInn
            {
                get
                {
                    if (this.HasDoc)
                    {
                        return this.Doc.Stream.Sender.Inn;
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            public string ASKpp
            {
                get
                {
                    if (this.HasDoc)
                    {
                        return this.Doc.Stream.Kpp;
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            public string ASImns
            {
                get
                {
                    if (this.HasDoc)
                    {
                        // Prefers the first receiver when its ID is not empty, falls back to
                        // Receiver2 only if the stream has one with a non-empty ID, and otherwise
                        // returns null.
                        if (this.Doc.Stream.Receiver.ID.NotEmpty())
                        {
                            return this.Doc.Stream.Receiver.Code;
                        }
                        else if (this.Doc.Stream.HasReceiver2 && this.Doc.Stream.Receiver2.ID.NotEmpty())
                        {
                            return this.Doc.Stream.Receiver2.Code;
                        }
                    }

                    return null;
                }
            }

            public string ASOktmo
            {
                get
                {
                    if (this.HasDoc)
                    {
                        // OKTMO takes priority. OKATO is used only when OKTMO is null or empty,
                        // and it gets the " (ОКАТО)" suffix so the shared column shows which code
                        // it is; for example, Okato "123" becomes "123 (ОКАТО)".
                        if (this.Doc.Stream.Oktmo.NotNullOrEmpty())
                        {
                            return this.Doc.Stream.Oktmo;
                        }
                        else if (this.Doc.Stream.Okato.NotNullOrEmpty())
                        {
                            return this.Doc.Stream.Okato + " (ОКАТО)";
                        }
                    }

                    return null;
                }
            }

            public string ASName
            {
                get
                {
                    if (this.HasDoc)
                    {
                        return this.Doc.Stream.Name;
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            public string OrgName
            {
                get
                {
                    if (this.HasDoc)
                    {
                        return this.Doc.Stream.Sender.Caption(true);
                    }
                    else
                    {
                        return null;
                    }
                }
            }

            public string ParentOrg
            {
                get
                {
                    // Filled only when the sender is a branch; for other senders, or rows with no
                    // document, the cell stays empty.
                    if (this.HasDoc && this.Doc.Stream.Sender.IsBranch())
                    {
                        return this.Doc.Stream.Sender.ParentOrg.Caption(true);
                    }
                    else
                    {
                        return null;
                    }
                }
            }
        }
    }
}
