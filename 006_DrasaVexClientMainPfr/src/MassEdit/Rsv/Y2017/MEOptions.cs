#region

using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Domain.QueryRecords.TrRecords;

#endregion

using DrasaVex.CoreLib;
using System.Text;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2017
{
    /// <summary>
    /// РСВ-1 доп. действия
    /// </summary>
    class MEOptions : IMassEditOptions
    {
        #region Различные опции

        /// <summary>
        /// Скопировать данные из анкеты для сведений с указателем на запись
        /// </summary>
        public bool IsCopyFromAnketa { get; set; }
        /// <summary>
        /// Назначить гражданство
        /// </summary>
        public bool IsCitizenship { get; set; }
        /// <summary>
        /// Действие с изменением гражданства в сведениях
        /// </summary>
        public MECitizenshipAction CitizenshipAction { get; set; }
        /// <summary>
        /// Ид гражданства
        /// </summary>
        public int CitizenshipID { get; set; }
        /// <summary>
        /// Назначить номер корректировки
        /// </summary>
        public bool IsCorrInfo { get; set; }
        /// <summary>
        /// Действие с номером корректировки
        /// </summary>
        public MECorrInfoAction CorrAction { get; set; }
        /// <summary>
        /// Номер корректировки или на сколько его нарастить (если отрицательное - то уменьшить)
        /// </summary>
        public int CorrNum { get; set; }
        /// <summary>
        /// "Задать основной тариф для формы"
        /// </summary>
        public bool IsSetMainCode { get; set; }
        /// <summary>
        /// Основной тариф, код. Таблица kln.pfrRates, поле Code, типа Форма
        /// </summary>
        public string SetMainCode { get; set; }
        /// <summary>
        /// Что делать с записями тарифов, если есть больше чем одна?
        /// </summary>
        public MEManyMainCodesAction ManyMainCodeAction { get; set; }
        /// <summary>
        /// "Добавить дополнительный основной тариф в форму"
        /// </summary>
        public bool IsAppendMainCode { get; set; }
        /// <summary>
        /// Основной тариф, код. Таблица kln.pfrRates, поле Code, типа Форма
        /// </summary>
        public string AppendMainCode { get; set; }
        /// <summary>
        /// Установить признак "Не обрабатывать автоматически"
        /// </summary>
        public bool IsAutoCalc { get; set; }
        /// <summary>
        /// Обрабатывать автоматически
        /// </summary>
        public bool AutoCalc { get; set; }

        #endregion

        #region IMassEditOptions

        /// <summary>
        /// Определить, задан ли хоть один параметр.
        /// </summary>
        public bool HasAnythingForEdit()
        {
            // Only the Is* flags count. Values such as CitizenshipID or CorrNum have no effect
            // while their flag is off.
            return IsCopyFromAnketa || IsCitizenship || IsCorrInfo || IsSetMainCode || IsAppendMainCode || IsAutoCalc;
        }

        /// <summary>
        /// Загрузить значения из хранилища
        /// </summary>
        public void LoadFromStorage(SettingsStorage s, MassEditAction aDefaultAction)
        {
            // Every key read here must match the key written in SaveToStorage. The citizenship
            // action is stored under "ChangeCitizenshipAction", not under the property name.
            IsCopyFromAnketa = s.GetBool("IsCopyFromAnketa", false);

            IsCitizenship = s.GetBool("IsCitizenship", false);
            CitizenshipAction = s.GetEnum<MECitizenshipAction>("ChangeCitizenshipAction", MECitizenshipAction.SetToValue);
            CitizenshipID = s.GetInt("CitizenshipID", 0);

            // Only the default for IsCorrInfo depends on the action. When copying from another
            // document, the correction step is on by default, raising the number by 1. Once a
            // value has been saved, the stored value wins in both cases.
            switch (aDefaultAction)
            {
                case MassEditAction.CopyFromAnotherDoc:
                    IsCorrInfo = s.GetBool("IsCorrInfo", true);
                    CorrAction = s.GetEnum<MECorrInfoAction>("CorrAction", MECorrInfoAction.IncreaseCorr);
                    CorrNum = s.GetInt("CorrNum", 1);
                    break;
                default:
                    IsCorrInfo = s.GetBool("IsCorrInfo", false);
                    CorrAction = s.GetEnum<MECorrInfoAction>("CorrAction", MECorrInfoAction.IncreaseCorr);
                    CorrNum = s.GetInt("CorrNum", 1);
                    break;
            }
     
            IsSetMainCode = s.GetBool("IsSetMainCode", false);
            SetMainCode = s.GetString("SetMainCode", "НР");
            // A stored code that no rates dictionary year knows any more falls back to "НР".
            // Whether it applies to the document's year is checked only when the edit runs.
            if (!Dicts.PfrRatesDicts.IsMainRateExistsInAnyYear(SetMainCode))
                SetMainCode = "НР";
            ManyMainCodeAction = s.GetEnum<MEManyMainCodesAction>("ManyMainCodeAction", MEManyMainCodesAction.DontChange);
            IsAppendMainCode = s.GetBool("IsAppendMainCode", false);
            AppendMainCode = s.GetString("AppendMainCode", "НР");
            if (!Dicts.PfrRatesDicts.IsMainRateExistsInAnyYear(AppendMainCode))
                AppendMainCode = "НР";

            IsAutoCalc = s.GetBool("IsAutoCalc", false);
            // AutoCalc defaults to true, but it has no effect until IsAutoCalc is set, which
            // defaults to false.
            AutoCalc = s.GetBool("AutoCalc", true);
        }

        /// <summary>
        /// Сохранить значения в хранилище
        /// </summary>
        public void SaveToStorage(SettingsStorage s)
        {
            s.SetValue("IsCopyFromAnketa", IsCopyFromAnketa);

            s.SetValue("IsCitizenship", IsCitizenship);
            s.SetEnum<MECitizenshipAction>("ChangeCitizenshipAction", CitizenshipAction);
            s.SetValue("CitizenshipID", CitizenshipID);
            
            // IsCorrInfo is saved with no record of which action it was chosen for, so the saved
            // value overrides the action-specific default on the next load.
            s.SetValue("IsCorrInfo", IsCorrInfo);
            s.SetEnum<MECorrInfoAction>("CorrAction", CorrAction);
            s.SetValue("CorrNum", CorrNum);

            s.SetValue("IsSetMainCode", IsSetMainCode);
            s.SetValue("SetMainCode", SetMainCode);
            s.SetEnum<MEManyMainCodesAction>("ManyMainCodeAction", ManyMainCodeAction);
            s.SetValue("IsAppendMainCode", IsAppendMainCode);
            s.SetValue("AppendMainCode", AppendMainCode);

            s.SetValue("IsAutoCalc", IsAutoCalc);
            s.SetValue("AutoCalc", AutoCalc);
        }

        #endregion
    }
}
