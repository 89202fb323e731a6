/*
 * Translates state agency types between B2W integer codes and StateAgencyType, and maps
 * ReportStreamType onto StateAgencyType. The two code converters are inverses over ten codes: 1 to
 * 6, 8, 10, 12 and 14. Any other code gives null, or 0 in the reverse direction.
 */
namespace DrasaVex.Domain.Enums
{
	public static class StateAgencyTypeUtils
	{
		/// <summary>
		/// Преобразует тип потока отчетов из B2W в B2N
		/// </summary>
		/// <param name="type">Идентификатор в формате B2W</param>
		/// <returns>Результат</returns>
		public static StateAgencyType? StateAgencyTypeB2WToB2N(int type)
		{
			// Unlike ReportStreamTypeB2WToB2N, codes 9, 11 and 99 have no agency here and return
			// null.
			switch (type)
			{
				case 1:
					return StateAgencyType.Fns;
				case 4:
					return StateAgencyType.Fss;
				case 2:
					return StateAgencyType.Pfr;
				case 3:
					return StateAgencyType.RosStat;
				case 6:
					return StateAgencyType.Rpn;
				case 5:
					return StateAgencyType.Fsrar;
				case 8:
					return StateAgencyType.RegAdm;
				case 10:
					return StateAgencyType.RosFinMon;
                 case 12:
                    return StateAgencyType.B2B;
                case 14:
                    return StateAgencyType.TrustMcd;

            }
			return null;
		}

		/// <summary>
		/// Extension on int, where type is the numeric value of a StateAgencyType. Values without a
		/// B2W code, Cbr among them, return 0, so a FinMarket stream passed through RSTtoSAT and
		/// then here ends as 0.
		/// </summary>
		public static int StateAgencyTypeB2NToB2W(this int type)
		{
			switch (type)
			{
				case (int)StateAgencyType.Fns:
					return 1;
				case (int)StateAgencyType.Fss:
					return 4;
				case (int)StateAgencyType.Pfr:
					return 2;
				case (int)StateAgencyType.RosStat:
					return 3;
				case (int)StateAgencyType.Rpn:
					return 6;
				case (int)StateAgencyType.Fsrar:
					return 5;
				case (int)StateAgencyType.RegAdm:
					return 8;
				case (int)StateAgencyType.RosFinMon:
					return 10;
                case (int)StateAgencyType.B2B:
                    return 12;
                case (int)StateAgencyType.TrustMcd:
                    return 14;
            }
			return 0;
		}

		/// <summary>
		/// Преобразовывает ReportStreamType в StateAgencyType
		/// </summary>
		/// <param name="type">Тип получаемого значения</param>
		/// <returns>StateAgencyType</returns>
		public static StateAgencyType? RSTtoSAT(ReportStreamType type)
		{
			// FinMarket becomes Cbr. Region, TaxMon, None and any unmatched stream return null.
			switch (type)
			{
				case ReportStreamType.Fns: return StateAgencyType.Fns;
				case ReportStreamType.Fss: return StateAgencyType.Fss;
				case ReportStreamType.Pfr: return StateAgencyType.Pfr;
				case ReportStreamType.RosStat: return StateAgencyType.RosStat;
				case ReportStreamType.Rpn: return StateAgencyType.Rpn;
				case ReportStreamType.FsRar: return StateAgencyType.Fsrar;
				case ReportStreamType.FinMarket: return StateAgencyType.Cbr;
				case ReportStreamType.RosFinMon: return StateAgencyType.RosFinMon;
                case ReportStreamType.B2B: return StateAgencyType.B2B;
                case ReportStreamType.TrustMcd: return StateAgencyType.TrustMcd;

            }
			return null;
		}

	}
}
