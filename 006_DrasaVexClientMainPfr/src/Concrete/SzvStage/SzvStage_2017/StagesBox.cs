/*
 * Shows a list of stage records and their nested lhota records as one flat grid, with an editor
 * for the selected stage and one for the selected lhota. Assigning Stages flattens the list into
 * fRows, the grid's bound list. Moving focus in the grid sets the current stage and lhota and
 * hands them to the two editors, committing the editors' pending changes first. The add, delete
 * and move buttons change fStages and then either patch fRows directly or rebuild it. Proposed and
 * button-set dates are limited to the reporting period, to the person's dismiss date (queried once
 * and cached) and, for the Pension form, to the makeup date; until SetPeriodInfo is called, the
 * period is the current year.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.Data;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017
{
    /// <summary>
    /// The current stage and lhota (fCurrStageRec, fCurrLhotaRec) are shared state that every
    /// button handler reads, and they are only ever assigned inside SetCurrentStageAndLhota.
    /// </summary>
    [ToolboxItem(true)]
    internal class StagesBox : XtraUserControl
    {

        #region Constructor

        public StagesBox()
        {
            fIsOptions = false;
            fFormType = FormType.Stage;
            // Gives a positive reporting year from the start, so GetWholePeriod and
            // GetActualDateForDictionaries can work before SetPeriodInfo supplies the real year.
            fDocYear = DateTime.Today.Year;

            InitializeComponent();
            // The grid is bound once to fRows. All later updates change this same BindingList in
            // place, and the grid follows its list-change notifications.
            this.theList.DataSource = this.fRows;
        }

        /// <summary>
        /// Disposes the designer's component container before the base control is disposed.
        /// </summary>
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(aDisposing);
        }

        #endregion Constructor


        #region Properties

        protected bool fIsOptions;

        protected FormType fFormType;

        protected int fDocYear;

        /// <summary>
        /// With Additional, the period and the dictionary date come from fCorrYear instead of
        /// fDocYear.
        /// </summary>
        protected PfrCorrType fCorrType = PfrCorrType.Source;

        protected int fCorrYear;

        /// <summary>
        /// Key for the dismiss-date query. Setting it through PersonID drops the cached date.
        /// </summary>
        protected Guid? fPersonID;

        /// <summary>
        /// Read only when fFormType is Pension, where it is a further limit on stage end dates.
        /// </summary>
        protected DateTime? fMakeupDate = null;

        /// <summary>
        /// Set to true once fDismissDate holds the query result, so GetDismissDate queries the
        /// service at most once until PersonID or Stages is assigned again.
        /// </summary>
        private bool fIsDismissInfoCalculated;

        private DateTime? fDismissDate = null;

        /// <summary>
        /// Each stage has one root row, which also carries its first lhota, followed by one row for
        /// each further lhota. The grid's data-source row indexes are positions in this list, and
        /// each row's Index must match its position.
        /// </summary>
        private readonly BindingList<TRow> fRows = new BindingList<TRow>();

        protected SDList<StageRec> fStages;

        public SDList<StageRec> Stages
        {
            get { return (fStages); }
            // Assigning a value resets the dismiss cache and rebuilds the rows, which clears them
            // when the value is null and otherwise focuses row 0. It then reloads the editors from
            // the focused row. With null, RefreshControls returns early, so the buttons keep their
            // earlier state.
            set
            {
                fStages = value;
                this.fIsDismissInfoCalculated = false;
                if (fStages != null)
                {
                    RebuildList();
                }
                else
                {
                    RebuildList();
                }
                SelectedRowChanged();
                RefreshControls();
            }
        }

        private bool fReadOnly;

        /// <summary>
        /// Acts only when the value actually changes. It passes the flag to both editors and
        /// recomputes which buttons are enabled.
        /// </summary>
        public bool ReadOnly
        {
            get { return (fReadOnly); }
            set
            {
                if (value != fReadOnly)
                {
                    fReadOnly = value;
                    this.theStage.IsReadOnly = value;
                    this.theLhota.IsReadOnly = value;
                    RefreshControls();
                }
            }
        }

        public Guid? PersonID
        {
            get { return (fPersonID); }
            // Clearing the cached date makes the next GetDismissDate query the service for the new
            // person.
            set
            {
                fPersonID = value;
                this.fIsDismissInfoCalculated = false;
                this.fDismissDate = null;
            }
        }

        public DateTime? MakeupDate
        {
            get { return (fMakeupDate); }
            set { fMakeupDate = value; }
        }

        #endregion Properties


        #region Public methods

        /// <summary>
        /// A Pension form type makes FillNewStage and the two date buttons also cap end dates at
        /// the makeup date.
        /// </summary>
        public void SetFormInfo(FormType aFormType, bool aIsOptions)
        {
            fFormType = aFormType;
            fIsOptions = aIsOptions;
        }

        /// <summary>
        /// Also passes the dictionary reference date to the lhota editor. For example, a doc year Y
        /// with Source correction gives 1 January of Y.
        /// </summary>
        public void SetPeriodInfo(int aDocYear, PfrCorrType aCorrType, int aCorrYear)
        {
            this.fDocYear = aDocYear;
            this.fCorrType = aCorrType;
            this.fCorrYear = aCorrYear;
            this.theLhota.ActualDate = GetActualDateForDictionaries();
        }

        #endregion Public methods


        #region Auxiliary methods

        /// <summary>
        /// Does nothing while no list is assigned. Otherwise, the stage editor and its two date
        /// buttons are visible only when there is a current stage. The lhota frame also needs a
        /// current stage, while the lhota editor needs a current lhota. Every editing button is
        /// disabled when ReadOnly is set.
        /// </summary>
        private void RefreshControls()
        {
            if (fStages == null)
            {
                return;
            }

            this.theStage.Visible = (fCurrStageRec != null);
            this.theStage.IsReadOnly = ReadOnly;
            this.theToEndStage.Visible = (fCurrStageRec != null);
            this.theToEndStage.Enabled = !ReadOnly;
            this.theWholePeriodStage.Visible = (fCurrStageRec != null);
            this.theWholePeriodStage.Enabled = !ReadOnly;
            this.theAddStage.Enabled = !ReadOnly;
            this.theDeleteStage.Enabled = !ReadOnly && fCurrStageRec != null;
            this.theMoveUpStage.Enabled = !ReadOnly && fCurrStageRec != null;
            this.theMoveDownStage.Enabled = !ReadOnly && fCurrStageRec != null;

            this.theLhotaFrame.Visible = (fCurrStageRec != null);
            this.theLhota.Visible = (fCurrLhotaRec != null);
            this.theLhota.IsReadOnly = ReadOnly;
            this.theAddLhota.Enabled = !ReadOnly;
            this.theDeleteLhota.Enabled = !ReadOnly && fCurrStageRec != null && fCurrLhotaRec != null;
            this.theMoveUpLhota.Enabled = !ReadOnly && fCurrStageRec != null && fCurrLhotaRec != null;
            this.theMoveDownLhota.Enabled = !ReadOnly && fCurrStageRec != null && fCurrLhotaRec != null;
        }

        /// <summary>
        /// Focus changes are the only grid event that updates the current records; the
        /// SelectionChanged handler below does nothing.
        /// </summary>
        private void theListView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            SelectedRowChanged();
        }

        private void theListView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void RebuildList()
        {
            RebuildList(null);
        }

        /// <summary>
        /// Rebuilds fRows from fStages, reusing existing row objects by position instead of
        /// replacing the list. For example, stage A with lhotas a1 and a2 and stage B with none
        /// give row 0 (A, root, a1), row 1 (A, not root, a2) and row 2 (B, root, no lhota). The
        /// first row the predicate matches is then focused; with no predicate, row 0 is focused.
        /// </summary>
        private void RebuildList(Predicate<TRow> aFindAndSelect)
        {
            Int32 lRowFound = -1;

            // Commits and detaches both editors before the rows under them are rewritten.
            SetCurrentStageAndLhota(null, null);
            // Batches grid repaints. EndUpdate sits in finally, so the grid is released even if
            // the rebuild throws.
            this.theList.BeginUpdate();
            try
            {
                if (fStages != null)
                {
                    Int32 lRowNum = -1;
                    Boolean lFirstLhota;
                    foreach (var lStageRec in fStages)
                    {
                        lRowNum++;
                        NeedsRowNum(lRowNum);
                        this.fRows[lRowNum].Index = lRowNum;
                        this.fRows[lRowNum].Stage = lStageRec;
                        this.fRows[lRowNum].IsStageRoot = true;
                        this.fRows[lRowNum].Lhota = null;
                        lFirstLhota = true;
                        foreach (var lLhotaRec in lStageRec.LhotaRecs)
                        {
                            if (!lFirstLhota)
                            {
                                lRowNum++;
                                NeedsRowNum(lRowNum);
                                this.fRows[lRowNum].Index = lRowNum;
                                this.fRows[lRowNum].Stage = lStageRec;
                                this.fRows[lRowNum].IsStageRoot = false;
                            }
                            else
                            {
                                lFirstLhota = false;
                            }
                            // The first lhota goes on the stage's root row, and each later one
                            // gets its own row.
                            this.fRows[lRowNum].Lhota = lLhotaRec;
                        }
                    }

                    // Drops leftover rows from an earlier, longer list. When fStages is empty,
                    // lRowNum stays at -1 and every row is removed.
                    while (this.fRows.Count > lRowNum + 1)
                    {
                        this.fRows.RemoveAt(this.fRows.Count - 1);
                    }
                }
                else
                {
                    this.fRows.Clear();
                }

                if (aFindAndSelect != null)
                {
                    for (int i = 0; i < this.fRows.Count; i++)
                    {
                        if (aFindAndSelect(this.fRows[i]))
                        {
                            lRowFound = i;
                            break;
                        }
                    }

                    // When the predicate matches no row, the grid's focus is not changed here.
                    if (lRowFound >= 0)
                    {
                        DxGridUtils.SetSelectedRowDataSourceIndex(this.theListView, lRowFound);
                    }
                }
                else
                {
                    DxGridUtils.SetSelectedRowDataSourceIndex(this.theListView, 0);
                }
            }
            finally
            {
                this.theList.EndUpdate();
            }

            // Runs after EndUpdate, so button states reflect the final rows.
            RefreshControls();
        }

        /// <summary>
        /// Appends empty rows until dRowNum is a valid position; it never shrinks the list.
        /// </summary>
        private void NeedsRowNum(Int32 dRowNum)
        {
            while (dRowNum >= this.fRows.Count)
            {
                this.fRows.Add(new TRow());
            }
        }

        /// <summary>
        /// Must run after any insert or remove, because AddLhota uses a row's Index as an insert
        /// position and as the index for ResetItem.
        /// </summary>
        private void RecalcRowsIndexes()
        {
            Int32 lIndex = -1;
            foreach (var lRow in this.fRows)
            {
                lIndex++;
                lRow.Index = lIndex;
            }
        }

        /// <summary>
        /// Row shown in the grid. Begin and end dates appear only on a stage's root row, and the
        /// five condition columns come from the attached lhota, so a stage without lhotas shows
        /// dates with empty condition cells.
        /// </summary>
        private class TRow
        {
            public Int32 Index;

            public StageRec Stage;

            public LhotaRec Lhota;

            public Boolean IsStageRoot;

            public DateTime? BegDate
            {
                get
                {
                    return ((Stage != null && IsStageRoot) ? Stage.BegDate : null);
                }
            }

            public DateTime? EndDate
            {
                get
                {
                    return ((Stage != null && IsStageRoot) ? Stage.EndDate : null);
                }
            }

            public String TerrCond
            {
                get
                {
                    return (Lhota == null) ? null : Lhota.TerrCond;
                }
            }

            public String SpecCond
            {
                get
                {
                    return (Lhota == null) ? null : Lhota.SpecCond;
                }
            }

            public String StageCalc
            {
                get
                {
                    return (Lhota == null) ? null : Lhota.StageCond;
                }
            }

            public String AddInfo
            {
                get
                {
                    return (Lhota == null) ? null : Lhota.StageAdd;
                }
            }

            public String EarlyInfo
            {
                get
                {
                    return (Lhota == null) ? null : Lhota.EarlyCond;
                }
            }
        }

        /// <summary>
        /// Each editor is switched only when the reference actually changes. The outgoing record's
        /// edits are committed first, unless the control is read-only, so assigning a new Record
        /// does not drop them. The field stays null while Record is being replaced.
        /// </summary>
        private void SetCurrentStageAndLhota(StageRec aStage, LhotaRec aLhota)
        {
            if (!Object.ReferenceEquals(aStage, fCurrStageRec))
            {
                if (fCurrStageRec != null && !ReadOnly)
                {
                    this.theStage.CommitEditing();
                }
                this.fCurrStageRec = null;
                this.theStage.Record = aStage;
                this.fCurrStageRec = aStage;
            }
            if (!Object.ReferenceEquals(aLhota, fCurrLhotaRec))
            {
                if (fCurrLhotaRec != null && !ReadOnly)
                {
                    this.theLhota.CommitEditing();
                }
                this.fCurrLhotaRec = null;
                this.theLhota.Record = aLhota;
                this.fCurrLhotaRec = aLhota;
            }
            RefreshControls();
        }

        private void SelectedRowChanged()
        {
            // When no row is focused or the focused object is not a TRow, both editors are
            // cleared.
            var lRow = DxGridUtils.GetSelectedRowObject(this.theListView) as TRow;
            if (lRow == null)
            {
                SetCurrentStageAndLhota(null, null);
                return;
            }

            SetCurrentStageAndLhota(lRow.Stage, lRow.Lhota);
        }

        /// <summary>
        /// Stage currently loaded in theStage; only SetCurrentStageAndLhota assigns it.
        /// </summary>
        protected StageRec fCurrStageRec;

        /// <summary>
        /// Lhota currently loaded in theLhota; only SetCurrentStageAndLhota assigns it.
        /// </summary>
        protected LhotaRec fCurrLhotaRec;

        /// <summary>
        /// Walks back from aIndex to the closest root row at or above it. Returns null when aIndex
        /// is out of range or no root row is found.
        /// </summary>
        private TRow GetRootStageRow(Int32 aIndex)
        {
            if (aIndex < 0 || aIndex >= this.fRows.Count)
            {
                return (null);
            }

            for (int i = aIndex; i >= 0; i--)
            {
                if (this.fRows[i].IsStageRoot)
                {
                    return (this.fRows[i]);
                }
            }

            return (null);
        }

        /// <summary>
        /// Appends to fStages and fRows directly instead of rebuilding. The new row's Index is the
        /// row count before the add, which is its position. The caller must make sure fStages is
        /// not null.
        /// </summary>
        private void AddStage(Boolean aSetFocus)
        {
            var lNewStageRec = new StageRec();
            // Runs before the record is added, so the last row FillNewStage reads still belongs to
            // the previous stage.
            FillNewStage(lNewStageRec);

            this.fStages.Add(lNewStageRec);

            this.fRows.Add(new TRow()
            {
                Index = this.fRows.Count,
                Stage = lNewStageRec,
                IsStageRoot = true,
                Lhota = null,
            });

            if (aSetFocus)
            {
                DxGridUtils.SetSelectedRowDataSourceIndex(this.theListView, fRows.Count - 1);
            }
        }

        /// <summary>
        /// Proposes a begin date for a new stage. With no rows it is the period start; otherwise it
        /// is the day after the last row's stage end. For example, if the last stage ends on day D,
        /// the begin is D+1, or null when D+1 is past the period end (already capped by a dismiss
        /// or makeup date inside the period), past the dismiss date or, for Pension, past the
        /// makeup date. The begin stays null when the last stage has no end date or when
        /// aInsertBeforeIndex is 0 or more.
        /// </summary>
        private void FillNewStage(StageRec aRec, int aInsertBeforeIndex = -1)
        {
            if (fStages == null)
            {
                return;
            }

            DateTime lYearBegDate;
            DateTime lYearEndDate;
            // Only the out dates are used here; the returned error text is not read.
            GetWholePeriod(out lYearBegDate, out lYearEndDate);

            DateTime? lDismissDate = GetDismissDate();
            if (lDismissDate.HasValue && lDismissDate.Value.BetweenDates(lYearBegDate, lYearEndDate))
            {
                lYearEndDate = lDismissDate.Value;
            }
            if (fFormType == FormType.Pension && fMakeupDate.HasValue && fMakeupDate.Value.BetweenDates(lYearBegDate, lYearEndDate))
            {
                lYearEndDate = fMakeupDate.Value;
            }

            DateTime? lPrevEndDate = null;
            if (aInsertBeforeIndex < 0)
            {
                if (this.fRows.Count == 0)
                {
                    lPrevEndDate = lYearBegDate;
                }
                else if (this.fRows[this.fRows.Count - 1].Stage != null)
                {
                    // Rows follow fStages order, so the last row always belongs to the last stage.
                    lPrevEndDate = this.fRows[this.fRows.Count - 1].Stage.EndDate;
                    if (lPrevEndDate.HasValue)
                    {
                        lPrevEndDate = lPrevEndDate.Value.AddDays(1);
                    }
                }
            }
            if (lPrevEndDate.HasValue && lPrevEndDate.Value > lYearEndDate)
            {
                lPrevEndDate = null;
            }
            if (lPrevEndDate.HasValue && lDismissDate.HasValue && lPrevEndDate.Value > lDismissDate.Value)
            {
                lPrevEndDate = null;
            }
            if (lPrevEndDate.HasValue && fFormType == FormType.Pension && fMakeupDate.HasValue && lPrevEndDate.Value > fMakeupDate.Value)
            {
                lPrevEndDate = null;
            }
            aRec.BegDate = lPrevEndDate;
        }

        /// <summary>
        /// Guards AddStage, which expects a list to add to.
        /// </summary>
        private void theAddStage_Click(object sender, EventArgs e)
        {
            if (this.fStages == null || ReadOnly)
            {
                return;
            }

            AddStage(true);
        }

        /// <summary>
        /// Lazy, cached lookup. The date stays null when fPersonID is null or IsNullOrEmpty reports
        /// it empty, and that null result is cached as well.
        /// </summary>
        private DateTime? GetDismissDate()
        {
            if (!this.fIsDismissInfoCalculated)
            {
                this.fDismissDate = null;
                if (fPersonID != null && !fPersonID.IsNullOrEmpty())
                {
                    fDismissDate = WcfPfrPersonQueries.GetPfrPersonDismissDate_Solo(fPersonID.Value);
                }
                this.fIsDismissInfoCalculated = true;
            }

            return (this.fDismissDate);
        }

        /// <summary>
        /// Sets the current stage's end to the period end, or to the dismiss date when that lies
        /// between the stage's begin and the period end, or for Pension to the makeup date under
        /// the same test. If the begin is empty, neither cap is applied. If the begin is after the
        /// period end, an error is shown and nothing changes.
        /// </summary>
        private void theToEndStage_Click(object sender, EventArgs e)
        {
            if (ReadOnly || fCurrStageRec == null)
            {
                return;
            }
            DateTime lYearBegDate;
            DateTime lYearEndDate;
            String lError = GetWholePeriod(out lYearBegDate, out lYearEndDate);
            if (lError.NotNullOrEmpty())
            {
                OiDialogs.ErrorMsgBox(lError);
                return;
            }

            DateTime? lBegDate = fCurrStageRec.BegDate;
            DateTime? lEndDate = lYearEndDate;
            if (lBegDate.HasValue && lBegDate.Value > lEndDate)
            {
                OiDialogs.ErrorMsgBox("Указанная дата начала стажевого периода (" + lBegDate.ToString() +
                    ") больше даты конца отчетного периода (" + lEndDate.ToString() + ").");
                return;
            }

            DateTime? lDismissDate = GetDismissDate();
            if (lDismissDate.HasValue && lBegDate.HasValue && lEndDate.HasValue && lDismissDate.Value.BetweenDates(lBegDate.Value, lEndDate.Value))
            {
                lEndDate = lDismissDate.Value;
            }
            if (fFormType == FormType.Pension && fMakeupDate.HasValue && lBegDate.HasValue && lEndDate.HasValue && fMakeupDate.Value.BetweenDates(lBegDate.Value, lEndDate.Value))
            {
                lEndDate = fMakeupDate.Value;
            }

            fCurrStageRec.EndDate = lEndDate;
        }

        /// <summary>
        /// Sets the current stage to the whole period: the begin is the period start, and the end
        /// is the period end capped by a dismiss date inside the period and then, for Pension, by a
        /// makeup date inside it.
        /// </summary>
        private void theWholePeriodStage_Click(object sender, EventArgs e)
        {
            if (ReadOnly || fCurrStageRec == null)
            {
                return;
            }
            DateTime lYearBegDate;
            DateTime lYearEndDate;
            String lError = GetWholePeriod(out lYearBegDate, out lYearEndDate);
            if (lError.NotNullOrEmpty())
            {
                OiDialogs.ErrorMsgBox(lError);
                return;
            }

            DateTime? lBegDate = lYearBegDate;
            DateTime? lEndDate = lYearEndDate;

            DateTime? lDismissDate = GetDismissDate();
            if (lDismissDate.HasValue && lBegDate.HasValue && lEndDate.HasValue && lDismissDate.Value.BetweenDates(lBegDate.Value, lEndDate.Value))
            {
                lEndDate = lDismissDate.Value;
            }
            if (fFormType == FormType.Pension && fMakeupDate.HasValue && lBegDate.HasValue && lEndDate.HasValue && fMakeupDate.Value.BetweenDates(lBegDate.Value, lEndDate.Value))
            {
                lEndDate = fMakeupDate.Value;
            }

            fCurrStageRec.BegDate = lBegDate;
            fCurrStageRec.EndDate = lEndDate;
        }

        /// <summary>
        /// Asks for confirmation; when the stage holds more than one lhota, the message also gives
        /// their count. Clearing the selection first commits the editors. All rows of the stage are
        /// then removed by reference, the rows are renumbered, and the editors reload from whatever
        /// row the grid focuses next.
        /// </summary>
        private void theDeleteStage_Click(object sender, EventArgs e)
        {
            if (ReadOnly || fCurrStageRec == null)
            {
                return;
            }
            var lCount = fCurrStageRec.LhotaRecs.Count;
            String lMsg = null;
            if (lCount <= 1)
            {
                lMsg = "Удалить стажевый период \"" + fCurrStageRec.GetCaption() + "\"?";
            }
            else
            {
                lMsg = "Удалить стажевый период \"" + fCurrStageRec.GetCaption() + "\" и " + Lingua.ToStringWithUnit(lCount, "запись", "записи", "записей") + " о льготном стаже?";
            }

            if (!OiDialogs.YesNoMsgBox(lMsg, "Удаление стажевого периода", MessageBoxDefaultButton.Button1))
            {
                return;
            }

            var lDelStageRec = fCurrStageRec;
            SetCurrentStageAndLhota(null, null);

            this.fStages.RemoveByReference(lDelStageRec);

            this.theList.BeginUpdate();
            var i = 0;
            while (i < this.fRows.Count)
            {
                if (Object.ReferenceEquals(lDelStageRec, fRows[i].Stage))
                {
                    this.fRows.RemoveAt(i);
                }
                else
                {
                    i++;
                }
            }
            RecalcRowsIndexes();
            this.theList.EndUpdate();
            SelectedRowChanged();
        }

        /// <summary>
        /// Needs a current stage, because the new lhota is added to that stage.
        /// </summary>
        private void theAddLhota_Click(object sender, EventArgs e)
        {
            if (this.fStages == null || ReadOnly)
            {
                return;
            }
            if (fCurrStageRec == null)
            {
                return;
            }

            AddLhota(true);
        }

        /// <summary>
        /// Adds an empty lhota to the current stage. If the stage's root row has no lhota yet, the
        /// new one is attached to that row. Otherwise a row is inserted after the stage's last row.
        /// For example, with rows A-root, A and B-root and A current, the search stops at row 1 and
        /// the new row goes in at position 2.
        /// </summary>
        private void AddLhota(Boolean aSetFocus)
        {
            if (fCurrStageRec == null)
            {
                return;
            }

            var lNewRecord = new LhotaRec();
            fCurrStageRec.LhotaRecs.Add(lNewRecord);

            TRow lStageRowForNewLhota = null;
            for (int i = 0; i < this.fRows.Count; i++)
            {
                if (Object.ReferenceEquals(this.fRows[i].Stage, fCurrStageRec))
                {
                    lStageRowForNewLhota = this.fRows[i];
                    // Keeps the last matching row of the stage's block; the loop leaves at the
                    // first row of another stage.
                    continue;
                }
                if (lStageRowForNewLhota != null)
                {
                    break;
                }
            }

            int lNewIndex = -1;

            if (lStageRowForNewLhota != null)
            {
                if (lStageRowForNewLhota.IsStageRoot && lStageRowForNewLhota.Lhota == null)
                {
                    lStageRowForNewLhota.Lhota = lNewRecord;
                    lNewIndex = lStageRowForNewLhota.Index;
                    // Tells the grid to redraw this row, because changing a TRow field raises no
                    // notification of its own.
                    this.fRows.ResetItem(lNewIndex);
                    SelectedRowChanged();
                    return;
                }
                else
                {
                    lNewIndex = lStageRowForNewLhota.Index + 1;
                    this.fRows.Insert(lNewIndex, new TRow()
                    {
                        Stage = fCurrStageRec,
                        IsStageRoot = false,
                        Lhota = lNewRecord,
                    });

                    RecalcRowsIndexes();

                    if (aSetFocus)
                    {
                        DxGridUtils.SetSelectedRowDataSourceIndex(this.theListView, lNewIndex);
                    }
                }
            }
        }

        /// <summary>
        /// Removes the current lhota from its stage by reference. A root row keeps its stage and
        /// only loses the lhota, while a non-root row is removed and the rows are renumbered.
        /// </summary>
        private void theDeleteLhota_Click(object sender, EventArgs e)
        {
            if (this.fStages == null || ReadOnly)
            {
                return;
            }
            if (fCurrStageRec == null)
            {
                return;
            }
            if (fCurrLhotaRec == null)
            {
                return;
            }
            if (!OiDialogs.YesNoMsgBox("Удалить запись о льготном стаже?", "Удаление записи", MessageBoxDefaultButton.Button1))
            {
                return;
            }

            var lDelLhota = fCurrLhotaRec;
            if (fCurrStageRec.LhotaRecs.RemoveByReference(lDelLhota))
            {
                for (int i = 0; i < this.fRows.Count; i++)
                {
                    if (Object.ReferenceEquals(this.fRows[i].Lhota, lDelLhota))
                    {
                        if (this.fRows[i].IsStageRoot)
                        {
                            this.fRows[i].Lhota = null;
                            this.fRows.ResetItem(i);
                            SelectedRowChanged();
                        }
                        else
                        {
                            this.fRows.RemoveAt(i);
                            RecalcRowsIndexes();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The editors always edit the focused row's records, so only that row is redrawn when an
        /// editor reports a change shown in the list.
        /// </summary>
        private void RefreshCurrentRow()
        {
            int lIndex = this.theListView.GetFocusedDataSourceRowIndex();
            if (lIndex >= 0 && lIndex < this.fRows.Count)
            {
                this.fRows.ResetItem(lIndex);
            }
        }

        private void theLhota_ListingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RefreshCurrentRow();
        }

        private void theStage_ListingPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            RefreshCurrentRow();
        }

        #region Moving

        private void theMoveUpStage_Click(object sender, EventArgs e)
        {
            MoveStage(false);
        }

        private void theMoveDownStage_Click(object sender, EventArgs e)
        {
            MoveStage(true);
        }

        private void theMoveUpLhota_Click(object sender, EventArgs e)
        {
            MoveLhota(false);
        }

        private void theMoveDownLhota_Click(object sender, EventArgs e)
        {
            MoveLhota(true);
        }

        /// <summary>
        /// Swaps the current stage with its neighbour in fStages, then rebuilds and focuses the row
        /// with the same stage and lhota again. Does nothing at either end of the list.
        /// </summary>
        private void MoveStage(Boolean aDown)
        {
            if (this.fStages == null || ReadOnly)
            {
                return;
            }
            if (fCurrStageRec == null)
            {
                return;
            }
            var lCurrStageRec = fCurrStageRec;
            var lCurrLhotaRec = fCurrLhotaRec;

            Int32 lCurrStageIndex = this.fStages.XIndexOfRef(lCurrStageRec);
            if (lCurrStageIndex < 0)
            {
                return;
            }

            Int32 lNewStageIndex = aDown ? lCurrStageIndex + 1 : lCurrStageIndex - 1;
            if (lNewStageIndex < 0 || lNewStageIndex >= this.fStages.Count)
            {
                return;
            }

            // Swap две стажевых записи в Box
            var lTmpStageRec = this.fStages[lNewStageIndex];
            this.fStages[lNewStageIndex] = this.fStages[lCurrStageIndex];
            this.fStages[lCurrStageIndex] = lTmpStageRec;

            RebuildList(x => Object.ReferenceEquals(x.Stage, lCurrStageRec) && Object.ReferenceEquals(x.Lhota, lCurrLhotaRec));
            SelectedRowChanged();
        }

        /// <summary>
        /// Moves the current lhota one place within its stage. At the stage's edge it goes to the
        /// neighbouring stage instead: moving down puts it first in the next stage, and moving up
        /// puts it last in the previous one. For example, moving down the last of A's two lhotas
        /// makes it B's first. Does nothing at the first or last stage.
        /// </summary>
        private void MoveLhota(Boolean aDown)
        {
            if (this.fStages == null || ReadOnly)
            {
                return;
            }
            if (fCurrStageRec == null || fCurrLhotaRec == null)
            {
                return;
            }

            var lCurrStageRec = fCurrStageRec;
            var lCurrLhotaRec = fCurrLhotaRec;

            Int32 lCurrStageIndex = this.fStages.XIndexOfRef(lCurrStageRec);
            if (lCurrStageIndex < 0)
            {
                return;
            }

            Int32 lCurrLhotaIndex = lCurrStageRec.LhotaRecs.XIndexOfRef(lCurrLhotaRec);
            if (lCurrLhotaIndex < 0)
            {
                return;
            }

            // Проверим возможность перемещения внутри текущей строки
            Int32 lNewLhotaIndex = aDown ? lCurrLhotaIndex + 1 : lCurrLhotaIndex - 1;
            if (lNewLhotaIndex >= 0 && lNewLhotaIndex < lCurrStageRec.LhotaRecs.Count)
            {
                // Swap две строки
                LhotaRec lTmpLhotaRec = lCurrStageRec.LhotaRecs[lNewLhotaIndex];
                lCurrStageRec.LhotaRecs[lNewLhotaIndex] = lCurrStageRec.LhotaRecs[lCurrLhotaIndex];
                lCurrStageRec.LhotaRecs[lCurrLhotaIndex] = lTmpLhotaRec;
            }
            else
            {
                // Смещение внутри текущей строки невозможно. Придется перемещать в другую строку

                Int32 lNewStageIndex = aDown ? lCurrStageIndex + 1 : lCurrStageIndex - 1;
                if (lNewStageIndex < 0 || lNewStageIndex >= fStages.Count)
                {
                    return;
                }

                // Removes the lhota from its old stage before inserting it elsewhere, so the same
                // record is never held by two stages.
                lCurrStageRec.LhotaRecs.RemoveAt(lCurrLhotaIndex);

                var lNewStageRec = fStages[lNewStageIndex];
                if (aDown)
                {
                    lNewStageRec.LhotaRecs.Insert(0, lCurrLhotaRec);
                }
                else
                {
                    lNewStageRec.LhotaRecs.Add(lCurrLhotaRec);
                }
            }

            // The rebuild places the lhota on its new row, and the predicate focuses that row.
            RebuildList(x => Object.ReferenceEquals(x.Lhota, lCurrLhotaRec));
            SelectedRowChanged();
        }

        #endregion Moving

        /// <summary>
        /// Returns 1 January of the doc year, or of the current year when no doc year is set. With
        /// Additional and a correction year above 2000, it returns 1 January of the correction year
        /// instead.
        /// </summary>
        private DateTime GetActualDateForDictionaries()
        {
            DateTime result;

            if (fDocYear > 0)
            {
                result = new DateTime(fDocYear, 1, 1);
            }
            else
            {
                result = new DateTime(DateTime.Today.Year, 1, 1);
            }

            if (this.fCorrType == PfrCorrType.Additional && this.fCorrYear > 2000)
            {
                result = new DateTime(fCorrYear, 1, 1);
            }

            return (result);
        }

        /// <summary>
        /// Sets the out dates to PfrUtils' period for the doc year, falling back to the current
        /// year, and replaces them with the correction year's period when the type is Additional.
        /// Returns null on success. Returns an error text when the type is Additional and the
        /// correction year is 2000 or below; the out dates then still hold the doc-year period.
        /// </summary>
        private String GetWholePeriod(out DateTime rBegDate, out DateTime rEndDate)
        {
            if (fDocYear > 0)
            {
                PfrUtils.GetYearPeriodTo(fDocYear, out rBegDate, out rEndDate);
            }
            else
            {
                PfrUtils.GetYearPeriodTo(DateTime.Today.Year, out rBegDate, out rEndDate);
            }

            if (this.fCorrType == PfrCorrType.Additional)
            {
                if (fCorrYear > 2000)
                {
                    PfrUtils.GetYearPeriodTo(fCorrYear, out rBegDate, out rEndDate);
                }
                else
                {
                    return ("Не указан год, за который подаются дополняющие сведения.");
                }
            }

            return (null);
        }
        #endregion Auxiliary methods

        /// <summary>
        /// Pension adds the makeup-date limit to end dates; Stage does not.
        /// </summary>
        internal enum FormType
        {
            Stage,
            Pension,
        }

        #region Component Designer generated code

        private System.ComponentModel.IContainer components = null;
        private DevExpress.XtraGrid.GridControl theList;
        private DevExpress.XtraGrid.Views.Grid.GridView theListView;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraEditors.GroupControl theStageFrame;
        private StageBox theStage;
        private DevExpress.XtraEditors.SimpleButton theAddStage;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.SimpleButton theDeleteStage;
        private DevExpress.XtraEditors.SimpleButton theMoveUpStage;
        private DevExpress.XtraEditors.SimpleButton theMoveDownStage;
        private DevExpress.XtraEditors.SimpleButton theMoveDownLhota;
        private DevExpress.XtraEditors.SimpleButton theMoveUpLhota;
        private DevExpress.XtraEditors.SimpleButton theDeleteLhota;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.SimpleButton theAddLhota;
        private DevExpress.XtraEditors.GroupControl theLhotaFrame;
        private LhotaBox theLhota;
        private DevExpress.XtraEditors.SimpleButton theWholePeriodStage;
        private DevExpress.XtraEditors.SimpleButton theToEndStage;

        /// <summary>
        /// Designer layout. The grid columns bind by FieldName to TRow properties, the grid is not
        /// editable, and the user cannot sort, filter, group or move columns. Button clicks, grid
        /// focus changes and both editors' ListingPropertyChanged events are wired to the handlers
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            this.theList = new DevExpress.XtraGrid.GridControl();
            this.theListView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn3 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn4 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn5 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn6 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridColumn7 = new DevExpress.XtraGrid.Columns.GridColumn();
            this.theStageFrame = new DevExpress.XtraEditors.GroupControl();
            this.theWholePeriodStage = new DevExpress.XtraEditors.SimpleButton();
            this.theToEndStage = new DevExpress.XtraEditors.SimpleButton();
            this.theStage = new StageBox();
            this.theMoveDownStage = new DevExpress.XtraEditors.SimpleButton();
            this.theAddStage = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.theDeleteStage = new DevExpress.XtraEditors.SimpleButton();
            this.theMoveUpStage = new DevExpress.XtraEditors.SimpleButton();
            this.theMoveDownLhota = new DevExpress.XtraEditors.SimpleButton();
            this.theMoveUpLhota = new DevExpress.XtraEditors.SimpleButton();
            this.theDeleteLhota = new DevExpress.XtraEditors.SimpleButton();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.theAddLhota = new DevExpress.XtraEditors.SimpleButton();
            this.theLhotaFrame = new DevExpress.XtraEditors.GroupControl();
            this.theLhota = new LhotaBox();
            ((System.ComponentModel.ISupportInitialize)(this.theList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStageFrame)).BeginInit();
            this.theStageFrame.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theLhotaFrame)).BeginInit();
            this.theLhotaFrame.SuspendLayout();
            this.SuspendLayout();
            // 
            // theList
            // 
            this.theList.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.theList.Location = new Point(0, 0);
            this.theList.MainView = this.theListView;
            this.theList.Name = "theList";
            this.theList.Size = new Size(876, 129);
            this.theList.TabIndex = 1;
            this.theList.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.theListView });
            // 
            // theListView
            // 
            this.theListView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.gridColumn1,
                this.gridColumn2,
                this.gridColumn3,
                this.gridColumn4,
                this.gridColumn5,
                this.gridColumn6,
                this.gridColumn7});
            this.theListView.GridControl = this.theList;
            this.theListView.Name = "theListView";
            this.theListView.OptionsBehavior.Editable = false;
            this.theListView.OptionsCustomization.AllowColumnMoving = false;
            this.theListView.OptionsCustomization.AllowFilter = false;
            this.theListView.OptionsCustomization.AllowGroup = false;
            this.theListView.OptionsCustomization.AllowQuickHideColumns = false;
            this.theListView.OptionsCustomization.AllowSort = false;
            this.theListView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.theListView.OptionsSelection.EnableAppearanceHideSelection = false;
            this.theListView.OptionsView.ShowGroupPanel = false;
            this.theListView.SelectionChanged += new SelectionChangedEventHandler(this.theListView_SelectionChanged);
            this.theListView.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.theListView_FocusedRowChanged);
            // 
            // gridColumn1
            // 
            this.gridColumn1.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn1.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn1.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn1.Caption = "Начало";
            this.gridColumn1.FieldName = "BegDate";
            this.gridColumn1.Name = "gridColumn1";
            this.gridColumn1.Visible = true;
            this.gridColumn1.VisibleIndex = 0;
            // 
            // gridColumn2
            // 
            this.gridColumn2.AppearanceCell.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn2.AppearanceHeader.Options.UseTextOptions = true;
            this.gridColumn2.AppearanceHeader.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.gridColumn2.Caption = "Конец";
            this.gridColumn2.FieldName = "EndDate";
            this.gridColumn2.Name = "gridColumn2";
            this.gridColumn2.Visible = true;
            this.gridColumn2.VisibleIndex = 1;
            // 
            // gridColumn3
            // 
            this.gridColumn3.Caption = "Терр. усл.";
            this.gridColumn3.FieldName = "TerrCond";
            this.gridColumn3.Name = "gridColumn3";
            this.gridColumn3.Visible = true;
            this.gridColumn3.VisibleIndex = 2;
            // 
            // gridColumn4
            // 
            this.gridColumn4.Caption = "Особ. усл.";
            this.gridColumn4.FieldName = "SpecCond";
            this.gridColumn4.Name = "gridColumn4";
            this.gridColumn4.Visible = true;
            this.gridColumn4.VisibleIndex = 3;
            // 
            // gridColumn5
            // 
            this.gridColumn5.Caption = "Стаж";
            this.gridColumn5.FieldName = "StageCalc";
            this.gridColumn5.Name = "gridColumn5";
            this.gridColumn5.Visible = true;
            this.gridColumn5.VisibleIndex = 4;
            // 
            // gridColumn6
            // 
            this.gridColumn6.Caption = "Доп. св.";
            this.gridColumn6.FieldName = "AddInfo";
            this.gridColumn6.Name = "gridColumn6";
            this.gridColumn6.Visible = true;
            this.gridColumn6.VisibleIndex = 5;
            // 
            // gridColumn7
            // 
            this.gridColumn7.Caption = "Д. пенсия";
            this.gridColumn7.FieldName = "EarlyInfo";
            this.gridColumn7.Name = "gridColumn7";
            this.gridColumn7.Visible = true;
            this.gridColumn7.VisibleIndex = 6;
            // 
            // theStageFrame
            // 
            this.theStageFrame.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.theStageFrame.AppearanceCaption.Font = new Font("Tahoma", 24.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.theStageFrame.AppearanceCaption.Options.UseFont = true;
            this.theStageFrame.Controls.Add(this.theWholePeriodStage);
            this.theStageFrame.Controls.Add(this.theToEndStage);
            this.theStageFrame.Controls.Add(this.theStage);
            this.theStageFrame.Controls.Add(this.theMoveDownStage);
            this.theStageFrame.Controls.Add(this.theAddStage);
            this.theStageFrame.Controls.Add(this.labelControl1);
            this.theStageFrame.Controls.Add(this.theDeleteStage);
            this.theStageFrame.Controls.Add(this.theMoveUpStage);
            this.theStageFrame.Location = new Point(0, 146);
            this.theStageFrame.Name = "theStageFrame";
            this.theStageFrame.Size = new Size(876, 108);
            this.theStageFrame.TabIndex = 2;
            // 
            // theWholePeriodStage
            // 
            this.theWholePeriodStage.Location = new Point(534, 63);
            this.theWholePeriodStage.Name = "theWholePeriodStage";
            this.theWholePeriodStage.Size = new Size(149, 32);
            this.theWholePeriodStage.TabIndex = 8;
            this.theWholePeriodStage.Text = "Весь отчетный период";
            this.theWholePeriodStage.ToolTip = "Установить весь стажевый период на границы отчетного периода, с учетом даты увольнения и/или даты назначения пенсии";
            this.theWholePeriodStage.Click += new EventHandler(this.theWholePeriodStage_Click);
            // 
            // theToEndStage
            // 
            this.theToEndStage.Location = new Point(411, 63);
            this.theToEndStage.Name = "theToEndStage";
            this.theToEndStage.Size = new Size(103, 32);
            this.theToEndStage.TabIndex = 7;
            this.theToEndStage.Text = "До конца";
            this.theToEndStage.ToolTip = "Установить конец стажевого периода на конец отчетного периода, дату увольнения или дату назначения пенсии";
            this.theToEndStage.Click += new EventHandler(this.theToEndStage_Click);
            // 
            // theStage
            // 
            this.theStage.IsReadOnly = false;
            this.theStage.Location = new Point(5, 67);
            this.theStage.Name = "theStage";
            this.theStage.ReadOnly = false;
            this.theStage.Size = new Size(396, 26);
            this.theStage.TabIndex = 0;
            this.theStage.ListingPropertyChanged += new PropertyChangedEventHandler(this.theStage_ListingPropertyChanged);
            // 
            // theMoveDownStage
            // 
            this.theMoveDownStage.Location = new Point(616, 8);
            this.theMoveDownStage.Name = "theMoveDownStage";
            this.theMoveDownStage.Size = new Size(134, 32);
            this.theMoveDownStage.TabIndex = 6;
            this.theMoveDownStage.Text = "Переместить ниже";
            this.theMoveDownStage.Click += new EventHandler(this.theMoveDownStage_Click);
            // 
            // theAddStage
            // 
            this.theAddStage.Location = new Point(167, 8);
            this.theAddStage.Name = "theAddStage";
            this.theAddStage.Size = new Size(104, 32);
            this.theAddStage.TabIndex = 1;
            this.theAddStage.Text = "Добавить";
            this.theAddStage.Click += new EventHandler(this.theAddStage_Click);
            // 
            // labelControl1
            // 
            this.labelControl1.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.labelControl1.Appearance.Options.UseFont = true;
            this.labelControl1.Location = new Point(25, 17);
            this.labelControl1.Name = "labelControl1";
            this.labelControl1.Size = new Size(111, 13);
            this.labelControl1.TabIndex = 3;
            this.labelControl1.Text = "Стажевый период:";
            // 
            // theDeleteStage
            // 
            this.theDeleteStage.Location = new Point(286, 8);
            this.theDeleteStage.Name = "theDeleteStage";
            this.theDeleteStage.Size = new Size(104, 32);
            this.theDeleteStage.TabIndex = 4;
            this.theDeleteStage.Text = "Удалить";
            this.theDeleteStage.Click += new EventHandler(this.theDeleteStage_Click);
            // 
            // theMoveUpStage
            // 
            this.theMoveUpStage.Location = new Point(467, 8);
            this.theMoveUpStage.Name = "theMoveUpStage";
            this.theMoveUpStage.Size = new Size(134, 32);
            this.theMoveUpStage.TabIndex = 5;
            this.theMoveUpStage.Text = "Переместить выше";
            this.theMoveUpStage.Click += new EventHandler(this.theMoveUpStage_Click);
            // 
            // theMoveDownLhota
            // 
            this.theMoveDownLhota.Location = new Point(591, 8);
            this.theMoveDownLhota.Name = "theMoveDownLhota";
            this.theMoveDownLhota.Size = new Size(134, 32);
            this.theMoveDownLhota.TabIndex = 11;
            this.theMoveDownLhota.Text = "Переместить ниже";
            this.theMoveDownLhota.Click += new EventHandler(this.theMoveDownLhota_Click);
            // 
            // theMoveUpLhota
            // 
            this.theMoveUpLhota.Location = new Point(442, 8);
            this.theMoveUpLhota.Name = "theMoveUpLhota";
            this.theMoveUpLhota.Size = new Size(134, 32);
            this.theMoveUpLhota.TabIndex = 10;
            this.theMoveUpLhota.Text = "Переместить выше";
            this.theMoveUpLhota.Click += new EventHandler(this.theMoveUpLhota_Click);
            // 
            // theDeleteLhota
            // 
            this.theDeleteLhota.Location = new Point(261, 8);
            this.theDeleteLhota.Name = "theDeleteLhota";
            this.theDeleteLhota.Size = new Size(104, 32);
            this.theDeleteLhota.TabIndex = 9;
            this.theDeleteLhota.Text = "Удалить";
            this.theDeleteLhota.Click += new EventHandler(this.theDeleteLhota_Click);
            // 
            // labelControl2
            // 
            this.labelControl2.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            this.labelControl2.Appearance.Options.UseFont = true;
            this.labelControl2.Location = new Point(15, 17);
            this.labelControl2.Name = "labelControl2";
            this.labelControl2.Size = new Size(107, 13);
            this.labelControl2.TabIndex = 8;
            this.labelControl2.Text = "Льготный период:";
            // 
            // theAddLhota
            // 
            this.theAddLhota.Location = new Point(142, 8);
            this.theAddLhota.Name = "theAddLhota";
            this.theAddLhota.Size = new Size(104, 32);
            this.theAddLhota.TabIndex = 7;
            this.theAddLhota.Text = "Добавить";
            this.theAddLhota.Click += new EventHandler(this.theAddLhota_Click);
            // 
            // theLhotaFrame
            // 
            this.theLhotaFrame.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.theLhotaFrame.AppearanceCaption.Font = new Font("Tahoma", 24.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            this.theLhotaFrame.AppearanceCaption.Options.UseFont = true;
            this.theLhotaFrame.Controls.Add(this.theLhota);
            this.theLhotaFrame.Controls.Add(this.theMoveUpLhota);
            this.theLhotaFrame.Controls.Add(this.theMoveDownLhota);
            this.theLhotaFrame.Controls.Add(this.theAddLhota);
            this.theLhotaFrame.Controls.Add(this.labelControl2);
            this.theLhotaFrame.Controls.Add(this.theDeleteLhota);
            this.theLhotaFrame.Location = new Point(25, 270);
            this.theLhotaFrame.Name = "theLhotaFrame";
            this.theLhotaFrame.Size = new Size(851, 386);
            this.theLhotaFrame.TabIndex = 12;
            // 
            // theLhota
            // 
            this.theLhota.ActualDate = new DateTime(2019, 1, 1, 0, 0, 0, 0);
            this.theLhota.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.theLhota.IsReadOnly = false;
            this.theLhota.Location = new Point(12, 62);
            this.theLhota.Name = "theLhota";
            this.theLhota.ReadOnly = false;
            this.theLhota.Size = new Size(834, 308);
            this.theLhota.TabIndex = 13;
            this.theLhota.ListingPropertyChanged += new PropertyChangedEventHandler(this.theLhota_ListingPropertyChanged);
            // 
            // StagesBox
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.theLhotaFrame);
            this.Controls.Add(this.theStageFrame);
            this.Controls.Add(this.theList);
            this.Name = "StagesBox";
            this.Size = new Size(876, 749);
            ((System.ComponentModel.ISupportInitialize)(this.theList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theListView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.theStageFrame)).EndInit();
            this.theStageFrame.ResumeLayout(false);
            this.theStageFrame.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.theLhotaFrame)).EndInit();
            this.theLhotaFrame.ResumeLayout(false);
            this.theLhotaFrame.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }
}
