/*
 * Converts payment indicators and resident statuses to and from integer codes. Payment indicators
 * map to 1–4 and statuses to 1–6, and values outside those switches become 0. The reverse methods
 * turn any other number into Taken or None respectively, so a 0 from PaymentIndicatorToNum comes
 * back as Taken. ResidentStatusToNuNum is the nullable variant of ResidentStatusToNum.
 */
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2015
{
    internal static class FormUtils
    {
        public static int PaymentIndicatorToNum(EnPaymentIndicator aValue)
        {
            switch (aValue)
            {
                case EnPaymentIndicator.Taken: return 1;
                case EnPaymentIndicator.NonTaken: return 2;
                case EnPaymentIndicator.ReorgTaken: return 3;
                case EnPaymentIndicator.ReorgNonTaken: return 4;
                // Any other indicator yields 0, which NumToPaymentIndicator does not map back to
                // the same value.
                default: return 0;
            }
        }

        public static EnPaymentIndicator NumToPaymentIndicator(int aValue)
        {
            switch (aValue)
            {
                case 1: return EnPaymentIndicator.Taken;
                case 2: return EnPaymentIndicator.NonTaken;
                case 3: return EnPaymentIndicator.ReorgTaken;
                case 4: return EnPaymentIndicator.ReorgNonTaken;
                // 0 and any out-of-range number fall back to Taken.
                default: return EnPaymentIndicator.Taken;
            }
        }

        public static int ResidentStatusToNum(PfrResidentStatus aValue)
        {
            switch (aValue)
            {
                case PfrResidentStatus.Resident : return 1;
                case PfrResidentStatus.NonResident : return 2;
                case PfrResidentStatus.NRSpecialist : return 3;
                case PfrResidentStatus.NRAssistant : return 4;
                case PfrResidentStatus.NRRefugee : return 5;
                case PfrResidentStatus.Patent : return 6;
                // Any other status, such as None, yields 0.
                default: return 0;
            }
        }

        public static int? ResidentStatusToNuNum(PfrResidentStatus? aValue)
        {
            if (!aValue.HasValue)
                return null;

            int lValue = ResidentStatusToNum(aValue.Value);
            // Both a null status and one that maps to 0 give null. For example, None gives 0 and
            // then null, while NonResident gives 2.
            return lValue != 0 ? lValue : (int?)null;
        }

        public static PfrResidentStatus NumToResidentStatus(int aValue)
        {
            switch (aValue)
            {
                case 1 : return PfrResidentStatus.Resident;
                case 2 : return PfrResidentStatus.NonResident;
                case 3 : return PfrResidentStatus.NRSpecialist;
                case 4 : return PfrResidentStatus.NRAssistant;
                case 5 : return PfrResidentStatus.NRRefugee;
                case 6 : return PfrResidentStatus.Patent;
                // Unlike NumToPaymentIndicator, unknown numbers map to None rather than to the
                // first listed value.
                default: return PfrResidentStatus.None;
            }
        }

    }
}
