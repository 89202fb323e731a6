/*
 * A DevExpress user-control page that builds and shows a registry of records for the current
 * document. Pressing the button commits pending edits in the editor and runs a Reestr_2026
 * calculation under a progress dialog, using the context resolved from DocId. On success it fills
 * a banded per-record grid, a summary grid and an HTML browser control. The last result is kept in
 * fReestr and fSummary, so toggling the tariff-code checkbox rebuilds only the summary, without
 * recalculating. Custom cell-merge handlers join identity and total cells of adjacent rows that
 * share a parent item.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Module.Interface.DocEditor;
using DrasaVex.Client.Main.Pfr.Check.Rsv.Y2026;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Volume;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026
    {
    /// <summary>
    /// Of the ICustomPageContentControl members, this class's code reads only DocId (through
    /// fDocContext) and DocEditor; XmlNode, Code, PageCode and ReadOnly are plain auto-properties.
    /// </summary>
    internal class ReestrBox : DevExpress.XtraEditors.XtraUserControl, ICustomPageContentControl
        {
        /// <summary>
        /// Key for SettingsStorage.DialogSettings, shared by StorePersistent and RestorePersistent;
        /// renaming it loses the saved checkbox state.
        /// </summary>
        private const string cFormName = "Rsv_ReestrBox";

        /// <summary>
        /// Resolved by the DocId setter and null while DocId is empty; passed as is to the
        /// Reestr_2026 constructor on each recalculation.
        /// </summary>
        private PfrDocContext fDocContext;
        /// <summary>
        /// Summary of the last successful calculation; null before the first one and after
        /// HideList, which makes RebuildSummary return without touching the grid.
        /// </summary>
        private Reestr_2026.TSummaryDict fSummary;
        /// <summary>
        /// Holds the options used by the most recent RebuildSummary call.
        /// </summary>
        private Reestr_2026.TSummaryRepresentationOptions fSummOptions;
        /// <summary>
        /// Registry of the last successful calculation; RebuildSummary passes it to
        /// GetRepresentationList, and the summary footer reads its SubDocsCount.
        /// </summary>
        private Reestr_2026 fReestr;
        /// <summary>
        /// True while the constructor runs, so CheckedChanged raised by designer setup or
        /// RestorePersistent neither writes settings back nor rebuilds the summary.
        /// </summary>
        private bool fRefreshLocked;
        private Guid fDocID;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.SimpleButton theRecalc;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private OiBandedGridControl theList;
        private DevExpress.XtraTab.XtraTabControl theTabs;
        private DevExpress.XtraTab.XtraTabPage theTabSheets;
        private DevExpress.XtraTab.XtraTabPage theTabSummary;
        private DevExpress.XtraTab.XtraTabPage theTabOtherSummary;
        private XWebBrowser theOtherSummary;
        private OiBandedGridControl theSummList;
        private OiBandedGridView theSummListView;
        private OiBandedGridColumn theColSumTariff;
        private OiBandedGridColumn theColSumSubDocsCount;
        private OiBandedGridColumn theColSumSubRecsCount;
        private DevExpress.XtraEditors.GroupControl theSummFrame;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.CheckEdit theDetailByTariffCode;
        private OiBandedGridView theListView;
        private OiBandedGridColumn theColOrderNum;
        private OiBandedGridColumn theColIsCancelling;
        private OiBandedGridColumn theColIsAdjusted;
        private OiBandedGridColumn theColSurname;
        private OiBandedGridColumn theColName;
        private OiBandedGridColumn theColPatronymic;
        private OiBandedGridColumn theColSnils;
        private OiBandedGridColumn theColBirthDate;
        private OiBandedGridColumn theColPassport;
        private OiBandedGridColumn theColTariffCode;
        private OiBandedGridColumn theColF1;
        private OiBandedGridColumn theColF2;
        private OiBandedGridColumn theColF3;
        private OiBandedGridColumn theColFQ;
        private OiBandedGridColumn theColFP;
        private OiBandedGridColumn theColFY;
        private OiBandedGridColumn theColB1;
        private OiBandedGridColumn theColB2;
        private OiBandedGridColumn theColB3;
        private OiBandedGridColumn theColBQ;
        private OiBandedGridColumn theColBP;
        private OiBandedGridColumn theColBY;
        private OiBandedGridColumn theColC1;
        private OiBandedGridColumn theColC2;
        private OiBandedGridColumn theColC3;
        private OiBandedGridColumn theColCQ;
        private OiBandedGridColumn theColCP;
        private OiBandedGridColumn theColCY;
        private OiBandedGridColumn theColT1;
        private OiBandedGridColumn theColT2;
        private OiBandedGridColumn theColT3;
        private OiBandedGridColumn theColTQ;
        private OiBandedGridColumn theColTP;
        private OiBandedGridColumn theColTY;
        private OiBandedGridColumn theSColF1;
        private OiBandedGridColumn theSColF2;
        private OiBandedGridColumn theSColF3;
        private OiBandedGridColumn theSColFQ;
        private OiBandedGridColumn theSColFP;
        private OiBandedGridColumn theSColFY;
        private OiBandedGridColumn theSColB1;
        private OiBandedGridColumn theSColB2;
        private OiBandedGridColumn theSColB3;
        private OiBandedGridColumn theSColBQ;
        private OiBandedGridColumn theSColBP;
        private OiBandedGridColumn theSColBY;
        private OiBandedGridColumn theSColC1;
        private OiBandedGridColumn theSColC2;
        private OiBandedGridColumn theSColC3;
        private OiBandedGridColumn theSColCQ;
        private OiBandedGridColumn theSColCP;
        private OiBandedGridColumn theSColCY;
        private OiBandedGridColumn theSColT1;
        private OiBandedGridColumn theSColT2;
        private OiBandedGridColumn theSColT3;
        private OiBandedGridColumn theSColTQ;
        private OiBandedGridColumn theSColTP;
        private OiBandedGridColumn theSColTY;
        private OiBandedGridColumn theColG1;
        private OiBandedGridColumn theColG2;
        private OiBandedGridColumn theColG3;
        private OiBandedGridColumn theColGQ;
        private OiBandedGridColumn theColGP;
        private OiBandedGridColumn theColGY;
        private OiBandedGridBand gridBand1;
        private OiBandedGridBand gridBand6;
        private OiBandedGridBand gridBand2;
        private OiBandedGridBand gridBand7;
        private OiBandedGridBand gridBand8;
        private OiBandedGridBand gridBand20;
        private OiBandedGridBand gridBand21;
        private OiBandedGridBand gridBand22;
        private OiBandedGridBand gridBand3;
        private OiBandedGridBand gridBand9;
        private OiBandedGridBand gridBand10;
        private OiBandedGridBand gridBand4;
        private OiBandedGridBand gridBand11;
        private OiBandedGridBand gridBand12;
        private OiBandedGridBand gridBand5;
        private OiBandedGridBand gridBand13;
        private OiBandedGridBand gridBand14;
        private OiBandedGridColumn theSColG1;
        private OiBandedGridColumn theSColG2;
        private OiBandedGridColumn theSColG3;
        private OiBandedGridColumn theSColGQ;
        private OiBandedGridColumn theSColGP;
        private OiBandedGridColumn theSColGY;
        private OiBandedGridBand gridBand15;
        private OiBandedGridBand gridBand16;
        private OiBandedGridBand gridBand23;
        private OiBandedGridBand gridBand17;
        private OiBandedGridBand gridBand18;
        private OiBandedGridBand gridBand19;

        /// <summary>
        /// Order matters: the lock is raised before InitializeComponent and RestorePersistent can
        /// fire CheckedChanged. HideList keeps the tabs hidden until the first calculation.
        /// RemoveGuideChars must run after InitializeComponent has set the captions.
        /// </summary>
        public ReestrBox()
            {
            fRefreshLocked = true;
            InitializeComponent();
            HideList();
            RestorePersistent();
            RemoveGuideChars(); // убрать руководящие символы в названиях столбцов
            fRefreshLocked = false;
            }

        public Guid DocId
            {
            get
                {
                return fDocID;
                }
            // Every assignment re-resolves the context, so setting the same ID again fetches it
            // anew; an empty Guid clears the context rather than keeping the old one.
            set
                {
                fDocID = value;

                if (Stuff.NotEmpty(fDocID))
                    {
                    fDocContext = PfrDocContextProvider.GetDocContext(fDocID);
                    }
                else
                    {
                    fDocContext = null;
                    }
                }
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

        /// <summary>
        /// Called from the checkbox handler only once fRefreshLocked is false, so it saves the
        /// user's choices and never the value applied during construction.
        /// </summary>
        private void StorePersistent()
            {
            using (SettingsStorage ws = SettingsStorage.DialogSettings(cFormName))
                {
                ws.SetValue("DetailTariff", theDetailByTariffCode.Checked);
                }
            }

        private void RestorePersistent()
            {
            using (SettingsStorage ws = SettingsStorage.DialogSettings(cFormName))
                {
                // A missing setting defaults to true, so the summary is split by tariff code on
                // first use.
                theDetailByTariffCode.Checked = ws.GetBool("DetailTariff", true);
                }
            }

        /// <summary>
        /// Builds a fresh Reestr_2026 on every click instead of reusing fReestr, so each run starts
        /// from the document's current state.
        /// </summary>
        private void theRecalc_Click(object sender, EventArgs e)
            {
            // Commits any in-progress edit in the document editor first, so the calculation sees
            // values still held in an open editor.
            DocEditor.PfrSide.CommitEditing();

            Reestr_2026 dReestr = new Reestr_2026(fDocContext);
             
            dReestr.IsUnleashed = false;
            
            bool dRes = false;
            
            // Calculate runs inside ProgressManager.Execute with its progress object x; its result
            // is captured into dRes by the closure and read only after Execute returns.
            ProgressManager.Execute(
                x =>
                    {
                    dRes = dReestr.Calculate(x);
                    }, "Сбор сводных данных...", (Image)null, true);
            

            // On failure the method returns before ShowList, so the previously shown registry, or
            // the hidden tabs, stay as they were.
            if (!dRes)
                {
                return;
                }

            List<Reestr_2026.TItem> dList = dReestr.ReestrList;
            Reestr_2026.TSummaryDict dSummary = dReestr.Summary;

            string dSummaryHtml = dReestr.GetSummaryHtmlReportText();

            ShowList(dReestr, dList, dSummary, dSummaryHtml);
            }

        /// <summary>
        /// Clears both grids and fSummary and hides the tab control; fReestr is left as is.
        /// </summary>
        private void HideList()
            {
            theTabs.Visible = false;
            theList.DataSource = null;
            theSummList.DataSource = null;
            fSummary = null;
            }

        /// <summary>
        /// fReestr and fSummary must be assigned before RebuildSummary, which reads both. The tabs
        /// are shown only after all three views have been filled.
        /// </summary>
        private void ShowList(Reestr_2026 aReestr, List<Reestr_2026.TItem> aList, Reestr_2026.TSummaryDict aSummary, string aSummaryHtml)
            {
            theList.DataSource = aList;

            fReestr = aReestr;
            fSummary = aSummary;

            RebuildSummary();

            theOtherSummary.DisplayHtml(aSummaryHtml);

            theTabs.Visible = true;
            }

        /// <summary>
        /// Only a double (or further) click on a row opens the record; a single click just selects
        /// it.
        /// </summary>
        private void theListView_RowClick(object sender, RowClickEventArgs e)
            {
            if (e.Clicks > 1)
                {
                theListView_GoToSelectedSubDoc(sender, e);
                }
            }

        /// <summary>
        /// Turns fSummary into display rows using the checkbox state and fReestr. The tooltips of
        /// the two count columns are switched to match: with detail on they describe per-category
        /// counts, with it off, overall counts.
        /// </summary>
        private void RebuildSummary()
            {
            if (fSummary == null)
                {
                return;
                }

            Reestr_2026.TSummaryRepresentationOptions dOptions = new Reestr_2026.TSummaryRepresentationOptions
                {
                    DistinctByTariffCode = theDetailByTariffCode.Checked
                };

            List<Reestr_2026.TSummaryItem> dSummary = fSummary.GetRepresentationList(dOptions, fReestr);

            fSummOptions = dOptions;

            // BeginUpdate/EndUpdate around the data-source swap avoids repeated redraws; EndUpdate
            // sits in finally so the grid is never left locked if assignment throws.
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

                theSummList.DataSource = dSummary;
                }
            finally
                {
                theSummList.EndUpdate();
                }
            }

        /// <summary>
        /// Persists the new choice and rebuilds only the summary from the stored result; the
        /// per-record grid and HTML are untouched.
        /// </summary>
        private void theDetailByTariffCode_CheckedChanged(object sender, EventArgs e)
            {
            if (!fRefreshLocked)
                {
                StorePersistent();
                RebuildSummary();
                }
            }

        /// <summary>
        /// Takes full control of merging: Merge starts false and Handled is true, so the grid never
        /// merges by equal values. Identity columns merge when both rows share ParentRootItem; the
        /// quarter, past-period and year total columns merge when they share ParentTotalItem. Any
        /// other column, such as monthly amounts or tariff code, is never merged.
        /// </summary>
        private void theListView_CellMerge(object sender, CellMergeEventArgs e)
            {
            e.Merge = false;
            e.Handled = true;
            if (e.Column == null)
                {
                return;
                }

            // Hidden columns, such as the adjusted flag, which is created without Visible, are
            // never merged.
            if (!e.Column.Visible)
                {
                return;
                }

            if (Object.ReferenceEquals(e.Column, theColOrderNum) || 
                Object.ReferenceEquals(e.Column, theColIsCancelling) || 
                Object.ReferenceEquals(e.Column, theColIsAdjusted) ||
                Object.ReferenceEquals(e.Column, theColSurname) || 
                Object.ReferenceEquals(e.Column, theColName) || 
                Object.ReferenceEquals(e.Column, theColPatronymic) || 
                Object.ReferenceEquals(e.Column, theColSnils) || 
                Object.ReferenceEquals(e.Column, theColBirthDate) || 
                Object.ReferenceEquals(e.Column, theColPassport)
                )
            {
             int dHandle1 = e.RowHandle1;
             int dHandle2 = e.RowHandle2;
             // While exporting to Excel, both handles are shifted back by 3 before rows are looked
             // up; for example, export handles 5 and 6 read rows 2 and 3.
             if (theListView.IsExcelExporting)
                 {
                 dHandle1 -= 3;
                 dHandle2 -= 3;
                 }

            Reestr_2026.TItem dItem1 = theListView.GetRow(dHandle1) as Reestr_2026.TItem;
            Reestr_2026.TItem dItem2 = theListView.GetRow(dHandle2) as Reestr_2026.TItem;
            // If either row is missing or has no root parent, Merge stays false and the cells are
            // drawn separately.
            if (dItem1 != null && dItem2 != null && dItem1.ParentRootItem != null && dItem2.ParentRootItem != null)
                {
                e.Merge = Object.ReferenceEquals(dItem1.ParentRootItem, dItem2.ParentRootItem);
                return;
                }
            }
            else if (Object.ReferenceEquals(e.Column, theColFQ) ||
                     Object.ReferenceEquals(e.Column, theColFP) ||
                     Object.ReferenceEquals(e.Column, theColFY) ||
                     Object.ReferenceEquals(e.Column, theColGQ) ||
                     Object.ReferenceEquals(e.Column, theColGP) ||
                     Object.ReferenceEquals(e.Column, theColGY) ||
                     Object.ReferenceEquals(e.Column, theColBQ) ||
                     Object.ReferenceEquals(e.Column, theColBP) ||
                     Object.ReferenceEquals(e.Column, theColBY) ||
                     Object.ReferenceEquals(e.Column, theColCQ) ||
                     Object.ReferenceEquals(e.Column, theColCP) ||
                     Object.ReferenceEquals(e.Column, theColCY) ||
                     Object.ReferenceEquals(e.Column, theColTQ) ||
                     Object.ReferenceEquals(e.Column, theColTP) ||
                     Object.ReferenceEquals(e.Column, theColTY))
            {
             int dHandle1 = e.RowHandle1;
             int dHandle2 = e.RowHandle2;
             if (theListView.IsExcelExporting)
                 {
                 dHandle1 -= 3;
                 dHandle2 -= 3;
                 }

            Reestr_2026.TItem dItem1 = theListView.GetRow(dHandle1) as Reestr_2026.TItem;
            Reestr_2026.TItem dItem2 = theListView.GetRow(dHandle2) as Reestr_2026.TItem;
            // Same rule as the identity branch but keyed on ParentTotalItem, so total cells span
            // exactly the rows of one total group.
            if (dItem1 != null && dItem2 != null && dItem1.ParentTotalItem != null && dItem2.ParentTotalItem != null)
                {
                e.Merge = Object.ReferenceEquals(dItem1.ParentTotalItem, dItem2.ParentTotalItem);
                }
            }
        }

        /// <summary>
        /// Turns off all merging in the summary grid; because Handled is true this also overrides
        /// AllowMerge set on the tariff column.
        /// </summary>
        private void theSummListView_CellMerge(object sender, CellMergeEventArgs e)
            {
            e.Merge = false;
            e.Handled = true;
            }

        /// <summary>
        /// Adds the navigation item only when the click hit a data cell. A menu is created when the
        /// grid supplied none, and a separator is drawn when other items already exist.
        /// </summary>
        private void theListView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
            {
            if (e.HitInfo.HitTest == GridHitTest.RowCell)
                {
                if (e.Menu == null)
                    {
                    e.Menu = new GridViewMenu(theListView);
                    }

                e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem("Перейти к этому сведению", theListView_GoToSelectedSubDoc) { BeginGroup = e.Menu.Items.Count > 0 });
                }
            }

        /// <summary>
        /// Shared by the context menu and the double-click handler. A SubDocID of 0 means the row
        /// has no record to select, so nothing happens; DocEditor must be set before this runs.
        /// </summary>
        private void theListView_GoToSelectedSubDoc(object sender, EventArgs e)
            {
            Reestr_2026.TItem dItem = DxGridUtils.GetSelectedRowObject(theListView) as Reestr_2026.TItem;

            if (dItem != null && dItem.SubDocID != 0)
                {
                DocEditor.PfrSide.SelectSubDoc(dItem.SubDocID);
                }
            }

        /// <summary>
        /// The SubDocsCount footer is Custom, so its total is taken from fReestr.SubDocsCount
        /// rather than summed over rows; before any calculation fReestr is null and the value is
        /// left unset.
        /// </summary>
        private void theSummListView_CustomSummaryCalculate(object sender, DevExpress.Data.CustomSummaryEventArgs e)
            {
            if (e.IsTotalSummary)
                {
                GridColumnSummaryItem dItem = e.Item as GridColumnSummaryItem;
                if (dItem != null && dItem.FieldName == "SubDocsCount" && fReestr != null)
                    {
                    e.TotalValueReady = true;
                    e.TotalValue = fReestr.SubDocsCount;
                    }
                }
            }

        /// <summary>
        /// Designer captions carry a trailing digit so repeated captions stay distinct, e.g. "1-й
        /// месяц1" … "1-й месяц5"; this strips that digit in both grids so the user sees the plain
        /// text.
        /// </summary>
        private void RemoveGuideChars()
            {
            foreach (GridColumn dColumn in theListView.Columns)
                {
                RemoveGuideCharsFromColumn(dColumn);
                }

            foreach (GridColumn dColumn in theSummListView.Columns)
                {
                RemoveGuideCharsFromColumn(dColumn);
                }
            }

        /// <summary>
        /// Removes the last character only when the caption has at least 3 characters, ends in
        /// '1'–'6' and the character before it is not a digit. "3-й месяц4" becomes "3-й месяц";
        /// "Кол-во сведений" and "У" are left unchanged, and a caption ending in "12" would keep
        /// its digits.
        /// </summary>
        private void RemoveGuideCharsFromColumn(GridColumn aColumn)
            {
            string dCaption = aColumn.Caption;
            if (Stuff.IsNullOrEmpty(dCaption))
                {
                return;
                }
            if (dCaption.Length < 3)
                {
                return;
                }
            bool dNeedRemove = false;
            char dLastChar = dCaption[dCaption.Length - 1];
            switch (dLastChar)
                {
                    case '1':
                    case '2':
                    case '3':
                    case '4':
                    case '5':
                    case '6':
                        {
                        switch (dCaption[dCaption.Length - 2])
                            {
                            case '0':
                            case '1':
                            case '2':
                            case '3':
                            case '4':
                            case '5':
                            case '6':
                            case '7':
                            case '8':
                            case '9':
                                {
                                break;
                                }
                            default:
                                {
                                dNeedRemove = true;
                                break;
                                }
                            }

                        break;
                        }
                }
            if (dNeedRemove)
                {
                aColumn.Caption = Stuff.Left(dCaption, dCaption.Length - 1);
                }
            }

        /// <summary>
        /// Disposes the designer component container, then the base control, which disposes child
        /// controls.
        /// </summary>
        protected override void Dispose(bool disposing)
            {
            if (disposing && (components != null))
                {
                components.Dispose();
                }
            base.Dispose(disposing);
            }

        /// <summary>
        /// Appends one footer summary item to the column; calling it twice on a column would add
        /// two items.
        /// </summary>
        private static void AddSumSummary(GridColumn aColumn, DevExpress.Data.SummaryItemType aType, string aFieldName, string aFormat)
            {
            aColumn.Summary.AddRange(new GridSummaryItem[] { new GridColumnSummaryItem(aType, aFieldName, aFormat) });
            }

        /// <summary>
        /// Applies the shared money-column layout: two-decimal numeric display, a footer Sum over
        /// the same field in the same format, visible, width 85. The caption passed may carry a
        /// trailing guide digit that RemoveGuideChars strips later.
        /// </summary>
        private static void SetupMoneyColumn(GridColumn aColumn, string aCaption, string aFieldName, string aName)
            {
            aColumn.Caption = aCaption;
            aColumn.DisplayFormat.FormatString = "0.00";
            aColumn.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            aColumn.FieldName = aFieldName;
            aColumn.Name = aName;
            AddSumSummary(aColumn, DevExpress.Data.SummaryItemType.Sum, aFieldName, "{0:0.00}");
            aColumn.Visible = true;
            aColumn.Width = 85;
            }

        /// <summary>
        /// Centers and word-wraps band and column headers so long captions fit, and draws grid
        /// lines in the light control color; used for both grids.
        /// </summary>
        private static void SetupGridAppearance(BandedGridView aView)
            {
            aView.Appearance.BandPanel.Options.UseTextOptions = true;
            aView.Appearance.BandPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            aView.Appearance.BandPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            aView.Appearance.BandPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            aView.Appearance.HeaderPanel.Options.UseTextOptions = true;
            aView.Appearance.HeaderPanel.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            aView.Appearance.HeaderPanel.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
            aView.Appearance.HeaderPanel.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            aView.Appearance.HorzLine.BackColor = System.Drawing.SystemColors.ControlLight;
            aView.Appearance.HorzLine.Options.UseBackColor = true;
            aView.Appearance.VertLine.BackColor = System.Drawing.SystemColors.ControlLight;
            aView.Appearance.VertLine.Options.UseBackColor = true;
            }

        /// <summary>
        /// Both grids are read-only and cannot be filtered, grouped or sorted, so rows keep the
        /// data-source order that the adjacent-row merge in theListView_CellMerge relies on.
        /// </summary>
        private static void SetupGridOptions(BandedGridView aView)
            {
            aView.OptionsBehavior.Editable = false;
            aView.OptionsBehavior.ReadOnly = true;
            aView.OptionsCustomization.AllowFilter = false;
            aView.OptionsCustomization.AllowGroup = false;
            aView.OptionsCustomization.AllowQuickHideColumns = false;
            aView.OptionsCustomization.AllowSort = false;
            }

        /// <summary>
        /// Turns off column, footer and group-panel menus and the auto-filter item, leaving the
        /// row-cell menu built in theListView_PopupMenuShowing.
        /// </summary>
        private static void SetupGridMenuAndView(BandedGridView aView)
            {
            aView.OptionsMenu.EnableColumnMenu = false;
            aView.OptionsMenu.EnableFooterMenu = false;
            aView.OptionsMenu.EnableGroupPanelMenu = false;
            aView.OptionsMenu.ShowAutoFilterRowItem = false;
            }

        /// <summary>
        /// AllowCellMerge must stay true, or the CellMerge handlers are not used. Column auto-width
        /// is off so fixed widths such as 85 for money columns hold and wide grids scroll
        /// horizontally.
        /// </summary>
        private static void SetupGridSelectionAndView(BandedGridView aView)
            {
            aView.OptionsSelection.EnableAppearanceFocusedCell = false;
            aView.OptionsSelection.EnableAppearanceHideSelection = false;
            aView.OptionsView.AllowCellMerge = true;
            aView.OptionsView.ColumnAutoWidth = false;
            aView.OptionsView.ColumnHeaderAutoHeight = DevExpress.Utils.DefaultBoolean.True;
            aView.OptionsView.ShowFooter = true;
            aView.OptionsView.ShowGroupPanel = false;
            }

        /// <summary>
        /// A null caption leaves the band's existing caption in place. Columns are added in
        /// argument order, which sets their order inside the band.
        /// </summary>
        private static void SetupBand(GridBand aBand, string aCaption, string aName, int aVisibleIndex, int aWidth, params BandedGridColumn[] aColumns)
            {
            if (aCaption != null)
                {
                aBand.Caption = aCaption;
                }
            foreach (BandedGridColumn dColumn in aColumns)
                {
                aBand.Columns.Add(dColumn);
                }
            aBand.Name = aName;
            aBand.VisibleIndex = aVisibleIndex;
            aBand.Width = aWidth;
            }

        /// <summary>
        /// Builds both grids. The record grid has an identity band followed by five amount groups,
        /// each split into a three-month band and a totals band. The summary grid has a count band
        /// and five flat amount bands. Field names must match properties of Reestr_2026.TItem and
        /// TSummaryItem, because the grids bind to them by name.
        /// </summary>
        private void InitializeComponent()
            {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReestrBox));
            this.theRecalc = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.theList = new OiBandedGridControl();
            this.theListView = new OiBandedGridView();
            this.gridBand1 = new OiBandedGridBand();
            this.gridBand6 = new OiBandedGridBand();
            this.theColOrderNum = new OiBandedGridColumn();
            this.theColIsCancelling = new OiBandedGridColumn();
            this.theColIsAdjusted = new OiBandedGridColumn();
            this.theColSnils = new OiBandedGridColumn();
            this.theColSurname = new OiBandedGridColumn();
            this.theColName = new OiBandedGridColumn();
            this.theColPatronymic = new OiBandedGridColumn();
            this.theColBirthDate = new OiBandedGridColumn();
            this.theColPassport = new OiBandedGridColumn();
            this.theColTariffCode = new OiBandedGridColumn();
            this.gridBand2 = new OiBandedGridBand();
            this.gridBand7 = new OiBandedGridBand();
            this.theColF1 = new OiBandedGridColumn();
            this.theColF2 = new OiBandedGridColumn();
            this.theColF3 = new OiBandedGridColumn();
            this.gridBand8 = new OiBandedGridBand();
            this.theColFQ = new OiBandedGridColumn();
            this.theColFP = new OiBandedGridColumn();
            this.theColFY = new OiBandedGridColumn();
            this.gridBand20 = new OiBandedGridBand();
            this.gridBand21 = new OiBandedGridBand();
            this.theColG1 = new OiBandedGridColumn();
            this.theColG2 = new OiBandedGridColumn();
            this.theColG3 = new OiBandedGridColumn();
            this.gridBand22 = new OiBandedGridBand();
            this.theColGQ = new OiBandedGridColumn();
            this.theColGP = new OiBandedGridColumn();
            this.theColGY = new OiBandedGridColumn();
            this.gridBand3 = new OiBandedGridBand();
            this.gridBand9 = new OiBandedGridBand();
            this.theColB1 = new OiBandedGridColumn();
            this.theColB2 = new OiBandedGridColumn();
            this.theColB3 = new OiBandedGridColumn();
            this.gridBand10 = new OiBandedGridBand();
            this.theColBQ = new OiBandedGridColumn();
            this.theColBP = new OiBandedGridColumn();
            this.theColBY = new OiBandedGridColumn();
            this.gridBand4 = new OiBandedGridBand();
            this.gridBand11 = new OiBandedGridBand();
            this.theColC1 = new OiBandedGridColumn();
            this.theColC2 = new OiBandedGridColumn();
            this.theColC3 = new OiBandedGridColumn();
            this.gridBand12 = new OiBandedGridBand();
            this.theColCQ = new OiBandedGridColumn();
            this.theColCP = new OiBandedGridColumn();
            this.theColCY = new OiBandedGridColumn();
            this.gridBand5 = new OiBandedGridBand();
            this.gridBand13 = new OiBandedGridBand();
            this.theColT1 = new OiBandedGridColumn();
            this.theColT2 = new OiBandedGridColumn();
            this.theColT3 = new OiBandedGridColumn();
            this.gridBand14 = new OiBandedGridBand();
            this.theColTQ = new OiBandedGridColumn();
            this.theColTP = new OiBandedGridColumn();
            this.theColTY = new OiBandedGridColumn();
            this.theTabs = new DevExpress.XtraTab.XtraTabControl();
            this.theTabSheets = new DevExpress.XtraTab.XtraTabPage();
            this.theTabSummary = new DevExpress.XtraTab.XtraTabPage();
            this.theSummFrame = new DevExpress.XtraEditors.GroupControl();
            this.theDetailByTariffCode = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theSummList = new OiBandedGridControl();
            this.theSummListView = new OiBandedGridView();
            this.theColSumTariff = new OiBandedGridColumn();
            this.theColSumSubDocsCount = new OiBandedGridColumn();
            this.theColSumSubRecsCount = new OiBandedGridColumn();
            this.theSColF1 = new OiBandedGridColumn();
            this.theSColF2 = new OiBandedGridColumn();
            this.theSColF3 = new OiBandedGridColumn();
            this.theSColFQ = new OiBandedGridColumn();
            this.theSColFP = new OiBandedGridColumn();
            this.theSColFY = new OiBandedGridColumn();
            this.theSColB1 = new OiBandedGridColumn();
            this.theSColB2 = new OiBandedGridColumn();
            this.theSColB3 = new OiBandedGridColumn();
            this.theSColBQ = new OiBandedGridColumn();
            this.theSColBP = new OiBandedGridColumn();
            this.theSColBY = new OiBandedGridColumn();
            this.theSColC1 = new OiBandedGridColumn();
            this.theSColC2 = new OiBandedGridColumn();
            this.theSColC3 = new OiBandedGridColumn();
            this.theSColCQ = new OiBandedGridColumn();
            this.theSColCP = new OiBandedGridColumn();
            this.theSColCY = new OiBandedGridColumn();
            this.theSColT1 = new OiBandedGridColumn();
            this.theSColT2 = new OiBandedGridColumn();
            this.theSColT3 = new OiBandedGridColumn();
            this.theSColTQ = new OiBandedGridColumn();
            this.theSColTP = new OiBandedGridColumn();
            this.theSColTY = new OiBandedGridColumn();
            this.theTabOtherSummary = new DevExpress.XtraTab.XtraTabPage();
            this.theOtherSummary = new XWebBrowser();
            this.theSColGY = new OiBandedGridColumn();
            this.theSColGP = new OiBandedGridColumn();
            this.theSColGQ = new OiBandedGridColumn();
            this.theSColG3 = new OiBandedGridColumn();
            this.theSColG2 = new OiBandedGridColumn();
            this.theSColG1 = new OiBandedGridColumn();
            this.gridBand15 = new OiBandedGridBand();
            this.gridBand16 = new OiBandedGridBand();
            this.gridBand23 = new OiBandedGridBand();
            this.gridBand17 = new OiBandedGridBand();
            this.gridBand18 = new OiBandedGridBand();
            this.gridBand19 = new OiBandedGridBand();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theTabs)).BeginInit();
            this.theTabs.SuspendLayout();
            this.theTabSheets.SuspendLayout();
            this.theTabSummary.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theSummFrame)).BeginInit();
            this.theSummFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theDetailByTariffCode.Properties)).BeginInit();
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
            this.labelControl3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.labelControl3.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.labelControl3.Appearance.ForeColor = System.Drawing.Color.FromArgb(0, 0, 192);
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
            this.theList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.theList.Location = new System.Drawing.Point(0, 0);
            this.theList.MainView = this.theListView;
            this.theList.Name = "theList";
            this.theList.Size = new System.Drawing.Size(1136, 569);
            this.theList.TabIndex = 9;
            this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.theListView });
            // 
            // theListView
            // 
            SetupGridAppearance(this.theListView);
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
            this.theListView.Bands.AddRange(new GridBand[] { this.gridBand1, this.gridBand2, this.gridBand20, this.gridBand3, this.gridBand4, this.gridBand5 });
            this.theListView.Columns.AddRange(new BandedGridColumn[] {
                this.theColOrderNum, this.theColIsCancelling, this.theColIsAdjusted, this.theColSnils, this.theColSurname,
                this.theColName, this.theColPatronymic, this.theColBirthDate, this.theColPassport, this.theColTariffCode,
                this.theColF1, this.theColF2, this.theColF3, this.theColFQ, this.theColFP, this.theColFY,
                this.theColG1, this.theColG2, this.theColG3, this.theColGQ, this.theColGP, this.theColGY,
                this.theColB1, this.theColB2, this.theColB3, this.theColBQ, this.theColBP, this.theColBY,
                this.theColC1, this.theColC2, this.theColC3, this.theColCQ, this.theColCP, this.theColCY,
                this.theColT1, this.theColT2, this.theColT3, this.theColTQ, this.theColTP, this.theColTY });
            this.theListView.GridControl = this.theList;
            this.theListView.Name = "theListView";
            SetupGridOptions(this.theListView);
            this.theListView.OptionsFind.AlwaysVisible = true;
            this.theListView.OptionsFind.FindNullPrompt = "Введите фрагмент ФИО, ИНН и т.п. для поиска...";
            SetupGridMenuAndView(this.theListView);
            this.theListView.OptionsPrint.AllowMultilineHeaders = true;
            SetupGridSelectionAndView(this.theListView);
            this.theListView.XShowOiStockPopups = OiGridStockPopup.AddToEnd;
            this.theListView.CellMerge += new CellMergeEventHandler(this.theListView_CellMerge);
            this.theListView.RowClick += new RowClickEventHandler(this.theListView_RowClick);
            this.theListView.PopupMenuShowing += new PopupMenuShowingEventHandler(this.theListView_PopupMenuShowing);
            // 
            // gridBand1
            // 
            this.gridBand1.Children.AddRange(new GridBand[] { this.gridBand6 });
            this.gridBand1.Name = "gridBand1";
            this.gridBand1.RowCount = 2;
            this.gridBand1.VisibleIndex = 0;
            this.gridBand1.Width = 779;
            // 
            // gridBand6
            // 
            SetupBand(this.gridBand6, null, "gridBand6", 0, 779,
                this.theColOrderNum, this.theColIsCancelling, this.theColIsAdjusted, this.theColSnils, this.theColSurname,
                this.theColName, this.theColPatronymic, this.theColBirthDate, this.theColPassport, this.theColTariffCode);
            // 
            // theColOrderNum
            // 
            this.theColOrderNum.Caption = "№ свед";
            this.theColOrderNum.FieldName = "Num";
            this.theColOrderNum.Name = "theColOrderNum";
            AddSumSummary(this.theColOrderNum, DevExpress.Data.SummaryItemType.Custom, "Num", "Итого:");
            this.theColOrderNum.ToolTip = "Порядковый номер сведения";
            this.theColOrderNum.Visible = true;
            // 
            // theColIsCancelling
            // 
            this.theColIsCancelling.AppearanceCell.Options.UseTextOptions = true;
            this.theColIsCancelling.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColIsCancelling.Caption = "Анн.";
            this.theColIsCancelling.FieldName = "IsCancellingStr";
            this.theColIsCancelling.Name = "theColIsCancelling";
            this.theColIsCancelling.ToolTip = "Сведение является аннулирующим";
            this.theColIsCancelling.Visible = true;
            this.theColIsCancelling.Width = 48;
            // 
            // theColIsAdjusted
            // 
            this.theColIsAdjusted.AppearanceCell.Options.UseTextOptions = true;
            this.theColIsAdjusted.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColIsAdjusted.Caption = "У";
            this.theColIsAdjusted.FieldName = "IsAdjustedStr";
            this.theColIsAdjusted.Name = "theColIsAdjusted";
            this.theColIsAdjusted.ToolTip = "Уточнено в более поздних документах";
            this.theColIsAdjusted.Width = 24;
            // 
            // theColSnils
            // 
            this.theColSnils.Caption = "СНИЛС";
            this.theColSnils.FieldName = "Snils";
            this.theColSnils.Name = "theColSnils";
            this.theColSnils.Visible = true;
            this.theColSnils.Width = 102;
            // 
            // theColSurname
            // 
            this.theColSurname.Caption = "Фамилия";
            this.theColSurname.FieldName = "Surname";
            this.theColSurname.Name = "theColSurname";
            this.theColSurname.Visible = true;
            this.theColSurname.Width = 105;
            // 
            // theColName
            // 
            this.theColName.Caption = "Имя";
            this.theColName.FieldName = "Name";
            this.theColName.Name = "theColName";
            this.theColName.Visible = true;
            this.theColName.Width = 98;
            // 
            // theColPatronymic
            // 
            this.theColPatronymic.Caption = "Отчество";
            this.theColPatronymic.FieldName = "Patronymic";
            this.theColPatronymic.Name = "theColPatronymic";
            this.theColPatronymic.Visible = true;
            this.theColPatronymic.Width = 105;
            // 
            // theColBirthDate
            // 
            this.theColBirthDate.AppearanceCell.Options.UseTextOptions = true;
            this.theColBirthDate.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColBirthDate.Caption = "Дата рождения";
            this.theColBirthDate.FieldName = "BirthDate";
            this.theColBirthDate.Name = "theColBirthDate";
            this.theColBirthDate.Visible = true;
            // 
            // theColPassport
            // 
            this.theColPassport.Caption = "Паспортные данные";
            this.theColPassport.FieldName = "Passport";
            this.theColPassport.Name = "theColPassport";
            this.theColPassport.Visible = true;
            this.theColPassport.Width = 110;
            // 
            // theColTariffCode
            // 
            this.theColTariffCode.AppearanceCell.Options.UseTextOptions = true;
            this.theColTariffCode.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColTariffCode.Caption = "Категор./ доп. тариф";
            this.theColTariffCode.FieldName = "TariffCode";
            this.theColTariffCode.Name = "theColTariffCode";
            this.theColTariffCode.Visible = true;
            this.theColTariffCode.Width = 61;
            // 
            // gridBand2
            // 
            this.gridBand2.Caption = "Сумма выплат и иных вознаграждений";
            this.gridBand2.Children.AddRange(new GridBand[] { this.gridBand7, this.gridBand8 });
            this.gridBand2.Name = "gridBand2";
            this.gridBand2.RowCount = 2;
            this.gridBand2.VisibleIndex = 1;
            this.gridBand2.Width = 510;
            SetupBand(this.gridBand7, "стр. 140", "gridBand7", 0, 255, this.theColF1, this.theColF2, this.theColF3);
            SetupMoneyColumn(this.theColF1, "1-й месяц1", "Fees1", "theColF1");
            SetupMoneyColumn(this.theColF2, "2-й месяц1", "Fees2", "theColF2");
            SetupMoneyColumn(this.theColF3, "3-й месяц1", "Fees3", "theColF3");
            SetupBand(this.gridBand8, "по всем категориям", "gridBand8", 1, 255, this.theColFQ, this.theColFP, this.theColFY);
            SetupMoneyColumn(this.theColFQ, "всего за 3 месяца1", "VTotalFeesQ", "theColFQ");
            SetupMoneyColumn(this.theColFP, "всего за прошлые периоды1", "VTotalFeesP", "theColFP");
            SetupMoneyColumn(this.theColFY, "всего с начала года1", "VTotalFeesY", "theColFY");
            // 
            // gridBand20
            // 
            this.gridBand20.Caption = "Сумма выплат, в т.ч. по гражданско-правовым договорам";
            this.gridBand20.Children.AddRange(new GridBand[] { this.gridBand21, this.gridBand22 });
            this.gridBand20.Name = "gridBand20";
            this.gridBand20.RowCount = 2;
            this.gridBand20.VisibleIndex = 2;
            this.gridBand20.Width = 510;
            SetupBand(this.gridBand21, "стр. 141", "gridBand21", 0, 255, this.theColG1, this.theColG2, this.theColG3);
            SetupMoneyColumn(this.theColG1, "1-й месяц", "CivilFees1", "theColG1");
            SetupMoneyColumn(this.theColG2, "2-й месяц", "CivilFees2", "theColG2");
            SetupMoneyColumn(this.theColG3, "3-й месяц", "CivilFees3", "theColG3");
            SetupBand(this.gridBand22, "по всем категориям", "gridBand22", 1, 255, this.theColGQ, this.theColGP, this.theColGY);
            SetupMoneyColumn(this.theColGQ, "всего за 3 месяца", "VTotalCivilFeesQ", "theColGQ");
            SetupMoneyColumn(this.theColGP, "всего за прошлые периоды", "VTotalCivilFeesP", "theColGP");
            SetupMoneyColumn(this.theColGY, "всего с начала года", "VTotalCivilFeesY", "theColGY");
            // 
            // gridBand3
            // 
            this.gridBand3.Caption = "База для исчисления страховых взносов на обязательное пенсионное страхование в пределах предельной величины";
            this.gridBand3.Children.AddRange(new GridBand[] { this.gridBand9, this.gridBand10 });
            this.gridBand3.Name = "gridBand3";
            this.gridBand3.RowCount = 2;
            this.gridBand3.VisibleIndex = 3;
            this.gridBand3.Width = 510;
            SetupBand(this.gridBand9, "стр. 150", "gridBand9", 0, 255, this.theColB1, this.theColB2, this.theColB3);
            SetupMoneyColumn(this.theColB1, "1-й месяц2", "Base1", "theColB1");
            SetupMoneyColumn(this.theColB2, "2-й месяц2", "Base2", "theColB2");
            SetupMoneyColumn(this.theColB3, "3-й месяц2", "Base3", "theColB3");
            SetupBand(this.gridBand10, "по всем категориям", "gridBand10", 1, 255, this.theColBQ, this.theColBP, this.theColBY);
            SetupMoneyColumn(this.theColBQ, "всего за 3 месяца2", "VTotalBaseQ", "theColBQ");
            SetupMoneyColumn(this.theColBP, "всего за прошлые периоды2", "VTotalBaseP", "theColBP");
            SetupMoneyColumn(this.theColBY, "всего с начала года2", "VTotalBaseY", "theColBY");
            // 
            // gridBand4
            // 
            this.gridBand4.Caption = "в том числе по гражданско-правовым договорам";
            this.gridBand4.Children.AddRange(new GridBand[] { this.gridBand11, this.gridBand12 });
            this.gridBand4.Name = "gridBand4";
            this.gridBand4.RowCount = 2;
            this.gridBand4.VisibleIndex = 4;
            this.gridBand4.Width = 510;
            SetupBand(this.gridBand11, "стр. 160", "gridBand11", 0, 255, this.theColC1, this.theColC2, this.theColC3);
            SetupMoneyColumn(this.theColC1, "1-й месяц3", "CivilBase1", "theColC1");
            SetupMoneyColumn(this.theColC2, "2-й месяц3", "CivilBase2", "theColC2");
            SetupMoneyColumn(this.theColC3, "3-й месяц3", "CivilBase3", "theColC3");
            SetupBand(this.gridBand12, "по всем категориям", "gridBand12", 1, 255, this.theColCQ, this.theColCP, this.theColCY);
            SetupMoneyColumn(this.theColCQ, "всего за 3 месяца3", "VTotalCivilBaseQ", "theColCQ");
            SetupMoneyColumn(this.theColCP, "всего за прошлые периоды3", "VTotalCivilBaseP", "theColCP");
            SetupMoneyColumn(this.theColCY, "всего с начала года3", "VTotalCivilBaseY", "theColCY");
            // 
            // gridBand5
            // 
            this.gridBand5.Caption = "Сумма исчисленных страховых взносов с базы исчисления страховых взносов, не превышающих предельную величину";
            this.gridBand5.Children.AddRange(new GridBand[] { this.gridBand13, this.gridBand14 });
            this.gridBand5.Name = "gridBand5";
            this.gridBand5.RowCount = 2;
            this.gridBand5.VisibleIndex = 5;
            this.gridBand5.Width = 510;
            SetupBand(this.gridBand13, "стр. 170", "gridBand13", 0, 255, this.theColT1, this.theColT2, this.theColT3);
            SetupMoneyColumn(this.theColT1, "1-й месяц4", "Tax1", "theColT1");
            SetupMoneyColumn(this.theColT2, "2-й месяц4", "Tax2", "theColT2");
            SetupMoneyColumn(this.theColT3, "3-й месяц4", "Tax3", "theColT3");
            SetupBand(this.gridBand14, "по всем категориям", "gridBand14", 1, 255, this.theColTQ, this.theColTP, this.theColTY);
            SetupMoneyColumn(this.theColTQ, "всего за 3 месяца4", "VTotalTaxQ", "theColTQ");
            SetupMoneyColumn(this.theColTP, "всего за прошлые периоды4", "VTotalTaxP", "theColTP");
            SetupMoneyColumn(this.theColTY, "всего с начала года4", "VTotalTaxY", "theColTY");
            // 
            // theTabs
            // 
            this.theTabs.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.theTabs.Location = new System.Drawing.Point(0, 69);
            this.theTabs.Name = "theTabs";
            this.theTabs.SelectedTabPage = this.theTabSheets;
            this.theTabs.Size = new System.Drawing.Size(1142, 597);
            this.theTabs.TabIndex = 10;
            this.theTabs.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] { this.theTabSheets, this.theTabSummary, this.theTabOtherSummary });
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
            this.theSummFrame.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.theSummFrame.Controls.Add(this.theDetailByTariffCode);
            this.theSummFrame.Controls.Add(this.labelControl1);
            this.theSummFrame.Location = new System.Drawing.Point(0, 0);
            this.theSummFrame.Margin = new System.Windows.Forms.Padding(0);
            this.theSummFrame.Name = "theSummFrame";
            this.theSummFrame.ShowCaption = false;
            this.theSummFrame.Size = new System.Drawing.Size(1136, 46);
            this.theSummFrame.TabIndex = 11;
            // 
            // theDetailByTariffCode
            // 
            this.theDetailByTariffCode.Location = new System.Drawing.Point(143, 14);
            this.theDetailByTariffCode.Name = "theDetailByTariffCode";
            this.theDetailByTariffCode.Properties.Caption = "Коду категории / доптарифа";
            this.theDetailByTariffCode.Size = new System.Drawing.Size(260, 19);
            this.theDetailByTariffCode.TabIndex = 1;
            this.theDetailByTariffCode.CheckedChanged += new System.EventHandler(this.theDetailByTariffCode_CheckedChanged);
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
            this.theSummList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.theSummList.Location = new System.Drawing.Point(0, 46);
            this.theSummList.MainView = this.theSummListView;
            this.theSummList.Margin = new System.Windows.Forms.Padding(0);
            this.theSummList.Name = "theSummList";
            this.theSummList.Size = new System.Drawing.Size(1136, 523);
            this.theSummList.TabIndex = 10;
            this.theSummList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.theSummListView });
            // 
            // theSummListView
            // 
            SetupGridAppearance(this.theSummListView);
            this.theSummListView.Bands.AddRange(new GridBand[] { this.gridBand15, this.gridBand16, this.gridBand23, this.gridBand17, this.gridBand18, this.gridBand19 });
            this.theSummListView.Columns.AddRange(new BandedGridColumn[] {
                this.theColSumTariff, this.theColSumSubDocsCount, this.theColSumSubRecsCount,
                this.theSColF1, this.theSColF2, this.theSColF3, this.theSColFQ, this.theSColFP, this.theSColFY,
                this.theSColG1, this.theSColG2, this.theSColG3, this.theSColGQ, this.theSColGP, this.theSColGY,
                this.theSColB1, this.theSColB2, this.theSColB3, this.theSColBQ, this.theSColBP, this.theSColBY,
                this.theSColC1, this.theSColC2, this.theSColC3, this.theSColCQ, this.theSColCP, this.theSColCY,
                this.theSColT1, this.theSColT2, this.theSColT3, this.theSColTQ, this.theSColTP, this.theSColTY });
            this.theSummListView.GridControl = this.theSummList;
            this.theSummListView.Name = "theSummListView";
            SetupGridOptions(this.theSummListView);
            SetupGridMenuAndView(this.theSummListView);
            SetupGridSelectionAndView(this.theSummListView);
            this.theSummListView.XShowOiStockPopups = OiGridStockPopup.AddToEnd;
            this.theSummListView.CellMerge += new CellMergeEventHandler(this.theSummListView_CellMerge);
            this.theSummListView.CustomSummaryCalculate += new DevExpress.Data.CustomSummaryEventHandler(this.theSummListView_CustomSummaryCalculate);
            // 
            // theColSumTariff
            // 
            this.theColSumTariff.AppearanceCell.Options.UseTextOptions = true;
            this.theColSumTariff.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.theColSumTariff.Caption = "Тип/ Катег./ Тариф";
            this.theColSumTariff.FieldName = "VTariffOrType";
            this.theColSumTariff.Name = "theColSumTariff";
            this.theColSumTariff.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.True;
            this.theColSumTariff.Visible = true;
            this.theColSumTariff.Width = 48;
            // 
            // theColSumSubDocsCount
            // 
            this.theColSumSubDocsCount.AppearanceCell.Options.UseTextOptions = true;
            this.theColSumSubDocsCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theColSumSubDocsCount.Caption = "Кол-во сведений";
            this.theColSumSubDocsCount.FieldName = "SubDocsCount";
            this.theColSumSubDocsCount.Name = "theColSumSubDocsCount";
            AddSumSummary(this.theColSumSubDocsCount, DevExpress.Data.SummaryItemType.Custom, "SubDocsCount", "{0:0}");
            this.theColSumSubDocsCount.ToolTip = "Количество сведений [содержащих указанную категорию или доптариф]";
            this.theColSumSubDocsCount.Visible = true;
            this.theColSumSubDocsCount.Width = 60;
            // 
            // theColSumSubRecsCount
            // 
            this.theColSumSubRecsCount.AppearanceCell.Options.UseTextOptions = true;
            this.theColSumSubRecsCount.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            this.theColSumSubRecsCount.Caption = "Кол-во катег./ тарифов";
            this.theColSumSubRecsCount.FieldName = "SubRecsCount";
            this.theColSumSubRecsCount.Name = "theColSumSubRecsCount";
            AddSumSummary(this.theColSumSubRecsCount, DevExpress.Data.SummaryItemType.Sum, "SubRecsCount", "{0:0}");
            this.theColSumSubRecsCount.ToolTip = "Количество записей с такой категорией или дополнительным тарифом";
            this.theColSumSubRecsCount.Visible = true;
            this.theColSumSubRecsCount.Width = 60;
            // 
            // summary money columns
            // 
            SetupMoneyColumn(this.theSColF1, "1-й месяц1", "Fees1", "theSColF1");
            SetupMoneyColumn(this.theSColF2, "2-й месяц1", "Fees2", "theSColF2");
            SetupMoneyColumn(this.theSColF3, "3-й месяц1", "Fees3", "theSColF3");
            SetupMoneyColumn(this.theSColFQ, "всего за три месяца1", "VFeesQ", "theSColFQ");
            SetupMoneyColumn(this.theSColFP, "всего за прошлые периоды1", "FeesPast", "theSColFP");
            SetupMoneyColumn(this.theSColFY, "всего с начала года1", "VFeesY", "theSColFY");
            SetupMoneyColumn(this.theSColB1, "1-й месяц2", "Base1", "theSColB1");
            SetupMoneyColumn(this.theSColB2, "2-й месяц2", "Base2", "theSColB2");
            SetupMoneyColumn(this.theSColB3, "3-й месяц2", "Base3", "theSColB3");
            SetupMoneyColumn(this.theSColBQ, "всего за три месяца2", "VBaseQ", "theSColBQ");
            SetupMoneyColumn(this.theSColBP, "всего за прошлые периоды2", "BasePast", "theSColBP");
            SetupMoneyColumn(this.theSColBY, "всего с начала года2", "VBaseY", "theSColBY");
            SetupMoneyColumn(this.theSColC1, "1-й месяц3", "CivilBase1", "theSColC1");
            SetupMoneyColumn(this.theSColC2, "2-й месяц3", "CivilBase2", "theSColC2");
            SetupMoneyColumn(this.theSColC3, "3-й месяц3", "CivilBase3", "theSColC3");
            SetupMoneyColumn(this.theSColCQ, "всего за три месяца3", "VCivilBaseQ", "theSColCQ");
            SetupMoneyColumn(this.theSColCP, "всего за прошлые периоды3", "CivilBasePast", "theSColCP");
            SetupMoneyColumn(this.theSColCY, "всего с начала года3", "VCivilBaseY", "theSColCY");
            SetupMoneyColumn(this.theSColT1, "1-й месяц4", "Tax1", "theSColT1");
            SetupMoneyColumn(this.theSColT2, "2-й месяц4", "Tax2", "theSColT2");
            SetupMoneyColumn(this.theSColT3, "3-й месяц4", "Tax3", "theSColT3");
            SetupMoneyColumn(this.theSColTQ, "всего за три месяца4", "VTaxQ", "theSColTQ");
            SetupMoneyColumn(this.theSColTP, "всего за прошлые периоды4", "TaxPast", "theSColTP");
            SetupMoneyColumn(this.theSColTY, "всего с начала года4", "VTaxY", "theSColTY");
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
            this.theOtherSummary.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.theOtherSummary.IsWebBrowserContextMenuEnabled = false;
            this.theOtherSummary.Location = new System.Drawing.Point(3, 3);
            this.theOtherSummary.MinimumSize = new System.Drawing.Size(20, 20);
            this.theOtherSummary.Name = "theOtherSummary";
            this.theOtherSummary.Size = new System.Drawing.Size(1130, 563);
            this.theOtherSummary.TabIndex = 1;
            this.theOtherSummary.WebBrowserShortcutsEnabled = false;
            // 
            // summary civil fee columns
            // 
            SetupMoneyColumn(this.theSColGY, "всего с начала года5", "VCivilFeesY", "theSColGY");
            SetupMoneyColumn(this.theSColGP, "всего за прошлые периоды5", "CivilFeesPast", "theSColGP");
            SetupMoneyColumn(this.theSColGQ, "всего за три месяца5", "VCivilFeesQ", "theSColGQ");
            SetupMoneyColumn(this.theSColG3, "3-й месяц5", "CivilFees3", "theSColG3");
            SetupMoneyColumn(this.theSColG2, "2-й месяц5", "CivilFees2", "theSColG2");
            SetupMoneyColumn(this.theSColG1, "1-й месяц5", "CivilFees1", "theSColG1");
            // 
            // summary bands
            // 
            SetupBand(this.gridBand15, null, "gridBand15", 0, 168,
                this.theColSumTariff, this.theColSumSubDocsCount, this.theColSumSubRecsCount);
            this.gridBand15.RowCount = 2;
            SetupBand(this.gridBand16, "Сумма выплат и иных вознаграждений (140)", "gridBand16", 1, 510,
                this.theSColF1, this.theSColF2, this.theSColF3, this.theSColFQ, this.theSColFP, this.theSColFY);
            this.gridBand16.RowCount = 2;
            SetupBand(this.gridBand23, "в том числе по гражданско-правовым договорам (141)", "gridBand23", 2, 510,
                this.theSColG1, this.theSColG2, this.theSColG3, this.theSColGP, this.theSColGQ, this.theSColGY);
            this.gridBand23.RowCount = 2;
            SetupBand(this.gridBand17, "База для исчисления страховых взносов на обязательное пенсионное страхование в пределах предельной величины (150)", "gridBand17", 3, 510,
                this.theSColB1, this.theSColB2, this.theSColB3, this.theSColBQ, this.theSColBP, this.theSColBY);
            this.gridBand17.RowCount = 2;
            SetupBand(this.gridBand18, "в том числе по гражданско-правовым договорам (160)", "gridBand18", 4, 510,
                this.theSColC1, this.theSColC2, this.theSColC3, this.theSColCQ, this.theSColCP, this.theSColCY);
            this.gridBand18.RowCount = 2;
            SetupBand(this.gridBand19, "Сумма исчисленных страховых взносов с базы исчисления страховых взносов, не превышающих предельную величину (170)", "gridBand19", 5, 510,
                this.theSColT1, this.theSColT2, this.theSColT3, this.theSColTQ, this.theSColTP, this.theSColTY);
            this.gridBand19.RowCount = 2;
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
            ((System.ComponentModel.ISupportInitialize)(this.theDetailByTariffCode.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSummList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theSummListView)).EndInit();
            this.theTabOtherSummary.ResumeLayout(false);
            this.ResumeLayout(false);
            }
        }
    }
