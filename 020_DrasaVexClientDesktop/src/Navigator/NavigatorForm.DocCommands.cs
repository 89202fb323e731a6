/*
 * Implements the enable checks and actions behind the navigator form's commands. Each command
 * pairs a CanExecute predicate with an On handler, and both work on the same current selection.
 * The selection comes from the focused NavigationTree node, read through its TYPE, ID and other
 * cells, or from details-view properties such as SelectedTaxPayer, SelectedBranch,
 * SelectedReportSlot and SelectedReportPeriod. Handlers call domain commands, exporters and
 * importers, then publish Prism events through the service-located EventAggregator, tagged with
 * _navigatorId where set. Several handlers read values such as DocumentId.Value unchecked, so they
 * depend on their predicate having passed first.
 */
namespace DrasaVex.Client.Desktop.Navigator
{
    using System;
    using System.IO;
    using System.Linq;
    using System.Reflection;
    using System.Windows.Forms;

    using Csla;
    using Csla.Security;

    using DevExpress.XtraEditors;


    using CommonServiceLocator;
    using global::Unity;

    using NLog;

    using Prism.Events;

    using DrasaVex.Client.Desktop.Events;
    using DrasaVex.Client.Desktop.Module.Interface;
    using DrasaVex.Client.Exchange.Excel;
    using DrasaVex.Client.Interface.MessageBox;
    using DrasaVex.Client.Main.Controller.Event;
    using DrasaVex.Client.Main.Controller.UserInterface;
    using DrasaVex.Client.Main.Controller.UserInterface.Excel;
    using DrasaVex.Client.Main.Controller.UserInterface.ExcelDialogs;
    using DrasaVex.Client.Main.Export;
    using DrasaVex.Client.Main.Module.Interface;
    using DrasaVex.Client.Main.Pfr.PfrPersons;
    using DrasaVex.Client.Main.PrintDoc;
    using DrasaVex.Client.Solver;
    using DrasaVex.Client.UserInterface;
    using DrasaVex.Core;
    using DrasaVex.Core.Utils;
    using DrasaVex.CoreLib;
    using DrasaVex.Domain;
    using DrasaVex.Domain.BranchOffice.Command;
    using DrasaVex.Domain.BranchOffice.Info;
    using DrasaVex.Domain.Enums;
    using DrasaVex.Domain.EventLog;
    using DrasaVex.Domain.NavigatorBranchOffice.Info;
    using DrasaVex.Domain.NavigatorReportPeriod.Info;
    using DrasaVex.Domain.NavigatorReportSlot.Criteria;
    using DrasaVex.Domain.NavigatorReportSlot.Info;
    using DrasaVex.Domain.NavigatorReportStream.Criteria;
    using DrasaVex.Domain.NavigatorReportStream.Info;
    using DrasaVex.Domain.NavigatorTaxPayer.Info;
    using DrasaVex.Domain.ReportPeriod.Info;
    using DrasaVex.Domain.ReportStream.Command;
    using DrasaVex.Domain.ReportStream.Info;
    using DrasaVex.Domain.Security.Context;
    using DrasaVex.Domain.Security.Enum;
    using DrasaVex.Domain.TaxPayer.Command;
    using RENBERIO.SysLib;
    using User = DrasaVex.Domain.Security.Context.User;

    public partial class NavigatorForm : XtraForm
    {
        #region DeleteTaxPayer

        /// <summary>
        /// Checks apply only under IsNotGrBranch. The focused tree node is tried first: a taxpayer
        /// node needs the global Edit grant, while a branch node needs Edit on its head taxpayer,
        /// taken from the HEAD_TAX_PAYER_ID cell. Otherwise the details-view selection is checked
        /// the same way.
        /// </summary>
        private bool DeleteTaxPayerCanExecute()
        {
            if (this.IsNotGrBranch())
            {
                // Because of short-circuiting, the HEAD_TAX_PAYER_ID cell is read only when the
                // node type is OneBranch, so taxpayer nodes need no such cell.
                if (this.NavigationTree.Focused && NavigationTree.FocusedNode != null
                    && (
                        ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneTaxPayer &&
                        User.SC.Obj.IsGrantForGlobal(GlobalPermissions.Edit))
                    || ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneBranch &&
                        User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.Edit, (Guid)NavigationTree.FocusedNode["HEAD_TAX_PAYER_ID"]))))
                {
                    return true;
                }

                // The details-view fallbacks apply only while the tree is not focused. A focused
                // tree on any other node type therefore yields false.
                if (!this.NavigationTree.Focused && this.SelectedTaxPayer != null
                                                 && User.SC.Obj.IsGrantForGlobal(GlobalPermissions.Edit))
                {
                    return true;
                }

                // Folder rows in the branch list are grouping rows, not branches, so they never
                // enable deletion.
                if (!this.NavigationTree.Focused && this.SelectedBranch != null
                    && this.SelectedBranch.ItemTypeInfo != NavigatorItemType.Folder
                    && User.SC.Obj.IsGrantForTaxPayer(TaxPayerPermissions.Edit, this.SelectedBranch.HeadTaxPayerId))
                {
                    return true;
                }
            }

            // Reached whenever IsNotGrBranch is false or no branch above matched.
            return false;
        }

        /// <summary>
        /// Resolves the target id, picks dialog texts, and refuses to delete outside debug mode
        /// when branches or report streams exist. It then asks for confirmation, plus an extra
        /// prompt in debug mode. It deletes under a wait form, clears solver caches, rebuilds the
        /// tree and publishes a navigator refresh.
        /// </summary>
        private void OnDeleteTaxPayer()
        {
            Guid taxPayerId = Guid.Empty;
            // Marks that the id came from the details view rather than the tree; after deletion
            // this decides whether the details focus is reset.
            var isNotTaxPayer = false;
            // Selects the branch wording and skips the check for existing branches, which only
            // applies to a head taxpayer.
            var hasBranch = false;
            // The tree node is used only when the tree is focused, as long as it is a taxpayer
            // or branch node. The details-view selection is only the fallback.
            if (this.NavigationTree.Focused && this.NavigationTree.FocusedNode != null
                && (((NavigatorItemType)this.NavigationTree.FocusedNode["TYPE"] ==
                     NavigatorItemType.OneTaxPayer)
                    || ((NavigatorItemType)this.NavigationTree.FocusedNode["TYPE"] ==
                        NavigatorItemType.OneBranch)))
            {
                // The ID cell is the node's own id, so for a branch node the branch's id is what
                // gets deleted.
                taxPayerId = (Guid)this.NavigationTree.FocusedNode["ID"];
                if ((NavigatorItemType)this.NavigationTree.FocusedNode["TYPE"] ==
                    NavigatorItemType.OneBranch)
                {
                    hasBranch = true;
                }
            }
            else
            {
                if (this.SelectedTaxPayer != null || this.SelectedBranch != null)
                {
                    // SelectedTaxPayer takes precedence for the id. hasBranch follows
                    // SelectedBranch alone, so it is set whenever a branch row is selected.
                    isNotTaxPayer = true;
                    taxPayerId = this.SelectedTaxPayer != null
                        ? this.SelectedTaxPayer.Id
                        : this.SelectedBranch.Id;
                    if (this.SelectedBranch != null)
                    {
                        hasBranch = true;
                    }
                }
            }

            // Wording precedence is branch, then individual entrepreneur, then organisation. The
            // entrepreneur case is detected from SelectedTaxPayer.SubjectType or from the focused
            // node's TAX_PAYER_TYPE cell, whichever matches first. The node cell is read whenever
            // a node is focused, even if the tree itself lost focus.
            string title, message, question;
            if (hasBranch)
            {
                title = "Удаление обособленного подразделения";
                message = "У данного обособленного подразделения имеются комплекты отчетности.\nИх необходимо удалить.";
                question =
                    "Удаляется обособленное подразделение и все относящиеся к нему данные. Отменить удаление будет невозможно.\nВы действительно хотите удалить обособленное подразделение?";
            }
            else if ((this.SelectedTaxPayer != null && this.SelectedTaxPayer.SubjectType == (int)SubjectType.PrivatePerson)
                     || (this.NavigationTree.FocusedNode != null
                         && (TaxPayerTypeEnum)this.NavigationTree.FocusedNode["TAX_PAYER_TYPE"]
                         == TaxPayerTypeEnum.Individual))
            {
                title = "Удаление предпринимателя";
                message = "У данного предпринимателя имеются комплекты отчетности.\nИх необходимо удалить.";
                question =
                    "Удаляется предприниматель и все относящиеся к нему данные. Отменить удаление будет невозможно.\nВы действительно хотите удалить предпринимателя?";
            }
            else
            {
                title = "Удаление организации";
                message = "У данной организации имеются комплекты отчетности.\nИх необходимо удалить.";
                question =
                    "Удаляется организация и все относящиеся к ней данные. Отменить удаление будет невозможно.\nВы действительно хотите удалить организацию?";
            }

            // Queried for every target, because the debug-mode prompt further down also uses this
            // result for branches.
            var isExistBranch = IsExistBranchCommand.Execute(taxPayerId);
            if (!hasBranch)
            {
                // Outside debug mode, a taxpayer with branches is blocked with a fixed
                // organisation-worded warning. In debug mode the check falls through and the
                // branches are listed in the later prompt instead.
                if (isExistBranch && !B2LocalContext.IsDebug)
                {
                    XtraMessageBox.Show(
                        "У данной организации имеются обособленные подразделения.\nИх необходимо удалить.",
                        "Удаление организации",
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);

                    return;
                }
            }

            // Report streams block deletion of taxpayers and branches alike, using the wording
            // chosen above.
            var isExistReportStreamByTaxPayer = IsExistReportStreamByTaxPayerCommand.Execute(taxPayerId);

            if (isExistReportStreamByTaxPayer && !B2LocalContext.IsDebug)
            {
                XtraMessageBox.Show(
                    message,
                    title,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);

                return;
            }

            // The main confirmation; answering No leaves everything untouched.
            if (XtraMessageBox.Show(
                    question,
                    title,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
            {
                return;
            }

            // In debug mode the two blocking checks were skipped, so this second prompt names what
            // will be removed along with the taxpayer. Example: branches present but no report
            // streams appends only the branch phrase before the closing question.
            if (B2LocalContext.IsDebug)
            {
                if (isExistBranch || isExistReportStreamByTaxPayer)
                {
                    var deleteQuestion = "У выбранного налогоплательщика имеются ";
                    if (isExistBranch && isExistReportStreamByTaxPayer)
                    {
                        deleteQuestion += "комплекты отчётности и обособленные подразделения.";
                    }
                    else if (isExistBranch)
                    {
                        deleteQuestion += "обособленные подразделения.";
                    }
                    else
                    {
                        deleteQuestion += "комплекты отчётности.";
                    }

                    deleteQuestion += "\nОни так же будут удалены. Продолжить процесс?";

                    if (XtraMessageBox.Show(
                            deleteQuestion,
                            title,
                            MessageBoxButtons.YesNo,
                            MessageBoxIcon.Question) == System.Windows.Forms.DialogResult.No)
                    {
                        return;
                    }
                }
            }

            try
            {
                // The wait form is disposed by the using block whether the delete command returns
                // or throws.
                using (WaitFormManager.Show(
                    " .... Идет удаление налогоплательщика",
                    string.Empty,
                    EnWait.None))
                {
                    global::DrasaVex.Domain.TaxPayer.Command.DeleteTaxPayerCommand.Execute(taxPayerId);
                }
                // Solver caches are invalidated only after a successful delete; OnRefreshTree then
                // rebuilds the whole navigator through InitNavigator.
                SolverEngine.InvalidateSolverCaches();
                OnRefreshTree();

                // When the target came from the details view, its row no longer exists, so details
                // focus is cleared by passing Guid.Empty.
                if (isNotTaxPayer)
                {
                    this.FocusNavDetailsViewModel(Guid.Empty);
                }

                // Other subscribers learn about the change through NavigatorRefreshEvent carrying
                // this navigator's id.
                ServiceLocator.Current.GetInstance<EventAggregator>()
                    .GetEvent<NavigatorRefreshEvent>()
                    .Publish(new NavigatorRefreshEventArgs { NavigatorId = _navigatorId });
            }
            catch (Exception exp)
            {
                // Any exception in the try block shows this child-reference warning and is logged.
                // That includes failures during cache invalidation, refresh or publishing.
                XtraMessageBox.Show(
                    "Указанного налогоплательщика нельзя удалить, так как на него ссылаются дочерние объекты. Сначала нужно удалить их, а затем - налогоплательщика.",
                    "Удалить налогоплательщика",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                this._logger.Error(exp, "Ошибка при удалении налогоплательщика.");
            }
        }

        #endregion

        #region PfrPersons

        /// <summary>
        /// The tree node is used when the tree is focused on a taxpayer or branch node. Otherwise
        /// any selected taxpayer or non-folder branch enables the command. No permission grant is
        /// checked here.
        /// </summary>
        private bool PfrPersonsCanExecute()
        {
            if (!this.NavigationTree.Focused || NavigationTree.FocusedNode == null
                || ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] != NavigatorItemType.OneTaxPayer
                    && (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] != NavigatorItemType.OneBranch))
            {
                if (this.SelectedTaxPayer != null)
                {
                    return true;
                }

                if (this.SelectedBranch != null
                    && !(this.SelectedBranch.ItemTypeInfo == NavigatorItemType.Folder))
                {
                    return true;
                }

                return false;
            }

            return true;
        }

        /// <summary>
        /// Unlike the predicate, this reads the focused node whenever it is a taxpayer or branch
        /// node, even if the tree is not focused. The details-view selection is the fallback.
        /// </summary>
        private void OnPfrPersons()
        {
            Guid taxPayerId = Guid.Empty;
            if (this.NavigationTree.FocusedNode != null
                && (((NavigatorItemType)this.NavigationTree.FocusedNode["TYPE"] ==
                     NavigatorItemType.OneTaxPayer)
                    || ((NavigatorItemType)this.NavigationTree.FocusedNode["TYPE"] ==
                        NavigatorItemType.OneBranch)))
            {
                taxPayerId = (Guid)this.NavigationTree.FocusedNode["ID"];
            }
            else
            {
                if (this.SelectedTaxPayer != null || this.SelectedBranch != null)
                {
                    taxPayerId = this.SelectedTaxPayer != null
                        ? this.SelectedTaxPayer.Id
                        : this.SelectedBranch.Id;
                }
            }

            // The dictionary is opened only when some id was resolved; with no usable selection
            // nothing happens.
            if (taxPayerId != Guid.Empty)
            {
                PfrPersonsDict.ExecuteDictionary(taxPayerId);
            }
        }

        #endregion

        #region CollapseAll

        private bool CollapseAllCanExecute()
        {
            // Collapse, expand and refresh act on the whole tree and need no selection, so they
            // are always enabled.
            return true;
        }

        private void OnCollapseAll()
        {
            this.NavigationTree.CollapseAll();
        }

        #endregion

        #region ExpandAll

        private bool ExpandAllCanExecute()
        {
            return true;
        }

        private void OnExpandAll()
        {
            this.NavigationTree.ExpandAll();
        }

        #endregion

        #region RefreshTree

        private bool RefreshTreeCanExecute()
        {
            return true;
        }

        /// <summary>
        /// Reloads the navigator from scratch via InitNavigator; OnDeleteTaxPayer reuses this after
        /// a successful delete.
        /// </summary>
        private void OnRefreshTree()
        {
            this.InitNavigator();
        }

        #endregion

        #region OpenDoc

        private bool OpenDocCanExecute()
        {
            // Only a real ReportSlot row enables opening; folders and other item types do not.
            return this.IsNotGrOp() && this.SelectedReportSlot != null && this.SelectedReportSlot.ItemType == NavigatorItemType.ReportSlot;
        }

        /// <summary>
        /// Opens nothing itself. It publishes NavigatorReportSlotDoubleClickEvent with the selected
        /// slot and navigator id, and subscribers do the opening.
        /// </summary>
        private void OnOpenDoc()
        {
            EventAggregator eventAggregator =
                ServiceLocator.Current.GetInstance<EventAggregator>();

            NavigatorReportSlotDoubleClickEvent navigatorReportSlotDoubleClickEvent =
                eventAggregator.GetEvent<NavigatorReportSlotDoubleClickEvent>();
            navigatorReportSlotDoubleClickEvent.Publish(
                new NavigatorReportSlotDoubleClickEventArgs
                    {
                        ReportSlot = this.SelectedReportSlot,
                        NavigatorId = this._navigatorId
                    });
        }

        #endregion

        #region OpenWinDoc

        private bool OpenWinDocCanExecute()
        {
            return this.IsNotGrOp() && this.SelectedReportSlot != null && this.SelectedReportSlot.ItemType == NavigatorItemType.ReportSlot;
        }

        /// <summary>
        /// Same event as OnOpenDoc, but with TypeWin set to true so subscribers can tell the two
        /// open modes apart.
        /// </summary>
        private void OnOpenWinDoc()
        {
            EventAggregator eventAggregator =
                ServiceLocator.Current.GetInstance<EventAggregator>();

            NavigatorReportSlotDoubleClickEvent navigatorReportSlotDoubleClickEvent =
                eventAggregator.GetEvent<NavigatorReportSlotDoubleClickEvent>();
            navigatorReportSlotDoubleClickEvent.Publish(
                new NavigatorReportSlotDoubleClickEventArgs
                    {
                        ReportSlot =
                            this.SelectedReportSlot,
                        TypeWin = true,
                        NavigatorId = this._navigatorId
                    });
        }

        #endregion

        #region RemoveDoc

        /// <summary>
        /// Needs a non-folder slot that has a document not already marked Deleted, under IsNotGrOp.
        /// The final answer is the Delete grant for that document.
        /// </summary>
        private bool RemoveDocCanExecute()
        {
            if (this.SelectedReportSlot == null ||
                this.SelectedReportSlot.ItemType == NavigatorItemType.Folder)
            {
                return false;
            }

            if (this.IsNotGrOp())
            {
                if (this.SelectedReportSlot.DocumentId != null
                    && this.SelectedReportSlot.DocStatus !=
                    DocumentStatus.Deleted)
                {
                    return User.SC.Obj.IsGrantForDoc(DocPermissions.Delete, this.SelectedReportSlot.DocumentId.Value);
                }
            }

            return false;
        }

        private void OnRemoveDoc()
        {
            try
            {
                // The document manager is resolved from the Unity container on each call.
                IB2DocumentManager reportAction = _container.Resolve<IB2DocumentManager>();
                // Safe to unwrap only because RemoveDocCanExecute required a non-null DocumentId.
                Guid documentId = this.SelectedReportSlot.DocumentId.Value;
                var removeResult = reportAction.DeleteReport(documentId);
                // On success the slot row is refreshed with the document id and IsDeleted state.
                // RaiseCanExecute then re-evaluates command availability, since the document's
                // status has changed.
                if (removeResult)
                {
                    EventAggregator eventAggregator =
                        ServiceLocator.Current.GetInstance<EventAggregator>();

                    var nodeChildRefreshEvent =
                        eventAggregator.GetEvent<B2NodeChildRefreshEvent>();
                    nodeChildRefreshEvent.Publish(new B2NodeChildRefreshEventArgs
                                                      {
                                                          NavigatorId = this._navigatorId,
                                                          Details =
                                                              new StructSlotDetailsRefresh
                                                                  {
                                                                      documentID =
                                                                          documentId,
                                                                      docLifeCycleState =
                                                                          DocLifeCycleState
                                                                          .IsDeleted
                                                                  },
                                                          ItemType =
                                                              NavigatorItemType.
                                                              ReportSlot
                                                      });
                    this.RaiseCanExecute();
                }

                // A second child refresh, with no navigator id or details, is published whether or
                // not the delete reported success.
                ServiceLocator.Current.GetInstance<EventAggregator>()
                    .GetEvent<B2NodeChildRefreshEvent>()
                    .Publish(new B2NodeChildRefreshEventArgs
                                 {
                                     ItemType =
                                         NavigatorItemType.
                                         ReportSlot
                                 });
            }
            catch (Exception exp)
            {
                // Failures are logged, and the exception message is appended to the warning shown
                // to the user.
                this._logger.Error(exp, "Ошибка при удалении документа");
                XtraMessageBox.Show(
                            "Ошибка при удалении документа." + Environment.NewLine + exp.Message,
                            "Ошибка при удалении документа",
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Warning);
            }
        }

        #endregion

        #region ExportDoc

        private bool ExportDocCanExecute()
        {
            // Export is offered for Ready or Deleted documents on non-folder slots. InProgress
            // documents qualify only in debug mode.
            return this.IsNotGrOp() && this.SelectedReportSlot != null
                && this.SelectedReportSlot.ItemType != NavigatorItemType.Folder
                && this.SelectedReportSlot.DocumentId != null
                && (this.SelectedReportSlot.DocStatus == DocumentStatus.Ready
                    || this.SelectedReportSlot.DocStatus == DocumentStatus.Ready
                    || this.SelectedReportSlot.DocStatus == DocumentStatus.Deleted
                    || (this.SelectedReportSlot.DocStatus == DocumentStatus.InProgress && B2LocalContext.IsDebug));
        }

        private void OnExportDoc()
        {
            // Unsupported form numbers are rejected before any data is fetched.
            if (!Exporter.CanExportDocument(this.SelectedReportSlot.DocFormNum))
            {
                XtraMessageBox.Show(
                    "Для данного типа документа не предусмотрен формат выгрузки в файл.",
                    "Экспорт документа",
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return;
            }

            // The slot is fetched again through the data portal. Export proceeds only if the
            // fetched record still has a document id.
            var navSlot = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(this.SelectedReportSlot.DocumentId.Value));
            if (navSlot.DocumentId != null)
            {
                var exporter = new Exporter();
                // Statistics collection is switched on before exporting; ExportResult is read
                // afterwards.
                exporter.CollectPostStatistics = true;
                exporter.AskAndExportDocument(this.SelectedReportSlot.DocumentId.Value);

                if (exporter.ExportResult != null && exporter.ExportResult.Documents != null)
                {
                    // An event-log entry is written only when at least one document completed. It
                    // lists the file names of completed documents only, one per line, with
                    // Path.GetFileName dropping directories. Example: completed files C:\out\a.xml
                    // and C:\out\b.xml give the label followed by a.xml and b.xml on separate
                    // lines.
                    if (exporter.ExportResult.Documents.Any(d => d.IsCompleted))
                    {
                        var eventLog = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<INewEvent>();
                        eventLog.Create(
                            EventType.ExpDocument,
                            this.SelectedReportSlot.DocumentId.Value,
                            "Сформированные файлы: " + Environment.NewLine
                            + string.Join(Environment.NewLine, exporter.ExportResult.Documents.Where(w => w.IsCompleted).Select(s => string.Join(Environment.NewLine, s.Files.Select(ss => Path.GetFileName(ss.FileName))))));
                    }
                }
            }
        }

        #endregion

        #region ExportRaw

        private bool ExportRawCanExecute()
        {
            // Raw export exists only in development mode. It excludes forms either TemplateUtils
            // big-data check flags. PFR forms are allowed only when the exporter supports raw
            // export for them; other forms pass that last test automatically.
            return this.IsNotGrOp()
                   && B2Stuff.IsDevelopmentMode()
                   && this.SelectedReportSlot != null
                   && this.SelectedReportSlot.ItemType != NavigatorItemType.Folder
                   && this.SelectedReportSlot.DocumentId != null
                   && !TemplateUtils.IsBigData(
                       this.SelectedReportSlot.DocFormNum)
                   && !TemplateUtils.IsOfrCrsBigData(
                       this.SelectedReportSlot.DocFormNum)
                   && (
                          !TemplateUtils.IsPfrForm(
                              this.SelectedReportSlot.DocFormNum)
                          || Exporter.CanRawExportDocument(
                              this.SelectedReportSlot.DocFormNum));
        }

        private void OnExportRaw()
        {
            // Same re-fetch guard as OnExportDoc, but the raw export runs through the static
            // AskAndRawExportDocument.
            var navSlot = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(this.SelectedReportSlot.DocumentId.Value));
            if (navSlot.DocumentId != null)
            {
                Exporter.AskAndRawExportDocument(this.SelectedReportSlot.DocumentId.Value);
            }
        }

        #endregion

        #region ExportPeriod

        private bool ExportPeriodCanExecute()
        {
            // A focused tree node of any of these period or status types enables the export.
            // Otherwise a non-folder SelectedReportPeriod is required.
            if (this.NavigationTree.Focused && this.NavigationTree.FocusedNode != null)
            {
                var nodeType = (NavigatorItemType)this.NavigationTree.FocusedNode["TYPE"];
                if (nodeType == NavigatorItemType.Deadline
                    || nodeType == NavigatorItemType.Final
                    || nodeType == NavigatorItemType.NotFull
                    || nodeType == NavigatorItemType.Always
                    || nodeType == NavigatorItemType.NotSuppose
                    || nodeType == NavigatorItemType.Year
                    // a period row: the tree gives it its level's b2n_report_level.level_type (PeriodType names)
                    || nodeType == NavigatorItemType.Quarter || nodeType == NavigatorItemType.Month || nodeType == NavigatorItemType.Semester
                    || nodeType == NavigatorItemType.Others || nodeType == NavigatorItemType.Else)
                {
                    return true;
                }
            }

            return this.SelectedReportPeriod != null
                   && this.SelectedReportPeriod.ItemType != NavigatorItemType.Folder;
        }

        private void OnExportPeriod()
        {
            Guid reportStreamId = Guid.Empty;
            Guid reportPeriodId = Guid.Empty;
            var focusedNodeFolder = false;
            if (this.NavigationTree.Focused && this.NavigationTree.FocusedNode != null)
            {
                var nodeType = (NavigatorItemType)this.NavigationTree.FocusedNode["TYPE"];
                // This type list must match ExportPeriodCanExecute; a type added to one and not
                // the other would enable the command but do nothing, or the reverse.
                if (nodeType == NavigatorItemType.Deadline
                    || nodeType == NavigatorItemType.Final
                    || nodeType == NavigatorItemType.NotFull
                    || nodeType == NavigatorItemType.Always
                    || nodeType == NavigatorItemType.NotSuppose
                    || nodeType == NavigatorItemType.Year
                    // a period row: the tree gives it its level's b2n_report_level.level_type (PeriodType names)
                    || nodeType == NavigatorItemType.Quarter || nodeType == NavigatorItemType.Month || nodeType == NavigatorItemType.Semester
                    || nodeType == NavigatorItemType.Others || nodeType == NavigatorItemType.Else)
                {
                    focusedNodeFolder = true;
                }
            }

            if (focusedNodeFolder)
            {
                // For a tree node, the stream id comes from its REPORT_STREAM_ID cell and the
                // period id from its ID cell.
                DevExpress.XtraTreeList.Nodes.TreeListNode foldNode = this.NavigationTree.FocusedNode;
                reportStreamId = (Guid)foldNode["REPORT_STREAM_ID"];
                reportPeriodId = (Guid)foldNode["ID"];
            }
            else if (this.SelectedReportPeriod != null)
            {
                reportStreamId = this.SelectedReportPeriod.ReportStreamId;
                reportPeriodId = this.SelectedReportPeriod.Id;
            }
            else
            {
                return;
            }

            // If either id is empty, the command ends silently without any dialog.
            if (reportStreamId == Guid.Empty || reportPeriodId == Guid.Empty)
            {
                return;
            }

            // A new Exporter is created per call; it asks for options itself and exports the whole
            // period.
            var exporter = new Exporter();
            exporter.AskAndExportPeriod(reportStreamId, reportPeriodId);
        }

        #endregion

        #region ExpExcel

        private bool ExportExcelCanExecuteAll()
        {
            // The Excel check runs last, so it is evaluated only for a non-folder slot with a
            // document under IsNotGrOp.
            if (this.IsNotGrOp() && this.SelectedReportSlot != null && this.SelectedReportSlot.DocumentId != null
                && this.SelectedReportSlot.ItemType != NavigatorItemType.Folder)
            {
                return ExcelAutomator.xlAvailible();
            }

            return false;
        }

        private bool ExportExcelCanExecute()
        {
            // Full and short export are split by isExcelExportShort, so for any slot at most one
            // of the two commands is enabled.
            return !this.isExcelExportShort() && ExportExcelCanExecuteAll();
        }


        private void OnExportExcel()
        {
            // The exporter receives the document id, slot name, document number text and a splash
            // envelope for this form. DocFormNum and the dialog and runner helpers are set in the
            // initializer before Export runs.
            new xlExporter(
                this.SelectedReportSlot.DocumentId.Value,
                this.SelectedReportSlot.ReportSlotName,
                this.SelectedReportSlot.DocumentNumber.ToString(),
                envelopSplash.getSplashEnvelop(this, true)
            ) { DocFormNum = this.SelectedReportSlot.DocFormNum, mbox = new excelDialogs.CMsgBox(), excelRunner = new excelDialogs.ExcelRunner() }.Export();
        }

        #endregion

        #region ExpExcelShort

        /// <summary>
        /// Доступен ли короткий экспорт (для формы 716, 777)
        /// </summary>
        /// <returns></returns>
        private bool isExcelExportShort()
        {
            // A missing selection counts as not short. Only form numbers 716 and 777 return true.
            if (SelectedReportSlot != null)
            {
                switch (SelectedReportSlot.DocFormNum)
                {
                    case "716":
                    case "777":
                        return true;
                }
            }
            return false;
        }

        private bool ExportExcelShortCanExecute()
        {
            return this.isExcelExportShort() && ExportExcelCanExecuteAll();
        }

        private void OnExportExcelShort()
        {
            // Short export runs through the same handler as full export; the two differ only in
            // which command is enabled.
            OnExportExcel();
        }

        #endregion

        #region ImportDocs

        private bool ImportDocsCanExecute()
        {
            // File import does not depend on the selection, so it is always enabled.
            return true;
        }
        #endregion
        #region ImportToDoc

        private bool ImportToDocCanExecute()
        {
            // Importing into a document needs a non-folder slot with a document and a non-empty
            // ExportFormatType. The document must also still be InProgress.
            if (this.IsNotGrOp() && this.SelectedReportSlot != null
                && this.SelectedReportSlot.ItemType != NavigatorItemType.Folder
                && this.SelectedReportSlot.DocumentId != null
                && !string.IsNullOrEmpty(this.SelectedReportSlot.ExportFormatType))
            {
                return this.SelectedReportSlot.DocStatus == DocumentStatus.InProgress;
            }

            return false;
        }

        private void OnImportDocs()
        {
            // Files are chosen and imported by the static importer, independent of the current
            // selection.
            Importer.AskAndImportFiles();
        }

        #endregion

        #region PrintDoc

        private bool PrintDocCanExecute()
        {
            // Printing needs an existing document and a print template for its form at its
            // delivery date. With no delivery date, today is used; for example, a null
            // DeliveryDate checks the template valid on DateTime.Today.
            return this.IsNotGrOp() && this.SelectedReportSlot != null
                && this.SelectedReportSlot.ItemType != NavigatorItemType.Folder
                && this.SelectedReportSlot.DocumentId != null
                && this.SelectedReportSlot.DocStatus != DocumentStatus.NotExist
                && PrintingDoc.PresentPrintTemplete(this.SelectedReportSlot.DocFormNum, this.SelectedReportSlot.DeliveryDate ?? DateTime.Today);
        }

        #endregion

        #region ChangeNote

        private bool ChangeNoteCanExecute()
        {
            // Editing the note needs only a document on a non-folder slot; its status is not
            // checked.
            return this.IsNotGrOp() && this.SelectedReportSlot != null
                && this.SelectedReportSlot.ItemType != NavigatorItemType.Folder
                && this.SelectedReportSlot.DocumentId != null;
        }

        #endregion

        #region Archive

        /// <summary>
        /// Archive requires both IsNotGrBranch and IsNotGrRS. A focused tree node of type report
        /// stream, taxpayer or branch enables it. Otherwise any selected taxpayer, or a non-folder
        /// report stream or branch, does. No permission grant is checked.
        /// </summary>
        private bool ArchiveCanExecute()
        {
            if (this.IsNotGrBranch() && this.IsNotGrRS())
            {
                if (this.NavigationTree.Focused && NavigationTree.FocusedNode != null
                && ((NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneReportStream 
                || (NavigatorItemType)this.NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneTaxPayer 
                || (NavigatorItemType)this.NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneBranch))
                {
                    return true;
                }

                if (this.SelectedTaxPayer != null)
                {
                    return true;
                }

                if (this.SelectedReportStream != null
                    && this.SelectedReportStream.ItemTypeInfo != NavigatorItemType.Folder)
                {
                    return true;
                }

                if (this.SelectedBranch != null
                    && this.SelectedBranch.ItemTypeInfo != NavigatorItemType.Folder)
                {
                    return true;
                }
            }

            return false;
        }
        #endregion
    }
}
