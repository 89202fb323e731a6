/*
 * Builds and shows a summary register for the current document. Setting DocId resolves the
 * document context and whether the document is a correction; that flag enables the
 * adjustments-chain checkbox. The recalc button commits pending edits, runs a Reestr_2024
 * calculation under a progress dialog and, on success, fills three tabs: a per-sheet grid, a
 * grouped summary grid and an HTML panel. The three detail checkboxes regroup the cached summary
 * without recalculating, and they persist their state. The summary grid merges grouping cells in
 * the order correction type, then status, then rate/KBK.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text;
using System.Xml.Linq;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Menu;

using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Pfr.Check.Ndfl;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
    internal class ReestrBox : DevExpress.XtraEditors.XtraUserControl, Volume.ICustomPageContentControl
    {
        /// <summary>
        /// Key under which SettingsStorage keeps this control's checkbox states.
        /// </summary>
        private const string cFormName = "Ndfl6_ReestrBox";

        /// <summary>
        /// Resolved in the DocId setter and passed to Reestr_2024 on recalc. It is null when the id
        /// is empty.
        /// </summary>
        private SDCore.PfrDocContext fDocContext = null;

        /// <summary>
        /// Summary from the last successful calculation, or null before the first run and after
        /// HideList. While it is null, RebuildSummary does nothing, so toggling detail checkboxes
        /// early has no effect on the grid.
        /// </summary>
        private Reestr_2024.TSummaryDict fSummary = null;
        /// <summary>
        /// Grouping options the summary grid is currently bound with. CellMerge reads these rather
        /// than the live checkboxes, so merging always matches the rows actually displayed.
        /// </summary>
        private Reestr_2024.TSummaryRepresentationOptions fSummOptions = null;

        /// <summary>
        /// True while the constructor restores checkbox states. Those assignments raise
        /// CheckedChanged, and without this guard they would write settings back and rebuild a
        /// summary that does not exist yet.
        /// </summary>
        private bool fRefreshLocked = false;

        /// <summary>
        /// Value captured at recalc time rather than read from the checkbox, so the
        /// correction-number column matches the data that was calculated even if the box is toggled
        /// afterwards.
        /// </summary>
        private bool fUseAdjustmentsChain = false;

        private Guid fDocID = Guid.Empty;
        public Guid DocId
        {
            get { return fDocID; }
            // fIsAdjustment is only reassigned when a context is found. The chain checkbox is
            // enabled exactly when fIsAdjustment is true.
            set
            {
                fDocID = value;
                if (Stuff.NotEmpty(fDocID))
                    fDocContext = SDCore.PfrDocContextProvider.GetDocContext(fDocID);
                else
                    fDocContext = null;
                if (fDocContext != null)
                    fIsAdjustment = fDocContext.Doc.IsCorrection();
                theUseAdjustemtsChain.Enabled = fIsAdjustment;
            }
        }

        /// <summary>
        /// True when the document is a correction. Only then can the adjustments chain be used and
        /// its setting stored or restored.
        /// </summary>
        private bool fIsAdjustment = false;

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraEditors.SimpleButton theRecalc;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private OiGridControl theList;
        private OiGridView theListView;
        private OiGridColumn gridColumn1;
        private OiGridColumn gridColumn2;
        private OiGridColumn gridColumn3;
        private OiGridColumn gridColumn4;
        private OiGridColumn gridColumn5;
        private OiGridColumn gridColumn6;
        private OiGridColumn gridColumn7;
        private OiGridColumn gridColumn8;
        private OiGridColumn gridColumn9;
        private OiGridColumn gridColumn10;
        private OiGridColumn gridColumn11;
        private OiGridColumn gridColumn12;
        private OiGridColumn gridColumn13;
        private OiGridColumn gridColumn14;
        private OiGridColumn gridColumn16;
        private DevExpress.XtraTab.XtraTabControl theTabs;
        private DevExpress.XtraTab.XtraTabPage theTabSheets;
        private DevExpress.XtraTab.XtraTabPage theTabSummary;
        private OiGridColumn oiGridColumn1;
        private OiGridColumn oiGridColumn2;
        private OiGridColumn oiGridColumn3;
        private OiGridColumn oiGridColumn4;
        private OiGridColumn oiGridColumn5;
        private OiGridColumn oiGridColumn6;
        private OiGridColumn oiGridColumn7;
        private OiGridColumn oiGridColumn8;
        private OiGridColumn oiGridColumn9;
        private OiGridColumn oiGridColumn10;
        private OiGridColumn oiGridColumn11;
        private OiGridColumn oiGridColumn12;
        private OiGridColumn oiGridColumn13;
        private OiGridColumn oiGridColumn14;
        private DevExpress.XtraTab.XtraTabPage theTabOtherSummary;
        private XWebBrowser theOtherSummary;
        private OiGridControl theSummList;
        private OiGridView theSummListView;
        private OiGridColumn theColSumCorrType;
        private OiGridColumn theColSumResidentship;
        private OiGridColumn theColSumRate;
        private OiGridColumn oiGridColumn17;
        private OiGridColumn oiGridColumn24;
        private OiGridColumn oiGridColumn25;
        private OiGridColumn oiGridColumn26;
        private OiGridColumn oiGridColumn27;
        private OiGridColumn oiGridColumn28;
        private OiGridColumn oiGridColumn31;
        private OiGridColumn oiGridColumn32;
        private OiGridColumn oiGridColumn33;
        private OiGridColumn oiGridColumn34;
        private OiGridColumn oiGridColumn35;
        private OiGridColumn oiGridColumn36;
        private OiGridColumn oiGridColumn37;
        private OiGridColumn oiGridColumn38;
        private OiGridColumn oiGridColumn39;
        private OiGridColumn oiGridColumn40;
        private OiGridColumn oiGridColumn41;
        private OiGridColumn oiGridColumn42;
        private OiGridColumn oiGridColumn43;
        private OiGridColumn oiGridColumn44;
        private OiGridColumn oiGridColumn15;
        private DevExpress.XtraEditors.GroupControl theSummFrame;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit theDetailCorr;
        private DevExpress.XtraEditors.CheckEdit theDetailRate;
        private DevExpress.XtraEditors.CheckEdit theDetailStatus;
        private OiGridColumn oiGridColumn16;
        private OiGridColumn oiGridColumn18;
        private OiGridColumn oiGridColumn29;
        private OiGridColumn oiGridColumn23;
        private OiGridColumn oiGridColumn22;
        private OiGridColumn oiGridColumn21;
        private OiGridColumn oiGridColumn20;
        private OiGridColumn oiGridColumn19;
        private OiGridColumn oiGridColumn49;
        private OiGridColumn oiGridColumn48;
        private OiGridColumn oiGridColumn47;
        private OiGridColumn oiGridColumn46;
        private OiGridColumn oiGridColumn45;
        private OiGridColumn oiGridColumn30;
        private OiGridColumn oiGridColumn50;
        private DevExpress.XtraEditors.CheckEdit theUseAdjustemtsChain;
        private OiGridColumn theDocCorrNumCol;

        /// <summary>
        /// The order matters: the lock is raised before InitializeComponent and RestorePersistent
        /// so that checkbox events are ignored. Tabs stay hidden until the first successful
        /// calculation. DocId is not set yet here, so fIsAdjustment is false and the chain setting
        /// is not restored at this point.
        /// </summary>
        public ReestrBox()
        {
            fRefreshLocked = true;
            InitializeComponent();
            HideList();
            RestorePersistent();
            fRefreshLocked = false;
        }

        public XElement XmlNode { get; set; }
        public string Code { get; set; }
        public string PageCode { get; set; }
        public IFormDocument2 DocEditor { get; set; }
        public bool ReadOnly { get; set; }

        public void OnActivated()
        {
        }

        public void OnDeactivated()
        {
        }

        // настройка сохранения настроек пользователя
        private void StorePersistent()
        {
            using (SettingsStorage dFrm = SettingsStorage.DialogSettings(cFormName))
            {
                dFrm.SetValue("DetailCorr", theDetailCorr.Checked);
                dFrm.SetValue("DetailResidentship", theDetailStatus.Checked);
                dFrm.SetValue("DetailRate", theDetailRate.Checked);
                if (fIsAdjustment)
                    dFrm.SetValue("UseAdjustmentsChain", theUseAdjustemtsChain.Checked);
            }
        }

        // загрузка настроек пользователя
        private void RestorePersistent()
        {
            // Each detail flag defaults to true and the chain flag to false when nothing is stored
            // yet.
            using (SettingsStorage dFrm = SettingsStorage.DialogSettings(cFormName))
            {
                theDetailCorr.Checked = dFrm.GetBool("DetailCorr", true);
                theDetailStatus.Checked = dFrm.GetBool("DetailResidentship", true);
                theDetailRate.Checked = dFrm.GetBool("DetailRate", true);
                if (fIsAdjustment)
                    theUseAdjustemtsChain.Checked = dFrm.GetBool("UseAdjustmentsChain", false);
            }
        }

        /// <summary>
        /// Pending edits in the editor are committed first so that the calculation sees them. A new
        /// Reestr_2024 is built on every click, so results from a previous run are never reused.
        /// </summary>
        private void theRecalc_Click(object sender, EventArgs e)
        {
            DocEditor.PfrSide.CommitEditing();

            Reestr_2024 dReestr = new Reestr_2024(fDocContext);
            dReestr.IsUnleashed = false;
            // The chain is used only when the document is a correction and the box is checked. A
            // checked but disabled box on an original document is therefore ignored.
            fUseAdjustmentsChain = fIsAdjustment && theUseAdjustemtsChain.Checked;
            dReestr.UseAdjustemtsChain = fUseAdjustmentsChain;
            bool bres = false;
            // Calculate runs inside the progress manager and receives its progress object; its
            // boolean result is copied out through the captured local.
            ProgressManager.Execute(
                x =>
                {
                    bres = dReestr.Calculate(x);
                },
                "Сбор сводных данных...",
                (Image)null,
                true);
            // On failure or cancellation, the previous results (or the hidden tabs) stay as they
            // were.
            if (!bres)
                return;
            ShowList(dReestr.ReestrList, dReestr.Summary, dReestr.GetSummaryHtmlReportText());
        }

        // очистка списка строчек реестра
        private void HideList()
        {
            // Unbinds both grids and drops the cached summary, so RebuildSummary becomes a no-op
            // until ShowList runs again.
            theTabs.Visible = false;
            theList.DataSource = null;
            theSummList.DataSource = null;
            fSummary = null;
        }

        // выставляет список строчек реестра на экран
        private void ShowList(List<Reestr_2024.TItem> aList, Reestr_2024.TSummaryDict aSummary, string aSummaryHtml)
        {
            // fSummary must be assigned before RebuildSummary, which reads it. RebuildSheetsList
            // relies on fUseAdjustmentsChain, which was set earlier in the same recalc. Tabs
            // become visible only after all three views are filled.
            theList.DataSource = aList;
            fSummary = aSummary;
            RebuildSheetsList();
            RebuildSummary();
            this.theOtherSummary.DisplayHtml(aSummaryHtml);
            theTabs.Visible = true;
        }

        private void theListView_RowClick(object sender, RowClickEventArgs e)
        {
            // A double-click (Clicks > 1) navigates the same way as the context-menu item; a
            // single click only selects the row.
            if (e.Clicks > 1)
                theListView_GoToSelectedSubDoc(sender, e);
        }

        private void RebuildSheetsList()
        {
            theDocCorrNumCol.Visible = fUseAdjustmentsChain;
        }

        /// <summary>
        /// Builds fresh options from the checkboxes and asks the cached summary for a list grouped
        /// accordingly. For example, with only Status checked, rows are split by residentship
        /// alone, and only the status column is shown.
        /// </summary>
        private void RebuildSummary()
        {
            if (fSummary == null)
                return;
            Reestr_2024.TSummaryRepresentationOptions nOptions = new Reestr_2024.TSummaryRepresentationOptions();
            nOptions.DistinctByCorrType = this.theDetailCorr.Checked;
            nOptions.DistinctByResidentship = this.theDetailStatus.Checked;
            nOptions.DistinctByRates = this.theDetailRate.Checked;
            List<Reestr_2024.TSummaryItem> nList = fSummary.GetRepresentationList(nOptions);
            // Options are stored before the data source changes, because binding triggers
            // CellMerge, which reads fSummOptions.
            this.fSummOptions = nOptions;
            // BeginUpdate batches the column visibility changes and the rebind into one refresh;
            // the finally block guarantees EndUpdate even if binding throws.
            theSummList.BeginUpdate();
            try
            {
                theColSumCorrType.Visible = nOptions.DistinctByCorrType;
                theColSumResidentship.Visible = nOptions.DistinctByResidentship;
                theColSumRate.Visible = nOptions.DistinctByRates;
                this.theSummList.DataSource = nList;
            }
            finally
            {
                theSummList.EndUpdate();
            }
        }

        /// <summary>
        /// This handler and the two below are identical: each persists all flags and regroups the
        /// summary, unless the constructor lock is active.
        /// </summary>
        private void theDetailByCorr_CheckedChanged(object sender, EventArgs e)
        {
            if (!fRefreshLocked)
            {
                StorePersistent();
                RebuildSummary();
            }
        }

        private void theDetailByStatus_CheckedChanged(object sender, EventArgs e)
        {
            if (!fRefreshLocked)
            {
                StorePersistent();
                RebuildSummary();
            }
        }

        private void theDetailByRate_CheckedChanged(object sender, EventArgs e)
        {
            if (!fRefreshLocked)
            {
                StorePersistent();
                RebuildSummary();
            }
        }

        /// <summary>
        /// Merging is decided entirely here: the default is no merge, and Handled stops the grid's
        /// own comparison. Only the three grouping columns can merge, in a hierarchy where a lower
        /// column merges only when every detailed column above it agrees. Example with all three
        /// detailed, rows (corr A, resident, 13%) and (corr A, non-resident, 13%): the type cells
        /// merge, the status cells do not, and the rate cells do not because the statuses differ.
        /// </summary>
        private void theSummListView_CellMerge(object sender, CellMergeEventArgs e)
        {
            e.Merge = false;
            e.Handled = true;
            if (e.Column.Visible)
                if (fSummOptions != null)
                {
                    if (object.ReferenceEquals(e.Column, theColSumCorrType)
                        || object.ReferenceEquals(e.Column, theColSumResidentship)
                        || object.ReferenceEquals(e.Column, theColSumRate))
                    {
                        Reestr_2024.TSummaryItem dItem1 = theSummListView.GetRow(e.RowHandle1) as Reestr_2024.TSummaryItem;
                        Reestr_2024.TSummaryItem dItem2 = theSummListView.GetRow(e.RowHandle2) as Reestr_2024.TSummaryItem;
                        if (dItem1 != null && dItem2 != null)
                        {
                            // When correction type is not a grouping level, its column always
                            // merges.
                            if (object.ReferenceEquals(e.Column, theColSumCorrType))
                                e.Merge = !fSummOptions.DistinctByCorrType
                                    || (dItem1.CorrType == dItem2.CorrType);
                            else
                                if (object.ReferenceEquals(e.Column, theColSumResidentship))
                                    e.Merge = (fSummOptions.DistinctByCorrType && (dItem1.CorrType != dItem2.CorrType))
                                        ? false
                                        : (!fSummOptions.DistinctByResidentship || (dItem1.Residentship == dItem2.Residentship));
                            else
                                if (object.ReferenceEquals(e.Column, theColSumRate))
                                {
                                    // The rate column compares both Rate and Kbk, because the
                                    // column shows them together. Kbk values are compared after
                                    // Stuff.Denull.
                                    if (fSummOptions.DistinctByCorrType && (dItem1.CorrType != dItem2.CorrType))
                                        e.Merge = false;
                                    else
                                        if (fSummOptions.DistinctByResidentship && (dItem1.Residentship != dItem2.Residentship))
                                            e.Merge = false;
                                        else
                                            e.Merge = !fSummOptions.DistinctByRates
                                                || (dItem1.Rate == dItem2.Rate
                                                    && Stuff.Denull(dItem1.Kbk) == Stuff.Denull(dItem2.Kbk));
                                }
                        }
                    }
                }
        }

        /// <summary>
        /// The item is added only for clicks on a data cell. A menu is created if the grid supplied
        /// none, and a separator is placed before the item when other entries already exist.
        /// </summary>
        private void theListView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.HitInfo.HitTest == GridHitTest.RowCell)
            {
                if (e.Menu == null)
                    e.Menu = new GridViewMenu(theListView);
                e.Menu.Items.Add(
                    new DevExpress.Utils.Menu.DXMenuItem(
                        "Перейти к этой справке",
                        new EventHandler(theListView_GoToSelectedSubDoc))
                    {
                        BeginGroup = e.Menu.Items.Count > 0
                    });
            }
        }

        /// <summary>
        /// The selected row is resolved to its register item. SubDocID 0 means the row has no
        /// linked sheet, so nothing is selected in the editor.
        /// </summary>
        private void theListView_GoToSelectedSubDoc(object sender, EventArgs e)
        {
            Reestr_2024.TItem dSelected = DxGridUtils.GetSelectedRowObject(theListView) as Reestr_2024.TItem;
            if (dSelected != null)
                if (dSelected.SubDocID != 0)
                    DocEditor.PfrSide.SelectSubDoc(dSelected.SubDocID);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Column FieldName values bind by name to properties of Reestr_2024.TItem and
        /// TSummaryItem, so renaming those properties empties the columns silently. AllowCellMerge
        /// on the summary view is what makes it raise CellMerge. The HTML tab has PageVisible set
        /// to false, so it is filled but not shown. The SheetNum footer is a Custom summary used
        /// only to show the "Итого:" label.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReestrBox));
            this.theRecalc = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.theList = new OiGridControl();
            this.theListView = new OiGridView();
            this.theDocCorrNumCol = new OiGridColumn();
            this.gridColumn1 = new OiGridColumn();
            this.gridColumn14 = new OiGridColumn();
            this.oiGridColumn50 = new OiGridColumn();
            this.gridColumn2 = new OiGridColumn();
            this.gridColumn3 = new OiGridColumn();
            this.gridColumn4 = new OiGridColumn();
            this.gridColumn5 = new OiGridColumn();
            this.oiGridColumn18 = new OiGridColumn();
            this.gridColumn6 = new OiGridColumn();
            this.gridColumn7 = new OiGridColumn();
            this.gridColumn8 = new OiGridColumn();
            this.oiGridColumn16 = new OiGridColumn();
            this.gridColumn9 = new OiGridColumn();
            this.gridColumn10 = new OiGridColumn();
            this.gridColumn11 = new OiGridColumn();
            this.gridColumn12 = new OiGridColumn();
            this.gridColumn13 = new OiGridColumn();
            this.oiGridColumn23 = new OiGridColumn();
            this.oiGridColumn29 = new OiGridColumn();
            this.oiGridColumn22 = new OiGridColumn();
            this.oiGridColumn21 = new OiGridColumn();
            this.oiGridColumn20 = new OiGridColumn();
            this.oiGridColumn19 = new OiGridColumn();
            this.gridColumn16 = new OiGridColumn();
            this.oiGridColumn1 = new OiGridColumn();
            this.oiGridColumn2 = new OiGridColumn();
            this.oiGridColumn3 = new OiGridColumn();
            this.oiGridColumn4 = new OiGridColumn();
            this.oiGridColumn5 = new OiGridColumn();
            this.oiGridColumn6 = new OiGridColumn();
            this.oiGridColumn7 = new OiGridColumn();
            this.oiGridColumn8 = new OiGridColumn();
            this.oiGridColumn9 = new OiGridColumn();
            this.oiGridColumn10 = new OiGridColumn();
            this.oiGridColumn11 = new OiGridColumn();
            this.oiGridColumn12 = new OiGridColumn();
            this.oiGridColumn13 = new OiGridColumn();
            this.oiGridColumn14 = new OiGridColumn();
            this.theTabs = new DevExpress.XtraTab.XtraTabControl();
            this.theTabSheets = new DevExpress.XtraTab.XtraTabPage();
            this.theTabSummary = new DevExpress.XtraTab.XtraTabPage();
            this.theSummFrame = new DevExpress.XtraEditors.GroupControl();
            this.theDetailRate = new DevExpress.XtraEditors.CheckEdit();
            this.theDetailStatus = new DevExpress.XtraEditors.CheckEdit();
            this.theDetailCorr = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theSummList = new OiGridControl();
            this.theSummListView = new OiGridView();
            this.theColSumCorrType = new OiGridColumn();
            this.theColSumResidentship = new OiGridColumn();
            this.theColSumRate = new OiGridColumn();
            this.oiGridColumn17 = new OiGridColumn();
            this.oiGridColumn15 = new OiGridColumn();
            this.oiGridColumn24 = new OiGridColumn();
            this.oiGridColumn25 = new OiGridColumn();
            this.oiGridColumn26 = new OiGridColumn();
            this.oiGridColumn27 = new OiGridColumn();
            this.oiGridColumn28 = new OiGridColumn();
            this.oiGridColumn48 = new OiGridColumn();
            this.oiGridColumn49 = new OiGridColumn();
            this.oiGridColumn47 = new OiGridColumn();
            this.oiGridColumn46 = new OiGridColumn();
            this.oiGridColumn45 = new OiGridColumn();
            this.oiGridColumn30 = new OiGridColumn();
            this.oiGridColumn31 = new OiGridColumn();
            this.oiGridColumn32 = new OiGridColumn();
            this.oiGridColumn33 = new OiGridColumn();
            this.oiGridColumn34 = new OiGridColumn();
            this.oiGridColumn35 = new OiGridColumn();
            this.oiGridColumn36 = new OiGridColumn();
            this.oiGridColumn37 = new OiGridColumn();
            this.oiGridColumn38 = new OiGridColumn();
            this.oiGridColumn39 = new OiGridColumn();
            this.oiGridColumn40 = new OiGridColumn();
            this.oiGridColumn41 = new OiGridColumn();
            this.oiGridColumn42 = new OiGridColumn();
            this.oiGridColumn43 = new OiGridColumn();
            this.oiGridColumn44 = new OiGridColumn();
            this.theTabOtherSummary = new DevExpress.XtraTab.XtraTabPage();
            this.theOtherSummary = new XWebBrowser();
            this.theUseAdjustemtsChain = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTabs)).BeginInit();
            this.theTabs.SuspendLayout();
            this.theTabSheets.SuspendLayout();
            this.theTabSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theSummFrame)).BeginInit();
            this.theSummFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theDetailRate.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDetailStatus.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDetailCorr.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSummList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSummListView)).BeginInit();
            this.theTabOtherSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theUseAdjustemtsChain.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // theRecalc
            // 
            this.theRecalc.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.theRecalc.Appearance.Options.UseFont = true;
            this.theRecalc.Location = new System.Drawing.Point(35, 15);
            this.theRecalc.Name = "theRecalc";
            this.theRecalc.Size = new System.Drawing.Size(126, 36);
            this.theRecalc.TabIndex = 0;
            this.theRecalc.Text = "Сформировать";
            this.theRecalc.Click += new System.EventHandler(this.theRecalc_Click);
            // 
            // labelControl3
            // 
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(192)))));
            this.labelControl3.Appearance.Options.UseFont = true;
            this.labelControl3.Appearance.Options.UseForeColor = true;
            this.labelControl3.Appearance.Options.UseTextOptions = true;
            this.labelControl3.Appearance.TextOptions.Trimming = DevExpress.Utils.Trimming.Word;
            this.labelControl3.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.labelControl3.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.labelControl3.Location = new System.Drawing.Point(187, 2);
            this.labelControl3.Name = "labelControl3";
            this.labelControl3.Size = new System.Drawing.Size(926, 52);
            this.labelControl3.TabIndex = 8;
            this.labelControl3.Text = resources.GetString("labelControl3.Text");
            // 
            // theList
            // 
            this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theList.Location = new System.Drawing.Point(0, 0);
            this.theList.MainView = this.theListView;
            this.theList.Name = "theList";
            this.theList.Size = new System.Drawing.Size(1136, 559);
            this.theList.TabIndex = 9;
            this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theListView});
            // 
            // theListView
            // 
            this.theListView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.theListView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theListView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theListView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theListView.Appearance.HorzLine.BackColor = System.Drawing.SystemColors.ControlLight;
            this.theListView.Appearance.HorzLine.Options.UseBackColor = true;
            this.theListView.Appearance.VertLine.BackColor = System.Drawing.SystemColors.ControlLight;
            this.theListView.Appearance.VertLine.Options.UseBackColor = true;
            this.theListView.AppearancePrint.FooterPanel.FontSizeDelta = -2;
            this.theListView.AppearancePrint.FooterPanel.Options.UseFont = true;
            this.theListView.AppearancePrint.HeaderPanel.FontSizeDelta = -2;
            this.theListView.AppearancePrint.HeaderPanel.Options.UseFont = true;
            this.theListView.AppearancePrint.HeaderPanel.Options.UseTextOptions = true;
            this.theListView.AppearancePrint.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theListView.AppearancePrint.Row.FontSizeDelta = -2;
            this.theListView.AppearancePrint.Row.Options.UseFont = true;
            this.theListView.AppearancePrint.Row.Options.UseTextOptions = true;
            this.theListView.AppearancePrint.Row.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theDocCorrNumCol,
            this.gridColumn1,
            this.gridColumn14,
            this.oiGridColumn50,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.oiGridColumn18,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8,
            this.oiGridColumn16,
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn11,
            this.gridColumn12,
            this.gridColumn13,
            this.oiGridColumn23,
            this.oiGridColumn29,
            this.oiGridColumn22,
            this.oiGridColumn21,
            this.oiGridColumn20,
            this.oiGridColumn19,
            this.gridColumn16,
            this.oiGridColumn1,
            this.oiGridColumn2,
            this.oiGridColumn3,
            this.oiGridColumn4,
            this.oiGridColumn5,
            this.oiGridColumn6,
            this.oiGridColumn7,
            this.oiGridColumn8,
            this.oiGridColumn9,
            this.oiGridColumn10,
            this.oiGridColumn11,
            this.oiGridColumn12,
            this.oiGridColumn13,
            this.oiGridColumn14});
            this.theListView.GridControl = this.theList;
            this.theListView.Name = "theListView";
            this.theListView.OptionsBehavior.Editable = false;
            this.theListView.OptionsBehavior.ReadOnly = true;
            this.theListView.OptionsCustomization.AllowFilter = false;
            this.theListView.OptionsCustomization.AllowGroup = false;
            this.theListView.OptionsCustomization.AllowQuickHideColumns = false;
            this.theListView.OptionsCustomization.AllowSort = false;
            this.theListView.OptionsFind.AlwaysVisible = true;
            this.theListView.OptionsFind.FindNullPrompt = "Введите фрагмент ФИО, ИНН и т.п. для поиска...";
            this.theListView.OptionsMenu.EnableColumnMenu = false;
            this.theListView.OptionsMenu.EnableFooterMenu = false;
            this.theListView.OptionsMenu.EnableGroupPanelMenu = false;
            this.theListView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.theListView.OptionsPrint.AllowMultilineHeaders = true;
            this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theListView.OptionsView.ColumnAutoWidth = false;
            this.theListView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.theListView.OptionsView.ShowFooter = true;
            this.theListView.OptionsView.ShowGroupPanel = false;
            this.theListView.XShowOiStockPopups = OiGridStockPopup.AddToEnd;
            this.theListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theListView_RowClick);
            this.theListView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.theListView_PopupMenuShowing);
            // 
            // theDocCorrNumCol
            // 
            this.theDocCorrNumCol.AppearanceCell.Options.UseTextOptions = true;
            this.theDocCorrNumCol.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theDocCorrNumCol.Caption = "№ ут.";
            this.theDocCorrNumCol.FieldName = "VDocCorrNum";
            this.theDocCorrNumCol.Name = "theDocCorrNumCol";
            this.theDocCorrNumCol.ToolTip = "Номер уточнения документа 6-НДФЛ, откуда взяты сведения в строке";
            this.theDocCorrNumCol.Visible = true;
            this.theDocCorrNumCol.VisibleIndex = 0;
            this.theDocCorrNumCol.Width = 50;
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "№ справки";
            this.gridColumn1.FieldName = "SheetNum";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "SheetNum", "Итого:")});
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 1;
            // 
            // gridColumn14
            // 
            this.gridColumn14.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn14.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn14.Caption = "Номер корр.";
            this.gridColumn14.FieldName = "CorrNum";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 2;
            this.gridColumn14.Width = 48;
            // 
            // oiGridColumn50
            // 
            this.oiGridColumn50.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn50.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn50.Caption = "У";
            this.oiGridColumn50.FieldName = "IsAdjustedStr";
            this.oiGridColumn50.Name = "oiGridColumn50";
            this.oiGridColumn50.ToolTip = "Уточнено в более поздних документах";
            this.oiGridColumn50.Visible = true;
            this.oiGridColumn50.VisibleIndex = 3;
            this.oiGridColumn50.Width = 24;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Фамилия";
            this.gridColumn2.FieldName = "Surname";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 4;
            this.gridColumn2.Width = 105;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Имя";
            this.gridColumn3.FieldName = "Name";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 5;
            this.gridColumn3.Width = 98;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Отчество";
            this.gridColumn4.FieldName = "Patronymic";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 6;
            this.gridColumn4.Width = 105;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "ИНН";
            this.gridColumn5.FieldName = "Inn";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 7;
            this.gridColumn5.Width = 102;
            // 
            // oiGridColumn18
            // 
            this.oiGridColumn18.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn18.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn18.Caption = "Дата рождения";
            this.oiGridColumn18.FieldName = "BirthDate";
            this.oiGridColumn18.Name = "oiGridColumn18";
            this.oiGridColumn18.Visible = true;
            this.oiGridColumn18.VisibleIndex = 8;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Паспортные данные";
            this.gridColumn6.FieldName = "Passport";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 9;
            this.gridColumn6.Width = 110;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "Статус";
            this.gridColumn7.FieldName = "Residentship";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 10;
            this.gridColumn7.Width = 115;
            // 
            // gridColumn8
            // 
            this.gridColumn8.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn8.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn8.Caption = "Ставка налога";
            this.gridColumn8.FieldName = "Rate";
            this.gridColumn8.Name = "gridColumn8";
            this.gridColumn8.Visible = true;
            this.gridColumn8.VisibleIndex = 11;
            this.gridColumn8.Width = 61;
            // 
            // oiGridColumn16
            // 
            this.oiGridColumn16.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn16.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn16.Caption = "КБК";
            this.oiGridColumn16.FieldName = "Kbk";
            this.oiGridColumn16.Name = "oiGridColumn16";
            this.oiGridColumn16.Visible = true;
            this.oiGridColumn16.VisibleIndex = 12;
            this.oiGridColumn16.Width = 155;
            // 
            // gridColumn9
            // 
            this.gridColumn9.Caption = "Общая сумма дохода";
            this.gridColumn9.DisplayFormat.FormatString = "0.00";
            this.gridColumn9.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn9.FieldName = "TotalIncome";
            this.gridColumn9.Name = "gridColumn9";
            this.gridColumn9.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TotalIncome", "{0:0.00}")});
            this.gridColumn9.Visible = true;
            this.gridColumn9.VisibleIndex = 13;
            this.gridColumn9.Width = 85;
            // 
            // gridColumn10
            // 
            this.gridColumn10.Caption = "Общая сумма вычетов";
            this.gridColumn10.DisplayFormat.FormatString = "0.00";
            this.gridColumn10.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn10.FieldName = "TotalDeducts";
            this.gridColumn10.Name = "gridColumn10";
            this.gridColumn10.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TotalDeducts", "{0:0.00}")});
            this.gridColumn10.Visible = true;
            this.gridColumn10.VisibleIndex = 14;
            this.gridColumn10.Width = 85;
            // 
            // gridColumn11
            // 
            this.gridColumn11.Caption = "Налоговая база";
            this.gridColumn11.DisplayFormat.FormatString = "0.00";
            this.gridColumn11.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn11.FieldName = "TaxingIncome";
            this.gridColumn11.Name = "gridColumn11";
            this.gridColumn11.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TaxingIncome", "{0:0.00}")});
            this.gridColumn11.Visible = true;
            this.gridColumn11.VisibleIndex = 15;
            this.gridColumn11.Width = 85;
            // 
            // gridColumn12
            // 
            this.gridColumn12.Caption = "Сумма налога исчисленная";
            this.gridColumn12.DisplayFormat.FormatString = "0";
            this.gridColumn12.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn12.FieldName = "CalculTax";
            this.gridColumn12.Name = "gridColumn12";
            this.gridColumn12.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CalculTax", "{0:0}")});
            this.gridColumn12.Visible = true;
            this.gridColumn12.VisibleIndex = 16;
            this.gridColumn12.Width = 85;
            // 
            // gridColumn13
            // 
            this.gridColumn13.Caption = "Сумма налога удержанная";
            this.gridColumn13.DisplayFormat.FormatString = "0";
            this.gridColumn13.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.gridColumn13.FieldName = "TakenTax";
            this.gridColumn13.Name = "gridColumn13";
            this.gridColumn13.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TakenTax", "{0:0}")});
            this.gridColumn13.Visible = true;
            this.gridColumn13.VisibleIndex = 17;
            this.gridColumn13.Width = 85;
            // 
            // oiGridColumn23
            // 
            this.oiGridColumn23.Caption = "Сумма налога на прибыль к зачету";
            this.oiGridColumn23.DisplayFormat.FormatString = "0";
            this.oiGridColumn23.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn23.FieldName = "ProfitTaxCredit";
            this.oiGridColumn23.Name = "oiGridColumn23";
            this.oiGridColumn23.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "ProfitTaxCredit", "{0:0}")});
            this.oiGridColumn23.Visible = true;
            this.oiGridColumn23.VisibleIndex = 18;
            this.oiGridColumn23.Width = 85;
            // 
            // oiGridColumn29
            // 
            this.oiGridColumn29.Caption = "Налог, исч. и упл. в иностр. гос-ве";
            this.oiGridColumn29.DisplayFormat.FormatString = "0";
            this.oiGridColumn29.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn29.FieldName = "ForeignTax";
            this.oiGridColumn29.Name = "oiGridColumn29";
            this.oiGridColumn29.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "ForeignTax", "{0:0}")});
            this.oiGridColumn29.Visible = true;
            this.oiGridColumn29.VisibleIndex = 19;
            this.oiGridColumn29.Width = 85;
            // 
            // oiGridColumn22
            // 
            this.oiGridColumn22.Caption = "Сумма излишне удержанного налога";
            this.oiGridColumn22.DisplayFormat.FormatString = "0";
            this.oiGridColumn22.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn22.FieldName = "OvertakenTax";
            this.oiGridColumn22.Name = "oiGridColumn22";
            this.oiGridColumn22.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "OvertakenTax", "{0:0}")});
            this.oiGridColumn22.Visible = true;
            this.oiGridColumn22.VisibleIndex = 20;
            this.oiGridColumn22.Width = 85;
            // 
            // oiGridColumn21
            // 
            this.oiGridColumn21.Caption = "Сумма неудержанного налога";
            this.oiGridColumn21.DisplayFormat.FormatString = "0";
            this.oiGridColumn21.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn21.FieldName = "NonTakenTax";
            this.oiGridColumn21.Name = "oiGridColumn21";
            this.oiGridColumn21.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NonTakenTax", "{0:0}")});
            this.oiGridColumn21.Visible = true;
            this.oiGridColumn21.VisibleIndex = 21;
            this.oiGridColumn21.Width = 85;
            // 
            // oiGridColumn20
            // 
            this.oiGridColumn20.Caption = "Сумма дохода, с которой не удержан налог";
            this.oiGridColumn20.DisplayFormat.FormatString = "0.00";
            this.oiGridColumn20.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn20.FieldName = "NonTakenIncome";
            this.oiGridColumn20.Name = "oiGridColumn20";
            this.oiGridColumn20.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NonTakenIncome", "{0:0.00}")});
            this.oiGridColumn20.Visible = true;
            this.oiGridColumn20.VisibleIndex = 22;
            this.oiGridColumn20.Width = 85;
            // 
            // oiGridColumn19
            // 
            this.oiGridColumn19.Caption = "Фиксированные авансовые платежи";
            this.oiGridColumn19.DisplayFormat.FormatString = "0";
            this.oiGridColumn19.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn19.FieldName = "AdvancePayment";
            this.oiGridColumn19.Name = "oiGridColumn19";
            this.oiGridColumn19.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "AdvancePayment", "{0:0}")});
            this.oiGridColumn19.Visible = true;
            this.oiGridColumn19.VisibleIndex = 23;
            this.oiGridColumn19.Width = 85;
            // 
            // gridColumn16
            // 
            this.gridColumn16.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn16.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn16.Caption = "Привязка к справочнику";
            this.gridColumn16.FieldName = "IsPDLinkedStr";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.Visible = true;
            this.gridColumn16.VisibleIndex = 24;
            // 
            // oiGridColumn1
            // 
            this.oiGridColumn1.Caption = "Коды доходов";
            this.oiGridColumn1.FieldName = "IncomeCodesStr";
            this.oiGridColumn1.Name = "oiGridColumn1";
            this.oiGridColumn1.Visible = true;
            this.oiGridColumn1.VisibleIndex = 25;
            this.oiGridColumn1.Width = 110;
            // 
            // oiGridColumn2
            // 
            this.oiGridColumn2.Caption = "Коды вычетов";
            this.oiGridColumn2.FieldName = "DeductCodesStr";
            this.oiGridColumn2.Name = "oiGridColumn2";
            this.oiGridColumn2.Visible = true;
            this.oiGridColumn2.VisibleIndex = 26;
            this.oiGridColumn2.Width = 90;
            // 
            // oiGridColumn3
            // 
            this.oiGridColumn3.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn3.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn3.Caption = "1";
            this.oiGridColumn3.FieldName = "IsMonth01Str";
            this.oiGridColumn3.Name = "oiGridColumn3";
            this.oiGridColumn3.Visible = true;
            this.oiGridColumn3.VisibleIndex = 27;
            this.oiGridColumn3.Width = 24;
            // 
            // oiGridColumn4
            // 
            this.oiGridColumn4.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn4.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn4.Caption = "2";
            this.oiGridColumn4.FieldName = "IsMonth02Str";
            this.oiGridColumn4.Name = "oiGridColumn4";
            this.oiGridColumn4.Visible = true;
            this.oiGridColumn4.VisibleIndex = 28;
            this.oiGridColumn4.Width = 24;
            // 
            // oiGridColumn5
            // 
            this.oiGridColumn5.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn5.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn5.Caption = "3";
            this.oiGridColumn5.FieldName = "IsMonth03Str";
            this.oiGridColumn5.Name = "oiGridColumn5";
            this.oiGridColumn5.Visible = true;
            this.oiGridColumn5.VisibleIndex = 29;
            this.oiGridColumn5.Width = 24;
            // 
            // oiGridColumn6
            // 
            this.oiGridColumn6.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn6.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn6.Caption = "4";
            this.oiGridColumn6.FieldName = "IsMonth04Str";
            this.oiGridColumn6.Name = "oiGridColumn6";
            this.oiGridColumn6.Visible = true;
            this.oiGridColumn6.VisibleIndex = 30;
            this.oiGridColumn6.Width = 24;
            // 
            // oiGridColumn7
            // 
            this.oiGridColumn7.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn7.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn7.Caption = "5";
            this.oiGridColumn7.FieldName = "IsMonth05Str";
            this.oiGridColumn7.Name = "oiGridColumn7";
            this.oiGridColumn7.Visible = true;
            this.oiGridColumn7.VisibleIndex = 31;
            this.oiGridColumn7.Width = 24;
            // 
            // oiGridColumn8
            // 
            this.oiGridColumn8.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn8.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn8.Caption = "6";
            this.oiGridColumn8.FieldName = "IsMonth06Str";
            this.oiGridColumn8.Name = "oiGridColumn8";
            this.oiGridColumn8.Visible = true;
            this.oiGridColumn8.VisibleIndex = 32;
            this.oiGridColumn8.Width = 24;
            // 
            // oiGridColumn9
            // 
            this.oiGridColumn9.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn9.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn9.Caption = "7";
            this.oiGridColumn9.FieldName = "IsMonth07Str";
            this.oiGridColumn9.Name = "oiGridColumn9";
            this.oiGridColumn9.Visible = true;
            this.oiGridColumn9.VisibleIndex = 33;
            this.oiGridColumn9.Width = 24;
            // 
            // oiGridColumn10
            // 
            this.oiGridColumn10.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn10.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn10.Caption = "8";
            this.oiGridColumn10.FieldName = "IsMonth08Str";
            this.oiGridColumn10.Name = "oiGridColumn10";
            this.oiGridColumn10.Visible = true;
            this.oiGridColumn10.VisibleIndex = 34;
            this.oiGridColumn10.Width = 24;
            // 
            // oiGridColumn11
            // 
            this.oiGridColumn11.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn11.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn11.Caption = "9";
            this.oiGridColumn11.FieldName = "IsMonth09Str";
            this.oiGridColumn11.Name = "oiGridColumn11";
            this.oiGridColumn11.Visible = true;
            this.oiGridColumn11.VisibleIndex = 35;
            this.oiGridColumn11.Width = 24;
            // 
            // oiGridColumn12
            // 
            this.oiGridColumn12.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn12.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn12.Caption = "10";
            this.oiGridColumn12.FieldName = "IsMonth10Str";
            this.oiGridColumn12.Name = "oiGridColumn12";
            this.oiGridColumn12.Visible = true;
            this.oiGridColumn12.VisibleIndex = 36;
            this.oiGridColumn12.Width = 24;
            // 
            // oiGridColumn13
            // 
            this.oiGridColumn13.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn13.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn13.Caption = "11";
            this.oiGridColumn13.FieldName = "IsMonth11Str";
            this.oiGridColumn13.Name = "oiGridColumn13";
            this.oiGridColumn13.Visible = true;
            this.oiGridColumn13.VisibleIndex = 37;
            this.oiGridColumn13.Width = 24;
            // 
            // oiGridColumn14
            // 
            this.oiGridColumn14.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn14.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn14.Caption = "12";
            this.oiGridColumn14.FieldName = "IsMonth12Str";
            this.oiGridColumn14.Name = "oiGridColumn14";
            this.oiGridColumn14.Visible = true;
            this.oiGridColumn14.VisibleIndex = 38;
            this.oiGridColumn14.Width = 24;
            // 
            // theTabs
            // 
            this.theTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theTabs.Location = new System.Drawing.Point(0, 79);
            this.theTabs.Name = "theTabs";
            this.theTabs.SelectedTabPage = this.theTabSheets;
            this.theTabs.Size = new System.Drawing.Size(1142, 587);
            this.theTabs.TabIndex = 10;
            this.theTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.theTabSheets,
            this.theTabSummary,
            this.theTabOtherSummary});
            // 
            // theTabSheets
            // 
            this.theTabSheets.Controls.Add(this.theList);
            this.theTabSheets.Name = "theTabSheets";
            this.theTabSheets.Size = new System.Drawing.Size(1136, 559);
            this.theTabSheets.Text = "Список сведений + ставок";
            // 
            // theTabSummary
            // 
            this.theTabSummary.Controls.Add(this.theSummFrame);
            this.theTabSummary.Controls.Add(this.theSummList);
            this.theTabSummary.Name = "theTabSummary";
            this.theTabSummary.Size = new System.Drawing.Size(1136, 559);
            this.theTabSummary.Text = "Итоговая таблица";
            // 
            // theSummFrame
            // 
            this.theSummFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theSummFrame.Controls.Add(this.theDetailRate);
            this.theSummFrame.Controls.Add(this.theDetailStatus);
            this.theSummFrame.Controls.Add(this.theDetailCorr);
            this.theSummFrame.Controls.Add(this.labelControl1);
            this.theSummFrame.Location = new System.Drawing.Point(0, 0);
            this.theSummFrame.Margin = new System.Windows.Forms.Padding(0);
            this.theSummFrame.Name = "theSummFrame";
            this.theSummFrame.ShowCaption = false;
            this.theSummFrame.Size = new System.Drawing.Size(1136, 46);
            this.theSummFrame.TabIndex = 11;
            // 
            // theDetailRate
            // 
            this.theDetailRate.Location = new System.Drawing.Point(386, 14);
            this.theDetailRate.Name = "theDetailRate";
            this.theDetailRate.Properties.Caption = "Ставке/КБК";
            this.theDetailRate.Size = new System.Drawing.Size(121, 19);
            this.theDetailRate.TabIndex = 4;
            this.theDetailRate.CheckedChanged += new System.EventHandler(this.theDetailByRate_CheckedChanged);
            // 
            // theDetailStatus
            // 
            this.theDetailStatus.Location = new System.Drawing.Point(289, 14);
            this.theDetailStatus.Name = "theDetailStatus";
            this.theDetailStatus.Properties.Caption = "Статусу";
            this.theDetailStatus.Size = new System.Drawing.Size(91, 19);
            this.theDetailStatus.TabIndex = 3;
            this.theDetailStatus.CheckedChanged += new System.EventHandler(this.theDetailByStatus_CheckedChanged);
            // 
            // theDetailCorr
            // 
            this.theDetailCorr.Location = new System.Drawing.Point(143, 14);
            this.theDetailCorr.Name = "theDetailCorr";
            this.theDetailCorr.Properties.Caption = "Типу корректировки";
            this.theDetailCorr.Size = new System.Drawing.Size(140, 19);
            this.theDetailCorr.TabIndex = 1;
            this.theDetailCorr.CheckedChanged += new System.EventHandler(this.theDetailByCorr_CheckedChanged);
            // 
            // labelControl1
            // 
            this.labelControl1.Location = new System.Drawing.Point(16, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new System.Drawing.Size(104, 13);
            this.labelControl1.TabIndex = 0;
            this.labelControl1.Text = "Детализировать по:";
            // 
            // theSummList
            // 
            this.theSummList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theSummList.Location = new System.Drawing.Point(0, 46);
            this.theSummList.MainView = this.theSummListView;
            this.theSummList.Margin = new System.Windows.Forms.Padding(0);
            this.theSummList.Name = "theSummList";
            this.theSummList.Size = new System.Drawing.Size(1136, 523);
            this.theSummList.TabIndex = 10;
            this.theSummList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.theSummListView});
            // 
            // theSummListView
            // 
            this.theSummListView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            this.theSummListView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theSummListView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            this.theSummListView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.theSummListView.Appearance.HorzLine.BackColor = System.Drawing.SystemColors.ControlLight;
            this.theSummListView.Appearance.HorzLine.Options.UseBackColor = true;
            this.theSummListView.Appearance.VertLine.BackColor = System.Drawing.SystemColors.ControlLight;
            this.theSummListView.Appearance.VertLine.Options.UseBackColor = true;
            this.theSummListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.theColSumCorrType,
            this.theColSumResidentship,
            this.theColSumRate,
            this.oiGridColumn17,
            this.oiGridColumn15,
            this.oiGridColumn24,
            this.oiGridColumn25,
            this.oiGridColumn26,
            this.oiGridColumn27,
            this.oiGridColumn28,
            this.oiGridColumn48,
            this.oiGridColumn49,
            this.oiGridColumn47,
            this.oiGridColumn46,
            this.oiGridColumn45,
            this.oiGridColumn30,
            this.oiGridColumn31,
            this.oiGridColumn32,
            this.oiGridColumn33,
            this.oiGridColumn34,
            this.oiGridColumn35,
            this.oiGridColumn36,
            this.oiGridColumn37,
            this.oiGridColumn38,
            this.oiGridColumn39,
            this.oiGridColumn40,
            this.oiGridColumn41,
            this.oiGridColumn42,
            this.oiGridColumn43,
            this.oiGridColumn44});
            this.theSummListView.GridControl = this.theSummList;
            this.theSummListView.Name = "theSummListView";
            this.theSummListView.OptionsBehavior.Editable = false;
            this.theSummListView.OptionsBehavior.ReadOnly = true;
            this.theSummListView.OptionsCustomization.AllowFilter = false;
            this.theSummListView.OptionsCustomization.AllowGroup = false;
            this.theSummListView.OptionsCustomization.AllowQuickHideColumns = false;
            this.theSummListView.OptionsCustomization.AllowSort = false;
            this.theSummListView.OptionsMenu.EnableColumnMenu = false;
            this.theSummListView.OptionsMenu.EnableFooterMenu = false;
            this.theSummListView.OptionsMenu.EnableGroupPanelMenu = false;
            this.theSummListView.OptionsMenu.ShowAutoFilterRowItem = false;
            this.theSummListView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theSummListView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theSummListView.OptionsView.AllowCellMerge = true;
            this.theSummListView.OptionsView.ColumnAutoWidth = false;
            this.theSummListView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            this.theSummListView.OptionsView.ShowFooter = true;
            this.theSummListView.OptionsView.ShowGroupPanel = false;
            this.theSummListView.XShowOiStockPopups = OiGridStockPopup.AddToEnd;
            this.theSummListView.CellMerge += new DevExpress.XtraGrid.Views.Grid.CellMergeEventHandler(this.theSummListView_CellMerge);
            // 
            // theColSumCorrType
            // 
            this.theColSumCorrType.AppearanceCell.Options.UseTextOptions = true;
            this.theColSumCorrType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColSumCorrType.Caption = "Тип";
            this.theColSumCorrType.FieldName = "CorrTypeStr";
            this.theColSumCorrType.Name = "theColSumCorrType";
            this.theColSumCorrType.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.theColSumCorrType.Visible = true;
            this.theColSumCorrType.VisibleIndex = 0;
            this.theColSumCorrType.Width = 48;
            // 
            // theColSumResidentship
            // 
            this.theColSumResidentship.Caption = "Статус";
            this.theColSumResidentship.FieldName = "ResidentshipStr";
            this.theColSumResidentship.Name = "theColSumResidentship";
            this.theColSumResidentship.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.theColSumResidentship.Visible = true;
            this.theColSumResidentship.VisibleIndex = 1;
            this.theColSumResidentship.Width = 115;
            // 
            // theColSumRate
            // 
            this.theColSumRate.AppearanceCell.Options.UseTextOptions = true;
            this.theColSumRate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColSumRate.Caption = "Ставка налога, КБК";
            this.theColSumRate.FieldName = "RateStr";
            this.theColSumRate.Name = "theColSumRate";
            this.theColSumRate.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.theColSumRate.Visible = true;
            this.theColSumRate.VisibleIndex = 2;
            this.theColSumRate.Width = 170;
            // 
            // oiGridColumn17
            // 
            this.oiGridColumn17.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn17.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.oiGridColumn17.Caption = "Кол-во справок";
            this.oiGridColumn17.FieldName = "SubDocsCount";
            this.oiGridColumn17.Name = "oiGridColumn17";
            this.oiGridColumn17.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "SubDocsCount", "0")});
            this.oiGridColumn17.Visible = true;
            this.oiGridColumn17.VisibleIndex = 3;
            this.oiGridColumn17.Width = 60;
            // 
            // oiGridColumn15
            // 
            this.oiGridColumn15.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn15.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.oiGridColumn15.Caption = "Кол-во ставок";
            this.oiGridColumn15.FieldName = "SheetsCount";
            this.oiGridColumn15.Name = "oiGridColumn15";
            this.oiGridColumn15.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "SheetsCount", "0")});
            this.oiGridColumn15.Visible = true;
            this.oiGridColumn15.VisibleIndex = 4;
            this.oiGridColumn15.Width = 60;
            // 
            // oiGridColumn24
            // 
            this.oiGridColumn24.Caption = "Общая сумма дохода";
            this.oiGridColumn24.DisplayFormat.FormatString = "0.00";
            this.oiGridColumn24.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn24.FieldName = "TotalIncome";
            this.oiGridColumn24.Name = "oiGridColumn24";
            this.oiGridColumn24.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TotalIncome", "{0:0.00}")});
            this.oiGridColumn24.Visible = true;
            this.oiGridColumn24.VisibleIndex = 5;
            this.oiGridColumn24.Width = 85;
            // 
            // oiGridColumn25
            // 
            this.oiGridColumn25.Caption = "Общая сумма вычетов";
            this.oiGridColumn25.DisplayFormat.FormatString = "0.00";
            this.oiGridColumn25.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn25.FieldName = "TotalDeducts";
            this.oiGridColumn25.Name = "oiGridColumn25";
            this.oiGridColumn25.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TotalDeducts", "{0:0.00}")});
            this.oiGridColumn25.Visible = true;
            this.oiGridColumn25.VisibleIndex = 6;
            this.oiGridColumn25.Width = 85;
            // 
            // oiGridColumn26
            // 
            this.oiGridColumn26.Caption = "Налоговая база";
            this.oiGridColumn26.DisplayFormat.FormatString = "0.00";
            this.oiGridColumn26.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn26.FieldName = "TaxingIncome";
            this.oiGridColumn26.Name = "oiGridColumn26";
            this.oiGridColumn26.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TaxingIncome", "{0:0.00}")});
            this.oiGridColumn26.Visible = true;
            this.oiGridColumn26.VisibleIndex = 7;
            this.oiGridColumn26.Width = 85;
            // 
            // oiGridColumn27
            // 
            this.oiGridColumn27.Caption = "Сумма налога исчисленная";
            this.oiGridColumn27.DisplayFormat.FormatString = "0";
            this.oiGridColumn27.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn27.FieldName = "CalculTax";
            this.oiGridColumn27.Name = "oiGridColumn27";
            this.oiGridColumn27.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "CalculTax", "{0:0}")});
            this.oiGridColumn27.Visible = true;
            this.oiGridColumn27.VisibleIndex = 8;
            this.oiGridColumn27.Width = 85;
            // 
            // oiGridColumn28
            // 
            this.oiGridColumn28.Caption = "Сумма налога удержанная";
            this.oiGridColumn28.DisplayFormat.FormatString = "0";
            this.oiGridColumn28.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn28.FieldName = "TakenTax";
            this.oiGridColumn28.Name = "oiGridColumn28";
            this.oiGridColumn28.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "TakenTax", "{0:0}")});
            this.oiGridColumn28.Visible = true;
            this.oiGridColumn28.VisibleIndex = 9;
            this.oiGridColumn28.Width = 85;
            // 
            // oiGridColumn48
            // 
            this.oiGridColumn48.Caption = "Сумма налога на прибыль к зачету";
            this.oiGridColumn48.DisplayFormat.FormatString = "0";
            this.oiGridColumn48.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn48.FieldName = "ProfitTaxCredit";
            this.oiGridColumn48.Name = "oiGridColumn48";
            this.oiGridColumn48.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "ProfitTaxCredit", "{0:0}")});
            this.oiGridColumn48.Visible = true;
            this.oiGridColumn48.VisibleIndex = 10;
            this.oiGridColumn48.Width = 85;
            // 
            // oiGridColumn49
            // 
            this.oiGridColumn49.Caption = "Налог, исч. и упл. в иностр. гос-ве";
            this.oiGridColumn49.DisplayFormat.FormatString = "0";
            this.oiGridColumn49.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn49.FieldName = "ForeignTax";
            this.oiGridColumn49.Name = "oiGridColumn49";
            this.oiGridColumn49.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "ForeignTax", "{0:0}")});
            this.oiGridColumn49.Visible = true;
            this.oiGridColumn49.VisibleIndex = 11;
            this.oiGridColumn49.Width = 85;
            // 
            // oiGridColumn47
            // 
            this.oiGridColumn47.Caption = "Сумма излишне удержанного налога";
            this.oiGridColumn47.DisplayFormat.FormatString = "0";
            this.oiGridColumn47.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn47.FieldName = "OvertakenTax";
            this.oiGridColumn47.Name = "oiGridColumn47";
            this.oiGridColumn47.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "OvertakenTax", "{0:0}")});
            this.oiGridColumn47.Visible = true;
            this.oiGridColumn47.VisibleIndex = 12;
            this.oiGridColumn47.Width = 85;
            // 
            // oiGridColumn46
            // 
            this.oiGridColumn46.Caption = "Сумма неудержанного налога";
            this.oiGridColumn46.DisplayFormat.FormatString = "0";
            this.oiGridColumn46.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn46.FieldName = "NonTakenTax";
            this.oiGridColumn46.Name = "oiGridColumn46";
            this.oiGridColumn46.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NonTakenTax", "{0:0}")});
            this.oiGridColumn46.Visible = true;
            this.oiGridColumn46.VisibleIndex = 13;
            this.oiGridColumn46.Width = 85;
            // 
            // oiGridColumn45
            // 
            this.oiGridColumn45.Caption = "Сумма дохода, с которой не удержан налог";
            this.oiGridColumn45.DisplayFormat.FormatString = "0";
            this.oiGridColumn45.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn45.FieldName = "NonTakenIncome";
            this.oiGridColumn45.Name = "oiGridColumn45";
            this.oiGridColumn45.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "NonTakenIncome", "{0:0.00}")});
            this.oiGridColumn45.Visible = true;
            this.oiGridColumn45.VisibleIndex = 14;
            this.oiGridColumn45.Width = 85;
            // 
            // oiGridColumn30
            // 
            this.oiGridColumn30.Caption = "Фиксированные авансовые платежи";
            this.oiGridColumn30.DisplayFormat.FormatString = "0";
            this.oiGridColumn30.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            this.oiGridColumn30.FieldName = "AdvancePayment";
            this.oiGridColumn30.Name = "oiGridColumn30";
            this.oiGridColumn30.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Sum, "AdvancePayment", "{0:0}")});
            this.oiGridColumn30.Visible = true;
            this.oiGridColumn30.VisibleIndex = 15;
            this.oiGridColumn30.Width = 85;
            // 
            // oiGridColumn31
            // 
            this.oiGridColumn31.Caption = "Коды доходов";
            this.oiGridColumn31.FieldName = "IncomeCodesStr";
            this.oiGridColumn31.Name = "oiGridColumn31";
            this.oiGridColumn31.Visible = true;
            this.oiGridColumn31.VisibleIndex = 16;
            this.oiGridColumn31.Width = 110;
            // 
            // oiGridColumn32
            // 
            this.oiGridColumn32.Caption = "Коды вычетов";
            this.oiGridColumn32.FieldName = "DeductCodesStr";
            this.oiGridColumn32.Name = "oiGridColumn32";
            this.oiGridColumn32.Visible = true;
            this.oiGridColumn32.VisibleIndex = 17;
            this.oiGridColumn32.Width = 90;
            // 
            // oiGridColumn33
            // 
            this.oiGridColumn33.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn33.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn33.Caption = "1";
            this.oiGridColumn33.FieldName = "IsMonth01Str";
            this.oiGridColumn33.Name = "oiGridColumn33";
            this.oiGridColumn33.Visible = true;
            this.oiGridColumn33.VisibleIndex = 18;
            this.oiGridColumn33.Width = 24;
            // 
            // oiGridColumn34
            // 
            this.oiGridColumn34.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn34.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn34.Caption = "2";
            this.oiGridColumn34.FieldName = "IsMonth02Str";
            this.oiGridColumn34.Name = "oiGridColumn34";
            this.oiGridColumn34.Visible = true;
            this.oiGridColumn34.VisibleIndex = 19;
            this.oiGridColumn34.Width = 24;
            // 
            // oiGridColumn35
            // 
            this.oiGridColumn35.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn35.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn35.Caption = "3";
            this.oiGridColumn35.FieldName = "IsMonth03Str";
            this.oiGridColumn35.Name = "oiGridColumn35";
            this.oiGridColumn35.Visible = true;
            this.oiGridColumn35.VisibleIndex = 20;
            this.oiGridColumn35.Width = 24;
            // 
            // oiGridColumn36
            // 
            this.oiGridColumn36.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn36.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn36.Caption = "4";
            this.oiGridColumn36.FieldName = "IsMonth04Str";
            this.oiGridColumn36.Name = "oiGridColumn36";
            this.oiGridColumn36.Visible = true;
            this.oiGridColumn36.VisibleIndex = 21;
            this.oiGridColumn36.Width = 24;
            // 
            // oiGridColumn37
            // 
            this.oiGridColumn37.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn37.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn37.Caption = "5";
            this.oiGridColumn37.FieldName = "IsMonth05Str";
            this.oiGridColumn37.Name = "oiGridColumn37";
            this.oiGridColumn37.Visible = true;
            this.oiGridColumn37.VisibleIndex = 22;
            this.oiGridColumn37.Width = 24;
            // 
            // oiGridColumn38
            // 
            this.oiGridColumn38.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn38.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn38.Caption = "6";
            this.oiGridColumn38.FieldName = "IsMonth06Str";
            this.oiGridColumn38.Name = "oiGridColumn38";
            this.oiGridColumn38.Visible = true;
            this.oiGridColumn38.VisibleIndex = 23;
            this.oiGridColumn38.Width = 24;
            // 
            // oiGridColumn39
            // 
            this.oiGridColumn39.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn39.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn39.Caption = "7";
            this.oiGridColumn39.FieldName = "IsMonth07Str";
            this.oiGridColumn39.Name = "oiGridColumn39";
            this.oiGridColumn39.Visible = true;
            this.oiGridColumn39.VisibleIndex = 24;
            this.oiGridColumn39.Width = 24;
            // 
            // oiGridColumn40
            // 
            this.oiGridColumn40.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn40.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn40.Caption = "8";
            this.oiGridColumn40.FieldName = "IsMonth08Str";
            this.oiGridColumn40.Name = "oiGridColumn40";
            this.oiGridColumn40.Visible = true;
            this.oiGridColumn40.VisibleIndex = 25;
            this.oiGridColumn40.Width = 24;
            // 
            // oiGridColumn41
            // 
            this.oiGridColumn41.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn41.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn41.Caption = "9";
            this.oiGridColumn41.FieldName = "IsMonth09Str";
            this.oiGridColumn41.Name = "oiGridColumn41";
            this.oiGridColumn41.Visible = true;
            this.oiGridColumn41.VisibleIndex = 26;
            this.oiGridColumn41.Width = 24;
            // 
            // oiGridColumn42
            // 
            this.oiGridColumn42.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn42.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn42.Caption = "10";
            this.oiGridColumn42.FieldName = "IsMonth10Str";
            this.oiGridColumn42.Name = "oiGridColumn42";
            this.oiGridColumn42.Visible = true;
            this.oiGridColumn42.VisibleIndex = 27;
            this.oiGridColumn42.Width = 24;
            // 
            // oiGridColumn43
            // 
            this.oiGridColumn43.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn43.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn43.Caption = "11";
            this.oiGridColumn43.FieldName = "IsMonth11Str";
            this.oiGridColumn43.Name = "oiGridColumn43";
            this.oiGridColumn43.Visible = true;
            this.oiGridColumn43.VisibleIndex = 28;
            this.oiGridColumn43.Width = 24;
            // 
            // oiGridColumn44
            // 
            this.oiGridColumn44.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn44.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn44.Caption = "12";
            this.oiGridColumn44.FieldName = "IsMonth12Str";
            this.oiGridColumn44.Name = "oiGridColumn44";
            this.oiGridColumn44.Visible = true;
            this.oiGridColumn44.VisibleIndex = 29;
            this.oiGridColumn44.Width = 24;
            // 
            // theTabOtherSummary
            // 
            this.theTabOtherSummary.Controls.Add(this.theOtherSummary);
            this.theTabOtherSummary.Name = "theTabOtherSummary";
            this.theTabOtherSummary.PageVisible = false;
            this.theTabOtherSummary.Size = new System.Drawing.Size(1136, 559);
            this.theTabOtherSummary.Text = "Прочие итоговые данные";
            // 
            // theOtherSummary
            // 
            this.theOtherSummary.AllowNavigation = false;
            this.theOtherSummary.AllowWebBrowserDrop = false;
            this.theOtherSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theOtherSummary.IsWebBrowserContextMenuEnabled = false;
            this.theOtherSummary.Location = new System.Drawing.Point(3, 3);
            this.theOtherSummary.MinimumSize = new System.Drawing.Size(20, 20);
            this.theOtherSummary.Name = "theOtherSummary";
            this.theOtherSummary.Size = new System.Drawing.Size(1130, 563);
            this.theOtherSummary.TabIndex = 1;
            this.theOtherSummary.WebBrowserShortcutsEnabled = false;
            // 
            // theUseAdjustemtsChain
            // 
            this.theUseAdjustemtsChain.Location = new System.Drawing.Point(187, 54);
            this.theUseAdjustemtsChain.Name = "theUseAdjustemtsChain";
            this.theUseAdjustemtsChain.Properties.Caption = "Учитывать уточненные документы";
            this.theUseAdjustemtsChain.Size = new System.Drawing.Size(277, 19);
            this.theUseAdjustemtsChain.TabIndex = 11;
            // 
            // ReestrBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.theUseAdjustemtsChain);
            this.Controls.Add(this.theTabs);
            this.Controls.Add(this.labelControl3);
            this.Controls.Add(this.theRecalc);
            this.Name = "ReestrBox";
            this.Size = new System.Drawing.Size(1142, 666);
            ((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTabs)).EndInit();
            this.theTabs.ResumeLayout(false);
            this.theTabSheets.ResumeLayout(false);
            this.theTabSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theSummFrame)).EndInit();
            this.theSummFrame.ResumeLayout(false);
            this.theSummFrame.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theDetailRate.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDetailStatus.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theDetailCorr.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSummList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSummListView)).EndInit();
            this.theTabOtherSummary.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.theUseAdjustemtsChain.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
