/*
 * Shows a grid of report slots returned by a search, each row a VReportSlotInfo that may or may
 * not hold a document, and runs document actions on the selected rows. Single-row actions (open,
 * create, status changes, correction, print, KELite and check commands) read the focused row. Many
 * multi-row actions go to group operations through OperationGroupManager. Each time the data
 * source or selection changes, V_SelectionChanged recomputes which toolbar and popup items are
 * enabled, caching permission checks for that selection. The form subscribes to
 * B2NodeChildRefreshEvent when constructed and unsubscribes when closed. Its own actions publish
 * that event, so the handler re-reads or resets the affected row, or reloads the whole list from
 * Criteria.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Client.Desktop.Forms;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Core.Utils;
using DrasaVex.Core.Exceptions;
using Csla;
using DevExpress.XtraGrid.Views.Base;
using Prism;
using Prism.Events;
using DrasaVex.Core;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.Security.Enum;
using Unity;
using DrasaVex.Client.Main.Module.Interface;
using DrasaVex.Client.Main.Controller;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using NLog;
using CommonServiceLocator;
using Microsoft.Practices.ObjectBuilder2;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Domain.Document.Edit;
using System.Reflection;
using Prism.Commands;
using Microsoft.CSharp.RuntimeBinder;
using DrasaVex.Domain.DocumentGroup.Info;
using DrasaVex.Domain.DocumentGroup.Criteria;
using DrasaVex.Client.Desktop.Forms.OperationGroup;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.UserInterface.Dx;
using DevExpress.Data;
using DrasaVex.Client.Desktop.Navigator;
using DrasaVex.Client.Desktop.Navigator.Helper;
using DrasaVex.Client.Desktop.DebugInfo;
using DrasaVex.Domain.DocFormReceiver.Info;
using DrasaVex.Domain.DocumentLight.Command;
using DrasaVex.Domain.SQLCommand.DML;
using DrasaVex.Domain.Util;
using DrasaVex.Client.Desktop.DocumentSigning;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DevExpress.XtraEditors;
using System.Runtime.InteropServices;
using DevExpress.XtraSplashScreen;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraBars;
using DrasaVex.Domain.Document.Criteria;
using DrasaVex.CoreLib;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.Domain.NavigatorReportSlot;
using DevExpress.XtraGrid.Columns;
using DrasaVex.Client.Interface;
using DrasaVex.Domain.Workflow.Info;

namespace DrasaVex.Client.Desktop.Search
{
    [Guid("05693D3D-75CF-4007-9847-AF237CD45D75")]
    public partial class FoundListForm : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Backing field for the lazy container property. It stays null until the first document
        /// operation needs the Unity container.
        /// </summary>
        private IUnityContainer _container;
        private Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Document states that allow export. canExportToXml enables the export button for a single
        /// row only when the row's DOC_STATUS is one of these.
        /// </summary>
        private readonly DocumentStatus[] statusToExport = new DocumentStatus[] {
            DocumentStatus.Ready,
            DocumentStatus.Passed,
            DocumentStatus.Expired,
        };
        /// <summary>
        /// DOC_KON_STATUS values for which ConturCheck_CanExecute allows checking a single Ready
        /// document. For example, a row with status 3 qualifies here but not for sending.
        /// </summary>
        private static readonly int[] DksTypesToCheck = new int[] {
            0,
            1,
            3,
        };
        /// <summary>
        /// DOC_KON_STATUS values for which ConturSend_CanExecute allows sending a single Ready
        /// document. For example, a row with status 4 qualifies here but fails the check list
        /// above.
        /// </summary>
        private static readonly int[] DksTypesToSend = new int[] {
            5,
            4,
            2,
        };
        /// <summary>
        /// reportStreamTypeCode values accepted by both ConturCheck_CanExecute and
        /// ConturSend_CanExecute. A form listed in KELite.for_fns_dop passes even when its stream
        /// type code is outside this list.
        /// </summary>
        private readonly int[] rsTypesToSend = new int[] {
            0,
            2,
        };
        private int[] dsTypesToSend = new int[] {
            2
        };

        /// <summary>
        /// Both arguments may be omitted. With no list the grid starts empty, and with no criteria
        /// a later RefreshData has nothing of its own to search by.
        /// </summary>
        public FoundListForm(IList<VReportSlotInfo> aFoundList = null, SelectFromVReportSlotCriteria criteria = null)
        {
            InitializeComponent();
            this.Criteria = criteria;
            // Assigning the data source raises G_DataSourceChanged, which fills the found-count
            // label and sets the initial button states.
            this.G.DataSource = aFoundList;
            // The subscription starts here, when the form is created, not on Load, so rows stay in
            // sync even before the form is shown.
            this.SubscribeEvents();
        }

        /// <summary>
        /// A fresh id for each form instance. It is passed when this form creates a document and is
        /// stamped on the refresh events that afterNewStateSet publishes.
        /// </summary>
        private Guid _navigatorId = Guid.NewGuid();

        /// <summary>
        /// The search criteria behind the current list. RefreshData re-runs it, and
        /// biNewSearch_ItemClick replaces it with the criteria from the search dialog.
        /// </summary>
        public SelectFromVReportSlotCriteria Criteria
        {
            get;
            set;
        }

        #region Обработчики событий

        /// <summary>
        /// The Enter key in the grid opens the selected rows the same way a double-click does, for
        /// editing rather than read-only.
        /// </summary>
        private void V_KeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == '\r')
            {
                DocsOpen();
            }
        }

        /// <summary>
        /// Runs whenever G.DataSource is replaced: by the constructor, RefreshData or a new search.
        /// </summary>
        private void G_DataSourceChanged(object sender, EventArgs e)
        {
            // A null source shows 0. Otherwise the caption shows the number of items in the list,
            // for example "12" for twelve found slots.
            bsiDocsFound.Caption = (G.DataSource == null ? 0 : (G.DataSource as System.Collections.IList).Count).ToString();
            // Button states depend on the rows, so they are recomputed right away. No selection
            // event fires when only the source changes.
            V_SelectionChanged(V, null);
        }

        /// <summary>
        /// Replaces raw cell text with status-aware text, so that empty slots and zero numbers show
        /// as blank cells.
        /// </summary>
        private void V_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Negative list indexes are skipped. They do not refer to an item in the data source,
            // so there is no slot to read.
            if (e.ListSourceRowIndex < 0)
                return;
            // ListSourceRowIndex indexes the underlying list, not the visible row, so the lookup
            // stays correct after the grid is sorted.
            var nfo = (G.DataSource as IList<VReportSlotInfo>)[e.ListSourceRowIndex];
            var dv = e != null && e.Value != null ? e.Value.ToString() : string.Empty;
            // DOC_STATUS drives the instance-number and status columns. A slot without a document
            // carries DocumentStatus.NotExist.
            DocumentStatus docStatus = (DocumentStatus)nfo.DOC_STATUS;

            switch (e.Column.FieldName)
            {
                // The instance number shows only for an existing document whose slot reports
                // CanInstantiate. Otherwise the cell is blank.
                case "DOC_INSTANCE_NUMBER":
                    e.DisplayText = showValueWhen(dv, (docStatus != DocumentStatus.NotExist) && nfo.CanInstantiate);
                    break;
                // The column is unbound in the designer, so its whole text comes from here. It is
                // blank for slots with no document.
                case "STR_DOC_STATUS":
                    e.DisplayText = showValueWhen(EnumUtils<DocumentStatus>.DocumentStatusToStr(docStatus), (DocumentStatus.NotExist != docStatus));
                    break;
                // The transport status column is built by getDisplayTextTKS rather than from the
                // raw code.
                case "DOC_KON_STATUS":
                    e.DisplayText = getDisplayTextTKS(nfo);
                    break;
                // Zero means no number has been assigned. For example, a value of 0 shows blank
                // and 15 shows "15". The cast expects the cell value to be a boxed int.
                case "DOC_NUMBER":
                    e.DisplayText = showValueWhen(dv, 0 != (int)e.Value);
                    break;
                case "DOC_CORRECTION_NUMBER":
                    e.DisplayText = showValueWhen(dv, 0 != (int)e.Value);
                    break;
            }
        }

        /// <summary>
        /// Builds the transport-status text. An explicit TksStatus takes precedence over the
        /// DOC_KON_STATUS code.
        /// </summary>
        private string getDisplayTextTKS(VReportSlotInfo nfo)
        {
            if (nfo.TksStatus != null)
            {
                // The text is the status name, then the status date as dd.MM.yyyy when present,
                // then a "sent from" suffix naming TksService when that is non-empty. Missing
                // parts are left out, without extra spaces.
                return B2NConvert.TksStatusToString(nfo.TksStatus.Value)
                    + (!nfo.TksStatusDate.HasValue ? "" : " " + nfo.TksStatusDate.Value.ToString("dd.MM.yyyy"))
                    + (string.IsNullOrEmpty(nfo.TksService) ? "" : " Отправлен из " + nfo.TksService);
            }
            else
            {
                // Fallback when no TksStatus is set: the stored DOC_KON_STATUS code is converted
                // to text, and NotExist gives an empty string.
                var dksCode = (DocumentKonStatus)nfo.DOC_KON_STATUS;
                return showValueWhen(EnumUtils<DocumentKonStatus>.DocumentKonStatusToStr(dksCode), (DocumentKonStatus.NotExist != dksCode));
            }
        }

        /// <summary>
        /// Returns value when the condition holds and an empty string otherwise. It is used to
        /// blank cells that have no meaning for a row.
        /// </summary>
        private string showValueWhen(string value, bool when)
        {
            if (!when)
                return string.Empty;
            else
                return value;
        }

        #region double click handle

        /// <summary>
        /// A double-click opens documents only when it lands on a data cell or a row indicator.
        /// Clicks on headers, the find panel or empty space do nothing.
        /// </summary>
        private void V_DoubleClick(object sender, EventArgs e)
        {
            // Control.MousePosition is in screen coordinates, so it is converted to grid-client
            // coordinates before the hit test.
            GridHitInfo hi = V.CalcHitInfo(V.GridControl.PointToClient(Control.MousePosition));
            if (hi != null)
            {
                // DocsOpen acts on the whole selection, not only on the clicked row.
                if (hi.HitTest == GridHitTest.RowCell ||
                    hi.HitTest == GridHitTest.RowIndicator)
                {
                    DocsOpen();
                }
            }
        }

        #endregion
        #endregion

        #region Работа с документами. Открытие, удаление

        /// <summary>
        /// Returns the selected rows as slot objects, in the order GetSelectedRows gives them. It
        /// returns null, not an empty list, when nothing is selected, so callers guard with a null
        /// check or `??`. Each access builds a new list.
        /// </summary>
        private IList<VReportSlotInfo> SelectedSlotInfos
        {
            get
            {
                IList<VReportSlotInfo> res = null;
                // MultiSelect is enabled in the designer, so several rows may be returned.
                if (V.SelectedRowsCount > 0)
                {
                    int[] rows = V.GetSelectedRows();
                    res = new List<VReportSlotInfo>();
                    foreach (int row in rows)
                    {
                        res.Add(V.GetRow(row) as VReportSlotInfo);
                    }
                }
                return res;
            }
        }

        /// <summary>
        /// Resolves the Unity container from the global ServiceLocator on first use and caches it
        /// for the rest of the form's life.
        /// </summary>
        private IUnityContainer container
        {
            get
            {
                if (_container == null)
                {
                    _container = ServiceLocator.Current.GetInstance<IUnityContainer>();
                }

                return _container;
            }
        }

        /// <summary>
        /// Opens an existing document through IB2DocumentManager under the same MDI parent as this
        /// form. Nothing is shown when the manager returns something that is not a FormDocument.
        /// </summary>
        private void OpenDocument2(Guid docId, bool readOnly)
        {
            IB2DocumentManager mam = container.Resolve<IB2DocumentManager>();
            FormDocument doc = mam.CreateFormDocument(docId, MdiParent, readOnly) as FormDocument;
            // A null result, or a result of another type, means no window is opened and no error
            // is reported.
            if (doc != null)
                doc.Show();
        }

        /// <summary>
        /// Opens every selected row. Rows with a document are opened, in read-only mode when
        /// requested, and empty slots get a new document created. Open documents are the ones shown
        /// in the editor.
        /// </summary>
        private void DocsOpen(bool readOnly = false)
        {
            SplashScreenManager waitManager = null;
            try
            {
                // A null selection becomes an empty list, so the loop simply does nothing.
                foreach (VReportSlotInfo nfo in SelectedSlotInfos ?? new List<VReportSlotInfo>())
                {
                    if (nfo.DOC_ID != null)
                    {
                        // The sharing check must succeed before opening. When it returns false the
                        // row is skipped and no splash form is shown for it.
                        if (new DrasaVex.Client.Solver.SolverRequest().CheckAndRegisterSharing(nfo.DOC_ID.Value))
                        {
                            waitManager = fmSearch.newSplashForm(this,
                                        "Идет открытие документа", "");

                            OpenDocument2(nfo.DOC_ID.Value, readOnly);
                        }
                    }
                    else
                    {
                        // Empty slot: the splash manager is handed to CreateDocument, which passes
                        // it on to the document manager while the new document is built.
                        waitManager = fmSearch.newSplashForm(this, "", "");

                        CreateDocument(nfo, waitManager);
                    }
                }
                // Repaints the MDI parent so that newly opened child windows are drawn.
                if (MdiParent != null)
                    MdiParent.Refresh();
            }
            finally
            {
                // The wait form is closed even if opening throws, but only when it is still
                // visible.
                if (waitManager != null && waitManager.IsSplashFormVisible)
                    waitManager.CloseWaitForm();
            }
        }

        /// <summary>
        /// Creates a document for an empty slot. It first checks creation rights, then loads the
        /// navigator cell that matches the row, and lets the document manager build the form.
        /// </summary>
        private void CreateDocument(VReportSlotInfo nfo, SplashScreenManager splashMan)
        {
            // Stops silently when NavHelper does not allow a document for this stream, period,
            // type and form.
            if (!NavHelper.CanCreateDoc(nfo.REPORT_STREAM_ID, nfo.REPORT_PERIOD_ID, nfo.DOC_TYPE_ID, nfo.DOC_FORM_ID))
                return;

            // загружаем ячейку навигатора
            NavigatorReportSlotCriteria criteria = new NavigatorReportSlotCriteria(
                nfo.REPORT_STREAM_ID,
                nfo.REPORT_PERIOD_ID,
                nfo.DOC_FORM_ID,
                nfo.DOC_FORM_NUM
                );

            // The slot is fetched through the CSLA DataPortal by stream, period, form id and form
            // number. A null result means there is no matching navigator cell, so nothing is
            // created.
            NavigatorReportSlotInfo navigatorReportSlot = DataPortal.Fetch<NavigatorReportSlotInfo>(criteria);
            if (navigatorReportSlot == null)
                return;

            var mam = container.Resolve<IB2DocumentManager>();
            // Passes this form's _navigatorId and the splash manager. The argument after MdiParent
            // is false, the same value OpenDocument2 uses for readOnly.
            FormDocument doc = mam.CreateFormDocument(splashMan, navigatorReportSlot, MdiParent, false, _navigatorId, true) as FormDocument;
            if (doc != null)
                doc.Show();
        }

        #endregion

        #region Установка состояний с обновлением данных в списке
        /// <summary>
        /// The focused row, which can differ from the selection when several rows are selected. It
        /// is null when no row has focus. The single-row predicates read this property.
        /// </summary>
        VReportSlotInfo SlotInfo
        {
            get
            {
                return V.GetFocusedRow() as VReportSlotInfo;
            }
        }

        /// <summary>
        /// Subscribes to the shared refresh event at most once. The _subscribed flag keeps repeated
        /// calls from adding duplicate handlers, and UnsubscribeFromEvents clears it.
        /// </summary>
        private void SubscribeEvents()
        {
            // The flag also lets UnsubscribeFromEvents skip work when no subscription was made.
            if (_subscribed)
                return;

            EventAggregator eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            B2NodeChildRefreshEvent sEvnt = eventAggregator.GetEvent<B2NodeChildRefreshEvent>();
            sEvnt.Subscribe(HandleSlotDetailsRefreshEvent);

            _subscribed = true;
        }

        /// <summary>
        /// Keeps the grid in line with document changes made here or elsewhere. A new document
        /// fills its empty slot, a deleted one turns its row back into an empty slot, any other
        /// change re-reads the row from the database, and an event without a document id reloads
        /// the whole list.
        /// </summary>
        void HandleSlotDetailsRefreshEvent(B2NodeChildRefreshEventArgs args)
        {
            var slotsList = V.DataSource as IList<VReportSlotInfo>;

            try
            {
                // Only document-level events matter here. Other navigator item types are ignored.
                if (NavigatorItemType.Document != args.ItemType)
                    return;

                Guid docId = args.Details.documentID;
                DocumentEdit doc = args.Details.stdReport != null ? args.Details.stdReport.Document : null;
                var docLifeCycleState = args.Details.docLifeCycleState;

                // Guid.Empty is used as "reload everything", which is how ShowF and
                // executeChangeStatusTKS refresh the list.
                if (Guid.Empty != docId)
                {
                    int rowIndex = -1;

                    // A new document does not yet appear under its id in the list. Its row is the
                    // empty slot with the same stream, period and form and no DOC_ID.
                    if (DocLifeCycleState.IsNew == docLifeCycleState)
                    {
                        rowIndex = slotsList.FindIndex(delegate(VReportSlotInfo x)
                        {
                            return x.REPORT_STREAM_ID == doc.StreamId &&
                                x.REPORT_PERIOD_ID == doc.PeriodId &&
                                x.DOC_FORM_ID == doc.DocFormId &&
                                x.DOC_ID == null;
                        });
                    }
                    else
                    {
                        // Any other state is matched by document id. Rows not present in this list
                        // leave rowIndex at -1 and are not touched.
                        rowIndex = slotsList.FindIndex(delegate (VReportSlotInfo x) { return x.DOC_ID == docId; });
                    }

                    if (rowIndex > -1)
                    {
                        // On deletion the row stays in the list but reverts to an empty slot.
                        // Status 0 is what CustomColumnDisplayText and the predicates treat as
                        // having no document.
                        if (DocLifeCycleState.IsDeleted == docLifeCycleState)
                        {
                            slotsList[rowIndex].DOC_ID = null;
                            slotsList[rowIndex].DOC_STATUS = 0;
                            V.RefreshData();
                        }
                        else
                        {
                            // заменить из базы все свойства вцелом
                            IList<VReportSlotInfo> infos = VReportSlotInfoList.SelectList(new SelectFromVReportSlotCriteria() { DocID = docId });
                            // The row object is replaced wholesale by a fresh read, so every
                            // column reflects the database. If the query finds nothing, the row is
                            // left as it was.
                            if (null != infos &&
                                infos.Any())
                            {
                                slotsList[rowIndex] = infos[0];
                                V.RefreshData();
                            }
                        }
                    }

                    // обновить свойства в строку в гриде
                    V_SelectionChanged(V, null);
                }
                else
                {
                    // Reloads from Criteria. This replaces the data source and so also refreshes
                    // the count and the buttons.
                    RefreshData();
                }
            }
            catch (Exception)
            {
                // не кровавим Event
            }
        }
        #endregion

        #region панелька команд, кнопки, меню

        /// <summary>
        /// Load adjusts the menu and shows the debug item only in a debug context. In other
        /// contexts it is both disabled and hidden.
        /// </summary>
        private void fmFoundList_Load(object sender, EventArgs e)
        {
            InitContextMenu();

            bool isDebug = B2LocalContext.IsDebug;
            biDebugInfo.Enabled = isDebug;
            biDebugInfo.Visibility = isDebug ? BarItemVisibility.Always : BarItemVisibility.Never;
        }

        private void biRefresh_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            RefreshData();
        }

        /// <summary>
        /// Re-runs the stored search. Setting the data source triggers G_DataSourceChanged, which
        /// updates the count and the buttons.
        /// </summary>
        private void RefreshData()
        {
            this.G.DataSource = VReportSlotInfoList.SelectList(Criteria);
        }

        /// <summary>
        /// Opens the search form pre-filled with the current criteria. The callback swaps in both
        /// the new criteria and the new result list, so later refreshes use the new search.
        /// </summary>
        private void biNewSearch_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            fmSearch.LoadSearchForm(this, Criteria, sf =>
            {
                Criteria = sf.criteria;
                this.G.DataSource = sf.foundList;
            }
            );
        }

        /// <summary>
        /// Only removes rows from this list. The documents themselves are left alone, and a
        /// read-only list is not changed.
        /// </summary>
        private void biRowDelete_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            IList<VReportSlotInfo> list = this.G.DataSource as IList<VReportSlotInfo>;
            if (list != null && !list.IsReadOnly)
                V.DeleteSelectedRows();
        }

        private void biOpenForRead_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DocsOpen(readOnly: true);
        }

        private void InitContextMenu()
        {
        }

        // отображение информации отладки
        private void biDebugInfo_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Debug info is shown only for the first selected row. With nothing selected, nothing
            // happens.
            IList<VReportSlotInfo> selectedItems = SelectedSlotInfos;
            if (null != selectedItems &&
                selectedItems.Any())
            {
                VReportSlotInfo nfo = selectedItems.First();
                // An empty slot has no document id, so the debug form is opened by form, period
                // and stream instead of by document.
                if (!nfo.DOC_ID.HasValue || Guid.Empty.Equals(nfo.DOC_ID))
                    DebugInfoForm.ExecuteForEmptyDocSlot(nfo.DOC_FORM_ID, nfo.REPORT_PERIOD_ID, nfo.REPORT_STREAM_ID);
                else
                    DebugInfoForm.ExecuteForExistingDoc(nfo.DOC_ID.Value);
            }
        }

        #endregion

        private DelegateCommand _openDocCommand;

        public DelegateCommand OpenDocCommand =>
            _openDocCommand ?? (
            _openDocCommand = new DelegateCommand(OnOpenDoc,
                OpenDocCanExecute));

        private bool OpenDocCanExecute()
        {
            return true;
        }

        private void OnOpenDoc()
        {
        }

        /// <summary>
        /// Cached permission results for the current selection. Null means not yet computed.
        /// V_SelectionChanged resets both, so each IsGrantForDoc call runs at most once per
        /// selection.
        /// </summary>
        private bool? _statusChangePermitted;
        private bool? _correctReportPermitted;

        /// <summary>
        /// Central place that enables or disables every action button. It runs on each selection
        /// change and after each data-source change, and it is called with null arguments from
        /// code.
        /// </summary>
        private void V_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The caches are cleared first, so that the permission properties re-evaluate against
            // the newly focused row.
            _statusChangePermitted = default(bool?);
            _correctReportPermitted = default(bool?);

            // Single-row case: each button gets its own predicate based on the focused row's
            // status and permissions.
            if (DxGridUtils.IsOneRowSelected(V))
            {
                biToNavigator.Enabled = (null != SlotInfo);
                biOpenForRead.Enabled = (null != SlotInfo) && (DocumentStatus.NotExist != (DocumentStatus)SlotInfo.DOC_STATUS);
                // An empty slot or an unfocused grid allows only navigation. Every document action
                // is disabled, and the method returns before the predicates run, since they
                // dereference SlotInfo.DOC_ID.
                if (null == SlotInfo || !SlotInfo.DOC_ID.HasValue)
                {
                    biInProgress.Enabled = false;
                    biPassed.Enabled = false;
                    biReady.Enabled = false;
                    biCorrectReport.Enabled = false;
                    biVerifyKS.Enabled = false;
                    biVerifyXSD.Enabled = false;
                    biExportToXml.Enabled = false;
                    biPrint.Enabled = false;
                    biKELiteInfo.Enabled = false;
                    biKELiteSave.Enabled = false;
                    biConturSend.Enabled = false;
                    biConturCheck.Enabled = false;
                    return;
                }
                // Predicates that share statusChangePermitted or correctReportPermitted compute
                // the permission once and reuse the cached value.
                biInProgress.Enabled = canSetInProgress();
                biPassed.Enabled = canSetPassed();
                biReady.Enabled = canSetRedy();
                biCorrectReport.Enabled = canCorrectReport();
                biVerifyKS.Enabled = canVerifyKS();
                biVerifyXSD.Enabled = canVerifyXSD();
                biExportToXml.Enabled = canExportToXml();
                biPrint.Enabled = canPrint();
                biKELiteInfo.Enabled = KELite_Info_CanExecute();
                biKELiteSave.Enabled = KELite_DCSave_CanExecute();
                biConturSend.Enabled = Contur_Send_Command.CanExecute();
                biConturCheck.Enabled = Contur_Check_Command.CanExecute();
            }
            else
            {
                // Multi-row or no-row case: navigation and read-only open need exactly one row.
                biToNavigator.Enabled = false;
                biOpenForRead.Enabled = false;
                // With any rows in the grid, the group actions stay enabled. The group operation
                // forms decide which selected documents actually qualify.
                bool hasRowsInGrid = V.RowCount > 0;
                biPrint.Enabled = hasRowsInGrid;
                biInProgress.Enabled = hasRowsInGrid;
                biPassed.Enabled = hasRowsInGrid;
                biReady.Enabled = hasRowsInGrid;
                biCorrectReport.Enabled = hasRowsInGrid;
                biVerifyKS.Enabled = hasRowsInGrid;
                biVerifyXSD.Enabled = hasRowsInGrid;
                biExportToXml.Enabled = hasRowsInGrid;
                // The KELite and check/send commands use their own CanExecute logic in both
                // branches, because that logic has a separate rule for multi-row selections.
                biKELiteInfo.Enabled = KELite_Info_CanExecute();
                biKELiteSave.Enabled = KELite_DCSave_CanExecute();
                biConturSend.Enabled = Contur_Send_Command.CanExecute();
                biConturCheck.Enabled = Contur_Check_Command.CanExecute();
            }
        }

        private void toNavigator_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            ToNnavigator();
        }

        /// <summary>
        /// Works only inside the main MDI window. It opens or activates the navigator and moves it
        /// to the first selected slot.
        /// </summary>
        private void ToNnavigator()
        {
            if (MdiParent is MainForm)
            {
                var nav = (MdiParent as MainForm).showNavigator() as NavigatorForm;
                if (nav != null)
                {
                    // Uses the first row of the selection, not the focused row.
                    VReportSlotInfo slotInfo = SelectedSlotInfos.First();
                    if (slotInfo != null)
                        nav.ShowSlot(slotInfo);
                }
            }
        }
        /// <summary>
        /// Set by SubscribeEvents and cleared by UnsubscribeFromEvents, so the subscription is made
        /// and removed exactly once.
        /// </summary>
        private bool _subscribed = false;

        private void FoundListForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            UnsubscribeFromEvents();
        }

        /// <summary>
        /// Called when the form closes, so a closed form no longer receives refresh events or
        /// touches its grid.
        /// </summary>
        private void UnsubscribeFromEvents()
        {
            if (!_subscribed)
                return;

            EventAggregator eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            B2NodeChildRefreshEvent slotDetailsEvent = eventAggregator.GetEvent<B2NodeChildRefreshEvent>();
            slotDetailsEvent.Unsubscribe(HandleSlotDetailsRefreshEvent);
            _subscribed = false;
        }

        #region Операции на изменением статусов

        /// <summary>
        /// Announces that a document changed state. This form's own handler re-reads the row, and
        /// any other subscriber, such as a navigator, can refresh too.
        /// </summary>
        private void afterNewStateSet(Guid _docID)
        {
            // обновление статуса на экране
            EventAggregator eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
            B2NodeChildRefreshEvent updEvent = eventAggregator.GetEvent<B2NodeChildRefreshEvent>();
            // IsDirty sends the handler down its re-read branch. The document id must be
            // non-empty, or every subscriber would take the full-reload path.
            B2NodeChildRefreshEventArgs evArgs = new B2NodeChildRefreshEventArgs()
            {
                NavigatorId = _navigatorId,
                Details = new StructSlotDetailsRefresh() { documentID = _docID, docLifeCycleState = DocLifeCycleState.IsDirty },
                ItemType = NavigatorItemType.Document
            };
            updEvent.Publish(evArgs);
        }

        private void showLockErrorMsg(string msg)
        {
            XtraMessageBox.Show(msg, "Изменение статуса документа", MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Document ids of the selected rows. Empty slots and Guid.Empty ids are dropped. For
        /// example, three selected rows of which one is an empty slot give two ids, and no
        /// selection gives an empty list.
        /// </summary>
        private List<Guid> selectedDocIds()
        {
            return (SelectedSlotInfos ?? new List<VReportSlotInfo>()).Where(w => null != w.DOC_ID && Guid.Empty != w.DOC_ID.Value).Select(i => i.DOC_ID.Value).ToList();
        }

        /// <summary>
        /// Starts a group operation of the given type over the selected document ids. The second
        /// argument is passed as null.
        /// </summary>
        private void showMultiline(OperationGroupTypeEnum otype)
        {
            OperationGroupManager.GroupOperationShow(otype, null, selectedDocIds());
        }
        #endregion

        #region В состояние ""В работе""
        /// <summary>
        /// Whether the focused document may change status, checked against the
        /// INS_DOC_STATUS_TO_IN_WORK grant. The same result gates the InProgress, Ready and Passed
        /// transitions, and it is computed once per selection.
        /// </summary>
        private bool statusChangePermitted
        {
            get
            {
                if (!_statusChangePermitted.HasValue)
                {
                    // An empty slot yields false without querying permissions.
                    _statusChangePermitted = (null != SlotInfo.DOC_ID)
                        && DrasaVex.Domain.Security.Context.User.SC.Obj.IsGrantForDoc(
                            DocPermissions.INS_DOC_STATUS_TO_IN_WORK, SlotInfo.DOC_ID.Value);
                }
                return _statusChangePermitted.Value;
            }
        }

        /// <summary>
        /// Back to InProgress is offered from Ready or Passed only.
        /// </summary>
        private bool canSetInProgress()
        {
            return statusChangePermitted &&
                ((DocumentStatus.Ready == (DocumentStatus)SlotInfo.DOC_STATUS) ||
                (DocumentStatus.Passed == (DocumentStatus)SlotInfo.DOC_STATUS));
        }

        /// <summary>
        /// More than one row goes to the group status-change operation. A single row goes through
        /// DocStatusChanger, with callbacks for lock errors, a pre-change gate and a post-change
        /// refresh.
        /// </summary>
        private void biInProgress_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (SelectedSlotInfos == null)
                return;
            // SelectedSlotInfos is rebuilt on each access here; the selection does not change
            // while the handler runs.
            if (SelectedSlotInfos.Count > 1)
            {
                showMultiline(OperationGroupTypeEnum.ChangeStatusWork);
            }
            else
            {
                foreach (VReportSlotInfo nfo in SelectedSlotInfos)
                {
                    // DOC_ID.Value assumes the row holds a document. The button is enabled for one
                    // row only when canSetInProgress passed, which needs a document.
                    B2DocumentManager.DocStatusChanger cs = new B2DocumentManager.DocStatusChanger(nfo.DOC_ID.Value);
                    cs.OnLockError = (S => showLockErrorMsg(S));
                    cs.AfterSet = (docID => afterNewStateSet(docID));
                    // The gate returns false to cancel the change. It may show dialogs before
                    // deciding.
                    cs.EnableChangeDocStatus = (nris =>
                    {
                        // A document with a transport GUID whose KELite status level is 6 or above
                        // can be returned to InProgress only when the local setting allows it.
                        // Otherwise the user is told it was already sent, and the change is
                        // refused.
                        if (nris.DocKonGuid != "" && KELite.DocumentKonStatus_Level(nris.DocKonStatus) >= 6)
                            if (!LocalSettings.Instance.PossibleChangeDocStateFromSendToWork)
                            {
                                XtraMessageBox.Show("Документ уже был отправлен в контролирующий орган. Такие документы не могут быть переведены в состояние <В работе>.", "Отказано");
                                return false;
                            }

                        // Passed documents need explicit confirmation. The message names the
                        // receiving office and agency for this form, stream type and period, and
                        // only a "Yes" answer lets the change go ahead.
                        if (nris.DocStatus == DocumentStatus.Passed)
                        {
                            string textMsgAgency = DocFormReceiverInfoDict.GetTextAgency(
                                DocFormReceiverInfoDict.StringBudgetReceiver.ADDRESSEE
                                , nris.DocFormId, nris.ReportStreamTypeValue, nris.DocFormTypeId, nfo.REPORT_PERIOD_BEGIN_DATE);
                            string officeMsg = DocFormReceiverInfoDict.GetOffice(nris.DocFormId, nris.ReportStreamTypeValue, nris.DocFormTypeId, nris.PeriodEnd);

                            string msg = string.Format("Изменять документ, который действительно сдан в {0}, обычно нельзя.\n" +
                                "Если же Вы пометили документ как {1} по ошибке," +
                                " нажмите \"Да\".\n\n" +
                                "Перевести документ в состояние \"В работе\"?", officeMsg, textMsgAgency);

                            DialogResult ca = XtraMessageBox.Show(msg, "Перевод документа в состояние «В работе»",
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question);
                            return (DialogResult.Yes == ca);
                        }
                        return true;
                    });
                    // Runs the change. DocStatusChanger calls the gate, and AfterSet calls
                    // afterNewStateSet to refresh the row.
                    cs.Set(DocumentStatus.InProgress);
                }
            }
        }
        #endregion

        #region В состояние ""Готов к сдаче""
        /// <summary>
        /// Ready is offered only from InProgress, with the shared status permission.
        /// </summary>
        private bool canSetRedy()
        {
            return statusChangePermitted && (DocumentStatus.InProgress == (DocumentStatus)SlotInfo.DOC_STATUS);
        }

        /// <summary>
        /// Multi-row selections use the group Ready operation. A single row must be signed first,
        /// and moving to Ready also clears transport and FSS data tied to the previous sending.
        /// </summary>
        private void biReady_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (SelectedSlotInfos == null)
                return;
            if (SelectedSlotInfos.Count > 1)
            {
                showMultiline(OperationGroupTypeEnum.ChangeStatusReady);
            }
            else
            {
                foreach (VReportSlotInfo nfo in SelectedSlotInfos)
                {
                    var cs = new B2DocumentManager.DocStatusChanger(nfo.DOC_ID.Value);
                    cs.OnLockError = (S => showLockErrorMsg(S));
                    cs.AfterSet = (docID => afterNewStateSet(docID));
                    // The signing dialog must end with OK. Any other result returns false and
                    // leaves the status unchanged.
                    cs.EnableChangeDocStatus = (nris =>
                    {
                        // DocumentSigningService shows the signing dialog for this document; the
                        // false argument is passed to it as is.
                        var signs = new DocumentSigningService();
                        var showResponse = signs.ShowSigningDialog(nris.DocumentId.Value, false);
                        if (showResponse == System.Windows.Forms.DialogResult.OK)
                        {
                            // When KELite is installed and the document has a transport GUID, its
                            // KELite record is removed. Failures here are ignored, so they never
                            // block the status change.
                            if (installedKELite())
                            {
                                try
                                {
                                    if (!String.IsNullOrEmpty(nris.DocKonGuid))
                                    {
                                        (new B2KELite()).Remove_DC(nris, true, true);
                                    }
                                }
                                catch { };
                            }

                            // For documents with any FSS status other than NotSent, the FSS status
                            // is reset to NotSent. The FSS circle rows and the files with
                            // FILE_TYPE from 4 to 7 for this document are deleted, and errors are
                            // ignored.
                            if (nris.DocFssStatus != DocumentFssStatus.NotSent)
                            {
                                try
                                {
                                    // The status update is passed both FerNotVerified and NotSent,
                                    // in that order.
                                    UpdateDocFssStatusCommand.Execute(nris.DocumentId.Value, DocumentFssStatus.FerNotVerified, DocumentFssStatus.NotSent);
                                    DMLCommand.Execute("delete from B2N_FSS_DOC_CIRCLES where Doc_Id = '" + nris.DocumentId + "'");
                                    DMLCommand.Execute("delete from B2N_FILE where Document_Id = '" + nris.DocumentId + "' and FILE_TYPE>3 and FILE_TYPE<8");
                                }

                                catch { }
                            }
                            return true;
                        }
                        // Reached only when signing was not confirmed.
                        return false;
                    });
                    cs.Set(DocumentStatus.Ready);
                }
            }
        }
        #endregion

        #region В состояние ""Сдан в ФНС""
        /// <summary>
        /// Passed is offered only from Ready.
        /// </summary>
        private bool canSetPassed()
        {
            return statusChangePermitted && (DocumentStatus.Ready == (DocumentStatus)SlotInfo.DOC_STATUS);
        }

        private void biPassed_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (SelectedSlotInfos == null)
                return;
            if (SelectedSlotInfos.Count > 1)
            {
                showMultiline(OperationGroupTypeEnum.ChangeStatusSend);
            }
            else
            {
                foreach (VReportSlotInfo nfo in SelectedSlotInfos)
                {
                    var cs = new B2DocumentManager.DocStatusChanger(nfo.DOC_ID.Value);
                    cs.OnLockError = (S => showLockErrorMsg(S));
                    // No pre-change check is needed for Passed, so the gate always allows it.
                    cs.EnableChangeDocStatus = (nris =>
                    {
                        return true;
                    });
                    cs.AfterSet = (docID => afterNewStateSet(docID));
                    cs.Set(DocumentStatus.Passed);
                }
            }
        }
        #endregion

        #region Создание уточняющего документа
        /// <summary>
        /// Whether the focused document may be corrected. It needs CanCorrect, an existing document
        /// and the INS_CORRECT_REPORT grant, and it is cached for the current selection.
        /// </summary>
        private bool correctReportPermitted
        {
            get
            {
                if (!_correctReportPermitted.HasValue)
                {
                    _correctReportPermitted = (SlotInfo.CanCorrect && SlotInfo.DOC_ID.HasValue)
                        && DrasaVex.Domain.Security.Context.User.SC.Obj.IsGrantForDoc(
                            DocPermissions.INS_CORRECT_REPORT, SlotInfo.DOC_ID.Value);
                }
                return _correctReportPermitted.Value;
            }
        }

        /// <summary>
        /// Correction needs exactly one selected row whose document is Passed.
        /// </summary>
        private bool canCorrectReport()
        {
            return correctReportPermitted && (1 == SelectedSlotInfos.Count)
                && (DocumentStatus.Passed == (DocumentStatus)SlotInfo.DOC_STATUS);
        }

        /// <summary>
        /// Creates a correcting document for the focused row, opens it, and refreshes the original
        /// row. Any exception is logged and reported in a message box, and the cursor is restored
        /// in every case.
        /// </summary>
        private void biCorrectReport_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Cursor curCursor = Cursor.Current;

            try
            {
                var _copyData = false;

                // For forms other than the one IsOfrcrsMain recognises, the user picks whether to
                // copy data. Cancel ends here, and the finally block still restores the cursor.
                if (!SlotInfo.DOC_FORM_NUM.IsOfrcrsMain())
                {
                    var dialog = new CorrectReportModeForm(SlotInfo.DOC_FORM_NUM.IsOfrcrsMain());

                    if (dialog.ShowDialog(this) == DialogResult.Cancel)
                    {
                        return;
                    }

                    _copyData = dialog.IsCopyData;
                }
            
                // The wait cursor is set only after the dialog, so the dialog itself keeps the
                // normal cursor.
                Cursor.Current = Cursors.WaitCursor;

                var mam = container.Resolve<IB2DocumentManager>();
                // Guid.Empty from CorrectReport means no correcting document was created, so
                // nothing is opened or refreshed.
                Guid creatingFormDocId = mam.CorrectReport(SlotInfo.DOC_ID.Value, _copyData);
                if (creatingFormDocId != Guid.Empty)
                {
                    SplashScreenManager waitManager = null;
                    try
                    {
                        waitManager = fmSearch.newSplashForm(this,
                                "Идет открытие документа", "");

                        OpenDocument2(creatingFormDocId, false);
                        if (MdiParent != null)
                            MdiParent.Refresh();
                    }
                    finally
                    {
                        if (waitManager != null && waitManager.IsSplashFormVisible)
                            waitManager.CloseWaitForm();
                    }

                    // Обновить себя
                    afterNewStateSet(SlotInfo.DOC_ID.Value);
                }
            }
            catch (Exception ex)
            {
                Logger logger = NLog.LogManager.GetCurrentClassLogger();
                logger.Error(ex, "Ошибка при создании уточняющего документа.");
                XtraMessageBox.Show("Ошибка при создании уточняющего документа.", "Ошибка", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                // The cursor captured at entry is put back on every path, including the early
                // return on Cancel.
                Cursor.Current = curCursor;
            }
        }
        #endregion

        #region Проверка по контрольным соотношениям
        /// <summary>
        /// Control-ratio checks need an existing document. The group operation filters multi-row
        /// selections itself.
        /// </summary>
        private bool canVerifyKS()
        {
            return (DocumentStatus.NotExist != (DocumentStatus)SlotInfo.DOC_STATUS);
        }

        /// <summary>
        /// Loads group information for the selected documents behind a wait splash, then opens the
        /// control-ratio verification operation. The splash is disposed before the dialog appears.
        /// </summary>
        private void biVerifyKS_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            OperationGroupOptions opt = null;
            using (var waitman = fmSearch.newSplashForm(this,
                            "Подождите",
                            "... Идет подготовка документов ..."))
            {
                // Builds the criteria from the selected document ids. The constants and the other
                // arguments are passed to DocumentGroupCriteria as they stand.
                var crit = new DocumentGroupCriteria(3, null, selectedDocIds(), null, null, null, null, false, false, false, false, null);
                var docsList = DataPortal.Fetch<DocumentGroupInfoList>(crit).ToList();

                opt = new OperationGroupOptions(OperationGroupTypeEnum.VerifyToKs,
                            docsList,
                            docsList.Select(l2 => l2.DocumentId.Value).ToList());
            }
            // Called after the using block, so the wait form has closed before the modal operation
            // dialog opens.
            ShowF(opt);
        }

        /// <summary>
        /// Shows a group-operation dialog. If the form reports an empty list it returns without
        /// showing anything. On OK it publishes a document refresh with no details set.
        /// </summary>
        public static void ShowF(OperationGroupOptions opts)
        {
            var form = new OperationGroup(opts);
            // Nothing to process, so the dialog and the refresh are both skipped.
            if (form.EmptyList())
                return;
            if (form.ShowDialog() == DialogResult.OK)
            {
                EventAggregator eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                B2NodeChildRefreshEvent updEvent = eventAggregator.GetEvent<B2NodeChildRefreshEvent>();
                // No document id is set, which makes subscribers such as
                // HandleSlotDetailsRefreshEvent reload their whole list.
                B2NodeChildRefreshEventArgs evArgs = new B2NodeChildRefreshEventArgs() { ItemType = NavigatorItemType.Document };
                updEvent.Publish(evArgs);
            }
        }
        #endregion

        #region Форматно-логический контроль
        private bool canVerifyXSD()
        {
            return (DocumentStatus.NotExist != (DocumentStatus)SlotInfo.DOC_STATUS);
        }

        /// <summary>
        /// Runs format-logical control on the selected documents and shows the results. Each
        /// checked document is then announced, so its row picks up the new check status.
        /// </summary>
        private void biVerifyXSD_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Exporter exp = new Exporter();
            exp.CheckDocumentsAndShowResults(selectedDocIds());
            // ForEach here works on the result collection. One event is published per document in
            // ExportResult.
            exp.ExportResult.Documents.ForEach(doc => afterNewStateSet(doc.Doc.ID));
        }
        #endregion

        #region Выгрузка на диск
        /// <summary>
        /// Export needs a real document id in one of the statusToExport states.
        /// </summary>
        private bool canExportToXml()
        {
            return (null != SlotInfo.DOC_ID)
                // каким-то образом документ пустой добрался до сюда
                && (Guid.Empty != SlotInfo.DOC_ID)
                && statusToExport.Contains((DocumentStatus)SlotInfo.DOC_STATUS);
        }

        /// <summary>
        /// Exporter asks the user and writes the selected documents. Empty slots are already
        /// excluded by selectedDocIds.
        /// </summary>
        private void biExportToXml_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            Exporter exp = new Exporter();
            exp.AskAndExportDocuments(selectedDocIds());
        }
        #endregion


        #region Печать документа

        /// <summary>
        /// True for one selected row that holds a document, or for any multi-row selection. For
        /// example, one empty slot gives false, and two rows of any kind give true.
        /// </summary>
        private bool canPrint()
        {
            return (1 == V.SelectedRowsCount && (DocumentStatus)SlotInfo.DOC_STATUS != DocumentStatus.NotExist
                || 1 < V.SelectedRowsCount);
        }

        /// <summary>
        /// Multi-row printing goes to the group Print operation. A single row passes the sharing
        /// check and prints directly, and errors are only logged.
        /// </summary>
        private void biPrint_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Rechecked here because the handler can be reached while the state has changed since
            // the button was enabled.
            if (!canPrint())
                return;
            try
            {
                // Uses the selected row count rather than `groupped`, with the same threshold of
                // more than one row.
                if (1 < V.SelectedRowsCount)
                {
                    showMultiline(OperationGroupTypeEnum.Print);
                }
                else
                {
                    foreach (var slot in SelectedSlotInfos)
                    {
                        if (slot.DOC_ID.HasValue)
                        {
                            // A failed sharing check skips that document.
                            if (!new DrasaVex.Client.Solver.SolverRequest().CheckAndRegisterSharing(slot.DOC_ID.Value))
                                continue;
                        }
                        // canPrint guarantees a document for a single row, so DOC_ID.Value is set
                        // here.
                        new B2DocumentManager.PrintDoc(slot.DOC_ID.Value).Print();
                    }
                }
            }
            catch (Exception ex)
            {
                // Errors are written to the log only. The user sees no message.
                _logger.Error(ex, ex.Message);
            }
        }

        #endregion

        #region Информация о документообороте в КЭ

        /// <summary>
        /// Shows KELite transport information for the single selected document. The button is
        /// enabled from KELite_Info_CanExecute in V_SelectionChanged.
        /// </summary>
        private async void bbKELiteInfo_ItemClick(object sender, ItemClickEventArgs e)
        {
            await KELite_Info_Command.Execute();
        }

        #region KELite_Info_Command

        /// <summary>
        /// Lazily created command, built once per form on first access.
        /// </summary>
        DelegateCommand _KELite_Info_Command;
        public DelegateCommand KELite_Info_Command =>
            _KELite_Info_Command ??
            (_KELite_Info_Command = new DelegateCommand(OnKELite_Info, KELite_Info_CanExecute));

        /// <summary>
        /// Id of the first selected row's document, or null when nothing is selected or that row is
        /// an empty slot.
        /// </summary>
        Guid? idSelectedDocOrNull()
        {
            if (V.SelectedRowsCount > 0)
            {
                // Takes the first entry of GetSelectedRows, which is not necessarily the focused
                // row.
                VReportSlotInfo nfo = this.V.GetRow(this.V.GetSelectedRows().First()) as VReportSlotInfo;

                if (nfo != null && nfo.DOC_ID.HasValue)
                {
                    return nfo.DOC_ID;
                }
                else
                {
                    // не документ - не подходит документ к работе с КЭ
                    return null;
                }

            }
            else
                return null;
        }

        /// <summary>
        /// Loads the navigator slot for the selected document, or returns null when
        /// idSelectedDocOrNull finds none. Each call makes a DataPortal fetch.
        /// </summary>
        NavigatorReportSlotInfo getSelectedReportSlot()
        {
            Guid? docId = idSelectedDocOrNull();
            if (docId != null)
                return getNavigatorReportSlotInfo(docId.Value);
            else
                return null;
        }

        /// <summary>
        /// Fetches the navigator slot by document id through the CSLA DataPortal.
        /// </summary>
        NavigatorReportSlotInfo getNavigatorReportSlotInfo(Guid docID)
        {
            NavigatorReportSlotInfo nfo = null;
            var crit = new NavigatorReportSlotByIdCriteria(docID);
            nfo = DataPortal.Fetch<NavigatorReportSlotInfo>(crit);

            return nfo;
        }

        /// <summary>
        /// True when more than one row is selected. It is used to tell group actions from
        /// single-row ones.
        /// </summary>
        bool groupped
        {
            get
            {
                return V.SelectedRowsCount > 1;
            }
        }

        /// <summary>
        /// Info is available only for a single row when KELite is installed, and the document must
        /// have a transport GUID. The stream type code must be 0, or the form must be listed in
        /// KELite.for_pfr or for_fns_dop.
        /// </summary>
        bool KELite_Info_CanExecute()
        {
            VReportSlotInfo slot = this.SlotInfo;

            // A multi-row selection never allows info.
            if (!groupped && installedKELite())
            {
                if (slot != null)
                {
                    if (slot.DOC_ID != null && !string.IsNullOrEmpty(slot.KonDC_GUID))
                    {
                        // кнопка доступна для всех ставших ДО, кроме тех форм, по котрым не было документов установленного формата
                        return slot.reportStreamTypeCode == 0 || KELite.for_pfr.Contains(slot.DOC_FORM_NUM) || KELite.for_fns_dop.Contains(slot.DOC_FORM_NUM);
                    }
                }
            }
            return false;

        }

        /// <summary>
        /// Picks the PFR or the FNS info handler by form number, loads the transport data, and
        /// shows it only when loading succeeds.
        /// </summary>
        void OnKELite_Info()
        {
            NavigatorReportSlotInfo nfo = this.getSelectedReportSlot();
            // The variable is declared dynamic, so get_dc and execute are bound at run time
            // against whichever handler type was created.
            dynamic handler = null;

            if (KELite.for_pfr.Contains(nfo.DocFormNum))
            {
                handler = new KELite_PFR_DC_Info();
            }
            else
            {
                handler = new KELite_FNS_DC_Info();
            }

            // get_dc returning false means there is no transport data to show, so execute is not
            // called.
            if (handler.get_dc(nfo))
            {
                handler.execute();
            }
        }

        #endregion


        // Сохранение документооборота через КЭ
        private async void bbKELiteSave_ItemClick(object sender, ItemClickEventArgs e)
        {
            await KELite_DCSave_Command.Execute();
        }

        #region KELite_DCSave_Command

        /// <summary>
        /// Lazily created save command. Unlike info, it allows multi-row selections.
        /// </summary>
        DelegateCommand _KELite_DCSave_Command;
        public DelegateCommand KELite_DCSave_Command =>
            _KELite_DCSave_Command ??
            (_KELite_DCSave_Command = new DelegateCommand(OnKELite_DCSave, KELite_DCSave_CanExecute));

        /// <summary>
        /// One DataPortal fetch per selected document id, in selection order.
        /// </summary>
        List<NavigatorReportSlotInfo> getSelectedReportSlots()
        {
            return selectedDocIds().Select(getNavigatorReportSlotInfo).ToList();
        }

        /// <summary>
        /// Wraps KELite.installed. Every KELite and check/send predicate requires it.
        /// </summary>
        bool installedKELite()
        {
            return KELite.installed;
        }

        /// <summary>
        /// With KELite installed, any multi-row selection may save, and the group save sorts out
        /// the documents. A single row needs a document with a transport GUID and DOC_KON_STATUS
        /// other than 1. Forms matched by IsOfrAll or IsOfrfatcaAll are excluded, and the same
        /// stream-type or form-list rule as info applies.
        /// </summary>
        bool KELite_DCSave_CanExecute()
        {
            VReportSlotInfo slot = this.SlotInfo;

            if (installedKELite())
            {
                // Multi-row selections are always allowed here. The group handler deals with the
                // individual documents.
                if (groupped)
                {
                    return true;
                }
                else
                {
                    if (!groupped && slot != null)
                    {
                        // Every condition must hold. For example, a row with DOC_KON_STATUS 1 is
                        // refused even when it has a transport GUID.
                        if (slot.DOC_ID != null && !String.IsNullOrEmpty(slot.KonDC_GUID) && slot.DOC_KON_STATUS != 1 && !TemplateUtils.IsOfrAll(slot.DOC_FORM_NUM) && !TemplateUtils.IsOfrfatcaAll(slot.DOC_FORM_NUM))
                        {
                            // кнопка доступна для всех ставших ДО, кроме тех форм, по котрым не было документов установленного формата
                            return slot.reportStreamTypeCode == 0 || KELite.for_pfr.Contains(slot.DOC_FORM_NUM) || KELite.for_fns_dop.Contains(slot.DOC_FORM_NUM);
                        }
                    }
                    return false;
                }
            }
            return false;
        }

        /// <summary>
        /// Saves transport data for every selected document through the group saver. Empty slots
        /// are already excluded by selectedDocIds.
        /// </summary>
        void OnKELite_DCSave()
        {
            var grp = new KELite_Group_Save();
            grp.execute(getSelectedReportSlots());
        }


        #endregion

        #region Проверка в "Контур-Экстерн"
        #region Contur_Check_Command

        /// <summary>
        /// Lazily created command for the server-side check button.
        /// </summary>
        DelegateCommand _Contur_Check_Command;
        public DelegateCommand Contur_Check_Command =>
            _Contur_Check_Command ??
            (_Contur_Check_Command = new DelegateCommand(OnConturCheck, ConturCheck_CanExecute));

        /// <summary>
        /// Multi-row selections are allowed when KELite is installed. A single row must be a Ready
        /// document with a DOC_KON_STATUS in DksTypesToCheck. It also needs an accepted stream type
        /// or a for_fns_dop form, the DOC_KON_CHECK grant, and a form not in KELite.prohibited.
        /// </summary>
        bool ConturCheck_CanExecute()
        {
            VReportSlotInfo slot = this.SlotInfo;

            if (installedKELite())
            {
                // A group selection is accepted before any per-row test. The group operation
                // filters documents itself.
                if (groupped)
                    return true;

                if (!groupped && slot != null)
                {
                    // Both the status and the transport code must match. For example, a Ready row
                    // with DOC_KON_STATUS 2 fails here, because 2 is only in the send list.
                    if (slot.DOC_ID != null && DocumentStatus.Ready == (DocumentStatus)slot.DOC_STATUS
                        && DksTypesToCheck.Contains(slot.DOC_KON_STATUS))
                    {
                        // The stream type code must be in rsTypesToSend, or the form must be
                        // listed in KELite.for_fns_dop.
                        if (rsTypesToSend.Contains(slot.reportStreamTypeCode)
                            || KELite.for_fns_dop.Contains(slot.DOC_FORM_NUM))
                        {
                            // The grant check runs last, because it queries permissions.
                            return DrasaVex.Domain.Security.Context.User.SC.Obj.IsGrantForDoc(
                                DocPermissions.DOC_KON_CHECK, slot.DOC_ID.Value)
                                && !KELite.prohibited.Contains(slot.DOC_FORM_NUM);
                        }
                    }
                }
                return false;
            }

            return false;

        }

        /// <summary>
        /// The check is run as a group operation of type SendToKLite over the selected document
        /// ids.
        /// </summary>
        void OnConturCheck()
        {
            showMultiline(OperationGroupTypeEnum.SendToKLite);
        }

        #endregion

        private async void biConturCheck_ItemClick(object sender, ItemClickEventArgs e)
        {
            await Contur_Check_Command.Execute();
        }
        #region Contur_Send_Command

        /// <summary>
        /// Lazily created command for the send button.
        /// </summary>
        DelegateCommand _Contur_Send_Command;
        public DelegateCommand Contur_Send_Command =>
            _Contur_Send_Command ??
            (_Contur_Send_Command = new DelegateCommand(OnConturSend, ConturSend_CanExecute));

        /// <summary>
        /// Same rules as ConturCheck_CanExecute, except that a single row's DOC_KON_STATUS must be
        /// in DksTypesToSend. The required grant is also DOC_KON_CHECK.
        /// </summary>
        bool ConturSend_CanExecute()
        {
            VReportSlotInfo slot = this.SlotInfo;

            if (installedKELite())
            {
                if (groupped)
                    return true;

                if (!groupped && slot != null)
                {
                    // For example, a Ready row with DOC_KON_STATUS 5 can be sent but not checked,
                    // and one with status 1 can be checked but not sent.
                    if (slot.DOC_ID != null && DocumentStatus.Ready == (DocumentStatus)slot.DOC_STATUS
                        && DksTypesToSend.Contains(slot.DOC_KON_STATUS))
                    {
                        if (rsTypesToSend.Contains(slot.reportStreamTypeCode)
                            || KELite.for_fns_dop.Contains(slot.DOC_FORM_NUM))
                        {
                            return DrasaVex.Domain.Security.Context.User.SC.Obj.IsGrantForDoc(
                                DocPermissions.DOC_KON_CHECK, slot.DOC_ID.Value)
                                && !KELite.prohibited.Contains(slot.DOC_FORM_NUM);
                        }
                    }
                }
                return false;
            }

            return false;
        }

        /// <summary>
        /// Sending runs as a ConturSend group operation over the selected document ids.
        /// </summary>
        void OnConturSend()
        {
            showMultiline(OperationGroupTypeEnum.ConturSend);
        }

        #endregion

        private async void biConturSend_ItemClick(object sender, ItemClickEventArgs e)
        {
            await Contur_Send_Command.Execute();
        }
        #endregion

        #endregion

        #region Изменить статус по ТКС

        /// <summary>
        /// Command for changing the transport status. Its canExecute fetches the navigator slot of
        /// the selected document.
        /// </summary>
        private DelegateCommand _changeStatusTKS;
        public DelegateCommand ChangeStatusTKS =>
            _changeStatusTKS ?? (_changeStatusTKS = new DelegateCommand(
                executeChangeStatusTKS
                , onChangeStatusTKS));

        /// <summary>
        /// True only when the first selected row holds a document whose navigator slot can be
        /// loaded. Each evaluation makes a DataPortal fetch.
        /// </summary>
        bool onChangeStatusTKS()
        {
            return getSelectedReportSlot() != null;
        }

        /// <summary>
        /// Lets OuterTKS change the transport status of the selected document's slot. On success it
        /// publishes a document refresh with no details, which reloads subscribers' lists.
        /// </summary>
        void executeChangeStatusTKS()
        {
            NavigatorReportSlotInfo nfo = getSelectedReportSlot();

            OuterTKS c = new OuterTKS();
            // A false result means nothing changed, so no refresh is published.
            if (c.execute(nfo))
            {
                EventAggregator eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                B2NodeChildRefreshEvent updEvent = eventAggregator.GetEvent<B2NodeChildRefreshEvent>();
                B2NodeChildRefreshEventArgs evArgs = new B2NodeChildRefreshEventArgs() { ItemType = NavigatorItemType.Document };
                updEvent.Publish(evArgs);
            }
        }

        /// <summary>
        /// Runs the command. This button is not among those V_SelectionChanged enables or disables.
        /// </summary>
        private async void biChangeStatusTKS_ItemClick(object sender, ItemClickEventArgs e)
        {
            await ChangeStatusTKS.Execute();
        }

        #endregion
    }
}
