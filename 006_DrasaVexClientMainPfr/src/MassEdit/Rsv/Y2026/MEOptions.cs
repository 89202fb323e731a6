using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2026
{
    //---------------------------------------------------------------------------
    internal class MEOptions : IMassEditOptions
    {
        /// <summary>
        /// Перезаполнить данные застрахованного лица - из карточки
        /// </summary>
        public bool IsCopyFromAnketa { get; set; }

        /// <summary>
        /// Проставить гражданство в РСВ
        /// </summary>
        public bool IsCitizenship { get; set; }

        /// <summary>
        /// Действия с гражданством
        /// </summary>
        public MECitizenshipAction CitizenshipAction { get; set; }

        /// <summary>
        /// Идентификатор страны гражданства для проставления
        /// </summary>
        public int CitizenshipID { get; set; }

        /// <summary>
        /// Редактировать признак "Отменяющая"
        /// </summary>
        public bool IsIsCancelling { get; set; }

        /// <summary>
        /// Новое значение для признака "Отменяющая"
        /// </summary>
        public bool IsCancelling { get; set; }

        /// <summary>
        /// Проставить код
        /// </summary>
        public bool IsSetMainCode { get; set; }

        /// <summary>
        /// Код для проставления
        /// </summary>
        public string SetMainCode { get; set; }

        /// <summary>
        /// Действия случае в котором в отдном РСВ больше одного ОС
        /// </summary>
        public MEManyMainCodesAction ManyMainCodeAction { get; set; }

        /// <summary>
        /// Добавить код
        /// </summary>
        public bool IsAppendMainCode { get; set; }

        /// <summary>
        /// Код для добавления
        /// </summary>
        public string AppendMainCode { get; set; }

        /// <summary>
        /// Редактировать признак "Автоматическое расчитывание"
        /// </summary>
        public bool IsAutoCalc { get; set; }

        /// <summary>
        /// Новое значение для признака "Автоматическое расчитывание"
        /// </summary>
        public bool AutoCalc { get; set; }

        /// <summary>
        /// Проверяет, будут ли выбранные действия с записями выполнены.
        /// </summary>
        public bool HasAnythingForEdit()
        {
            // Options holding only values, such as a code or a citizenship ID, with no enabled
            // action count as nothing to edit.
            return IsCopyFromAnketa || IsCitizenship || IsIsCancelling || IsSetMainCode || IsAppendMainCode || IsAutoCalc;
        } // HasAnythingForEdit

        /// <summary>
        /// Defaults apply on first run: every action off, citizenship set to a chosen value,
        /// cancelling and auto-calculation targets on, and both codes "НР".
        /// </summary>
        public void LoadFromStorage(CoreLib.SettingsStorage s, MassEditAction aDefaultAction)
        {
            IsCopyFromAnketa = s.GetBool("IsCopyFromAnketa", false);
            IsCitizenship = s.GetBool("IsCitizenship", false);
            CitizenshipAction = s.GetEnum<MECitizenshipAction>("ChangeCitizenshipAction", MECitizenshipAction.SetToValue);
            CitizenshipID = s.GetInt("CitizenshipID", 0);
            IsIsCancelling = s.GetBool("IsIsCancelling", false);
            // The default of true means that enabling the cancelling option marks records as
            // cancelling unless the user changes it.
            IsCancelling = s.GetBool("IsCancelling", true);
            IsSetMainCode = s.GetBool("IsSetMainCode", false);
            SetMainCode = s.GetString("SetMainCode", "НР");
            // A saved code that exists in no year is reset to "НР", so the form never starts with
            // an unknown code. Whether the code exists for the document year is checked only when
            // editing.
            if (PfrRatesDicts.IsMainRateExistsInAnyYear(SetMainCode) == false)
            {
                SetMainCode = "НР";
            }
            ManyMainCodeAction = s.GetEnum<MEManyMainCodesAction>("ManyMainCodeAction", MEManyMainCodesAction.DontChange);
            IsAppendMainCode = s.GetBool("IsAppendMainCode", false);
            // Checked the same way as the set code, so each code falls back on its own.
            AppendMainCode = s.GetString("AppendMainCode", "НР");
            if (PfrRatesDicts.IsMainRateExistsInAnyYear(AppendMainCode) == false)
            {
                AppendMainCode = "НР";
            }
            IsAutoCalc = s.GetBool("IsAutoCalc", false);
            AutoCalc = s.GetBool("AutoCalc", true);
        } // LoadFromStorage

        public void SaveToStorage(CoreLib.SettingsStorage s)
        {
            s.SetValue("IsCopyFromAnketa", IsCopyFromAnketa);
            s.SetValue("IsCitizenship", IsCitizenship);
            // The key "ChangeCitizenshipAction" differs from the property name and must stay the
            // same as in LoadFromStorage, or the saved choice will not be read back.
            s.SetEnum<MECitizenshipAction>("ChangeCitizenshipAction", CitizenshipAction);
            s.SetValue("CitizenshipID", CitizenshipID);
            s.SetValue("IsIsCancelling", IsIsCancelling);
            s.SetValue("IsCancelling", IsCancelling);
            s.SetValue("IsSetMainCode", IsSetMainCode);
            s.SetValue("SetMainCode", SetMainCode);
            s.SetEnum<MEManyMainCodesAction>("ManyMainCodeAction", ManyMainCodeAction);
            s.SetValue("IsAppendMainCode", IsAppendMainCode);
            s.SetValue("AppendMainCode", AppendMainCode);
            s.SetValue("IsAutoCalc", IsAutoCalc);
            s.SetValue("AutoCalc", AutoCalc);
        } // SaveToStorage

    } // class
}
