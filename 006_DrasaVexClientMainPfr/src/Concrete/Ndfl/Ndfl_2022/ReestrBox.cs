/*
 * A document-editor page that builds a register from the current document and shows it on three
 * tabs. Pressing the button commits pending edits and runs Reestr_2022.Calculate under a progress
 * dialog. ShowList then binds the item list to the first grid, keeps the summary dictionary for
 * RebuildSummary, and loads the HTML report into the browser. Three check boxes choose which keys
 * split the summary; their state is saved in dialog settings, and each change rebuilds the summary
 * grid. The tabs stay hidden until the first successful calculation.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Xml.Linq;
using System.Windows.Forms;

using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.Main.Pfr.Check.Ndfl;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Common.Controls;
using DevExpress.XtraEditors;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{
    /// <summary>
    /// В случае перемещения связанного файла нужно скорректировать namespace.
    /// </summary>
    internal partial class ReestrBox : XtraUserControl, ICustomPageContentControl
    {
        /// <summary>
        /// Settings section under which the three check box states are stored; renaming it leaves
        /// previously saved states behind.
        /// </summary>
        private const string cFormName = "Ndfl6_ReestrBox";

        /// <summary>
        /// Resolved from DocId and handed to Reestr_2022 on each calculation; null while the id is
        /// empty.
        /// </summary>
        private PfrDocContext fDocContext = null;
        /// <summary>
        /// Last calculated summary; null until ShowList runs, and RebuildSummary does nothing while
        /// it is null.
        /// </summary>
        private Reestr_2022.TSummaryDict fSummary;
        /// <summary>
        /// Options used by the last rebuild. CellMerge reads these rather than the live check
        /// boxes, so merging always matches the columns actually shown.
        /// </summary>
        private Reestr_2022.TSummaryRepresentationOptions fSummOptions;
        /// <summary>
        /// While true, the check box handlers neither save settings nor rebuild.
        /// </summary>
        private bool fRefreshLocked;
        private Guid fDocID = Guid.Empty;

        public ReestrBox()
        {
            // RestorePersistent sets Checked, which raises CheckedChanged. The lock stops those
            // handlers from writing the just-read values straight back to storage.
            fRefreshLocked = true;

            InitializeComponent();

            // Starts with empty grids and hidden tabs until a calculation succeeds.
            HideList();

            RestorePersistent();

            fRefreshLocked = false;
        }

        public Guid DocId
        {
            get { return fDocID; }
            set 
            { 
                fDocID = value;

                // The context is fetched once per assignment; assigning Guid.Empty clears it.
                if (fDocID.NotEmpty())
                    fDocContext = PfrDocContextProvider.GetDocContext(fDocID);
                else
                    fDocContext = null; 
            }
        }

        public XElement XmlNode { get; set; }

        public string Code { get; set; }

        public string PageCode { get; set; }

        public IFormDocument2 DocEditor { get; set; }

        public bool ReadOnly { get; set; }

        public void OnActivated()
        {
            // Не используется.
        }

        public void OnDeactivated()
        {
            // Не используется.
        }

        private void StorePersistent()
        {
            using (var dSettings = SettingsStorage.DialogSettings(cFormName))
            {
                dSettings.SetValue("DetailCorr", theDetailCorr.Checked);
                dSettings.SetValue("DetailResidentship", theDetailStatus.Checked);
                dSettings.SetValue("DetailRate", theDetailRate.Checked);
            }
        }

        /// <summary>
        /// Each missing key defaults to true, so on first use the summary is split by all three
        /// keys.
        /// </summary>
        private void RestorePersistent()
        {
            using (var dSettings = SettingsStorage.DialogSettings(cFormName))
            {
                theDetailCorr.Checked = dSettings.GetBool("DetailCorr", true);
                theDetailStatus.Checked = dSettings.GetBool("DetailResidentship", true);
                theDetailRate.Checked = dSettings.GetBool("DetailRate", true);
            }
        }

        private void theRecalc_Click(object sender, EventArgs e)
        {
            // Pending edits are committed first so the calculation reads current values.
            DocEditor.PfrSide.CommitEditing();

            Reestr_2022 dReestr = new Reestr_2022(fDocContext);
            dReestr.IsUnleashed = false;
            bool dRes = false;
            // Calculate runs inside the progress dialog, and its result is captured through the
            // closure. If it returns false, the method exits and the grids keep their previous
            // content.
            ProgressManager.Execute((x) =>
                {
                    dRes = dReestr.Calculate(x);
                }, "Сбор сводных данных...", null, true);
            if (!dRes)
                return;

            List<Reestr_2022.TItem> dList = dReestr.ReestrList;
            Reestr_2022.TSummaryDict dSummary = dReestr.Summary;
            string dSummaryHtml = dReestr.GetSummaryHtmlReportText();
            ShowList(dList, dSummary, dSummaryHtml);
        }

        private void HideList()
        {
            theTabs.Visible = false;
            theList.DataSource = null;
            theSummList.DataSource = null;
            fSummary = null;
        }

        private void ShowList(List<Reestr_2022.TItem> aList, Reestr_2022.TSummaryDict aSummary, string aSummaryHtml)
        {
            theList.DataSource = aList;
            // fSummary must be assigned before RebuildSummary, which reads the field.
            fSummary = aSummary;
            RebuildSummary();
            theOtherSummary.DisplayHtml(aSummaryHtml);
            theTabs.Visible = true;
        }

        private void theListView_RowClick(object sender, RowClickEventArgs e)
        {
            // Only a double click or more opens the sub-document; a single click just selects the
            // row.
            if (e.Clicks > 1)
                theListView_GoToSelectedSubDoc(sender, e);
        }

        private void RebuildSummary()
        {
            if (fSummary == null)
                return;

            Reestr_2022.TSummaryRepresentationOptions dOptions = new Reestr_2022.TSummaryRepresentationOptions() 
            { 
                DistinctByCorrType = theDetailCorr.Checked,
                DistinctByResidentship = theDetailStatus.Checked,
                DistinctByRates = theDetailRate.Checked,
            };
            List<Reestr_2022.TSummaryItem> dList = fSummary.GetRepresentationList(dOptions);
            // The options are recorded together with the list they produced, so CellMerge judges
            // rows against the same keys.
            fSummOptions = dOptions;
            // Column visibility and the data source change inside one update, so the grid is
            // redrawn once.
            theSummList.BeginUpdate();
            try
            {
                theColSumCorrType.Visible = dOptions.DistinctByCorrType;
                theColSumResidentship.Visible = dOptions.DistinctByResidentship;
                theColSumRate.Visible = dOptions.DistinctByRates;
                theSummList.DataSource = dList;
            }
            finally
            {
                theSummList.EndUpdate();
            }
        }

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

        private void theSummListView_CellMerge(object sender, CellMergeEventArgs e)
        {
            // Merging is off by default and Handled is set, so the grid never falls back to its
            // own value comparison; numeric columns never merge.
            e.Merge = false;
            e.Handled = true;

            if (e.Column.Visible && (fSummOptions != null))
            {
                if (ReferenceEquals(e.Column, theColSumCorrType) || ReferenceEquals(e.Column, theColSumResidentship) || ReferenceEquals(e.Column, theColSumRate))
                {
                    Reestr_2022.TSummaryItem dRow1 = theSummListView.GetRow(e.RowHandle1) as Reestr_2022.TSummaryItem;
                    Reestr_2022.TSummaryItem dRow2 = theSummListView.GetRow(e.RowHandle2) as Reestr_2022.TSummaryItem;
                    if ((dRow1 != null) && (dRow2 != null))
                    {
                        // Merging is hierarchical: a cell merges only if every enabled key to its
                        // left also matches. For example, with type and status enabled, two rows
                        // with equal status but different correction types keep separate status
                        // cells. A disabled key counts as equal. The rate column also requires
                        // equal Kbk, compared after Stuff.Denull on both sides.
                        if (ReferenceEquals(e.Column, theColSumCorrType))
                            e.Merge = !fSummOptions.DistinctByCorrType || (dRow1.CorrType == dRow2.CorrType);
                        else if (ReferenceEquals(e.Column, theColSumResidentship))
                            e.Merge = (!fSummOptions.DistinctByCorrType || (dRow1.CorrType == dRow2.CorrType))
                                   && (!fSummOptions.DistinctByResidentship || (dRow1.Residentship == dRow2.Residentship));
                        else if (ReferenceEquals(e.Column, theColSumRate))
                            e.Merge = (!fSummOptions.DistinctByCorrType || (dRow1.CorrType == dRow2.CorrType))
                                   && (!fSummOptions.DistinctByResidentship || (dRow1.Residentship == dRow2.Residentship))
                                   && (!fSummOptions.DistinctByRates || (dRow1.Rate == dRow2.Rate && Stuff.Denull(dRow1.Kbk) == Stuff.Denull(dRow2.Kbk)));
                    }
                }
            }
        }

        private void theListView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            // The jump item is offered only when the menu opens on the row indicator, not on cells
            // or headers.
            if (e.HitInfo.HitTest == GridHitTest.RowIndicator)
            {
                // A menu is created when the grid supplies none for this hit; BeginGroup adds a
                // separator only after existing items.
                if (e.Menu == null)
                    e.Menu = new GridViewMenu(theListView);
                string dCaption = "Перейти к этой справке";
                // Все! Теперь добавляем пункт
                e.Menu.Items.Add(new DXMenuItem(dCaption, theListView_GoToSelectedSubDoc) { BeginGroup = e.Menu.Items.Count > 0 });
            }
        }

        private void theListView_GoToSelectedSubDoc(object sender, EventArgs e) // Перейти к этой справке
        {
            // The selected row is used, not the clicked one. Nothing happens when no item is
            // selected or its SubDocID is 0.
            Reestr_2022.TItem dRow = theListView.GetSelectedRowObject() as Reestr_2022.TItem; // получаем структуру данных строки
            if ((dRow != null) && (dRow.SubDocID != 0))
                DocEditor.PfrSide.SelectSubDoc(dRow.SubDocID);
        }

    }
}
