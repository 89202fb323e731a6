/*
 * Holds the user's choices for the 6-NDFL mass edit. Each option group has an Is* switch that says
 * whether it applies, plus one or more values that are used only when the switch is on.
 * LoadFromStorage and SaveToStorage move every property to and from a settings storage under
 * matching string keys, so a later load restores the last saved choices. HasAnythingForEdit lets
 * callers drop a run in which no switch is on. The defaults given at load matter only for keys
 * that are not stored yet.
 */
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015;

namespace DrasaVex.Client.Main.Pfr.MassEdit.Ndfl.Y2015
{
    /// <summary>Параметры массовой правки для документов НДФЛ-6</summary>
    internal class MEOptions : IMassEditOptions
    {
        /// <summary>
        /// Turns on copying of name, INN, birth date, citizenship, resident status, foreign INN and
        /// passport from the linked person.
        /// </summary>
        public bool IsCopyFromAnketa { get; set;  }

        public bool IsCitizenship { get; set; }
        public MECitizenshipAction CitizenshipAction { get; set; } //Только если радиокнопка включена
        /// <summary>
        /// Loads as 0 when nothing is stored.
        /// </summary>
        public int CitizenshipID { get; set; } //Только если радиокнопка включена и CitizenshipAction - SetToValue

        public bool IsStatus { get; set; }
        /// <summary>
        /// Nullable: the editor writes this value to records as it is, so a null clears their
        /// resident status.
        /// </summary>
        public PfrResidentStatus? Status { get; set; } //Только если радиокнопка включена

        public bool IsCorrInfo { get; set; }
        public MECorrInfoAction CorrAction { get; set; } //Только если радиокнопка включена
        public PfrCorrType CorrType { get; set; } //Только если радиокнопка включена и CorrAction - SetToValue
        /// <summary>
        /// The editor reads this only for SetToValue with CorrType Correcting; IncreaseCorr derives
        /// the number from the record instead.
        /// </summary>
        public int CorrNum { get; set; } //Только если радиокнопка включена и CorrAction - SetToValue или IncreaseCorr

        public bool IsPaymentIndicator { get; set; }
        public EnPaymentIndicator PaymentIndicator { get; set; } //Только если радиокнопка включена

        public bool IsAutoCalcTax { get; set; }
        public bool AutoCalcTax { get; set; } //Только если радиокнопка включена

        public bool IsTakenTaxSameAsCalc { get; set; }
        public bool TakenTaxSameAsCalc { get; set; } //Только если радиокнопка включена

        public bool IsTransferredSameAsTaken { get; set; }
        public bool TransferredSameAsTaken { get; set; } //Только если радиокнопка включена

        public bool IsMergeSameRates { get; set; }
        public bool MergeIncomes { get; set; } //Только если радиокнопка включена
        public bool MergeMDeducts { get; set; } //Только если радиокнопка включена

        /// <summary>Проверяет, введены ли настройки того, что нам нужно сделать. Процедуру вызываем до работы редакора, чтобы отсечь ситуацию, когда диалог ввода параметров есть, но его так ни разу и не включают.</summary>
        public bool HasAnythingForEdit()
        {
            // True when at least one of the nine switches is on. The value fields are not checked,
            // so a group that is switched on still counts even when it holds only default values.
            return this.IsCopyFromAnketa || 
                this.IsCitizenship || 
                this.IsStatus || 
                this.IsCorrInfo || 
                this.IsPaymentIndicator || 
                this.IsAutoCalcTax || 
                this.IsTakenTaxSameAsCalc || 
                this.IsTransferredSameAsTaken ||
                this.IsMergeSameRates;
        }

        /// <summary>
        /// Reads each property with a fallback that is used only when its key is absent. Every Is*
        /// switch except IsCorrInfo after a copy defaults to off, so a fresh storage yields no edit
        /// in the ordinary case.
        /// </summary>
        public void LoadFromStorage(SettingsStorage s, MassEditAction aDefaultAction)
        {
            this.IsCopyFromAnketa = s.GetBool("IsCopyFromAnketa", false);

            this.IsCitizenship = s.GetBool("IsCitizenship", false);
            // Some key names differ from their property names (ChangeCitizenshipAction,
            // IsChangeStatus). SaveToStorage must write the same strings, or saved choices will
            // not load back.
            this.CitizenshipAction = s.GetEnum<MECitizenshipAction>("ChangeCitizenshipAction", MECitizenshipAction.SetToValue);
            this.CitizenshipID = s.GetInt("CitizenshipID", 0);
            
            this.IsStatus = s.GetBool("IsChangeStatus", false);
            // The fallback is the enum's zero value.
            this.Status = s.GetEnum<PfrResidentStatus>("Status", default(PfrResidentStatus));

            // The defaults depend on the action. After CopyFromAnotherDoc the correction group is
            // on and set to IncreaseCorr; in any other case it is off and set to SetToValue with
            // Source. A stored value still wins over either default, so a previously saved
            // IsCorrInfo of false stays off even after a copy.
            if (aDefaultAction == MassEditAction.CopyFromAnotherDoc) //Если редактируемый документ был только что сконвертирован, штатный путь изменения корректировки не сработает, т.к. признаки корректировки оттуда реально не включены
            {
                this.IsCorrInfo = s.GetBool("IsCorrInfo", true);
                this.CorrAction = s.GetEnum<MECorrInfoAction>("CorrAction", MECorrInfoAction.IncreaseCorr);
                this.CorrType = s.GetEnum<PfrCorrType>("CorrType", PfrCorrType.Correcting);
                // CorrNum falls back to 1 in both branches.
                this.CorrNum = s.GetInt("CorrNum", 1);
            }
            else
            {
                this.IsCorrInfo = s.GetBool("IsCorrInfo", false);
                this.CorrAction = s.GetEnum<MECorrInfoAction>("CorrAction", MECorrInfoAction.SetToValue);
                this.CorrType = s.GetEnum<PfrCorrType>("CorrType", PfrCorrType.Source);
                this.CorrNum = s.GetInt("CorrNum", 1);
            }

            this.IsPaymentIndicator = s.GetBool("IsPaymentIndicator", false);
            this.PaymentIndicator = s.GetEnum<EnPaymentIndicator>("PaymentIndicator", EnPaymentIndicator.Taken);

            this.IsAutoCalcTax = s.GetBool("IsAutoCalcTax", false);
            // The value fallbacks here are true, but they have no effect while their switches fall
            // back to false.
            this.AutoCalcTax = s.GetBool("AutoCalcTax", true);

            this.IsTakenTaxSameAsCalc = s.GetBool("IsTakenTaxSameAsCalc", false);
            this.TakenTaxSameAsCalc = s.GetBool("TakenTaxSameAsCalc", true);

            this.IsTransferredSameAsTaken = s.GetBool("IsTransferredSameAsTaken", false);
            this.TransferredSameAsTaken = s.GetBool("TransferredSameAsTaken", true);

            this.IsMergeSameRates = s.GetBool("IsMergeSameRates", false);
            this.MergeIncomes = s.GetBool("MergeIncomes", true);
            this.MergeMDeducts = s.GetBool("MergeMDeducts", true);
        }

        /// <summary>
        /// Writes every property, including the values of groups that are switched off, so those
        /// values are offered again on the next load. The default action is not stored, because
        /// LoadFromStorage receives it as a parameter each time.
        /// </summary>
        public void SaveToStorage(SettingsStorage s)
        {
            s.SetValue("IsCopyFromAnketa", this.IsCopyFromAnketa);

            s.SetValue("IsCitizenship", this.IsCitizenship);
            s.SetEnum<MECitizenshipAction>("ChangeCitizenshipAction", this.CitizenshipAction);
            s.SetValue("CitizenshipID", this.CitizenshipID);

            s.SetValue("IsChangeStatus", this.IsStatus);
            s.SetEnum<PfrResidentStatus>("Status", this.Status);

            s.SetValue("IsCorrInfo", this.IsCorrInfo);
            s.SetEnum<MECorrInfoAction>("CorrAction", this.CorrAction);
            s.SetEnum<PfrCorrType>("CorrType", this.CorrType);
            s.SetValue("CorrNum", this.CorrNum);

            s.SetValue("IsPaymentIndicator", this.IsPaymentIndicator);
            s.SetEnum<EnPaymentIndicator>("PaymentIndicator", this.PaymentIndicator);

            s.SetValue("IsAutoCalcTax", this.IsAutoCalcTax);
            s.SetValue("AutoCalcTax", this.AutoCalcTax);

            s.SetValue("IsTakenTaxSameAsCalc", this.IsTakenTaxSameAsCalc);
            s.SetValue("TakenTaxSameAsCalc", this.TakenTaxSameAsCalc);

            s.SetValue("IsTransferredSameAsTaken", this.IsTransferredSameAsTaken);
            s.SetValue("TransferredSameAsTaken", this.TransferredSameAsTaken);

            s.SetValue("IsMergeSameRates", this.IsMergeSameRates);
            s.SetValue("MergeIncomes", this.MergeIncomes);
            s.SetValue("MergeMDeducts", this.MergeMDeducts);
        }
    }
}
