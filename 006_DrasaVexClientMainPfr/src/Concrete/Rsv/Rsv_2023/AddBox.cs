/*
 * Edits an AddRec record: three monthly base amounts (Fees1–Fees3) and three contribution amounts
 * (Tax1–Tax3). When AutoCalc is on and the box is editable, any change to a Fees value makes the
 * record recompute its taxes for the year of ReportBegDate. RefreshControls locks the tax editors
 * under AutoCalc or read-only mode and disables the copy button when read-only. Each record change
 * moves the subscription to the new record's root record.
 */
using System;
using System.Windows.Forms;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2023
{
    partial class AddBox_Base : SDBox<AddRec>
    {
    }

    partial class AddBox : AddBox_Base
    {
        private RootRec RootRecord;

        public AddBox()
        {
            InitializeComponent();

            // The control source feeds the IsReadOnly binding of the Fees editors; the record
            // source feeds every editor's value.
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

        protected override void OnRecordChanged(AddRec aValue)
        {
            // The old root is unsubscribed first, so it stops calling this box once another
            // record, or null, is shown.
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


        /// <summary>
        /// Only the three Fees names trigger RecalcTax, so Tax changes it raises don't recalculate
        /// again. Example: typing into Fees2 with AutoCalc on recalculates all taxes.
        /// </summary>
        protected override void OnRecordPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (fAutoCalc && !IsReadOnly)
            {
                if (e.PropertyName == AddRec.PFees1.Name ||
                    e.PropertyName == AddRec.PFees2.Name ||
                    e.PropertyName == AddRec.PFees3.Name)
                {
                    if (Record != null)
                    {
                        Record.RecalcTax(Record.ReportBegDate.Year);
                    }
                }
            }

            base.OnRecordPropertyChanged(e);
        }

        private void OnRootPropertyChanged(object aSender, System.ComponentModel.PropertyChangedEventArgs e)
        {
        }

        private bool fAutoCalc;
        public bool AutoCalc
        {
            get
            {
                return fAutoCalc;
            }

            set
            {
                // Controls are refreshed only when the value actually changes.
                if (value != fAutoCalc)
                {
                    fAutoCalc = value;
                    RefreshControls();
                }
            }
        }

        private void RefreshControls()
        {
            if (Record == null)
            {
                return;
            }

            theFeesCopy.Enabled = !IsReadOnly;
            // The tax editors have no IsReadOnly binding, so their lock is set here.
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

            // Asks only before overwriting a nonzero month: Fees1=1000, Fees2=0, Fees3=0 copies
            // without a prompt.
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
    }
}
