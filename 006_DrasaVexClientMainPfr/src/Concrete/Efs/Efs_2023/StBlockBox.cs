/*
 * A WinForms editor for a StBlockRec that flattens its StageRecs and their LhotaRecs into one grid
 * and edits the selected pair in the embedded StageBox and LhotaBox. When a record arrives,
 * RebuildList fills fRows from Record.StageRecs. A focus change then runs SelectedRowChanged and
 * SetCurrentStageAndLhota, which commit the outgoing child editor and load the new records into
 * the child boxes. The add, delete and move handlers change the domain lists and fRows together
 * and keep each TRow.Index equal to its position. Date buttons use the report period from
 * GetWholePeriod, clipped by a dismiss date fetched once per person or record by GetDismissDate.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;


namespace DrasaVex.Client.Main.Pfr.Concrete.Efs.Efs_2023
{
    [ToolboxItem(true)]
    internal class StBlockBox : StBlockBox_Base
    {
        protected bool fIsOptions = false;
        protected bool fIsTd = false;
        public event PropertyChangedEventHandler ListingPropertyChanged;
        /// <summary>
        /// Cached result of GetDismissDate; it is only meaningful while fIsDismissInfoCalculated is
        /// true.
        /// </summary>
        private DateTime? fDismissDate = null;
        protected Guid? fPersonID = null;
        private bool fIsDismissInfoCalculated = false;
        /// <summary>
        /// The StageRec and LhotaRec now shown in theStage and theLhota. Only
        /// SetCurrentStageAndLhota assigns them, so they always match the child boxes' records.
        /// </summary>
        protected StageRec fCurrStageRec;
        protected LhotaRec fCurrLhotaRec;
        /// <summary>
        /// Grid rows reused in place by RebuildList. Each TRow.Index must equal the row's position,
        /// because AddLhota uses Index as an insert position.
        /// </summary>
        private readonly BindingList<TRow> fRows = new BindingList<TRow>();

        private IContainer components;
        private BindingSource theRecordBS;
        private BindingSource theControlBS;
        private GridControl theList;
        private GridView theListView;
        private GridColumn gridColumn1;
        private GridColumn gridColumn2;
        private GridColumn gridColumn3;
        private GridColumn gridColumn4;
        private GridColumn gridColumn5;
        private GridColumn gridColumn6;
        private GridColumn gridColumn7;
        private GroupControl theStageFrame;
        private StageBox theStage;
        private SimpleButton theAddStage;
        private LabelControl labelControl1;
        private SimpleButton theDeleteStage;
        private SimpleButton theMoveUpStage;
        private SimpleButton theMoveDownStage;
        private SimpleButton theMoveDownLhota;
        private SimpleButton theMoveUpLhota;
        private SimpleButton theDeleteLhota;
        private LabelControl labelControl2;
        private SimpleButton theAddLhota;
        private GroupControl theLhotaFrame;
        private LhotaBox theLhota;
        private SimpleButton theWholePeriodStage;
        private SimpleButton theToEndStage;
        private GroupControl theStagesFrame;

        /// <summary>
        /// The grid is bound to fRows once, here. Later changes go through BindingList add, insert,
        /// remove and ResetItem calls, so the grid updates without being rebound.
        /// </summary>
        public StBlockBox() {
            InitializeComponent();
            theList.DataSource = fRows;
            CorrectDataBindingMode();
            RegisterBindSources(theControlBS, theRecordBS);
            RegisterChildBox(theStage, true);
            RegisterChildBox(theLhota, true);
            NeedPropertyChangedEvent = true;
        }

        protected override void Dispose(bool aDisposing) {
            if (aDisposing && (components != null)) {
                components.Dispose();
            }

            base.Dispose(aDisposing);
        }

        protected override void PrepareSelfControls() {
            RefreshControls();
        }

        /// <summary>
        /// Clearing the dismiss cache makes the next date calculation query again for the new
        /// record. SelectedRowChanged then loads the first row, which RebuildList focused, into the
        /// child boxes before the buttons are refreshed.
        /// </summary>
        protected override void OnRecordChanged(StBlockRec aValue) {
            fIsDismissInfoCalculated = false;
            if (aValue != null) {
                RebuildList();
            }
            else {
                RebuildList();
            }
            SelectedRowChanged();
            RefreshControls();
            base.OnRecordChanged(aValue);
        }

        protected override void OnIsReadOnlyChanged() {
            // Задаем в базовом классе
            base.OnIsReadOnlyChanged();
        }

        protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e) {
            base.OnRecordPropertyChanged(e);

        }

        /// <summary>
        /// Changing the person drops the cached dismiss date, so the next GetDismissDate call
        /// queries for the new person.
        /// </summary>
        public Guid? PersonID {
            get { return fPersonID; }
            set {
                fPersonID = value;
                fIsDismissInfoCalculated = false;
                fDismissDate = null;
            }
        }

        public void SetFormInfo(bool aIsTd, bool aIsOptions) {
            fIsTd = aIsTd;
            fIsOptions = aIsOptions;
        }

        /// <summary>
        /// Button states follow the current selection. For example, with a stage selected but no
        /// LhotaRec, the LhotaRec frame is visible but theLhota and its delete and move buttons are
        /// hidden or disabled. With no Record the method returns before changing anything, so
        /// controls keep their previous state.
        /// </summary>
        private void RefreshControls() {
            if (Record == null) {
                return;
            }
            theStage.Visible = (fCurrStageRec != null);
            theToEndStage.Visible = (fCurrStageRec != null);
            theToEndStage.Enabled = !IsReadOnly;
            theWholePeriodStage.Visible = (fCurrStageRec != null);
            theWholePeriodStage.Enabled = !IsReadOnly;
            theAddStage.Enabled = !IsReadOnly;
            theDeleteStage.Enabled = ((!IsReadOnly) && (fCurrStageRec != null));
            theMoveUpStage.Enabled = ((!IsReadOnly) && (fCurrStageRec != null));
            theMoveDownStage.Enabled = ((!IsReadOnly) && (fCurrStageRec != null));
            theLhotaFrame.Visible = (fCurrStageRec != null);
            theLhota.Visible = (fCurrLhotaRec != null);
            theAddLhota.Enabled = !IsReadOnly;
            theDeleteLhota.Enabled = ((!IsReadOnly) && (fCurrStageRec != null) && (fCurrLhotaRec != null));
            theMoveUpLhota.Enabled = ((!IsReadOnly) && (fCurrStageRec != null) && (fCurrLhotaRec != null));
            theMoveDownLhota.Enabled = ((!IsReadOnly) && (fCurrStageRec != null) && (fCurrLhotaRec != null));
        }

        private void theListView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e) {
            SelectedRowChanged();
        }

        private void theListView_SelectionChanged(object sender, SelectionChangedEventArgs e) {
        }

        private void RebuildList() {
            RebuildList(null);
        }

        /// <summary>
        /// Rebuilds fRows from Record while reusing existing TRow objects. Each stage gets a root
        /// row that carries its first LhotaRec, and each further LhotaRec gets its own non-root
        /// row. Example: stage A with L1, L2 and stage B with none gives rows 0 A-root/L1, 1 A/L2,
        /// 2 B-root/null. vRowIndex ends at 2, so fRows is cut to 3 rows. After the rebuild, the
        /// first row matching aFindAndSelect is selected, or row 0 when no predicate is given.
        /// </summary>
        private void RebuildList(Predicate<TRow> aFindAndSelect) {
            int vFindIndex = -1;
            // The current records are cleared first, so the child editors commit and let go of
            // their records before the rows they came from are rewritten.
            SetCurrentStageAndLhota(null, null);
            theList.BeginUpdate();
            try {
                if (Record != null) {
                    int vRowIndex;
                    vRowIndex = -1;
                    foreach (StageRec xStage in Record.StageRecs) {
                        vRowIndex++;
                        NeedsRowNum(vRowIndex);
                        fRows[vRowIndex].Index = vRowIndex;
                        fRows[vRowIndex].Stage = xStage;
                        fRows[vRowIndex].IsStageRoot = true;
                        fRows[vRowIndex].Lhota = null;
                        Boolean vIsFirst = true;
                        foreach (LhotaRec xLhota in xStage.LhotaRecs) {
                            if (vIsFirst) {
                                vIsFirst = false;
                            }
                            else {
                                vRowIndex++;
                                NeedsRowNum(vRowIndex);
                                fRows[vRowIndex].Index = vRowIndex;
                                fRows[vRowIndex].Stage = xStage;
                                fRows[vRowIndex].IsStageRoot = false;
                            }
                            fRows[vRowIndex].Lhota = xLhota;
                        }
                    }
                    // With no stages vRowIndex stays -1, so this loop removes every row.
                    while (fRows.Count > (vRowIndex + 1)) {
                        fRows.RemoveAt(fRows.Count - 1);
                    }
                }
                else {
                    fRows.Clear();
                }
                if (aFindAndSelect != null) {
                    for (int i = 0; i < fRows.Count; i++) {
                        if (aFindAndSelect(fRows[i])) {
                            vFindIndex = i;
                            break;
                        }
                    }
                    if (vFindIndex >= 0) {
                        DxGridUtils.SetSelectedRowDataSourceIndex(theListView, vFindIndex);
                    }
                }
                else {
                    DxGridUtils.SetSelectedRowDataSourceIndex(theListView, 0);
                }
            }
            finally {
                theList.EndUpdate();
            }
            RefreshControls();
        }

        /// <summary>
        /// Grows fRows with blank rows until index dRowNum exists. It never shrinks the list.
        /// </summary>
        private void NeedsRowNum(int dRowNum) {
            while (dRowNum >= fRows.Count) {
                fRows.Add(new TRow());
            }
        }

        /// <summary>
        /// Renumbers every row after an insert or remove, so that Index again equals position.
        /// </summary>
        private void RecalcRowsIndexes() {
            int vRowIndex = -1;
            foreach (TRow xRow in fRows) {
                vRowIndex++;
                xRow.Index = vRowIndex;
            }
        }

        /// <summary>
        /// Each side is switched only when the reference differs, so the editor is not reloaded for
        /// the same record. The outgoing record is committed first, unless the control is
        /// read-only. The field is nulled while the child box's Record is assigned, so any code
        /// running during that assignment sees no current record.
        /// </summary>
        private void SetCurrentStageAndLhota(StageRec aStage, LhotaRec aLhota) {
            if (!ReferenceEquals(aStage, fCurrStageRec)) {
                if ((fCurrStageRec != null) && (!IsReadOnly)) {
                    theStage.CommitEditing();
                }
                fCurrStageRec = null;
                theStage.Record = aStage;
                fCurrStageRec = aStage;
            }
            if (!ReferenceEquals(aLhota, fCurrLhotaRec)) {
                if ((fCurrLhotaRec != null) && (!IsReadOnly)) {
                    theLhota.CommitEditing();
                }
                fCurrLhotaRec = null;
                theLhota.Record = aLhota;
                fCurrLhotaRec = aLhota;
            }
            RefreshControls();
        }

        /// <summary>
        /// Reads the focused grid row and pushes its Stage and Lhota into the child boxes. With no
        /// focused row, both editors are cleared.
        /// </summary>
        private void SelectedRowChanged() {
            var vRow = DxGridUtils.GetSelectedRowObject(theListView) as TRow;
            if (vRow == null) {
                SetCurrentStageAndLhota(null, null);
                return;
            }
            SetCurrentStageAndLhota(vRow.Stage, vRow.Lhota);
        }

        /// <summary>
        /// Walks back from aIndex to the nearest root row of the stage block that contains it.
        /// Example: with rows A-root, A, A, B-root, index 2 returns row 0. Out-of-range indexes
        /// return null.
        /// </summary>
        private TRow GetRootStageRow(int aIndex) {
            if ((aIndex < 0) || (aIndex >= fRows.Count)) {
                return null;
            }
            for (int i = aIndex; i >= 0; i--) {
                if (fRows[i].IsStageRoot) {
                    return fRows[i];
                }
            }
            return null;
        }

        /// <summary>
        /// FillNewStage runs before the row is appended, so it still sees the old last row when it
        /// proposes the begin date. The new row's Index is fRows.Count, taken before the add, which
        /// keeps Index equal to position.
        /// </summary>
        private void AddStage(bool aSetFocus) {
            if (Record == null) {
                return;
            }
            StageRec vNewStage = new StageRec();
            FillNewStage(vNewStage);
            Record.StageRecs.Add(vNewStage);
            fRows.Add(new TRow {
                              Index = fRows.Count,
                              Stage = vNewStage,
                              IsStageRoot = true,
                              Lhota = null
                          });
            if (aSetFocus) {
                DxGridUtils.SetSelectedRowDataSourceIndex(theListView, fRows.Count - 1);
            }
        }

        /// <summary>
        /// Proposes BegDate as the day after the last row's stage EndDate, or as the start of the
        /// whole period when there are no rows. The end of the whole period is first pulled back to
        /// the dismiss date when that date lies inside it. Example: the last stage ends on
        /// 2023-03-31, so the begin is 2023-04-01. A proposal past the whole end or the dismiss
        /// date becomes null. When aInsertBeforeIndex is 0 or more, no date is proposed.
        /// </summary>
        private void FillNewStage(StageRec aRec, int aInsertBeforeIndex = -1) {
            if (Record == null) {
                return;
            }
            DateTime vWholeBegDate;
            DateTime vWholeEndDate;
            GetWholePeriod(out vWholeBegDate, out vWholeEndDate);
            DateTime? vDismissDate = GetDismissDate();
            if (vDismissDate.HasValue) {
                if (vDismissDate.Value.BetweenDates(vWholeBegDate, vWholeEndDate)) {
                    vWholeEndDate = vDismissDate.Value;
                }
            }
            DateTime? vNewStageBegDate = null;
            if (aInsertBeforeIndex < 0) {
                if (fRows.Count == 0) {
                    vNewStageBegDate = vWholeBegDate;
                }
                else if (fRows[fRows.Count - 1].Stage != null) {
                    vNewStageBegDate = fRows[fRows.Count - 1].Stage.EndDate;
                    if (vNewStageBegDate.HasValue) {
                        vNewStageBegDate = vNewStageBegDate.Value.AddDays(1);
                    }
                }
            }
            if (vNewStageBegDate.HasValue && (vNewStageBegDate.Value > vWholeEndDate)) {
                vNewStageBegDate = null;
            }
            if (vNewStageBegDate.HasValue && vDismissDate.HasValue && (vNewStageBegDate.Value > vDismissDate.Value)) {
                vNewStageBegDate = null;
            }
            aRec.BegDate = vNewStageBegDate;
        }

        private void theAddStage_Click(object sender, EventArgs e) {
            if (IsReadOnly) {
                return;
            }
            AddStage(true);
        }

        /// <summary>
        /// Queries the dismiss date at most once until PersonID or Record changes. An empty
        /// PersonID caches null without a query.
        /// </summary>
        private DateTime? GetDismissDate() {
            if (!fIsDismissInfoCalculated) {
                fDismissDate = null;
                if (!CoreLib.Stuff.IsNullOrEmpty(fPersonID)) {
                    fDismissDate = Domain.Queries.WcfPfrPersonQueries.GetPfrPersonDismissDate_Solo(fPersonID.Value);
                }
                fIsDismissInfoCalculated = true;
            }
            return fDismissDate;
        }

        /// <summary>
        /// Sets the current stage's EndDate to the end of the report period. If the dismiss date
        /// falls between the stage's begin and that end, the dismiss date is used instead. Example:
        /// begin 2023-02-01, period end 2023-12-31, dismissed 2023-06-15, so the end becomes
        /// 2023-06-15. A begin after the period end only shows an error. When BegDate is null, the
        /// dismiss-date check is skipped.
        /// </summary>
        private void theToEndStage_Click(object sender, EventArgs e) {
            if (IsReadOnly || (fCurrStageRec == null)) {
                return;
            }
            DateTime vWholeBegDate;
            DateTime vWholeEndDate;
            string vError = GetWholePeriod(out vWholeBegDate, out vWholeEndDate);
            if (vError.NotNullOrEmpty()) {
                OiDialogs.ErrorMsgBox(vError);
                return;
            }
            DateTime? vStageBegDate = fCurrStageRec.BegDate;
            DateTime? vStageEndDate = vWholeEndDate;
            if (vStageBegDate.HasValue && vStageEndDate.HasValue && vStageBegDate.Value > vStageEndDate.Value) {
                OiDialogs.ErrorMsgBox("Указанная дата начала стажевого периода (" + vStageBegDate.ToString() + ") больше даты конца отчетного периода (" + vStageEndDate.ToString() + ").");
                return;
            }
            DateTime? vDismissDate = GetDismissDate();
            if (vDismissDate.HasValue && vStageBegDate.HasValue && vStageEndDate.HasValue) {
                if (vDismissDate.Value.BetweenDates(vStageBegDate.Value, vStageEndDate.Value)) {
                    vStageEndDate = vDismissDate;
                }
            }
            fCurrStageRec.EndDate = vStageEndDate;
        }

        /// <summary>
        /// Sets both stage dates to the whole report period, with the end pulled back to the
        /// dismiss date when that date lies inside the period. An error from GetWholePeriod stops
        /// the change.
        /// </summary>
        private void theWholePeriodStage_Click(object sender, EventArgs e) {
            if (IsReadOnly || (fCurrStageRec == null)) {
                return;
            }
            DateTime vWholeBegDate;
            DateTime vWholeEndDate;
            string vError = GetWholePeriod(out vWholeBegDate, out vWholeEndDate);
            if (vError.NotNullOrEmpty()) {
                OiDialogs.ErrorMsgBox(vError);
                return;
            }
            DateTime? vStageBegDate = vWholeBegDate;
            DateTime? vStageEndDate = vWholeEndDate;
            DateTime? vDismissDate = GetDismissDate();
            if (vDismissDate.HasValue && vStageBegDate.HasValue && vStageEndDate.HasValue) {
                if (vDismissDate.Value.BetweenDates(vStageBegDate.Value, vStageEndDate.Value)) {
                    vStageEndDate = vDismissDate;
                }
            }
            fCurrStageRec.BegDate = vStageBegDate;
            fCurrStageRec.EndDate = vStageEndDate;
        }

        /// <summary>
        /// The confirmation text names the number of LhotaRecs that will be removed with the stage
        /// when there is more than one. The stage is captured and the editors are cleared before
        /// removal, so pending edits are committed to a record that is still attached.
        /// </summary>
        private void theDeleteStage_Click(object sender, EventArgs e) {
            if (Record == null) {
                return;
            }
            if (IsReadOnly || (fCurrStageRec == null)) {
                return;
            }
            int vLhotaCount = fCurrStageRec.LhotaRecs.Count;
            string vQuestion = null;
            if (vLhotaCount <= 1) {
                vQuestion = "Удалить стажевый период \"" + fCurrStageRec.GetCaption() + "\"?";
            }
            else {
                vQuestion = "Удалить стажевый период \"" + fCurrStageRec.GetCaption() + "\" и "
                    + Lingua.ToStringWithUnit(vLhotaCount, "запись", "записи", "записей") + " о льготном стаже?";
            }
            if (!OiDialogs.YesNoMsgBox(vQuestion, "Удаление стажевого периода", MessageBoxDefaultButton.Button1)) {
                return;
            }
            StageRec vRec = fCurrStageRec;
            SetCurrentStageAndLhota(null, null);
            Record.StageRecs.RemoveByReference(vRec);
            theList.BeginUpdate();
            int i = 0;
            // Removes every row of the stage block (the root row and its continuation rows) by
            // reference. The index advances only when nothing was removed.
            while (i < fRows.Count) {
                if (ReferenceEquals(vRec, fRows[i].Stage)) {
                    fRows.RemoveAt(i);
                } else {
                    i++;
                }
            }
            RecalcRowsIndexes();
            theList.EndUpdate();
            // No row is explicitly focused after deletion, so this loads whatever row the grid now
            // reports as focused.
            SelectedRowChanged();
        }

        private void theAddLhota_Click(object sender, EventArgs e) {
            if ((Record == null) || IsReadOnly) {
                return;
            }
            if (fCurrStageRec == null) {
                return;
            }
            AddLhota(true);
        }

        /// <summary>
        /// Finds the last row of the current stage's block. The loop keeps updating vStageRow while
        /// rows belong to the stage and stops at the first row after the block. A stage whose root
        /// row has no LhotaRec gets the new record in that row. Otherwise a row is inserted right
        /// after the block. Example: rows 0 A/L1, 1 A/L2, 2 B, so the new row goes in at 2 and B
        /// moves to 3.
        /// </summary>
        private void AddLhota(bool aSetFocus) {
            if (fCurrStageRec == null) {
                return;
            }
            LhotaRec vNewLhota = new LhotaRec();
            fCurrStageRec.LhotaRecs.Add(vNewLhota);
            TRow vStageRow = null;
            int vRow = 0;
            while (vRow < fRows.Count) {
                if (ReferenceEquals(fRows[vRow].Stage, fCurrStageRec)) {
                    vStageRow = fRows[vRow];
                } else if (vStageRow != null) {
                    break;
                }
                vRow++;
            }
            int vNewLhotaRowIndex = -1;
            if (vStageRow != null) {
                if (vStageRow.IsStageRoot && (vStageRow.Lhota == null)) {
                    // этот блок застал чистым (не было занятых строк льготных)
                    vStageRow.Lhota = vNewLhota;
                    vNewLhotaRowIndex = vStageRow.Index;
                    // Focus stays on the same row, so no focus event fires. ResetItem redraws the
                    // row and SelectedRowChanged loads the new LhotaRec into theLhota. In this
                    // branch aSetFocus has no effect.
                    fRows.ResetItem(vNewLhotaRowIndex);
                    SelectedRowChanged();
                }
                else {
                    // этот блок не был пустым - добавляем новую строку
                    vNewLhotaRowIndex = vStageRow.Index + 1;
                    fRows.Insert(vNewLhotaRowIndex, new TRow {
                                                         Stage = fCurrStageRec,
                                                         IsStageRoot = false,
                                                         Lhota = vNewLhota
                                                     });
                    RecalcRowsIndexes();
                    if (aSetFocus) {
                        DxGridUtils.SetSelectedRowDataSourceIndex(theListView, vNewLhotaRowIndex);
                    }
                }
            }
        }

        private void theDeleteLhota_Click(object sender, EventArgs e) {
            if ((Record == null) || IsReadOnly) {
                return;
            }
            if (fCurrStageRec == null) {
                return;
            }
            if (fCurrLhotaRec == null) {
                return;
            }
            if (!OiDialogs.YesNoMsgBox("Удалить запись о льготном стаже?", "Удаление записи", MessageBoxDefaultButton.Button1)) {
                return;
            }
            LhotaRec vLhota = fCurrLhotaRec;
            // Rows change only if the domain list actually held the record. A root row keeps its
            // stage and just loses its LhotaRec, while a continuation row is removed outright.
            if (fCurrStageRec.LhotaRecs.RemoveByReference(vLhota)) {
                for (int i = 0; i < fRows.Count; i++) {
                    if (ReferenceEquals(fRows[i].Lhota, vLhota)) {
                        if (fRows[i].IsStageRoot) {
                            fRows[i].Lhota = null;
                            fRows.ResetItem(i);
                            SelectedRowChanged();
                        } else {
                            fRows.RemoveAt(i);
                            RecalcRowsIndexes();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Redraws the focused row so that edits made in a child box appear in the grid columns.
        /// The index is range-checked because the grid may report no focused row.
        /// </summary>
        private void RefreshCurrentRow() {
            int vRowIndex = theListView.GetFocusedDataSourceRowIndex();
            if ((vRowIndex >= 0) && (vRowIndex < fRows.Count)) {
                fRows.ResetItem(vRowIndex);
            }
        }

        private void theLhota_ListingPropertyChanged(object sender, PropertyChangedEventArgs e) {
            RefreshCurrentRow();
        }

        private void theStage_ListingPropertyChanged(object sender, PropertyChangedEventArgs e) {
            RefreshCurrentRow();
        }

        private void theMoveUpStage_Click(object sender, EventArgs e) {
            MoveStage(false);
        }

        private void theMoveDownStage_Click(object sender, EventArgs e) {
            MoveStage(true);
        }

        private void theMoveUpLhota_Click(object sender, EventArgs e) {
            MoveLhota(false);
        }

        private void theMoveDownLhota_Click(object sender, EventArgs e) {
            MoveLhota(true);
        }

        /// <summary>
        /// Swaps the current stage with its neighbour in Record.StageRecs. For example, moving down
        /// from position 2 swaps it with 3, and moving past either end does nothing. The stage and
        /// LhotaRec are captured beforehand because RebuildList clears the current fields. The
        /// rebuild then reselects the row that holds the same pair.
        /// </summary>
        private void MoveStage(bool aDown) {
            if ((Record == null) || IsReadOnly) {
                return;
            }
            if (fCurrStageRec == null) {
                return;
            }
            StageRec vStageRec = fCurrStageRec;
            LhotaRec vLhotaRec = fCurrLhotaRec;
            SDList<StageRec> vList = Record.StageRecs;
            int vPos = vList.XIndexOfRef(vStageRec);
            if (vPos < 0) {
                return;
            }
            int vNewPos = aDown ? (vPos + 1) : (vPos - 1);
            if (vNewPos < 0 || vNewPos >= vList.Count) {
                return;
            }
            StageRec vExStage = vList[vNewPos];
            vList[vNewPos] = vList[vPos];
            vList[vPos] = vExStage;
            RebuildList(x => ReferenceEquals(x.Stage, vStageRec) && ReferenceEquals(x.Lhota, vLhotaRec));
            SelectedRowChanged();
        }

        /// <summary>
        /// Within a stage, the LhotaRec swaps with its neighbour. At the edge it crosses into the
        /// adjacent stage: down from the last LhotaRec puts it first in the next stage, and up from
        /// the first puts it last in the previous stage. Example: stages A[L1,L2] and B[L3], moving
        /// L2 down gives A[L1] and B[L2,L3]. With no adjacent stage nothing changes.
        /// </summary>
        private void MoveLhota(bool aDown) {
            if ((Record == null) || IsReadOnly) {
                return;
            }
            if (fCurrStageRec == null || fCurrLhotaRec == null) {
                return;
            }
            StageRec vStageRec = fCurrStageRec;
            LhotaRec vLhotaRec = fCurrLhotaRec;
            SDList<StageRec> vRecList = Record.StageRecs;
            int vStageIndex = vRecList.XIndexOfRef(vStageRec);
            if (vStageIndex < 0) {
                return;
            }
            int vLhotaIndex = vStageRec.LhotaRecs.XIndexOfRef(vLhotaRec);
            if (vLhotaIndex < 0) {
                return;
            }
            int vNewLhotaIndex = aDown ? (vLhotaIndex + 1) : (vLhotaIndex - 1);
            if (vNewLhotaIndex >= 0 && vNewLhotaIndex < vStageRec.LhotaRecs.Count) {
                LhotaRec vExLhota = vStageRec.LhotaRecs[vNewLhotaIndex];
                vStageRec.LhotaRecs[vNewLhotaIndex] = vStageRec.LhotaRecs[vLhotaIndex];
                vStageRec.LhotaRecs[vLhotaIndex] = vExLhota;
            } else {
                int vNewStageIndex = aDown ? (vStageIndex + 1) : (vStageIndex - 1);
                if (vNewStageIndex < 0 || vNewStageIndex >= vRecList.Count) {
                    return;
                }
                vStageRec.LhotaRecs.RemoveAt(vLhotaIndex);
                vStageRec = vRecList[vNewStageIndex];
                if (aDown) {
                    vStageRec.LhotaRecs.Insert(0, vLhotaRec);
                }
                else {
                    vStageRec.LhotaRecs.Add(vLhotaRec);
                }
            }
            RebuildList(x => ReferenceEquals(x.Lhota, vLhotaRec));
            SelectedRowChanged();
        }

        /// <summary>
        /// Jan 1 of PeriodYear, or of the current year when PeriodYear is not positive. For
        /// correcting or cancelling records, a CorrYear above 2000 replaces it, so CorrYear 2021
        /// gives 2021-01-01.
        /// </summary>
        private DateTime GetActualDateForDictionaries() {
            DateTime vActualDate;
            if (Record == null) {
                var vDateNow = DateTime.Today;
                return new DateTime(vDateNow.Year, 1, 1);
            }
            if (Record.PeriodYear > 0) {
                vActualDate = new DateTime(Record.PeriodYear, 1, 1);
            } else {
                vActualDate = new DateTime(DateTime.Today.Year, 1, 1);
            }
            if ((Record.CorrType == PfrCorrType.Correcting) || (Record.CorrType == PfrCorrType.Cancelling)) {
                if (Record.CorrYear > 2000) {
                    vActualDate = new DateTime(Record.CorrYear, 1, 1);
                }
            }
            return vActualDate;
        }

        /// <summary>
        /// Both out dates are always assigned, from PeriodYear or the current year and then from
        /// CorrYear for correcting or cancelling records. A non-null return is an error message,
        /// produced only when such a record has CorrYear of 2000 or less. In that case the dates
        /// still hold the PeriodYear-based values.
        /// </summary>
        private string GetWholePeriod(out DateTime rBegDate, out DateTime rEndDate) {
            if (Record == null) {
                var vDateNow = DateTime.Today;
                PfrUtils.GetYearPeriodTo(vDateNow.Year, out rBegDate, out rEndDate);
                return null;
            }
            if (Record.PeriodYear > 0) {
                PfrUtils.GetYearPeriodTo(Record.PeriodYear, out rBegDate, out rEndDate);
            } else {
                PfrUtils.GetYearPeriodTo(DateTime.Today.Year, out rBegDate, out rEndDate);
            }
            if ((Record.CorrType == PfrCorrType.Correcting) || (Record.CorrType == PfrCorrType.Cancelling)) {
                if (Record.CorrYear > 2000) {
                    PfrUtils.GetYearPeriodTo(Record.CorrYear, out rBegDate, out rEndDate);
                } else {
                    return "Не указан год, за который подаются корректирующие/отменяющие сведения.";
                }
            }
            return null;
        }

        /// <summary>
        /// Passes the date to theLhota, whose ActualDate otherwise keeps the value set during
        /// initialization.
        /// </summary>
        public void SetActualDate(DateTime aValue) {
            theLhota.ActualDate = aValue;
        }

        /// <summary>
        /// Designer layout: the grid is read-only and cannot be sorted, filtered or grouped, so row
        /// order always matches fRows. Its columns bind by FieldName to TRow properties. The stage
        /// frame and LhotaRec frame hold the child boxes and the buttons wired to the handlers
        /// above.
        /// </summary>
        private void InitializeComponent() {
            components = new Container();
            theRecordBS = new BindingSource(components);
            theControlBS = new BindingSource(components);
            theList = new GridControl();
            theListView = new GridView();
            gridColumn1 = new GridColumn();
            gridColumn2 = new GridColumn();
            gridColumn3 = new GridColumn();
            gridColumn4 = new GridColumn();
            gridColumn5 = new GridColumn();
            gridColumn6 = new GridColumn();
            gridColumn7 = new GridColumn();
            theStageFrame = new GroupControl();
            theWholePeriodStage = new SimpleButton();
            theToEndStage = new SimpleButton();
            theStage = new StageBox();
            theMoveDownStage = new SimpleButton();
            theAddStage = new SimpleButton();
            labelControl1 = new LabelControl();
            theDeleteStage = new SimpleButton();
            theMoveUpStage = new SimpleButton();
            theMoveDownLhota = new SimpleButton();
            theMoveUpLhota = new SimpleButton();
            theDeleteLhota = new SimpleButton();
            labelControl2 = new LabelControl();
            theAddLhota = new SimpleButton();
            theLhotaFrame = new GroupControl();
            theLhota = new LhotaBox();
            theStagesFrame = new GroupControl();
            ((ISupportInitialize)theRecordBS).BeginInit();
            ((ISupportInitialize)theControlBS).BeginInit();
            ((ISupportInitialize)theList).BeginInit();
            ((ISupportInitialize)theListView).BeginInit();
            ((ISupportInitialize)theStageFrame).BeginInit();
            theStageFrame.SuspendLayout();
            ((ISupportInitialize)theLhotaFrame).BeginInit();
            theLhotaFrame.SuspendLayout();
            ((ISupportInitialize)theStagesFrame).BeginInit();
            theStagesFrame.SuspendLayout();
            SuspendLayout();
            // theRecordBS
            theRecordBS.DataSource = typeof(StBlockRec);
            // theControlBS
            theControlBS.DataSource = typeof(BindableRecordBoxBase);
            // theList
            theList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            theList.Location = new Point(5, 23);
            theList.MainView = theListView;
            theList.Name = "theList";
            theList.Size = new Size(875, 129);
            theList.TabIndex = 1;
            theList.ViewCollection.AddRange(new BaseView[] { theListView });
            // theListView
            theListView.Columns.AddRange(new GridColumn[] {
                gridColumn1,
                gridColumn2,
                gridColumn3,
                gridColumn4,
                gridColumn5,
                gridColumn6,
                gridColumn7
            });
            theListView.GridControl = theList;
            theListView.Name = "theListView";
            theListView.OptionsBehavior.Editable = false;
            theListView.OptionsCustomization.AllowColumnMoving = false;
            theListView.OptionsCustomization.AllowFilter = false;
            theListView.OptionsCustomization.AllowGroup = false;
            theListView.OptionsCustomization.AllowQuickHideColumns = false;
            theListView.OptionsCustomization.AllowSort = false;
            theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
            theListView.OptionsSelection.EnableAppearanceHideSelection = false;
            theListView.OptionsView.ShowGroupPanel = false;
            theListView.SelectionChanged += theListView_SelectionChanged;
            theListView.FocusedRowChanged += theListView_FocusedRowChanged;
            // gridColumn1
            gridColumn1.AppearanceCell.Options.UseTextOptions = true;
            gridColumn1.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn1.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn1.Caption = "Начало";
            gridColumn1.FieldName = "BegDate";
            gridColumn1.Name = "gridColumn1";
            gridColumn1.Visible = true;
            gridColumn1.VisibleIndex = 0;
            // gridColumn2
            gridColumn2.AppearanceCell.Options.UseTextOptions = true;
            gridColumn2.AppearanceCell.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            gridColumn2.AppearanceHeader.TextOptions.HAlignment = HorzAlignment.Center;
            gridColumn2.Caption = "Конец";
            gridColumn2.FieldName = "EndDate";
            gridColumn2.Name = "gridColumn2";
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 1;
            // gridColumn3
            gridColumn3.Caption = "Терр. усл.";
            gridColumn3.FieldName = "TerrCond";
            gridColumn3.Name = "gridColumn3";
            gridColumn3.Visible = true;
            gridColumn3.VisibleIndex = 2;
            // gridColumn4
            gridColumn4.Caption = "Особ. усл.";
            gridColumn4.FieldName = "SpecCond";
            gridColumn4.Name = "gridColumn4";
            gridColumn4.Visible = true;
            gridColumn4.VisibleIndex = 3;
            // gridColumn5
            gridColumn5.Caption = "Стаж";
            gridColumn5.FieldName = "StageCalc";
            gridColumn5.Name = "gridColumn5";
            gridColumn5.Visible = true;
            gridColumn5.VisibleIndex = 4;
            // gridColumn6
            gridColumn6.Caption = "Доп. св.";
            gridColumn6.FieldName = "AddInfo";
            gridColumn6.Name = "gridColumn6";
            gridColumn6.Visible = true;
            gridColumn6.VisibleIndex = 5;
            // gridColumn7
            gridColumn7.Caption = "Д. пенсия";
            gridColumn7.FieldName = "EarlyInfo";
            gridColumn7.Name = "gridColumn7";
            gridColumn7.Visible = true;
            gridColumn7.VisibleIndex = 6;
            // theStageFrame
            theStageFrame.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            theStageFrame.AppearanceCaption.Font = new Font("Tahoma", 24.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            theStageFrame.AppearanceCaption.Options.UseFont = true;
            theStageFrame.Controls.Add(theWholePeriodStage);
            theStageFrame.Controls.Add(theToEndStage);
            theStageFrame.Controls.Add(theStage);
            theStageFrame.Controls.Add(theMoveDownStage);
            theStageFrame.Controls.Add(theAddStage);
            theStageFrame.Controls.Add(labelControl1);
            theStageFrame.Controls.Add(theDeleteStage);
            theStageFrame.Controls.Add(theMoveUpStage);
            theStageFrame.Location = new Point(0, 169);
            theStageFrame.Name = "theStageFrame";
            theStageFrame.Size = new Size(883, 108);
            theStageFrame.TabIndex = 2;
            // theWholePeriodStage
            theWholePeriodStage.Location = new Point(534, 63);
            theWholePeriodStage.Name = "theWholePeriodStage";
            theWholePeriodStage.Size = new Size(149, 32);
            theWholePeriodStage.TabIndex = 8;
            theWholePeriodStage.Text = "Весь отчетный период";
            theWholePeriodStage.ToolTip = "Установить весь стажевый период на границы отчетного периода, с учетом даты увольнения и/или даты назначения пенсии";
            theWholePeriodStage.Click += theWholePeriodStage_Click;
            // theToEndStage
            theToEndStage.Location = new Point(411, 63);
            theToEndStage.Name = "theToEndStage";
            theToEndStage.Size = new Size(103, 32);
            theToEndStage.TabIndex = 7;
            theToEndStage.Text = "До конца";
            theToEndStage.ToolTip = "Установить конец стажевого периода на конец отчетного периода, дату увольнения или дату назначения пенсии";
            theToEndStage.Click += theToEndStage_Click;
            // theStage
            theStage.IsReadOnly = false;
            theStage.Location = new Point(5, 67);
            theStage.Name = "theStage";
            theStage.ReadOnly = false;
            theStage.Size = new Size(396, 26);
            theStage.TabIndex = 0;
            theStage.ListingPropertyChanged += theStage_ListingPropertyChanged;
            // theMoveDownStage
            theMoveDownStage.Location = new Point(616, 8);
            theMoveDownStage.Name = "theMoveDownStage";
            theMoveDownStage.Size = new Size(134, 32);
            theMoveDownStage.TabIndex = 6;
            theMoveDownStage.Text = "Переместить ниже";
            theMoveDownStage.Click += theMoveDownStage_Click;
            // theAddStage
            theAddStage.Location = new Point(167, 8);
            theAddStage.Name = "theAddStage";
            theAddStage.Size = new Size(104, 32);
            theAddStage.TabIndex = 1;
            theAddStage.Text = "Добавить";
            theAddStage.Click += theAddStage_Click;
            // labelControl1
            labelControl1.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            labelControl1.Appearance.Options.UseFont = true;
            labelControl1.Location = new Point(25, 17);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new Size(111, 13);
            labelControl1.TabIndex = 3;
            labelControl1.Text = "Стажевый период:";
            // theDeleteStage
            theDeleteStage.Location = new Point(286, 8);
            theDeleteStage.Name = "theDeleteStage";
            theDeleteStage.Size = new Size(104, 32);
            theDeleteStage.TabIndex = 4;
            theDeleteStage.Text = "Удалить";
            theDeleteStage.Click += theDeleteStage_Click;
            // theMoveUpStage
            theMoveUpStage.Location = new Point(467, 8);
            theMoveUpStage.Name = "theMoveUpStage";
            theMoveUpStage.Size = new Size(134, 32);
            theMoveUpStage.TabIndex = 5;
            theMoveUpStage.Text = "Переместить выше";
            theMoveUpStage.Click += theMoveUpStage_Click;
            // theMoveDownLhota
            theMoveDownLhota.Location = new Point(591, 8);
            theMoveDownLhota.Name = "theMoveDownLhota";
            theMoveDownLhota.Size = new Size(134, 32);
            theMoveDownLhota.TabIndex = 11;
            theMoveDownLhota.Text = "Переместить ниже";
            theMoveDownLhota.Click += theMoveDownLhota_Click;
            // theMoveUpLhota
            theMoveUpLhota.Location = new Point(442, 8);
            theMoveUpLhota.Name = "theMoveUpLhota";
            theMoveUpLhota.Size = new Size(134, 32);
            theMoveUpLhota.TabIndex = 10;
            theMoveUpLhota.Text = "Переместить выше";
            theMoveUpLhota.Click += theMoveUpLhota_Click;
            // theDeleteLhota
            theDeleteLhota.Location = new Point(261, 8);
            theDeleteLhota.Name = "theDeleteLhota";
            theDeleteLhota.Size = new Size(104, 32);
            theDeleteLhota.TabIndex = 9;
            theDeleteLhota.Text = "Удалить";
            theDeleteLhota.Click += theDeleteLhota_Click;
            // labelControl2
            labelControl2.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            labelControl2.Appearance.Options.UseFont = true;
            labelControl2.Location = new Point(15, 17);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new Size(107, 13);
            labelControl2.TabIndex = 8;
            labelControl2.Text = "Льготный период:";
            // theAddLhota
            theAddLhota.Location = new Point(142, 8);
            theAddLhota.Name = "theAddLhota";
            theAddLhota.Size = new Size(104, 32);
            theAddLhota.TabIndex = 7;
            theAddLhota.Text = "Добавить";
            theAddLhota.Click += theAddLhota_Click;
            // theLhotaFrame
            theLhotaFrame.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            theLhotaFrame.AppearanceCaption.Font = new Font("Tahoma", 24.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            theLhotaFrame.AppearanceCaption.Options.UseFont = true;
            theLhotaFrame.Controls.Add(theLhota);
            theLhotaFrame.Controls.Add(theMoveUpLhota);
            theLhotaFrame.Controls.Add(theMoveDownLhota);
            theLhotaFrame.Controls.Add(theAddLhota);
            theLhotaFrame.Controls.Add(labelControl2);
            theLhotaFrame.Controls.Add(theDeleteLhota);
            theLhotaFrame.Location = new Point(25, 285);
            theLhotaFrame.Name = "theLhotaFrame";
            theLhotaFrame.Size = new Size(858, 373);
            theLhotaFrame.TabIndex = 12;
            // theLhota
            theLhota.ActualDate = new DateTime(2023, 1, 1, 0, 0, 0, 0);
            theLhota.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            theLhota.IsReadOnly = false;
            theLhota.Location = new Point(12, 62);
            theLhota.Name = "theLhota";
            theLhota.ReadOnly = false;
            theLhota.Size = new Size(841, 306);
            theLhota.TabIndex = 13;
            theLhota.ListingPropertyChanged += theLhota_ListingPropertyChanged;
            // theStagesFrame
            theStagesFrame.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            theStagesFrame.Controls.Add(theList);
            theStagesFrame.Location = new Point(0, 0);
            theStagesFrame.Name = "theStagesFrame";
            theStagesFrame.Size = new Size(883, 156);
            theStagesFrame.TabIndex = 13;
            theStagesFrame.Text = "Сведения о страховом стаже";
            // StBlockBox
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(theStagesFrame);
            Controls.Add(theLhotaFrame);
            Controls.Add(theStageFrame);
            Name = "StBlockBox";
            Size = new Size(883, 660);
            ((ISupportInitialize)theRecordBS).EndInit();
            ((ISupportInitialize)theControlBS).EndInit();
            ((ISupportInitialize)theList).EndInit();
            ((ISupportInitialize)theListView).EndInit();
            ((ISupportInitialize)theStageFrame).EndInit();
            theStageFrame.ResumeLayout(false);
            theStageFrame.PerformLayout();
            ((ISupportInitialize)theLhotaFrame).EndInit();
            theLhotaFrame.ResumeLayout(false);
            theLhotaFrame.PerformLayout();
            ((ISupportInitialize)theStagesFrame).EndInit();
            theStagesFrame.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// One grid row. Only a stage's root row reports BegDate and EndDate, so continuation rows
        /// show blank dates under the same stage. The LhotaRec columns come from Lhota fields, with
        /// StageCalc reading StageCond, AddInfo reading StageAdd and EarlyInfo reading EarlyCond.
        /// </summary>
        class TRow {
            public TRow() { }
            public int Index;
            public StageRec Stage;
            public LhotaRec Lhota;
            public bool IsStageRoot;
            public DateTime? BegDate { get { return (Stage == null || !IsStageRoot ? null : Stage.BegDate); } }
            public DateTime? EndDate { get { return (Stage == null || !IsStageRoot ? null : Stage.EndDate); } }
            public string TerrCond { get { return (Lhota == null ? null : Lhota.TerrCond); } }
            public string SpecCond { get { return (Lhota == null ? null : Lhota.SpecCond); } }
            public string StageCalc { get { return (Lhota == null ? null : Lhota.StageCond); } }
            public string AddInfo { get { return (Lhota == null ? null : Lhota.StageAdd); } }
            public string EarlyInfo { get { return (Lhota == null ? null : Lhota.EarlyCond); } }
        }
    }
}
