/*
 * Shows a modal summary after an export, a check or a warrant export: a success or failure image,
 * a message built from the result's error level, file count and folder, and buttons to open the
 * folder, view the files or open the log report. The static entry points create a form in a using
 * block. The private IntExecute overloads store the action and the result object in fields, fill
 * the controls through DistributeValues and then show the dialog. Because ActionSwitch reads
 * fAction to pick each text variant, fAction must be set before DistributeValues runs. After the
 * dialog is open, the click handlers read fLog first and then fLogFile to decide what to open.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.IO;
using DrasaVex.Enums;
using DrasaVex.CoreLib;
using DevExpress.XtraEditors;

namespace DrasaVex.Client.Main.Export
{
    public partial class ExportOneResultsForm : XtraForm
    {
        /// <summary>
        /// Selects which text ActionSwitch returns and whether the folder and file buttons are
        /// enabled; Check disables both.
        /// </summary>
        public enum EnAction { Export, Check, WarrantExport }

        private const string cFormName = "ExportOneResultsForm";

        /// <summary>
        /// Shows the dialog for a finished export described by an ExportResult; the form is
        /// disposed once the modal dialog returns.
        /// </summary>
        public static void ExecuteAfterExport(ExportResult aLog)
        {
            using (ExportOneResultsForm aForm = new ExportOneResultsForm())
                aForm.IntExecute(EnAction.Export, aLog);
        }

        /// <summary>
        /// For a check whose result has no error to show but whose maximum error level is above
        /// None, the log report opens instead of this dialog; in every other case the dialog is
        /// shown with the Check texts.
        /// </summary>
        public static void ExecuteAfterCheck(ExportResult aLog)
        {
            if (ShouldShowLogDirectly(aLog))
            {
                OpenLogWindow(aLog);
                return;
            }
            using (ExportOneResultsForm aForm = new ExportOneResultsForm())
                aForm.IntExecute(EnAction.Check, aLog);
        }
        /// <summary>
        /// Warrant export works from a single ExportedFile, so the ExportedFile overloads of
        /// IntExecute and DistributeValues are used.
        /// </summary>
        public static void ExecuteAfterWarrantExport(ExportedFile aLog)
        {
            using (ExportOneResultsForm aForm = new ExportOneResultsForm())
                aForm.IntExecute(EnAction.WarrantExport, aLog);
        }

        /// <summary>
        /// fAction is assigned first because DistributeValues depends on it through ActionSwitch.
        /// ShowDialog blocks until the form closes, and its owner is Application.OpenForms[0], so
        /// at least one form must already be open or the index throws.
        /// </summary>
        private void IntExecute(EnAction aAction, ExportResult aLog)
        {
            fAction = aAction;

            fLog = aLog;
            RestorePersistent();
            DistributeValues(aLog);
            RefreshControls();

            ShowDialog(Application.OpenForms[0]);

            AssembleValues();
            StorePersistent();
            fLog = null;
        }

        /// <summary>
        /// Follows the same sequence as the ExportResult overload, but stores the result in
        /// fLogFile, so the click handlers reach their ExportedFile branches.
        /// </summary>
        private void IntExecute(EnAction aAction, ExportedFile aLog)
        {
            fAction = aAction;

            fLogFile = aLog;
            RestorePersistent();
            DistributeValues(aLog);
            RefreshControls();


            ShowDialog(Application.OpenForms[0]);


            AssembleValues();
            StorePersistent();
            fLog = null;
        }

        /// <summary>
        /// Nesting counter for LockRefresh and UnlockRefresh; RefreshControls does its work only
        /// when the counter is zero.
        /// </summary>
        int fRefreshLocksCount = 0;
        private ExportResult fLog;
        private ExportedFile fLogFile;
        private EnAction fAction = EnAction.Export;

        /// <summary>
        /// The constructor is private, so instances come only from the static Execute methods. The
        /// counter is raised around InitializeComponent so that refreshing stays locked while the
        /// controls are built.
        /// </summary>
        private ExportOneResultsForm()
            : base()
        {
            fRefreshLocksCount++;
            InitializeComponent();
            fRefreshLocksCount--;
        }

        private void StorePersistent()
        {
        }

        /// <summary>
        /// The lock and unlock pair has nothing between it; with the counter at zero, the unlock
        /// calls RefreshControls.
        /// </summary>
        private void RestorePersistent()
        {
            LockRefresh();
            UnlockRefresh();
        }

        /// <summary>
        /// Returns true only when there is no error text and the maximum level is not None. For
        /// example, a check with only Info remarks goes straight to the log, while any error to
        /// show keeps the dialog.
        /// </summary>
        private static bool ShouldShowLogDirectly(ExportResult aLog)
        {
            if (aLog.HasErrorToShow())
                return false;
            if (aLog.MaxErrorLevel() == ErrorLevel.None)
                return false;
            return true;
        }

        /// <summary>
        /// Builds the title, image and message by appending sentences. For example, an Export with
        /// MaxErrorLevel Info and 3 completed files gives the completion sentence, then the remarks
        /// sentence, then the file count 3, then optional post statistics and the folder link.
        /// </summary>
        private void DistributeValues(ExportResult aLog)
        {
            LockRefresh();
            
            this.Text = ActionSwitch("Выгрузка документов", "Форматно-логический контроль документов", "Выгрузка ИСОП");

            // Images are looked up by the keys "Success" and "Fail" that the designer assigns to
            // the ImageList.
            if (!aLog.HasErrorToShow())
            {
                theImage.Image = theImages.Images["Success"];
                theMessage.Text =
                    ActionSwitch
                        (
                        "Выгрузка завершена. ",         // Export
                        "Документ проверен. ",          // Check
                        "Выгрузка завершена. "          // WarrantExport
                        );
                // Warning and Critical get the same text as Error; a level not listed here leaves
                // only the first sentence.
                switch (aLog.MaxErrorLevel())
                {
                    case ErrorLevel.None:
                        theMessage.Text += ActionSwitch (
                            "Ошибки и замечания отсутствуют.",          // Export
                            "Ошибок и замечаний не обнаружено.",        // Check
                            "Ошибки и замечания отсутствуют."           // WarrantExport
                            );
                        break;
                    case ErrorLevel.Info:
                        theMessage.Text += "Имеются замечания.";
                        break;
                    case ErrorLevel.Error:
                        theMessage.Text += "Имеются ошибки.";
                        break;
                    case ErrorLevel.Warning:
                    case ErrorLevel.Critical:
                        theMessage.Text += "Имеются ошибки.";
                        break;
                }
                if (fAction == EnAction.Export)
                {
                    theMessage.Text += " Выгружено файлов: " + aLog.AllCompletedFilesCount().ToString() + ".";
                    string lPostStatistics = aLog.GetPostStatistics();
                    if (lPostStatistics.NotNullOrEmpty())
                        theMessage.Text += "\n" + lPostStatistics;
                    theMessage.Text += "\nПапка выгрузки: ";
                    // Passes the export folder as both link arguments; theMessage_LinkClicked
                    // treats any link data other than "#log" as a folder to open.
                    VisualHelpers.AddLinkToLabel(theMessage, aLog.ExportFolder, aLog.ExportFolder);
                    theOpenFolder.Text = "Перейти в папку с выгруженными файлами";
                }
                else
                    if (fAction == EnAction.Check && B2Stuff.IsDevelopmentMode())
                {
                    // Schema information is added only for checks in development mode.
                    string lUsedSchemas = aLog.GetMessageAboutUsedSchemas(false);
                    if (lUsedSchemas.NotNullOrEmpty())
                        theMessage.Text += "\n" + lUsedSchemas;
                }
            }
            else
            {
                theImage.Image = theImages.Images["Fail"];
                // The ActionSwitch text is passed to CaseNullOrEmpty as the alternative when the
                // result's error text is missing.
                theMessage.Text = aLog.GetErrorToShow().
                    CaseNullOrEmpty(
                        ActionSwitch(
                            "Неизвестная ошибка выгрузки.",          // Export
                            "Неизвестная ошибка форматно-логического контроля.",        // Check
                            "Неизвестная ошибка выгрузки."           // WarrantExport
                            ));
                theOpenFolder.Text = "Перейти в папку выгрузки";
            }
            // For Check, the folder and file buttons are disabled whether or not the check
            // succeeded.
            theOpenFolder.Enabled = (fAction != EnAction.Check);
            theViewFiles.Enabled = (fAction != EnAction.Check);
            theOpenLogReport.Text = ActionSwitch("Открыть протокол выгрузки", "Открыть протокол проверки", "Открыть протокол выгрузки");

            UnlockRefresh();
        }

        /// <summary>
        /// Builds the same message as the ExportResult overload, but takes the folder from the
        /// ExportedFile. The folder link, the folder button and the view button each depend on that
        /// folder or the file name being non-empty.
        /// </summary>
        private void DistributeValues(ExportedFile aLog)
        {

            LockRefresh();

            this.Text = ActionSwitch("Выгрузка документов", "Форматно-логический контроль документов", "Выгрузка ИСОП");

            // lFolder stays null when aLog is null, which leaves theOpenFolder disabled further
            // down.
            string lFolder = null;
            if (aLog != null)
            {
                lFolder = aLog.GetFolder();
            }
            if (!aLog.HasErrorToShow())
            {
                theImage.Image = theImages.Images["Success"];
                theMessage.Text =
                    ActionSwitch
                        (
                        "Выгрузка завершена. ",         // Export
                        "Документ проверен. ",          // Check
                        "Выгрузка завершена. "          // WarrantExport
                        );
                switch (aLog.MaxErrorLevel())
                {
                    case ErrorLevel.None:
                        theMessage.Text += ActionSwitch(
                            "Ошибки и замечания отсутствуют.",          // Export
                            "Ошибок и замечаний не обнаружено.",        // Check
                            "Ошибки и замечания отсутствуют."           // WarrantExport
                            );
                        break;
                    case ErrorLevel.Info:
                        theMessage.Text += "Имеются замечания.";
                        break;
                    case ErrorLevel.Error:
                        theMessage.Text += "Имеются ошибки.";
                        break;
                    case ErrorLevel.Warning:
                    case ErrorLevel.Critical:
                        theMessage.Text += "Имеются ошибки.";
                        break;
                }
                if (fAction == EnAction.Export)
                {
                    theMessage.Text += " Выгружено файлов: " + aLog.AllCompletedFilesCount().ToString()+".";
                    if (lFolder.NotNullOrEmpty())
                    {
                        theMessage.Text += "\nПапка выгрузки: ";
                        VisualHelpers.AddLinkToLabel(theMessage, lFolder, lFolder);
                        theOpenFolder.Text = "Перейти в папку с выгруженными файлами";
                    }
                   
                }
                else
                    if (fAction == EnAction.Check && B2Stuff.IsDevelopmentMode())
                {
                    string lUsedSchemas = aLog.GetMessageAboutUsedSchemas();
                    if (lUsedSchemas.NotNullOrEmpty())
                        theMessage.Text += "\n" + lUsedSchemas;
                }
            }
            else
            {
                theImage.Image = theImages.Images["Fail"];
                theMessage.Text = aLog.GetErrorToShow().
                    CaseNullOrEmpty(
                        ActionSwitch(
                            "Неизвестная ошибка выгрузки.",          // Export
                            "Неизвестная ошибка форматно-логического контроля.",        // Check
                            "Неизвестная ошибка выгрузки."           // WarrantExport
                            ));
                theOpenFolder.Text = "Перейти в папку выгрузки";
            }
            // Each button needs a non-Check action; theOpenFolder also needs a folder, and
            // theViewFiles also needs a file name.
            theOpenFolder.Enabled = lFolder.NotNullOrEmpty() && (fAction != EnAction.Check);
            theViewFiles.Enabled = aLog.FileName.NotNullOrEmpty () && (fAction != EnAction.Check);
            theOpenLogReport.Text = ActionSwitch("Открыть протокол выгрузки", "Открыть протокол проверки", "Открыть протокол выгрузки");

            UnlockRefresh();
        }

        /// <summary>
        /// Runs after the dialog closes, together with StorePersistent.
        /// </summary>
        private void AssembleValues()
        {
        }

        /// <summary>
        /// Returns immediately while any lock is held.
        /// </summary>
        private void RefreshControls()
        {
            if (IsRefreshLocked())
                return;
        }

        private void LockRefresh()
        {
            fRefreshLocksCount++;
        }

        /// <summary>
        /// Every UnlockRefresh must match an earlier LockRefresh; the refresh runs when the count
        /// returns to zero, as in going from 1 to 0.
        /// </summary>
        private void UnlockRefresh()
        {
            fRefreshLocksCount--;
            if (fRefreshLocksCount == 0)
                RefreshControls();
        }

        private bool IsRefreshLocked()
        {
            return fRefreshLocksCount > 0;
        }

        private bool ValidateForm()
        {
            return true;
        }

        /// <summary>
        /// Hands the folder to the shell only when the path is non-empty and exists; otherwise
        /// nothing happens.
        /// </summary>
        private void OpenFolder(string aFolder)
        {
            if (aFolder.NotNullOrEmpty() && Directory.Exists(aFolder))
                Process.Start(aFolder);
        }

        /// <summary>
        /// Prefers fLog over fLogFile; if neither is set, no window opens.
        /// </summary>
        private void OpenLogWindow()
        {
            if (fLog != null)
            {
                OpenLogWindow(fLog);
                return;
            }
            if (fLogFile != null)
            {
                OpenLogWindow(fLogFile);
            }
            
        }

        /// <summary>
        /// Builds an HTML and a plain-text report and passes both with a title whose wording comes
        /// from the result's own SwitchAction.
        /// </summary>
        private static void OpenLogWindow(ExportResult aLog)
        {
            string lReportText = aLog.BuildLogReportText(ExchangeReportFormat.Html, null);
            string lTextReport = aLog.BuildLogReportText(ExchangeReportFormat.Text, null);

            string lString = "Отчет по результатам "+ aLog.SwitchAction("выгрузки", "форматно-логического контроля");

            LogBrowserForm.Execute(lReportText, lTextReport, lString);
        }

        /// <summary>
        /// The ExportedFile report always gets the export title, whatever the action.
        /// </summary>
        private static void OpenLogWindow(ExportedFile aLog)
        {
            string lReportText = aLog.BuildLogReportText(ExchangeReportFormat.Html, null);
            string lTextReport = aLog.BuildLogReportText(ExchangeReportFormat.Text, null);

            string lString = "Отчет по результатам выгрузки";

            LogBrowserForm.Execute(lReportText, lTextReport, lString);
        }




        /// <summary>
        /// Link data "#log" opens the log window; any other value goes to OpenFolder as a path.
        /// </summary>
        private void theMessage_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (e == null || e.Link == null)
                return;

            string lFolder = e.Link.LinkData.ToString();
            if (lFolder == "#log")
                OpenLogWindow();
            else
                OpenFolder(lFolder);
        }

        /// <summary>
        /// Uses the same fLog-first order as OpenLogWindow; for an ExportedFile the folder comes
        /// from GetFolder.
        /// </summary>
        private void theOpenFolder_Click(object sender, EventArgs e)
        {
            if (fLog != null)
            {
                OpenFolder(fLog.ExportFolder);
                return;
            }
            if (fLogFile != null)
            {
                OpenFolder(fLogFile.GetFolder());
            }
        }

        private void theOpenLogReport_Click(object sender, EventArgs e)
        {
            OpenLogWindow();
        }

        /// <summary>
        /// Returns the export string for any value outside the three enum members.
        /// </summary>
        private string ActionSwitch(string aExportString, string aCheckString, string aWarrantExport)
        {
            switch (fAction)
            {
                case EnAction.Export: return aExportString;
                case EnAction.Check: return aCheckString;
                case EnAction.WarrantExport: return aWarrantExport;
            }
            return aExportString;
        }

        /// <summary>
        /// The viewer is called with the ExportResult alone, or with the ExportedFile plus a null
        /// second argument.
        /// </summary>
        private void theViewFiles_Click(object sender, EventArgs e)
        {
            if (fLog != null)
            {
                PilotXmlViewerForm.Execute(fLog);
                return;
            }
            if (fLogFile != null)
            {
                PilotXmlViewerForm.Execute(fLogFile, null);
            }
        }
    }
}
