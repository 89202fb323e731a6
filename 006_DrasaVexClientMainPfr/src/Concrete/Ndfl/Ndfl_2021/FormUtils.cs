/*
 * Converts payment indicators and resident statuses to small integer codes and back, with a
 * nullable variant for status.
 */
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021 {
    internal static class FormUtils {
        /// <summary>
        /// Maps the four indicators to 1 to 4; any other value becomes 0.
        /// </summary>
        public static int PaymentIndicatorToNum(EnPaymentIndicator aValue) {
            switch(aValue) {
                case EnPaymentIndicator.Taken: return 1;
                case EnPaymentIndicator.NonTaken: return 2;
                case EnPaymentIndicator.ReorgTaken: return 3;
                case EnPaymentIndicator.ReorgNonTaken: return 4;
                default: return 0;
            }
        }
        /// <summary>
        /// Unknown numbers, 0 included, fall back to Taken, so a value that PaymentIndicatorToNum
        /// sent to 0 comes back as Taken.
        /// </summary>
        public static EnPaymentIndicator NumToPaymentIndicator(int aValue) {
            switch(aValue) {
                case 1: return EnPaymentIndicator.Taken;
                case 2: return EnPaymentIndicator.NonTaken;
                case 3: return EnPaymentIndicator.ReorgTaken;
                case 4: return EnPaymentIndicator.ReorgNonTaken;
                default: return EnPaymentIndicator.Taken;
            }
        }
        /// <summary>
        /// The seven listed statuses map to 1 to 7; any other, such as None, becomes 0.
        /// </summary>
        public static int ResidentStatusToNum(PfrResidentStatus aValue) {
            switch(aValue) {
                case PfrResidentStatus.Resident: return 1;
                case PfrResidentStatus.NonResident: return 2;
                case PfrResidentStatus.NRSpecialist: return 3;
                case PfrResidentStatus.NRAssistant: return 4;
                case PfrResidentStatus.NRRefugee: return 5;
                case PfrResidentStatus.Patent: return 6;
                case PfrResidentStatus.ResSpecialist: return 7;
                default: return 0;
            }
        }
        /// <summary>
        /// Null stays null, and a code of 0 also becomes null: Patent gives 6, while None gives 0
        /// and so null.
        /// </summary>
        public static int? ResidentStatusToNuNum(PfrResidentStatus? aValue) {
            if(aValue == null) return null;
            var aNum = ResidentStatusToNum(aValue.Value);
            return aNum == 0 ? null : (int?)aNum;
        }
        /// <summary>
        /// Inverse of ResidentStatusToNum for 1 to 7; anything else, 0 included, yields None, so a
        /// round trip keeps the seven statuses and turns the rest into None.
        /// </summary>
        public static PfrResidentStatus NumToResidentStatus(int aValue) {
            switch(aValue) {
                case 1: return PfrResidentStatus.Resident;
                case 2: return PfrResidentStatus.NonResident;
                case 3: return PfrResidentStatus.NRSpecialist;
                case 4: return PfrResidentStatus.NRAssistant;
                case 5: return PfrResidentStatus.NRRefugee;
                case 6: return PfrResidentStatus.Patent;
                case 7: return PfrResidentStatus.ResSpecialist;
                default: return PfrResidentStatus.None;
            }
        }
    }
}
