/*
 * Edits a record's three monthly fee bases and tax amounts in a bound box. Fields bind through the
 * two binding sources registered in the constructor. When auto-calc is on and the box is editable,
 * a fee edit triggers tax recalculation, and the copy button fills months 2 and 3 from month 1.
 * RefreshControls sets whether the button and tax fields can be used, from IsReadOnly and
 * AutoCalc, and runs on prepare, record change and AutoCalc change. On record change the box moves
 * its PropertyChanged subscription from the old root record to the new one.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025
{
    class AddBox_Base : SDBox<AddRec>
    {
    }

    //---------------------------------------------------------------------------

    internal partial class AddBox : AddBox_Base
    {
        private RootRec RootRecord;
        private bool fAutoCalc;

        public AddBox()
        {
            InitializeComponent();

            RegisterBindSources(theControlBS, theRecordBS);
            NeedPropertyChangedEvent = true;
        }

        // --------------------------------

        protected override void PrepareSelfControls()
        {
            RefreshControls();
        }

        protected override void OnRecordChanged(AddRec aValue)
        {
            if (RootRecord != null)
            {
                // Unsubscribes from the previous root before replacing it, so the old root no
                // longer calls into this box.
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
            if (fAutoCalc && !IsReadOnly)
            {
                // Only changes to Fees1, Fees2 or Fees3 trigger recalculation, which uses the year
                // of the report start date.
                if ((e.PropertyName == AddRec.PFees1.Name) || (e.PropertyName == AddRec.PFees2.Name) || (e.PropertyName == AddRec.PFees3.Name))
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

        //---------------------------------------------------------------------------

        public bool AutoCalc
        {
            get { return fAutoCalc; }
            set
            {
                // Setting the same value does nothing; a change refreshes the controls so the tax
                // fields become read-only while AutoCalc is on.
                if (value != fAutoCalc)
                {
                    fAutoCalc = value;
                    RefreshControls();
                }
            }
        }

        /// <summary>
        /// Установка режима доступности контролов (кнопки и возможность редактирования)
        /// </summary>
        private void RefreshControls()
        {
            // With no record, the control states are left as they were.
            if (Record == null)
            {
                return;
            }

            theFeesCopy.Enabled = !IsReadOnly;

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

            // Asks first only when month 2 or 3 is nonzero: with Fees1=100 and Fees2=Fees3=0 it
            // copies at once, but with Fees3=50 it asks, and answering No leaves every value
            // unchanged.
            if ((Record.Fees2 != 0) || (Record.Fees3 != 0))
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
