/*
 * Holds the settings of this mass edit. Each action has an Is flag that turns it on and, where
 * needed, the value it applies, and MEEditor acts only on enabled actions. LoadFromStorage and
 * SaveToStorage persist every property under a fixed key, and HasAnythingForEdit reports whether
 * any action is enabled.
 */
using System.Text;
using DrasaVex.CoreLib;
using DrasaVex.Client.Main.Pfr.Dicts;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Rsv.Y2022
{
    internal class MEOptions : IMassEditOptions
    {
        public bool IsCopyFromAnketa { get; set; }

        public bool IsCitizenship { get; set; }
        public MECitizenshipAction CitizenshipAction { get; set; }
        public int CitizenshipID { get; set; }

        /// <summary>
        /// IsIsCancelling enables the action; IsCancelling is the value written to the record.
        /// </summary>
        public bool IsIsCancelling { get; set; }
        public bool IsCancelling { get; set; }

        public bool IsSetMainCode { get; set; }
        public string SetMainCode { get; set; }

        /// <summary>
        /// Used only when a record already has more than one main row.
        /// </summary>
        public MEManyMainCodesAction ManyMainCodeAction { get; set; }

        public bool IsAppendMainCode { get; set; }
        public string AppendMainCode { get; set; }

        public bool IsAutoCalc { get; set; }
        public bool AutoCalc { get; set; }


        public MEOptions() : base()
        {
        }

        /// <summary>
        /// True when at least one action flag is set; the value fields play no part.
        /// </summary>
        public bool HasAnythingForEdit()
        {
            return IsCopyFromAnketa || IsCitizenship || IsIsCancelling || IsSetMainCode || IsAppendMainCode || IsAutoCalc;
        }

        public void LoadFromStorage(SettingsStorage s, MassEditAction aDefaultAction)
        {
            IsCopyFromAnketa = s.GetBool("IsCopyFromAnketa", false);

            IsCitizenship = s.GetBool("IsCitizenship", false);
            // The key differs from the property name but matches the one SaveToStorage writes, so
            // both must change together.
            CitizenshipAction = s.GetEnum<MECitizenshipAction>("ChangeCitizenshipAction", MECitizenshipAction.SetToValue);
            CitizenshipID = s.GetInt("CitizenshipID", 0);

            IsIsCancelling = s.GetBool("IsIsCancelling", false);
            // Defaults to true, so enabling the cancelling action with nothing saved sets records
            // to cancelling.
            IsCancelling = s.GetBool("IsCancelling", true);

            IsSetMainCode = s.GetBool("IsSetMainCode", false);
            SetMainCode = s.GetString("SetMainCode", "НР");
            // A stored code that is not a main rate in any year falls back to "НР"; MEEditor still
            // checks the code against the document's own year.
            if (!PfrRatesDicts.IsMainRateExistsInAnyYear(SetMainCode)) SetMainCode = "НР";

            ManyMainCodeAction = s.GetEnum<MEManyMainCodesAction>("ManyMainCodeAction", MEManyMainCodesAction.DontChange);

            IsAppendMainCode = s.GetBool("IsAppendMainCode", false);
            AppendMainCode = s.GetString("AppendMainCode", "НР");
            if (!PfrRatesDicts.IsMainRateExistsInAnyYear(AppendMainCode)) AppendMainCode = "НР";

            IsAutoCalc = s.GetBool("IsAutoCalc", false);
            // Also defaults to true, so the enabled action turns auto-calculation on unless a
            // saved value says otherwise.
            AutoCalc = s.GetBool("AutoCalc", true);
        }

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
