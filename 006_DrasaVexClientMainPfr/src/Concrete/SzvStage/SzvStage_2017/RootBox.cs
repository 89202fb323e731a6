/*
 * Edits one SZV-STAZH 2017 root record: designer controls bind to the record through theRecordBS
 * and to the box's read-only state through theControlBS, while the child StagesBox and the NPF
 * grid are fed by hand from the record. The two flags set in the constructor select options or
 * person layout and pension or stage mode. They decide the correction types offered, which frames
 * are visible, and whether the makeup date and NPF rows are passed on. Changes to CorrType,
 * CorrYear and MakeupDate on the record are pushed to the stages box as they happen.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017
{
    internal partial class RootBox : RootBox_Base
    {
        protected bool fIsOptions;      // Выполняется для формы параметров
        protected bool fIsPension;      // Выполняется для назначения пенсии

        public RootBox()
            : this(false, false)
        { }

        /// <summary>
        /// InitializeComponent must run before CorrectDataBindingMode and RegisterBindSources,
        /// because the two binding sources they work on are created there. The stages box is then
        /// told its form type, Pension or Stage, and whether it serves the options form.
        /// </summary>
        public RootBox(bool aIsOptions, bool aIsPension)
            : base()
        {
            fIsOptions = aIsOptions;
            fIsPension = aIsPension;
            InitializeComponent();
            CorrectDataBindingMode();
            RegisterBindSources(theControlBS, theRecordBS);
            NeedPropertyChangedEvent = true;

            theStages.SetFormInfo(fIsPension ? StagesBox.FormType.Pension : StagesBox.FormType.Stage, fIsOptions);
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        /// <summary>
        /// In options mode the hidden options frame is moved to the top-left corner and shown in
        /// place of the person frame.
        /// </summary>
        protected override void PrepareSelfControls()
        {
            theOptionsFrame.Location = new System.Drawing.Point(0, 0);
            thePersonFrame.Visible = !fIsOptions;
            theOptionsFrame.Visible = fIsOptions;

            PopulateCorrType();
            RefreshControls();
        }

        /// <summary>
        /// Outside pension mode the NPF grid is bound to the NpfRec type, so its columns resolve
        /// but it shows no rows. The makeup date and control states are refreshed for both null and
        /// non-null records, and the base handler runs last.
        /// </summary>
        protected override void OnRecordChanged(RootRec aValue)
        {
            if (aValue != null)
            {
                ActualDateChanged();

                theStages.Stages = aValue.StageRecs;
                theStages.PersonID = aValue.PfrPersonID;
                theStages.ReadOnly = ReadOnly;

                if (fIsPension)
                    theNpfList.DataSource = aValue.NpfRecs;
                else
                    theNpfList.DataSource = typeof(NpfRec);

                PopulateCorrYear();
            }
            else
            {
                theStages.Stages = null;
                theNpfList.DataSource = typeof(NpfRec);
            }

            MakeupDateChanged();
            RefreshControls();

            base.OnRecordChanged(aValue);
        }

        /// <summary>
        /// The stages box has no ReadOnly binding to theControlBS, so its state is copied here.
        /// </summary>
        protected override void OnIsReadOnlyChanged()
        {
            theStages.ReadOnly = ReadOnly;

            base.OnIsReadOnlyChanged();
        }

        /// <summary>
        /// Pension mode offers only PensionSetting, and RefreshControls also disables the editor
        /// there. Otherwise Source and Additional are offered. Key is the stored value and Value is
        /// the text shown, matching the lookup's grid columns.
        /// </summary>
        private void PopulateCorrType()
        {
            List<KeyValuePair<PfrCorrType, string>> lCorrTypeList;
            if (fIsPension)
                lCorrTypeList = new List<KeyValuePair<PfrCorrType, string>>
                {
                     new KeyValuePair<PfrCorrType, string>(PfrCorrType.PensionSetting, "назначение пенсии"),
                };
            else
                lCorrTypeList = new List<KeyValuePair<PfrCorrType, string>>
                {
                    new KeyValuePair<PfrCorrType, string>(PfrCorrType.Source, "исходная"),
                    new KeyValuePair<PfrCorrType, string>(PfrCorrType.Additional, "дополняющая"),
                };
            theCorrType.Properties.DataSource = lCorrTypeList;
            theCorrType.Properties.ValueMember = "Key";
            theCorrType.Properties.DisplayMember = "Value";
        }

        /// <summary>
        /// The year list runs from 2017 to the report year. For example, a report year of 2019
        /// gives 2017, 2018 and 2019, while 2015 is raised to 2017 and gives one entry. With no
        /// record the current year is used.
        /// </summary>
        private void PopulateCorrYear()
        {
            int lBegYear = 2017;
            int lEndYear = (Record != null ? Record.ReportYear : DateTime.Today.Year);
            if (lEndYear < lBegYear)
                lEndYear = lBegYear;

            var lCorrYearList = new List<KeyValuePair<int, string>>();
            for (int i = lBegYear; i <= lEndYear; i++)
            {
                lCorrYearList.Add(new KeyValuePair<int, string>(i, i.ToString()));
            }
            theCorrYear.Properties.DataSource = lCorrYearList;
            theCorrYear.Properties.ValueMember = "Key";
            theCorrYear.Properties.DisplayMember = "Value";
        }

        protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
        {
            // RefreshControls runs here because the year picker is shown only for Additional.
            if (e.PropertyName == RootRec.PCorrType.Name)
            {
                ActualDateChanged();
                RefreshControls();
            }
            else if (e.PropertyName == RootRec.PCorrYear.Name)
            {
                ActualDateChanged();
            }
            else if (e.PropertyName == RootRec.PMakeupDate.Name)
            {
                MakeupDateChanged();
            }

            base.OnRecordPropertyChanged(e);
        }

        private void RefreshControls()
        {
            // With no record this returns early and the control states are left unchanged.
            if (Record == null)
                return;

            theCorrType.Enabled = !fIsPension;
            theCorrYear.Visible = Record.CorrType == PfrCorrType.Additional;
            theLCorrYear.Visible = Record.CorrType == PfrCorrType.Additional;
            theIsDismiss1231.Visible = !fIsPension;
            theMakeupDateFrame.Visible = fIsPension;
            thePensionChangesFrame.Visible = fIsPension;
            theNpfFrame.Visible = fIsPension;
            SetNpfListReadOnly(ReadOnly || !fIsPension);
            theAddNpf.Enabled = !ReadOnly && fIsPension;
            theInsertNpf.Enabled = !ReadOnly && fIsPension;
            theDeleteNpf.Enabled = !ReadOnly && fIsPension && (Record != null && Record.NpfRecs.Count > 0);
        }

        /// <summary>
        /// With no record or document, the stages box gets the current year as both period and
        /// correction year, with type Source.
        /// </summary>
        private void ActualDateChanged()
        {
            if (Record != null && Record.Doc != null)
                theStages.SetPeriodInfo(Record.Doc.Period.Year, Record.CorrType, Record.CorrYear);
            else
                theStages.SetPeriodInfo(DateTime.Today.Year, PfrCorrType.Source, DateTime.Today.Year);
        }

        /// <summary>
        /// Outside pension mode the stages box always receives null, even if the record holds a
        /// date.
        /// </summary>
        private void MakeupDateChanged()
        {
            DateTime? lMakeupDate = null;
            if (Record != null && fIsPension)
            {
                lMakeupDate = Record.MakeupDate;
            }
            theStages.MakeupDate = lMakeupDate;
        }

        /// <summary>
        /// All three grid flags move together, so a read-only grid can neither edit cells nor add
        /// rows.
        /// </summary>
        private void SetNpfListReadOnly(bool aValue)
        {
            theNpfListView.OptionsBehavior.ReadOnly = aValue;
            theNpfListView.OptionsBehavior.Editable = !aValue;
            theNpfListView.OptionsBehavior.AllowAddRows = aValue ? DevExpress.Utils.DefaultBoolean.False : DevExpress.Utils.DefaultBoolean.True;
        }

        /// <summary>
        /// These checks repeat the conditions RefreshControls uses to enable the button.
        /// </summary>
        private void theAddNpf_Click(object sender, EventArgs e)
        {
            if (Record == null)
                return;
            if (ReadOnly)
                return;
            if (!fIsPension)
                return;
            theNpfListView.AddNewRow();
        }

        private void theInsertNpf_Click(object sender, EventArgs e)
        {
            if (Record == null)
                return;
            if (ReadOnly)
                return;
            if (!fIsPension)
                return;
            theNpfListView.AddNewRow();
        }

        private void theDeleteNpf_Click(object sender, EventArgs e)
        {
        }
    }
}
