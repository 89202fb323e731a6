/*
 * Handles the command that changes the blank version of documents selected in the gvOP grid. The
 * command object is created lazily and pairs an enable check with an action. The enable check
 * requires B2LocalContext.IsDebug, a suitable selection, and the global ChangeDocFormVersion
 * permission. The action gathers the selected document ids, rejects a mix of report forms, and
 * hands the ids to ChangeDocFormNumForm.DoChangeDocFormNum. If that call reports a change, it
 * shows the count and publishes B2NodeChildRefreshEvent so the navigator tree reloads.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing.Drawing2D;
using System.Drawing.Printing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Emf.Native;
using DevExpress.Utils;
using DevExpress.Utils.Controls;
using DevExpress.Utils.Design;
using DevExpress.Utils.DragDrop;
using DevExpress.Utils.Extensions;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.ButtonPanel;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Commands;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraPrinting;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Export;
using DrasaVex.Client.UserInterface;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.DocumentGroup.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Security.Context;
using DrasaVex.Domain.Security.Enum;
using DrasaVex.Client.PrintDoc.Visual;
using DrasaVex.Core;
using Prism.Commands;
using Prism.Events;
using DrasaVex.Client.Main;
using DrasaVex.Client.Desktop.Document.ChangeDocFormNum;
using DrasaVex.Client.Main.ViewModel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Views.Printing;
using CommonServiceLocator;
namespace DrasaVex.Client.Desktop.Forms.TreeContainer
{
    public partial class TreeContainerForm : XtraForm
    {
        /// <summary>
        /// Being readonly, _opts and _mode can only be assigned in an initializer or constructor.
        /// </summary>
        readonly TreeContainerOptions _opts;
        readonly int _mode;
        private int[] _selectedDoc = null;
        
        int _scrollPos = 0;

        TreeContainerFilter _filter;

        private Guid _navigator;

        /// <summary>
        /// Designer-style control fields; gvOP is the grid view whose selected rows drive both the
        /// enable check and the action of the command below.
        /// </summary>
        private IContainer components;
        private BarManager barManager1;
        private Bar bar3;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private DockManager dockManager1;
        private DockPanel dockPanel1;
        private DevExpress.XtraBars.Docking.ControlContainer dockPanel1_Container;
        private XtraUserControl xtraUserControl1;
        private DevExpress.XtraTreeList.TreeList Tree;
        private ImageCollection TreeListImages;
        private BindingSource bindingSource1;
        private ImageCollection imageCollection;
        private DevExpress.XtraGrid.GridControl gcOP;
        private GridView gvOP;
        private GridColumn colKpp;
        private GridColumn colDocFormTypeName;
        private GridColumn colImageIndex;
        private RepositoryItemImageComboBox repositoryItemImageComboBox2;
        private GridColumn colReportStreamId;
        private GridColumn colPayerName;
        private GridColumn colKoName;
        private GridColumn colDeliveryDate;
        private GridColumn colState;
        private GridColumn colTelecomChannel;
        private GridColumn colHeadSign;
        private GridColumn colAccGeneralSign;
        private GridColumn colSignedByAuthorizedRepresent;
        private GridColumn colExecSign;
        private GridColumn colSignDate;
        private GridColumn colDocFormId;
        private GridColumn colDocFormNum;
        private GridColumn colDocumentId;
        private GridColumn colTaxPayerId;
        private GridColumn colStateAgencyOfficeId;
        private GridColumn colStateAgencyOfficeCode;
        private GridColumn colPeriodId;
        private GridColumn colDocStatus;
        private GridColumn colDocKonStatus;
        private GridColumn colDocFssStatus;
        private GridColumn colDocKonGuid;
        private GridColumn colCanCorrect;
        private GridColumn colCanInstantiate;
        private GridColumn colInstanceNumber;
        private GridColumn colCorrectionNumber;
        private GridColumn colKndCode;
        private GridColumn colExportFormatType;
        private GridColumn colScatterToDocTypeId;
        private GridColumn colIsHeadSigned;
        private GridColumn colHeadSignerId;
        private GridColumn colIsEnvoySigned;
        private GridColumn colEnvoySignerId;
        private GridColumn colIsAccountantSigned;
        private GridColumn colAccountantSignerId;
        private GridColumn colIsExecutorSigned;
        private GridColumn colExecutorSignerId;
        private GridColumn colNote;
        private GridColumn colAllowedHead;
        private GridColumn colAllowedBranch;
        private RepositoryItemImageEdit repositoryItemImageEdit1;
        private RepositoryItemImageComboBox repositoryItemImageComboBox1;
        private PopupMenu popupMenu;
        private ImageCollection ColumnImages;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private RepositoryItemTextEdit repositoryItemTextEdit1;
        private RepositoryItemMemoEdit repositoryItemMemoEdit1;
        private RepositoryItemMemoExEdit repositoryItemMemoExEdit1;
        private GridColumn colCalcStatus;
        private RepositoryItemImageComboBox repositoryItemImageComboBox3;
        private ImageCollection imgCheckStatuses;
        private GridColumn colCheckStatus;
        private GridColumn colXsdCheckStatus;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private GridColumn gridColumn5;
        private GridColumn gridColumn6;
        private BarStaticItem fText;
        private ImageCollection imgKonDcStatus;
        private ImageCollection imgWorkflowExist;
        private GridColumn gridColumn7;
        private GridColumn gridColumn8;
        private RepositoryItemImageComboBox repositoryItemImageComboBox4;
        private RepositoryItemImageComboBox repositoryItemImageComboBox5;

        #region Команды
        private DelegateCommand _changeDocFormNumCommand;
        /// <summary>
        /// The null-coalescing assignment builds the DelegateCommand on first access and returns
        /// that same instance on every later access.
        /// </summary>
        public DelegateCommand ChangeDocFormNumCommand
        {
            get
            {
                return _changeDocFormNumCommand ?? (_changeDocFormNumCommand = new DelegateCommand(OnChangeDocFormNum, ChangeDocFormNumCanExecute));
            }
        }

        /// <summary>
        /// Returns true only when IsDebug holds, the selection qualifies and the user has the
        /// global permission. One selected row qualifies only if GetFirstRow gives a row with a
        /// DocumentId and DocStatus Lock. Two or more selected rows qualify with no check of their
        /// status or ids. For example, with one unlocked row selected, or IsDebug false, the result
        /// is false without reaching the permission check.
        /// </summary>
        private bool ChangeDocFormNumCanExecute()
        {
            var Doc = GetFirstRow();
            // GetSelectedRows is called twice, once for each count test; zero selected rows makes
            // both flags false.
            var singleSelected = gvOP.GetSelectedRows().Length == 1;
            var multiSelected = gvOP.GetSelectedRows().Length > 1;
            if (B2LocalContext.IsDebug)
            {
                if ((singleSelected && Doc != null && Doc.DocumentId != null && Doc.DocStatus == DocumentStatus.Lock) || (multiSelected))
                {
                    return DrasaVex.Domain.Security.Context.User.SC.Obj.IsGrantForGlobal(GlobalPermissions.ChangeDocFormVersion);
                }
            }

            return false;
        }

        /// <summary>
        /// Filtering happens here, not in the enable check, so a multi-selection that enabled the
        /// command can still shrink to fewer ids or none.
        /// </summary>
        private void OnChangeDocFormNum()
        {
            var docIdList = new List<Guid>();

            var selected = GetSelectedDocInfos().ToList();

            if (selected.Count > 1)
            {
                // Only rows with an id, status Lock, and a report stream other than Ion are kept.
                // For example, three selected rows of which two are locked VAT documents and one
                // is unlocked keep the two VAT rows.
                var sel = selected.Where(s => s.DocumentId != null && s.DocStatus == DocumentStatus.Lock && s.ReportStreamTypeValue != ReportStreamType.Ion).ToList();
                // The form check runs on the filtered rows, not on the whole selection. In the
                // example above one distinct DocTypeId remains, so the call proceeds with two ids;
                // two different DocTypeIds would show the warning and return with nothing changed.
                if (sel.Select(s => s.DocTypeId).Distinct().Count() > 1)
                {
                    XtraMessageBox.Show(String.Format(@"При изменении версии бланка сразу у нескольких документов 
допускается указывать лишь документы одной и той же отчетной формы
(например, несколько документов ""НДС"" или только ""Налога на прибыль"").

В данный момент выделены документы разных отчетных форм."),
                        "Изменение версии бланка документа(ов)",
                        MessageBoxButtons.OK, MessageBoxIcon.Warning); return;
                }
                // DocumentId.Value is read only from rows the filter above already limited to
                // non-null ids.
                docIdList.AddRange(sel.Select(s => s.DocumentId.Value).ToList());
            }
            else
            {
                // A single-row selection is not filtered by status or stream type, only by having
                // a DocumentId.
                var row = selected.FirstOrDefault();

                // With no row or no id, docIdList stays empty and is still passed to
                // DoChangeDocFormNum.
                if (row != null && row.DocumentId != null)
                    docIdList.Add(row.DocumentId.Value);
            }

            int countDocChanged = 0;
            // FirstYearInTree is passed from the navigator form along with the ids;
            // countDocChanged receives how many documents actually needed a new blank, which may
            // be fewer than the ids sent.
            var updated = ChangeDocFormNumForm.DoChangeDocFormNum(docIdList, DrasaVex.Client.Desktop.Navigator.NavigatorForm.FirstYearInTree, out countDocChanged);

            // When DoChangeDocFormNum returns false, no message is shown and no refresh event is
            // published.
            if (updated)
            {
                XtraMessageBox.Show(String.Format(@"Преобразование выполнено.

Документов, для которых потребовалась смена бланка: {0}.",
                    countDocChanged), "Изменение версии бланка документа(ов)",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);

                // The refresh targets the PFRReceivedRegCardLegalEntity item type so the navigator
                // reloads that node's children after blanks change.
                var evt = ea.GetEvent<B2NodeChildRefreshEvent>();
                evt.Publish(new B2NodeChildRefreshEventArgs() { ItemType = NavigatorItemType.PFRReceivedRegCardLegalEntity });
            }
        }
        #endregion
    }
}
