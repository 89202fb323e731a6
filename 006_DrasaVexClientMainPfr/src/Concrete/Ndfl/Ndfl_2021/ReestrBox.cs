/*
 * Builds and shows a register of the current document's sheets with its summary figures. The
 * Сформировать button commits pending edits and runs a Reestr_2021 calculation under a progress
 * window. If that succeeds, a detail grid, a summary grid and an HTML page are filled. The summary
 * dictionary is kept in memory, so toggling one of three detail check boxes regroups the summary
 * grid without recalculating, and their states are written to and read back from dialog settings.
 * A custom cell-merge handler joins summary cells only inside the groups picked by the check
 * boxes. A double click or the context-menu item on a detail row asks the document editor to
 * select the matching sub-document, so DocId and DocEditor must be set before the user works with
 * the page.
 */
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Pfr.Check;
using DrasaVex.Client.Main.Pfr.Check.Ndfl;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
    /// <summary>
    /// Page content implementing ICustomPageContentControl; DocId, DocEditor and the other
    /// interface properties are assigned from outside after construction.
    /// </summary>
    class ReestrBox : XtraUserControl, ICustomPageContentControl
    {
        /// <summary>
        /// Settings section name under which the three detail check box states are stored.
        /// </summary>
        private const String cFormName = "Ndfl6_ReestrBox";

        private PfrDocContext fDocContext;
        /// <summary>
        /// Summary from the last successful calculation, kept so RebuildSummary can regroup without
        /// recalculating; null before the first calculation and after HideList.
        /// </summary>
        private Reestr_2021.TSummaryDict fSummary;
        /// <summary>
        /// Options that built the summary list currently bound; the merge handler reads these
        /// rather than the live check boxes, so merging always matches the rows on screen.
        /// </summary>
        private Reestr_2021.TSummaryRepresentationOptions fSummOptions;
        /// <summary>
        /// True while the constructor restores settings, so the CheckedChanged handlers neither
        /// save nor rebuild.
        /// </summary>
        private Boolean fRefreshLocked;
        private Guid fDocID;

        public ReestrBox()
        {
            // The lock goes up before InitializeComponent wires the CheckedChanged handlers and
            // RestorePersistent sets Checked. Without it, restoring DetailCorr would call
            // StorePersistent while the other two boxes still held their unchecked designer state,
            // writing false over saved true values before they were read.
            fRefreshLocked = true;
            InitializeComponent();
            // The page starts with the tabs hidden and no data until the user presses
            // Сформировать.
            HideList();
            RestorePersistent();
            fRefreshLocked = false;
        }

        public Guid DocId
        {
            get { return fDocID; }
            // A non-empty Guid resolves the document context through the provider; an empty Guid
            // leaves fDocContext null, and that context is what theRecalc_Click passes to
            // Reestr_2021.
            set
            {
                fDocID = value;
                if (fDocID.NotEmpty())
                {
                    fDocContext = PfrDocContextProvider.GetDocContext(fDocID);
                }
                else fDocContext = null;
            }
        }

        public XElement XmlNode { get; set; }

        public String Code { get; set; }

        public String PageCode { get; set; }

        public IFormDocument2 DocEditor { get; set; }

        public bool ReadOnly { get; set; }

        /// <summary>
        /// Activation hooks from the interface do nothing, so the shown data stays until the next
        /// recalculation.
        /// </summary>
        public void OnActivated()
        {
        }

        public void OnDeactivated()
        {
        }

        #region PERSISTENT STATE
        private void StorePersistent()
        {
            // All three states are written together on each change; the using block disposes the
            // storage once the values are set.
            using (SettingsStorage lSS = SettingsStorage.DialogSettings(cFormName))
            {
                lSS.SetValue("DetailCorr", theDetailCorr.Checked);
                lSS.SetValue("DetailResidentship", theDetailStatus.Checked);
                lSS.SetValue("DetailRate", theDetailRate.Checked);
            }
        }

        private void RestorePersistent()
        {
            using (SettingsStorage lSS = SettingsStorage.DialogSettings(cFormName))
            {
                // Each key defaults to true when nothing is stored, so the first opening shows the
                // summary split by all three keys.
                theDetailCorr.Checked = lSS.GetBool("DetailCorr", true);
                theDetailStatus.Checked = lSS.GetBool("DetailResidentship", true);
                theDetailRate.Checked = lSS.GetBool("DetailRate", true);
            }
        }
        #endregion

        #region RUNTIME
        private void theRecalc_Click(object sender, EventArgs e)
        {
            // Pending edits are committed first so the calculation reads values still sitting in
            // an open editor.
            DocEditor.PfrSide.CommitEditing();
            var lObj = new Reestr_2021(fDocContext);
            lObj.IsUnleashed = false;
            Boolean lRes = false;
            // Execute runs the lambda with a progress object; the result comes back only through
            // the captured lRes.
            ProgressManager.Execute((x) =>
            {
                lRes = lObj.Calculate(x);
            }, "Сбор сводных данных...");
            // On failure nothing is rebound, so whatever was shown before, or the hidden tabs,
            // stays as it was.
            if (!lRes) return;
            List<Reestr_2021.TItem> lList = lObj.ReestrList;
            Reestr_2021.TSummaryDict lSummary = lObj.Summary;
            String lReport = lObj.GetSummaryHtmlReportText();
            ShowList(lList, lSummary, lReport);
        }

        /// <summary>
        /// Clears both grids and the kept summary, so RebuildSummary has nothing to regroup until
        /// ShowList runs.
        /// </summary>
        private void HideList()
        {
            theTabs.Visible = false;
            theList.DataSource = null;
            theSummList.DataSource = null;
            fSummary = null;
        }

        /// <summary>
        /// fSummary must be set before RebuildSummary, which returns at once when it is null; the
        /// tabs become visible only after all three views are filled.
        /// </summary>
        private void ShowList(List<Reestr_2021.TItem> aList, Reestr_2021.TSummaryDict aSummary, String aSummaryHtml)
        {
            theList.DataSource = aList;
            fSummary = aSummary;
            RebuildSummary();
            theOtherSummary.DisplayHtml(aSummaryHtml);
            theTabs.Visible = true;
        }

        private void theListView_RowClick(object sender, RowClickEventArgs e)
        {
            // Clicks above 1 means a double click; a single click only moves the selection.
            if (e.Clicks > 1)
            {
                theListView_GoToSelectedSubDoc(sender, e);
            }
        }

        /// <summary>
        /// Reads the three check boxes, asks the summary for rows made distinct by the checked
        /// keys, and hides the columns of unchecked keys. With only the correction and rate boxes
        /// checked, rows are distinct by correction type and rate, and the Статус column is hidden.
        /// </summary>
        private void RebuildSummary()
        {
            if (fSummary == null) return;
            Reestr_2021.TSummaryRepresentationOptions lOptions = new Reestr_2021.TSummaryRepresentationOptions();
            lOptions.DistinctByCorrType = theDetailCorr.Checked;
            lOptions.DistinctByResidentship = theDetailStatus.Checked;
            lOptions.DistinctByRates = theDetailRate.Checked;
            List<Reestr_2021.TSummaryItem> lList = fSummary.GetRepresentationList(lOptions);
            // Stored before the grid is rebound, because binding triggers CellMerge, which must
            // see the options that match the new rows.
            fSummOptions = lOptions;
            //
            theSummList.BeginUpdate();
            // EndUpdate sits in finally so the grid is not left locked if binding throws.
            try
            {
                theColSumCorrType.Visible = lOptions.DistinctByCorrType;
                theColSumResidentship.Visible = lOptions.DistinctByResidentship;
                theColSumRate.Visible = lOptions.DistinctByRates;
                theSummList.DataSource = lList;
            }
            finally
            {
                theSummList.EndUpdate();
            }
        }

        /// <summary>
        /// All three handlers do the same thing: save the states, then regroup the summary from
        /// memory.
        /// </summary>
        private void theDetailByCorr_CheckedChanged(object sender, EventArgs e)
        {
            if (fRefreshLocked) return;
            StorePersistent();
            RebuildSummary();
        }

        private void theDetailByStatus_CheckedChanged(object sender, EventArgs e)
        {
            if (fRefreshLocked) return;
            StorePersistent();
            RebuildSummary();
        }

        private void theDetailByRate_CheckedChanged(object sender, EventArgs e)
        {
            if (fRefreshLocked) return;
            StorePersistent();
            RebuildSummary();
        }

        /// <summary>
        /// Only the three key columns ever merge, and a key cell merges with its neighbour only
        /// when both rows agree on that key and on every enabled key to its left. Rows (type A,
        /// status 1, rate 13) and (type A, status 2, rate 13) with all keys on merge the type cells
        /// but not the status or rate cells, even though the rates are equal.
        /// </summary>
        private void theSummListView_CellMerge(object sender, CellMergeEventArgs e)
        {
            // Merge is set false and Handled true up front, replacing the grid's own
            // value-equality merging for every column and early exit.
            e.Merge = false;
            e.Handled = true;
            if (!e.Column.Visible || fSummOptions == null) return;
            if (Object.ReferenceEquals(e.Column, theColSumCorrType) ||
                Object.ReferenceEquals(e.Column, theColSumResidentship) || 
                Object.ReferenceEquals(e.Column, theColSumRate))
            {
                Reestr_2021.TSummaryItem lRow1 = theSummListView.GetRow(e.RowHandle1) as Reestr_2021.TSummaryItem;
                Reestr_2021.TSummaryItem lRow2 = theSummListView.GetRow(e.RowHandle2) as Reestr_2021.TSummaryItem;
                // Either handle may not map to a summary item; such pairs stay unmerged.
                if (lRow1 == null || lRow2 == null) return;
                if (Object.ReferenceEquals(e.Column, theColSumCorrType))
                {
                    e.Merge = !fSummOptions.DistinctByCorrType ? true : lRow1.CorrType == lRow2.CorrType;
                }
                else if (Object.ReferenceEquals(e.Column, theColSumResidentship))
                {
                    e.Merge = (!fSummOptions.DistinctByCorrType || lRow1.CorrType == lRow2.CorrType) &&
                        (!fSummOptions.DistinctByResidentship || lRow1.Residentship == lRow2.Residentship);
                }
                else if (Object.ReferenceEquals(e.Column, theColSumRate))
                {
                    e.Merge = (!fSummOptions.DistinctByCorrType || lRow1.CorrType == lRow2.CorrType) &&
                        (!fSummOptions.DistinctByResidentship || lRow1.Residentship == lRow2.Residentship) &&
                        (!fSummOptions.DistinctByRates || lRow1.Rate == lRow2.Rate);
                }
            }
        }
        #endregion

        #region POPUP
        /// <summary>
        /// The go-to item is added only when the click hits a row cell; a menu is created if the
        /// grid did not supply one, and BeginGroup draws a separator when other items come before
        /// it.
        /// </summary>
        private void theListView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.HitInfo.HitTest == GridHitTest.RowCell)
            {
                if (e.Menu == null)
                {
                    e.Menu = new GridViewMenu(theListView);
                }
                e.Menu.Items.Add(new DXMenuItem("Перейти к этой справке", theListView_GoToSelectedSubDoc)
                {
                    BeginGroup = e.Menu.Items.Count > 0
                });
            }
        }

        /// <summary>
        /// Shared by the double click and the menu item, so both act on the selected row rather
        /// than the clicked one; rows whose SubDocID is 0 are skipped.
        /// </summary>
        private void theListView_GoToSelectedSubDoc(object sender, EventArgs e)
        {
            Reestr_2021.TItem lRow = theListView.GetSelectedRowObject() as Reestr_2021.TItem;
            if (lRow != null && lRow.SubDocID != 0)
            {
                DocEditor.PfrSide.SelectSubDoc(lRow.SubDocID);
            }
        }
        #endregion

        #region Визуальные компоненты
        /// <summary>
        /// Container disposed in Dispose along with the components registered in it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private global::DevExpress.XtraEditors.SimpleButton theRecalc;
        private global::DevExpress.XtraEditors.LabelControl labelControl3;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridControl theList;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridView theListView;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn gridColumn1;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn gridColumn2;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn gridColumn3;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn gridColumn4;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn gridColumn5;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn gridColumn6;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn gridColumn7;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn gridColumn8;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn gridColumn9;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn gridColumn10;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn gridColumn11;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn gridColumn12;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn gridColumn13;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn gridColumn14;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn gridColumn16;
        private global::DevExpress.XtraTab.XtraTabControl theTabs;
        private global::DevExpress.XtraTab.XtraTabPage theTabSheets;
        private global::DevExpress.XtraTab.XtraTabPage theTabSummary;        
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn1;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn2;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn3;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn4;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn5;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn6;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn7;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn8;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn9;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn10;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn11;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn12;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn13;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn14;
        private global::DevExpress.XtraTab.XtraTabPage theTabOtherSummary;
        private global::DrasaVex.Client.Main.Common.Controls.XWebBrowser theOtherSummary;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridControl theSummList;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridView theSummListView;
        /// <summary>
        /// These three key columns are compared by reference in the merge handler and toggled in
        /// RebuildSummary, so replacing them in the designer breaks both.
        /// </summary>
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn theColSumCorrType;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn theColSumResidentship;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn theColSumRate;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn17;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn24;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn25;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn26;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn27;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn28;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn31;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn32;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn33;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn34;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn35;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn36;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn37;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn38;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn39;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn40;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn41;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn42;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn43;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn44;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn15;
        private global::DevExpress.XtraEditors.GroupControl theSummFrame;
        private global::DevExpress.XtraEditors.LabelControl labelControl1;
        /// <summary>
        /// The three detail check boxes are restored in the constructor and saved on every change
        /// under cFormName.
        /// </summary>
        private global::DevExpress.XtraEditors.CheckEdit theDetailCorr;
        private global::DevExpress.XtraEditors.CheckEdit theDetailRate;
        private global::DevExpress.XtraEditors.CheckEdit theDetailStatus;
        private global::DrasaVex.Client.Main.Common.Controls.OiGridColumn oiGridColumn16;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the page and binds grid columns by FieldName to TItem and TSummaryItem
        /// properties; the HTML summary tab starts with PageVisible false.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReestrBox));
            this.theRecalc = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.theList = new DrasaVex.Client.Main.Common.Controls.OiGridControl();
            this.theListView = new DrasaVex.Client.Main.Common.Controls.OiGridView();
            this.gridColumn1 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn14 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn2 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn3 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn4 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn5 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn6 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn7 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn8 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn9 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn10 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn11 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn12 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn13 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.gridColumn16 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn1 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn2 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn3 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn4 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn5 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn6 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn7 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn8 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn9 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn10 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn11 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn12 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn13 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn14 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theTabs = new DevExpress.XtraTab.XtraTabControl();
            this.theTabSheets = new DevExpress.XtraTab.XtraTabPage();
            this.theTabSummary = new DevExpress.XtraTab.XtraTabPage();
            this.theSummFrame = new DevExpress.XtraEditors.GroupControl();
            this.theDetailRate = new DevExpress.XtraEditors.CheckEdit();
            this.theDetailStatus = new DevExpress.XtraEditors.CheckEdit();
            this.theDetailCorr = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theSummList = new DrasaVex.Client.Main.Common.Controls.OiGridControl();
            this.theSummListView = new DrasaVex.Client.Main.Common.Controls.OiGridView();
            this.theColSumCorrType = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theColSumResidentship = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theColSumRate = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn17 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn15 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn24 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn25 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn26 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn27 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn28 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn31 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn32 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn33 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn34 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn35 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn36 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn37 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn38 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn39 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn40 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn41 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn42 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn43 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.oiGridColumn44 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
            this.theTabOtherSummary = new DevExpress.XtraTab.XtraTabPage();
            this.theOtherSummary = new DrasaVex.Client.Main.Common.Controls.XWebBrowser();
            this.oiGridColumn16 = new DrasaVex.Client.Main.Common.Controls.OiGridColumn();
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
            this.labelControl3.Size = new System.Drawing.Size(926, 61);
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
            this.theList.Size = new System.Drawing.Size(1136, 569);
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
            this.gridColumn1,
            this.gridColumn14,
            this.gridColumn2,
            this.gridColumn3,
            this.gridColumn4,
            this.gridColumn5,
            this.oiGridColumn16,
            this.gridColumn6,
            this.gridColumn7,
            this.gridColumn8,
            this.gridColumn9,
            this.gridColumn10,
            this.gridColumn11,
            this.gridColumn12,
            this.gridColumn13,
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
            this.theListView.XShowOiStockPopups = DrasaVex.Client.Main.Common.Controls.OiGridStockPopup.AddToEnd;
            this.theListView.RowClick += new DevExpress.XtraGrid.Views.Grid.RowClickEventHandler(this.theListView_RowClick);
            this.theListView.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.theListView_PopupMenuShowing);
            // 
            // gridColumn1
            // 
            this.gridColumn1.Caption = "№ справки";
            this.gridColumn1.FieldName = "SheetNum";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Custom, "SheetNum", "Итого:")});
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn14
            // 
            this.gridColumn14.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn14.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn14.Caption = "Номер корр.";
            this.gridColumn14.FieldName = "CorrNum";
            this.gridColumn14.Name = "gridColumn14";
            this.gridColumn14.Visible = true;
            this.gridColumn14.VisibleIndex = 1;
            this.gridColumn14.Width = 48;
            // 
            // gridColumn2
            // 
            this.gridColumn2.Caption = "Фамилия";
            this.gridColumn2.FieldName = "Surname";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 2;
            this.gridColumn2.Width = 105;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Имя";
            this.gridColumn3.FieldName = "Name";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 3;
            this.gridColumn3.Width = 98;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Отчество";
            this.gridColumn4.FieldName = "Patronymic";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 4;
            this.gridColumn4.Width = 105;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "ИНН";
            this.gridColumn5.FieldName = "Inn";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 5;
            this.gridColumn5.Width = 102;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Паспортные данные";
            this.gridColumn6.FieldName = "Passport";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 7;
            this.gridColumn6.Width = 110;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "Статус";
            this.gridColumn7.FieldName = "Residentship";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 8;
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
            this.gridColumn8.VisibleIndex = 9;
            this.gridColumn8.Width = 61;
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
            this.gridColumn9.VisibleIndex = 10;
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
            this.gridColumn10.VisibleIndex = 11;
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
            this.gridColumn11.VisibleIndex = 12;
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
            this.gridColumn12.VisibleIndex = 13;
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
            this.gridColumn13.VisibleIndex = 14;
            this.gridColumn13.Width = 85;
            // 
            // gridColumn16
            // 
            this.gridColumn16.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn16.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn16.Caption = "Привязка к справочнику";
            this.gridColumn16.FieldName = "IsPDLinkedStr";
            this.gridColumn16.Name = "gridColumn16";
            this.gridColumn16.Visible = true;
            this.gridColumn16.VisibleIndex = 15;
            // 
            // oiGridColumn1
            // 
            this.oiGridColumn1.Caption = "Коды доходов";
            this.oiGridColumn1.FieldName = "IncomeCodesStr";
            this.oiGridColumn1.Name = "oiGridColumn1";
            this.oiGridColumn1.Visible = true;
            this.oiGridColumn1.VisibleIndex = 16;
            this.oiGridColumn1.Width = 110;
            // 
            // oiGridColumn2
            // 
            this.oiGridColumn2.Caption = "Коды вычетов";
            this.oiGridColumn2.FieldName = "DeductCodesStr";
            this.oiGridColumn2.Name = "oiGridColumn2";
            this.oiGridColumn2.Visible = true;
            this.oiGridColumn2.VisibleIndex = 17;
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
            this.oiGridColumn3.VisibleIndex = 18;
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
            this.oiGridColumn4.VisibleIndex = 19;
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
            this.oiGridColumn5.VisibleIndex = 20;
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
            this.oiGridColumn6.VisibleIndex = 21;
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
            this.oiGridColumn7.VisibleIndex = 22;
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
            this.oiGridColumn8.VisibleIndex = 23;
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
            this.oiGridColumn9.VisibleIndex = 24;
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
            this.oiGridColumn10.VisibleIndex = 25;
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
            this.oiGridColumn11.VisibleIndex = 26;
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
            this.oiGridColumn12.VisibleIndex = 27;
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
            this.oiGridColumn13.VisibleIndex = 28;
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
            this.oiGridColumn14.VisibleIndex = 29;
            this.oiGridColumn14.Width = 24;
            // 
            // theTabs
            // 
            this.theTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.theTabs.Location = new System.Drawing.Point(0, 69);
            this.theTabs.Name = "theTabs";
            this.theTabs.SelectedTabPage = this.theTabSheets;
            this.theTabs.Size = new System.Drawing.Size(1142, 597);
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
            this.theTabSheets.Size = new System.Drawing.Size(1136, 569);
            this.theTabSheets.Text = "Список сведений + ставок";
            // 
            // theTabSummary
            // 
            this.theTabSummary.Controls.Add(this.theSummFrame);
            this.theTabSummary.Controls.Add(this.theSummList);
            this.theTabSummary.Name = "theTabSummary";
            this.theTabSummary.Size = new System.Drawing.Size(1136, 569);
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
            this.theDetailRate.Properties.Caption = "Ставке";
            this.theDetailRate.Size = new System.Drawing.Size(91, 19);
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
            this.theSummListView.XShowOiStockPopups = DrasaVex.Client.Main.Common.Controls.OiGridStockPopup.AddToEnd;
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
            this.theColSumRate.Caption = "Ставка налога";
            this.theColSumRate.FieldName = "RateStr";
            this.theColSumRate.Name = "theColSumRate";
            this.theColSumRate.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.theColSumRate.Visible = true;
            this.theColSumRate.VisibleIndex = 2;
            this.theColSumRate.Width = 61;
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
            // oiGridColumn31
            // 
            this.oiGridColumn31.Caption = "Коды доходов";
            this.oiGridColumn31.FieldName = "IncomeCodesStr";
            this.oiGridColumn31.Name = "oiGridColumn31";
            this.oiGridColumn31.Visible = true;
            this.oiGridColumn31.VisibleIndex = 10;
            this.oiGridColumn31.Width = 110;
            // 
            // oiGridColumn32
            // 
            this.oiGridColumn32.Caption = "Коды вычетов";
            this.oiGridColumn32.FieldName = "DeductCodesStr";
            this.oiGridColumn32.Name = "oiGridColumn32";
            this.oiGridColumn32.Visible = true;
            this.oiGridColumn32.VisibleIndex = 11;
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
            this.oiGridColumn33.VisibleIndex = 12;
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
            this.oiGridColumn34.VisibleIndex = 13;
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
            this.oiGridColumn35.VisibleIndex = 14;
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
            this.oiGridColumn36.VisibleIndex = 15;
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
            this.oiGridColumn37.VisibleIndex = 16;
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
            this.oiGridColumn38.VisibleIndex = 17;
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
            this.oiGridColumn39.VisibleIndex = 18;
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
            this.oiGridColumn40.VisibleIndex = 19;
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
            this.oiGridColumn41.VisibleIndex = 20;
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
            this.oiGridColumn42.VisibleIndex = 21;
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
            this.oiGridColumn43.VisibleIndex = 22;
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
            this.oiGridColumn44.VisibleIndex = 23;
            this.oiGridColumn44.Width = 24;
            // 
            // theTabOtherSummary
            // 
            this.theTabOtherSummary.Controls.Add(this.theOtherSummary);
            this.theTabOtherSummary.Name = "theTabOtherSummary";
            this.theTabOtherSummary.PageVisible = false;
            this.theTabOtherSummary.Size = new System.Drawing.Size(1136, 569);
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
            // oiGridColumn16
            // 
            this.oiGridColumn16.AppearanceCell.Options.UseTextOptions = true;
            this.oiGridColumn16.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.oiGridColumn16.Caption = "Дата рождения";
            this.oiGridColumn16.FieldName = "BirthDate";
            this.oiGridColumn16.Name = "oiGridColumn16";
            this.oiGridColumn16.Visible = true;
            this.oiGridColumn16.VisibleIndex = 6;
            // 
            // ReestrBox
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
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
            this.ResumeLayout(false);

        }
        #endregion
    }
}
