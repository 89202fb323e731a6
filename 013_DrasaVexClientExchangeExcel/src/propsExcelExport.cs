/*
 * Holds the Excel export dialog options: the destination folder, whether to run Excel afterwards
 * and whether to ask before overwriting. These are persisted in the dialog settings section named
 * by cExcelExportForm. The constructor loads the saved values, and the finalizer writes them back
 * only if a tracked property changed since loading. The document name is kept only in memory.
 */
using System;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Exchange.Excel
{
    #region propsExcelExport
    public class propsExcelExport
    {
        private const string  cExcelExportForm        = "ExcelExportForm";
        private const string  strExcelExportFolder    = "ExcelExportFolder";
        private const string  strRunExcel             = "RunExcel";
        private const string  strAskRewritePermit     = "AskRewritePermit";

        public propsExcelExport()
        {
            dstFolder  = "";
            docName    = "";
            runExcel   = false;
            // Runs after the defaults so saved values replace them; it also clears the modified
            // flag that the setters may have raised.
            RestorePersistent();
        }

        ~propsExcelExport()
        {
            if (modified)
                StorePersistent();
        }

        public string docName
        {
            get { return app; }
            set { app = value; }
        }

        private string _dstFolder = "";

        public string dstFolder
        {
            get { return _dstFolder; }
            set
            {
                // Once any tracked property differs from its previous value, modified stays true;
                // setting a property back does not clear it.
                if (!modified)
                    modified = !value.Equals(_dstFolder);
                _dstFolder = value;
            }
        }

        private bool _runExcel;

        public bool runExcel
        {
            get { return _runExcel; }
            set
            {
                if (!modified)
                    modified = !(_runExcel == value);
                _runExcel = value;
            }
        }

        private bool _askPermitRewrite;

        public bool askPermitRewrite
        {
            get { return _askPermitRewrite; }
            set
            {
                if (!modified)
                    modified = !(_askPermitRewrite == value);
                _askPermitRewrite = value;
            }
        }

        private string app;
        private bool modified = false;

        private void StorePersistent()
        {
            using (var setStor = SettingsStorage.DialogSettings(cExcelExportForm))
            {
                setStor.SetValue(strExcelExportFolder, dstFolder);
                // Flags are saved as "1" or "0", the form RestorePersistent reads.
                setStor.SetValue(strRunExcel, (runExcel ? "1" : "0"));
                setStor.SetValue(strAskRewritePermit, (askPermitRewrite ? "1" : "0"));
            }
        }

        private void RestorePersistent()
        {
            using (var setStor = SettingsStorage.DialogSettings(cExcelExportForm))
            {
                dstFolder  = setStor.GetString(strExcelExportFolder, "");
                string run = setStor.GetString(strRunExcel, "");
                // A missing or empty entry counts as true, so both options default to on; any
                // value other than "1" gives false.
                runExcel   = run.Equals("1") || Stuff.IsNullOrEmpty(run);
                run        = setStor.GetString(strAskRewritePermit, "");
                askPermitRewrite   = run.Equals("1") || Stuff.IsNullOrEmpty(run);
                // Cleared here because the setters above mark the loaded values as changes, which
                // would otherwise cause a needless save.
                modified=false;
            }
        }
    }
    #endregion
}
