/*
 * Editor panel for one tax sheet: rate, KBK, incomes, yearly deductions, notifications and tax
 * totals. When a sheet is assigned, OnRecordChanged moves event subscriptions from the previous
 * sheet and its root to the new ones, rebinds the grids and refreshes the screen. Edits to the
 * rate, the tax fields, the root's resident status, the income structure or the yearly deduction
 * list all lead to RecalcTaxes, which asks the record to recompute for the report year.
 * RefreshControls then resets read-only flags, visibility and labels. The report year comes from
 * the root record's start date and drives the KBK list, the rate list and whether deductions are
 * offered.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.Utils;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
    internal partial class SheetBox : SheetBox_Base
    {
        /// <summary>
        /// Root of the current sheet, set in OnRecordChanged and null when there is no sheet. Its
        /// PropertyChanged is subscribed so that a change of resident status refreshes rates and
        /// taxes.
        /// </summary>
        private RootRec RootRecord;
        /// <summary>
        /// Sheet whose income and deduct lists carry this box's handlers. Record already holds the
        /// new sheet when OnRecordChanged runs, so the old one is known only from here.
        /// </summary>
        private SheetRec fSubscribedRecord;
        /// <summary>
        /// True while Record.RecalcTaxes runs. The record's own writes to tax fields then raise
        /// OnRecordPropertyChanged without starting a second recalculation, except for the rate.
        /// </summary>
        private bool fRecalcTaxesInProgress;
        /// <summary>
        /// Year the KBK combo was last filled for. It starts at 0, so the first RepopulateKbk call
        /// always fills the combo.
        /// </summary>
        private int fKbkYear;
        /// <summary>
        /// Cached report year that RefreshControls reads for deduction availability. It is updated
        /// only in PrepareSelfControls and OnRecordChanged.
        /// </summary>
        private int fActualYear;

        public SheetBox()
        {
            InitializeComponent();
            // theControlBS supplies IsReadOnly to the Kbk and rate bindings, and theRecordBS
            // supplies the sheet fields.
            RegisterBindSources(theControlBS, theRecordBS);
            NeedPropertyChangedEvent = true;
        }

        protected override void PrepareSelfControls()
        {
            // The year is set before the KBK refill and the refresh, because RefreshControls reads
            // fActualYear.
            fActualYear = GetActualYear();
            RepopulateKbk();
            RefreshControls();
        }

        private void RepopulateKbk()
        {
            int year = GetActualYear();
            // The refill is skipped when the year is unchanged. For example, switching between two
            // sheets whose reports both start in 2024 keeps the existing items.
            if (year == fKbkYear)
                return;

            ComboBoxItemCollection items = theKbk.Properties.Items;
            // The clear and refill are batched, so the combo updates once instead of once per
            // item.
            items.BeginUpdate();
            items.Clear();
            items.AddRange(NdflDicts.GetKbks(year));
            items.EndUpdate();
            fKbkYear = year;
        }

        protected override void OnRecordChanged(SheetRec aValue)
        {
            // Handlers are detached from the previous root and sheet first. fSubscribedRecord
            // holds the old sheet because Record already points to the new one. Without this,
            // events from the old sheet would recalculate the new one.
            if (RootRecord != null)
                RootRecord.PropertyChanged -= OnRootPropertyChanged;
            if (fSubscribedRecord != null)
            {
                fSubscribedRecord.StructuredIncomes.OnChanged -= OnStructuredIncomesChanged;
                fSubscribedRecord.YDeducts.OnOiListChanged -= OnYDeductsChanged;
            }

            if (aValue != null)
            {
                // Auto values are recomputed only for editable sheets, so a read-only sheet is
                // shown as stored.
                if (!IsReadOnly)
                    aValue.RecalcAutoCalc(GetActualYear());
                // From here on, GetActualYear uses the new sheet's report year.
                RootRecord = aValue.GetRootRec();
                theIncomes.SheetRecord = aValue;
                theYDeductsList.DataSource = aValue.YDeducts;
                theNotifsList.DataSource = aValue.Notifs;
            }
            else
            {
                RootRecord = null;
                theIncomes.SheetRecord = null;
                // With no sheet, the grids are bound to the row type, which leaves them empty but
                // keeps the column fields resolvable.
                theYDeductsList.DataSource = typeof(YDeductRec);
                theNotifsList.DataSource = typeof(NotifRec);
            }

            if (RootRecord != null)
                RootRecord.PropertyChanged += OnRootPropertyChanged;
            fSubscribedRecord = aValue;
            if (fSubscribedRecord != null)
            {
                fSubscribedRecord.StructuredIncomes.OnChanged += OnStructuredIncomesChanged;
                fSubscribedRecord.YDeducts.OnOiListChanged += OnYDeductsChanged;
            }

            // Order matters: year, then KBK items, then rates for the resident status, then
            // control states. The base handler runs last.
            fActualYear = GetActualYear();
            RepopulateKbk();
            RefreshRates();
            RefreshControls();
            base.OnRecordChanged(aValue);
        }

        protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
        {
            // A rate change always recalculates, even during a recalculation pass, because the
            // rate changes which incomes and deductions apply.
            if (e.PropertyName == SheetRec.PRate.Name)
            {
                RecalcTaxes();
                RefreshControls();
            }

            if (!fRecalcTaxesInProgress)
            {
                // Each of these is an input to the tax computation. Outside a recalculation pass,
                // user edits to them trigger a recompute.
                if (e.PropertyName == SheetRec.PAutoCalcTax.Name
                    || e.PropertyName == SheetRec.PTaxingIncome.Name
                    || e.PropertyName == SheetRec.PCalculTax.Name
                    || e.PropertyName == SheetRec.PAdvancePayment.Name
                    || e.PropertyName == SheetRec.PTakenTaxSameAsCalc.Name
                    || e.PropertyName == SheetRec.PTakenTax.Name
                    || e.PropertyName == SheetRec.PProfitTaxCredit.Name
                    || e.PropertyName == SheetRec.PForeignTax.Name)
                {
                    RecalcTaxes();
                    RefreshControls();
                }
            }

            base.OnRecordPropertyChanged(e);
        }

        private void OnRootPropertyChanged(object aSender, PropertyChangedEventArgs e)
        {
            // The resident status decides the allowed rate list, so rates are rebuilt before taxes
            // are recalculated.
            if (e.PropertyName == RootRec.PResidentStatus.Name)
            {
                RefreshRates();
                RecalcTaxes();
                RefreshControls();
            }
        }

        private void RefreshControls()
        {
            // With no sheet, the controls keep whatever state they had.
            if (Record == null)
                return;

            string statusName = NdflUtils.GetResidentStatusAbbreviatedName(ResidentStatus);
            // An empty abbreviated status name clears the label rather than showing a bare
            // "Статус: ".
            theResidentInfo.Text = Stuff.NotNullOrEmpty(statusName) ? "Статус: " + statusName : "";

            // The deduction frame is added to its tab before theNoYDeductsInfo, so it sits on top
            // of the label. Hiding the frame when the year, rate and KBK allow no yearly deduction
            // reveals that message.
            theYDeductsFrame.Visible = NdflDicts.IsAnyYearDeductAllowedEx(fActualYear, Record.Rate, Record.Kbk);
            RefreshYDeductButtons();
            RefreshYDeductSums();
            RefreshNotifButtons();

            theRate.ReadOnly = IsReadOnly;
            theIncomes.IsReadOnly = IsReadOnly;
            theAutoCalcTax.ReadOnly = IsReadOnly;
            // With auto-calculation on, the computed fields are locked: taxing income, calculated
            // tax, overtaken tax and non-taken tax. TakenTax is locked separately when it mirrors
            // the calculated tax.
            theTaxingIncome.ReadOnly = IsReadOnly || Record.AutoCalcTax;
            theCalculTax.ReadOnly = IsReadOnly || Record.AutoCalcTax;
            theAdvancePayment.ReadOnly = IsReadOnly;
            theAdvancePayment.Visible = true;
            theAdvancePaymentLabel.Visible = true;
            theTakenTax.ReadOnly = IsReadOnly || Record.TakenTaxSameAsCalc;
            theOvertakenTax.ReadOnly = IsReadOnly || Record.AutoCalcTax;
            theTakenTaxSameAsCalc.Enabled = !IsReadOnly;
            theNonTakenIncome.ReadOnly = IsReadOnly;
            theNonTakenTax.ReadOnly = IsReadOnly || Record.AutoCalcTax;
            theProfitTaxCredit.ReadOnly = IsReadOnly;
            theForeignTax.ReadOnly = IsReadOnly;

            RefreshCheckButtonsImages();
            RefreshKbkInfo();
        }

        private void RecalcTaxes()
        {
            if (IsReadOnly || Record == null)
                return;

            // The flag is cleared in finally, so an exception from the record cannot leave
            // property-driven recalculation disabled for the rest of the session.
            fRecalcTaxesInProgress = true;
            try
            {
                Record.RecalcTaxes(GetActualYear());
                RefreshControls();
            }
            finally
            {
                fRecalcTaxesInProgress = false;
            }
        }

        public override void CommitEditing()
        {
            // The incomes control pushes its pending edits into the record before the base commit
            // runs.
            theIncomes.CommitEditing();
            base.CommitEditing();
        }

        private PfrResidentStatus ResidentStatus
        {
            get
            {
                if (RootRecord == null)
                    return PfrResidentStatus.None;
                return Stuff.Denull<PfrResidentStatus>(RootRecord.ResidentStatus);
            }
        }

        private void RefreshRates()
        {
            if (RootRecord == null)
                return;

            int year = GetActualYear();
            decimal[] rates = NdflDicts.GetRatesByResidentStatus(
                Stuff.Denull<PfrResidentStatus>(RootRecord.ResidentStatus, PfrResidentStatus.None), year, false);
            // The second argument is true for report years from 2025 on. For example, 2024 passes
            // false.
            theRate.SetRatesList(rates, year >= 2025);
        }

        private void theRate_OnValueChanging(object sender, ChangingEventArgs e)
        {
            if (IsReadOnly || Record == null || RootRecord == null)
                return;

            decimal newRate = Stuff.Denull<decimal>((decimal?)e.NewValue);
            // If the current sheet holds incomes or deductions the new rate does not allow, the
            // user must confirm. Declining sets e.Cancel, which keeps the old rate. Confirming
            // removes those items before the new rate is stored.
            if (Record.HasDisallowedItems(ResidentStatus, newRate, RootRecord.ReportBegDate))
            {
                if (!OiDialogs.YesNoMsgBox("В сведениях по старой ставке имеются доходы или вычеты, не предусмотренные новой ставкой. Если продолжить изменение ставки, эти записи будут удалены.\n\nИзменить ставку, удаляя непредусмотренные ею доходы и вычеты?", "Изменение ставки", MessageBoxDefaultButton.Button1))
                {
                    e.Cancel = true;
                    return;
                }
                Record.RemoveDisallowedItems(ResidentStatus, newRate, RootRecord.ReportBegDate);
            }
        }

        private void theYDeductsListView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            RefreshYDeductButtons();
        }

        private void RefreshYDeductButtons()
        {
            YDeductRec selected = DxGridUtils.GetSelectedRowObject(theYDeductsListView) as YDeductRec;
            // Adding needs only an editable sheet. Edit and delete also need a focused row.
            theAddYDeduct.Enabled = !IsReadOnly;
            theDeleteYDeduct.Enabled = !IsReadOnly && selected != null;
            theEditYDeduct.Enabled = !IsReadOnly && selected != null;
        }

        private void theAddYDeduct_Click(object sender, EventArgs e)
        {
            if (IsReadOnly || Record == null)
                return;

            // ThisItem set to null marks this as a new entry. The dialog gets the whole list along
            // with the status, rate and report date it needs for its choices.
            EditYDeductForm.Record data = new EditYDeductForm.Record()
            {
                AllItems = Record.YDeducts,
                ThisItem = null,
                Residentship = ResidentStatus,
                Rate = Record.Rate,
                Date = RootRecord.ReportBegDate
            };
            if (!EditYDeductForm.ExecuteAddNew(data))
                return;

            Record.YDeducts.Add(new YDeductRec() { DeductID = data.DeductID, Sum = data.Sum });
            // The four bound totals are re-read, because they are derived from the list and their
            // editors would otherwise keep stale values.
            RefreshYDeductSums();
        }

        private void theEditYDeduct_Click(object sender, EventArgs e)
        {
            EditSelectedYDeduct();
        }

        private void theYDeductsListView_RowClick(object sender, RowClickEventArgs e)
        {
            // A double-click opens the editor. A single click only moves focus, which the
            // FocusedRowChanged handler tracks.
            if (e.Clicks > 1)
                EditSelectedYDeduct();
        }

        private void EditSelectedYDeduct()
        {
            if (IsReadOnly || Record == null)
                return;

            YDeductRec selected = DxGridUtils.GetSelectedRowObject(theYDeductsListView) as YDeductRec;
            if (selected == null)
                return;

            EditYDeductForm.Record data = new EditYDeductForm.Record()
            {
                AllItems = Record.YDeducts,
                ThisItem = selected,
                Residentship = ResidentStatus,
                Rate = Record.Rate,
                Date = RootRecord.ReportBegDate,
                DeductID = selected.DeductID,
                Sum = selected.Sum
            };
            if (!EditYDeductForm.ExecuteEdit(data))
                return;

            // The selected row is changed in place, and only after the dialog returns true.
            selected.DeductID = data.DeductID;
            selected.Sum = data.Sum;
            RefreshYDeductSums();
        }

        private void theDeleteYDeduct_Click(object sender, EventArgs e)
        {
            if (IsReadOnly || Record == null)
                return;

            YDeductRec selected = DxGridUtils.GetSelectedRowObject(theYDeductsListView) as YDeductRec;
            if (selected == null)
                return;

            if (!OiDialogs.YesNoMsgBox("Удалить вычет " + NdflDicts.DeductIDToCode(selected.DeductID) + " на " + Stuff.FineMoneyString(selected.Sum, -1000) + " руб.?", "Удаление вычета", MessageBoxDefaultButton.Button1))
                return;

            // Removes the focused instance, then re-reads the per-category totals.
            Record.YDeducts.RemoveByReference(selected);
            RefreshYDeductSums();
        }

        private void RefreshYDeductSums()
        {
            // Each call makes a read-only total editor re-read its bound value from the record.
            DxOtherUtils.BindingsReadValue(theTotalYStandardSum);
            DxOtherUtils.BindingsReadValue(theTotalYSocialSum);
            DxOtherUtils.BindingsReadValue(theTotalYPropertySum);
            DxOtherUtils.BindingsReadValue(theTotalYInvestSum);
        }

        private void RefreshNotifButtons()
        {
            NotifRec selected = DxGridUtils.GetSelectedRowObject(theNotifsListView) as NotifRec;
            theAddNotif.Enabled = !IsReadOnly;
            theRemoveNotif.Enabled = !IsReadOnly && selected != null;
            theEditNotif.Enabled = !IsReadOnly && selected != null;
        }

        private void theNotifsListView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            RefreshNotifButtons();
        }

        private void theAddNotif_Click(object sender, EventArgs e)
        {
            if (IsReadOnly || Record == null)
                return;

            EditNotifForm.Record data = new EditNotifForm.Record()
            {
                AllItems = Record.Notifs,
                ThisItem = null
            };
            if (!EditNotifForm.ExecuteAddNew(data))
                return;

            // Notifications feed no totals here, so no sums are refreshed after adding one.
            Record.Notifs.Add(new NotifRec()
            {
                DocType = data.DocType,
                Number = data.Number,
                IssueDate = data.IssueDate,
                ImnsNum = data.ImnsNum
            });
        }

        private void theEditNotif_Click(object sender, EventArgs e)
        {
            EditSelectedNotif();
        }

        private void theNotifsListView_RowClick(object sender, RowClickEventArgs e)
        {
            if (e.Clicks > 1)
                EditSelectedNotif();
        }

        private void EditSelectedNotif()
        {
            if (IsReadOnly || Record == null)
                return;

            NotifRec selected = DxGridUtils.GetSelectedRowObject(theNotifsListView) as NotifRec;
            if (selected == null)
                return;

            EditNotifForm.Record data = new EditNotifForm.Record()
            {
                AllItems = Record.Notifs,
                ThisItem = selected,
                DocType = selected.DocType,
                Number = selected.Number,
                IssueDate = selected.IssueDate,
                ImnsNum = selected.ImnsNum
            };
            if (!EditNotifForm.ExecuteEdit(data))
                return;

            selected.DocType = data.DocType;
            selected.Number = data.Number;
            selected.IssueDate = data.IssueDate;
            selected.ImnsNum = data.ImnsNum;
        }

        private void theRemoveNotif_Click(object sender, EventArgs e)
        {
            if (IsReadOnly || Record == null)
                return;

            NotifRec selected = DxGridUtils.GetSelectedRowObject(theNotifsListView) as NotifRec;
            if (selected == null)
                return;

            if (!OiDialogs.YesNoMsgBox("Удалить запись о документе?", "Удаление записи", MessageBoxDefaultButton.Button1))
                return;

            Record.Notifs.RemoveByReference(selected);
        }

        private void OnStructuredIncomesChanged(object sender, EventArgs e)
        {
            // Changes to the income structure or to the yearly deduction list recompute taxes.
            // RecalcTaxes refreshes the controls itself and does nothing on a read-only sheet.
            RecalcTaxes();
        }

        private void OnYDeductsChanged(object sender, EventArgs e)
        {
            RecalcTaxes();
        }

        private void theTakenTaxSameAsCalc_CheckedChanged(object sender, EventArgs e)
        {
            RefreshCheckButtonsImages();
        }

        private void RefreshCheckButtonsImages()
        {
            // The image is set by hand from the two appearance images. Checked can also change
            // through the TakenTaxSameAsCalc binding, so RefreshControls calls this method as
            // well.
            if (theTakenTaxSameAsCalc.Checked)
            {
                theTakenTaxSameAsCalc.Image = theTakenTaxSameAsCalc.AppearancePressed.Image;
                return;
            }
            theTakenTaxSameAsCalc.Image = theTakenTaxSameAsCalc.Appearance.Image;
        }

        private int GetActualYear()
        {
            if (RootRecord != null)
                return RootRecord.ReportBegDate.Year;
            // Without a root record, year-dependent lookups use 2025.
            return 2025;
        }

        private void RefreshKbkInfo()
        {
            string description = "";
            // An empty KBK selection gives an empty description.
            if (theKbk.EditValue != null)
                description = NdflDicts.GetKbkDescription(theKbk.EditValue.ToString(), GetActualYear());
            theKbkInfo.Text = description;
        }

        private void theKbk_EditValueChanged(object sender, EventArgs e)
        {
            RefreshKbkInfo();
        }
    }
}
