/*
 * A user control that computes a register of records for the current document and shows it on
 * three tabs: a flat list, a grouped summary table and an HTML report. Clicking the button commits
 * pending edits and runs Reestr_2023.Calculate under a progress dialog. On success it binds the
 * results and caches the Reestr_2023 object and its summary dictionary. Toggling the tariff-code
 * detail checkbox persists the choice and rebuilds only the summary table from that cache, without
 * recalculating. The list's cell-merge handler visually joins rows that belong to the same record
 * or the same total.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023
{
    using DevExpress.Utils;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraEditors;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Columns;
    using DevExpress.XtraGrid.Menu;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.BandedGrid;
    using DevExpress.XtraGrid.Views.Grid;
    using DevExpress.XtraGrid.Views.Grid.ViewInfo;
    using DrasaVex.Client.Main.Common.Controls;
    using DrasaVex.Client.Main.Pfr.Check.Rsv.Y2023;
    using DrasaVex.Client.Main.Pfr.SDCore;
    using DrasaVex.Client.Main.Pfr.Volume;
    using DrasaVex.Client.UserInterface;
    using DrasaVex.Client.UserInterface.Dx;
    using DrasaVex.CoreLib;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Windows.Forms;
    using System.Xml.Linq;

    internal partial class ReestrBox : XtraUserControl, ICustomPageContentControl
    {
        #region fields
        /// <summary>
        /// Key under which the dialog settings of this control are stored and restored.
        /// </summary>
        private const string cFormName = "Rsv_ReestrBox";

        private PfrDocContext fDocContext = null;

        /// <summary>
        /// Summary from the last successful calculation; null until ShowList runs, and
        /// RebuildSummary does nothing while it is null.
        /// </summary>
        Reestr_2023.TSummaryDict fSummary = null;
        Reestr_2023.TSummaryRepresentationOptions fSummOptions = null;
        Reestr_2023 fReestr = null;
        /// <summary>
        /// While true, CheckedChanged neither stores the setting nor rebuilds, so restoring the
        /// saved value in the constructor does not write it straight back.
        /// </summary>
        bool fRefreshLocked = false;
        private Guid fDocID;
        #endregion

        /// <summary>
        /// Order matters: the lock is raised before RestorePersistent sets the checkbox and lowered
        /// only after the designer captions are cleaned, so no handler runs on a half-built
        /// control.
        /// </summary>
        public ReestrBox()
        {
            fRefreshLocked = true;
            InitializeComponent();
            HideList();

            RestorePersistent();

            RemoveGuideChars();

            fRefreshLocked = false;
        }

        #region ICustomPageContentControl
        public Guid DocId
        {
            get { return fDocID; }
            // Setting an empty id clears the context instead of looking one up.
            set
            {
                fDocID = value;
                if (fDocID.NotEmpty())
                    fDocContext = PfrDocContextProvider.GetDocContext(fDocID);
                else
                    fDocContext = null;
            }
        }

        public System.Xml.Linq.XElement XmlNode { get; set; }

        public string Code { get; set; }

        public string PageCode { get; set; }

        public DrasaVex.Client.Main.Module.Interface.DocEditor.IFormDocument2 DocEditor { get; set; }

        public bool ReadOnly { get; set; }
        #endregion

        public void OnActivated()
        { }

        public void OnDeactivated()
        { }

        private void StorePersistent()
        {
            using (SettingsStorage dSettings = SettingsStorage.DialogSettings(cFormName))
            {
                dSettings.SetValue("DetailTariff", theDetailByTariffCode.Checked);
            }
        }

        private void RestorePersistent()
        {
            using (SettingsStorage dSettings = SettingsStorage.DialogSettings(cFormName))
            {
                theDetailByTariffCode.Checked = dSettings.GetBool("DetailTariff", true);
            }
        }

        /// <summary>
        /// Flow: commit edits, calculate, then bind. Edits are committed first so the calculation
        /// reads the values currently in the editor.
        /// </summary>
        private void theRecalc_Click(object sender, EventArgs e)
        {
            DocEditor.PfrSide.CommitEditing();

            var dReestr = new Reestr_2023(fDocContext);
            dReestr.IsUnleashed = false;

            bool dRes = false;
            // dRes is captured by the lambda and read after Execute returns.
            ProgressManager.Execute(x =>
            {
                dRes = dReestr.Calculate(x);
            }, "Сбор сводных данных...");
            // On a failed calculation the previously shown results, if any, stay as they were.
            if (!dRes)
                return;

            var dList = dReestr.ReestrList;
            var dSummary = dReestr.Summary;
            var dSummaryHtml = dReestr.GetSummaryHtmlReportText();

            ShowList(dReestr, dList, dSummary, dSummaryHtml);
        }

        /// <summary>
        /// Hides the tabs and unbinds both grids, leaving an empty control until the first
        /// successful calculation.
        /// </summary>
        private void HideList()
        {
            theTabs.Visible = false;
            theList.DataSource = null;
            theSummList.DataSource = null;
            this.fSummary = null;
        }

        /// <summary>
        /// fReestr and fSummary are assigned before RebuildSummary because it reads both; the tabs
        /// become visible only after every view is filled.
        /// </summary>
        private void ShowList(Reestr_2023 aReestr, List<Reestr_2023.TItem> aList, Reestr_2023.TSummaryDict aSummary, string aSummaryHtml)
        {
            theList.DataSource = aList;
            this.fReestr = aReestr;
            this.fSummary = aSummary;
            RebuildSummary();
            theOtherSummary.DisplayHtml(aSummaryHtml);
            theTabs.Visible = true;
        }

        /// <summary>
        /// A double click on a row jumps to its record, like the context-menu item.
        /// </summary>
        private void theListView_RowClick(object sender, RowClickEventArgs e)
        {
            if (e.Clicks > 1)
                theListView_GoToSelectedSubDoc(sender, e);
        }

        /// <summary>
        /// Builds the summary rows from the cached dictionary using the current checkbox state, and
        /// switches the count tooltips to match that mode.
        /// </summary>
        private void RebuildSummary()
        {
            if (this.fSummary == null)
                return;

            Reestr_2023.TSummaryRepresentationOptions dOptions = new Reestr_2023.TSummaryRepresentationOptions()
            {
                DistinctByTariffCode = theDetailByTariffCode.Checked
            };
            var dList = this.fSummary.GetRepresentationList(dOptions, fReestr);
            this.fSummOptions = dOptions;
            // BeginUpdate/EndUpdate in try/finally keeps the grid from redrawing per change and
            // guarantees it is unfrozen even if binding throws.
            theSummList.BeginUpdate();
            try
            {
                if (dOptions.DistinctByTariffCode)
                {
                    theColSumSubDocsCount.ToolTip = "Количество сведений, содержащих указанную категорию или доптариф.";
                    theColSumSubRecsCount.ToolTip = "Количество тарифных записей с указанным кодом категории или доптарифа.";
                }
                else
                {
                    theColSumSubDocsCount.ToolTip = "Количество сведений, всего.";
                    theColSumSubRecsCount.ToolTip = "Количество тарифных записей, всего.";
                }

                theSummList.DataSource = dList;
            }
            finally
            {
                theSummList.EndUpdate();
            }
        }

        /// <summary>
        /// Ignored while fRefreshLocked is set; otherwise the new state is saved and the table is
        /// regrouped from cached data.
        /// </summary>
        private void theDetailByTariffCode_CheckedChanged(object sender, EventArgs e)
        {
            if (!this.fRefreshLocked)
            {
                StorePersistent();
                RebuildSummary();
            }
        }

        /// <summary>
        /// The handler always decides and marks the event handled, so the grid's own value-based
        /// merging never applies. Person columns merge when both rows share a ParentRootItem, and
        /// quarter, past and year totals merge when they share a ParentTotalItem. The monthly and
        /// tariff-code columns never merge.
        /// </summary>
        private void theListView_CellMerge(object sender, CellMergeEventArgs e)
        {
            e.Merge = false;
            e.Handled = true;

            if (e.Column == null)
                return;

            if (e.Column.Visible)
            {
                if (ReferenceEquals(e.Column, theColOrderNum)
                    || ReferenceEquals(e.Column, theColIsCancelling)
                    || ReferenceEquals(e.Column, theColIsAdjusted)
                    || ReferenceEquals(e.Column, theColSurname)
                    || ReferenceEquals(e.Column, theColName)
                    || ReferenceEquals(e.Column, theColPatronymic)
                    || ReferenceEquals(e.Column, theColSnils)
                    || ReferenceEquals(e.Column, theColBirthDate)
                    || ReferenceEquals(e.Column, theColPassport)
                    )
                {
                    int dRow1 = e.RowHandle1;
                    int dRow2 = e.RowHandle2;
                    // While exporting to Excel, the handles are shifted down by 3 before the rows
                    // are looked up.
                    if (this.theListView.IsExcelExporting)
                    {
                        dRow1 -= 3;
                        dRow2 -= 3;
                    }
                    Reestr_2023.TItem dItem1 = theListView.GetRow(dRow1) as Reestr_2023.TItem;
                    Reestr_2023.TItem dItem2 = theListView.GetRow(dRow2) as Reestr_2023.TItem;
                    // If either row is not a TItem or lacks a root item, Merge stays false.
                    if (dItem1 != null && dItem2 != null && dItem1.ParentRootItem != null && dItem2.ParentRootItem != null)
                    {
                        e.Merge = ReferenceEquals(dItem1.ParentRootItem, dItem2.ParentRootItem);
                    }
                }
                else if (ReferenceEquals(e.Column, theColFQ)
                    || ReferenceEquals(e.Column, theColFP)
                    || ReferenceEquals(e.Column, theColFY)
                    || ReferenceEquals(e.Column, theColBQ)
                    || ReferenceEquals(e.Column, theColBP)
                    || ReferenceEquals(e.Column, theColBY)
                    || ReferenceEquals(e.Column, theColCQ)
                    || ReferenceEquals(e.Column, theColCP)
                    || ReferenceEquals(e.Column, theColCY)
                    || ReferenceEquals(e.Column, theColTQ)
                    || ReferenceEquals(e.Column, theColTP)
                    || ReferenceEquals(e.Column, theColTY)
                    )
                {
                    // The same lookup as above, but keyed on the total item instead of the root
                    // item.
                    int dRow1 = e.RowHandle1;
                    int dRow2 = e.RowHandle2;
                    if (this.theListView.IsExcelExporting)
                    {
                        dRow1 -= 3;
                        dRow2 -= 3;
                    }
                    Reestr_2023.TItem dItem1 = theListView.GetRow(dRow1) as Reestr_2023.TItem;
                    Reestr_2023.TItem dItem2 = theListView.GetRow(dRow2) as Reestr_2023.TItem;
                    if (dItem1 != null && dItem2 != null && dItem1.ParentTotalItem != null && dItem2.ParentTotalItem != null)
                    {
                        e.Merge = ReferenceEquals(dItem1.ParentTotalItem, dItem2.ParentTotalItem);
                    }
                }
            }
        }

        /// <summary>
        /// Merging is switched on in the designer, but this handler forces every cell of the
        /// summary grid to stay separate.
        /// </summary>
        private void theSummListView_CellMerge(object sender, CellMergeEventArgs e)
        {
            e.Merge = false;
            e.Handled = true;
        }

        /// <summary>
        /// The go-to item is added only for clicks on a data cell. A menu is created if the grid
        /// supplied none, and a separator is inserted when other items already exist.
        /// </summary>
        private void theListView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.HitInfo.HitTest == GridHitTest.RowCell)
            {
                if (e.Menu == null)
                    e.Menu = new GridViewMenu(theListView);

                e.Menu.Items.Add(new DXMenuItem("Перейти к этому сведению", theListView_GoToSelectedSubDoc)
                {
                    BeginGroup = e.Menu.Items.Count > 0
                });
            }
        }

        /// <summary>
        /// A SubDocID of 0 means the row has no record to jump to, so nothing happens.
        /// </summary>
        private void theListView_GoToSelectedSubDoc(object sender, EventArgs e)
        {
            Reestr_2023.TItem dRow = theListView.GetSelectedRowObject() as Reestr_2023.TItem;
            if (dRow != null && dRow.SubDocID != 0)
            {
                DocEditor.PfrSide.SelectSubDoc(dRow.SubDocID);
            }
        }

        /// <summary>
        /// The footer for SubDocsCount is set to the register's own SubDocsCount rather than
        /// computed from the rows. Before any calculation fReestr is null and no value is supplied.
        /// </summary>
        private void theSummListView_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
        {
            if (e.IsTotalSummary)
            {
                var dSummItem = e.Item as DevExpress.XtraGrid.GridColumnSummaryItem;
                if (dSummItem != null && dSummItem.FieldName == "SubDocsCount")
                {
                    if (this.fReestr != null)
                    {
                        e.TotalValueReady = true;
                        e.TotalValue = this.fReestr.SubDocsCount;
                    }
                }
            }
        }
               
        #region guide_chars
        /// <summary>
        /// Cleans the captions of every column in both grids; bands are not touched.
        /// </summary>
        private void RemoveGuideChars()
        {
            foreach (GridColumn dColumn in theListView.Columns)
                RemoveGuideCharsFromColumn(dColumn);
            foreach (GridColumn dColumn in theSummListView.Columns)
                RemoveGuideCharsFromColumn(dColumn);
        }

        /// <summary>
        /// Drops one trailing digit 1–4 used to keep captions distinct in the designer. For
        /// example, "1-й месяц1" ends in '1' preceded by 'ц', so it becomes "1-й месяц".
        /// </summary>
        private void RemoveGuideCharsFromColumn(GridColumn aColumn)
        {
            string dCaption = aColumn.Caption;
            if (dCaption.IsNullOrEmpty())
                return;
            // Captions shorter than three characters, such as "У", are left alone.
            if (dCaption.Length < 3)
                return;
            bool dNeedFix = false;
            char dLastChar = dCaption[dCaption.Length - 1];
            switch (dLastChar)
            {
                case '1':
                case '2':
                case '3':
                case '4':
                    // If the character before the last is also a digit 1–4, as in a caption ending
                    // "14", the caption is kept unchanged.
                    switch (dCaption[dCaption.Length - 2])
                    {
                        case '1':
                        case '2':
                        case '3':
                        case '4':
                            break;
                        default:
                            dNeedFix = true;
                            break;
                    }
                    break;
            }
            if (dNeedFix)
                aColumn.Caption = dCaption.Left(dCaption.Length - 1);
        }
        #endregion
    }
}
