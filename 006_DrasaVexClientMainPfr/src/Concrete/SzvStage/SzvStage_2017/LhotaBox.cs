/*
 * Edits one LhotaRec record through DevExpress editors. Lookup editors bound to the record's
 * condition codes draw their lists from SzvStageDicts for the current actual date, and numeric
 * editors hold the factor, list position, stage timing and early-pension quantities. The
 * constructor builds the controls and then hands both binding sources to the base class. When a
 * condition code changes, the box forwards the change through ListingPropertyChanged and
 * re-evaluates which dependent editors are enabled. Setting ActualDate reloads every lookup list
 * for the new date.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Common.Controls;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.Concrete.SzvStage.SzvStage_2017
{
    /// <summary>
    /// Лота
    /// </summary>
    [ToolboxItem(true)]
    internal partial class LhotaBox : LhotaBox_Base
    {
        #region Поля

        /// <summary>
        /// Признак того, что форма используется в форме настроек
        /// </summary>
        protected bool fIsOptions;

        /// <summary>
        /// Актуальная дата
        /// </summary>
        protected DateTime fActualDate;

        #endregion

        #region Свойства



        #endregion

        #region Конструктор
        /// <summary> Конструктор </summary>
        public LhotaBox()
            : this(false)
        {
        }

        /// <summary> Конструктор </summary>
        public LhotaBox(bool aIsOptions)
        {
            fIsOptions = aIsOptions;

            // Starts at January 1 of the current year. PopulateDict reads this field whenever the
            // lookup lists are filled.
            fActualDate = GetDefaultActualDate();

            InitializeComponent();
            // These calls need the binding sources, which are created in InitializeComponent, so
            // they must come after it.
            CorrectDataBindingMode();
            RegisterBindSources(theControlBS, theRecordBS);

            NeedPropertyChangedEvent = true;
        }
        #endregion Конструктор

        #region Protected и Private методы

        protected override void Dispose(Boolean aDisposing)
        {
            if (aDisposing && (components != null)) { components.Dispose(); }
            base.Dispose(aDisposing);
        }


        /// <summary>
        /// Установить ссылку на SD и сформировать внешний вид.
        /// </summary>
        protected override void PrepareSelfControls()
        {
            // Fills all lookup lists, then enables the editors that fit the current record.
            PopulateDateDependentDicts();
            RefreshControls();
        }

        protected override void OnRecordChanged(LhotaRec aValue)
        {
            // Enablement is recomputed for the new record before the base class handles the
            // change.
            RefreshControls();
            base.OnRecordChanged(aValue);
        }


        protected override void OnIsReadOnlyChanged()
        {
            base.OnIsReadOnlyChanged();
        }

        /// <summary>
        /// Заполнить все словари, которые зависют от даты
        /// </summary>
        private void PopulateDateDependentDicts()
        {
            PopulateTerrCond();
            PopulateSpecCond();
            PopulateStageCond();
            PopulateStageAdd();
            PopulateEarlyCond();
        }

        private void PopulateTerrCond()
        {
            PopulateDict(SzvStageDicts.EnDictType.TerrCond, theTerrCond);
        }

        private void PopulateSpecCond()
        {
            PopulateDict(SzvStageDicts.EnDictType.SpecCond, theSpecCond);
        }

        private void PopulateStageCond()
        {
            PopulateDict(SzvStageDicts.EnDictType.StageCalc, theStageCond);
        }

        private void PopulateStageAdd()
        {
            // The StageAdd popup shows only a Code column, so here Code is both the stored value
            // and the displayed text.
            PopulateDict(SzvStageDicts.EnDictType.StageAdd, theStageAdd, "Code", "Code");
        }

        private void PopulateEarlyCond()
        {
            PopulateDict(SzvStageDicts.EnDictType.EarlyCond, theEarlyCond);
        }

        /// <summary>
        /// By default the editor stores Code and displays CodeAndName. Each call replaces the
        /// editor's DataSource with the list for aType at fActualDate.
        /// </summary>
        private void PopulateDict(SzvStageDicts.EnDictType aType,
          DevExpress.XtraEditors.SearchLookUpEdit aControl, String aValueMember = "Code", String aDisplayMember = "CodeAndName")
        {

            var vDict = SzvStageDicts.GetDict(aType, fActualDate);
            aControl.Properties.DataSource = vDict;
            aControl.Properties.ValueMember = aValueMember;
            aControl.Properties.DisplayMember = aDisplayMember;
        }

        /// <summary>
        /// Changes to TerrCond, SpecCond, StageCond and EarlyCond are forwarded and trigger
        /// RefreshControls. A change to StageAdd is only forwarded. Changes to any other property
        /// go straight to the base class.
        /// </summary>
        protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
        {
            if (e.PropertyName == LhotaRec.PTerrCond.Name)
            {
                RaiseListingPropertyChanged(e);
                RefreshControls();
            }
            else if (e.PropertyName == LhotaRec.PSpecCond.Name)
            {
                RaiseListingPropertyChanged(e);
                RefreshControls();
            }
            else if (e.PropertyName == LhotaRec.PStageCond.Name)
            {
                RaiseListingPropertyChanged(e);
                RefreshControls();
            }
            else if (e.PropertyName == LhotaRec.PStageAdd.Name)
            {
                RaiseListingPropertyChanged(e);
            }
            else if (e.PropertyName == LhotaRec.PEarlyCond.Name)
            {
                RaiseListingPropertyChanged(e);
                RefreshControls();
            }
            base.OnRecordPropertyChanged(e);
        }

        private void RefreshControls()
        {
            // With no record there is nothing to evaluate, so every editor keeps its current
            // enabled state.
            if (Record == null) { return; }

            String vTerrCond = Record.TerrCond;
            String vSpecCond = Record.SpecCond;
            String vStageCond = Record.StageCond;
            String vEarlyCond = Record.EarlyCond;

            // The territorial factor applies only when a territorial condition code is chosen. The
            // list position applies only when a special condition code is chosen.
            SetClearingEnable(vTerrCond.NotNullOrEmpty(),
                theTerrFactor, theLTerrFactor);
            SetClearingEnable(vSpecCond.NotNullOrEmpty(),
                theListPos, theLListPos);

            // The record itself decides which of the months, days, hours and minutes fields apply
            // to the stage calculation.
            var vStageTiming = Record.GetStageTimingEnablement();

            SetClearingEnable(vStageTiming.IsMonths,
                theStageMonths, theLStageMonths);

            SetClearingEnable(vStageTiming.IsDays,
                theStageDays, theLStageDays);

            SetClearingEnable(vStageTiming.IsHours,
                theStageHours, theLStageHours);

            SetClearingEnable(vStageTiming.IsMins,
                theStageMins, theLStageMins);

            // The chosen early-condition code selects which rate, jumps, descents and time fields
            // apply.
            var vEarlyEn = SzvStageDicts.GetEarlyCondEnablement(vEarlyCond);

            SetClearingEnable(vEarlyEn.Rate,
                theEarlyRate, theLEarlyRate);

            SetClearingEnable(vEarlyEn.Jumps,
                theEarlyJumps, theLEarlyJumps);

            SetClearingEnable(vEarlyEn.Descents,
                theEarlyDescents, theLEarlyDescents);

            SetClearingEnable(vEarlyEn.Months,
                theEarlyMonths, theLEarlyMonths);

            SetClearingEnable(vEarlyEn.Days,
                theEarlyDays, theLEarlyDays);

            SetClearingEnable(vEarlyEn.Hours,
                theEarlyHours, theLEarlyHours);

            SetClearingEnable(vEarlyEn.Mins,
                theEarlyMins, theLEarlyMins);
        }

        /// <summary>
        /// Turns an editor and its label on or off together. When the editor is disabled and the
        /// box is editable, its value is cleared, and the EditValue binding writes that DBNull to
        /// the record. Those cleared fields are not in the refresh list of OnRecordPropertyChanged,
        /// so clearing them does not call RefreshControls again.
        /// </summary>
        private void SetClearingEnable(Boolean aValue, SDTextEdit aControl, DevExpress.XtraEditors.LabelControl aLabel)
        {
            if (aControl != null)
            {
                aControl.Enabled = aValue;
            }

            if (aLabel != null)
            {
                aLabel.Enabled = aValue;
            }

            // In read-only mode a disabled editor keeps its value, so merely viewing a record
            // never changes it.
            if (!aValue && !ReadOnly && aControl != null)
            {
                aControl.EditValue = DBNull.Value;
            }
        }

        /// <summary>
        /// Вызвать событие PropertyChanged
        /// </summary>
        private void RaiseListingPropertyChanged(PropertyChangedEventArgs aArgs)
        {
            if (ListingPropertyChanged != null)
            {
                ListingPropertyChanged(this, aArgs);
            }
        }

        private static DateTime GetDefaultActualDate()
        {
            // Every day of a year maps to the same date, so the lookup lists stay the same all
            // year.
            return new DateTime(DateTime.Today.Year, 1, 1);
        }

        #endregion


        #region Работа с типизированным представлением записи

        #endregion

        #region Another

        /// <summary>
        /// Актуальная дата
        /// </summary>
        public DateTime? ActualDate
        {
            get
            {
                return fActualDate;
            }

            set
            {
                // A null date falls back to the default, so the getter never returns null.
                if (value == null)
                {
                    value = GetDefaultActualDate();
                }

                // Lookup lists are reloaded only when the date really changes. Setting the same
                // date again leaves the current DataSource objects in place.
                if (value.Value != fActualDate)
                {
                    fActualDate = value.Value;

                    PopulateDateDependentDicts();
                }
            }
        }
        #endregion Another

        #region Вспомогательное


        /// <summary>
        /// Произошло изменение свойств списка через абстрактную запись.
        /// </summary>
        public event PropertyChangedEventHandler ListingPropertyChanged;

        #endregion
    }
}
