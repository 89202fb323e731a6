/*
 * Edits the three months of fees, bases, civil-contract bases and taxes of a MainRec through the
 * designer bindings, and keeps the tax editors and buttons in step with the read-only and AutoCalc
 * states. When AutoCalc is on, a change to any Base property recalculates the record's tax for the
 * report year, and the tax editors become read-only. Each record change moves the PropertyChanged
 * subscription to the new record's root. The buttons copy month-1 fees into months 2 and 3, or
 * recalculate bases, and optionally taxes, on the root record.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Data.Mask;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using Csla;


using DrasaVex.Domain;


using DrasaVex.Client.UserInterface;


using DrasaVex.Client.Main.Pfr.SDCore;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2020 {
    #region MainBox +++++++++++++++++++++++++++++++++++

    partial class MainBox : MainBox_Base {

        /// <summary>
        /// Root of the current record, kept so its PropertyChanged handler can be detached when the
        /// record changes.
        /// </summary>
        private RootRec RootRecord;

        private bool fAutoCalc;

        #region Create components

        public MainBox() {
            InitializeComponent();
            RegisterBindSources(theControlBS, theRecordBS);
            NeedPropertyChangedEvent = true;
        }

        #endregion Create components

        #region Upper processing

        protected override void PrepareSelfControls() {
            RefreshControls();
        }

        protected override void OnRecordChanged(MainRec aValue) {

            // Detach before replacing so the previous root no longer holds this control's handler.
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

        protected override void OnRecordPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e) {

            // Only changes to Base1, Base2 or Base3 trigger recalculation; changes to Tax
            // properties made by RecalcTax are ignored here.
            if (fAutoCalc && !IsReadOnly) {
                if (e.PropertyName == MainRec.PBase1.Name ||
                    e.PropertyName == MainRec.PBase2.Name ||
                    e.PropertyName == MainRec.PBase3.Name)

                    if (Record != null)
                        Record.RecalcTax(Record.ReportBegDate.Year);
            }
            
            base.OnRecordPropertyChanged(e);
        }

        private void OnRootPropertyChanged(object aSender,
                                            System.ComponentModel.PropertyChangedEventArgs e) {
        }

        public bool AutoCalc {
            get { return fAutoCalc; }
            // Controls are refreshed only when the value actually changes.
            set {
                if (value != fAutoCalc) {
                    fAutoCalc = value;
                    RefreshControls();
                }
            }
        }

        #endregion Upper processing

        #region Refreshing the State

        private void RefreshControls() {

            // With no record, the buttons and editors keep their current state.
            if (Record == null)
                return;

            theFeesCopy.Enabled = !IsReadOnly;
            theFeesScatter.Enabled = !IsReadOnly;

            // Taxes are typed by hand only when the box is writable and AutoCalc is off.
            theTax1.ReadOnly = IsReadOnly || fAutoCalc;
            theTax2.ReadOnly = IsReadOnly || fAutoCalc;
            theTax3.ReadOnly = IsReadOnly || fAutoCalc;
        }

        #endregion Refreshing the State

        #region Event handling segment

        private void theFeesCopy_Click(object sender, EventArgs e) {

            if (Record == null)
                return;

            // Confirmation is asked only if month 2 or 3 already holds a nonzero amount; with
            // Fees1=100, Fees2=0 and Fees3=0, the copy runs silently.
            if (Record.Fees2 != 0 ||
                Record.Fees3 != 0) {

                if (!OiDialogs.YesNoMsgBox(
                    "Поставить суммы за 2-й и 3-й месяц по первому месяцу?", 
                    "Копирование", 
                    MessageBoxDefaultButton.Button1))
                    return;

            }

            Record.Fees2 = Record.Fees1;
            Record.Fees3 = Record.Fees1;
        }

        private void theFeesScatter_Click(object sender, EventArgs e) {

            if (Record == null)
                return;

            if (IsReadOnly)
                return;

            // Bases are recalculated on the root record, not just this one; taxes follow only when
            // AutoCalc is on.
            Record.GetRootRec().RecalcMainBases();

            if (AutoCalc)
                Record.GetRootRec().RecalcTaxes();

        }

        #endregion Event handling segment

    }

    #endregion MainBox

}
