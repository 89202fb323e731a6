/*
 * Maps PfrResidentStatus values to numeric codes 0 to 9 and back, and decides from year, rate and
 * income code whether month rounding applies for 2-NDFL. The two status mappings are inverse over
 * the ten listed statuses.
 */
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024 {
	internal static class FormUtils {
		static int ResidentStatusToNum(PfrResidentStatus aValue) {
			switch (aValue) {
				case PfrResidentStatus.Resident: return 1;
				case PfrResidentStatus.NonResident: return 2;
				case PfrResidentStatus.NRSpecialist: return 3;
				case PfrResidentStatus.NRAssistant: return 4;
				case PfrResidentStatus.NRRefugee: return 5;
				case PfrResidentStatus.Patent: return 6;
				case PfrResidentStatus.ResSpecialist: return 7;
				case PfrResidentStatus.Remote: return 8;
				case PfrResidentStatus.NREaes: return 9;
				case PfrResidentStatus.ForAgent: return 0;
				default: return -1;
			}
		}

		/// <summary>
		/// Null gives null, and a status with no code gives null instead of -1.
		/// </summary>
		public static int? ResidentStatusToNuNum(PfrResidentStatus? aValue) {
			if (aValue == null) return null;
			int i_Val = ResidentStatusToNum(aValue.Value);
			return i_Val == -1 ? (int?)null : i_Val;
		}

		public static PfrResidentStatus NumToResidentStatus(int aValue) {
			switch (aValue) {
				case 1: return PfrResidentStatus.Resident;
				case 2: return PfrResidentStatus.NonResident;
				case 3: return PfrResidentStatus.NRSpecialist;
				case 4: return PfrResidentStatus.NRAssistant;
				case 5: return PfrResidentStatus.NRRefugee;
				case 6: return PfrResidentStatus.Patent;
				case 7: return PfrResidentStatus.ResSpecialist;
				case 8: return PfrResidentStatus.Remote;
				case 9: return PfrResidentStatus.NREaes;
				case 0: return PfrResidentStatus.ForAgent;
			}
			// Any number outside 0 to 9 yields the status cast from -1, mirroring the -1
			// ResidentStatusToNum returns for unlisted statuses.
			return (PfrResidentStatus)(-1);
		}

		/// <summary>
		/// From 2025, rates 13, 15, 18, 20 and 22 give false and any other rate gives true; before
		/// 2025, rate 13 gives false, rate 15 gives true only for income 1010, and other rates give
		/// true. For example, 2024 at 15 with income 2000 gives false, and 2025 at 30 gives true.
		/// </summary>
		public static bool Is2NdflMonthRoundingIncome(int aYear, decimal aRate, int aIncomeID) {
            if (aYear >= 2025) {
                if (aRate == 13m) return false;
                if (aRate == 15m) return false;
                if (aRate == 18m) return false;
                if (aRate == 20m) return false;
                if (aRate == 22m) return false;
            } else {
                if (aRate == 13m) return false;
                else if (aRate == 15m) {
                    if (aIncomeID == 1010) return true;
                    return false;
                }
            }
			return true;
		}
	}
}
