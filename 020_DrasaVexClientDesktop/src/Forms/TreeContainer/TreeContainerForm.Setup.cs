/*
 * Shows a navigator form with a node tree and a document-group grid (gvOP) bound to
 * bindingSource1. The constructor turns the form type into a numeric mode, hides dockPanel1 for
 * the SkTax and accounting types, and loads grid data through DataPortal.Fetch with a
 * DocumentGroupCriteria built from the options, the filter and LocalSettings. It then lays out the
 * grid columns for the form type and calls Subscrube last. On Load the tree is built from
 * TreeContainerNodeEditList: one root, recursive children, node images, and the form's icon and
 * title taken from the root. The options object and _mode are shared by the grid fetch and the
 * tree build and are fixed at construction.
 */
using System;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Csla;
using DevExpress.XtraBars.Docking;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Customization;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;
using CommonServiceLocator;
using Unity;
using NLog;
using DrasaVex.Client.Desktop.Events;
using DrasaVex.Client.Desktop.Module.Interface.LocalSettings;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.DocumentGroup.Criteria;
using DrasaVex.Domain.DocumentGroup.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.TreeContainer.Node.Edit;
using Prism.Events;
using DrasaVex.Client.Desktop;
using DrasaVex.Client.Main;
using DrasaVex.Client.UserInterface.WaitFormInternal;

namespace DrasaVex.Client.Desktop.Forms.TreeContainer
{
    public partial class TreeContainerForm : XtraForm
    {
        #region Локальные данные и конструктор

        private readonly Logger _logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// The aggregator and the container are resolved from ServiceLocator.Current while the
        /// instance is being constructed, so the locator must be configured before any
        /// TreeContainerForm is created.
        /// </summary>
        private readonly EventAggregator ea = ServiceLocator.Current.GetInstance<EventAggregator>();
        private readonly IUnityContainer _container = ServiceLocator.Current.GetInstance<IUnityContainer>();

        /// <summary>
        /// Конструктор формы.
        /// </summary>
        /// <param name="opts">Входной параметр.</param>
        public TreeContainerForm(TreeContainerOptions opts)
        {
            // Each form instance gets its own id. RefreshAsync compares the id it is given with
            // this one to pick the wait-form path.
            _navigator = Guid.NewGuid();

            _opts = opts;

            // A missing filter becomes an empty TreeContainerFilter, so every fetch can call
            // _filter.GetServerFilter() without a null check.
            if (_opts.Filter != null)
                _filter = _opts.Filter;
            else
                _filter = new TreeContainerFilter();

            // Must run before the switch and the column setup, because dockPanel1 and gvOP are
            // created here.
            InitializeComponent();

            // _mode is the first argument of every DocumentGroupCriteria. For example, SkTaxFormed
            // gives 7 and hides the dock panel, while NotSignedBranchOfficeDocs gives 2 and keeps
            // the panel.
            switch (_opts.FormType)
            {
                case TreeContainerNodeTypes.AcceptedBranchOfficeDocs:
                    _mode = 1;
                    break;
                case TreeContainerNodeTypes.NotSignedBranchOfficeDocs:
                    _mode = 2;
                    break;
                case TreeContainerNodeTypes.SkTaxApprovedProfile:
                    _mode = 3;
                    dockPanel1.Visible = false;
                    break;
                case TreeContainerNodeTypes.SkTaxApprovedProfilePreview:
                    _mode = 4;
                    dockPanel1.Visible = false;
                    break;
                case TreeContainerNodeTypes.SkTaxGroupDocuments:
                    _mode = 5;
                    dockPanel1.Visible = false;
                    break;
                case TreeContainerNodeTypes.SkTaxGroupDocumentsReportStream:
                    _mode = 6;
                    dockPanel1.Visible = false;
                    break;
                case TreeContainerNodeTypes.SkTaxFormed:
                    _mode = 7;
                    dockPanel1.Visible = false;
                    break;
                case TreeContainerNodeTypes.AccountingRecordPreview:
                    _mode = 8;
                    dockPanel1.Visible = false;
                    break;
                case TreeContainerNodeTypes.SkTaxFormedList:
                    _mode = 9;
                    dockPanel1.Visible = false;
                    break;
                // Unknown types are treated like AcceptedBranchOfficeDocs: mode 1, dock panel
                // visible.
                default:
                    _mode = 1;
                    break;
            }

            // Passing true and this form's own id takes the wait-form branch of RefreshAsync.
            // Neither RefreshAsync nor RefreshInt awaits anything, so on this path the fetch
            // finishes before the column setup below runs.
            RefreshAsync(true, _navigator);

            // For not-signed branch documents the designer layout is kept and only the payer name
            // is hidden.
            if (_opts.FormType == TreeContainerNodeTypes.NotSignedBranchOfficeDocs)
            {
                gvOP.Columns["PayerName"].Visible = false;
            }
            else if (_opts.FormType == TreeContainerNodeTypes.SkTaxApprovedProfilePreview
                     || _opts.FormType == TreeContainerNodeTypes.SkTaxGroupDocuments
                     || _opts.FormType == TreeContainerNodeTypes.SkTaxGroupDocumentsReportStream)
            {
                // Every visible column is hidden first, so only the columns listed below remain
                // visible after the designer layout.
                foreach (var col in gvOP.Columns.Where(c => c.Visible))
                {
                    col.Visible = false;
                }

                gvOP.Columns["ImageIndex"].Visible = true;
                gvOP.Columns["DeliveryDate"].Visible = true;
                gvOP.Columns["ReportSlotName"].Visible = true;
                gvOP.Columns["Period"].Visible = true;
                gvOP.Columns["KndCode"].Visible = true;
                gvOP.Columns["State"].Visible = true;
                gvOP.Columns["CalcStatus"].Visible = true;
                gvOP.Columns["CheckStatus"].Visible = true;
                gvOP.Columns["XsdCheckStatus"].Visible = true;
                gvOP.Columns["TelecomChannel"].Visible = true;
                gvOP.Columns["PayerInn"].Visible = true;
                gvOP.Columns["Kpp"].Visible = true;
                gvOP.Columns["PayerName"].Visible = true;
                gvOP.Columns["KoName"].Visible = true;
                gvOP.Columns["StateAgencyOfficeCode"].Visible = true;
                gvOP.Columns["CorrectionNumber"].Visible = true;
                gvOP.Columns["InstanceNumber"].Visible = true;
                gvOP.Columns["Note"].Visible = true;
                gvOP.Columns["HeadSign"].Visible = true;
                gvOP.Columns["AccGeneralSign"].Visible = true;
                gvOP.Columns["SignedByAuthorizedRepresent"].Visible = true;
                gvOP.Columns["SignDate"].Visible = true;
                gvOP.Columns["DocNumber"].Visible = true;

                // Positions 7 and 8 are left unassigned. SignedByAuthorizedRepresent (19) is
                // placed before AccGeneralSign (20) even though they are set in the other order.
                gvOP.Columns["ImageIndex"].VisibleIndex = 0;
                gvOP.Columns["DeliveryDate"].VisibleIndex = 1;
                gvOP.Columns["SignDate"].VisibleIndex = 2;
                gvOP.Columns["ReportSlotName"].VisibleIndex = 3;
                gvOP.Columns["Period"].VisibleIndex = 4;
                gvOP.Columns["KndCode"].VisibleIndex = 5;
                gvOP.Columns["State"].VisibleIndex = 6;
                gvOP.Columns["TelecomChannel"].VisibleIndex = 9;
                gvOP.Columns["PayerInn"].VisibleIndex = 10;
                gvOP.Columns["Kpp"].VisibleIndex = 11;
                gvOP.Columns["PayerName"].VisibleIndex = 12;
                gvOP.Columns["KoName"].VisibleIndex = 13;
                gvOP.Columns["StateAgencyOfficeCode"].VisibleIndex = 14;
                gvOP.Columns["CorrectionNumber"].VisibleIndex = 15;
                gvOP.Columns["InstanceNumber"].VisibleIndex = 16;
                gvOP.Columns["Note"].VisibleIndex = 17;
                gvOP.Columns["HeadSign"].VisibleIndex = 18;
                gvOP.Columns["AccGeneralSign"].VisibleIndex = 20;
                gvOP.Columns["SignedByAuthorizedRepresent"].VisibleIndex = 19;
                gvOP.Columns["CalcStatus"].VisibleIndex = 21;
                gvOP.Columns["CheckStatus"].VisibleIndex = 22;
                gvOP.Columns["XsdCheckStatus"].VisibleIndex = 23;
                gvOP.Columns["WorkflowSaved"].VisibleIndex = 24;
                gvOP.Columns["KEliteWorkflowExists"].VisibleIndex = 25;
                gvOP.Columns["DocNumber"].VisibleIndex = 26;
            }
            else if (_opts.FormType == TreeContainerNodeTypes.SkTaxFormed
                     || _opts.FormType == TreeContainerNodeTypes.SkTaxFormedList)
            {
                // The formed lists use the same reset but leave out DeliveryDate. They also move
                // Note up next to the report slot name.
                foreach (var col in gvOP.Columns.Where(c => c.Visible))
                {
                    col.Visible = false;
                }

                gvOP.Columns["ImageIndex"].Visible = true;
                gvOP.Columns["ReportSlotName"].Visible = true;
                gvOP.Columns["Period"].Visible = true;
                gvOP.Columns["KndCode"].Visible = true;
                gvOP.Columns["State"].Visible = true;
                gvOP.Columns["CalcStatus"].Visible = true;
                gvOP.Columns["CheckStatus"].Visible = true;
                gvOP.Columns["XsdCheckStatus"].Visible = true;
                gvOP.Columns["TelecomChannel"].Visible = true;
                gvOP.Columns["PayerInn"].Visible = true;
                gvOP.Columns["Kpp"].Visible = true;
                gvOP.Columns["PayerName"].Visible = true;
                gvOP.Columns["KoName"].Visible = true;
                gvOP.Columns["StateAgencyOfficeCode"].Visible = true;
                gvOP.Columns["CorrectionNumber"].Visible = true;
                gvOP.Columns["InstanceNumber"].Visible = true;
                gvOP.Columns["Note"].Visible = true;
                gvOP.Columns["HeadSign"].Visible = true;
                gvOP.Columns["AccGeneralSign"].Visible = true;
                gvOP.Columns["SignedByAuthorizedRepresent"].Visible = true;
                gvOP.Columns["SignDate"].Visible = true;
                gvOP.Columns["DocNumber"].Visible = true;

                // Compared with the preview layout, SignDate takes position 1 and Note takes
                // position 3, directly after ReportSlotName.
                gvOP.Columns["ImageIndex"].VisibleIndex = 0;
                gvOP.Columns["SignDate"].VisibleIndex = 1;
                gvOP.Columns["ReportSlotName"].VisibleIndex = 2;
                gvOP.Columns["Note"].VisibleIndex = 3;
                gvOP.Columns["Period"].VisibleIndex = 4;
                gvOP.Columns["KndCode"].VisibleIndex = 5;
                gvOP.Columns["State"].VisibleIndex = 6;
                gvOP.Columns["TelecomChannel"].VisibleIndex = 9;
                gvOP.Columns["PayerInn"].VisibleIndex = 10;
                gvOP.Columns["Kpp"].VisibleIndex = 11;
                gvOP.Columns["PayerName"].VisibleIndex = 12;
                gvOP.Columns["KoName"].VisibleIndex = 13;
                gvOP.Columns["StateAgencyOfficeCode"].VisibleIndex = 14;
                gvOP.Columns["CorrectionNumber"].VisibleIndex = 15;
                gvOP.Columns["InstanceNumber"].VisibleIndex = 16;
                gvOP.Columns["HeadSign"].VisibleIndex = 18;
                gvOP.Columns["AccGeneralSign"].VisibleIndex = 20;
                gvOP.Columns["SignedByAuthorizedRepresent"].VisibleIndex = 19;
                gvOP.Columns["CalcStatus"].VisibleIndex = 21;
                gvOP.Columns["CheckStatus"].VisibleIndex = 22;
                gvOP.Columns["XsdCheckStatus"].VisibleIndex = 23;
                gvOP.Columns["WorkflowSaved"].VisibleIndex = 24;
                gvOP.Columns["DocNumber"].VisibleIndex = 26;
            }
            else if (_opts.FormType == TreeContainerNodeTypes.AccountingRecordPreview)
            {
                // The accounting preview keeps the designer layout and only adds the payer INN
                // column.
                gvOP.Columns["PayerInn"].Visible = true;
            }

            // Called only after the mode, the data request and the column layout are all in place.
            Subscrube();
        }

        #endregion

        #region Обновление навигатора

        /// <summary>
        /// Only when i is true and navGuid equals this form's _navigator does it show a wait form
        /// and fetch directly. Every other call, including a null navGuid or another form's id,
        /// goes to RefreshIntAsync with no wait form.
        /// </summary>
        private async Task RefreshAsync(bool i = false, Guid? navGuid = null)
        {
            if (i && navGuid != null && navGuid == _navigator)
            {
                // The wait form is closed when the using block ends. RefreshInt has no await, so
                // its fetch and RestoreSelected finish before that happens.
                using (WaitFormManager.Show("... Идет обновление списка ...", null, default(EnWait)))
                {
                    RefreshInt();
                }
            }
            else
            {
                RefreshIntAsync();
            }
        }

        private async void RefreshInt()
        {
            // These two list types filter by the options' taxpayer and OnlyExist. Three flags come
            // from NavigatorFilter: character 3 equal to '1', character 1 equal to '1', and
            // character 3 equal to '2'. The first and third therefore can never both be true.
            if (_opts.FormType == TreeContainerNodeTypes.SkTaxApprovedProfilePreview 
                || _opts.FormType == TreeContainerNodeTypes.SkTaxFormedList)
            {
                // NavigatorFilter must be at least four characters long, otherwise indexing
                // character 3 throws.
                bindingSource1.DataSource = DataPortal.Fetch<DocumentGroupInfoList>(new DocumentGroupCriteria(_mode, null, null, _opts.TaxPayerId, null, null, null, _opts.OnlyExist, LocalSettings.Instance.NavigatorFilter[3] == '1', LocalSettings.Instance.NavigatorFilter[1] == '1', LocalSettings.Instance.NavigatorFilter[3] == '2', _filter.GetServerFilter()));
            }
            else if (_opts.FormType == TreeContainerNodeTypes.SkTaxGroupDocuments
                     || _opts.FormType == TreeContainerNodeTypes.SkTaxApprovedProfile
                     || _opts.FormType == TreeContainerNodeTypes.SkTaxFormed)
            {
                // Group, approved-profile and formed lists pass no ids and force the OnlyExist
                // argument to true. The NavigatorFilter flags are read the same way as above.
                bindingSource1.DataSource = DataPortal.Fetch<DocumentGroupInfoList>(new DocumentGroupCriteria(_mode, null, null, null, null, null, null, true, LocalSettings.Instance.NavigatorFilter[3] == '1', LocalSettings.Instance.NavigatorFilter[1] == '1', LocalSettings.Instance.NavigatorFilter[3] == '2',_filter.GetServerFilter()));
            }
            else if (_opts.FormType == TreeContainerNodeTypes.SkTaxGroupDocumentsReportStream)
            {
                // The stream view narrows the fetch only by the options' ReportStreamId, with
                // OnlyExist forced to true.
                bindingSource1.DataSource = DataPortal.Fetch<DocumentGroupInfoList>(new DocumentGroupCriteria(_mode, null, null, null, null, _opts.ReportStreamId, null, true, LocalSettings.Instance.NavigatorFilter[3] == '1', LocalSettings.Instance.NavigatorFilter[1] == '1', LocalSettings.Instance.NavigatorFilter[3] == '2', _filter.GetServerFilter()));
            }
            else
            {
                // The remaining types read the slot's ids, or without a slot the taxpayer and stream
                // ids of the options. The three navigator flags are forced to false here.
                bindingSource1.DataSource = DataPortal.Fetch<DocumentGroupInfoList>(new DocumentGroupCriteria(_mode, _opts.DocId, null, (_opts.Slot?.TaxPayerId ?? _opts.TaxPayerId), _opts.Slot?.PeriodId, (_opts.Slot?.ReportStreamId ?? _opts.ReportStreamId), _opts.Slot?.DocFormId, _opts.OnlyExist, false, false, false,_filter.GetServerFilter()));
            }

            // Проверяем выделенность элементов.
            RestoreSelected();
        }

        #endregion

        #region Дополнительные методы

        /// <summary>
        /// Инициализация дерева.
        /// </summary>
        private void InitTree()
        {
            // Both nodes and columns are cleared, so a repeated call rebuilds the tree from
            // scratch instead of adding columns twice.
            Tree.ClearNodes();
            Tree.Columns.Clear();

            TreeContainerNodeEditList objs = null;

            // The preview, group and stream lists build the tree from the document, taxpayer and
            // stream ids in the options. The approved-profile and formed lists pass no ids at all.
            // The remaining types read the slot's ids (or the options' taxpayer and stream).
            if (_opts.FormType == TreeContainerNodeTypes.SkTaxApprovedProfilePreview
                || _opts.FormType == TreeContainerNodeTypes.SkTaxGroupDocuments
                || _opts.FormType == TreeContainerNodeTypes.SkTaxGroupDocumentsReportStream
                || _opts.FormType == TreeContainerNodeTypes.SkTaxFormedList)
            {
                objs = TreeContainerNodeEditList.GetBranchOfficeDocs(_opts.DocId, _opts.TaxPayerId, null, _opts.ReportStreamId, null, _opts.FormType);
            }
            else if (_opts.FormType == TreeContainerNodeTypes.SkTaxApprovedProfile
                     || _opts.FormType == TreeContainerNodeTypes.SkTaxFormed)
            {
                objs = TreeContainerNodeEditList.GetBranchOfficeDocs(null, null, null, null, null, _opts.FormType);
            }
            else
                objs = TreeContainerNodeEditList.GetBranchOfficeDocs(_opts.DocId, (_opts.Slot?.TaxPayerId ?? _opts.TaxPayerId), _opts.Slot?.PeriodId, (_opts.Slot?.ReportStreamId ?? _opts.ReportStreamId), _opts.Slot?.DocFormId, _opts.FormType);

            // A null or empty list leaves the tree empty, and the form's icon and title keep their
            // designer values.
            if (objs != null && objs.Count > 0)
            {
                // Updates are suspended while the columns and nodes are built. Each Begin call has
                // a matching End call after the recursion.
                Tree.BeginUpdate();

                // Columns are added in the order Id, Label, NodeType, Image. The value arrays
                // passed to AppendNode are positional and must keep this order. Only the label
                // column stays visible.
                TreeListColumn idColumn = Tree.Columns.Add();
                idColumn.Caption = TreeContainerNodeEdit.IdProperty.Name;
                idColumn.VisibleIndex = 0;
                idColumn.Visible = false;

                TreeListColumn nameColumn = Tree.Columns.Add();
                nameColumn.Caption = TreeContainerNodeEdit.LabelProperty.Name;
                nameColumn.VisibleIndex = 1;
                // A memo editor lets the label cell show text longer than one line.
                nameColumn.ColumnEdit=new RepositoryItemMemoEdit();
                

                TreeListColumn columnLegalEntityName = Tree.Columns.Add();
                columnLegalEntityName.Caption = TreeContainerNodeEdit.NodeTypeProperty.Name;
                columnLegalEntityName.VisibleIndex = 2;
                columnLegalEntityName.Visible = false;

                TreeListColumn columnDeparmentName = Tree.Columns.Add();
                columnDeparmentName.Caption = TreeContainerNodeEdit.ImageProperty.Name;
                columnDeparmentName.VisibleIndex = 3;
                columnDeparmentName.Visible = false;


                Tree.BeginUnboundLoad();
                // Only the first list entry becomes the root. Any further top-level entries are
                // not added to the tree.
                TreeContainerNodeEdit root = objs.First();
                TreeListNode rootNode = Tree.AppendNode(
                    new object[]
                    {
                        root.Id,
                        root.Label,
                        root.NodeType,
                        root.Image
                    }, null);

                // SetTreeListImage always returns 0, and this assignment overwrites any 8 it set
                // on the node. For example, a root whose image is not None is set to 8 inside the
                // call and then back to 0 here, so the root always shows image 0.
                rootNode.ImageIndex = SetTreeListImage(rootNode);
                // The root's image also becomes the form's window icon, so TreeListImages must
                // contain an image at the root's index.
                Icon icon = GetIcon(rootNode);
                Icon = icon;

                //  добавить элементы корневого дерева
                if (root.Childs != null)
                    InitTreeRecursive(rootNode, root.Childs);

                Tree.EndUnboundLoad();
                Tree.EndUpdate();
                // The window title is the root's label cell, read after loading has ended.
                Text = rootNode[TreeContainerNodeEdit.LabelProperty.Name].ToString();
            }
        }

        private Icon GetIcon(TreeListNode rootNode)
        {
            // The image is copied into a new bitmap at 72 dpi and turned into an Icon through its
            // HICON handle.
            Bitmap btmp = new Bitmap(TreeListImages.Images[rootNode.ImageIndex]);
            btmp.SetResolution(72,72);
            return Icon.FromHandle(btmp.GetHicon());
        }
        /// <summary>
        /// Инициализация дерева по полученной ветки.
        /// </summary>
        /// <param name="parent">Вершина.</param>
        /// <param name="childs">Ветка.</param>
        /// <param name="clearFlag">Очистить от существующих дочерних элементов.</param>
        private void InitTreeRecursive(TreeListNode parent, TreeContainerNodeEditList childs, Boolean clearFlag = true)
        {
            // With the default clearFlag, the parent's existing children are removed before the
            // branch is appended, so reloading a branch does not duplicate nodes.
            if (clearFlag && childs != null)
                parent.Nodes.Clear();
            // childs must not be null here. Both callers check Childs before recursing.
            foreach (TreeContainerNodeEdit child in childs)
            {
                // Child rows carry the same four values as the root, so SetTreeListImage finds
                // the image cell filled.
                TreeListNode childNode = Tree.AppendNode(
                    new object[]
                    {
                        child.Id,
                        child.Label,
                        child.NodeType,
                        child.Image
                    }, parent);
                // The return value is ignored. A child whose image is not None keeps the
                // ImageIndex 8 set inside the call, and a None child keeps its default index.
                SetTreeListImage(childNode);
                if (child.Childs != null)
                    InitTreeRecursive(childNode, child.Childs);
            }
        }

        /// <summary>
        /// Reads the node's image cell. For any value other than None it sets ImageIndex to 8 on
        /// the node itself. The return value is 0 in every case.
        /// </summary>
        private int SetTreeListImage(TreeListNode node)
        {
            // The cell must hold a NavigatorItemType value, as the Image property supplies through
            // AppendNode, or this cast throws.
            NavigatorItemType image = (NavigatorItemType)node[TreeContainerNodeEdit.ImageProperty.Name];
            if (image == NavigatorItemType.None)
                return 0;
            else
                node.ImageIndex = 8;

            return 0;
        }

        #endregion

        #region События компонентов

        /// <summary>
        /// Обработчик события Load.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TreeContainerForm_Load(object sender, EventArgs e)
        {
            // Инициализация дерева.
            InitTree();

            // The tree is built on Load, after the constructor has already filled the grid, and
            // focus then goes to the grid.
            gvOP.Focus();
        }

        #endregion
    }
}
