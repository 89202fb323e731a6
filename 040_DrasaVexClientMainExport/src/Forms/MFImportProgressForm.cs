/*
 * Shows a modal progress grid for a batch import of several files, lets the user stop the import,
 * and afterwards opens the import log. Execute creates the form, and IntExecute binds an empty
 * TImportingFile list to the grid and shows the form modally. A one-millisecond timer then fires
 * once inside the dialog's message loop and passes the file names, with the form itself as
 * progress host, to the importer. The importer reports back through the
 * IMultiFilesImportProgressHost members, which add, update or remove rows and keep the
 * ImportResult. The form moves through Initializing, Processing and Completed, and that state
 * decides what Cancel does and which log buttons are shown.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

using DrasaVex.Client.Main.Export.Import;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export.Forms
{
    /// <summary>
    /// The host interface is implemented explicitly, so its callbacks can only be reached through
    /// an IMultiFilesImportProgressHost reference, such as the one handed to the importer.
    /// </summary>
    public class MFImportProgressForm : DevExpress.XtraEditors.XtraForm, IMultiFilesImportProgressHost
    {
        #region Inner Declarations

        /// <summary>
        /// Assigned to Name in InitializeComponent.
        /// </summary>
        private const string cFormName = "MFImportProgressForm";

        /// <summary>
        /// One grid row. The grid columns bind by FieldName to the computed properties
        /// LocalFileName, Folder, DocInfo, State and StateType, so renaming any of them silently
        /// empties its column.
        /// </summary>
        internal class TImportingFile
        {
            // Описание одной строки на форме
            public EnRowType RowType;

            // Поля для типа строки "файл"
            public ImportedFile ImFile;  // ссылка на загружаемый файл 
            public EnMFImportFileState ImState; // состояние загрузки файла

            // Поля для типа строки "сообщение"
            public string Message;

            // Содержимое строки таблицы (рассчитывается)
            public string LocalFileName
            {
                get
                {
                    switch (RowType)
                    {
                        case EnRowType.File:
                            // A file row shows only the name and extension. A row without ImFile
                            // shows an empty string.
                            return ImFile != null ? ImFile.FileName.SplitFileName(EnSplitFilePart.NameAndExt) : "";

                        case EnRowType.Message:
                            // A message row puts its text in the first column, so the final
                            // summary appears under the file name header.
                            return Message;

                        default:
                            return "";
                    }
                }
            }

            public string Folder
            {
                get
                {
                    switch (RowType)
                    {
                        case EnRowType.File:
                            return ImFile != null ? ImFile.FileName.SplitFileName(EnSplitFilePart.Path) : "";

                        default:
                            return "";
                    }
                }
            }

            /// <summary>
            /// Returns null, not an empty string, for message rows, rows without a file, and
            /// documents whose subject list is not yet available.
            /// </summary>
            public string DocInfo
            {
                get
                {
                    string lDocInfo = null;
                    if ((RowType == EnRowType.File) && (ImFile != null))
                    {
                        // A sub-file gets a fixed note, because its data belongs to a document
                        // loaded from another file.
                        if (ImFile.Type == EnImportedFileType.SubFile)
                        {
                            lDocInfo = "Дочерний файл. Содержит часть сведений документа, загружаемого из другого файла.";
                        }
                        else
                        {
                            // Any other file reads its summary from the document of its parent
                            // unit, once that document and its subject list exist.
                            if ((ImFile.Parent.Doc != null) && (ImFile.Parent.Doc.Subjects != null))
                            {
                                lDocInfo = ImFile.Parent.Doc.Subjects.GetShortInfoText();
                            }
                        }
                    }
                    return lDocInfo;
                }
            }

            public string State
            {
                get
                {
                    switch (RowType)
                    {
                        case EnRowType.File:
                            switch (ImState)
                            {
                                case EnMFImportFileState.None:
                                    return "";

                                case EnMFImportFileState.Importing:
                                    return "Идет загрузка ...";

                                case EnMFImportFileState.Saving:
                                    return "Сохранение документа ...";

                                case EnMFImportFileState.Completed:
                                    // The completed text comes from the parent unit's conclusion,
                                    // so files that share a parent show the same result.
                                    return (ImFile != null) ? ImFile.Parent.GetConclusionText(false) : "";
                                                           
                                default:
                                    return "";
                            }

                        default:
                            return "";
                    }
                }
            }

            /// <summary>
            /// Numeric code for the hidden StateType column: 0 for idle, message or unknown rows, 1
            /// while importing or saving, and 2 or 3 once completed. The two format rules in
            /// InitializeComponent colour the State cell green for 2 and red for 3.
            /// </summary>
            public int StateType
            {
                get
                {
                    switch (RowType)
                    {
                        case EnRowType.File:
                            switch (ImState)
                            {
                                case EnMFImportFileState.None:
                                    return 0;

                                case EnMFImportFileState.Importing:
                                case EnMFImportFileState.Saving:
                                    return 1;

                                case EnMFImportFileState.Completed:
                                    // Example: a completed file whose parent has IsImported true
                                    // yields 2 and green text. With IsImported false it yields 3
                                    // and red text.
                                    return (ImFile != null) ? (ImFile.Parent.IsImported ? 2 : 3) : 0;

                                default:
                                    return 0;
                            }

                        default:
                            return 0;
                    }
                }
            }
        }

        /// <summary>
        /// Tells apart file rows, which use ImFile and ImState, from summary message rows, which
        /// use Message.
        /// </summary>
        internal enum EnRowType
        {
            None,
            File,
            Message
        }

        /// <summary>
        /// Phase of the form. The Cancel button and the visibility of the log buttons switch on it.
        /// </summary>
        private enum EnState
        {
            Initializing,
            Processing,
            Completed
        }

        /// <summary>
        /// The grid's data source. Rows are added and removed in this same list and the view is
        /// refreshed, because the binding is set only once in IntExecute.
        /// </summary>
        private List<TImportingFile> fFiles;
        /// <summary>
        /// Nesting counter. RefreshControls does nothing while it is above zero. The constructor
        /// raises it around InitializeComponent so events raised while controls are built do not
        /// refresh.
        /// </summary>
        private int fRefreshLocksCount;
        private List<string> fFileNames;
        private MultiFilesImporter fImporter;
        /// <summary>
        /// Set by ImportResultCreated. While it is null, the log windows and the summary row are
        /// skipped.
        /// </summary>
        private ImportResult fImResult;
        private EnState fState;
        /// <summary>
        /// Set by the Cancel button during Processing. Read, and cleared on refusal, by
        /// IsCancelPressed.
        /// </summary>
        private bool fCancelPressed;

        #endregion
        #region Methods

        /// <summary>
        /// Entry point. It returns only after the dialog closes, and the using block then disposes
        /// the form.
        /// </summary>
        internal static void Execute(List<string> aFileNames, MultiFilesImporter aImporter)
        {
            using (MFImportProgressForm lForm = new MFImportProgressForm())
            {
                lForm.IntExecute(aFileNames, aImporter);
            }
        }

        private void IntExecute(List<string> aFileNames, MultiFilesImporter aImporter)
        {
            fFileNames = aFileNames;
            fImporter = aImporter;

            fFiles = new List<TImportingFile>();
            // Binding the still empty list now lets the host callbacks fill it and then only
            // refresh the view.
            theFiles.DataSource = fFiles;

            fCancelPressed = false;
            theCancel.Enabled = true;

            SetState(EnState.Initializing);

            // The timer is enabled before ShowDialog so the import starts from inside the modal
            // loop, after the form is visible. ShowDialog blocks until Close.
            theModalTimer.Enabled = true;

            ShowDialog();   // модально запускаем форму и ждем ее завершения

            // After the dialog returns, the timer is stopped and the references are dropped. The
            // grid list stays on the disposed form.
            theModalTimer.Enabled = false;

            fFileNames = null;
            fImporter = null;
        }

        private MFImportProgressForm()
        {
            fRefreshLocksCount++;
            InitializeComponent();
            fRefreshLocksCount--;
        }

        // Событие для формы, чтобы она запустила загрузку файлов на выполнение
        private void theModalTimer_Tick(object sender, EventArgs e)
        {
            // Disabling first makes the handler run once. The import runs synchronously here, so
            // SetState(Completed) runs only after IntImportFiles returns.
            theModalTimer.Enabled = false;

            SetState(EnState.Processing);

            fImporter.IntImportFiles(fFileNames, this);  // запуск загрузки файлов

            SetState(EnState.Completed);
        }

        //------------------------------- RefreshControls

        private void RefreshControls()
        {
            // Acts only in Completed. It enables the per-file log button only when the focused row
            // is a file row; message rows disable it.
            if (!IsRefreshLocked())
            {
                if (fState == EnState.Completed)
                {
                    TImportingFile lItem = GetSelectedItem();

                    theOpenSelectedFileLog.Enabled = (lItem != null) && (lItem.ImFile != null);
                }
            }
        }

        //------------------------------- SetState

        private void SetState(EnState aState)
        {
            fState = aState;

            switch (fState)
            {
                case EnState.Initializing:
                    theCancel.Text = "Закрыть";
                    theCancel.Enabled = true;

                    theOpenLogReport.Visible = false;
                    theOpenSelectedFileLog.Visible = false;
                    break;

                // Processing leaves Enabled untouched, keeping the value set in IntExecute.
                case EnState.Processing:
                    theCancel.Text = "Остановить";

                    theOpenLogReport.Visible = false;
                    theOpenSelectedFileLog.Visible = false;
                    break;

                case EnState.Completed:
                    theCancel.Text = "Закрыть";
                    theCancel.Enabled = true;

                    theOpenLogReport.Visible = true;
                    theOpenSelectedFileLog.Visible = true;

                    // Updates the per-file button for the row focused when the import ends.
                    RefreshControls();
                    break;

                default:
                    break;
            }
        }

        //------------------------------- RefreshLock

        private void LockRefresh()
        {
            fRefreshLocksCount++;
        }

        /// <summary>
        /// Refreshes the controls once the last nested lock is released, when the count returns to
        /// zero.
        /// </summary>
        private void UnlockRefresh()
        {
            fRefreshLocksCount--;
            if (fRefreshLocksCount == 0)
            {
                RefreshControls();
            }
        }

        private bool IsRefreshLocked()
        {
            return (fRefreshLocksCount > 0);
        }

        //------------------------------- Обработка нажатия пользователем кнопок

        private void theCancel_Click(object sender, EventArgs e)
        {
            // In Initializing, stopping the timer means the import never starts. In Processing,
            // the click only raises a flag, and the import stops when the importer next calls
            // IsCancelPressed. In Completed, the click just closes the form.
            switch (fState)
            {
                case EnState.Initializing:
                    theModalTimer.Enabled = false;
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;

                case EnState.Processing: // останавливаем загрузку
                    fCancelPressed = true;
                    theCancel.Enabled = false;
                    // Repaints the disabled button at once, because the UI thread is busy running
                    // the import.
                    theCancel.Refresh();
                    break;

                case EnState.Completed: // закрываем форму
                    DialogResult = DialogResult.Cancel;
                    Close();
                    break;

                default:
                    break;
            }
        }

        #region IMultiFilesImportProgressHost

        //------------------------------- IMultiFilesImportProgressHost

        bool IMultiFilesImportProgressHost.IsCancelPressed()
        {
            // DoEvents processes pending messages so that clicks reach theCancel_Click during the
            // synchronous import. The form responds only as often as the importer calls this.
            Application.DoEvents();
            if (fCancelPressed) // была нажата пользователем кнопка "Отменить"
            {
                // Asks for confirmation, and a Yes answer returns true. A No answer clears the
                // flag and re-enables the button so the user can cancel again later.
                if (OiDialogs.YesNoMsgBox("Остановить загрузку файлов?", "Загрузка",
                    MessageBoxDefaultButton.Button1))
                {
                    return true;
                }

                fCancelPressed = false;
                theCancel.Enabled = true;
                theCancel.Refresh();
            }

            return false;
        }


        //------------------------------- Работа с массивом TImportingFile

        private TImportingFile FindImportingFile(ImportedFile aImFile)
        {
            // Matches by reference identity. Message rows have a null ImFile and never match a
            // non-null file.
            return fFiles.FirstOrDefault((x) => ReferenceEquals(x.ImFile, aImFile));
        }

        /// <summary>
        /// Gives the position in fFiles, which is the data source index that GetRowHandle expects.
        /// </summary>
        private int FindImportingFileIndex(ImportedFile aImFile)
        {
            int lIndex = -1;
            foreach (TImportingFile x in fFiles)
            {
                lIndex++;
                if (ReferenceEquals(x.ImFile, aImFile))
                {
                    return lIndex;
                }
            }

            return -1;
        }


        //------------------------------- Обработка событий загрузчика файлов

        // Создан объект результатов загрузки
        void IMultiFilesImportProgressHost.ImportResultCreated(ImportResult aImResult)
        {
            fImResult = aImResult;
        }

        // Начинается загрузка файла
        void IMultiFilesImportProgressHost.FileAdded(ImportedFile aImFile, EnMFImportFileState aState)
        {
            // Appends a row and focuses it, so the grid follows the file currently being loaded.
            TImportingFile lItem = new TImportingFile { RowType = EnRowType.File, ImFile = aImFile, ImState = aState };
            fFiles.Add(lItem);

            RefetchList();
            MoveCursorToRow(fFiles.Count - 1);
        }

        // Удаляем из таблицы неудачный вариант файла
        void IMultiFilesImportProgressHost.FileRemoved(ImportedFile aImFile)
        {
            TImportingFile lItem = FindImportingFile(aImFile);
            if (lItem != null)
            {
                // Removes every row referring to this file, not only the first one found.
                fFiles.RemoveAll((x) => ReferenceEquals(x.ImFile, aImFile));
                RefetchList();
            }
        }

        // Загрузка файла переходит на следующую стадию
        void IMultiFilesImportProgressHost.FileChanged(ImportedFile aImFile, EnMFImportFileState aState)
        {
            TImportingFile lItem = FindImportingFile(aImFile);
            if (lItem != null)
            {
                lItem.ImState = aState;
                // A second scan finds the position needed to repaint just this row.
                int lIndex = FindImportingFileIndex(aImFile);
                RefetchRow(lIndex);
            }
        }

        // Загрузка всех файлов завершена
        void IMultiFilesImportProgressHost.BatchCompleted()
        {
            // Appends a closing message row. If ImportResultCreated was never called, no row is
            // added.
            string lText = null;
            if (fImResult == null)
            {
                lText = null;
            }
            else 
            {
                if (fImResult.AbortedByUser)
                {
                    lText = "Загрузка остановлена.";
                }
                else
                {
                    lText = "Загрузка завершена.";
                }
            }
                
            if (lText.NotNullOrEmpty())
            {
                TImportingFile lItem = new TImportingFile { RowType = EnRowType.Message, Message = lText };
                fFiles.Add(lItem);

                RefetchList();
                MoveCursorToRow(fFiles.Count - 1);
            }
        }

        #endregion


        #region Grid Control Operations

        // Обновление содержимого таблицы на экране из массива TImportingFile
        private DevExpress.XtraGrid.Views.Grid.GridView FilesView
        {
            // The main view cast to the grid view type that offers row handles and focus.
            get { return (DevExpress.XtraGrid.Views.Grid.GridView)theFiles.MainView; }
        }

        /// <summary>
        /// RefreshData rereads the list after adds and removes. Refresh repaints immediately, since
        /// no message loop runs between importer callbacks.
        /// </summary>
        private void RefetchList()
        {
            FilesView.RefreshData();
            theFiles.Refresh();
        }

        /// <summary>
        /// Converts the data index to a row handle and rereads that row's computed properties.
        /// </summary>
        private void RefetchRow(int aIndex)
        {
            int lHandle = FilesView.GetRowHandle(aIndex);
            FilesView.RefreshRow(lHandle);
        }

        /// <summary>
        /// Changing the focused row raises FocusedRowChanged, which calls RefreshControls.
        /// </summary>
        private void MoveCursorToRow(int aIndex)
        {
            int lHandle = FilesView.GetRowHandle(aIndex);

            FilesView.FocusedRowHandle = lHandle;
            FilesView.SelectRow(lHandle);
            theFiles.Refresh();
        }

        // Возвращает индекс строки в массиве TImportingFile, соответствующий строке
        // в DevExpress GridControl, которую пользователь выделил курсором.
        // Если пользователь не выделил ни одной строки, то вернет -1
        private int GetSelectedRowIndex()
        {
            return FilesView.GetFocusedDataSourceRowIndex();
        }

        // Возвращает структуру TImportingFile, отражаемую в строке DevExpress GridControl,
        // которую пользователь выделил курсором.
        // Если пользователь не выделил ни одной строки, то вернет null
        private TImportingFile GetSelectedItem()
        {
            int lIndex = GetSelectedRowIndex();
            // Guards against -1, returned when nothing is focused, and against indices outside the
            // list.
            if ((lIndex >= 0) && (lIndex < fFiles.Count))
            {
                return fFiles[lIndex];
            }

            return null;
        }

        #endregion
        #region Log Reports

        // Открываем отчет по всему протоколу загрузки
        private void theOpenLogReport_Click(object sender, EventArgs e)
        {
            OpenLogWindow();
        }

        /// <summary>
        /// Builds the HTML and plain text reports from the same result, and passes both to the log
        /// browser.
        /// </summary>
        private void OpenLogWindow()
        {
            if (fImResult != null)
            {
                string lTextHtml = fImResult.BuildLogReportText(ExchangeReportFormat.Html, null);
                string lTextTxt = fImResult.BuildLogReportText(ExchangeReportFormat.Text, null);

                LogBrowserForm.Execute(lTextHtml, lTextTxt, "Отчет по результатам загрузки");
            }
        }

        /// <summary>
        /// The report is built for aFile.Parent, so a sub-file shows the log of its parent unit.
        /// </summary>
        private void OpenLogWindowForFile(ImportedFile aFile)
        {
            if (fImResult != null)
            {
                string lTextHtml = fImResult.BuildLogReportForUnit(ExchangeReportFormat.Html, aFile.Parent, null);
                string lTextTxt = fImResult.BuildLogReportForUnit(ExchangeReportFormat.Text, aFile.Parent, null);

                LogBrowserForm.Execute(lTextHtml, lTextTxt, "Отчет по результатам загрузки выделенного файла");
            }
        }

        /// <summary>
        /// Works only after the import has finished, and only for file rows.
        /// </summary>
        private void OpenLogForSelectedFile()
        {
            if (fState != EnState.Completed)
            {
                return;
            }

            TImportingFile lItem = GetSelectedItem();
            if (lItem == null)
            {
                return;
            }

            if (lItem.ImFile == null)
            {
                return;
            }

            OpenLogWindowForFile(lItem.ImFile);
        }

        private void theFilesView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
        {
            // Only a double click, or a click with more clicks, opens the log. Single clicks just
            // move the focus.
            if (e.Clicks > 1)
            {
                OpenLogForSelectedFile();
            }
        }

        private void theOpenSelectedFileLog_Click(object sender, EventArgs e)
        {
            OpenLogForSelectedFile();
        }

        private void theFilesView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            RefreshControls();
        }

        #endregion
        #endregion
        #region Designer

        private System.ComponentModel.IContainer components = null;

        private DevExpress.XtraEditors.PanelControl theBottomPanel;
        private DevExpress.XtraEditors.SeparatorControl theBottomSeparator;
        private DevExpress.XtraEditors.SimpleButton theCancel;
        private DevExpress.XtraGrid.GridControl theFiles;
        private DevExpress.XtraGrid.Views.Grid.GridView theFilesView;
        private DevExpress.XtraGrid.Columns.GridColumn theColFileName;
        private DevExpress.XtraGrid.Columns.GridColumn theColFolder;
        private DevExpress.XtraGrid.Columns.GridColumn theColDocInfo;
        private DevExpress.XtraGrid.Columns.GridColumn theColState;
        private System.Windows.Forms.Timer theModalTimer;
        private DevExpress.XtraGrid.Columns.GridColumn theStateType;
        private DevExpress.Utils.Behaviors.BehaviorManager behaviorManager1;
        private DevExpress.XtraEditors.SimpleButton theOpenLogReport;
        private DevExpress.XtraEditors.SimpleButton theOpenSelectedFileLog;

        /// <summary>
        /// Disposes the designer container; the grid and buttons are disposed through the form's
        /// Controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Grid columns bind to TImportingFile properties through FieldName. theStateType is never
        /// set Visible and only drives the green rule for value 2 and the red rule for value 3 on
        /// theColState. The timer interval of 1 ms makes it fire as soon as the modal loop starts.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MFImportProgressForm));
            DevExpress.XtraGrid.GridFormatRule gridFormatRule1 = new DevExpress.XtraGrid.GridFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleValue formatConditionRuleValue1 = new DevExpress.XtraEditors.FormatConditionRuleValue();
            DevExpress.XtraGrid.GridFormatRule gridFormatRule2 = new DevExpress.XtraGrid.GridFormatRule();
            DevExpress.XtraEditors.FormatConditionRuleValue formatConditionRuleValue2 = new DevExpress.XtraEditors.FormatConditionRuleValue();
            this.theStateType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColState = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theBottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.theOpenSelectedFileLog = new DevExpress.XtraEditors.SimpleButton();
            this.theOpenLogReport = new DevExpress.XtraEditors.SimpleButton();
            this.theCancel = new DevExpress.XtraEditors.SimpleButton();
            this.theBottomSeparator = new DevExpress.XtraEditors.SeparatorControl();
            this.theFiles = new DevExpress.XtraGrid.GridControl();
            this.theFilesView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.theColFileName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColFolder = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theColDocInfo = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theModalTimer = new System.Windows.Forms.Timer();
            this.behaviorManager1 = new DevExpress.Utils.Behaviors.BehaviorManager();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).BeginInit();
            this.theBottomPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFiles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFilesView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).BeginInit();
            this.SuspendLayout();
            // 
            // theStateType
            // 
            this.theStateType.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.theStateType.FieldName = "StateType";
            this.theStateType.Name = "theStateType";
            // 
            // theColState
            // 
            this.theColState.Caption = "Состояние/результат загрузки";
            this.theColState.FieldName = "State";
            this.theColState.Name = "theColState";
            this.theColState.Visible = true;
            this.theColState.VisibleIndex = 3;
            this.theColState.Width = 451;
            // 
            // theBottomPanel
            // 
            this.theBottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.theBottomPanel.Controls.Add(this.theOpenSelectedFileLog);
            this.theBottomPanel.Controls.Add(this.theOpenLogReport);
            this.theBottomPanel.Controls.Add(this.theCancel);
            this.theBottomPanel.Controls.Add(this.theBottomSeparator);
            this.theBottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.theBottomPanel.Location = new System.Drawing.Point(0, 523);
            this.theBottomPanel.Name = "theBottomPanel";
            this.theBottomPanel.Size = new System.Drawing.Size(1169, 59);
            this.theBottomPanel.TabIndex = 2;
            // 
            // theOpenSelectedFileLog
            // 
            this.theOpenSelectedFileLog.Location = new System.Drawing.Point(279, 10);
            this.theOpenSelectedFileLog.Name = "theOpenSelectedFileLog";
            this.theOpenSelectedFileLog.Size = new System.Drawing.Size(266, 42);
            this.theOpenSelectedFileLog.TabIndex = 2;
            this.theOpenSelectedFileLog.Text = "Открыть протокол по выделенному файлу";
            this.theOpenSelectedFileLog.Visible = false;
            this.theOpenSelectedFileLog.Click += new System.EventHandler(this.theOpenSelectedFileLog_Click);
            // 
            // theOpenLogReport
            // 
            this.theOpenLogReport.Image = ((System.Drawing.Image)(resources.GetObject("theOpenLogReport.Image")));
            this.theOpenLogReport.Location = new System.Drawing.Point(12, 10);
            this.theOpenLogReport.Name = "theOpenLogReport";
            this.theOpenLogReport.Size = new System.Drawing.Size(250, 42);
            this.theOpenLogReport.TabIndex = 1;
            this.theOpenLogReport.Text = "Открыть весь протокол загрузки";
            this.theOpenLogReport.Click += new System.EventHandler(this.theOpenLogReport_Click);
            // 
            // theCancel
            // 
            this.theCancel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.theCancel.Image = ((System.Drawing.Image)(resources.GetObject("theCancel.Image")));
            this.theCancel.Location = new System.Drawing.Point(1019, 10);
            this.theCancel.Name = "theCancel";
            this.theCancel.Size = new System.Drawing.Size(138, 42);
            this.theCancel.TabIndex = 3;
            this.theCancel.Text = "Отменить";
            this.theCancel.Click += new System.EventHandler(this.theCancel_Click);
            // 
            // theBottomSeparator
            // 
            this.theBottomSeparator.Dock = System.Windows.Forms.DockStyle.Top;
            this.theBottomSeparator.Location = new System.Drawing.Point(0, 0);
            this.theBottomSeparator.Name = "theBottomSeparator";
            this.theBottomSeparator.Padding = new System.Windows.Forms.Padding(0);
            this.theBottomSeparator.Size = new System.Drawing.Size(1169, 10);
            this.theBottomSeparator.TabIndex = 3;
            this.theBottomSeparator.TabStop = false;
            // 
            // theFiles
            // 
            this.theFiles.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                | System.Windows.Forms.AnchorStyles.Left)
                | System.Windows.Forms.AnchorStyles.Right)));
            this.theFiles.Location = new System.Drawing.Point(0, 0);
            this.theFiles.MainView = this.theFilesView;
            this.theFiles.Margin = new System.Windows.Forms.Padding(0);
            this.theFiles.Name = "theFiles";
            this.theFiles.Size = new System.Drawing.Size(1169, 520);
            this.theFiles.TabIndex = 0;
            this.theFiles.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theFilesView});
            // 
            // theFilesView
            // 
            this.theFilesView.Appearance.HorzLine.BackColor = System.Drawing.SystemColors.ControlLight;
            this.theFilesView.Appearance.HorzLine.Options.UseBackColor = true;
            this.theFilesView.Appearance.VertLine.BackColor = System.Drawing.SystemColors.ControlLight;
            this.theFilesView.Appearance.VertLine.Options.UseBackColor = true;
            this.theFilesView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColFileName,
            this.theColFolder,
            this.theColDocInfo,
            this.theColState,
            this.theStateType});
            gridFormatRule1.Column = this.theStateType;
            gridFormatRule1.ColumnApplyTo = this.theColState;
            gridFormatRule1.Name = "FmtGoodState";
            formatConditionRuleValue1.Condition = DevExpress.XtraEditors.FormatCondition.Equal;
            formatConditionRuleValue1.PredefinedName = "Green Text";
            formatConditionRuleValue1.Value1 = "2";
            gridFormatRule1.Rule = formatConditionRuleValue1;
            gridFormatRule2.Column = this.theStateType;
            gridFormatRule2.ColumnApplyTo = this.theColState;
            gridFormatRule2.Name = "FmtBadState";
            formatConditionRuleValue2.Condition = DevExpress.XtraEditors.FormatCondition.Equal;
            formatConditionRuleValue2.PredefinedName = "Red Text";
            formatConditionRuleValue2.Value1 = "3";
            gridFormatRule2.Rule = formatConditionRuleValue2;
            this.theFilesView.FormatRules.Add(gridFormatRule1);
            this.theFilesView.FormatRules.Add(gridFormatRule2);
            this.theFilesView.GridControl = this.theFiles;
            this.theFilesView.Name = "theFilesView";
            this.theFilesView.OptionsBehavior.Editable = false;
            this.theFilesView.OptionsBehavior.ReadOnly = true;
            this.theFilesView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theFilesView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theFilesView.OptionsView.ShowGroupPanel = false;
            this.theFilesView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theFilesView_RowClick);
            this.theFilesView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.theFilesView_FocusedRowChanged);
            // 
            // theColFileName
            // 
            this.theColFileName.Caption = "Имя файла";
            this.theColFileName.FieldName = "LocalFileName";
            this.theColFileName.Name = "theColFileName";
            this.theColFileName.Visible = true;
            this.theColFileName.VisibleIndex = 0;
            this.theColFileName.Width = 219;
            // 
            // theColFolder
            // 
            this.theColFolder.Caption = "Папка";
            this.theColFolder.FieldName = "Folder";
            this.theColFolder.Name = "theColFolder";
            this.theColFolder.Visible = true;
            this.theColFolder.VisibleIndex = 1;
            this.theColFolder.Width = 134;
            // 
            // theColDocInfo
            // 
            this.theColDocInfo.Caption = "Сведения о документе в файле";
            this.theColDocInfo.FieldName = "DocInfo";
            this.theColDocInfo.Name = "theColDocInfo";
            this.theColDocInfo.Visible = true;
            this.theColDocInfo.VisibleIndex = 2;
            this.theColDocInfo.Width = 263;
            // 
            // theModalTimer
            // 
            this.theModalTimer.Interval = 1;
            this.theModalTimer.Tick += new System.EventHandler(this.theModalTimer_Tick);
            // 
            // MFImportProgressForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1169, 582);
            this.Controls.Add(this.theFiles);
            this.Controls.Add(this.theBottomPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new System.Drawing.Size(900, 400);
            this.Name = cFormName;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Загрузка файлов";
            ((System.ComponentModel.ISupportInitialize)(this.theBottomPanel)).EndInit();
            this.theBottomPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theBottomSeparator)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFiles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theFilesView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.behaviorManager1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
