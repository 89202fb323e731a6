/*
 * Implements the navigator form's commands for creating notifications, importing and exporting
 * property-tax branch data, browsing object permissions and searching the navigator. Each command
 * is a Prism DelegateCommand built on first access and kept in a backing field. It pairs a
 * CanExecute check, read from the navigation tree's focused node or the current selections, with a
 * handler that opens a modal wizard or dialog. Handlers that change data publish a
 * NavigatorRefreshEvent carrying _navigatorId after the wizard reports success. Every handler logs
 * and shows its own error message. Most reset the wait cursor in a finally block.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using CommonServiceLocator;
using NLog;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Desktop.BusinessFuncs.CreateFatcaNotification;
using DrasaVex.Client.Desktop.BusinessFuncs.CreateNewPayerNotification;
using DrasaVex.Client.Desktop.BusinessFuncs.ExportBranchProp;
using DrasaVex.Client.Desktop.BusinessFuncs.ImportBranchProp;
using DrasaVex.Client.Security.Admin;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.UserInterface;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorBranchOffice.Info;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.NavigatorReportStream.Info;
using DrasaVex.Domain.NavigatorTaxPayer.Info;
using DrasaVex.Domain.Security;
using DrasaVex.Domain.Security.Enum;
using Prism.Commands;
using Prism.Events;

namespace DrasaVex.Client.Desktop.Navigator
{
    // ReSharper disable once FunctionComplexityOverflow
    public partial class NavigatorForm
    {
        /// <summary>
        /// Opens the notification wizard for SelectedReportSlot and blocks until it closes. Nothing
        /// changes in the tree unless WizardResult is true. In that case the focused node is
        /// opened, focus moves to its first child, and a refresh event goes out for this navigator.
        /// </summary>
        private void OnCreateNotification1114702()
        {
            try
            {                
                Cursor.Current = Cursors.WaitCursor;                
                var createWzrd = new CreateNewPayerNotification(SelectedReportSlot);
                createWzrd.ShowDialog();
                if (createWzrd.WizardResult)
                {                    
                    // Expanding the focused node and moving focus to its first child puts the user
                    // one level below where the command started. A leaf node keeps focus, and a
                    // null focused node skips this step and goes straight to the refresh.
                    var node = NavigationTree.FocusedNode;
                    if (node != null)
                    {
                        node.Expanded = true;
                        if (node.HasChildren)
                            NavigationTree.FocusedNode = node.FirstNode;
                    }

                    // The aggregator is resolved from the service locator on each call. The event
                    // carries only _navigatorId, so a subscriber can tell which navigator asked to
                    // reload.
                    var navRefreshEvent =
                        ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<NavigatorRefreshEvent>();
                    navRefreshEvent.Publish(new NavigatorRefreshEventArgs
                    {
                        NavigatorId = _navigatorId
                    });                    
                }
            }
            catch (Exception ex)
            {
                // Any exception from building, showing or finishing the wizard ends here. It is
                // logged with the same text that the user sees above the exception message. The
                // finally block still restores the cursor.
                var mess = "Создание уведомлений по КНД 1114702: ошибка в процессе.";
                _logger.Error(ex, mess);
                XtraMessageBox.Show(mess + "\n\n" + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Built once, on first read, and reused after that. Command bindings therefore always see
        /// the same instance and its CanExecute delegate.
        /// </summary>
        public DelegateCommand CreateFatcaNotification
        {
            get
            {
                return _createFatcaNotification ??
                       (_createFatcaNotification = new DelegateCommand(OnCreateFatcaNotification,
                           CreateFatcaNotificationCanExecute));
            }
        }
        /// <summary>
        /// Disabled when nothing is selected or the tree has focus. It is enabled when any selected
        /// slot passes the main-report test: document present, status other than NotExist,
        /// correction zero or a key lookup equal to "FATCA2", period end in 2020 or later, and the
        /// first fixed form type. The key lookup runs only for slots with a non-zero correction,
        /// because || short-circuits.
        /// </summary>
        private bool CreateFatcaNotificationCanExecute()
        {
            if (SelectedReportSlots != null && (!NavigationTree.Focused))
            {
                if (!SelectedReportSlots.Any(a => a.DocumentId != null
                                                 && a.DocStatus != DocumentStatus.NotExist
                                                 && (a.CorrectionNumber == 0
                                                     || DocKeyCommand.Execute(a.DocumentId.Value, "600000200003") == "FATCA2")
                                                 && a.PeriodEnd.Year >= 2020
                                                 && a.DocFormTypeId == new Guid("074DFAA0-3C8D-480B-AF12-A4AB4EC09A9B")
                    )
                    )
                {
                    // Reached only when no selected slot passed the main-report test. One selected
                    // slot is enough here if it is an uncorrected document of the second form
                    // type, ending in 2020 or later. With two or more slots the result is false.
                    // For example, two slots of the second form type give false, and one gives
                    // true.
                    if (SelectedReportSlots.Count == 1)
                    {
                        return SelectedReportSlots.Any(a => a.DocumentId != null
                                                            && a.DocStatus != DocumentStatus.NotExist
                                                            && a.CorrectionNumber == 0
                                                            && a.PeriodEnd.Year >= 2020
                                                            && a.DocFormTypeId == new Guid("4A9980A5-0A24-4314-863F-56482504E2F0")
                            );

                    }
                    return false;
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds the list of slots to pass to the wizard, then repeats the post-success steps of
        /// the 1114702 handler. A single selected slot of the group form type is expanded into the
        /// documents its report table lists. Any other selection is filtered down to main reports.
        /// </summary>
        private void OnCreateFatcaNotification()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;

                //Fatcа 2020
                var reportDrivers = new List<NavigatorReportSlotInfo>();
                //Если выбрана группа с отчетами 
                if (SelectedReportSlots.Count == 1 && SelectedReportSlots[0].DocFormTypeId == new Guid("4A9980A5-0A24-4314-863F-56482504E2F0"))
                {
                    // A fresh random id keeps this load's binding container separate from any
                    // other loaded report. The report is cleared right after its values are read,
                    // before the empty check. An early return therefore leaves nothing loaded
                    // under this id.
                    var reportId = Guid.NewGuid().ToString();

                    //Загружаем  данный отчет, и берем из его таблицы  идентификаторы документов
                    B2StandardReport.LoadReport(SelectedReportSlots[0].DocumentId.ToString(), reportId);
                    var container = B2KeyBindingContainer.GetContainer(reportId);
                    // Blank cells are skipped. Any other value goes through Guid.Parse, which
                    // throws FormatException on text that is not a GUID, and the outer catch
                    // reports it.
                    var docsId = container.GetValues("600020200004").Where(w => !string.IsNullOrWhiteSpace(w.Value)).Select(s => Guid.Parse(s.Value)).ToList();
                    B2StandardReport.ClearReport(reportId);

                    // An empty table shows a message and returns without opening the wizard. The
                    // finally block still resets the cursor.
                    if (!docsId.Any())
                    {
                        OiDialogs.ErrorMsgBox("В выбранном отчете нет информации для формирования уведомлений.");
                        return;
                    }

                    //Создаем список, так как у него уже есть свойства, которые есть в интерфейсе
                    reportDrivers.AddRange(docsId.Select(oneDoc => DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotByIdCriteria(oneDoc))));                    
                }
                else
                {
                    // Uses the same filter as CanExecute, except the form check here is
                    // TemplateUtils.IsOfrfatcaMain on DocFormNum rather than a comparison with the
                    // form type id.
                    reportDrivers = SelectedReportSlots.Where(a => a.DocumentId != null
                                                 && a.DocStatus != DocumentStatus.NotExist
                                                 && (a.CorrectionNumber == 0
                                                     || DocKeyCommand.Execute(a.DocumentId.Value, "600000200003") == "FATCA2")
                                                 && a.PeriodEnd.Year >= 2020
                                                 && TemplateUtils.IsOfrfatcaMain(a.DocFormNum)
                    ).ToList();
                }

                // The wizard receives the collected slots together with a fixed GUID.
                var createWzrd = new CreateFatcaN(reportDrivers, new Guid("9c303938-2904-430d-8e5d-e70e881fb4b4"));
                createWzrd.ShowDialog();
                // Identical to the success handling in OnCreateNotification1114702: open the
                // focused node, move to its first child, then publish the refresh for
                // _navigatorId.
                if (createWzrd.WizardResult)
                {
                    var node = NavigationTree.FocusedNode;
                    if (node != null)
                    {
                        node.Expanded = true;
                        if (node.HasChildren)
                            NavigationTree.FocusedNode = node.FirstNode;
                    }

                    var navRefreshEvent =
                        ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<NavigatorRefreshEvent>();
                    navRefreshEvent.Publish(new NavigatorRefreshEventArgs
                    {
                        NavigatorId = _navigatorId
                    });
                }
            }
            catch (Exception ex)
            {
                // Logged and shown with the exception text, as in the other handlers.
                var mess = "Создание уведомлений из основных отчётов FATCA: ошибка в процессе.";
                _logger.Error(ex, mess);
                XtraMessageBox.Show(mess + "\n\n" + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }
        
        /// <summary>
        /// Lazily created once; later reads return the stored command.
        /// </summary>
        public DelegateCommand ImportBranchPropStream
        {
            get
            {
                return _importBranchPropStream ??
                      (_importBranchPropStream = new DelegateCommand(OnImportBranchPropStream,
                          ImportBranchPropStreamCanExecute));
            }
        }

        /// <summary>
        /// True when the tree has focus on a taxpayer node, or when a taxpayer is selected
        /// elsewhere. The &amp;&amp; group binds before the ||, so SelectedTaxPayer alone is
        /// enough.
        /// </summary>
        private bool ImportBranchPropStreamCanExecute()
        {
            return (NavigationTree.Focused && NavigationTree.FocusedNode != null && (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneTaxPayer
                || SelectedTaxPayer != null);
        }

        /// <summary>
        /// Resolves the taxpayer in the same order as the CanExecute check: the focused tree node
        /// first, then SelectedTaxPayer.
        /// </summary>
        private void OnImportBranchPropStream()
        {
            try
            {
                var taxPayerId = Guid.Empty;
                // The node's "ID" cell is unboxed as Guid, so it is read only after the node's
                // TYPE is confirmed as OneTaxPayer.
                if (NavigationTree.Focused && NavigationTree.FocusedNode != null && (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneTaxPayer)
                {
                    taxPayerId = (Guid)NavigationTree.FocusedNode["ID"];
                }
                else if (SelectedTaxPayer != null)
                {
                    taxPayerId = SelectedTaxPayer.Id;
                }

                // Guid.Empty means neither source gave a taxpayer, so the handler returns before
                // the cursor is changed or a wizard is built.
                if (taxPayerId == Guid.Empty)
                    return;

                Cursor.Current = Cursors.WaitCursor;

                var createWzrd = new ImpBranchPropStreamWzrd(taxPayerId);
                createWzrd.ShowDialog();
                if (createWzrd.WizardResult)
                {
                    // On success, solver caches are invalidated first, then this form's tree is
                    // rebuilt, and only then is the refresh event published to other listeners.
                    DrasaVex.Client.Solver.SolverEngine.InvalidateSolverCaches();
                    OnRefreshTree();

                    //Обновляем базовый навигатор

                    var navRefreshEvent =
                        ServiceLocator.Current.GetInstance<EventAggregator>().GetEvent<NavigatorRefreshEvent>();
                    navRefreshEvent.Publish(new NavigatorRefreshEventArgs
                    {
                       NavigatorId = _navigatorId
                    });
                 
                }
            }
            catch (Exception ex)
            {
                // Logged and shown together with the exception text.
                var mess = "Загрузка данных в декларации по налогу на имущество: ошибка при создании комплектов.";
                _logger.Error(ex, mess);
                XtraMessageBox.Show(mess + "\n\n" + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
            
        }

        /// <summary>
        /// Lazily created and cached like the other commands.
        /// </summary>
        public DelegateCommand ImportBranchPropDoc
        {
            get
            {
                return _importBranchPropDoc ??
                      (_importBranchPropDoc = new DelegateCommand(OnImportBranchPropDoc,
                          ImportBranchPropDocCanExecute));
            }
        }

        /// <summary>
        /// Same rule as ImportBranchPropStreamCanExecute: a focused taxpayer node or a selected
        /// taxpayer.
        /// </summary>
        private bool ImportBranchPropDocCanExecute()
        {
            return (NavigationTree.Focused && NavigationTree.FocusedNode != null && (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneTaxPayer
                || SelectedTaxPayer != null);
        }

        /// <summary>
        /// Resolves the taxpayer the same way as OnImportBranchPropStream and opens the document
        /// import wizard. Its result is not read, and neither the tree nor other navigators are
        /// refreshed afterwards.
        /// </summary>
        private void OnImportBranchPropDoc()
        {
            try
            {
                var taxPayerId = Guid.Empty;
                if (NavigationTree.Focused && NavigationTree.FocusedNode != null && (NavigatorItemType)NavigationTree.FocusedNode["TYPE"] == NavigatorItemType.OneTaxPayer)
                {
                    taxPayerId = (Guid)NavigationTree.FocusedNode["ID"];
                }
                else if (SelectedTaxPayer != null)
                {
                    taxPayerId = SelectedTaxPayer.Id;
                }

                // Returns without opening a wizard when no taxpayer could be resolved.
                if (taxPayerId == Guid.Empty)
                    return;

                Cursor.Current = Cursors.WaitCursor;

                var createWzrd = new ImpBranchPropDocWzrd(taxPayerId);
                createWzrd.ShowDialog();
            }
            catch (Exception ex)
            {
                // Logged and shown together with the exception text.
                var mess = "Загрузка данных в декларации по налогу на имущество: ошибка при создании документов.";
                _logger.Error(ex, mess);
                XtraMessageBox.Show(mess + "\n\n" + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }

        }

        /// <summary>
        /// Lazily created and cached like the other commands.
        /// </summary>
        public DelegateCommand ExportBranchProp
        {
            get
            {
                return _exportBranchProp ??
                      (_exportBranchProp = new DelegateCommand(OnExportBranchProp,
                          ExportBranchPropCanExecute));
            }
        }

        /// <summary>
        /// Available only when the client context reports debug mode. It also needs a selected slot
        /// with an existing document of the property-tax form type. Any other case returns false.
        /// </summary>
        private bool ExportBranchPropCanExecute()
        {
            if (ContextDictionaryExtensions.GetIsDebug(Csla.ApplicationContext.ClientContext))
            {
                if (SelectedReportSlot != null)
                {
                    return (SelectedReportSlot.DocumentId != null && SelectedReportSlot.DocStatus != DocumentStatus.NotExist &&
                        SelectedReportSlot.DocFormTypeId == TemplateUtils.PropertyTaxDocTypeId);
                }
                return false;
            }
            return false;
        }

        private void OnExportBranchProp()
        {
            try
            {
                Cursor.Current = Cursors.WaitCursor;
                // TaxPayerId.Value throws InvalidOperationException when the slot has no taxpayer.
                // The catch below turns that into the export error message.
                var createWzrd = new ExpBranchPropWzrd(SelectedReportSlot.TaxPayerId.Value, SelectedReportSlot.PeriodId, SelectedReportSlot.DocFormTypeId);
                createWzrd.ShowDialog();
            }
            catch (Exception ex)
            {
                var mess = "Ошибка при выгрузке данных деклараций по налогу на имущество.";
                _logger.Error(ex, mess);
                XtraMessageBox.Show(mess + "\n\n" + ex.Message, "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                Cursor.Current = Cursors.Default;
            }
        }

        /// <summary>
        /// Lazily created and cached like the other commands.
        /// </summary>
        public DelegateCommand PermForObjBrowseCommand
        {
            get
            {
                return _permForObjBrowseCommand ??
                       (_permForObjBrowseCommand = new DelegateCommand(OnPermForObjBrowse, PermForObjBrowseCanExecute));
            }
        }
        /// <summary>
        /// Needs object security switched on and the current user to be an admin. As a side effect
        /// it sets the button caption, so the text changes with focus and selection each time the
        /// check runs.
        /// </summary>
        private bool PermForObjBrowseCanExecute()
        {
            if (DrasaVex.Domain.Security.Context.User.SC.Obj.IsSecurityOn && DrasaVex.Domain.Security.Context.User.SC.Obj.IsAdmin)
            {
                // While the tree has focus, its node type alone decides the result. Node types not
                // listed below return false here, without looking at the selection properties.
                if (NavigationTree.Focused && NavigationTree.FocusedNode != null)
                {
                    var nodeType = (NavigatorItemType)NavigationTree.FocusedNode["TYPE"];
                    switch (nodeType)
                    {
                        case NavigatorItemType.NavigatorItemUser:
                        case NavigatorItemType.NavigatorItemUserAccessGroup:
                            biPermForObjBrowser.Caption = @"Просмотр прав на общие действия";
                            return true;
                        case NavigatorItemType.OneTaxPayer:
                            biPermForObjBrowser.Caption = @"Просмотр прав на действия с налогоплательщиком";
                            return true;
                        case NavigatorItemType.OneBranch:
                            biPermForObjBrowser.Caption = @"Просмотр прав на действия с обособленным подразделением";
                            return true;
                        case NavigatorItemType.OneReportStream:
                            biPermForObjBrowser.Caption = @"Просмотр прав на действия с комплектом отчетности";
                            return true;
                    }
                    return false;
                }
                // Without tree focus, the selections are tried in a fixed order: taxpayer, branch,
                // report stream, document slot. The first match sets the caption.
                if (SelectedTaxPayer != null)
                {
                    biPermForObjBrowser.Caption = @"Просмотр прав на действия с налогоплательщиком";
                    return true;
                }
                if (SelectedBranch != null && SelectedBranch.ItemTypeInfo == NavigatorItemType.OneBranch)
                {
                    biPermForObjBrowser.Caption = @"Просмотр прав на действия с обособленным подразделением";
                    return true;
                }
                if (SelectedReportStream != null && SelectedReportStream.ItemTypeInfo == NavigatorItemType.OneReportStream)
                {
                    biPermForObjBrowser.Caption = @"Просмотр прав на действия с комплектом отчетности";
                    return true;
                }
                if (SelectedReportSlot != null && SelectedReportSlot.ItemType == NavigatorItemType.Documents)
                {
                    biPermForObjBrowser.Caption = @"Просмотр прав на действия с документом";
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Works out which permission object to show, then opens PermForObjBrowser as a modal
        /// dialog owned by this form. itemId stays Guid.Empty for user nodes. ObjParentId is set
        /// only for a report slot.
        /// </summary>
        private void OnPermForObjBrowse()
        {
            try
            {
            PermissionItemType? itemType = null;
            var itemId = Guid.Empty;
            var ObjParentId = Guid.Empty;  

            // Unlike the CanExecute check, a focused node of an unlisted type leaves itemType null
            // here, so the selection checks below still run.
            if (NavigationTree.Focused && NavigationTree.FocusedNode != null)
            {
                var nodeType = (NavigatorItemType)NavigationTree.FocusedNode["TYPE"];
                switch (nodeType)
                {
                    case NavigatorItemType.NavigatorItemUser:
                    case NavigatorItemType.NavigatorItemUserAccessGroup:
                        {
                            itemType = PermissionItemType.User;
                            break;
                        }
                    case NavigatorItemType.OneTaxPayer:
                        {
                            itemType = PermissionItemType.TaxPayer;
                            itemId = (Guid)NavigationTree.FocusedNode["ID"];
                            break;
                        }
                    case NavigatorItemType.OneBranch:
                        {
                            itemType = PermissionItemType.Branch;  
                            itemId = (Guid)NavigationTree.FocusedNode["ID"];
                            break;
                        }
                    case NavigatorItemType.OneReportStream:
                        {
                            itemType = PermissionItemType.ReportStream;
                            itemId = (Guid)NavigationTree.FocusedNode["ID"];
                            break;
                        }
                }
            }
            // These selection checks run only when the tree branch has not set itemType, so the
            // focused tree node takes priority, as in the enable check.
            if (itemType == null)
            {
            if (SelectedTaxPayer != null)
            {
                itemType = PermissionItemType.TaxPayer;
                itemId = SelectedTaxPayer.Id;
            }
            else if (SelectedBranch != null)
            {
                itemType = PermissionItemType.Branch;
                itemId = SelectedBranch.Id;
            }
            else if (SelectedReportStream != null)
            {
                itemType = PermissionItemType.ReportStream;
                itemId = SelectedReportStream.Id;
            }
            else if (SelectedReportSlot != null)
            {
                itemType = PermissionItemType.Report;
                // A slot is identified by its form type, not its document, and its report stream
                // is passed as the parent. For example, a slot whose form type id is F and stream
                // id is S gives Report, F, S.
                itemId = SelectedReportSlot.DocFormTypeId;
                   //Устанавливаем ObjParentId для слота (его отчетного комплекта)
                ObjParentId = SelectedReportSlot.ReportStreamId;
            }
            }
            

            // When nothing resolved, no dialog is shown.
            if (itemType != null)
            {
                //Если в дереве мы выделили документ или отчёт, необходимо проверить, что указывается не отдельное право на документ или отчёт, а
                //право на форму отчета
                var permForObj = new PermForObjBrowser(itemType.Value, itemId, ObjParentId);
                permForObj.ShowDialog(this);
            }
                // This reset happens only on the normal path. The catch below shows the error
                // without touching the cursor.
                Cursor.Current = Cursors.Default;
            
            }
            catch (Exception ex)
            {
                // The same text is logged and shown, followed by the exception message.
                _logger.Error(ex, "Ошибка при просмотре прав на действия с объектом.");
                XtraMessageBox.Show("Ошибка при просмотре прав на действия с объектом.\n\n" + ex.Message, "Ошибка",
                    MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        /// <summary>
        /// Created on first read and cached in _searchInNavCommand.
        /// </summary>
        public DelegateCommand SearchInNavCommand
        {
            get { return _searchInNavCommand ?? (_searchInNavCommand = new DelegateCommand(OnSearchInNav, SearchInNavCanExecute)); }
        }
        /// <summary>
        /// Enabled only while the tree has focus on one of the listed node types or a global report
        /// stream grouping node. Selections outside the tree are ignored.
        /// </summary>
        private bool SearchInNavCanExecute()
        {
            if (NavigationTree.Focused && NavigationTree.FocusedNode != null)
            {
                var type = (NavigatorItemType)NavigationTree.FocusedNode["TYPE"];

                if (type == NavigatorItemType.OneBranch
                    || type == NavigatorItemType.OneReportStream
                    || type == NavigatorItemType.Navigation
                    || type == NavigatorItemType.ReportSlot
                    || type == NavigatorItemType.OneTaxPayer
                    || type == NavigatorItemType.NavigatorItemUser
                    || type == NavigatorItemType.NavigatorItemTaxPayerGroup
                    || IsOneOfGlobalReportStreamNodeType(type))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Groups the report-stream, consolidated and by-report-stream node types checked by
        /// SearchInNavCanExecute into one test that returns true for any of them.
        /// </summary>
        private bool IsOneOfGlobalReportStreamNodeType(NavigatorItemType nodeType)
        {
            return nodeType == NavigatorItemType.NavigatorItemReportStreamByReportCategory
                   || nodeType == NavigatorItemType.NavigatorItemReportStreamBySendingMethod
                   || nodeType == NavigatorItemType.NavigatorItemReportStreamByDateCreate
                   || nodeType == NavigatorItemType.NavigatorItemReportStreamByCreator
                   || nodeType == NavigatorItemType.NavigatorItemTaxPayerByReportStream
                   || nodeType == NavigatorItemType.NavigatorItemTaxpayerConsolidated
                   || nodeType == NavigatorItemType.NavigatorItemBranchOfficeсonsolidated
                   || nodeType == NavigatorItemType.NavigatorItemDocumentByReportStream
                   || nodeType == NavigatorItemType.NavigatorItemReportStreamBySenderOfNotifications
                   || nodeType == NavigatorItemType.NavigatorItemReportStreamBySenderOfTransfer;
        }
    }
}
