/*
 * Builds a printable rendering of each item in a group of documents into a temporary swap folder,
 * lists the results with page counts in a check-box grid, and lets the user preview one document
 * or send the checked ones to a printer. Execute prepares the grid, the swap folder and the group,
 * then shows the form modally. The timer's tick then runs DoCreateProcess once, and after that
 * preview, print, check and stop are driven by the buttons. fBusyMode decides which buttons are
 * enabled and whether the window may close. fCancelPressed is set by Stop and read both by the
 * creation and print loops and by the report-engine callbacks. The long loops call
 * Application.DoEvents so that Stop can still be clicked while they run.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using RENBERIO.Report;
using RENBERIO.SysLib;
using DrasaVex.Client.PrintDoc.Eval;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using Csla;
using System.Xml;
using DrasaVex.Client.Main.Module.Interface.PrintDoc;
using DevExpress.XtraGrid.Views.Grid;

namespace DrasaVex.Client.PrintDoc.Visual
{
    public class CreateGroupXtra : DevExpress.XtraEditors.XtraForm
    {
        public CreateGroupXtra()
        {
            InitializeComponent();

            // The product name prefix also reaches every message box here, because they pass Text
            // as their caption.
            this.Text = Application.ProductName + ": " + "Формирование и печать группы документов";
        }
        /// <summary>
        /// Although marked Flags, the code only ever assigns single values and compares them with
        /// ==, so combined values never arise here.
        /// </summary>
        [Flags]
        public enum EnBusyMode
        {
            bmIdle = 0,
            bmCreating = 1,
            bmPrinting = 2
        }
        /// <summary>
        /// Each item is either an IPrnProvider or a string that is parsed as a Guid of a report
        /// slot, as GetPrnProviderByDocument shows.
        /// </summary>
        private Collection<object> fGroup;
        /// <summary>
        /// Replaced by a new instance for every document created through SilentCreateOIP, with its
        /// progress events wired to the second progress bar.
        /// </summary>
        private VPD fDocPrn;
        /// <summary>
        /// Replaced by a new Report for every document sent to print, so each document's events are
        /// subscribed on a fresh object.
        /// </summary>
        private RENBERIO.Report.Report fReport;
        /// <summary>
        /// Used as a plain string prefix: each document's folder is this value followed directly by
        /// "&lt;n&gt;_&lt;name&gt;\".
        /// </summary>
        private string fPathFolderSwap;
        private EnBusyMode fBusyMode;
        /// <summary>
        /// Reset at the start of each creation or print run and set only by theStop_Click after the
        /// user confirms; the loops and callbacks poll it.
        /// </summary>
        private bool fCancelPressed;
        /// <summary>
        /// Compared with the selected row count in RefreshControlEnabled to decide whether "check
        /// all" can still add anything.
        /// </summary>
        private int fCountAvailable;	//Считаем количество доступных для печати (непустых) документов

        /// <summary>
        /// Created on the first print and kept afterwards, so later prints in the same form reuse
        /// this object.
        /// </summary>
        public PrinterOptions fPrinterOptions;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton thePreView;
        private DevExpress.XtraEditors.SimpleButton thePrint;
        private DevExpress.XtraEditors.SimpleButton theCheckAll;
        private DevExpress.XtraEditors.SimpleButton theUnCheckAll;
        private DevExpress.XtraEditors.SimpleButton theStop;
        private DevExpress.XtraEditors.SimpleButton theClose;
        private DevExpress.XtraEditors.SimpleButton theOptions;
        private DevExpress.XtraEditors.LabelControl theMessage;
        private DevExpress.XtraEditors.ProgressBarControl theProgressBar1;
        private DevExpress.XtraEditors.ProgressBarControl theProgressBar2;
        private System.Windows.Forms.Timer theTimer;
        private DevExpress.XtraGrid.GridControl theListView;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;

        /// <summary>
        /// The order matters: the grid's DataTable must exist before the timer tick appends rows to
        /// it, and the swap folder and group must be set before creation starts.
        /// </summary>
        public void Execute(Object aGroup)
        {
            InitializeForm();

            // Enabling the timer here does not start work yet; its Tick is only processed once
            // ShowDialog runs the modal message loop.
            theTimer.Enabled = true;							//Включить таймер - он запустит процесс

            // The OIP folder lies under the swap root and is named after the executable plus
            // ".oip"; the per-run temp folder is created inside it.
            String lFolderOIP = mFoldersFiles.ConcatFileName(mOIOptions.Get_PathSwapFolderRoot(), mOIOptions.Get_CurrentNameExeFile(true) + ".oip");

            // With the "before using" option, the whole OIP folder is deleted, including anything
            // left from earlier runs.
            if (mOIOptions.Get_ClearSwapFolderOption() == mOIOptions.EnClearSwapFolderOption.ocsfBeforeUsing)
            {
                mFoldersFiles.DeleteFolder(lFolderOIP, true, true);
            }

            fPathFolderSwap = mFoldersFiles.CreateTempFolder(lFolderOIP, "", "sw");

            // Throws InvalidCastException if aGroup is not a Collection<object>.
            fGroup = (Collection<object>)aGroup;

            RestorePersistent();
            // Idle mode before showing the dialog makes the buttons reflect the still empty grid
            // until the tick switches to creating mode.
            SetBusyMode(EnBusyMode.bmIdle);

            // Blocks until the form is hidden or closed; the "after using" cleanup runs only after
            // that.
            base.ShowDialog();									//Ждем завершения процесса

            if (mOIOptions.Get_ClearSwapFolderOption() == mOIOptions.EnClearSwapFolderOption.ocsfAfterUsing)
            {
                mFoldersFiles.DeleteFolder(lFolderOIP, true, true);
            }
        }
        /// <summary>
        /// Row selection is the "checked for printing" state. A newly selected row whose page count
        /// text is null, "" or "0" is unselected at once, so only non-empty documents can stay
        /// checked. The DataTable is indexed with the row handle, which relies on handles matching
        /// table order while the grid is unsorted and unfiltered.
        /// </summary>
        private void gridView1_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            int i = ((GridView)theListView.MainView).GetRowHandle(e.ControllerRow);
            if (((GridView)theListView.MainView).IsRowSelected(i))
            {
                DataRow lDataRow = ((DataTable)theListView.DataSource).Rows[i];
                String lPageInReport = lDataRow.Field<String>("CountPageInReport");
                if (lPageInReport == null || lPageInReport == "" || lPageInReport == "0")
                {
                    ((GridView)theListView.MainView).UnselectRow(i);
                    // The message appears only when idle, so selection changes made while creating
                    // or printing never pop a dialog.
                    if (fBusyMode == EnBusyMode.bmIdle)
                    {
                        MessageBox.Show("В документе нет ни одной страницы." + "\r\n" + "Пометить для отправки на печать невозможно.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                }
            }
            RefreshControlEnabled();
        }

        /// <summary>
        /// Preview is available only for a focused row with pages, and only while idle.
        /// </summary>
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            thePreView.Enabled = IsPrintableItem();
        }

        /// <summary>
        /// With no argument the focused row is checked. The result is false while busy, for a null
        /// row, or when the page count text fails to convert. For example, "3" gives true, and "0"
        /// or an unparsable value gives false.
        /// </summary>
        private bool IsPrintableItem(System.Data.DataRow aItem = null)
        {
            int lCountPage;
            bool lResult = false;
            DataRow lDataRow;

            if (aItem == null)
            {
                lDataRow = ((GridView)theListView.MainView).GetFocusedDataRow();
            }
            else
            {
                lDataRow = aItem;
            }

            if (lDataRow != null && fBusyMode == EnBusyMode.bmIdle)
            {
                lCountPage = 0;
                try
                {
                    lCountPage = Convert.ToInt32(lDataRow.Field<String>("CountPageInReport"));
                }
                catch { }
                lResult = (lCountPage > 0);
            }
            return lResult;
        }

        /// <summary>
        /// A double click previews the clicked row; DoPreview itself rejects documents with zero
        /// pages.
        /// </summary>
        private void gridView1_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            if (e.Clicks == 2)
            {
                DoPreview(((GridView)theListView.MainView).GetDataRow(e.RowHandle));
            }
        }
        /// <summary>
        /// Disabling the timer first makes it fire once. The creation run is bracketed by busy
        /// mode, so every button except Stop stays disabled until it ends.
        /// </summary>
        private void theTimer_Tick(object sender, EventArgs e)
        {
            if (theTimer.Enabled)
            {
                theTimer.Enabled = false;
                SetBusyMode(EnBusyMode.bmCreating);
                DoCreateProcess();
                SetBusyMode(EnBusyMode.bmIdle);
            }
        }
        /// <summary>
        /// Resets the progress bars and rebuilds an empty grid table. Close stays disabled until
        /// RefreshControlEnabled re-enables it in idle mode.
        /// </summary>
        private void InitializeForm()
        {
            theProgressBar1.EditValue = theProgressBar1.Properties.Minimum;
            theProgressBar2.EditValue = theProgressBar2.Properties.Minimum;
            theClose.Enabled = false;				//Можно нажать только при окончании работы процесса формирования

            fCancelPressed = false;


            //setup the ListView
            theListView.DataSource = null;

            // The column order must match the positional values in DoCreateProcess's Rows.Add:
            // Number, CountPageInReport, INN, KPP, KND, Name, DocumentID, Path.
            DataTable lDataTable = new DataTable();

            DataColumn lDataColumn = new DataColumn();
            lDataColumn.ColumnName = "Number";
            lDataColumn.Caption = "№ п/п";
            lDataColumn.DataType = typeof(int);
            lDataTable.Columns.Add(lDataColumn);

            lDataColumn = new DataColumn();
            lDataColumn.ColumnName = "CountPageInReport";
            lDataColumn.Caption = "Страниц";
            // The page count is kept as text, so the checks elsewhere compare it with "" and "0"
            // or parse it.
            lDataColumn.DataType = typeof(String);
            lDataTable.Columns.Add(lDataColumn);

            lDataColumn = new DataColumn();
            lDataColumn.ColumnName = "INN";
            lDataColumn.Caption = "ИНН";
            lDataColumn.DataType = typeof(String);
            lDataTable.Columns.Add(lDataColumn);

            lDataColumn = new DataColumn();
            lDataColumn.ColumnName = "KPP";
            lDataColumn.Caption = "КПП";
            lDataColumn.DataType = typeof(String);
            lDataTable.Columns.Add(lDataColumn);

            lDataColumn = new DataColumn();
            lDataColumn.ColumnName = "KND";
            lDataColumn.Caption = "Код";
            lDataColumn.DataType = typeof(String);
            lDataTable.Columns.Add(lDataColumn);

            lDataColumn = new DataColumn();
            lDataColumn.ColumnName = "Name";
            lDataColumn.Caption = "Документ";
            lDataColumn.DataType = typeof(String);
            lDataTable.Columns.Add(lDataColumn);

            lDataColumn = new DataColumn();
            lDataColumn.ColumnName = "DocumentID";
            lDataColumn.Caption = "Id документа";
            lDataColumn.DataType = typeof(String);
            lDataTable.Columns.Add(lDataColumn);

            lDataColumn = new DataColumn();
            lDataColumn.ColumnName = "Path";
            lDataColumn.Caption = "Путь";
            lDataColumn.DataType = typeof(String);
            lDataTable.Columns.Add(lDataColumn);

            theListView.DataSource = lDataTable;

            // Views[0] is gridView1, the main view; the loop only sets captions, widths and
            // alignment.
            DevExpress.XtraGrid.Views.Base.ColumnView lColumnView = (DevExpress.XtraGrid.Views.Base.ColumnView)theListView.Views[0];
            for (int i = 0; i < lColumnView.Columns.Count; i++)
            {
                DevExpress.XtraGrid.Columns.GridColumn lColumn = lColumnView.Columns[i];

                lColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
                lColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;

                switch(lColumn.FieldName)
                {
                    case "Number":
                        lColumn.Width = 50;
                        lColumn.Fixed = DevExpress.XtraGrid.Columns.FixedStyle.Left;
                        break;
                    case "CountPageInReport":
                        lColumn.Width = 40;
                        break;
                    case "INN":
                        lColumn.Width = 82;
                        break;
                    case "KPP":
                        lColumn.Width = 66;
                        break;
                    case "KND":
                        lColumn.Width = 60;
                        break;
                    case "Name":
                        lColumn.Width = 267;
                        lColumn.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
                        lColumn.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Default;
                        break;
                    // DocumentID and Path are hidden but stay in the table: Path is read by
                    // preview and print.
                    case "DocumentID":
                        lColumn.Width = 0;
                        lColumn.Visible = false;
                        break;
                    case "Path":
                        lColumn.Width = 0;
                        lColumn.Visible = false;
                        break;
                    // No table column reaches this branch; any other column would get an empty
                    // caption.
                    default:
                        lColumn.Caption = "";
                        break;
                }
            }
            ((GridView)theListView.MainView).OptionsView.ColumnAutoWidth = false;
            ((GridView)theListView.MainView).OptionsView.ShowGroupPanel = false;
            ((GridView)theListView.MainView).OptionsBehavior.Editable = false;
            ((GridView)theListView.MainView).FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            ((GridView)theListView.MainView).OptionsSelection.EnableAppearanceFocusedCell = false;
            ((GridView)theListView.MainView).OptionsSelection.MultiSelect = true;
            ((GridView)theListView.MainView).OptionsSelection.MultiSelectMode = DevExpress.XtraGrid.Views.Grid.GridMultiSelectMode.CheckBoxRowSelect;
            ((GridView)theListView.MainView).OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.False;
            ((GridView)theListView.MainView).OptionsSelection.CheckBoxSelectorColumnWidth = 25;
            ((GridView)theListView.MainView).OptionsSelection.ResetSelectionClickOutsideCheckboxSelector = false;
            ((GridView)theListView.MainView).OptionsSelection.InvertSelection = false;
            ((GridView)theListView.MainView).OptionsSelection.EnableAppearanceFocusedCell = false;
            ((GridView)theListView.MainView).OptionsSelection.EnableAppearanceFocusedRow = true;
            ((GridView)theListView.MainView).OptionsSelection.EnableAppearanceHideSelection = true;
            ((GridView)theListView.MainView).OptionsView.ShowIndicator = false;

            theListView.Refresh();
            theMessage.Text = "";
            Refresh();
        }
        /// <summary>
        /// Settings are keyed by namespace plus form name. Missing values fall back to a quarter of
        /// the primary working area for the position and half of it for the size. For example, a
        /// 1920x1040 working area gives location (480, 260) and size 960x520.
        /// </summary>
        private void RestorePersistent()
        {
            using (SettingsStorage lSettings = SettingsStorage.Settings(this.GetType().Namespace + "." + this.Name))
            {
                DesktopLocation = new Point(lSettings.GetInt("Left", (int)Math.Truncate(Screen.PrimaryScreen.WorkingArea.Width * 0.25)),
                                            lSettings.GetInt("Top", (int)Math.Truncate(Screen.PrimaryScreen.WorkingArea.Height * 0.25)));
                Size = new Size(lSettings.GetInt("Width", (int)Math.Truncate(Screen.PrimaryScreen.WorkingArea.Width * 0.5)),
                                            lSettings.GetInt("Height", (int)Math.Truncate(Screen.PrimaryScreen.WorkingArea.Height * 0.5)));

                int myState = lSettings.GetInt("WindowState", (int)FormWindowState.Normal);
                FormWindowState myWindowState;
                // An unknown stored number, and a stored Minimized state, both end up as Normal,
                // so the form never opens minimized.
                if (Enum.IsDefined(typeof(FormWindowState), myState))
                {
                    myWindowState = (FormWindowState)Enum.ToObject(typeof(FormWindowState), myState);
                }
                else
                {
                    myWindowState = FormWindowState.Normal;
                }
                switch (myWindowState)
                {
                    case FormWindowState.Normal:
                    case FormWindowState.Maximized:
                        break;
                    default:
                        myWindowState = FormWindowState.Normal;
                        break;
                }
                WindowState = myWindowState;
            }
        }

        /// <summary>
        /// Nothing is saved while the form is hidden or minimized. The bounds are written only in
        /// Normal state, so a maximized window keeps its last normal bounds.
        /// </summary>
        private void StorePersistent()
        {
            if (Visible)
            {
                if (WindowState == FormWindowState.Normal || WindowState == FormWindowState.Maximized)
                {
                    using (SettingsStorage lSettings = SettingsStorage.Settings(this.GetType().Namespace + "." + this.Name))
                    {
                        lSettings.SetValue("WindowState", (Int32)WindowState);
                        if (WindowState == FormWindowState.Normal)
                        {
                            lSettings.SetValue("Left", DesktopLocation.X);
                            lSettings.SetValue("Top", DesktopLocation.Y);
                            lSettings.SetValue("Width", Width);
                            lSettings.SetValue("Height", Height);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Every mode change immediately refreshes the enabled state of the buttons.
        /// </summary>
        private void SetBusyMode(EnBusyMode aValue)
        {
            fBusyMode = aValue;
            RefreshControlEnabled();
        }
        /// <summary>
        /// When idle, Print and "uncheck all" need at least one checked row, and "check all" needs
        /// fewer checked rows than non-empty documents. For example, 5 available and 3 checked
        /// leaves "check all" enabled. In both busy modes only Stop is enabled.
        /// </summary>
        private void RefreshControlEnabled()
        {
            if (fBusyMode == EnBusyMode.bmIdle)
            {
                int lCount = ((GridView)theListView.MainView).SelectedRowsCount;					//Получить количество отмеченных (выбранных) строк

                thePreView.Enabled = IsPrintableItem();
                thePrint.Enabled = lCount > 0;
                theCheckAll.Enabled = lCount < fCountAvailable;
                theUnCheckAll.Enabled = lCount > 0;
                theStop.Enabled = false;
                theClose.Enabled = true;
                theOptions.Enabled = true;

                thePrint.ToolTip = "Отмечено документов для печати: " + lCount.ToString();
            }
            else
            {
                thePreView.Enabled = false;
                thePrint.Enabled = false;
                theCheckAll.Enabled = false;
                theUnCheckAll.Enabled = false;
                theStop.Enabled = true;
                theClose.Enabled = false;
                theOptions.Enabled = false;
            }
        }
        /// <summary>
        /// Enforces a minimum client area of 400x286 by adding the frame size. The grid leaves 168
        /// px on the right for the 150 px button column and 52 px at the bottom for the bars. For
        /// example, a client area of 795x392 gives a 627x340 grid, bars at y 352 and 372, and
        /// buttons at x 639 spaced 40 px apart. The message label overlaps the bars, and the two
        /// are shown alternately.
        /// </summary>
        private void CreateGroupXtra_Resize(object sender, EventArgs e)
        {
            try
            {
                if (WindowState != FormWindowState.Minimized)
                {
                    Height = Math.Max(Height, 286 + (Height - ClientSize.Height));
                    Width = Math.Max(Width, 400 + (Width - ClientSize.Width));
                    // Width minus the frame width is simply ClientSize.Width; the same holds for
                    // the height below.
                    int lFormWidth = Width - (Width - ClientSize.Width); //внутренняя ширина формы
                    int lFormHeight = Height - (Height - ClientSize.Height);  //внутренняя высота формы
                    theListView.Location = new Point(6, 6);
                    theListView.Size = new Size(lFormWidth - 150 - 18, lFormHeight - 28 - 24);
                    theProgressBar1.Location = new Point(6, theListView.Top + theListView.Height + 6);
                    theProgressBar1.Size = new Size(theListView.Width, 14);
                    theProgressBar2.Location = new Point(6, theProgressBar1.Top + theProgressBar1.Height + 6);
                    theProgressBar2.Size = new Size(theListView.Width, 14);
                    theMessage.Location = new Point(6, theProgressBar1.Top);
                    theMessage.Size = new Size(theListView.Width, 40);

                    thePreView.Location = new Point(theListView.Left + theListView.Width + 6, 6);
                    thePrint.Location = new Point(thePreView.Left, thePreView.Top + 34 + 6);
                    theCheckAll.Location = new Point(thePreView.Left, thePrint.Top + 34 + 6);
                    theUnCheckAll.Location = new Point(thePreView.Left, theCheckAll.Top + 34 + 6);
                    theStop.Location = new Point(thePreView.Left, theUnCheckAll.Top + 34 + 6);
                    theClose.Location = new Point(thePreView.Left, theStop.Top + 34 + 6);
                    theOptions.Location = new Point(thePreView.Left, theClose.Top + 34 + 6);
                }
            }
            catch { }
        }
        /// <summary>
        /// Closing is refused during creation or printing; otherwise the geometry is saved first.
        /// </summary>
        private void CreateGroupXtra_FormClosing(object sender, FormClosingEventArgs e)
        {
            e.Cancel = (fBusyMode != EnBusyMode.bmIdle);
            if (e.Cancel)
            {
                MessageBox.Show("Пока идёт процесс..., закрыть окно невозможно", Text);
            }
            else
            {
                StorePersistent();
            }
        }

        private void thePreView_Click(object sender, EventArgs e)
        {
            DoPreview(((GridView)theListView.MainView).GetFocusedDataRow());
        }

        /// <summary>
        /// The report is rebuilt from the swap-folder Path that DoCreateProcess stored for the row.
        /// Convert.ToInt32 treats a null page count as 0 but throws on other non-numeric text.
        /// </summary>
        private void DoPreview(DataRow Item)
        {
            int lCountPageInReport = Convert.ToInt32(Item.Field<String>("CountPageInReport"));
            if (lCountPageInReport > 0)
            {
                String lPath = Item.Field<String>("Path");

                RENBERIO.Report.Report lReport = new RENBERIO.Report.Report();
                lReport.InitReportFromSwapFolder(lPath);
                lReport.PreView("");
            }
            else
            {
                MessageBox.Show("У выбранного документа 0 страниц." + "\r\n" + "Просматривать нечего.", Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }

        }

        /// <summary>
        /// Printing starts only if at least one printer is installed and the options dialog returns
        /// true; busy mode then blocks the other buttons for the duration.
        /// </summary>
        private void thePrint_Click(object sender, EventArgs e)
        {
            if (fBusyMode != EnBusyMode.bmPrinting)
            {
                if (System.Drawing.Printing.PrinterSettings.InstalledPrinters.Count > 0)
                {
                    if (fPrinterOptions == null)
                    {
                        fPrinterOptions = new PrinterOptions();
                    }
                    if (fPrinterOptions.ExecutePrintOptionsDialogEx(0, 0, Handle, this))
                    {
                        SetBusyMode(EnBusyMode.bmPrinting);
                        DoPrintProcess();
                        SetBusyMode(EnBusyMode.bmIdle);
                    }
                }
                else
                {
                    MessageBox.Show("Не найдено ни одного установленного принтера." + "\r\n" + "Либо принтеры не подключены к данному компьютеру, либо у Вас нет прав на их использование. Печать невозможна.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                }
            }
        }
        /// <summary>
        /// Sends each checked row's document to print in selection order. The first bar counts
        /// documents and the second shows the report engine's steps. Cancel is checked after each
        /// PrintReportEx returns, and the document during which Stop was confirmed is not counted.
        /// For example, with 4 checked and Stop confirmed during the third, the message reports 2
        /// sent.
        /// </summary>
        private void DoPrintProcess()
        {
            DataRow lDataRow;
            String lPath;
            String lCaption = "";

            theProgressBar1.EditValue = theProgressBar1.Properties.Minimum;
            theProgressBar2.EditValue = theProgressBar2.Properties.Minimum;

            theMessage.Visible = false;
            theProgressBar1.Visible = true;
            theProgressBar2.Visible = true;

            theProgressBar1.Properties.Maximum = ((GridView)theListView.MainView).SelectedRowsCount;

            fCancelPressed = false;

            int lCount = 0;

            foreach (int lRowHandle in ((GridView)theListView.MainView).GetSelectedRows())
            {
                lDataRow = ((GridView)theListView.MainView).GetDataRow(lRowHandle);

                lPath = lDataRow.Field<String>("Path");

                // Refreshing and pumping messages here keeps the grid drawn and lets the Stop
                // button be clicked between documents.
                theListView.Refresh();
                Application.DoEvents();

                fReport = new RENBERIO.Report.Report();

                fReport.OnPrintingAborted += fReport_OnPrintingAborted;
                fReport.OnPrintingCompleted += fReport_OnPrintingCompleted;
                fReport.OnPrintingIsCancelPressed += fReport_OnPrintingIsCancelPressed;
                fReport.OnPrintingProgressStep += fReport_OnPrintingProgressStep;
                fReport.OnPrintingStart += fReport_OnPrintingStart;

                // Loads the report prepared during creation from the row's swap folder before
                // printing it with the chosen options.
                fReport.InitReportFromSwapFolder(lPath);

                fReport.PrintReportEx(fPrinterOptions);						//Напечатать отчет

                if (fCancelPressed)
                {
                    lCaption = "На печать отправлено документов: " + lCount.ToString() + ".\r\n" + "Отправка на печать остальных документов прервана пользователем.";
                    break;
                }
                else
                {
                    lCount++;
                    lCaption = "На печать отправлено документов: " + lCount.ToString() + ".";

                    theProgressBar1.EditValue = lCount;

                    theProgressBar1.Refresh();						//Обновление полосы формирования/печати документов
                    Application.DoEvents();
                }
            }

            theProgressBar1.Visible = false;
            theProgressBar2.Visible = false;

            theMessage.Text = lCaption;
            theMessage.Visible = true;
        }

        /// <summary>
        /// Reports an abort message from the engine; the loop still continues with its own cancel
        /// check.
        /// </summary>
        private void fReport_OnPrintingAborted(String aMessage)
        {
            MessageBox.Show(aMessage, Text);
        }

        private void fReport_OnPrintingCompleted()
        {
            theProgressBar2.EditValue = theProgressBar2.Properties.Maximum;

            Application.DoEvents();
        }

        /// <summary>
        /// Hands the current Stop state back to the print engine through the ref parameter.
        /// </summary>
        private void fReport_OnPrintingIsCancelPressed(ref bool rCancel)
        {
            rCancel = fCancelPressed;
        }

        private void fReport_OnPrintingProgressStep(int aStep)
        {
            theProgressBar2.EditValue = aStep;

            Application.DoEvents();
        }

        /// <summary>
        /// Rescales the second bar to the step count the engine announces for this document.
        /// </summary>
        private void fReport_OnPrintingStart(RENBERIO.Report.OtherShared.EnPaintDeviceType aDeviceType, int aStepsCount)
        {
            theProgressBar2.EditValue = theProgressBar2.Properties.Minimum;
            theProgressBar2.Properties.Maximum = aStepsCount;

            Application.DoEvents();
        }

        /// <summary>
        /// An item implementing IPrnProvider is returned as it is. Any other item is cast to string
        /// and parsed as a Guid; the report slot is fetched through the Csla DataPortal and wrapped
        /// in a PrintingDoc. A non-string item throws InvalidCastException, and text that is not a
        /// Guid throws FormatException.
        /// </summary>
        private object GetPrnProviderByDocument(object aDoc)
        {
            object aResult = new object();
            Type[] aIntefaces = aDoc.GetType().GetInterfaces();

            if (aIntefaces.Contains(typeof(IPrnProvider)))
            {
                aResult = aDoc;
            }
            else
            {
                string lIdberchetaslota = (string)aDoc;
                NavigatorReportSlotInfo aReportSlot = DataPortal.Fetch<NavigatorReportSlotInfo>(
                                              new NavigatorReportSlotByIdCriteria(Guid.Parse(lIdberchetaslota)));
                aResult = new DrasaVex.Client.Main.PrintDoc.PrintingDoc(aReportSlot, true);
            }

            return aResult;
        }

        /// <summary>
        /// For each group item it adds a row with zero pages, makes a folder, builds the printable
        /// report, then fills in the page count, name and path. Non-empty documents are checked
        /// automatically. The loop stops on a folder error or on Stop. fCountAvailable is rebuilt
        /// here for later use by RefreshControlEnabled.
        /// </summary>
        private void DoCreateProcess()
        {
            string lDocName;
            int lCount;
            int lCountCreated = 0;
            DrasaVex.Client.Main.Module.Interface.PrintDoc.IPrnProvider lDoc;
            String lPathItem;
            OiXMLDoc lOI = null;
            uint lCountPageInReport;
            String lCaption = "";

            theProgressBar1.EditValue = theProgressBar1.Properties.Minimum;
            theProgressBar2.EditValue = theProgressBar2.Properties.Minimum;

            theMessage.Visible = false;
            theProgressBar1.Visible = true;
            theProgressBar2.Visible = true;

            theProgressBar1.Properties.Maximum = fGroup.Count;

            fCancelPressed = false;
            fCountAvailable = 0;	//Сброс - считаем количество доступных для печати (непустых) документов
            lCount = 0;

            foreach (object item in fGroup)
            {
                lDoc = (IPrnProvider)GetPrnProviderByDocument(item);

                lCount++;

                // Provider items are named by their position plus "_", and string items by their
                // Guid text; the name goes into the hidden DocumentID column and the folder path.
                if (item.GetType().GetInterfaces().Contains(typeof(IPrnProvider)))
                {
                    lDocName = lCount.ToString() + "_";
                }
                else
                {
                    lDocName = (string)item;
                }

                ((DataTable)theListView.DataSource).Rows.Add(lCount,
                                                0,
                                                lDoc.GetAttribute("ИНН", null),
                                                lDoc.GetAttribute("КПП", null),
                                                lDoc.GetAttribute("КНД", null),
                                                "",
                                                lDocName,
                                                "");

                // The row just added has index lCount - 1, used here as its row handle.
                gridView1.MakeRowVisible(lCount - 1);

                Application.DoEvents();

                // For example, the third item given as a Guid string gets the folder prefix
                // followed by "3_<guid>\", and a third provider item gets "3_3_\".
                lPathItem = fPathFolderSwap + lCount.ToString() + "_" + lDocName + "\\";

                // A failure stops the whole run; the caption keeps the count from the previous
                // item.
                if (!mFoldersFiles.CreateFolderWithAnyDeep(lPathItem + @"0\"))
                {
                    MessageBox.Show("Не удалось создать папку для временных файлов" + "\r\n" + "\"" + lPathItem + @"0" + "\"" + ".", Text);

                    break;
                }

                // A document with no print XML gets a row with 0 pages and an empty Path, so it
                // can never be previewed or checked.
                if (lDoc.PrintXML() == null)
                {
                    lCountPageInReport = 0;

                    // The row being filled is always the last one, the row added for this item.
                    DataRow mDataRow = ((DataTable)theListView.DataSource).Rows[((DataTable)theListView.DataSource).Rows.Count - 1];
                    // Only a string item is a slot id; a provider item has no slot, so its row keeps no name.
                    NavigatorReportSlotInfo oi = item is IPrnProvider ? null : DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(Guid.Parse((string)item)));
                    mDataRow.SetField<String>("Name", oi != null ? oi.ReportSlotName : "");
                    mDataRow.SetField<String>("CountPageInReport", lCountPageInReport.ToString());
                    mDataRow.SetField<String>("Path", "");
                }
                else
                {
                    // PrintXML may return a single XmlDocument or a Collection<XmlDocument>; the
                    // first cast that succeeds is used, and for a collection only its first
                    // document is taken.
                    XmlDocument lXmlDocument = null;
                    try
                    {
                        lXmlDocument = (XmlDocument)lDoc.PrintXML();
                    }
                    catch { }
                    if (lXmlDocument == null)
                    {
                        try
                        {
                            lXmlDocument = ((Collection<XmlDocument>)lDoc.PrintXML())[0];
                        }
                        catch { }
                    }

                    // SelectSingleNode on the document finds TemplateDoc only as the root element;
                    // when it is absent the service type stays empty and the SilentCreateOIP path
                    // is used.
                    XmlElement lTemplateDoc = (XmlElement)lXmlDocument.SelectSingleNode("TemplateDoc");
                    string lServiceType = "";
                    if (lTemplateDoc != null)
                    {
                        // GetAttribute returns an empty string for a missing attribute, so the
                        // type stays empty then.
                        dynamic lTempAttribut = lTemplateDoc.GetAttribute("ServiceType");
                        if (lTempAttribut != "")
                        {
                            lServiceType = lTempAttribut.ToString();
                        }
                    }

                    // This path wires no progress events, so the second bar does not move for such
                    // documents; the out page count is not used.
                    if (lServiceType == "B2fromXML")
                    {
                        String lCountPageInDoc = "";
                        lOI = (OiXMLDoc)mDocPrnX.ExportAndSilentCreateOIP(lDoc, lXmlDocument, out lCountPageInDoc, lPathItem);
                    }
                    else
                    {
                        fDocPrn = new VPD();
                        fDocPrn.OnBeginProgress += fDocPrn_OnBeginProgress;
                        fDocPrn.StepChange += fDocPrn_StepChange;
                        fDocPrn.OnEndProgress += fDocPrn_OnEndProgress;

                        lOI = (OiXMLDoc)fDocPrn.SilentCreateOIP(lDoc, lPathItem);
                    }

                    // The grid's page count is taken from the report that was produced, whichever
                    // engine built it.
                    lCountPageInReport = lOI.GetReport().CountPageInReport();

                    DataRow lDataRow = ((DataTable)theListView.DataSource).Rows[((DataTable)theListView.DataSource).Rows.Count - 1];
                    NavigatorReportSlotInfo lNavigatorReportSlotInfo = item is IPrnProvider ? null : DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(Guid.Parse((string)item)));
                    lDataRow.SetField<String>("Name", lNavigatorReportSlotInfo != null ? lNavigatorReportSlotInfo.ReportSlotName : "");
                    lDataRow.SetField<String>("CountPageInReport", lCountPageInReport.ToString());
                    lDataRow.SetField<String>("Path", lPathItem);

                    // After creation, every non-empty document starts checked unless Stop had been
                    // confirmed by this point.
                    if (!fCancelPressed && lOI.GetReport().CountPageInReport() > 0)
                    {
                        int lRowHandle = ((GridView)theListView.MainView).GetRowHandle(((DataTable)theListView.DataSource).Rows.Count - 1);
                        ((GridView)theListView.MainView).SelectRow(lRowHandle);
                    }
                }

                theListView.Refresh();			//Отобразить обновленное количество страниц в формируемом документе

                Application.DoEvents();

                // On Stop, the current document still counts as available if it has pages but is
                // not added to the created count. For example, with 5 items and Stop during the
                // third, where all three are non-empty, the caption says 2 and fCountAvailable is
                // 3.
                if (fCancelPressed)
                {
                    if (lCountPageInReport > 0) fCountAvailable++;
                    lCaption = "Сформировано для печати документов: " + lCountCreated.ToString() + "." + "\r\n" + "Формирование остальных документов прервано пользователем.";
                    break;
                }
                else
                {
                    if (lCountPageInReport > 0)
                    {
                        lCountCreated++;
                        fCountAvailable++;
                    }
                    lCaption = "Сформировано для печати документов: " + lCountCreated.ToString() + ".";
                    // The first bar advances by items processed, including empty ones.
                    theProgressBar1.EditValue = lCount;

                    theProgressBar1.Refresh();						//Обновление полосы формирования/печати документов
                    Application.DoEvents();
                }
            }
            theProgressBar1.Visible = false;
            theProgressBar2.Visible = false;

            theMessage.Text = lCaption;
            theMessage.Visible = true;
        }

        private void fDocPrn_OnBeginProgress(bool aWithProgressBar)
        {
            theProgressBar2.EditValue = theProgressBar2.Properties.Minimum;

            Application.DoEvents();
        }

        /// <summary>
        /// The maximum is reset on every step, and the Stop state is passed back so the builder can
        /// end early.
        /// </summary>
        private void fDocPrn_StepChange(uint StepCount, uint NumberStep, ref bool Cancel)
        {
            theProgressBar2.Properties.Maximum = (int)StepCount;
            theProgressBar2.EditValue = NumberStep;

            theProgressBar2.Refresh();									//Обновление полосы формирования/печати документов

            Application.DoEvents();

            Cancel = fCancelPressed;
        }

        private void fDocPrn_OnEndProgress(RENBERIO.Report.Report aReport)
        {
            theProgressBar2.EditValue = theProgressBar2.Properties.Maximum;

            Application.DoEvents();
        }

        /// <summary>
        /// The geometry is stored before Hide, because StorePersistent does nothing once Visible is
        /// false.
        /// </summary>
        private void theClose_Click(object sender, EventArgs e)
        {
            if (fBusyMode == EnBusyMode.bmIdle)
            {
                StorePersistent();
                Hide();
            }
        }

        /// <summary>
        /// Stop only sets the flag after confirmation; the work actually halts at the next loop
        /// check or engine callback. The dialog shows the first bar's progress and total.
        /// </summary>
        private void theStop_Click(object sender, EventArgs e)
        {
            if (fBusyMode == EnBusyMode.bmCreating)
            {
                if (MessageBox.Show("Сформировано для отправки на печать документов: " + theProgressBar1.EditValue.ToString() + "." + "\r\n" + "Всего заказано формирование документов: " + theProgressBar1.Properties.Maximum.ToString() + "." + "\r\n" + "\r\n" + "Прервать процесс?", Application.ProductName + ": " + "Формирование печатных документов", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    fCancelPressed = true;
                }
            }
            else if (fBusyMode == EnBusyMode.bmPrinting)
            {
                if (MessageBox.Show("На печать отправлено документов: " + theProgressBar1.EditValue.ToString() + "." + "\r\n" + "Отмечено документов для отправки на печать: " + theProgressBar1.Properties.Maximum.ToString() + "." + "\r\n" + "\r\n" + "Прервать процесс?", Application.ProductName + ": " + "Отправка документов на печать", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.Yes)
                {
                    fCancelPressed = true;
                }
            }
        }

        /// <summary>
        /// Marks every unmarked row whose page count is not null, "" or "0", using the loop index
        /// as both row handle and table index.
        /// </summary>
        private void theCheckAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < theListView.MainView.RowCount; i++)
            {
                if (!((GridView)theListView.MainView).IsRowSelected(i))
                {
                    DataRow lDataRow = ((DataTable)theListView.DataSource).Rows[i];
                    String lPageInReport = lDataRow.Field<String>("CountPageInReport");
                    if (!(lPageInReport == null || lPageInReport == "" || lPageInReport == "0"))
                    {
                        ((GridView)theListView.MainView).SelectRow(i);
                    }
                }
            }
        }

        private void theUnCheckAll_Click(object sender, EventArgs e)
        {
            gridView1.ClearSelection();
        }

        private void theOptions_Click(object sender, EventArgs e)
        {
            Options.ShowOptionsForm(true);
        }

        /// <summary>
        /// Gives the style events priority over the selection appearance, so the colors set in
        /// RowCellStyle show through.
        /// </summary>
        private void gridView1_RowStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowStyleEventArgs e)
        {
            e.HighPriority = true;
        }

        /// <summary>
        /// The focused row is highlighted, and text in rows with no pages is greyed: ScrollBar
        /// color when focused, GrayText otherwise. A page count that fails to parse counts as 0 and
        /// is greyed.
        /// </summary>
        private void gridView1_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            int lGridCountPageInReport = 0;

            DataRow lDataRow1 = ((DataTable)theListView.DataSource).Rows[e.RowHandle];
            String lPageInReport = lDataRow1.Field<String>("CountPageInReport");

            Int32.TryParse(lPageInReport, out lGridCountPageInReport);

            DevExpress.XtraGrid.Views.Grid.GridView lGridView = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            if (e.RowHandle == lGridView.FocusedRowHandle)
            {
                e.Appearance.BackColor = SystemColors.Highlight;

                if (lGridCountPageInReport > 0)
                {
                    e.Appearance.ForeColor = SystemColors.HighlightText;
                }
                else
                {
                    e.Appearance.ForeColor = SystemColors.ScrollBar;
                }
            }
            else
            {
                if (lGridCountPageInReport == 0)
                {
                    e.Appearance.ForeColor = SystemColors.GrayText;
                }
            }
        }

        /// <summary>
        /// Tab and Shift+Tab without Ctrl or Alt move focus out of the grid to the next or previous
        /// control. BeginInvoke defers the move until the grid has finished handling the key.
        /// </summary>
        private void theListView_ProcessGridKey(object sender, KeyEventArgs e)
        {
            DevExpress.XtraGrid.GridControl lGridControl = sender as DevExpress.XtraGrid.GridControl;
            DevExpress.XtraGrid.Views.Base.BaseView lBaseView = lGridControl.FocusedView;
            bool IsMoveForward;

            if (e.KeyCode == Keys.Tab)
            {
                if (!e.Shift && !e.Control && !e.Alt)
                {
                    IsMoveForward = true;

                    BeginInvoke(new MethodInvoker(() => this.SelectNextControl(lGridControl, IsMoveForward, true, true, true)));
                }
                else if (e.Shift && !e.Control && !e.Alt)
                {
                    IsMoveForward = false;

                    BeginInvoke(new MethodInvoker(() => this.SelectNextControl(lGridControl, IsMoveForward, true, true, true)));
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// These design-time positions are replaced by CreateGroupXtra_Resize whenever the form is
        /// resized. The timer enabled here does nothing until the modal loop runs.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CreateGroupXtra));
            this.thePreView = new DevExpress.XtraEditors.SimpleButton();
            this.thePrint = new DevExpress.XtraEditors.SimpleButton();
            this.theCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.theUnCheckAll = new DevExpress.XtraEditors.SimpleButton();
            this.theStop = new DevExpress.XtraEditors.SimpleButton();
            this.theClose = new DevExpress.XtraEditors.SimpleButton();
            this.theOptions = new DevExpress.XtraEditors.SimpleButton();
            this.theMessage = new DevExpress.XtraEditors.LabelControl();
            this.theProgressBar1 = new DevExpress.XtraEditors.ProgressBarControl();
            this.theProgressBar2 = new DevExpress.XtraEditors.ProgressBarControl();
            this.theTimer = new System.Windows.Forms.Timer(this.components);
            this.theListView = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            ((System.ComponentModel.ISupportInitialize)(this.theProgressBar1.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theProgressBar2.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            this.SuspendLayout();
            // 
            // thePreView
            // 
            this.thePreView.Image = ((System.Drawing.Image)(resources.GetObject("thePreView.Image")));
            this.thePreView.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.thePreView.ImageToTextIndent = 5;
            this.thePreView.Location = new System.Drawing.Point(633, 21);
            this.thePreView.Name = "thePreView";
            this.thePreView.Size = new System.Drawing.Size(150, 34);
            this.thePreView.TabIndex = 0;
            this.thePreView.Text = "Просмотреть";
            this.thePreView.Click += new System.EventHandler(this.thePreView_Click);
            // 
            // thePrint
            // 
            this.thePrint.Image = ((System.Drawing.Image)(resources.GetObject("thePrint.Image")));
            this.thePrint.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.thePrint.ImageToTextIndent = 5;
            this.thePrint.Location = new System.Drawing.Point(633, 75);
            this.thePrint.Name = "thePrint";
            this.thePrint.Size = new System.Drawing.Size(150, 34);
            this.thePrint.TabIndex = 1;
            this.thePrint.Text = "Печатать отмеченные";
            this.thePrint.Click += new System.EventHandler(this.thePrint_Click);
            // 
            // theCheckAll
            // 
            this.theCheckAll.Location = new System.Drawing.Point(633, 126);
            this.theCheckAll.Name = "theCheckAll";
            this.theCheckAll.Size = new System.Drawing.Size(150, 34);
            this.theCheckAll.TabIndex = 2;
            this.theCheckAll.Text = "Отметить все";
            this.theCheckAll.Click += new System.EventHandler(this.theCheckAll_Click);
            // 
            // theUnCheckAll
            // 
            this.theUnCheckAll.Location = new System.Drawing.Point(633, 175);
            this.theUnCheckAll.Name = "theUnCheckAll";
            this.theUnCheckAll.Size = new System.Drawing.Size(150, 34);
            this.theUnCheckAll.TabIndex = 3;
            this.theUnCheckAll.Text = "Снять все отметки";
            this.theUnCheckAll.Click += new System.EventHandler(this.theUnCheckAll_Click);
            // 
            // theStop
            // 
            this.theStop.Image = ((System.Drawing.Image)(resources.GetObject("theStop.Image")));
            this.theStop.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.theStop.ImageToTextIndent = 5;
            this.theStop.Location = new System.Drawing.Point(633, 225);
            this.theStop.Name = "theStop";
            this.theStop.Size = new System.Drawing.Size(150, 34);
            this.theStop.TabIndex = 4;
            this.theStop.Text = "Остановить";
            this.theStop.Click += new System.EventHandler(this.theStop_Click);
            // 
            // theClose
            // 
            this.theClose.Image = ((System.Drawing.Image)(resources.GetObject("theClose.Image")));
            this.theClose.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftBottom;
            this.theClose.ImageToTextIndent = 5;
            this.theClose.Location = new System.Drawing.Point(633, 276);
            this.theClose.Name = "theClose";
            this.theClose.Size = new System.Drawing.Size(150, 34);
            this.theClose.TabIndex = 5;
            this.theClose.Text = "Закрыть";
            this.theClose.Click += new System.EventHandler(this.theClose_Click);
            // 
            // theOptions
            // 
            this.theOptions.Image = ((System.Drawing.Image)(resources.GetObject("theOptions.Image")));
            this.theOptions.ImageToTextAlignment = DevExpress.XtraEditors.ImageAlignToText.LeftCenter;
            this.theOptions.ImageToTextIndent = 5;
            this.theOptions.Location = new System.Drawing.Point(633, 332);
            this.theOptions.Name = "theOptions";
            this.theOptions.Size = new System.Drawing.Size(150, 34);
            this.theOptions.TabIndex = 6;
            this.theOptions.Text = "Настройки";
            this.theOptions.Click += new System.EventHandler(this.theOptions_Click);
            // 
            // theMessage
            // 
            this.theMessage.Appearance.Options.UseTextOptions = true;
            this.theMessage.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Top;
            this.theMessage.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.theMessage.Location = new System.Drawing.Point(24, 310);
            this.theMessage.Name = "theMessage";
            this.theMessage.Size = new System.Drawing.Size(593, 56);
            this.theMessage.TabIndex = 7;
            this.theMessage.Text = "labelControl1";
            // 
            // theProgressBar1
            // 
            this.theProgressBar1.Location = new System.Drawing.Point(24, 310);
            this.theProgressBar1.Name = "theProgressBar1";
            this.theProgressBar1.Size = new System.Drawing.Size(593, 18);
            this.theProgressBar1.TabIndex = 8;
            // 
            // theProgressBar2
            // 
            this.theProgressBar2.Location = new System.Drawing.Point(24, 347);
            this.theProgressBar2.Name = "theProgressBar2";
            this.theProgressBar2.Size = new System.Drawing.Size(593, 18);
            this.theProgressBar2.TabIndex = 9;
            // 
            // theTimer
            // 
            this.theTimer.Enabled = true;
            this.theTimer.Tick += new System.EventHandler(this.theTimer_Tick);
            // 
            // theListView
            // 
            this.theListView.Location = new System.Drawing.Point(24, 21);
            this.theListView.MainView = this.gridView1;
            this.theListView.Name = "theListView";
            this.theListView.Size = new System.Drawing.Size(593, 271);
            this.theListView.TabIndex = 10;
            this.theListView.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
            this.theListView.ProcessGridKey += new System.Windows.Forms.KeyEventHandler(this.theListView_ProcessGridKey);
            // 
            // gridView1
            // 
            this.gridView1.GridControl = this.theListView;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowGroupPanel = false;
            this.gridView1.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.gridView1_RowClick);
            this.gridView1.RowCellStyle += new DevExpress.XtraGrid.Views.Grid.RowCellStyleEventHandler(this.gridView1_RowCellStyle);
            this.gridView1.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.gridView1_RowStyle);
            this.gridView1.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.gridView1_SelectionChanged);
            this.gridView1.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gridView1_FocusedRowChanged);
            // 
            // CreateGroupXtra
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.ClientSize = new System.Drawing.Size(795, 392);
            this.Controls.Add(this.theListView);
            this.Controls.Add(this.theProgressBar2);
            this.Controls.Add(this.theProgressBar1);
            this.Controls.Add(this.theMessage);
            this.Controls.Add(this.theOptions);
            this.Controls.Add(this.theClose);
            this.Controls.Add(this.theStop);
            this.Controls.Add(this.theUnCheckAll);
            this.Controls.Add(this.theCheckAll);
            this.Controls.Add(this.thePrint);
            this.Controls.Add(this.thePreView);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "CreateGroupXtra";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Формирование и печать группы документов";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.CreateGroupXtra_FormClosing);
            this.Resize += new System.EventHandler(this.CreateGroupXtra_Resize);
            ((System.ComponentModel.ISupportInitialize)(this.theProgressBar1.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theProgressBar2.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
