/*
 * A user control that edits an AddRec: three monthly fee amounts and three tax amounts, bound
 * through RecordBS. When AutoCalc is on and the box is editable, a change to any of Fees1–Fees3
 * makes the record recalculate its tax using the year of its report start date. In that case the
 * tax editors are locked. Each time the record changes, the control detaches its handler from the
 * old root record and attaches it to the new one. The copy button fills months 2 and 3 from month
 * 1.
 */
using System;

using System.Windows.Forms;
using System.ComponentModel;
using DrasaVex.Client.UserInterface;
using DevExpress.XtraEditors.Repository;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2022
{
    internal partial class AddBox : AddBox_Base
    {
        /// <summary>
        /// Kept so the handler can be detached from this root before another record's root replaces
        /// it.
        /// </summary>
        private RootRec RootRecord;
        private bool fAutoCalc;
        public AddBox() : base()
        {
            InitializeComponent();
            RegisterBindSources(ControlBS, RecordBS);

            NeedPropertyChangedEvent = true;
        }
        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && (components != null))
                components.Dispose();
            base.Dispose(aDisposing);
        }
        protected override void PrepareSelfControls()
        {
            RefreshControls();
        }
        protected override void OnRecordChanged(AddRec aValue)
        {
            // Unhooking first keeps handlers from piling up on roots that are no longer shown.
            if (RootRecord != null)
                RootRecord.PropertyChanged -= OnRootPropertyChanged;

            if (aValue != null)
                RootRecord = aValue.GetRootRec();
            else
                RootRecord = null;

            if (RootRecord != null)
                RootRecord.PropertyChanged += OnRootPropertyChanged;

            RefreshControls();
            base.OnRecordChanged(aValue);
        }
        protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
        {
            // Recalculation happens only when AutoCalc is on and the box is editable, and only for
            // the three fee properties.
            if (fAutoCalc && !IsReadOnly)
            {
                if (e.PropertyName == AddRec.PFees1.Name ||
                    e.PropertyName == AddRec.PFees2.Name ||
                    e.PropertyName == AddRec.PFees3.Name  )
                    if (Record != null)
                    {
                        Record.RecalcTax(Record.ReportBegDate.Year);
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
                    RefreshControls();
                }
            }
        }
        private void RefreshControls()
        {
            // With no record, the controls keep their previous enabled and read-only state.
            if (Record == null)
                return;
            theFeesCopy.Enabled = !IsReadOnly;
            // The fee editors get ReadOnly through ControlBS, while the tax editors are set here.
            // They are locked when the box is read-only or when AutoCalc supplies their values.
            theTax1.ReadOnly = IsReadOnly || fAutoCalc;
            theTax2.ReadOnly = IsReadOnly || fAutoCalc;
            theTax3.ReadOnly = IsReadOnly || fAutoCalc;
        }

        private void theFeesCopy_Click(object sender, EventArgs e)
        {
            if (Record == null)
                return;
            // A prompt appears only if month 2 or 3 is already non-zero. For example, with
            // Fees1=1000 and Fees2=Fees3=0 the amounts copy at once. If Fees3=500, the user is
            // asked first, and answering No leaves all three amounts unchanged.
            if (Record.Fees2 != 0 || Record.Fees3 != 0)
                if (!OiDialogs.YesNoMsgBox(
                    "Поставить суммы за 2-й и 3-й месяц по первому месяцу?", 
                    "Копирование", MessageBoxDefaultButton.Button1))
                    return;
            Record.Fees2 = Record.Fees1;
            Record.Fees3 = Record.Fees1;
        }
    }
}
