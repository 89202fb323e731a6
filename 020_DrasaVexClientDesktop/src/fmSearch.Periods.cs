/*
 * Fills and reads the period pickers on the search form, and lazily loads the report-stream,
 * stream-type and agency lists for the streams tab. Report period records are fetched once and
 * cached, and the year, month, period-type and period-name lists are all derived from that cache.
 * Combo boxes and list boxes are filled from those lists in the same order, so a control's
 * selected index is used directly as an index into its list. The chosen periods are turned into
 * criteria dates and level types, and a saved criteria object can be mapped back onto the same
 * controls. Agency check changes keep a running count that decides whether searching by agency is
 * active.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Domain.ReportPeriod.Info;
using System.Reflection;
using System.Text.RegularExpressions;
using Microsoft.Practices.ObjectBuilder2;
using System.Drawing.Drawing2D;
using DevExpress.Export;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Common;
using Application = System.Windows.Forms.Application;

namespace DrasaVex.Client.Desktop
{
    public partial class fmSearch:XtraForm
    {
        #region checkers
        /// <summary>
        /// Picks the year and period name from whichever picker is active: the brief pickers
        /// outside extra search, otherwise the single-period pickers, otherwise the range "to"
        /// pickers. It returns the EndDate of the first cached period record that matches both, or
        /// null when no picker applies or nothing matches.
        /// </summary>
        private Nullable<DateTime> getDateTo()
        {
            Nullable<DateTime> res = null;
            int Y = -1;
            string M = String.Empty;
            if (!extraSearch)
            {
                // Combos are filled from lstYears in list order, so the selected index maps
                // straight back to the year value.
                Y = lstYears[cbBrifYear.SelectedIndex];
                M = cbBrifPeriod.Text;
            }
            else if (periodEnabled)
            {
                Y = lstYears[cbPeriodY.SelectedIndex];
                M = cbPeriodP.Text;
            }
            else if (diapazonEnabled)
            {
                Y = lstYears[cbToY.SelectedIndex];
                M = cbToM.Text;
            }
            // Y stays -1 and M stays empty when no branch ran, which skips the lookup and leaves
            // the result null.
            if (Y > -1 && (!String.Empty.Equals(M)))
            {
                res = allPeriodInfos
                    .Where(w => w.PeriodIndex == Y && w.PeriodIndex != null && w.ReportLevelName == M)
                    .Select(s => s.EndDate)
                    .FirstOrDefault();
            }
            return res;
        }

        /// <summary>
        /// Re-evaluated on every read, so the date always reflects the controls' current selection.
        /// </summary>
        private Nullable<DateTime> RepsPeriodDateFrom
        {
            get { return getDateFrom(); }
        }
        private Nullable<DateTime> RepsPeriodDateTo
        {
            get { return getDateTo(); }
        }

        private void enableControls(bool enbl,params Control[] controls)
        {
            foreach (var i in controls)
                i.Enabled = enbl;
        }

        /// <summary>
        /// Fetched once through the CSLA data portal and kept in _allPeriodInfos, so later reads
        /// and every list derived from it reuse this single snapshot.
        /// </summary>
        private IList<ReportPeriodInfo> allPeriodInfos
        {
            get
            {
                if (_allPeriodInfos == null)
                    _allPeriodInfos = Csla.DataPortal.Fetch<ReportPeriodInfoList>();
                return _allPeriodInfos;
            }
        }

        /// <summary>
        /// Distinct positive period indexes cast to Int16, with the first-seen order reversed;
        /// records with a null or non-positive index are dropped.
        /// </summary>
        private IList<Int16> lstYears
        {
            get
            {
                if (_lstYears == null)
                    _lstYears = allPeriodInfos
                                .Where(w => w.PeriodIndex != null && (w.PeriodIndex > 0))
                                .Select(s => (Int16)s.PeriodIndex)
                                .Distinct()
                                .Reverse()
                                .ToList<Int16>();
                return _lstYears;
            }
        }
        /// <summary>
        /// Distinct names of month-type levels, in first-seen order; these fill both month combos
        /// of the range picker.
        /// </summary>
        private IList<string> lstMonth
        {
            get
            {
                if (_lstMonth == null)
                    _lstMonth = allPeriodInfos
                                .Where(w => (w.PeriodIndex != null) && (w.PeriodIndex > 0)
                                    && w.ReportLevelType == PeriodType.Month
                                  )
                                .Select(s => s.ReportLevelName)
                                .Distinct()
                                .ToList<string>();
                return _lstMonth;
            }
        }
        /// <summary>
        /// Distinct uses LevelNameType's own equality, so the number of entries depends on how that
        /// type compares pairs built from the level type text and ReportLevelTypeStr.
        /// </summary>
        private IList<LevelNameType> lstPeriodTypes
        {
            get
            {
                if (_lstPeriodTypes == null)
                    _lstPeriodTypes = allPeriodInfos
                                .Where(w => (w.PeriodIndex != null) && (w.PeriodIndex > 0)
                                  )
                                .Select(s => new LevelNameType(EnumUtils<PeriodType>.PeriodTypeToStr(s.ReportLevelType), s.ReportLevelTypeStr)
                                )
                                .Distinct()
                                .ToList<LevelNameType>();
                return _lstPeriodTypes;
            }
        }
        /// <summary>
        /// Its order has to stay in step with cbPeriodP, because setDefaultDates and setPeriodCBs
        /// pick a row here and use that row's index as the combo's SelectedIndex.
        /// </summary>
        private IList<LevelNameType> lstPeriods
        {
            get
            {
                if (_lstPeriods == null)
                    _lstPeriods = allPeriodInfos
                                .Where(w => (w.PeriodIndex != null) && (w.PeriodIndex > 0)
                                  )
                                .Select(s => new LevelNameType(s.ReportLevelName, s.ReportLevelAlias))
                                .Distinct()
                                .ToList<LevelNameType>();
                return _lstPeriods;
            }
        }

        /// <summary>
        /// Clears the combo and adds each item's ToString text; a null list leaves the combo empty
        /// and a null combo is ignored.
        /// </summary>
        private void initCB_FromList<T>(IList<T> lst, ComboBoxEdit cbe)
        {
            if (cbe != null)
            {
                cbe.Properties.Items.Clear();
                if (lst != null)
                    foreach (T i in lst)
                        cbe.Properties.Items.Add(i.ToString());
            }
        }
        private void initLB_PeriodTypes(IList<LevelNameType> lst, CheckedListBoxControl clbc)
        {
            if (clbc != null)
            {
                clbc.Items.Clear();
                if (lst != null)
                    foreach (LevelNameType i in lst)
                        clbc.Items.Add(i.ReportLevelName);
            }
        }
        private void initCB_PeriodNames(IList<LevelNameType> lst, ComboBoxEdit cbe)
        {
            if (cbe != null)
            {
                cbe.Properties.Items.Clear();
                if (lst != null)
                    foreach (LevelNameType i in lst)
                        cbe.Properties.Items.Add(i.ReportLevelName);
            }
        }
        /// <summary>
        /// Runs only once, guarded by _periodsInited. Combos must be filled before setDefaultDates,
        /// which finds items by their text, and enableRepPeriod then enables controls from the
        /// radio state.
        /// </summary>
        private void initPeriods()
        {
            if (_periodsInited) return;
            lbExtraMessage.Text = "";
            initCB_FromList(lstYears, cbPeriodY);
            initCB_FromList(lstYears, cbFromY);
            initCB_FromList(lstYears, cbToY);
            initCB_FromList(lstMonth, cbFromM);
            initCB_FromList(lstMonth, cbToM);
            initLB_PeriodTypes(lstPeriodTypes, lbPeriodTypes);
            initCB_PeriodNames(lstPeriods, cbPeriodP);

            setDefaultDates(new CBoxes() { cbYearFrom = cbFromY, cbMonthFrom = cbFromM, cbYearTo = cbToY, cbMonthTo = cbToM, cbYear = cbPeriodY, cbPeriod = cbPeriodP });
            enableRepPeriod();
            // The year option is checked only when the user can actually see and use it.
            rchYear.Checked = rchYear.Enabled && rchYear.Visible;
            _periodsInited = true;
        }
        /// <summary>
        /// Lists every status description in the order of valsSearchDocStatus, applies the Accepted
        /// default, then checks each requested status at its index in that sequence. Statuses not
        /// found (index -1) are skipped. Runs once.
        /// </summary>
        private void initDocumentStatus(IList<SearchDocumentStatus> _docStatus = null)
        {
            if (_documentStatusInited) return;
            lbDocumentStatus.Items.Clear();
            foreach (var i in valsSearchDocStatus())
                lbDocumentStatus.Items.Add(i.desc);
            setDefaultDocSearchStatus(SearchDocumentStatus.Accepted);
            if (_docStatus != null && _docStatus.Any())
                _docStatus.ForEach(ds => {
                    int j = valsSearchDocStatus().FindIndex(i => i.value == ds);
                    if (j >= 0)
                        lbDocumentStatus.SetItemChecked(j, true);
                });
            _documentStatusInited = true;
        }

        bool repFormsInited = false;
        /// <summary>
        /// Binds the full report form list to the grid only while the grid has no data source, so
        /// calling it again keeps the existing binding.
        /// </summary>
        private void initRepForms(bool defaultCheckNameOnly = true)
        {
            if (gRepForms.DataSource == null)
            {
                colTerm.Visible = false;
                assignDummableListToGridView<ReportFormsInfo>(allRepForms, vRepForms);
            }
        }

        /// <summary>
        /// The period tab is prepared in this order: document statuses, period pickers, then report
        /// forms.
        /// </summary>
        private void initTabFormPeriodStatus()
        {
            initDocumentStatus();
            initPeriods();
            initRepForms();
        }

        /// <summary>
        /// Chooses the quarter to preselect, taken from the assembly version when possible and from
        /// today otherwise, then selects that quarter in the single-period pickers and its first
        /// and last month in the range pickers.
        /// </summary>
        private void setDefaultDates(CBoxes boxes)
        {
            DateTime repDate = DateTime.Today;
            try
            {
                string aver = Assembly.GetExecutingAssembly().GetName().Version.ToString();
                Regex regPeriodRange = new Regex(@"(?<=[\d+\.])\d{3}(?=\.\d+\.\d+)");
                Match mtch = regPeriodRange.Match(aver);

                if (mtch.Success)
                {
                    string yearDigits = mtch.Value.Substring(0, 2);
                    string quarterDigit = mtch.Value.Substring(2, 1);

                    // With match 243, yearDigits 24 gives year 2024 and quarter 3 gives start
                    // month (3-1)*3+1 = 7.
                    int yyyy = 2000 + int.Parse(yearDigits);
                    int quarter = int.Parse(quarterDigit); //1..4

                    // A quarter digit of 0 or 5 to 9 yields an invalid month; the exception is
                    // swallowed and repDate stays today.
                    repDate = new DateTime(yyyy, ((quarter - 1) * 3) + 1, 1);
                }
            }
            catch (Exception)
            {
            }

            // Works for either source of repDate: month 11 gives quarter (11-1)/3+1 = 4 and a
            // start month of 10.
            int Quarter = (repDate.Month - 1) / 3 + 1;
            DateTime q_from = new DateTime(repDate.Year, (Quarter - 1) * 3 + 1, 1);
            int q_y = q_from.Year;

            if (boxes.cbPeriod != null && boxes.cbYear != null)
            {
                // Years are matched by text, because the combo holds the ToString of each Int16
                // year.
                int indxYear = boxes.cbYear.Properties.Items.IndexOf(q_y.ToString());
                if (indxYear > -1)
                {
                    boxes.cbYear.SelectedIndex = indxYear;
                    // Looks for the period whose ReportLevelTypeStr is "Quarter" plus the quarter
                    // number, e.g. "Quarter4". Its index in lstPeriods is valid for cbPeriod
                    // because both were filled in the same order.
                    int indxPeriod = lstPeriods.FindIndex((LevelNameType i) => (i.ReportLevelTypeStr.Equals("Quarter" + Quarter)));
                    if (indxPeriod > -1) boxes.cbPeriod.SelectedIndex = indxPeriod;
                }
            }

            if (boxes.cbYearFrom != null && boxes.cbMonthFrom != null && boxes.cbYearTo != null && boxes.cbMonthTo != null)
            {
                int q_m = q_from.Month;
                int q_from_yy = boxes.cbYearFrom.Properties.Items.IndexOf(q_y.ToString());
                if (q_from_yy > -1)
                {
                    boxes.cbYearFrom.SelectedIndex = q_from_yy;
                    // This relies on month m sitting at item index m-1 in the month combo.
                    boxes.cbMonthFrom.SelectedIndex = q_m - 1;
                }
                // The last day of the quarter: a start month of 10 gives 3 months later minus one
                // day, the last day of month 12 in the same year.
                DateTime q_to = q_from.AddMonths(3).AddDays(-1);
                q_y = q_to.Year;
                q_m = q_to.Month;
                int q_to_yy = boxes.cbYearTo.Properties.Items.IndexOf(q_y.ToString());
                if (q_to_yy > -1)
                {
                    boxes.cbYearTo.SelectedIndex = q_to_yy;
                    boxes.cbMonthTo.SelectedIndex = (q_m - 1);
                }
            }
        }

        /// <summary>
        /// Writes into the given criteria, falling back to the form's criteria field, and does
        /// nothing if both are null. The dates are cleared first, so a failed lookup leaves null
        /// instead of a stale value.
        /// </summary>
        private void setCriteriaFromPeriods(SelectFromVReportSlotCriteria criteria = null)
        {
            if (criteria == null) criteria = this.criteria;
            if (criteria == null) return;
            criteria.DateFrom = null;
            criteria.DateTo = null;
            {
                // Range and single-period flags can be true only in extra search; the brief mode
                // sets both to false.
                criteria.DiapasonFlag = extraSearch && rchDiapazon.Checked;
                criteria.PeriodFlag = extraSearch && rchYear.Checked;
                criteria.PeriodTypes = getLevelTypes();
                Nullable<DateTime> fromDt = RepsPeriodDateFrom;
                Nullable<DateTime> toDt = RepsPeriodDateTo;
                criteria.DateFrom = fromDt;
                criteria.DateTo = toDt;
            }
        }
        /// <summary>
        /// Brief mode or the single-period option gives one entry, the alias of the matching period
        /// record. The range option gives ReportLevelTypeStr for each checked type. Any other case,
        /// including a range with nothing checked, returns null.
        /// </summary>
        private IList<string> getLevelTypes()
        {
            IList<string> res = null;
            if (!extraSearch || rchYear.Checked)
            {
                var cby = !extraSearch ? cbBrifYear : cbPeriodY;
                var cbp = !extraSearch ? cbBrifPeriod : cbPeriodP;
                int Y = lstYears[cby.SelectedIndex];
                var lvName = cbp.Text;
                var repPeriodInfo = allPeriodInfos.Where(w => w.PeriodIndex == Y && lvName.Equals(w.ReportLevelName)).FirstOrDefault();
                if (repPeriodInfo != null)
                {
                    res = new List<string>();
                    res.Add(repPeriodInfo.ReportLevelAlias);
                }
                return res;
            }
            else if (rchDiapazon.Checked && lbPeriodTypes.CheckedIndices != null && lbPeriodTypes.CheckedIndices.Count > 0)
            {
                res = new List<string>();
                string lvTypeStr;
                foreach (int i in lbPeriodTypes.CheckedIndices)
                {
                    // List box rows were added in lstPeriodTypes order, so a checked index selects
                    // the matching type.
                    lvTypeStr = lstPeriodTypes[i].ReportLevelTypeStr;
                    res.Add(lvTypeStr);
                }
                return res;
            }
            return null;
        }
        /// <summary>
        /// Maps criteria back to a year and period combo pair: the year of DateFrom is found in
        /// lstYears and the first period type in lstPeriods. Unless both are found, the first item
        /// of each combo is selected instead.
        /// </summary>
        private void setPeriodCBs(ComboBoxEdit _cbYear, ComboBoxEdit _cbPeriod)
        {
            int yearIndx = -1;
            int periodIndx = -1;
            if (criteria.DateFrom != null)
            {
                Int16 Y = (Int16)criteria.DateFrom.Value.Year;
                yearIndx = lstYears.FindIndex(f => (f == Y));
                if (yearIndx > -1 && (yearIndx > -1) && criteria.PeriodTypes != null && criteria.PeriodTypes.Any())
                {
                    string rlvTypeStr = criteria.PeriodTypes[0];
                    periodIndx = lstPeriods.FindIndex(f => (f.ReportLevelTypeStr.Equals(rlvTypeStr)));
                }
            }
            if (yearIndx > -1 && periodIndx > -1)
            {
                _cbYear.SelectedIndex = yearIndx;
                _cbPeriod.SelectedIndex = periodIndx;
            }
            else
            {
                _cbYear.SelectedIndex = 0;
                _cbPeriod.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Restores the pickers from saved criteria. Brief mode only sets the brief combos.
        /// Extended mode sets the range pickers and checked types when DiapasonFlag is set,
        /// otherwise the single-period combos, and then sets the radio options.
        /// </summary>
        private void setPeriodsFromCriteria()
        {
            if (!criteria.extraSearch)
            {
                initBrifPeriod();
                setPeriodCBs(cbBrifYear, cbBrifPeriod);
            }
            else
            {
                initPeriods();
                if (criteria.DateFrom != null && criteria.DateTo != null)
                    if (criteria.DiapasonFlag)
                    {
                        Int16 Y1 = (Int16)criteria.DateFrom.Value.Year;
                        Int16 Y2 = (Int16)criteria.DateTo.Value.Year;
                        // FindIndex returns -1 for a year not in the list, which leaves the combo
                        // with no selection.
                        cbFromY.SelectedIndex = lstYears.FindIndex((short i1) => (i1 == Y1));
                        cbFromM.SelectedIndex = criteria.DateFrom.Value.Month - 1;
                        cbToY.SelectedIndex = lstYears.FindIndex((short i1) => (i1 == Y2));
                        cbToM.SelectedIndex = criteria.DateTo.Value.Month - 1;
                        if (criteria.PeriodTypes != null)
                            foreach (var pt in criteria.PeriodTypes)
                            {
                                string _pt = pt;
                                // The loop value is copied to a local before the lambda uses it.
                                int ind = lstPeriodTypes.FindIndex((LevelNameType f) => (_pt.Equals(f.ReportLevelTypeStr)));
                                if (ind != -1)
                                    lbPeriodTypes.SetItemChecked(ind, true);
                            }
                    }
                    else
                        setPeriodCBs(cbPeriodY, cbPeriodP);
                rchYear.Checked = criteria.PeriodFlag;
                rchDiapazon.Checked = criteria.DiapasonFlag;
                // "All" is checked only when neither the year option nor the range option is set.
                rchAll.Checked = !rchYear.Checked && !rchDiapazon.Checked;
            }
        }

        /// <summary>
        /// On an enabled combo with no selection, selects the first item, or the last when
        /// fromFirst is false. On a disabled combo, clears the selection. A null or empty combo is
        /// left as it is.
        /// </summary>
        private void cBoxAjust(ComboBoxEdit aCB, bool fromFirst = true)
        {
            if (aCB == null || aCB.Properties.Items == null || aCB.Properties.Items.Count == 0) return;
            bool ena = aCB.Enabled;
            if (ena)
            {
                if (aCB.SelectedIndex < 0)
                    if (fromFirst)
                        aCB.SelectedIndex = 0;
                    else
                        aCB.SelectedIndex = aCB.Properties.Items.Count - 1;
            }
            else
                if (aCB.SelectedIndex >= 0) aCB.SelectedIndex = -1;
        }

        /// <summary>
        /// Enables the range controls for the range option and the single-period controls for the
        /// year option, then updates the search button last, so it sees the new state.
        /// </summary>
        private void enableRepPeriod()
        {
            {
                bool ena = rchDiapazon.Checked;
                enableControls(ena, labFromY, cbFromY, labFromM, cbFromM, labToY, cbToY, labToM, cbToM, labPTypes, lbPeriodTypes);
            }
            {
                bool ena = rchYear.Checked;
                enableControls(ena, cbPeriodP, labP, cbPeriodY);
            }

            // When the type list is disabled its checks are saved and cleared, so getLevelTypes
            // doesn't pick them up. They are restored when the list is enabled again.
            if (!lbPeriodTypes.Enabled)
            {
                checkedPeriodTypes = saveChecked(lbPeriodTypes);
                lbPeriodTypes.UnCheckAll();
            }
            else
                restoreChecked(lbPeriodTypes, checkedPeriodTypes);
            sbSearchEnabled();
        }

        private IList<int> saveChecked(CheckedListBoxControl cb)
        {
            IList<int> res = new List<int>();
            foreach (int i in cb.CheckedIndices)
                res.Add(i);
            return res;
        }
        /// <summary>
        /// Rechecks the rows at the saved indices; a null list does nothing.
        /// </summary>
        private void restoreChecked(CheckedListBoxControl cb, IList<int> _checked)
        {
            if (_checked != null)
                _checked.ForEach(i => cb.Items[i].CheckState = CheckState.Checked);
        }
        #endregion checkers

        #region tabStreams
        bool streamsAgenciesInited = false;
        /// <summary>
        /// Loads each part of the streams tab once: stream types when not yet inited, and streams
        /// and agencies only while their grids have no data source.
        /// </summary>
        private void initTabReportStream()
        {
            if (!streamTypesInited)
                initStreamTypes(streamTypes2View());
            if (gReportStream.DataSource == null)
                showStreams(allStreams);
            if (gAgency.DataSource == null)
                assignAgenciesView(allAgencies);
        }

        private void initStreamTypes(IList<ReportStreamTypeInfo> lst)
        {
            lbStreamTypes.Items.Clear();
            lst.ForEach(st => lbStreamTypes.Items.Add(st.ReportTypeName));
            streamTypesInited = true;
        }

        /// <summary>
        /// On first load the selected-agency counter is reset to zero and a change handler is
        /// attached to each agency, so the counter starts from an unchecked list.
        /// </summary>
        private IList<StateAgencyStreamInfo> allAgencies
        {
            get
            {
                if (_lstAgencies == null)
                {
                    selectedAgencies = 0;
                    _lstAgencies = StateAgencyStreamInfoList.listAgenciesStreram(null);
                    allAgenciesSetOnChange(_lstAgencies, false);
                }
                return _lstAgencies;
            }
        }

        /// <summary>
        /// Passing clear as true detaches the handler from every item; false attaches
        /// updSearchByAgency.
        /// </summary>
        private void allAgenciesSetOnChange(IList<StateAgencyStreamInfo> lst, bool clear)
        {
            lst.ForEach(sa => sa.onChangeDummy = clear?null:new onChangeField(updSearchByAgency));
        }

        /// <summary>
        /// Adds one to the counter when the agency's Dummy flag turns on and subtracts one when it
        /// turns off. Checking two agencies and then unchecking one leaves 1. Dependent streams and
        /// the search button are refreshed afterwards.
        /// </summary>
        private void updSearchByAgency(object sender)
        {
            if ((sender as StateAgencyStreamInfo).Dummy)
                selectedAgencies++;
            else
                selectedAgencies--;
            refreshRptStreams2();
            sbSearchEnabled();
        }

        /// <summary>
        /// Searching by agency is active while at least one agency is counted as checked.
        /// </summary>
        private bool searchByAgency
        {
            get
            {
                return selectedAgencies > 0;
            }
        }
        private bool searchByStream
        {
            get
            {
                return selectedStreams > 0;
            }
        }
        private bool searchByStreamType
        {
            get
            {
                return lbStreamTypes.CheckedIndices.Count > 0;
            }
        }

        /// <summary>
        /// PostEditor saves the in-cell edit to the row at once, so the agency's change handler
        /// runs without waiting for the cell to lose focus.
        /// </summary>
        private void dummyAgency_EditValueChanged(object sender, EventArgs e)
        {
            this.vAgency.PostEditor();
        }

        /// <summary>
        /// Loaded on first read and cached in _lstStreamTypes.
        /// </summary>
        private IList<ReportStreamTypeInfo> allStreamTypes
        {
            get
            {
                if (_lstStreamTypes == null)
                    _lstStreamTypes = ReportStreamTypeInfoList.getList(null);
                return _lstStreamTypes;
            }
        }

        private void dummyReportStream_EditValueChanged(object sender, EventArgs e)
        {
            this.vReportStream.PostEditor();
        }

        /// <summary>
        /// Runs once, guarded by streamInited.
        /// </summary>
        private void initStream()
        {
            if (streamInited) return;
            enableStreamCtrls();
            streamInited = true;
        }

        private void enableStreamCtrls()
        {
            sbSearchEnabled();
        }
        /// <summary>
        /// A stream type check changes which streams and agencies apply, so these are refreshed
        /// before the search button is updated.
        /// </summary>
        private void lbStreamTypes_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            refreshStreamsAgencies();
            enableStreamCtrls();
        }
        #endregion tabStreams
    }
}
