/*
 * A DevExpress user control that shows document items in a grid, with an optional check column and
 * an optional bottom bar of buttons that check or uncheck items in bulk. The EnColumnSet level
 * decides which columns are visible, and SetItems can compute that level from what the documents
 * have in common. While BeginInit/EndInit is open, layout and sizing requests are only flagged,
 * and EndInit replays them once. Check changes coming from the grid are re-raised as
 * OnCheckedChanged and refresh the "checked / total" label.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;

using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;

using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Common.Controls {
    public partial class OiDocListControl : DevExpress.XtraEditors.XtraUserControl, System.ComponentModel.ISupportInitialize {
        /// <summary>
        /// Numeric order matters: a higher value shows more columns, and MaxOf compares the raw
        /// numbers. None, Doc and Period produce the same visible columns in RebuildLayout.
        /// </summary>
        public enum EnColumnSet { None = 0, Doc = 2, Period = 3, AccStream = 4, Taxpayer = 5, MainOrg = 6 }

        /// <summary>
        /// These three settings back the public properties below; each setter calls RebuildLayout
        /// only when the value actually changes.
        /// </summary>
        EnColumnSet fColumnSet = EnColumnSet.None;
        bool fAllowChecks = false;
        bool fButtonsVisible = false;

        #region ISupportInitialize members
        /// <summary>
        /// fIsInit is true between BeginInit and EndInit; fIsInitDeferred records that
        /// RebuildLayout or RecalcSizes was asked for during that window and skipped.
        /// </summary>
        bool fIsInit = false;
        bool fIsInitDeferred = false;
        /// <summary>
        /// Clears any stale deferred flag so only requests made inside this init window are
        /// replayed.
        /// </summary>
        public void BeginInit() {
            fIsInit = true;
            fIsInitDeferred = false;
        }
        /// <summary>
        /// If nothing was deferred, EndInit only clears the flag. Otherwise one RebuildLayout
        /// (which also runs RecalcSizes) plus a counter refresh stands in for all the skipped
        /// calls.
        /// </summary>
        public void EndInit() {
            fIsInit = false;
            if (fIsInitDeferred) {
                fIsInitDeferred = false;
                RebuildLayout();
                RefreshCheckedInfo();
            }
        }
        #endregion

        #region public properties
        /// <summary>
        /// Assigning the current value is a no-op; a new value rebuilds the layout at once, or
        /// defers it during init.
        /// </summary>
        public EnColumnSet XColumnSet {
            get { return fColumnSet; }
            set {
                if (fColumnSet != value) {
                    fColumnSet = value;
                    RebuildLayout();
                }
            }
        }
        public bool XAllowChecks {
            get { return fAllowChecks; }
            set {
                if (fAllowChecks != value) {
                    fAllowChecks = value;
                    RebuildLayout();
                }
            }
        }
        public bool XButtonsVisible {
            get { return fButtonsVisible; }
            set {
                if (fButtonsVisible != value) {
                    fButtonsVisible = value;
                    RebuildLayout();
                }
            }
        }
        #endregion

        public event EventHandler OnCheckedChanged;

        /// <summary>
        /// PostInitialize runs after InitializeComponent so the grid is already fully built.
        /// RefreshCheckedInfo then replaces the label's design-time text. RebuildLayout is not
        /// called here, so the designer's column and bottom-frame visibility stay in place until a
        /// property setter changes a value.
        /// </summary>
        public OiDocListControl() {
            InitializeComponent();
            theList.PostInitialize();
            RefreshCheckedInfo();
        }

        /// <summary>
        /// When aCalcColumnsSet is true, the column set is derived from the items' documents and
        /// never drops below aMinimumColumnSet. For example, documents that share both acc stream
        /// and period give Doc (2); with a minimum of Period (3), MaxOf returns Period. The column
        /// set is assigned before the items reach the grid, so the columns are already in place
        /// when the rows appear.
        /// </summary>
        public void SetItems(List<OiDocListItem> aItems, bool aCalcColumnsSet, EnColumnSet aMinimumColumnSet = EnColumnSet.Doc) {
            if (aCalcColumnsSet) {
                List<DocSlot> lDocs = aItems.Select(x => x.Doc).ToList();
                XColumnSet = MaxOf(CalculateColumnsSet(lDocs), aMinimumColumnSet);
            }
            theList.SetItems(aItems);
            RefreshCheckedInfo();
        }

        // Properties
        private OiDocListItem GetItemByRowHandle(int aRowHandle) {
            return (OiDocListItem)theListView.GetRow(aRowHandle);
        }

        // Events
        private void RaiseOnCheckedChanged() {
            // Raises the event only if there are subscribers.
            if (OnCheckedChanged != null)
                OnCheckedChanged(this, EventArgs.Empty);
        }


        // Public methods
        public int CheckedCount() {
            return theList.CheckedCount();
        }
        public IEnumerable<OiDocListItem> GetCheckedItems() {
            return theList.GetCheckedItems();
        }
        /// <summary>
        /// The Select projection is lazy, so the grid's checked items are read when the result is
        /// enumerated, not when this method returns.
        /// </summary>
        public IEnumerable<DocSlot> GetCheckedDocs() {
            return theList.GetCheckedItems().Select(x => x.Doc);
        }

        // Private methods
        private void RebuildLayout() {
            // During init this only marks the rebuild as deferred. Columns are looked up by
            // FieldName, so these strings must match the designer's FieldName values.
            if (fIsInit) {
                fIsInitDeferred = true;
                return;
            }
            // BeginUpdate/EndUpdate batch all the visibility changes into a single repaint.
            theListView.BeginUpdate();
            switch (fColumnSet) {
                case EnColumnSet.None:
                case EnColumnSet.Doc:
                    theListView.Columns["Checked"].Visible = fAllowChecks;
                    theListView.Columns["DocName"].Visible = true;
                    theListView.Columns["InstanceNum"].Visible = true;
                    theListView.Columns["AdjustNum"].Visible = true;
                    theListView.Columns["PeriodName"].Visible = true;
                    theListView.Columns["Inn"].Visible = true;
                    theListView.Columns["Kpp"].Visible = true;
                    theListView.Columns["OrgName"].Visible = false;
                    theListView.Columns["AccStream"].Visible = false;
                    theListView.Columns["Contora"].Visible = false;
                    theListView.Columns["MainOrg"].Visible = false;
                    break;
                case EnColumnSet.Period:
                    theListView.Columns["Checked"].Visible = fAllowChecks;
                    theListView.Columns["DocName"].Visible = true;
                    theListView.Columns["InstanceNum"].Visible = true;
                    theListView.Columns["AdjustNum"].Visible = true;
                    theListView.Columns["PeriodName"].Visible = true;
                    theListView.Columns["Inn"].Visible = true;
                    theListView.Columns["Kpp"].Visible = true;
                    theListView.Columns["OrgName"].Visible = false;
                    theListView.Columns["AccStream"].Visible = false;
                    theListView.Columns["Contora"].Visible = false;
                    theListView.Columns["MainOrg"].Visible = false;
                    break;
                case EnColumnSet.AccStream:
                    theListView.Columns["Checked"].Visible = fAllowChecks;
                    theListView.Columns["DocName"].Visible = true;
                    theListView.Columns["InstanceNum"].Visible = true;
                    theListView.Columns["AdjustNum"].Visible = true;
                    theListView.Columns["PeriodName"].Visible = true;
                    theListView.Columns["Inn"].Visible = true;
                    theListView.Columns["Kpp"].Visible = true;
                    theListView.Columns["OrgName"].Visible = false;
                    theListView.Columns["AccStream"].Visible = true;
                    theListView.Columns["Contora"].Visible = true;
                    theListView.Columns["MainOrg"].Visible = false;
                    break;
                case EnColumnSet.Taxpayer:
                    theListView.Columns["Checked"].Visible = fAllowChecks;
                    theListView.Columns["DocName"].Visible = true;
                    theListView.Columns["InstanceNum"].Visible = true;
                    theListView.Columns["AdjustNum"].Visible = true;
                    theListView.Columns["PeriodName"].Visible = true;
                    theListView.Columns["Inn"].Visible = true;
                    theListView.Columns["Kpp"].Visible = true;
                    theListView.Columns["OrgName"].Visible = true;
                    theListView.Columns["AccStream"].Visible = true;
                    theListView.Columns["Contora"].Visible = true;
                    theListView.Columns["MainOrg"].Visible = false;
                    break;
                case EnColumnSet.MainOrg:
                    theListView.Columns["Checked"].Visible = fAllowChecks;
                    theListView.Columns["DocName"].Visible = true;
                    theListView.Columns["InstanceNum"].Visible = true;
                    theListView.Columns["AdjustNum"].Visible = true;
                    theListView.Columns["PeriodName"].Visible = true;
                    theListView.Columns["Inn"].Visible = true;
                    theListView.Columns["Kpp"].Visible = true;
                    theListView.Columns["OrgName"].Visible = true;
                    theListView.Columns["AccStream"].Visible = true;
                    theListView.Columns["Contora"].Visible = true;
                    theListView.Columns["MainOrg"].Visible = true;
                    break;
            }
            // Renumbers VisibleIndex in collection order so visible columns sit next to each other
            // with no gaps. Example: AccStream with checks off gives DocName 0, InstanceNum 1,
            // AdjustNum 2, PeriodName 3, Inn 4, Kpp 5, AccStream 6, Contora 7.
            int i = 0;
            foreach (GridColumn lCol in theListView.Columns)
                if (lCol.Visible) {
                    lCol.VisibleIndex = i;
                    i++;
                }
            theListView.EndUpdate();
            theBottomFrame.Visible = fButtonsVisible;
            RecalcSizes();
        }
        /// <summary>
        /// Subscribers are notified first, and the counter label is updated afterwards.
        /// </summary>
        private void theList_OnCheckedChanged(object sender, EventArgs e) {
            RaiseOnCheckedChanged();
            RefreshCheckedInfo();
        }
        /// <summary>
        /// Deferred during init, in the same way as RebuildLayout. Without buttons, the grid fills
        /// the whole control. With buttons, the frame keeps its own height and is pinned to the
        /// bottom edge, and the grid takes the rest. Example: at 900×353 with a 63-pixel frame, the
        /// frame starts at y=290 and the grid is 290 pixels high.
        /// </summary>
        private void RecalcSizes() {
            if (fIsInit) {
                fIsInitDeferred = true;
                return;
            }
            if (fButtonsVisible == false) {
                theList.Size = this.Size;
            }
            else {
                theBottomFrame.SetBounds(0, this.Height - theBottomFrame.Height, this.Width, theBottomFrame.Height);
                theList.SetBounds(0, 0, this.Width, this.Height - theBottomFrame.Height);
            }
        }
        private void OiDocListControl_Resize(object sender, EventArgs e) {
            RecalcSizes();
        }


        // Event Handlers
        private void theListView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
            Image lImage = null;
            // DocName
            if (e.Column.FieldName == "DocName") {
                if (e.RowHandle >= 0) {
                    OiDocListItem lItem = (OiDocListItem)theListView.GetRow(e.RowHandle);
                    if (lItem != null) {
                        lImage = lItem.Doc.GetImage(EnImageSize.x16, EnImageFlags.None);
                        if (lImage != null) {
                            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo lCell = e.Cell as DevExpress.XtraGrid.Views.Grid.ViewInfo.GridCellInfo;
                            DevExpress.XtraEditors.ViewInfo.TextEditViewInfo lCellViewInfo = lCell.ViewInfo as DevExpress.XtraEditors.ViewInfo.TextEditViewInfo;
                            if (lCellViewInfo != null) {
                                lCellViewInfo.ContextImage = lImage;
                                lCellViewInfo.CalcViewInfo();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// The label is blank only for an empty list. Otherwise it reads checked and total counts
        /// joined by non-breaking spaces around the slash, so the text cannot wrap at the slash.
        /// Example: 3 of 10 gives "Отмечено: 3 / 10".
        /// </summary>
        private void RefreshCheckedInfo() {
            int lCount = theList.AllCount();
            int lChecked = theList.CheckedCount();
            if (lCount == 0 && lChecked == 0) {
                theInfo.Text = "";
            }
            else {
                theInfo.Text = "Отмечено: " + lChecked.ToString() + "\u00a0/\u00a0" + lCount.ToString();
            }
        }
        /// <summary>
        /// Returns whichever value is numerically larger. For example, Doc (2) and Taxpayer (5)
        /// give Taxpayer.
        /// </summary>
        private static EnColumnSet MaxOf(EnColumnSet aValue1, EnColumnSet aValue2) {
            int ov1 = (int)aValue1;
            int ov2 = (int)aValue2;
            int lMax = Math.Max(ov1, ov2);
            return (EnColumnSet)lMax;
        }


        #region Buttons Event Handlers
        /// <summary>
        /// The two general buttons apply to every item. The colour pairs below check or uncheck
        /// only items whose document Status matches the named value.
        /// </summary>
        private void theCheckAll_Click(object sender, EventArgs e) {
            theList.CheckAll(true);
        }
        private void theUncheckAll_Click(object sender, EventArgs e) {
            theList.CheckAll(false);
        }
        private void theCheckRed_Click(object sender, EventArgs e) {
            theList.CheckWhere(true, x => x.Doc.Status == EnDocStatus.InWorking);
        }
        private void theUncheckRed_Click(object sender, EventArgs e) {
            theList.CheckWhere(false, x => x.Doc.Status == EnDocStatus.InWorking);
        }
        private void theCheckGreen_Click(object sender, EventArgs e) {
            theList.CheckWhere(true, x => x.Doc.Status == EnDocStatus.Completed);
        }
        private void theUncheckGreen_Click(object sender, EventArgs e) {
            theList.CheckWhere(false, x => x.Doc.Status == EnDocStatus.Completed);
        }
        private void theCheckBlue_Click(object sender, EventArgs e) {
            theList.CheckWhere(true, x => x.Doc.Status == EnDocStatus.Delivered);
        }
        private void theUncheckBlue_Click(object sender, EventArgs e) {
            theList.CheckWhere(false, x => x.Doc.Status == EnDocStatus.Delivered);
        }
        /// <summary>
        /// The Arch pair selects items by the document's IsCorrected() result instead of by Status.
        /// </summary>
        private void theCheckArch_Click(object sender, EventArgs e) {
            theList.CheckWhere(true, x => x.Doc.IsCorrected());
        }
        private void theUncheckArch_Click(object sender, EventArgs e) {
            theList.CheckWhere(false, x => x.Doc.IsCorrected());
        }
        #endregion


        #region public static methods
        /// <summary>
        /// The tests run in order, and the first match wins; the more the documents have in common,
        /// the lower the resulting set. A shared acc stream gives Doc, or Period if the period
        /// differs. Otherwise a shared taxpayer gives AccStream, a shared main-org group gives
        /// Taxpayer, and anything else gives MainOrg, which shows every column.
        /// </summary>
        public static EnColumnSet CalculateColumnsSet(IEnumerable<DocSlot> aDocs) {
            if (DocSlot.DocsList_HasCommonAccStream(aDocs))
                return DocSlot.DocsList_HasCommonPeriod(aDocs) ? EnColumnSet.Doc : EnColumnSet.Period;
            if (DocSlot.DocsList_HasCommonTaxpayer(aDocs))
                return EnColumnSet.AccStream;
            if (DocSlot.DocsList_HasCommonMainOrgGroup(aDocs))
                return EnColumnSet.Taxpayer;
            return EnColumnSet.MainOrg;
        }
        #endregion
    }
}
