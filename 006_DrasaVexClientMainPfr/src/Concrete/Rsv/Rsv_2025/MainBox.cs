/*
 * A user control for one record's three monthly rows: payments in total and under civil contracts,
 * the base within the limit, the civil-contract base, and the tax. Editors are bound through the
 * two binding sources registered in the constructor. While AutoCalc is on, edits to Base1, Base2
 * or Base3 make the record recompute its tax. The buttons either copy month 1 amounts into months
 * 2 and 3, or ask the root record to rebuild bases, and then taxes as well when AutoCalc is on.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025
{
    using DrasaVex.Client.Main.Pfr.SDCore;
    using DrasaVex.Client.UserInterface;
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.DXErrorProvider;
    using DevExpress.Utils;

    internal partial class MainBox : MainBox_Base
    {
        /// <summary>
        /// Root of the current Record, kept so its PropertyChanged handler can be detached when the
        /// record changes.
        /// </summary>
        private RootRec RootRecord;

        private bool fAutoCalc;
        public MainBox()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because the binding sources are created there.
            RegisterBindSources(theControlBS, theRecordBS);
            NeedPropertyChangedEvent = true;
        }
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }
        protected override void PrepareSelfControls()
        {
            RefreshControls();
        }
        protected override void OnRecordChanged(MainRec aValue)
        {
            // Detaches from the previous root first, so an old root no longer calls into this box.
            if (RootRecord != null) RootRecord.PropertyChanged -= OnRootPropertyChanged;

            if (aValue != null) RootRecord = aValue.GetRootRec();
            else RootRecord = null;

            if (RootRecord != null) RootRecord.PropertyChanged += OnRootPropertyChanged;

            RefreshControls();
            base.OnRecordChanged(aValue);
        }
        protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
        {
            // Recalculates only while auto-calc is on and editing is allowed; otherwise the tax
            // values stay as typed.
            if (fAutoCalc && !IsReadOnly)
            {
                if ((e.PropertyName == MainRec.PBase1.Name)
                    || (e.PropertyName == MainRec.PBase2.Name)
                    || (e.PropertyName == MainRec.PBase3.Name))
                {
                    if (Record != null)
                    {
                        // Uses the year of the report's start date.
                        Record.RecalcTax(Record.ReportBegDate.Year);
                    }
                }
            }
            base.OnRecordPropertyChanged(e);
        }
        private void OnRootPropertyChanged(object aSender, PropertyChangedEventArgs e)
        {
            
        }
        public bool AutoCalc
        {
            get { return fAutoCalc; }
            set
            {
                if (value != fAutoCalc)
                {
                    fAutoCalc = value;
                    // Refreshes so the tax editors switch their read-only state at once.
                    RefreshControls();
                }
            }
        }

        void RefreshControls()
        {
            // With no record, the controls keep whatever state they had before.
            if (Record == null) return;
            theFeesCopy.Enabled = !IsReadOnly;
            theFeesScatter.Enabled = !IsReadOnly;
            theCivilFeesCopy.Enabled = !IsReadOnly;
            theCivilFeesScatter.Enabled = !IsReadOnly;
            // Tax editors have no IsReadOnly binding in the designer, so this line sets it;
            // auto-calc also locks them because RecalcTax supplies their values.
            theTax1.ReadOnly = IsReadOnly || fAutoCalc;
            theTax2.ReadOnly = IsReadOnly || fAutoCalc;
            theTax3.ReadOnly = IsReadOnly || fAutoCalc;
        }

        private void theFeesCopy_Click(object sender, EventArgs e)
        {
            if (Record == null) return;
            // Asks for confirmation only when month 2 or 3 already holds a nonzero amount. For
            // example, with Fees1=100 and both later months at 0, both become 100 without a
            // dialog.
            if ((Record.Fees2 != 0) || (Record.Fees3 != 0))
            {
                if (!OiDialogs.YesNoMsgBox("Поставить суммы за 2-й и 3-й месяц по первому месяцу?", "Копирование", MessageBoxDefaultButton.Button1)) return;
            }
            Record.Fees2 = Record.Fees1;
            Record.Fees3 = Record.Fees1;
        }

        private void theCivilFeesCopy_Click(object sender, EventArgs e)
        {
            if (Record == null) return;
            // Uses the same confirmation rule as theFeesCopy_Click, applied to the civil-contract
            // amounts.
            if ((Record.CivilFees2 != 0) || (Record.CivilFees3 != 0))
            {
                if (!OiDialogs.YesNoMsgBox("Поставить суммы ГПХ за 2-й и 3-й месяц по первому месяцу?", "Копирование", MessageBoxDefaultButton.Button1)) return;
            }
            Record.CivilFees2 = Record.CivilFees1;
            Record.CivilFees3 = Record.CivilFees1;
        }

        private void theFeesScatter_Click(object sender, EventArgs e)
        {
            if (Record == null) return;
            // The read-only check is needed because the button handler writes to the root record
            // directly, not through the bound editors.
            if (IsReadOnly) return;
            Record.GetRootRec().RecalcMainBases();

            // Taxes are recomputed only after the bases have been rebuilt, and only under
            // auto-calc.
            if (AutoCalc)
            {
                Record.GetRootRec().RecalcTaxes();
            }

        }

        private void theCivilFeesScatter_Click(object sender, EventArgs e)
        {
            if (Record == null) return;
            if (IsReadOnly) return;
            Record.GetRootRec().RecalcMainCivilBases();

            if (AutoCalc)
            {
                Record.GetRootRec().RecalcTaxes();
            }
        }
    }
}
