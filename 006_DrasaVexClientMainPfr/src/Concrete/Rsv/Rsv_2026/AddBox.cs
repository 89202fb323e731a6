/*
 * A WinForms user control for editing an AddRec: three monthly fee amounts and their tax amounts,
 * each with an enable checkbox, plus a button that copies the first month's fee into months two
 * and three. The constructor registers the designer's binding sources with the SDBox base. When
 * the record changes, the box moves its PropertyChanged subscription to the new record's root
 * record and refreshes its controls. Fee changes trigger tax recalculation when AutoCalc is on,
 * and changes to the disabled flags refresh which fields are shown. RefreshControls is the one
 * place that sets enabled, read-only and visible states from IsReadOnly, AutoCalc and the record's
 * IsDisabled flags.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2026
{
    /// <summary>
    /// Closes the generic SDBox over AddRec so that AddBox derives from a non-generic type.
    /// </summary>
    internal class AddBox_Base : SDBox<AddRec>
    {
        public AddBox_Base()
        {
        }
    }

    internal partial class AddBox : AddBox_Base
    {
        /// <summary>
        /// The root record this box is subscribed to, kept so the handler can be detached when the
        /// record is replaced.
        /// </summary>
        private RootRec RootRecord;
        private bool fAutoCalc;

        public AddBox()
        {
            InitializeComponent();

            // The designer binds ReadOnly states to theControlBS and field values to theRecordBS.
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
            // Unsubscribe from the old root first so it stops calling this box after a switch. A
            // null record leaves no subscription.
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
            // Recalculates only when AutoCalc is on and the box is editable, only for the three
            // fee properties, and uses the year of the report start date.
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

            // These property names are taken from MainRec; a match refreshes the month fields'
            // visibility.
            if (e.PropertyName == MainRec.PIsDisabled1.Name ||
                e.PropertyName == MainRec.PIsDisabled2.Name ||
                e.PropertyName == MainRec.PIsDisabled3.Name)
            {
                if (Record != null)
                {
                    RefreshControls();
                }
            }

            base.OnRecordPropertyChanged(e);
        }

        private void OnRootPropertyChanged(Object aSender, PropertyChangedEventArgs e)
        {
        }

        public Boolean AutoCalc
        {
            get
            {
                return fAutoCalc;
            }
            set
            {
                // Refreshes only when the value actually changes.
                if (value != fAutoCalc)
                {
                    fAutoCalc = value;
                    RefreshControls();
                }
            }
        }

        private void RefreshControls()
        {
            // With no record, the controls keep their previous states.
            if (Record == null)
            {
                return;
            }

            theFeesCopy.Enabled = !IsReadOnly;
            theFeesCopy.Visible = !Record.IsDisabled1;

            // Tax fields are locked when the box is read-only or when AutoCalc fills them in.
            theTax1.ReadOnly = IsReadOnly || fAutoCalc;
            theTax2.ReadOnly = IsReadOnly || fAutoCalc;
            theTax3.ReadOnly = IsReadOnly || fAutoCalc;

            theMain1.Visible = !Record.IsDisabled1;
            theMain2.Visible = !Record.IsDisabled2;
            theMain3.Visible = !Record.IsDisabled3;

            theTax1.Visible = !Record.IsDisabled1;
            theTax2.Visible = !Record.IsDisabled2;
            theTax3.Visible = !Record.IsDisabled3;
        }

        private void theFeesCopy_Click(object sender, EventArgs e)
        {
            if (Record == null)
            {
                return;
            }

            // Nothing is copied when month one is disabled, or when both target months are
            // disabled.
            if (Record.IsDisabled1)
            {
                return;
            }

            if (Record.IsDisabled2 && Record.IsDisabled3)
            {
                return;
            }

            // Asks before overwriting only when month two or three already holds a nonzero
            // effective fee. If EfFees2 and EfFees3 are both 0, the copy runs without asking.
            if (Record.EfFees2 != 0 || Record.EfFees3 != 0)
            {
                if (!OiDialogs.YesNoMsgBox("Поставить суммы за 2-й и 3-й месяц по первому месяцу?", "Копирование", MessageBoxDefaultButton.Button1))
                {
                    return;
                }
            }

            // Each target month is copied only if it is not disabled.
            if (!Record.IsDisabled2)
            {
                Record.Fees2 = Record.Fees1;
            }

            if (!Record.IsDisabled3)
            {
                Record.Fees3 = Record.Fees1;
            }
        }
    }
}
