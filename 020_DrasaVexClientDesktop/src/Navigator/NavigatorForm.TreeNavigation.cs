/*
 * Builds and drives the navigation tree and the details panel beside it. InitNavigator rebuilds
 * the tree from NavigationTreeItemEditList. It adds nineteen columns whose captions are the keys
 * other methods read, such as ID, TYPE, LABEL and TREE_NAME. The expanded nodes and the focused
 * node are captured and restored by TREE_NAME text through the shared _expandedNodes list.
 * ShowSlot walks the tree from tax payer to stream, year and period level, then asks the
 * ReportSlotListViewModel in NavigatorDetails.Controls[0] to select a slot by number or name. It
 * falls back to a report profile node if the slot is not found. Other members restore sort buttons
 * from LocalSettings, refresh the details panel, decide when an action counts as a group
 * operation, and tell commands to re-query their CanExecute state.
 */
using Csla;
using DevExpress.Utils.Menu;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Helpers;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Unity;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Desktop.Navigator.Helper;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Security;
using DrasaVex.Core;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Document.Criteria;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigationTreeItem.Criteria;
using DrasaVex.Domain.NavigationTreeItem.Edit;
using DrasaVex.Domain.NavigatorReportSlot.Criteria;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Domain.ReportProfileDetails.Criterias;
using DrasaVex.Domain.ReportProfileDetails.Info;
using DrasaVex.Domain.TaxPayer.Info;
using RENBERIO.Report;
using RENBERIO.SysLib;
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.Xml.Linq;


namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm : XtraForm
    {
        /// <summary>
        /// Returns true when the action counts as a group operation on report slots. That is more
        /// than one selected slot, or exactly one slot when typ is Unrar or PrintArchDoc, and in
        /// both cases only while the tree lacks focus. For example, one slot with typ null gives
        /// false, and one slot with typ Unrar and an unfocused tree gives true. A null
        /// SelectedReportSlots list gives false.
        /// </summary>
        private bool IsGrOp(OperationGroupTypeEnum? typ = null)
        {
            if ((SelectedReportSlots != null && (SelectedReportSlots.Count > 1 || (SelectedReportSlots.Count == 1 && typ != null && (typ == OperationGroupTypeEnum.Unrar || typ == OperationGroupTypeEnum.PrintArchDoc)))) && NavigationTree.Focused != true)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Plain inverse of IsGrOp, so a null selection or a focused tree makes this true.
        /// </summary>
        private bool IsNotGrOp(OperationGroupTypeEnum? typ = null)
        {
            return !IsGrOp(typ);
        }

        /// <summary>
        /// Needs strictly more than one selected branch and an unfocused tree. Unlike IsGrOp, no
        /// operation type lets a single branch count as a group.
        /// </summary>
        private bool IsGrBranch()
        {
            if (SelectedBranchs != null && SelectedBranchs.Count > 1 && NavigationTree.Focused != true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Inverse of IsGrBranch, true for zero or one branch or while the tree has focus.
        /// </summary>
        private bool IsNotGrBranch()
        {
            return !IsGrBranch();
        }

        /// <summary>
        /// Same rule as IsGrBranch applied to SelectedRS: more than one item and the tree not
        /// focused.
        /// </summary>
        private bool IsGrRS()
        {
            if (SelectedRS != null && SelectedRS.Count > 1 && NavigationTree.Focused != true)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Inverse of IsGrRS.
        /// </summary>
        private bool IsNotGrRS()
        {
            return !IsGrRS();
        }

        /// <summary>
        /// Shows the docked tree panel first and then focuses the tree, so focus goes to a visible
        /// control. With the tree focused, every IsGr* check above returns false.
        /// </summary>
        public void KeepTab()
        {
            this.navTreeDockPanel.Show();
            this.NavigationTree.Focus();
        }

        #region Документы ФАТКА

        /// <summary>
        /// Only shows a modal OK box with the licence text and hand icon; it changes no state.
        /// </summary>
        private void RestrictFATCA()
        {
            XtraMessageBox.Show("Выгрузка документов отчётности организаций финансового рынка требует установки дополнительных лицензий.", "Лицензионное ограничение", MessageBoxButtons.OK, MessageBoxIcon.Hand);
        }
        
        #endregion Документы ФАТКА

        
        /// <summary>
        /// Перемещение к документу по ИНН, КПП, Код операции, Код периода, Код периода расширенный, Код потока
        /// </summary>
        /// <param name="doNotExec">Не производить перемещение</param>
        private void FastDocumentPosition(bool doNotExec = true)
        {
            // With the default value true the method returns at once, so a caller must pass false
            // for any lookup to run.
            if (doNotExec)
            {
                return ;
            }
            MainForm mf = null;

            if (mf != null)
            {
                mf.biSearch.PerformClick();
            }
            else
            {
                // Passed to ShowSlot as openDoc, so the found slot is selected but its document is
                // not opened.
                var docNumber = false;
                
                // Each filter value is parsed from a fixed string with Guid.Parse, which throws
                // FormatException for text that is not a GUID.
                var innKppOperationPeriodPeriodExtStreamCritertia = new SelectFromVReportSlotCriteria();

                string innKppNumberOrNumber =  "27cf807e-6209-4341-bcb0-e4df82d7ffe9";
                string operationString = "a61301fa-6e6f-4a1f-a6ba-b075efd991f2";
                string periodString = "9a2c3284-8dd8-4447-89fd-7b23f399157b";
                string rptStreamString = "ddf123a4-07e6-4b3c-b5a2-4f5e5657e204";

                innKppOperationPeriodPeriodExtStreamCritertia.addFormID(Guid.Parse(operationString));
                innKppOperationPeriodPeriodExtStreamCritertia.addReportPeriodID(Guid.Parse(periodString));
                innKppOperationPeriodPeriodExtStreamCritertia.addRptStreamID(Guid.Parse(rptStreamString));
                innKppOperationPeriodPeriodExtStreamCritertia.addTaxPayerID(Guid.Parse(innKppNumberOrNumber));
                

                if (innKppOperationPeriodPeriodExtStreamCritertia != null)
                {
                    // Only the first matching row is used; when there is none the method ends
                    // without touching the tree.
                    var slotInfo = VReportSlotInfoList.SelectList(innKppOperationPeriodPeriodExtStreamCritertia).FirstOrDefault();

                    if (slotInfo != null)
                    {
                        // В случае документа делаем отчетный слот
                        NavigatorReportSlotInfo reportSlotInfo;
                        
                        // A row without a document leaves reportSlotInfo null, and ShowSlot then
                        // returns at once. Otherwise the slot is fetched by the row's stream,
                        // period, form and tax payer ids, sorted by tax payer name.
                        if (slotInfo.DOC_ID != null)
                            reportSlotInfo = DataPortal.Fetch<NavigatorReportSlotInfo>(new NavigatorReportSlotCriteria(slotInfo.REPORT_STREAM_ID, slotInfo.REPORT_PERIOD_ID, slotInfo.DOC_FORM_ID, null, null, false, slotInfo.TAX_PAYER_ID, NavigatorSlotSortTypeEnum.TaxPayerName));
                        else
                            reportSlotInfo = null;

                        ShowSlot(reportSlotInfo, docNumber);
                    }
                }
            }
        }

        /// <summary>
        /// Формирует объект с атрибутами слота
        /// </summary>
        /// <param name="nfo">Информация о слоте навигатора</param>
        /// <returns></returns>
        private NavigatorForm.slotAttributes createSlotAttribs(NavigatorReportSlotInfo nfo)
        {
            var at = new slotAttributes();

            at.slotName = nfo.ReportSlotName;
            at.docNumber = nfo.DocumentNumber.GetValueOrDefault(-1);
            at.taxPayerID = nfo.TaxPayerId.GetValueOrDefault(Guid.Empty);
            at.reportStreamID = nfo.ReportStreamId;
            at.reportPeriodIndex = nfo.PeriodBegin.Year;
            at.reportPeriodLevelName = nfo.PeriodName;
            at.docFormID = nfo.DocFormId;
            at.reportPeriodID = nfo.PeriodId;

            return at;
        }

        /// <summary>
        /// Public entry point; a null slot is ignored, otherwise the slot's attributes are built
        /// and the tree search runs.
        /// </summary>
        public void ShowSlot(NavigatorReportSlotInfo slotInfo, bool openDoc = false)
        {
            if (slotInfo == null)
            {
                return ;
            }
            ShowSlot(createSlotAttribs(slotInfo), openDoc);
        }

        /// <summary>
        /// Формирует объект с атрибутами слота
        /// </summary>
        /// <param name="nfo">Информация о слоте навигатора</param>
        /// <returns></returns>
        private NavigatorForm.slotAttributes createSlotAttribs(VReportSlotInfo nfo)
        {
            return new slotAttributes()
            {
                slotName = nfo.SLOT_NAME,
                docNumber = nfo.DOC_NUMBER,
                taxPayerID = nfo.TAX_PAYER_ID,
                reportStreamID = nfo.REPORT_STREAM_ID,
                reportPeriodIndex = nfo.REPORT_PERIOD_INDEX,
                reportPeriodLevelName = nfo.REPORT_PERIOD_LEVEL_NAME,
                docFormID = nfo.DOC_FORM_ID,
                reportPeriodID = nfo.REPORT_PERIOD_ID
            };
        }

        /// <summary>
        /// Same null guard and hand-off as the NavigatorReportSlotInfo overload.
        /// </summary>
        public void ShowSlot(VReportSlotInfo slotInfo, bool openDoc = false)
        {
            if (slotInfo == null)
            {
                return ;
            }
            ShowSlot(createSlotAttribs(slotInfo), openDoc);
        }

        /// <summary>
        /// Walks the tree level by level: tax payer node, the AllReportStreams group under it, the
        /// stream, the year node, then the period-level node. Each level is expanded before its
        /// children are searched. The first missing level ends the method silently, and levels
        /// already expanded stay expanded.
        /// </summary>
        private void ShowSlot(slotAttributes attribs, bool openDoc = false)
        {
            Activate(); // Установили фокус в текущем окне
            List<TreeListNode> nodes = NavigationTree.GetNodeList(); // Получили список узлов дерева

            //Ищем нод ИОН или ПЛ
            TreeListNode innKppNode = nodes.FirstOrDefault(n => Guid.Parse(n["ID"].ToString()) == attribs.taxPayerID);
            if (innKppNode == null)
            {
                return ;
            }
            innKppNode.Expanded = true;//Раскроем дерево после ноды ИНН КПП
            //Ищем нод списка потоков
            TreeListNode rptrStmNode = innKppNode.Nodes.FirstOrDefault(n => (NavigatorItemType)n["TYPE"] == NavigatorItemType.AllReportStreams);
            if (rptrStmNode == null)
            {
                return ;
            }
            
            rptrStmNode.Expanded = true;
            //Ищем нод Потока
            TreeListNode rptStreamNode = rptrStmNode.Nodes.FirstOrDefault(n => Guid.Parse(n["ID"].ToString()) == attribs.reportStreamID);
            if (rptStreamNode == null)
            {
                return ;
            }

            rptStreamNode.Expanded = true;// Открыли поток, для того чтобы рассмотреть все его вложения и найти искомое
            //Ищем нод Периода
            TreeListNode rptPrdIdxNode = rptStreamNode.Nodes.FirstOrDefault(n => n["LABEL"].ToString() == attribs.reportPeriodIndex.ToString());
            if (rptPrdIdxNode == null)
            {
                return ;
            }
            
            rptPrdIdxNode.Expanded = true;//Открыли период, для того чтобы рассмотреть все его вложения и найти искомое
            //Ищем нод Код расширенного периода
            TreeListNode rptPrdLvlNode = rptPrdIdxNode.Nodes.FirstOrDefault(n => n["LABEL"].ToString() == attribs.reportPeriodLevelName);
            if (rptPrdLvlNode == null)
            {
                return ;
            }
            rptPrdLvlNode.Expanded = true;//раскрыли узел, для того чтобы можно было найти слот или его документ в нем
            // The next step reads NavigatorDetails.Controls[0] at once. It relies on this
            // selection having put the node's slot list into the details panel.
            rptPrdLvlNode.Selected = true;//Выделим расрытый узел

            // Получаем список слотов в раскрытом узле
            ReportSlotListViewModel slVM = NavigatorDetails.Controls[0] as ReportSlotListViewModel;
            if (slVM != null)
            {
                // выделим нужный нам слот в списке и нажмем при необходимости кнопку "Открыть"
                int res = attribs.docNumber > 0 ? slVM.SelectReportSlotByDocNumber(attribs.docNumber, openDoc) : slVM.SelectByReportSlotName(attribs.slotName, openDoc);
                
                // A result of -1 means neither lookup matched, which starts the search among the
                // report profile nodes under the same period level.
                if (-1 == res)
                {
                    // не нашли нужный слот или документ - раскрываем узел с "бланками документов"
                    var rpDetails = DataPortal.Fetch<ReportProfileDetailsInfo>(new ReportProfileDetailsCriteria()
                    {
                        ReportPeriodID = attribs.reportPeriodID, //Идентификатор отчетного периода
                        DocFormID = attribs.docFormID //Идентификатор формы слота
                    });

                    // если путь бланка не задан - то бланков не будет и выходим
                    if (string.IsNullOrEmpty(rpDetails.FullPath))
                    {
                        return ;
                    }
                    
                    // Ищем узел 
                    var findedLastNode =
                        (from n in rptPrdLvlNode.Nodes
                         where (NavigatorItemType)n["TYPE"] == NavigatorItemType.ReportProfileDetails
                         where n[2].ToString() == rpDetails.FullPath
                         select n).FirstOrDefault();

                    if (findedLastNode != null)
                    {
                        findedLastNode.Expanded = true;
                        findedLastNode.Selected = true;
                        // Получаем список слотов в раскрытом узле
                        slVM = NavigatorDetails.Controls[0] as ReportSlotListViewModel;
                        if (slVM != null)
                        {
                            // выделим нужный нам слот в списке и нажмем при необходимости кнопку "Открыть"
                            res = attribs.docNumber > 0 ? slVM.SelectReportSlotByDocNumber(attribs.docNumber, openDoc) : slVM.SelectByReportSlotName(attribs.slotName, openDoc);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Sets the sort menu buttons from stored settings. _isRun is held true for the whole block
        /// of Checked assignments and reset before the method returns.
        /// </summary>
        private void RestoreLocalSettings()
        {
            _isRun = true;

            string lastfilter = LocalSettings.Instance.NavigatorFilter;
            if (string.IsNullOrEmpty(lastfilter))
            {
                lastfilter = "100001";
            }

            if (lastfilter.Length == 5)
            {
                lastfilter += "1";
            }

            // Each stored sort value is read as "field button name,direction button name". Element
            // 0 picks the field and element 1 the direction. A value without a comma leaves only
            // one element, and the read of index 1 then throws IndexOutOfRangeException.
            var lastSortTp = LocalSettings.Instance.SortTp.Split(',');
            var lastSortOp = LocalSettings.Instance.SortOp.Split(',');
            var lastSortRs = LocalSettings.Instance.SortRs.Split(',');

            // A stored name that matches none of a group's buttons leaves every button in that
            // group unchecked.
            biSortByInnKppTp.Checked = lastSortTp[0] == "biSortByInnKppTp";
            biSortByNameTp.Checked = lastSortTp[0] == "biSortByNameTp";

            biSortByAscTp.Checked = lastSortTp[1] == "biSortByAscTp";
            biSortByDescTp.Checked = lastSortTp[1] == "biSortByDescTp";

            biSortByKppBr.Checked = lastSortOp[0] == "biSortByKppBr";
            biSortByNameBr.Checked = lastSortOp[0] == "biSortByNameBr"; //Support of old LocalSettings value

            biSortByAscBr.Checked = lastSortOp[1] == "biSortByAscBr";
            biSortByDescBr.Checked = lastSortOp[1] == "biSortByDescBr";

            biSortByKppRs.Checked = lastSortRs[0] == "biSortByKppRs";
            biSortByNameRs.Checked = lastSortRs[0] == "biSortByNameRs";
            // Report stream sorting has a third option, by receiver code, which the other two
            // groups lack.
            biSortByReceiverCodeRs.Checked = lastSortRs[0] == "biSortByReceiverCodeRs";

            biSortByAscRs.Checked = lastSortRs[1] == "biSortByAscRs";
            biSortByDescRs.Checked = lastSortRs[1] == "biSortByDescRs";

            _isRun = false;

            // InitNavigator and SaveTreeState call Clear and Add on this list without creating it
            // themselves.
            _expandedNodes = new List<string>();
        }

        /// <summary>
        /// Обновление правой части панели навигации
        /// </summary>
        private void RefreshRight()
        {
            if (NavigatorDetails.Controls.Count > 0)
            {
                Control ctrl = NavigatorDetails.Controls[0];
                if (ctrl is ReportSlotListViewModel)
                {
                    ((ReportSlotListViewModel)ctrl).RefreshData();
                }
                if (ctrl is BranchOfficeListViewModel)
                {
                    ((BranchOfficeListViewModel)ctrl).RefreshData();
                }
                if (ctrl is ExecutiveOrEnvoyListViewModel)
                {
                    ((ExecutiveOrEnvoyListViewModel)ctrl).RefreshData();
                }
                if (ctrl is ReportPeriodListViewModel)
                {
                    ((ReportPeriodListViewModel)ctrl).RefreshData();
                }
                if (ctrl is ReportStreamDetailsViewModel)
                {
                    ((ReportStreamDetailsViewModel)ctrl).RefreshData();
                }
                if (ctrl is ReportStreamListViewModel)
                {
                    ((ReportStreamListViewModel)ctrl).RefreshData();
                }
                if (ctrl is TaxPayerDetailsViewModel)
                {
                    ((TaxPayerDetailsViewModel)ctrl).RefreshData();
                }
                if (ctrl is TaxPayerListViewModel)
                {
                    ((TaxPayerListViewModel)ctrl).RefreshData();
                }
            }
        }

        /// <summary>
        /// Depth-first walk that records the TREE_NAME of every expanded node. It descends into
        /// every node that has children, expanded or not. Recursive calls pass the default isClear
        /// false, so the list is emptied once, at the top-level call. Nodes sharing a TREE_NAME are
        /// each added.
        /// </summary>
        private void SaveTreeState(TreeListNodes childs, bool isClear = false)
        {
            if (isClear)
            {
                _expandedNodes.Clear();
            }

            foreach (var item in childs)
            {
                var node = item as TreeListNode;
                if (node.Expanded)
                {
                    _expandedNodes.Add(node["TREE_NAME"].ToString());
                }

                if (node.HasChildren)
                {
                    SaveTreeState(node.Nodes);
                }
            }
        }

        /// <summary>
        /// Nodes are found again by TREE_NAME text, since a rebuilt tree holds new node objects.
        /// FindNode returns one node per name, and nodes already expanded are left as they are.
        /// </summary>
        private void RestoreTreeState()
        {
            foreach (string node in _expandedNodes)
            {
                TreeListNode finded = NavigationTree.FindNode(n => n["TREE_NAME"].ToString() == node);
                if (finded != null && !finded.Expanded)
                {
                    finded.Expanded = true;
                }

            }
        }


        #region Команды для отчётности и документов

        /// <summary>
        /// Group commands are refreshed by rebuilding the group context menu, not by raising each
        /// command's CanExecuteChanged.
        /// </summary>
        private void RaiseGroupDocCanExecute()
        {
            InitGroupContextMenu();
        }


        /// <summary>
        /// Makes each document-related command re-evaluate its CanExecute, covering the status,
        /// KELite, instantiation, correction, posting and printing commands. Controls bound to them
        /// then update their enabled state.
        /// </summary>
        private void RaiseDocCanExecute()
        {
            ReadyStatusCommand.RaiseCanExecuteChanged();
            InProgressStatusCommand.RaiseCanExecuteChanged();
            PassedStatusCommand.RaiseCanExecuteChanged();

            KELite_Check_Command.RaiseCanExecuteChanged();
            KELite_Send_Command.RaiseCanExecuteChanged();
            KELite_Info_Command.RaiseCanExecuteChanged();
            KELite_DCSave_Command.RaiseCanExecuteChanged();
            KELite_News_Command.RaiseCanExecuteChanged();
            KELite_Options_Command.RaiseCanExecuteChanged();

            InstantiateDocCommand.RaiseCanExecuteChanged();
            CorrectReportCommand.RaiseCanExecuteChanged();
            PostDocToBranchCommand.RaiseCanExecuteChanged();
            PostStreamToBranchCommand.RaiseCanExecuteChanged();
            PrintDocCommand.RaiseCanExecuteChanged();
        }

        #endregion Команды для отчётности и документов

        #region EditNode Node

        /// <summary>
        /// Fetches one tree item for the stream id, with criteria built from the parent's TYPE, and
        /// appends it under the parent. The values are in the same column order InitNavigator sets
        /// up. ARCHIVED is always false here, HEAD_TAX_PAYER_ID is Guid.Empty, and the array stops
        /// at IS_CLOSED.
        /// </summary>
        private void AddReportStreamNode(Guid id, TreeListNode parent)
        {
            var item = DataPortal.Fetch<NavigationTreeItemEdit>(new RefreshReportStreamCriteria(id, (NavigatorItemType)parent["TYPE"]));

            if (item != null)
            {
                var newNode = NavigationTree.AppendNode(new object[] {
                item.Id,
                item.ItemType,
                item.Label,
                item.IsDynamicLoadChilds,
                item.Tag,
                item.Inn,
                item.Kpp,
                item.ShortName,
                item.ReportStreamReceiver,
                item.TaxPayerType,
                item.ReportStreamTypeValue,
                item.DeliveryKpp,
                item.ReportStreamId,
                item.TaxPayerId,
                item.TreeName,
                false, //ARCHIVED
                Guid.Empty,
                item.IsClosed
                }, parent);

                // A node that loads its children on demand gets HasChildren set so the expand icon
                // shows before any child exists, unless NotShowExpandIcon asks to hide it.
                NavHelper.SetNodeImageIndex(newNode);
                if (item.IsDynamicLoadChilds && !item.NotShowExpandIcon)
                {
                    newNode.HasChildren = true;
                }
            }
        }


        #endregion

        #region Навигация (дерево), пересоздание дерева в случае необходимости

        /// <summary>
        /// Инициализация панели навигации
        /// </summary>
        private void InitNavigator()
        {
            // Holds the focused node's TREE_NAME so the same node can be focused again after the
            // rebuild.
            object currentNode = null;
            // State is captured only when the tree already has nodes. On an empty tree the saved
            // names are cleared, so names from an earlier tree are not applied.
            if (NavigationTree.Nodes.Count > 0)
            {
                SaveTreeState(NavigationTree.Nodes, true);

                if (NavigationTree.FocusedNode != null)
                {
                    var tmp = NavigationTree.FocusedNode["TREE_NAME"];
                    if (tmp != null)
                    {
                        currentNode = tmp.ToString();
                    }
                    else
                    {
                        currentNode = null;
                    }
                }
                else
                {
                    currentNode = null;
                }

                // The first visible row index is recorded in _topPosition before the nodes are
                // cleared.
                _topPosition = NavigationTree.TopVisibleNodeIndex;
            }
            else
            {
                _expandedNodes.Clear();
            }

            // Selections are cleared before the nodes and columns are removed, so none of the
            // Selected* values outlives the tree being rebuilt.
            ClearSelectedNavigatorListItem();
            NavigationTree.ClearNodes();
            NavigationTree.Columns.Clear();


            List<TreeListNode> expList = new List<TreeListNode>();

            // The third character of NavigatorFilter decides the first flag. For "100001",
            // Substring(2, 1) is "0", giving false. Substring throws if the filter is shorter than
            // three characters.
            var navTreeResult = NavigationTreeItemEditList.SelectNavigationTree(SortTypeTp,
                                                                                SortByAscTp,
                                                                                SortTypeRs,
                                                                                SortByAscRs,
                                                                                SortTypeBr,
                                                                                SortByAscBr,
                                                                                LocalSettings.Instance.NavigatorFilter.Substring(2, 1) == "1",
                                                                                LocalSettings.Instance.ShowClosedBranches);

            // A null or empty result leaves the tree with no nodes and no columns. Events,
            // commands and the toolbar are then not set up again.
            if (navTreeResult != null && navTreeResult.Count > 0)
            {
                NavigationTree.BeginUpdate();

                // The columns are added in fixed order. Their indexes must line up with the
                // positions in the arrays from ConvertEditToObjects and AddReportStreamNode, and
                // their captions are the keys read as n["TREE_NAME"], n["TYPE"] and so on. LABEL
                // is the only column left visible.
                NavigationTree.Columns.Add();
                NavigationTree.Columns[0].Caption = "ID";
                NavigationTree.Columns[0].VisibleIndex = 0;
                NavigationTree.Columns[0].Visible = false;

                NavigationTree.Columns.Add();
                NavigationTree.Columns[1].Caption = "TYPE";
                NavigationTree.Columns[1].VisibleIndex = 1;
                NavigationTree.Columns[1].Visible = false;

                NavigationTree.Columns.Add();
                NavigationTree.Columns[2].Caption = "LABEL";
                NavigationTree.Columns[2].VisibleIndex = 2;

                NavigationTree.Columns.Add();
                NavigationTree.Columns[3].Caption = "DYNAMIC";
                NavigationTree.Columns[3].VisibleIndex = 3;
                NavigationTree.Columns[3].Visible = false;

                NavigationTree.Columns.Add();
                NavigationTree.Columns[4].Caption = "TAG";
                NavigationTree.Columns[4].VisibleIndex = 4;
                NavigationTree.Columns[4].Visible = false;

                NavigationTree.Columns.Add();
                NavigationTree.Columns[5].Caption = "INN";
                NavigationTree.Columns[5].VisibleIndex = 5;
                NavigationTree.Columns[5].Visible = false;

                NavigationTree.Columns.Add();
                NavigationTree.Columns[6].Caption = "KPP";
                NavigationTree.Columns[6].VisibleIndex = 6;
                NavigationTree.Columns[6].Visible = false;

                NavigationTree.Columns.Add();
                NavigationTree.Columns[7].Caption = "SHORT_NAME";
                NavigationTree.Columns[7].VisibleIndex = 7;
                NavigationTree.Columns[7].Visible = false;

                NavigationTree.Columns.Add();
                NavigationTree.Columns[8].Caption = "REPORT_STREAM_RECEIVER";
                NavigationTree.Columns[8].VisibleIndex = 8;
                NavigationTree.Columns[8].Visible = false;

                NavigationTree.Columns.Add();
                NavigationTree.Columns[9].Caption = "TAX_PAYER_TYPE";
                NavigationTree.Columns[9].VisibleIndex = 9;
                NavigationTree.Columns[9].Visible = false;

                NavigationTree.Columns.Add();
                NavigationTree.Columns[10].Caption = "REPORT_STREAM_TYPE";
                NavigationTree.Columns[10].VisibleIndex = 10;
                NavigationTree.Columns[10].Visible = false;

                NavigationTree.Columns.Add();
                NavigationTree.Columns[11].Caption = "DELIVERY_KPP";
                NavigationTree.Columns[11].VisibleIndex = 11;
                NavigationTree.Columns[11].Visible = false;

                NavigationTree.Columns.Add();
                NavigationTree.Columns[12].Caption = "REPORT_STREAM_ID";
                NavigationTree.Columns[12].VisibleIndex = 12;
                NavigationTree.Columns[12].Visible = false;

                NavigationTree.Columns.Add();
                NavigationTree.Columns[13].Caption = "TAX_PAYER_ID";
                NavigationTree.Columns[13].VisibleIndex = 13;
                NavigationTree.Columns[13].Visible = false;

                NavigationTree.Columns.Add();
                NavigationTree.Columns[14].Caption = "TREE_NAME";
                NavigationTree.Columns[14].VisibleIndex = 14;
                NavigationTree.Columns[14].Visible = false;

                NavigationTree.Columns.Add();
                NavigationTree.Columns[15].Caption = "ARCHIVED";
                NavigationTree.Columns[15].VisibleIndex = 15;
                NavigationTree.Columns[15].Visible = false;

                NavigationTree.Columns.Add();
                NavigationTree.Columns[16].Caption = "HEAD_TAX_PAYER_ID";
                NavigationTree.Columns[16].VisibleIndex = 16;
                NavigationTree.Columns[16].Visible = false;

                NavigationTree.Columns.Add();
                NavigationTree.Columns[17].Caption = "IS_CLOSED";
                NavigationTree.Columns[17].VisibleIndex = 17;
                NavigationTree.Columns[17].Visible = false;

                NavigationTree.Columns.Add();
                NavigationTree.Columns[18].Caption = "LIC_DECOR";
                NavigationTree.Columns[18].VisibleIndex = 18;
                NavigationTree.Columns[18].Visible = false;

                NavigationTree.BeginUnboundLoad();

                foreach (var item in navTreeResult)
                {
                    var node = NavigationTree.AppendNode(ConvertEditToObjects(item), null);
                    NavHelper.SetNodeImageIndex(node);

                    // Nodes the server marks as expanded are collected here and expanded only
                    // after the unbound load ends.
                    if (item.IsExpanded)
                    {
                        expList.Add(node);
                    }

                    if (item.Childs != null)
                    {
                        // Child items are loaded through InitNavigatorRecursive inside a nested
                        // BeginUnboundLoad/EndUnboundLoad pair, with the same expList passed
                        // along.
                        NavigationTree.BeginUnboundLoad();
                        InitNavigatorRecursive(node, item.Childs, expList, true);
                        NavigationTree.EndUnboundLoad();
                    }

                    if (item.IsDynamicLoadChilds && !item.NotShowExpandIcon)
                    {
                        node.HasChildren = true;
                    }
                }

                NavigationTree.EndUnboundLoad();

                // Server-flagged nodes are expanded first, then the names saved before the
                // rebuild, so nodes the user had open come back open as well.
                foreach (var item in expList)
                {
                    item.Expanded = true;
                }

                if (_expandedNodes.Count > 0)
                {
                    RestoreTreeState();
                }

                NavigationTree.EndUpdate();

                // The earlier focused node is found by its TREE_NAME; if it no longer exists the
                // focus is left where the rebuild put it.
                if (!string.IsNullOrWhiteSpace((string)currentNode))
                {
                    TreeListNode node = NavigationTree.FindNode(n => n["TREE_NAME"].ToString() == (string)currentNode);
                    if (node != null)
                    {
                        NavigationTree.FocusedNode = node;
                    }
                }

                // Unsubscribing before subscribing keeps each handler attached once, however many
                // times the tree is rebuilt.
                UnsubscribeFromEvents();
                SubscribeToEvents();

                RaiseCanExecute();
                InitToolBar();

            }
        }

        /// <summary>
        /// Конвертация объекта редактирования в объект массива для вывода на дерево
        /// </summary>
        private static object[] ConvertEditToObjects(NavigationTreeItemEdit item)
        {
            var result = new object[]
            {
                item.Id,
                item.ItemType,
                item.Label,
                item.IsDynamicLoadChilds,
                item.Tag,
                item.Inn,
                item.Kpp,
                item.ShortName,
                item.ReportStreamReceiver,
                item.TaxPayerType,
                item.ReportStreamTypeValue,
                item.DeliveryKpp,
                item.ReportStreamId,
                item.TaxPayerId,
                item.TreeName,
                item.ItemType == NavigatorItemType.OneReportStream ? item.RSArvived : item.TPArchived,
                item.HeadTaxPayerId,
                item.IsClosed,
                item.LicDecor
            };

            return result;
        }


        /// <summary>
        /// Resets every navigator selection property to null; InitNavigator calls it before the
        /// tree is cleared.
        /// </summary>
        private void ClearSelectedNavigatorListItem()
        {
            SelectedReportPeriod = null;
            SelectedExecOrEnvoy = null;
            SelectedReportSlot = null;
            SelectedReportStream = null;
            SelectedReportStreamDetails = null;
            SelectedTaxPayer = null;
            SelectedTaxPayerDetails = null;
            SelectedBranch = null;
        }

        #endregion

        #region Команды для ИОН/ПЛ

        /// <summary>
        /// Makes the tax payer and branch commands re-query whether they can run for the current
        /// selection.
        /// </summary>
        private void RaiseCanExecuteTaxPayer()
        {
            AddTaxPayerCommand.RaiseCanExecuteChanged();
            EditTaxPayerCommand.RaiseCanExecuteChanged();
            DeleteTaxPayerCommand.RaiseCanExecuteChanged();
            AddBranchCommand.RaiseCanExecuteChanged();
        }

        #endregion

        #region Команды для поточности

        /// <summary>
        /// Makes the report stream add, edit and delete commands re-query whether they can run.
        /// </summary>
        private void RaiseCanExecuteReportStream()
        {
            AddReportStreamCommand.RaiseCanExecuteChanged();
            EditReportStreamCommand.RaiseCanExecuteChanged();
            DeleteReportStreamCommand.RaiseCanExecuteChanged();
        }

        #endregion


    }
}
