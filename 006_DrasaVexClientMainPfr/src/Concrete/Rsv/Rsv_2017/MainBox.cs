/*
 * Edits a MainRec through two binding sources handed to the base class: one for the record's sums
 * and one for the box's read-only flag. When AutoCalc is on and the box is editable, a change to
 * any monthly base makes the record recalculate its taxes, and the tax fields are locked. The copy
 * button fills months two and three from month one. The scatter button asks the root record to
 * recalculate the bases from this record.
 */
namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2017
{
    using System;
    using System.ComponentModel;
    using System.Windows.Forms;
    using Client.UserInterface;
    using Client.Main.Pfr.SDCore;

    internal partial class MainBox : MainBox_Base
    {
        private RootRec RootRecord;
        private bool fAutoCalc;

        public MainBox()
        {
            InitializeComponent();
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

        /// <summary>
        /// The root-record handler moves from the old record's root to the new one, so a replaced
        /// record leaves no subscription on its old root.
        /// </summary>
        protected override void OnRecordChanged(MainRec aValue)
        {
            if (RootRecord != null)
            {
                RootRecord.PropertyChanged -= OnRootPropertyChanged;
            }
            if (aValue != null)
            {
                RootRecord = aValue.GetRootRec();
            }
            else
            {
                RootRecord = null;
            }
            if (RootRecord != null)
            {
                RootRecord.PropertyChanged += OnRootPropertyChanged;
            }
            RefreshControls();
            base.OnRecordChanged(aValue);
        }

        protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
        {
            // Recalculation uses the year of the record's ReportBegDate and runs only for Base1,
            // Base2 or Base3 changes.
            if (fAutoCalc && !IsReadOnly)
            {
                if ((e.PropertyName == MainRec.PBase1.Name) || (e.PropertyName == MainRec.PBase2.Name) ||
                    (e.PropertyName == MainRec.PBase3.Name))
                {
                    if (Record != null)
                    {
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
                // Assigning the current value does nothing. A real change refreshes the controls
                // so the tax fields lock or unlock.
                if (value != fAutoCalc)
                {
                    fAutoCalc = value;
                    RefreshControls();
                }
            }
        }
        private void RefreshControls()
        {
            // With no record, the buttons and tax fields keep whatever state they had before.
            if (Record == null)
            {
                return;
            }
            theFeesCopy.Enabled = !IsReadOnly;
            theFeesScatter.Enabled = !IsReadOnly;
            // Under AutoCalc the tax values come from RecalcTax, so the tax fields are locked even
            // when the box is editable.
            theTax1.ReadOnly = IsReadOnly || fAutoCalc;
            theTax2.ReadOnly = IsReadOnly || fAutoCalc;
            theTax3.ReadOnly = IsReadOnly || fAutoCalc;
        }

        private void theFeesCopy_Click(object sender, EventArgs e)
        {
            if (Record == null)
            {
                return;
            }
            // Asks first only if month two or three already holds an amount. For example, Fees2 =
            // 0 and Fees3 = 0 copy at once, while Fees3 = 5 asks and stops on No.
            if (Record.Fees2 != 0 || Record.Fees3 != 0)
            {
                if (!OiDialogs.YesNoMsgBox("Поставить суммы за 2-й и 3-й месяц по первому месяцу?", "Копирование", MessageBoxDefaultButton.Button1))
                {
                    return;
                }
            }
            Record.Fees2 = Record.Fees1;
            Record.Fees3 = Record.Fees1;
        }

        private void theFeesScatter_Click(object sender, EventArgs e)
        {
            if (Record == null)
            {
                return;
            }
            if (IsReadOnly)
            {
                return;
            }
            Record.GetRootRec().RecalcMainBasesInEditor(Record);
        }
    }
}
