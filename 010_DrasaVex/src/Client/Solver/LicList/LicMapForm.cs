/*
 * Shows a read-only grid of licence coverage for each taxpayer reporting stream in one chosen
 * year, with filters and colouring for each period. IntExecute fetches the map for a six-year
 * window from the server once and wraps each stream in a TItem. All TItems share one TCurrentYear,
 * so changing the year only updates fYearPlace.Year and refreshes the grid, and the month, quarter
 * and other columns recompute their text. Filter controls feed AssembleFilter, which copies their
 * values into fields that theListView_CustomRowFilter reads for every row. While several controls
 * are set from code, fFilterLocked holds back those filter passes. CustomDrawCell colours cells by
 * stream type and licence level, and CustomColumnSort orders the identity columns with chained
 * comparers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using System.ComponentModel;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Data;

using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Client.Main.Common.Controls;

using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.QueryRecords.Solver;
using DrasaVex.Domain.Queries;

using DrasaVex.Solver.LicsCommon;
using DrasaVex.Client.Main.Common.Dicts;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid;

namespace DrasaVex.Client.Solver.LicList {
    internal partial class LicMapForm : XtraForm {

        /// <summary>
        /// Row object bound to theListView; each V-prefixed property matches a FieldName of a
        /// designer column, so renaming one breaks that column's binding.
        /// </summary>
        internal class TItem {
            /// <summary>
            /// Server record for one reporting stream; every displayed value and every filter test
            /// reads from it.
            /// </summary>
            public LMapAccStream Src;
            /// <summary>
            /// Shared with every other TItem and with the form's fYearPlace, so a single assignment
            /// to Year switches the year that all rows display.
            /// </summary>
            public TCurrentYear CurrYear;
            /// <summary>
            /// LastLicensedYear and LastLicensedMonth hold the latest Prof-licensed month period
            /// found by IndexPeriods, or 0 and 0 if there is none; the licence filter in
            /// theListView_CustomRowFilter compares against them.
            /// </summary>
            public int LastLicensedYear;
            public int LastLicensedMonth;

            /// <summary>
            /// Lookup from a "year|period" key (see GetPeriodKey) to the period record, so each
            /// cell lookup avoids scanning Src.Periods.
            /// </summary>
            private readonly Dictionary<string, LMapPeriod> fPeriods = new Dictionary<string, LMapPeriod>();

            /// <summary>
            /// Indexing runs once here, so the period lookup and the last-licensed month reflect
            /// Src.Periods as it was at construction time.
            /// </summary>
            public TItem(LMapAccStream aSrc, TCurrentYear aYearPlace) {
                Src = aSrc;
                CurrYear = aYearPlace;
                IndexPeriods();
            }

            public string VName {
                get { return Src.TaxpayerName; }
            }

            public string VInn {
                get { return Src.Inn; }
            }

            public string VKpp {
                get { return Src.Kpp; }
            }

            /// <summary>
            /// Joins both office codes with "; "; Stuff.Combine decides what happens when one of
            /// them is empty.
            /// </summary>
            public string VContora {
                get { return Stuff.Combine(Src.ContoraCode1, "; ", Src.ContoraCode2); }
            }

            /// <summary>
            /// Label for the "Тип КО" column, chosen by stream type; stream types not listed here
            /// give null and show an empty cell.
            /// </summary>
            public string VAccType {
                get {
                    switch (Src.AccStreamType) {
                        case ReportStreamType.ReportingInFtsOrFsrar:
                            // Only the ReportingInFtsOrFsrar stream looks at the taxpayer's
                            // nature: OilStateOrgTaxpayer appends the category text from
                            // CategoryToString, and Individual gets a fixed label.
                            if (Src.Nature == PersonNature.OilStateOrgTaxpayer)
                                return Stuff.Combine("ИФНС", "/ ", CategoryToString(Src.Category));
                            else if (Src.Nature == PersonNature.Individual)
                                return "ИФНС/ ИП";
                            else
                                return "ИФНС";
                        case ReportStreamType.Indicators:
                            return "РСВ, НДФЛ и отч. в СФР/ПФР";
                        case ReportStreamType.SocialTaxes:
                            return "ФСС";
                        case ReportStreamType.RosStat:
                            return "Росстат";
                        case ReportStreamType.Fsrar:
                            return "ФСРАР";
                        case ReportStreamType.Fsfm:
                            return "ОФР";
                        case ReportStreamType.Fm:
                            return "РФМ";
                        case ReportStreamType.Rpn:
                            return "РПН";
                        case ReportStreamType.BtoB:
                            return "B2B";
                        case ReportStreamType.Mchd:
                            return "Довер. (МЧД)";
                        default:
                            return null;
                    }
                }
            }

            /// <summary>
            /// Short label for the taxpayer category, used only by VAccType; unlisted categories
            /// give null.
            /// </summary>
            private static string CategoryToString(TaxPayerTypeEnum aCategory) {
                switch (aCategory) {
                    case TaxPayerTypeEnum.OSNO: /*1;*/
                        return "ОСНО";
                    case TaxPayerTypeEnum.CreditOrg:/*2;*/
                        return "Кредитн.";
                    case TaxPayerTypeEnum.Insurance: /*3;*/
                        return "Страхов.";
                    case TaxPayerTypeEnum.BudjetOrg: /*4;*/
                        return "Бюджетн.";
                    case TaxPayerTypeEnum.ForeignOrg: /*5;*/
                        return "Ин.орг.";
                    case TaxPayerTypeEnum.USN: /*6;*/
                        return "УСНО";
                    case TaxPayerTypeEnum.NPF: /*7;*/
                        return "НПФ";
                    case TaxPayerTypeEnum.IP: /*8;*/
                        return "ИП";
                    default:
                        return null;
                }
            }

            /// <summary>
            /// A stream counts as closed when Src.LastYear &gt; 0; the same test drives the
            /// "closed" filter and CompareCloseTime. A closed stream shows the month name from
            /// PeriodsDict followed by the year, and an open one shows an empty cell.
            /// </summary>
            public string VCloseTime {
                get { return Src.LastYear > 0 ? Stuff.Combine(PeriodsDict.MonthToString(Src.LastMonth, true, true), " ", Src.LastYear.ToString()) : null; }
            }

            /// <summary>
            /// All twelve month properties, the four quarter properties and both "other" properties
            /// call GetLicText with their own B2WMonth and read the year from the shared CurrYear.
            /// </summary>
            public string VM01 {
                get { return GetLicText(B2WMonth.January); }
            }

            public string VM02 {
                get { return GetLicText(B2WMonth.February); }
            }

            public string VM03 {
                get { return GetLicText(B2WMonth.March); }
            }

            public string VM04 {
                get { return GetLicText(B2WMonth.April); }
            }

            public string VM05 {
                get { return GetLicText(B2WMonth.May); }
            }

            public string VM06 {
                get { return GetLicText(B2WMonth.June); }
            }

            public string VM07 {
                get { return GetLicText(B2WMonth.July); }
            }

            public string VM08 {
                get { return GetLicText(B2WMonth.August); }
            }

            public string VM09 {
                get { return GetLicText(B2WMonth.September); }
            }

            public string VM10 {
                get { return GetLicText(B2WMonth.October); }
            }

            public string VM11 {
                get { return GetLicText(B2WMonth.November); }
            }

            public string VM12 {
                get { return GetLicText(B2WMonth.December); }
            }

            public string VQ1 {
                get { return GetLicText(B2WMonth.Q1); }
            }

            public string VQ2 {
                get { return GetLicText(B2WMonth.Q2); }
            }

            public string VQ3 {
                get { return GetLicText(B2WMonth.Q3); }
            }

            public string VQ4 {
                get { return GetLicText(B2WMonth.Q4); }
            }

            public string VOther {
                get { return GetLicText(B2WMonth.Other); }
            }

            public string VGlobalOther {
                get { return GetLicText(B2WMonth.GlobalOther); }
            }

            /// <summary>
            /// Builds a cell's text in priority order: null when no period exists, "—" for NoPower
            /// with no specials, "закрыт" for a closed period, then the licence details followed by
            /// each special joined with "; ". Example: a Prof Indicators period with Workers 5,
            /// Users 1 and no specials gives "сотрудн.: 5; сеть: нет".
            /// </summary>
            private string GetLicText(B2WMonth aMonth) {
                LMapPeriod lPeriod = FindMapPeriod(CurrYear.Year, aMonth);
                if (lPeriod == null)
                    return null;

                // This mapping is repeated in CustomDrawPeriodCell; both must match, or the text
                // and the background of a cell will disagree.
                EnCellPower lPower = EnCellPower.None;
                switch (lPeriod.Power) {
                    case SolvPower.NoPower:
                        lPower = EnCellPower.None;
                        break;
                    case SolvPower.BasicPower:
                        lPower = EnCellPower.Gray;
                        break;
                    case SolvPower.ProfPower:
                        lPower = EnCellPower.Prof;
                        break;
                }

                // Checked before IsClosed, so a period with no licence and no specials shows "—"
                // even when it is marked closed.
                if (lPeriod.Power == SolvPower.NoPower && (lPeriod.Specs == null || lPeriod.Specs.Length == 0))
                    return "—";

                if (lPeriod.IsClosed)
                    return "закрыт";

                string lText = "";
                string lPart;
                // Prof periods add a stream-specific count for Indicators (workers) and Fsrar (KPP
                // count), and then always add the network user count.
                switch (lPower) {
                    case EnCellPower.Prof:
                        switch (Src.AccStreamType) {
                            case ReportStreamType.Indicators:
                                lPart = "сотрудн.: " + CountToString(lPeriod.Workers);
                                lText = Stuff.Combine(lText, "; ", lPart);
                                break;
                            case ReportStreamType.Fsrar:
                                lPart = "КПП: " + CountToString(lPeriod.KppsCount);
                                lText = Stuff.Combine(lText, "; ", lPart);
                                break;
                        }
                        lPart = "сеть: " + UsersCountToString(lPeriod.Users);
                        lText = Stuff.Combine(lText, "; ", lPart);
                        break;
                    // Basic licence shows a fixed text and no counts, though any specials below
                    // are still appended.
                    case EnCellPower.Gray:
                        lText = "отсутствует (базовый режим)";
                        break;
                }
                // Each special contributes one "; "-separated part: its short subtype name, plus
                // the network user count when Users is non-zero, plus AddInfo when it has text.
                if (lPeriod.Specs != null)
                    foreach (LMapSpecial lSpec in lPeriod.Specs) {
                        lPart = SolvDicts.GetShortSubTypeName(lSpec.SubType);
                        // When SolvDicts has no short name for the subtype, the part falls back to
                        // a fixed label per special type; types not listed here leave the name
                        // empty.
                        if (Stuff.IsNullOrEmpty(lPart))
                            switch (lSpec.Type) {
                                case LMapSpecType.NdsSpec:
                                    lPart = "НДС (доп. лицензия)";
                                    break;
                                case LMapSpecType.CrsSpec:
                                    lPart = "CRS";
                                    break;
                                case LMapSpecType.FatcaSpec:
                                    lPart = "FATCA";
                                    break;
                                case LMapSpecType.ProfitSpec:
                                    lPart = "Прибыль (расч. ин. орг.)";
                                    break;
                            }
                        if (lSpec.Users != 0)
                            lPart = Stuff.Combine(lPart, ", ", "сеть: " + UsersCountToString(lSpec.Users));
                        if (Stuff.NotNullOrEmpty(lSpec.AddInfo))
                            lPart = Stuff.Combine(lPart, ", ", lSpec.AddInfo);
                        lText = Stuff.Combine(lText, "; ", lPart);
                    }

                // Fallback mark for a Prof period whose assembled text came out empty.
                if (lPower == EnCellPower.Prof && Stuff.IsNullOrEmpty(lText))
                    lText = "√";

                return lText;
            }

            /// <summary>
            /// Counts at or above 1000000000 are shown as "неогр." and any smaller count as its
            /// number.
            /// </summary>
            private static string CountToString(int aCount) {
                return aCount < 1000000000 ? aCount.ToString() : "неогр.";
            }

            /// <summary>
            /// Unlike CountToString, counts of 0 or 1 show "нет"; example: 5 gives "5", and
            /// 1000000000 gives "неогр.".
            /// </summary>
            private static string UsersCountToString(int aCount) {
                if (aCount >= 1000000000)
                    return "неогр.";
                if (aCount > 1)
                    return CountToString(aCount);
                return "нет";
            }

            /// <summary>
            /// Used by GetLicText and CustomDrawPeriodCell with the shared year; both treat a null
            /// result as "no data" and leave the cell empty and uncoloured.
            /// </summary>
            internal LMapPeriod FindMapPeriod(int aYear, B2WMonth aMonth) {
                return fPeriods.GetValueDef(GetPeriodKey(aYear, aMonth));
            }

            /// <summary>
            /// Rebuilds the lookup and recomputes the last licensed month in one pass over
            /// Src.Periods; how a repeated key is handled is up to Enrich.
            /// </summary>
            private void IndexPeriods() {
                fPeriods.Clear();
                LastLicensedYear = 0;
                LastLicensedMonth = 0;
                foreach (LMapPeriod lPeriod in Src.Periods) {
                    fPeriods.Enrich(GetPeriodKey(lPeriod.Year, (B2WMonth) lPeriod.Period), lPeriod);
                    // Only Prof periods whose Period lies between January and December count;
                    // quarter and "other" periods never move the last licensed month.
                    if (lPeriod.Power == SolvPower.ProfPower && lPeriod.Period >= (int) B2WMonth.January && lPeriod.Period <= (int) B2WMonth.December)
                        if (lPeriod.Year * 12 + lPeriod.Period > LastLicensedYear * 12 + LastLicensedMonth) {
                            LastLicensedYear = lPeriod.Year;
                            LastLicensedMonth = lPeriod.Period;
                        }
                }
            }

            /// <summary>
            /// Joins the year and the enum's integer value with "|", so each (year, period) pair
            /// gets its own key.
            /// </summary>
            private static string GetPeriodKey(int aYear, B2WMonth aMonth) {
                return aYear + "|" + (int) aMonth;
            }
        }

        // ---------------------------------------------------

        internal class TCurrentYear {
            /// <summary>
            /// Single mutable year read by every TItem; the form writes it from DistributeFilter,
            /// AssembleFilter, CurrentYearChanged and the year buttons.
            /// </summary>
            public int Year;
        }

        /// <summary>
        /// Display-side licence level: NoPower maps to None, BasicPower to Gray and ProfPower to
        /// Prof.
        /// </summary>
        private enum EnCellPower {
            None, 
            Gray, 
            Prof
        }

        /// <summary>
        /// Entry point: the form lives inside a using block, so it is disposed after the modal
        /// dialog closes, and the call runs through OiDialogs.ExecuteDialogSafe.
        /// </summary>
        public static bool Execute() {
            return OiDialogs.ExecuteDialogSafe(() => {
                using (LicMapForm lForm = new LicMapForm())
                    return lForm.IntExecute();
            });
        }

        /// <summary>
        /// Key under which SettingsStorage keeps this dialog's saved settings.
        /// </summary>
        private const string cFormName = "LicMapForm";




        /// <summary>
        /// Wraps IntRefreshControls; code that changes controls in bulk calls Suspend and Unsuspend
        /// around the change, as the constructor does around InitializeComponent.
        /// </summary>
        private readonly SuspendableAction fRefreshing;
        /// <summary>
        /// Years offered in both year combos and requested from the server; every entry lies
        /// between fMinYear and fMaxYear.
        /// </summary>
        private List<int> fYears;
        private BindingList<TItem> fItems;
        /// <summary>
        /// Same object passed to every TItem; replacing it instead of setting its Year would leave
        /// the existing rows reading the old year.
        /// </summary>
        private TCurrentYear fYearPlace;
        private List<TMainOrgItem> fMainOrgs;
        /// <summary>
        /// While true, FilterChanged returns without doing anything unless it is forced; callers
        /// save the old value and restore it, so nested locks keep working.
        /// </summary>
        private bool fFilterLocked;
        private int fDefaultYear;
        private int fMinYear;
        private int fMaxYear;
        private int fCurrYear;
        private bool fHideMonths;
        private ReportStreamType fAccStreamType;
        /// <summary>
        /// null means "any", true keeps only closed streams and false keeps only open ones.
        /// </summary>
        private bool? fIsClosed;
        /// <summary>
        /// Chosen main organisation; null disables that filter.
        /// </summary>
        private Guid? fMainOrgID;
        private bool fUseLicTerm;
        /// <summary>
        /// True only when the "has licence" radio is checked, and compared with each row's computed
        /// licence state.
        /// </summary>
        private bool fHasActiveLic;
        /// <summary>
        /// fLicYear and fLicQuart are 0 for "not chosen"; the licence filter applies only when both
        /// are positive.
        /// </summary>
        private int fLicYear;
        private int fLicQuart;
        private int fM01VisibleIndex;

        /// <summary>
        /// The order matters here: fYears must exist before RebuildMap and PopulateDicts, the
        /// combos must be filled before DistributeFilter selects a year, and fItems must exist
        /// before DistributeValues binds it. Returns true once the dialog has closed.
        /// </summary>
        private bool IntExecute() {
            fYearPlace = new TCurrentYear();
            // Window runs from three years back to two years ahead; with a current year of 2025
            // the years are 2022 to 2027, six in all.
            fMinYear = DateTime.Today.Year - 3;
            fMaxYear = DateTime.Today.Year + 2;
            fDefaultYear = DateTime.Today.Year;
            fCurrYear = fDefaultYear;
            fYearPlace.Year = fCurrYear;

            fYears = new List<int>();
            for (int i = fMinYear; i <= fMaxYear; i++) 
                fYears.Add(i);

            // The server query and the main organisation load run while a wait form is shown,
            // which closes when the using block ends.
            using (WaitFormManager.Show("Подождите", "Расчет карты лицензий...")) {
                RebuildMap();
                PopulateDicts();
            }
            // Restoring the hide-months setting sets theHideMonths.Checked, whose handler applies
            // the column visibility before the form is shown.
            RestorePersistent();
            DistributeValues();
            DistributeFilter();
            RefreshControls();

            ShowDialog();

            // Saving happens after ShowDialog returns, so whatever the hide-months state is at
            // close is kept for the next run.
            StorePersistent();

            return true;
        }

        /// <summary>
        /// Private, so the form can only be created through Execute; the fRefreshing suspension
        /// spans InitializeComponent, during which the designer wires up the change handlers.
        /// </summary>
        private LicMapForm() {
            fRefreshing = new SuspendableAction(IntRefreshControls);
            fRefreshing.Suspend();
            InitializeComponent();
            fRefreshing.Unsuspend();
        }

        private void StorePersistent() {
            using (SettingsStorage lSavedState = SettingsStorage.DialogSettings(cFormName)) {
                lSavedState.SetValue("HideMonths", theHideMonths.Checked);
            }
        }

        /// <summary>
        /// Loads the saved hide-months flag, defaulting to false, with fRefreshing suspended during
        /// the change.
        /// </summary>
        private void RestorePersistent() {
            SuspendableAction lSuspender = fRefreshing;
            lSuspender.Suspend();
            using (SettingsStorage lSavedState = SettingsStorage.DialogSettings(cFormName)) {
                theHideMonths.Checked = lSavedState.GetBool("HideMonths", false);
            }
            fRefreshing.Unsuspend();
        }

        /// <summary>
        /// Binds the already built fItems list to the grid; RefreshDataSource then re-reads it.
        /// </summary>
        private void DistributeValues() {
            SuspendableAction lSuspender = fRefreshing;
            lSuspender.Suspend();

            theList.DataSource = fItems;
            theList.RefreshDataSource();

            fRefreshing.Unsuspend();
        }

        private void AssembleValues() {
        }

        /// <summary>
        /// Fills every filter combo and the main organisation lookup. The year combo has no empty
        /// entry, while the stream, closed, licence year and quarter combos each start with an
        /// empty item whose value means "no filter".
        /// </summary>
        private void PopulateDicts() {
            List<DxComboItem<int>> lYears = new List<DxComboItem<int>>();
            foreach (int lYear in fYears)
                lYears.Add(DxComboItem.Create(lYear, lYear.ToString()));

            theYear.Properties.Items.Clear();
            theYear.Properties.Items.AddRange(lYears);

            // -------------------------------------------

            List<DxComboItem<ReportStreamType>> lAccStreamTypes = new List<DxComboItem<ReportStreamType>> {
                DxComboItem.Create(ReportStreamType.None, ""),
                DxComboItem.Create(ReportStreamType.ReportingInFtsOrFsrar, "Отчетность в ФНС"),
                DxComboItem.Create(ReportStreamType.SocialTaxes, "Страховые взносы в ФСС"),
                DxComboItem.Create(ReportStreamType.Indicators, "РСВ, НДФЛ и отчетность в СФР"),
                DxComboItem.Create(ReportStreamType.RosStat, "Отчетность в Росстат"),
                DxComboItem.Create(ReportStreamType.Rpn, "Отчетность в Росприроднадзор"),
                DxComboItem.Create(ReportStreamType.Fsrar, "Отчетность в Росалкогольрегулирование"),
                DxComboItem.Create(ReportStreamType.Fsfm, "Отчетность организаций фин. рынка"),
                DxComboItem.Create(ReportStreamType.Fm, "Сообщения в Росфинмониторинг"),
                DxComboItem.Create(ReportStreamType.BtoB, "Документы B2B"),
                DxComboItem.Create(ReportStreamType.Mchd, "Доверенности (МЧД)"),
            };

            // The ReportStreamType.None entry maps to the "all streams" case in
            // theListView_CustomRowFilter.
            theAccStreamType.Properties.Items.Clear();
            theAccStreamType.Properties.Items.AddRange(lAccStreamTypes);

            // -------------------------------------------

            List<DxComboItem<bool?>> lIsClosed = new List<DxComboItem<bool?>> {
                DxComboItem.Create<bool?>(null, ""),
                DxComboItem.Create<bool?>(true, "Только закрытые КО"),
                DxComboItem.Create<bool?>(false, "Только незакрытые КО"),
            };

            // The null item is what AssembleFilter reads back as "any" for the closed filter.
            theIsClosed.Properties.Items.Clear();
            theIsClosed.Properties.Items.AddRange(lIsClosed);

            // -------------------------------------------

            List<TMainOrgItem> lItems = LoadMainOrgsList();
            fMainOrgs = lItems;

            // Value and display members are set again here alongside the data source; they match
            // those in the designer.
            theMainOrg.Properties.DataSource = lItems;
            theMainOrg.Properties.ValueMember = "SubjectID";
            theMainOrg.Properties.DisplayMember = "Caption";

            // -------------------------------------------

            List<DxComboItem<int>> lLicYears = new List<DxComboItem<int>>();
            // Year 0 is the empty choice; as long as it is selected the licence filter is skipped.
            lLicYears.Add(DxComboItem.Create(0, ""));
            foreach (int lYear in fYears)
                lLicYears.Add(DxComboItem.Create(lYear, lYear.ToString()));

            theLicYear.Properties.Items.Clear();
            theLicYear.Properties.Items.AddRange(lLicYears);

            // -------------------------------------------

            List<DxComboItem<int>> lLicQuart = new List<DxComboItem<int>> {
                DxComboItem.Create(0, ""),
                DxComboItem.Create(1, "1 кв"),
                DxComboItem.Create(2, "2 кв"),
                DxComboItem.Create(3, "3 кв"),
                DxComboItem.Create(4, "4 кв"),
            };

            // Quarter values 1 to 4 are multiplied by 3 in the row filter to get the quarter's
            // last month.
            theLicQuart.Properties.Items.Clear();
            theLicQuart.Properties.Items.AddRange(lLicQuart);
        }

        /// <summary>
        /// Clamps the current year into the window, selects it in theYear while the filter is
        /// locked, then unlocks and runs a full FilterChanged. That pass reads every control back
        /// into the filter fields.
        /// </summary>
        private void DistributeFilter() {
            bool lFilterLocked = fFilterLocked;
            fFilterLocked = true;

            fCurrYear = fCurrYear.LimitToRange(fMinYear, fMaxYear);
            fYearPlace.Year = fCurrYear;

            // The year combo's handler calls CurrentYearChanged, not FilterChanged, so this
            // selection refreshes the grid whatever the lock state is.
            theYear.DxiSetValue(fCurrYear);



            fFilterLocked = lFilterLocked;

            // RefreshControls runs first so the licence controls are enabled or disabled before
            // the filter is applied.
            RefreshControls();
            FilterChanged();
        }

        /// <summary>
        /// Copies every filter control into fields for the row filter; when a combo has no
        /// selection, the defaults give "no filter".
        /// </summary>
        private void AssembleFilter() {
            // With no year selected this falls back to fDefaultYear, the current calendar year.
            fCurrYear = theYear.EditValue_Int32(fDefaultYear);
            fYearPlace.Year = fCurrYear;
            fHideMonths = theHideMonths.Checked;

            fAccStreamType = theAccStreamType.DxiGetValue(ReportStreamType.None);
            fIsClosed = theIsClosed.DxiGetValue<bool?>(null);
            fMainOrgID = theMainOrg.EditValue_NuGuid();
            fUseLicTerm = theUseLicTerm.Checked;
            // theHasLic and theHasntLic share one radio group, so at most one is checked; if
            // neither is, the result is treated like "has no licence".
            if (theHasLic.Checked)
                fHasActiveLic = true;
            else
                if (theHasntLic.Checked)
                fHasActiveLic = false;
            else
                fHasActiveLic = false;
            fLicYear = theLicYear.DxiGetValue(0);
            fLicQuart = theLicQuart.DxiGetValue(0);
        }

        /// <summary>
        /// Resets stream type, closed state, main organisation and the licence toggle under the
        /// lock, then applies the filter once. The year, hide-months and licence year, quarter and
        /// radio choices stay as they are, but with theUseLicTerm unchecked the licence condition
        /// is skipped anyway.
        /// </summary>
        private void ClearFilter() {
            bool lFilterLocked = fFilterLocked;
            fFilterLocked = true;
            theAccStreamType.SelectedIndex = -1;
            theIsClosed.SelectedIndex = -1;
            theMainOrg.EditValue = null;
            theUseLicTerm.Checked = false;
            // Restoring the saved lock value keeps the lock from being released in the middle of
            // an outer locked block.
            fFilterLocked = lFilterLocked;
            RefreshControls();
            FilterChanged();
        }

        /// <summary>
        /// aForce bypasses fFilterLocked. After assembling, RefreshDataSource makes the grid query
        /// theListView_CustomRowFilter again for every row.
        /// </summary>
        private void FilterChanged(bool aForce = false) {
            if (!aForce && fFilterLocked)
                return;
            AssembleFilter();
            RefreshControls();
            theList.RefreshDataSource();
        }

        /// <summary>
        /// Goes through fRefreshing, so while it is suspended the SuspendableAction decides whether
        /// IntRefreshControls runs.
        /// </summary>
        private void RefreshControls() {
            fRefreshing.DoAction();
        }

        /// <summary>
        /// The licence radios, year and quarter are editable only while the licence-term check is
        /// on, matching the row filter, which ignores them otherwise.
        /// </summary>
        private void IntRefreshControls() {
            bool lUseLicTerm = theUseLicTerm.Checked;

            theHasLic.Enabled = lUseLicTerm;
            theHasntLic.Enabled = lUseLicTerm;
            theLicYear.Enabled = lUseLicTerm;
            theLicQuart.Enabled = lUseLicTerm;
        }

        private void theOK_Click(object sender, EventArgs e) {
            if (ValidateForm()) {
                DialogResult = DialogResult.OK;
                Close();
            }
        }

        private bool ValidateForm(){
            return true;
        }

        /// <summary>
        /// One server call covers every year in fYears, so switching years later needs no new
        /// query. Items start sorted by INN and KPP, then stream type, then office codes.
        /// </summary>
        private void RebuildMap() {
            LMapStorage lMap = WcfSolverQueries.GetMap(fYears);
            List<TItem> lItems = lMap.AccStreams.Select(x => new TItem(x, fYearPlace)).ToList();
            lItems.Sort((x, y) => CompareItems_ByInnKpp(x, y));
            fItems = new BindingList<TItem>();
            fItems.AddRange(lItems);
        }

        /// <summary>
        /// Row type for the main organisation lookup; SubjectID is its value member and Caption is
        /// what is displayed and searched.
        /// </summary>
        internal class TMainOrgItem {
            public Guid SubjectID { get; set; }
            public string Name { get; set; }
            public string Inn { get; set; }
            public string Kpp { get; set; }
            public PersonNature Nature { get; set; }
            /// <summary>
            /// Example: Inn "1234", Kpp "5678" and Name "Alpha" give "[1234/5678] Alpha".
            /// </summary>
            public string Caption { get { return "[" + Stuff.Combine(Inn, "/", Kpp) + "] " + Name; } }
        }

        /// <summary>
        /// Turns the server's table into lookup items by reading the columns through handles found
        /// once by name, then fetching each row's values through those handles.
        /// </summary>
        private List<TMainOrgItem> LoadMainOrgsList() {
            OiDataTable lData = WcfSolverQueries.GetMailOrgsForMap();

            OiDataColumn lPrimaryKey = lData.FindColumn("SubjectID");
            OiDataColumn lTaxPayerID = lData.FindColumn("TaxpayerID");
            OiDataColumn lNature = lData.FindColumn("Nature");
            OiDataColumn lTaxpayerName = lData.FindColumn("TaxpayerName");
            OiDataColumn lInn = lData.FindColumn("Inn");
            OiDataColumn lKpp = lData.FindColumn("Kpp");
            OiDataColumn lIsArchived = lData.FindColumn("IsArchived");

            List<TMainOrgItem> lResult = new List<TMainOrgItem>(lData.RowCount);

            foreach (OiDataRow lRow in lData.Rows) {
                TMainOrgItem lItem = new TMainOrgItem();
                lItem.SubjectID = lRow.GetGuid(lPrimaryKey);
                lItem.Nature = (PersonNature) lRow.GetInt32(lNature);
                lItem.Inn = lRow.GetString(lInn);
                lItem.Kpp = lRow.GetString(lKpp);
                lItem.Name = lRow.GetString(lTaxpayerName);
                lResult.Add(lItem);
            }

            return lResult;
        }

        /// <summary>
        /// Identity columns get a background by stream type; month, quarter and "other" columns are
        /// delegated to CustomDrawPeriodCell for their period. Rows that are not TItem are left
        /// untouched.
        /// </summary>
        private void theListView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e) {
            TItem lItem = theListView.GetRow(e.RowHandle) as TItem;
            if (lItem == null)
                return;

            if (ReferenceEquals(e.Column, theCName) || ReferenceEquals(e.Column, theCAccType)
                || ReferenceEquals(e.Column, theCInn) || ReferenceEquals(e.Column, theCKpp) || ReferenceEquals(e.Column, theCContora)) {
                    Color lColor = GetColorByAccStreamType(lItem.Src.AccStreamType, e.Appearance.BackColor);
                    // Changes the background only when the stream type has its own colour;
                    // otherwise the grid's default stays.
                    if (lColor != e.Appearance.BackColor) {
                        e.Appearance.BackColor = lColor;
                        return;
                    }
            } else
                if (ReferenceEquals(e.Column, theCM01))
                CustomDrawPeriodCell(lItem, B2WMonth.January, e);
            else
                if (ReferenceEquals(e.Column, theCM02))
                CustomDrawPeriodCell(lItem, B2WMonth.February, e);
            else
                if (ReferenceEquals(e.Column, theCM03))
                CustomDrawPeriodCell(lItem, B2WMonth.March, e);
            else
                if (ReferenceEquals(e.Column, theCM04))
                CustomDrawPeriodCell(lItem, B2WMonth.April, e);
            else
                if (ReferenceEquals(e.Column, theCM05))
                CustomDrawPeriodCell(lItem, B2WMonth.May, e);
            else
                if (ReferenceEquals(e.Column, theCM06))
                CustomDrawPeriodCell(lItem, B2WMonth.June, e);
            else
                if (ReferenceEquals(e.Column, theCM07))
                CustomDrawPeriodCell(lItem, B2WMonth.July, e);
            else
                if (ReferenceEquals(e.Column, theCM08))
                CustomDrawPeriodCell(lItem, B2WMonth.August, e);
            else
                if (ReferenceEquals(e.Column, theCM09))
                CustomDrawPeriodCell(lItem, B2WMonth.September, e);
            else
                if (ReferenceEquals(e.Column, theCM10))
                CustomDrawPeriodCell(lItem, B2WMonth.October, e);
            else
                if (ReferenceEquals(e.Column, theCM11))
                CustomDrawPeriodCell(lItem, B2WMonth.November, e);
            else
                if (ReferenceEquals(e.Column, theCM12))
                CustomDrawPeriodCell(lItem, B2WMonth.December, e);
            else
                if (ReferenceEquals(e.Column, theCQ1))
                CustomDrawPeriodCell(lItem, B2WMonth.Q1, e);
            else
                if (ReferenceEquals(e.Column, theCQ2))
                CustomDrawPeriodCell(lItem, B2WMonth.Q2, e);
            else
                if (ReferenceEquals(e.Column, theCQ3))
                CustomDrawPeriodCell(lItem, B2WMonth.Q3, e);
            else
                if (ReferenceEquals(e.Column, theCQ4))
                CustomDrawPeriodCell(lItem, B2WMonth.Q4, e);
            else
                if (ReferenceEquals(e.Column, theCOther))
                CustomDrawPeriodCell(lItem, B2WMonth.Other, e);
            else
                if (ReferenceEquals(e.Column, theCGlobalOther))
                CustomDrawPeriodCell(lItem, B2WMonth.GlobalOther, e);
        }

        /// <summary>
        /// Colours a period cell by licence level using the shared year. It exits early in the same
        /// cases where GetLicText returns null, "—" or "закрыт", so those cells keep the default
        /// background.
        /// </summary>
        private void CustomDrawPeriodCell(TItem aItem, B2WMonth aMonth, RowCellCustomDrawEventArgs e) {
            LMapPeriod lPeriod = aItem.FindMapPeriod(fYearPlace.Year, aMonth);
            if (lPeriod == null)
                return;

            EnCellPower lPower = EnCellPower.None;
            switch (lPeriod.Power) {
                case SolvPower.NoPower:
                    lPower = EnCellPower.None;
                    break;
                case SolvPower.BasicPower:
                    lPower = EnCellPower.Gray;
                    break;
                case SolvPower.ProfPower:
                    lPower = EnCellPower.Prof;
                    break;
            }

            if (lPeriod.Power == SolvPower.NoPower && (lPeriod.Specs == null || lPeriod.Specs.Length == 0))
                return;

            if (lPeriod.IsClosed)
                return;

            // Prof cells are light cyan and Basic cells are grey; None with specials is left
            // uncoloured.
            switch (lPower) {
                case EnCellPower.Prof:
                    var lColor = Color.FromArgb(224, 255, 255);
                    e.Appearance.BackColor = lColor;
                    break;
                case EnCellPower.Gray:
                    lColor = Color.FromArgb(208, 208, 208);
                    e.Appearance.BackColor = lColor;
                    break;
            }
        }

        /// <summary>
        /// Only six stream types have a colour; the rest, including None, return aDefault, which
        /// the caller treats as "leave unchanged".
        /// </summary>
        private Color GetColorByAccStreamType(ReportStreamType aType, Color aDefault) {
            switch (aType) {
                case ReportStreamType.ReportingInFtsOrFsrar:
                    return Color.FromArgb(254, 245, 214);
                case ReportStreamType.Indicators:
                    return Color.FromArgb(225, 247, 221);
                case ReportStreamType.SocialTaxes:
                    return Color.FromArgb(216, 242, 242);
                case ReportStreamType.RosStat:
                    return Color.FromArgb(229, 210, 248);
                case ReportStreamType.Fsrar:
                    return Color.FromArgb(243, 188, 174);
                case ReportStreamType.Fsfm:
                    return Color.FromArgb(254, 216, 228);
                default:
                    return aDefault;
            }
        }

        /// <summary>
        /// Runs for every source row on each refresh; the conditions are combined with AND, and a
        /// stream type mismatch ends the checks early. Setting Handled only on hide means the
        /// grid's own filtering still runs for rows kept here.
        /// </summary>
        private void theListView_CustomRowFilter(object sender, RowFilterEventArgs e) {
            bool lShow = true;
            // e.ListSourceRow indexes fItems directly, which works because fItems is the grid's
            // data source; an out-of-range index leaves the row visible.
            if (e.ListSourceRow >= 0 && e.ListSourceRow < fItems.Count) {
                TItem lItem = fItems[e.ListSourceRow];

                if (fAccStreamType != ReportStreamType.None && fAccStreamType != lItem.Src.AccStreamType) {
                    lShow = false;
                } else {

                    if (fIsClosed.HasValue) {
                        // Uses the same closed test as VCloseTime: a stream counts as closed when
                        // LastYear > 0.
                        bool lIsClosed = lItem.Src.LastYear > 0;
                        if (fIsClosed.Value != lIsClosed)
                            lShow = false;
                    }

                    // A row stays visible when it is the chosen organisation itself or when its
                    // MainOrgSubjectID equals the chosen one; a row with no main organisation is
                    // hidden unless it is the chosen one.
                    if (lShow && fMainOrgID.HasValue) {
                        if (lItem.Src.SubjectID != fMainOrgID.Value)
                            if (!lItem.Src.MainOrgSubjectID.HasValue)
                                lShow = false;
                            else if (lItem.Src.MainOrgSubjectID.HasValue && lItem.Src.MainOrgSubjectID.Value != fMainOrgID.Value)
                            lShow = false;
                    }

                    // Applies only when the licence term is on and both the year and the quarter
                    // are chosen.
                    if (lShow && fUseLicTerm && fLicYear > 0 && fLicQuart > 0) {
                        bool lHaveLic = false;
                        // Has a licence if the last Prof month reaches the quarter's last month;
                        // example: last June 2024 is 24294, against 2024 Q2 (24288+6=24294) it
                        // passes, against Q3 (24297) it fails.
                        if (lItem.LastLicensedYear > 0 && lItem.LastLicensedMonth > 0)
                            if (lItem.LastLicensedYear * 12 + lItem.LastLicensedMonth >= fLicYear * 12 + fLicQuart * 3)
                                lHaveLic = true;
                        // The row stays when its licence state matches the radio choice, so "has
                        // no licence" keeps exactly the rows that fail the test above.
                        lShow = lHaveLic == fHasActiveLic;
                    }
                }
            }
            e.Visible = lShow;
            if (!lShow)
                e.Handled = true;
        }

        private void theAccStreamType_SelectedIndexChanged(object sender, EventArgs e) {
            FilterChanged();
        }

        private void theIsClosed_SelectedIndexChanged(object sender, EventArgs e) {
            FilterChanged();
        }

        private void theMainOrg_EditValueChanged(object sender, EventArgs e) {
            FilterChanged();
        }

        /// <summary>
        /// Hide-months changes only which columns are visible and does not go through the filter.
        /// </summary>
        private void theHideMonths_CheckedChanged(object sender, EventArgs e) {
            HideMonthsChanged();
        }

        private void theUseLicTerm_CheckedChanged(object sender, EventArgs e) {
            FilterChanged();
        }

        private void theHasLic_CheckedChanged(object sender, EventArgs e) {
            FilterChanged();
        }

        private void theHasntLic_CheckedChanged(object sender, EventArgs e) {
            FilterChanged();
        }

        private void theLicYear_SelectedIndexChanged(object sender, EventArgs e) {
            FilterChanged();
        }

        private void theLicQuart_SelectedIndexChanged(object sender, EventArgs e) {
            FilterChanged();
        }

        private void theClearFilter_Click(object sender, EventArgs e) {
            ClearFilter();
        }

        /// <summary>
        /// Reads the selected year, falling back to 0 with no selection, which the clamp turns into
        /// fMinYear, then refreshes the grid so every row re-reads the shared year. The filter is
        /// not re-run.
        /// </summary>
        private void CurrentYearChanged() {
            fCurrYear = theYear.DxiGetValue<int>(0);
            fCurrYear = fCurrYear.LimitToRange(fMinYear, fMaxYear);
            fYearPlace.Year = fCurrYear;
            theList.RefreshDataSource();
        }

        private void theYear_SelectedIndexChanged(object sender, EventArgs e) {
            CurrentYearChanged();
        }

        /// <summary>
        /// Steps one year back, clamped to the window; at fMinYear the value stays put.
        /// </summary>
        private void theMinusYear_Click(object sender, EventArgs e) {
            fCurrYear = theYear.DxiGetValue<int>(0) - 1;
            fCurrYear = fCurrYear.LimitToRange(fMinYear, fMaxYear);
            fYearPlace.Year = fCurrYear;
            // Setting the combo triggers theYear_SelectedIndexChanged, which performs the grid
            // refresh.
            theYear.DxiSetValue(fCurrYear);
        }

        /// <summary>
        /// Steps one year forward; example: with fMaxYear 2027, pressing at 2027 gives 2028, which
        /// the clamp returns to 2027.
        /// </summary>
        private void thePlusYear_Click(object sender, EventArgs e) {
            fCurrYear = theYear.DxiGetValue<int>(0) + 1;
            fCurrYear = fCurrYear.LimitToRange(fMinYear, fMaxYear);
            fYearPlace.Year = fCurrYear;
            theYear.DxiSetValue(fCurrYear);
        }

        /// <summary>
        /// Calls the HTML builder with no arguments, so nothing from this form's year or filter
        /// state is passed to it.
        /// </summary>
        private void theOpenInBrowser_Click(object sender, EventArgs e) {
            LicMapBuilder_Html.OpenInBrowser();  
        }

        /// <summary>
        /// lOldVisible is true when the months are hidden right now, read from January's column; if
        /// that already matches the check box, nothing is changed. Only the twelve month columns
        /// are toggled, and the quarter and "other" columns stay visible.
        /// </summary>
        private void HideMonthsChanged() {
            var lNewVisible = theHideMonths.Checked;
            var lOldVisible = !theCM01.Visible;
            if (lNewVisible == lOldVisible)
              return;
            if (lNewVisible) {
                theCM12.Visible = false;
                theCM11.Visible = false;
                theCM10.Visible = false;
                theCM09.Visible = false;
                theCM08.Visible = false;
                theCM07.Visible = false;
                theCM06.Visible = false;
                theCM05.Visible = false;
                theCM04.Visible = false;
                theCM03.Visible = false;
                theCM02.Visible = false;
                theCM01.Visible = false;
            }
            else {
                theCM01.Visible = true;
                theCM02.Visible = true;
                theCM03.Visible = true;
                theCM04.Visible = true;
                theCM05.Visible = true;
                theCM06.Visible = true;
                theCM07.Visible = true;
                theCM08.Visible = true;
                theCM09.Visible = true;
                theCM10.Visible = true;
                theCM11.Visible = true;
                theCM12.Visible = true;
            }
        }

        /// <summary>
        /// Only the five identity columns and the close-time column are sorted here; the designer
        /// sets AllowSort to False on the period columns, and leaving Handled false lets the grid
        /// sort any other column itself.
        /// </summary>
        private void theListView_CustomColumnSort(object sender, CustomColumnSortEventArgs e) {
            TItem lItem1 = e.RowObject1 as TItem;
            TItem lItem2 = e.RowObject2 as TItem;

            // If either row object is not a TItem, the grid's default comparison is used.
            if (lItem1 == null || lItem2 == null)
                return;

            if (ReferenceEquals(e.Column, theCAccType)) {
                e.Result = CompareItems_ByAccStreamType(lItem1, lItem2);
                e.Handled = true;
            } else
                if (ReferenceEquals(e.Column, theCName)) {
                e.Result = CompareItems_ByName(lItem1, lItem2);
                e.Handled = true;
            } else
                if (ReferenceEquals(e.Column, theCInn) || ReferenceEquals(e.Column, theCKpp)) {
                e.Result = CompareItems_ByInnKpp(lItem1, lItem2);
                e.Handled = true;
            } else
                if (ReferenceEquals(e.Column, theCContora)) {
                e.Result = CompareItems_ByContora(lItem1, lItem2);
                e.Handled = true;
            } else
                if (ReferenceEquals(e.Column, theCCloseTime)) {
                e.Result = CompareItems_ByCloseTime(lItem1, lItem2);
                e.Handled = true;
            }
        }

        /// <summary>
        /// Each CompareItems_ method puts the clicked column's key first and breaks ties with the
        /// others; SortUtils.ThenComparator combines the first result with the next key.
        /// </summary>
        private int CompareItems_ByAccStreamType(TItem aItem1, TItem aItem2) {
            return
                SortUtils.ThenComparator(
                    SortUtils.ThenComparator(
                        CompareAccStreamType(aItem1, aItem2),
                        CompareInnKpp(aItem1, aItem2)
                    ),
                    CompareContoras(aItem1, aItem2)
                );
        }

        private int CompareItems_ByName(TItem aItem1, TItem aItem2) {
            return
                SortUtils.ThenComparator(
                    SortUtils.ThenComparator(
                        SortUtils.ThenComparator(
                            CompareTaxpayerName(aItem1, aItem2),
                            CompareInnKpp(aItem1, aItem2)
                        ),
                        CompareAccStreamType(aItem1, aItem2)
                    ),
                    CompareContoras(aItem1, aItem2)
                );
        }

        /// <summary>
        /// Also the initial sort used by RebuildMap, and shared by the INN and KPP columns.
        /// </summary>
        private int CompareItems_ByInnKpp(TItem aItem1, TItem aItem2) {
            return
                SortUtils.ThenComparator(
                    SortUtils.ThenComparator(
                        CompareInnKpp(aItem1, aItem2),
                        CompareAccStreamType(aItem1, aItem2)
                    ),
                    CompareContoras(aItem1, aItem2)
                );
        }

        private int CompareItems_ByContora(TItem aItem1, TItem aItem2) {
            return
                SortUtils.ThenComparator(
                    SortUtils.ThenComparator(
                        CompareContoras(aItem1, aItem2),
                        CompareAccStreamType(aItem1, aItem2)
                    ),
                    CompareInnKpp(aItem1, aItem2)
                );
        }

        private int CompareItems_ByCloseTime(TItem aItem1, TItem aItem2) {
            return
                SortUtils.ThenComparator(
                    SortUtils.ThenComparator(
                        SortUtils.ThenComparator(
                            CompareCloseTime(aItem1, aItem2),
                            CompareInnKpp(aItem1, aItem2)
                        ),
                        CompareAccStreamType(aItem1, aItem2)
                    ),
                    CompareContoras(aItem1, aItem2)
                );
        }

        /// <summary>
        /// Compares INN, and KPP only when the INN values are equal.
        /// </summary>
        private static int CompareInnKpp(TItem aItem1, TItem aItem2) {
            return
                aItem1.Src.Inn.Compare(aItem2.Src.Inn)
                .ThenCompare(aItem1.Src.Kpp, aItem2.Src.Kpp);
        }

        /// <summary>
        /// Orders by the enum's integer value, not by the displayed label.
        /// </summary>
        private static int CompareAccStreamType(TItem aItem1, TItem aItem2) {
            return ((int) aItem1.Src.AccStreamType).Compare((int) aItem2.Src.AccStreamType);
        }

        private static int CompareContoras(TItem aItem1, TItem aItem2) {
            return aItem1.Src.ContoraCode1.Compare(aItem2.Src.ContoraCode1).ThenCompare(aItem1.Src.ContoraCode2, aItem2.Src.ContoraCode2);
        }

        /// <summary>
        /// Names are compared ignoring case.
        /// </summary>
        private static int CompareTaxpayerName(TItem aItem1, TItem aItem2) {
            return aItem1.Src.TaxpayerName.CompareIgnoreCase(aItem2.Src.TaxpayerName);
        }

        /// <summary>
        /// Open streams get 1000000, larger than any Year*12+Month for realistic years (2024*12+6 =
        /// 24294), so in ascending order closed streams come first, oldest closing first.
        /// </summary>
        private static int CompareCloseTime(TItem aItem1, TItem aItem2) {
            int lTime1 = 1000000;
            int lTime2 = 1000000;
            if (aItem1.Src.LastYear > 0)
                lTime1 = aItem1.Src.LastYear * 12 + aItem1.Src.LastMonth;
            if (aItem2.Src.LastYear > 0)
                lTime2 = aItem2.Src.LastYear * 12 + aItem2.Src.LastMonth;
            return lTime1.Compare(lTime2);
        }

        /// <summary>
        /// Calls the Excel builder with no arguments from this form.
        /// </summary>
        private void theOpenInExcel_Click(object sender, EventArgs e) {
            LicMapBuilder_Excel.OpenInExcel();
        }


    }
}
