/*
 * Drives the document-property, tax-payer, document-status and period parts of the search form,
 * keeping each criterion's state in the controls or in a Dummy flag on the loaded info objects.
 * Every control change ends in sbSearchEnabled, which marks each tab as active or not and decides
 * whether the search button is enabled. Tab pages load their data lazily when first selected,
 * guarded by a null data source or the docPropsInited flag. Tax-payer selection is tracked twice,
 * as Dummy flags and as the selectedTaxPayers counter, which updSearchByTaxPayer keeps in step
 * with every flag change. Document-status checks form a rule where None excludes every other
 * status and returns when nothing else is checked.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportForms.Criteria;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.XtraGrid.Views.Base;
using Microsoft.Practices.ObjectBuilder2;
using DevExpress.XtraGrid.Views;
using DrasaVex.Client.Main.PrintDoc;
using RENBERIO.SysLib;
using DrasaVex.Domain.ReportPeriod.Info;
using DevExpress.XtraBars.Navigation;
using DrasaVex.Domain.ReportPeriod.Criteria;
namespace DrasaVex.Client.Desktop
{
    public partial class fmSearch : DevExpress.XtraEditors.XtraForm
    {

        /// <summary>
        /// A report form counts as selected when its Dummy flag is set; the setter first clears
        /// every flag and then sets only the forms whose Id is in the new value, so unknown ids are
        /// ignored and null or empty clears the selection.
        /// </summary>
        private IList<Guid> selectedRepFormsIDs
        {
            get
            {
                IList<Guid> ret = new List<Guid>();
                allRepForms.Where(w => w.Dummy).Select(s => s.Id).ForEach(id => ret.Add(id));
                return ret;
            }
            set
            {
                if (allRepForms != null && allRepForms.Any())
                {
                    foreach (ReportFormsInfo rf in allRepForms.Where(w => w.Dummy))
                        rf.Dummy = false;
                    if (value != null && value.Any())
                        foreach (ReportFormsInfo rf in allRepForms.Where(r => value.Contains(r.Id)))
                            rf.Dummy = true;
                }
            }
        }


        private bool GridEnabled(DevExpress.XtraGrid.GridControl aGrCtrl)
        {
            // DataSource must be an IList when it is not null, because the cast throws otherwise;
            // an empty list counts as disabled.
            return aGrCtrl != null && aGrCtrl.DataSource != null && ((IList)aGrCtrl.DataSource).Count > 0;
        }

        private void InitControls()
        {
            enableStreamCtrls();
            enableDocProps();
        }

        private bool enableRangeSearch()
        {
            // True only when the start is strictly before the end and the gap is under 100 whole
            // days: a 99-day span passes, 100 days fails. Both getDateFrom and getDateTo must
            // return a value, since Value on an empty nullable throws.
            return getDateFrom().Value.CompareTo(getDateTo().Value) < 0 && getDateTo().Value.Subtract(getDateFrom().Value).Days < 100;
        }

        private void sbSearchEnabled()
        {
            // Each tab shows its image only while its criterion is active, which marks the tabs
            // that take part in the search.
            tabDocProps.ItemShowMode = enableSearchDocProps ? ItemShowMode.ImageAndText : ItemShowMode.Text;

            bool periodSearchEnables = (searchPeriod == SearchPeriod.spInYear
                    || searchPeriod == SearchPeriod.spAll
                    || searchPeriod == SearchPeriod.spRange && (enableRangeSearch() || !enableRangeSearch()));

            tabFormPeriodStatus.ItemShowMode = periodSearchEnables ? ItemShowMode.ImageAndText : ItemShowMode.Text;

            tabReportStream.ItemShowMode = enabledSearchStream ? ItemShowMode.ImageAndText : ItemShowMode.Text;

            tabTaxPayer.ItemShowMode = enableSearchTaxPayers ? ItemShowMode.ImageAndText : ItemShowMode.Text;

            // In extended mode at least one criterion must be active; in brief mode the button is
            // always enabled.
            if (extraSearch)
                sbSearch.Enabled = enableSearchTaxPayers || enabledSearchStream || enableSearchDocProps || periodSearchEnables;
            else
                sbSearch.Enabled = true;

            setSearchHint();
        }

        /// <summary>
        /// Each page's init method is called on every switch to it and does its own once-only
        /// guarding.
        /// </summary>
        private void Tabs_SelectedPageChanged(object sender, DevExpress.XtraBars.Navigation.SelectedPageChangedEventArgs e)
        {
            if (Tabs.SelectedPage == tabBrif)
                initTabBrif();
            else if (Tabs.SelectedPage == tabFormPeriodStatus)
                initTabFormPeriodStatus();
            else if (Tabs.SelectedPage == tabTaxPayer)
                initTabTaxPayer();
            else if (Tabs.SelectedPage == tabReportStream)
                initTabReportStream();
            else if (Tabs.SelectedPage == tabDocProps)
                initDocProps();
        }

      

    #region TaxPayer
        protected bool enableSearchTaxPayers
        {
            get
            {
                return selectedTaxPayerIDs != null && selectedTaxPayerIDs.Any();
            }
        }

        private void updSearchByTaxPayer(Object sender)
        {            
            // Called from a tax payer's onChangeDummy after its flag changes, so the new flag
            // value decides whether the counter goes up or down.
            VTaxPayerInfo taxInfo = sender as VTaxPayerInfo;
            if (taxInfo.Dummy)
                selectedTaxPayers++;
            else
                selectedTaxPayers--;

            // The visible streams depend on the chosen tax payers, so they are recalculated before
            // the button state.
            setStreamsToShow();

            sbSearchEnabled();
        }

        private IList<VTaxPayerInfo> allTaxPayers
        {
            get
            {
                if (_lstAllTaxPayers == null)
                {
                    // Loaded once with null criteria; the cast picks the overload taking
                    // SelectFromVReportSlotCriteria. Every loaded item is wired to
                    // updSearchByTaxPayer so that ticking a row updates the counter.
                    _lstAllTaxPayers = VTaxPayerInfoList.getList((SelectFromVReportSlotCriteria)null);
                    foreach (VTaxPayerInfo ti in _lstAllTaxPayers)
                        ti.onChangeDummy = updSearchByTaxPayer;

                }
                return _lstAllTaxPayers;
            }
         }

        private IList<System.Guid> selectedTaxPayerIDs
        {
            get
            {
                // Reads the backing field rather than allTaxPayers so a list that was never loaded
                // is not fetched; a zero counter returns an empty list without scanning.
                return (selectedTaxPayers > 0 && _lstAllTaxPayers != null && _lstAllTaxPayers.Any()) ? _lstAllTaxPayers.Where(w => w.Dummy).Select(s => s.Id).ToList() : new List<Guid>();
            }
            set
            {
                if (allTaxPayers != null && allTaxPayers.Any())
                    foreach (VTaxPayerInfo ti in allTaxPayers)
                        ti.Dummy = false;

                // Zeroed after the flags are cleared, so the count starts again from zero before
                // the new selections are applied.
                selectedTaxPayers = 0;

                if (value != null && value.Any())
                    foreach (Guid g in value)
                    {
                        // Ids with no matching tax payer are skipped silently.
                        VTaxPayerInfo fs = allTaxPayers.FirstOrDefault(x => g.Equals(x.Id));
                        if (fs != null)
                            fs.Dummy = true;
                    }
            }
        }

        private void dummyTaxPayer_EditValueChanged(object sender, EventArgs e)
        {
            // Commits the check-box value to the row as soon as it changes rather than when the
            // cell loses focus, so the selection and counter update at once.
            vTaxPayer.PostEditor();
        }

        private void initTabTaxPayer()
        {
            // Binds the grid only on the first visit to the tab; later visits keep the existing
            // data source and the rows' flags.
            if (G_AllTaxPayers.DataSource == null)
                assignDummableListToGridView(allTaxPayers, vTaxPayer);
        }

        private void tabTaxPayer_Enter(object sender, EventArgs e)
        {

        }

#endregion

    #region DocProps
        /// <summary>
        /// Names are added in list order, so a combo's SelectedIndex is also the index of the
        /// matching item in the list it was filled from.
        /// </summary>
        private void initCB<Info>(IList<Info> l, ComboBoxEdit cb) where Info : PersonNameInfo
        {
            cb.Properties.Items.Clear();
            if (l != null)
                foreach (Info inf in l)
                    cb.Properties.Items.Add(inf.ShortName);
        }

        private void initDocProps()
        {
            if (docPropsInited)
                return;

            lstSignHead = HeadInfoList.getList(null);
            initCB<HeadInfo>(lstSignHead, cbSignHead);
            lstSignAccGeneral = AccGeneralInfoList.getList(null);
            initCB<AccGeneralInfo>(lstSignAccGeneral, sbSignChifAcc);
            lstSignExecutor = ExecutorInfoList.getList(null);
            initCB<ExecutorInfo>(lstSignExecutor, sbSignExec);
            lstSignEnvoy = EnvoyInfoList.getList(null);
            initCB<EnvoyInfo>(lstSignEnvoy, sbSignEnvoy);
            // The default sign-date range runs from the first day of last month to today: on the
            // 15th, curD is the 15th of last month and adding -14 days gives the 1st.
            dePropSignDateTo.DateTime = DateTime.Today;
            DateTime curD = dePropSignDateTo.DateTime.AddMonths(-1);
            dePropSignDateFrom.DateTime = curD.AddDays(-curD.Day + 1);

            enableDocProps();
            docPropsInited = true;
        }

        private bool checkedSearchDocumentStatus(SearchDocumentStatus status)
        {
            // The position in valsSearchDocStatus is used as the list box index, so the box items
            // must be in that same order.
            int ind = valsSearchDocStatus().FindIndex(i => i.value == status);
            return ind > -1 && lbDocumentStatus.Items.Count > 0 && lbDocumentStatus.Items[ind].CheckState == CheckState.Checked;
        }

        private int indexSearchDocumentStatus(SearchDocumentStatus status)
        {
            return valsSearchDocStatus().FindIndex(i => i.value == status);
        }

        private void checkDocumentStatus(SearchDocumentStatus status, bool _checked)
        {
            int ind = indexSearchDocumentStatus(status);
            if (ind > -1 && lbDocumentStatus.Items.Count > 0)
                lbDocumentStatus.Items[ind].CheckState = _checked ? CheckState.Checked : CheckState.Unchecked;
        }

        private bool searchByDocStatus
        {
            get
            {
                return lbDocumentStatus.CheckedItemsCount > 0;
            }
        }
        private void lbDocumentStatus_ItemCheck(object sender, DevExpress.XtraEditors.Controls.ItemCheckEventArgs e)
        {
            if (CheckState.Indeterminate != e.State)
            {
                // The handler detaches itself while it changes other items so that those changes
                // do not re-enter it, and reattaches afterwards.
                lbDocumentStatus.ItemCheck -= lbDocumentStatus_ItemCheck;
                if (CheckState.Checked == e.State)
                {
                    SearchDocumentStatus status = valsSearchDocStatus()[e.Index].value;
                    // Checking None clears every other status, and checking any other status
                    // clears None, so None is never checked together with another status.
                    if (SearchDocumentStatus.None == status)
                    {
                        for (int i = 0; i < lbDocumentStatus.Items.Count; i++)
                            if (SearchDocumentStatus.None != valsSearchDocStatus()[i].value)
                                lbDocumentStatus.Items[i].CheckState = CheckState.Unchecked;
                    }
                    else
                    {
                        int indNone = valsSearchDocStatus().FindIndex(f => f.value == SearchDocumentStatus.None);
                        if (indNone >= 0)
                            lbDocumentStatus.Items[indNone].CheckState = CheckState.Unchecked;
                    }
                }
                else
                    if (lbDocumentStatus.CheckedIndices.Count == 0)
                        checkDocumentStatus(SearchDocumentStatus.None, true);
                lbDocumentStatus.ItemCheck += lbDocumentStatus_ItemCheck;
                sbSearchEnabled();
            }
        }

        private List<SDS> valsSearchDocStatus()
        {
            List<SDS> ret = new List<SDS>();
            // Built on the first call from every value of the enum, sorted by each SDS's order,
            // and cached; later calls return the cached list, and the new local list is discarded.
            if (_valsSearchDocStatus == null)
            {
                foreach (SearchDocumentStatus sds in Enum.GetValues(typeof(SearchDocumentStatus)))
                    ret.Add(new SDS(sds));
                _valsSearchDocStatus = ret.OrderBy(i => i.order).ToList();
            }
            return _valsSearchDocStatus;
        }

        private IList<SearchDocumentStatus> selectedDocStatuses
        {
            get
            {
                // Returns null, not an empty list, when no status is checked, so callers can tell
                // "no status filter" apart from a filter.
                if (!searchByDocStatus)
                    return null;
                List<SearchDocumentStatus> selDocStatuses = new List<SearchDocumentStatus>();
                for (int i = 0; i < lbDocumentStatus.Items.Count; i++)
                    if (CheckState.Checked.Equals(lbDocumentStatus.Items[i].CheckState))
                        selDocStatuses.Add(valsSearchDocStatus()[i].value);
                return selDocStatuses;
            }
            set
            {
                // Null or empty input leaves the current checks as they are instead of clearing
                // them.
                if (value != null && value.Any())
                    initDocumentStatus(value);
            }
        }

        private bool enableSearchDocProps
        {
            get
            {
                // Any one signature field, the presence option, a non-empty note in contain mode,
                // or a PFR surname or INN when PFR search is allowed is enough to make this
                // criterion active.
                return (chPropSignDate.Checked || cbSignHead.SelectedIndex > -1
                    || sbSignChifAcc.SelectedIndex > -1
                    || sbSignExec.SelectedIndex > -1
                    || sbSignEnvoy.SelectedIndex > -1
                    || rbPresent.Checked
                    || (rbContain.Checked && teNote.Text.Any())
                    || (pfrSearchEnabled() && (edPfrSurname.Text.Any() || edPfrINN.Text.Any())));
            }
        }

        private void enableDocProps()
        {
            // The date editors follow the sign-date check box, and the button state is refreshed
            // after each change.
            dePropSignDateFrom.Enabled = chPropSignDate.Checked;
            dePropSignDateTo.Enabled = dePropSignDateFrom.Enabled;

            sbSearchEnabled();
        }

        private void validate_value(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // An empty value is allowed so the field can be cleared; otherwise any text
            // int.TryParse rejects is refused, for example "12a" or a number above int.MaxValue.
            if (e.NewValue.ToString().Length > 0)
            {
                int i;
                e.Cancel = !int.TryParse(e.NewValue.ToString(), out i);
            }
        }

        private void chPropStatus_CheckedChanged(object sender, EventArgs e)
        {
            enableDocProps();
        }

        private void cbSignHead_SelectedIndexChanged(object sender, EventArgs e)
        {
            enableDocProps();
        }

        private void lbDocumentStatus_ItemChecking(object sender, DevExpress.XtraEditors.Controls.ItemCheckingEventArgs e)
        {
            // Unchecking the item at index 0 is refused, so that item cannot be cleared by the
            // user directly.
            e.Cancel = 0.Equals(e.Index) && CheckState.Unchecked.Equals(e.NewValue);
        }

        private void spinPropDocNoLastN_CustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            // Zero is shown as blank, so an unset count appears as an empty field rather than "0".
            e.DisplayText = (sender as SpinEdit).Value == 0 ? "" : e.Value.ToString();
        }

        #endregion

    #region searchPeriod

        private int getLastMonthDay(int aMonth, int aYear = 0)
        {
            // A year of 0 stands for the current year. For month 4 the method steps from the 1st
            // to the 1st of the next month and back one day, giving 30.
            if (aYear == 0)
                aYear = DateTime.Today.Year;
            DateTime d = new DateTime(aYear, aMonth, 1);
            DateTime d1 = d.AddMonths(1);
            return d1.AddDays(-1).Day;
        }

        private int getLastPeriodDay()
        {
            int lstY = int.Parse(cbPeriodY.Text);
            return -1;
        }

        private int getEndMonth()
        {
            return -1;
        }

        private int getStartMonth()
        {
            return -1;
        }

        private PeriodType getPeriodTypeFromEx()
        {
            return PeriodType.ptCurr;
        }

        private string getPeriodNameByDate(DateTime dateFrom, DateTime dateTo, PeriodType pType)
        {
            int ft = dateFrom.Month;
            int tt = dateTo.Month;
            // A single-month current period is named by its month number, and a multi-month outer
            // period by its starting month; any other combination falls through to the name of the
            // all-periods type.
            if (pType == PeriodType.ptCurr && ft == tt)
                switch (ft)
                {
                    case 1:
                        return EnumUtils<PeriodTypeEx>.PeriodTypeExToStr(PeriodTypeEx.January);
                    case 2:
                        return EnumUtils<PeriodTypeEx>.PeriodTypeExToStr(PeriodTypeEx.February);
                    case 3:
                        return EnumUtils<PeriodTypeEx>.PeriodTypeExToStr(PeriodTypeEx.March);
                    case 4:
                        return EnumUtils<PeriodTypeEx>.PeriodTypeExToStr(PeriodTypeEx.April);
                    case 5:
                        return EnumUtils<PeriodTypeEx>.PeriodTypeExToStr(PeriodTypeEx.May);
                    case 6:
                        return EnumUtils<PeriodTypeEx>.PeriodTypeExToStr(PeriodTypeEx.June);
                    case 7:
                        return EnumUtils<PeriodTypeEx>.PeriodTypeExToStr(PeriodTypeEx.September);
                    case 8:
                        return EnumUtils<PeriodTypeEx>.PeriodTypeExToStr(PeriodTypeEx.October);
                    case 9:
                        return EnumUtils<PeriodTypeEx>.PeriodTypeExToStr(PeriodTypeEx.November);
                    case 10:
                        return EnumUtils<PeriodTypeEx>.PeriodTypeExToStr(PeriodTypeEx.pte13M);
                    case 11:
                        return EnumUtils<PeriodTypeEx>.PeriodTypeExToStr(PeriodTypeEx.pte14M);
                    default:
                        return EnumUtils<PeriodTypeEx>.PeriodTypeExToStr(PeriodTypeEx.pte15M);
                }
            else
                if (pType == PeriodType.ptOuter && ft != tt)
                    switch (ft)
                    {
                        case 1:
                            return EnumUtils<PeriodTypeEx>.PeriodTypeExToStr(PeriodTypeEx.Quarter1);
                        case 4:
                            return EnumUtils<PeriodTypeEx>.PeriodTypeExToStr(PeriodTypeEx.FirstSemester);
                        case 7:
                            return EnumUtils<PeriodTypeEx>.PeriodTypeExToStr(PeriodTypeEx.Quarter3);
                        default:
                            return EnumUtils<PeriodTypeEx>.PeriodTypeExToStr(PeriodTypeEx.Year);
                    }
            return EnumUtils<PeriodType>.PeriodTypeToStr(PeriodType.ptAll);
        }

        private bool diapazonEnabled
        {
            get
            {
                // Range mode counts as usable only while its radio is checked and all four year
                // and month combos are both enabled and have a selection.
                return rchDiapazon.Checked
                    && cbFromY.Enabled
                    && cbFromM.Enabled
                    && cbToY.Enabled
                    && cbToM.Enabled
                    && cbFromY.SelectedIndex > -1
                    && cbFromM.SelectedIndex > -1
                    && cbToY.SelectedIndex > -1
                    && cbToM.SelectedIndex > -1;
            }
        }

        private bool periodEnabled
        {
            get
            {
                // Year mode needs its radio checked and both the year and period combos enabled
                // with a selection.
                return rchYear.Checked
                    && cbPeriodY.Enabled
                    && cbPeriodP.Enabled
                    && cbPeriodY.SelectedIndex > -1
                    && cbPeriodP.SelectedIndex > -1;
            }
        }

        private DateTime? getDateFrom()
        {
            DateTime? ret = null;
            int Y = -1;
            string M = string.Empty;
            // Brief mode always reads the brief combos; extended mode uses year mode first, then
            // range mode, and leaves the result null if neither is usable.
            if (!extraSearch)
            {
                // The selected combo index is mapped through lstYears to the stored year, so the
                // combo items must be in the same order as lstYears.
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
                Y = lstYears[cbFromY.SelectedIndex];
                M = cbFromM.Text;
            }

            // The start is the BeginDate of the first period whose PeriodIndex matches the year
            // and whose ReportLevelName matches the chosen period text.
            if (Y > -1 && !string.Empty.Equals(M))
                ret = allPeriodInfos.Where(w => w.PeriodIndex == Y && w.ReportLevelName == M).Select(s => s.BeginDate).FirstOrDefault();
            return ret;
        }

        #endregion

    }
}
