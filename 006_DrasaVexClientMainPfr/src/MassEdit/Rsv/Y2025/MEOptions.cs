/*
 * Holds the user's choices for the 2025 RSV bulk edit as pairs of an "Is…" switch and the value to
 * apply, which MEEditor reads for each record. LoadFromStorage and SaveToStorage map each property
 * to a settings key, usually the property's own name, except CitizenshipAction, which is stored as
 * "ChangeCitizenshipAction". HasAnythingForEdit reports whether any switch is on, and loading
 * replaces a stored main code that is unknown in every year with "НР".
 */
using System;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2025
{
    /// <summary>
    /// Настройки массового редактирования аналитических записей
    /// </summary>
    internal class MEOptions : IMassEditOptions
    {
        /// <summary>
        /// When set, MEEditor overwrites the record's personal fields with those of the linked
        /// person record.
        /// </summary>
        public Boolean IsCopyFromAnketa { get; set; }
        
        public Boolean IsCitizenship { get; set; }
        public MECitizenshipAction CitizenshipAction { get; set; }
        public Int32 CitizenshipID { get; set; }
        /// <summary>
        /// Switch for applying IsCancelling; MEEditor applies that value only in correction
        /// documents.
        /// </summary>
        public Boolean IsIsCancelling { get; set; }
        public Boolean IsCancelling { get; set; }
        /// <summary>
        /// SetMainCode is applied together with ManyMainCodeAction, which is used only when a
        /// record already has several main records.
        /// </summary>
        public Boolean IsSetMainCode { get; set; }
        public String SetMainCode { get; set; }
        public MEManyMainCodesAction ManyMainCodeAction { get; set; }
        public Boolean IsAppendMainCode { get; set; }
        public String AppendMainCode { get; set; }
        public Boolean IsAutoCalc { get; set; }
        public Boolean AutoCalc { get; set; }

        /// <summary>
        /// Проверяет, что какая либо из операций задана
        /// </summary>
        public Boolean HasAnythingForEdit()
        {
            // Only the switches are checked and the values are ignored, e.g. AutoCalc true with
            // IsAutoCalc false returns false.
            return IsCopyFromAnketa || IsCitizenship || IsIsCancelling || IsSetMainCode || IsAppendMainCode || IsAutoCalc;
        }

        /// <summary>
        /// Загружает из хранилища настроек
        /// </summary>
        public void LoadFromStorage(SettingsStorage s, MassEditAction aDefaultAction)
        {
            IsCopyFromAnketa = s.GetBool("IsCopyFromAnketa", false);
            
            IsCitizenship = s.GetBool("IsCitizenship", false);
            CitizenshipAction = s.GetEnum("ChangeCitizenshipAction", MECitizenshipAction.SetToValue);
            CitizenshipID = s.GetInt("CitizenshipID", 0);
            IsIsCancelling = s.GetBool("IsIsCancelling", false);
            // Defaults to true, so turning on the switch without touching the value marks records
            // as cancelling.
            IsCancelling = s.GetBool("IsCancelling", true);
            IsSetMainCode = s.GetBool("IsSetMainCode", false);
            SetMainCode = s.GetString("SetMainCode", "НР");
            // Only checks that the code exists in some year; MEEditor still checks the document's
            // own year before using it.
            if (!PfrRatesDicts.IsMainRateExistsInAnyYear(SetMainCode))
                SetMainCode = "НР";
            ManyMainCodeAction = s.GetEnum("ManyMainCodeAction", MEManyMainCodesAction.DontChange);
            IsAppendMainCode = s.GetBool("IsAppendMainCode", false);
            AppendMainCode = s.GetString("AppendMainCode", "НР");
            if (!PfrRatesDicts.IsMainRateExistsInAnyYear(AppendMainCode))
                AppendMainCode = "НР";
            IsAutoCalc = s.GetBool("IsAutoCalc", false);
            // Defaults to true, so turning on the IsAutoCalc switch alone turns auto-calculation
            // on.
            AutoCalc = s.GetBool("AutoCalc", true);
        }

        /// <summary>
        /// Записывает в хранилище настроек
        /// </summary>
        public void SaveToStorage(SettingsStorage s)
        {
            // Each property is written under the key that LoadFromStorage reads, so saved choices
            // load back; codes are stored as they are and are validated only on loading.
            s.SetValue("IsCopyFromAnketa", IsCopyFromAnketa);

            s.SetValue("IsCitizenship", IsCitizenship);
            s.SetEnum("ChangeCitizenshipAction", CitizenshipAction);
            s.SetValue("CitizenshipID", CitizenshipID);
            s.SetValue("IsIsCancelling", IsIsCancelling);
            s.SetValue("IsCancelling", IsCancelling);
            s.SetValue("IsSetMainCode", IsSetMainCode);
            s.SetValue("SetMainCode", SetMainCode);
            s.SetEnum("ManyMainCodeAction", ManyMainCodeAction);
            s.SetValue("IsAppendMainCode", IsAppendMainCode);
            s.SetValue("AppendMainCode", AppendMainCode);
            s.SetValue("IsAutoCalc", IsAutoCalc);
            s.SetValue("AutoCalc", AutoCalc);
        }
    }
}
