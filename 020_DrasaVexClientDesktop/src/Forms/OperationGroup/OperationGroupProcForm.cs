/*
 * Shows a grid bound directly to the caller's document list, with a read-only log below that
 * follows the focused row. Process walks the same list. For each document with an id, it takes a
 * write lock, changes the status and signers through DocumentChangeStatusAndSigning, and writes
 * the outcome back into the row's Result, ResultLog and counts. It unlocks every document it
 * locked. The grid and log are then redrawn, and the tree container and navigator are told to
 * refresh through the event aggregator. Without a ChangeStatusOption, Process returns at once, so
 * the form then only displays existing results.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using CommonServiceLocator;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.VerifyKS.Result;
using DrasaVex.Domain.DocumentGroup.Edit;
using DrasaVex.Domain.DocumentLock.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Signers.Command;
using Prism.Events;

namespace DrasaVex.Client.Desktop.Forms.OperationGroup
{
    /// <summary>
    /// Результаты групповой операции по документам (ошибки, предупреждения, протокол выбранного документа);
    /// со сведениями о подписании (option) Process меняет статус документов.
    /// </summary>
    public class OperationGroupProcForm : XtraForm
    {
        private readonly OperationGroupOptions _opts;
        /// <summary>
        /// The caller's own list, not a copy. Process writes its results into these items, so the
        /// caller sees them after the form closes.
        /// </summary>
        private readonly List<DocumentGroupEdit> _docs;
        /// <summary>
        /// Null turns Process into a no-op.
        /// </summary>
        private readonly ChangeStatusOption _option;
        private readonly GridView _view = new GridView();
        private readonly MemoEdit _log = new MemoEdit { Dock = DockStyle.Bottom, Height = 140 };

        public OperationGroupProcForm(OperationGroupOptions opts, List<DocumentGroupEdit> docs, string caption, ChangeStatusOption option)
        {
            _opts = opts;
            _docs = docs;
            _option = option;
            Text = caption;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(900, 520);
            _log.Properties.ReadOnly = true;
            var grid = new GridControl { Dock = DockStyle.Fill, MainView = _view };
            _view.GridControl = grid;
            _view.OptionsBehavior.Editable = false;
            _view.OptionsView.ShowGroupPanel = false;
            _view.Columns.AddVisible("Inn", "ИНН");
            _view.Columns.AddVisible("Kpp", "КПП");
            _view.Columns.AddVisible("Name", "Налогоплательщик");
            _view.Columns.AddVisible("KoName", "Код КО");
            _view.Columns.AddVisible("ReportSlotName", "Документ");
            _view.Columns.AddVisible("Period", "Период");
            _view.Columns.AddVisible("Result", "Выполнено");
            _view.Columns.AddVisible("ErrorCount", "Ошибок");
            _view.Columns.AddVisible("WarningCount", "Предупреждений");
            // The log is rebuilt on every focus change, and once on Load so the first focused
            // row's log shows when the form opens.
            _view.FocusedRowChanged += (s, e) => ShowLog();
            grid.DataSource = _docs;
            var close = new SimpleButton { Text = "Закрыть", Dock = DockStyle.Bottom, DialogResult = DialogResult.Cancel };
            close.Click += (s, e) => Close();
            // The fill-docked grid is first in the collection, so it is laid out last and takes
            // the space the bottom-docked log and button leave.
            Controls.AddRange(new Control[] { grid, _log, close });
            CancelButton = close;
            Load += (s, e) => ShowLog();
        }

        private void ShowLog()
        {
            // The as-casts give null when no row is focused or the log is not a verification
            // result; with no row the log becomes empty.
            var doc = _view.GetFocusedRow() as DocumentGroupEdit;
            var rez = doc?.ResultLog as B2VerProcessResult;
            // A verification result shows one template error per line: Code, ErrorType and
            // Condition joined by spaces, with empty parts dropped. For example, code E1 with an
            // empty type and condition X>0 gives "E1 X>0". Any other log object shows through
            // ToString, so the message strings SetResult stores appear as they are.
            _log.Text = rez != null
                ? string.Join(Environment.NewLine, rez.TemplateErrors.Select(t => string.Join(" ", new[] { t.Code, t.ErrorType, t.Condition }.Where(x => !string.IsNullOrEmpty(x)))))
                : doc?.ResultLog?.ToString() ?? string.Empty;
        }

        /// <summary>
        /// Changes the status of the documents (work, ready, submitted by the operation type) with the chosen signers and date;
        /// a signer taken "from the report stream" is the stream's own. Each document is locked while it changes.
        /// </summary>
        public void Process()
        {
            if (_option == null) return;
            // ChangeStatusWork maps to InProgress and ChangeStatusReady to Ready; every other
            // operation type maps to Passed.
            DocumentStatus target = _opts.OperType == OperationGroupTypeEnum.ChangeStatusWork ? DocumentStatus.InProgress
                : _opts.OperType == OperationGroupTypeEnum.ChangeStatusReady ? DocumentStatus.Ready : DocumentStatus.Passed;
            Cursor = Cursors.WaitCursor;
            try
            {
                // Rows without a DocumentId are skipped and keep whatever Result they had before.
                foreach (var doc in _docs.Where(d => d.DocumentId != null))
                {
                    // The matching DocList entry supplies the stream's signers. If none matches,
                    // info is null and any signer taken from the stream is passed as null.
                    var info = _opts.DocList.FirstOrDefault(i => i.DocumentId == doc.DocumentId);
                    var tryLock = LockDocumentCommand.Execute(doc.DocumentId.Value, LockDocumentCommand.LockDocumentType.DocWrite);
                    // A document that cannot be locked is marked failed and left unchanged. Locked
                    // reports who holds the lock; any other result is reported as a missing
                    // document.
                    if (tryLock.LockResult != LockDocumentCommand.LockDocumentResult.Success)
                    {
                        SetResult(doc, false, tryLock.LockResult == LockDocumentCommand.LockDocumentResult.Locked
                            ? LockDocumentCommand.GetLockMessageStatusChange(tryLock.LockInfo)
                            : "Документ не найден, возможно он удален другим пользователем.");
                        continue;
                    }
                    try
                    {
                        // Each of the four signer roles takes the stream's signer when its
                        // SignFromStream flag is set, and otherwise the signer chosen in the
                        // options.
                        DocumentChangeStatusAndSigning.Execute(doc.DocumentId.Value, target, _option.SignDate, _option.EnvoyWarnId, _option.AccGenWarnId,
                            _option.SignFromStreamHead ? info?.RSHeadStream : _option.HeadSignId,
                            _option.SignFromStreamAccGen ? info?.RSAccGenStream : _option.AccGenSignId,
                            _option.SignFromStreamEnvoy ? info?.RSEnvoyStream : _option.EnvoySignId,
                            _option.SignFromStreamExec ? info?.RSExecutorStream : _option.ExecSignId);
                        SetResult(doc, true, null);
                    }
                    catch (Exception ex)
                    {
                        // GetBaseException gives the innermost exception, so a wrapped error shows
                        // its own message in the log.
                        SetResult(doc, false, ex.GetBaseException().Message);
                    }
                    finally
                    {
                        // Runs after both success and failure, releasing the lock by the Id the
                        // lock call returned.
                        UnlockDocumentCommand.Execute(doc.DocumentId.Value, Environment.UserName, Environment.MachineName, tryLock.Id);
                    }
                }
            }
            finally
            {
                // Restored even when the loop throws, for example from a lock or unlock call.
                Cursor = Cursors.Default;
            }
            // The results were written into the bound objects, so the view must reread them before
            // the counts and log change on screen.
            _view.RefreshData();
            ShowLog();
            var ea = ServiceLocator.Current.GetInstance<EventAggregator>();
            // Published once, after all documents are done, so the lists reload a single time with
            // the new statuses.
            ea.GetEvent<B2NodeChildRefreshEvent>().Publish(new B2NodeChildRefreshEventArgs { ItemType = NavigatorItemType.TreeContainer, ShowKrutilka = true });
            ea.GetEvent<NavigatorRefreshEvent>().Publish(new NavigatorRefreshEventArgs());
        }

        private static void SetResult(DocumentGroupEdit doc, bool ok, string log)
        {
            // A failure counts as exactly one error and success as none; warnings left from an
            // earlier verification are zeroed either way.
            doc.Result = ok;
            doc.ResultLog = log;
            doc.ErrorCount = ok ? 0 : 1;
            doc.WarningCount = 0;
        }
    }
}
