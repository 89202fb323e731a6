using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.CoreLib;
using System.Text;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2023
{
    /// <summary>
    /// Опции массового редактирования РСВ образца 2023/корректировки
    /// </summary>
    internal class MEOptions: IMassEditOptions
    {
        /// <summary>
        /// Атрибут "Заполняем (перезаполняем) реквизиты зарегистрированного лица из Анкеты"
        /// </summary>
        public bool IsCopyFromAnketa { get; set; }

        /// <summary>
        /// Атрибут "Изменяем поле Гражданство"
        /// </summary>
        public bool IsCitizenship { get; set; }

        /// <summary>
        /// Что делать с полем Гражданство
        /// </summary>
        public MECitizenshipAction CitizenshipAction { get; set; }

        /// <summary>
        /// КОД гражданства для присвоения
        /// </summary>
        public int CitizenshipID { get; set; }

        /// <summary>
        /// Атрибут "Изменяем поле Корректировка отменяет предыдущие сведения"
        /// </summary>
        public bool IsIsCancelling { get; set; }

        /// <summary>
        /// Значение поля Корректировка отменяет предыдущие сведения
        /// </summary>
        public bool IsCancelling { get; set; }

        /// <summary>
        /// Атрибут "Назначаем всем строкам, указанным к индексированию один и тот же код основной выплаты", т.е. поведение аналогично тому, как отрабатывается Сквозной код основной выплаты для документов
        /// </summary>
        public bool IsSetMainCode { get; set; }

        /// <summary>
        /// Собственно код основной выплаты
        /// </summary>
        public string SetMainCode { get; set; }

        /// <summary>
        /// Что делать, если в настройках строки несколько строк? (независимо, есть ли строки там с этими кодами или нет)
        /// </summary>
        public MEManyMainCodesAction ManyMainCodeAction { get; set; }
        
        /// <summary>
        /// Аналогичный набор для добавки
        /// </summary>
        public bool IsAppendMainCode { get; set; }
        /// <summary>
        /// Т.е. попросту одно конкретное значение (Приказ 182н не позволяет выбирать несколько значений для добавки)
        /// Даже для действующих на выбранный год 1-буквенных ИЛИ 2-буквенных, хотя 1-букву с 1-буквой добавлять одновременно нельзя
        /// </summary>
        public string AppendMainCode { get; set; }

        /// <summary>
        /// Включен ли? (приходит всегда, но только если этот опшн включен, можем и значение менять)
        /// </summary>
        public bool IsAutoCalc { get; set; }

        /// <summary>
        /// Значение AutoCalc
        /// </summary>
        public bool AutoCalc { get; set; }

        /// <summary>
        /// When no option is switched on there is nothing to edit; each option's value is only
        /// applied when its Is flag is set.
        /// </summary>
        public bool HasAnythingForEdit()
        {
            return IsCopyFromAnketa || IsCitizenship || IsIsCancelling || IsSetMainCode || IsAppendMainCode || IsAutoCalc;
        }

        public void LoadFromStorage(SettingsStorage s, MassEdit.MassEditAction aDefaultAction)
        {
            IsCopyFromAnketa = s.GetBool("IsCopyFromAnketa", false);
            IsCitizenship = s.GetBool("IsCitizenship", false);
            // Stored under the key ChangeCitizenshipAction, which differs from the property name;
            // the save side uses the same key, and both must change together.
            CitizenshipAction = s.GetEnum<MECitizenshipAction>("ChangeCitizenshipAction", MECitizenshipAction.SetToValue);
            CitizenshipID=s.GetInt("CitizenshipID",0);
            IsIsCancelling = s.GetBool("IsIsCancelling", false);
            // The cancelling value and the AutoCalc value both default to true, but each is used
            // only once its Is flag is turned on.
            IsCancelling = s.GetBool("IsCancelling", true);
            IsSetMainCode = s.GetBool("IsSetMainCode", false);
            SetMainCode = s.GetString("SetMainCode", "НР");
            //проверка - не случилось ли так, что такого кода в принципе не может быть?
            if (!PfrRatesDicts.IsMainRateExistsInAnyYear(SetMainCode))
            {
                SetMainCode = "НР";
            }
            ManyMainCodeAction = s.GetEnum<MEManyMainCodesAction>("ManyMainCodeAction", MEManyMainCodesAction.DontChange);
            IsAppendMainCode = s.GetBool("IsAppendMainCode", false);
            // The appended code gets the same fallback as the set code, independently of it.
            AppendMainCode = s.GetString("AppendMainCode", "НР");
            //проверка - не случилось ли так, что такого кода в принципе не может быть?
            if (!PfrRatesDicts.IsMainRateExistsInAnyYear(AppendMainCode))
            {
                AppendMainCode = "НР";
            }
            IsAutoCalc = s.GetBool("IsAutoCalc", false);
            AutoCalc = s.GetBool("AutoCalc", true);
        }

        /// <summary>
        /// Every key written here must match the key read in LoadFromStorage, or the saved value is
        /// lost and the default returns.
        /// </summary>
        public void SaveToStorage(SettingsStorage s)
        {
            s.SetValue("IsCopyFromAnketa", IsCopyFromAnketa);
            s.SetValue("IsCitizenship", IsCitizenship);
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
        }
    }

}
