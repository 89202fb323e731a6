/*
 * Builds Russian user-facing messages and captions for when a license or mode limit, chosen by
 * SolvPower, is exceeded: dynamic rows and sheets on import, sub-document counts in the editor, on
 * export and on other actions. Each method picks an opening phrase by power tier, adds wording for
 * the action, and appends the limit count through ToStringWithUnit, passing singular and plural
 * noun forms. GetMessage_SubDocsLimitExceeded hands SomeAction to the dedicated method, and
 * IsInfinite decides whether a limit is printed at all. All members are static and keep no state
 * beyond constants.
 */
namespace DrasaVex.Client.Solver
{
	using DrasaVex.Domain.Enums;
	using DrasaVex.Domain.QueryRecords.Solver;
	using DrasaVex.CoreLib;
	using DrasaVex.Client.Interface;

	public static class SolvMessages
	{
		public const string cStdCaptionLimit_Prof = "Ограничение действующей лицензии";
		public const string cStdCaptionLimit_Gray = "Ограничение базового режима";

		/// <summary>
		/// Basic and Free both use the basic-mode caption, and any other value falls back to it
		/// too, so the result is never null.
		/// </summary>
		public static string GetCaption_StdLimit(SolvPower aPower)
		{
			switch(aPower)
			{
				case SolvPower.Professional: return cStdCaptionLimit_Prof;
				case SolvPower.Basic: return cStdCaptionLimit_Gray;
				case SolvPower.Free: return cStdCaptionLimit_Gray;
			}
			return cStdCaptionLimit_Gray;
		}

		/// <summary>
		/// Returns null for any reason other than the four row and sheet cases, so callers must
		/// handle null. Without limits, a generic license suffix ending in a period is added. With
		/// limits, a suffix for the power is added; other power values add none. Then only the
		/// finite limits are listed in parentheses, e.g. RowsLimit 500 with SheetsLimit -1 prints
		/// only the rows.
		/// </summary>
		public static string GetMessage_DynamicExceededOnImport(SolvMessage aMsgReason, TrSolvDynResponse aDynLimits = null)
		{
			string iStr = null;
			switch(aMsgReason)
			{
				case SolvMessage.CanNotRows:
					iStr = "Превышено ограничение на количество динамических строк";
					break;
				case SolvMessage.CanNotSheets:
					iStr = "Превышено ограничение на количество динамических листов";
					break;
				case SolvMessage.CanNotRowsAndSheets:
					iStr = "Превышено ограничение на количество динамических листов и строк";
					break;
				case SolvMessage.CanNotRowsOrSheets:
					iStr = "Превышено ограничение на количество динамических листов или строк";
					break;
				default:
					return null;
			}

			if(aDynLimits == null)
			{
				iStr += ", предусмотренное лицензионными ограничениями.";
			}
			else
			{
				switch(aDynLimits.Power)
				{
					case SolvPower.Professional:
						iStr += ", предусмотренное действующей лицензией";
						break;

					case SolvPower.Basic:
						iStr += ", допускаемое в базовом режиме";
						break;

					case SolvPower.Free:
						iStr += ", допускаемое вне базового режима";
						break;
				}

				// When both limits are finite, sheets are listed before rows; a limit that
				// IsInfinite treats as unlimited is left out of the text entirely.
				if(!SolvMessages.IsInfinite(aDynLimits.RowsLimit) && !SolvMessages.IsInfinite(aDynLimits.SheetsLimit))
					iStr += " (не более " +
						aDynLimits.SheetsLimit.ToStringWithUnit("листа", "листов", "листов") + " и " +
						aDynLimits.RowsLimit.ToStringWithUnit("строки", "строк", "строк") + ")";
				else if(!SolvMessages.IsInfinite(aDynLimits.RowsLimit))
					iStr += " (не более " + aDynLimits.RowsLimit.ToStringWithUnit("строки", "строк", "строк") + ")";
				else if(!SolvMessages.IsInfinite(aDynLimits.SheetsLimit))
					iStr += " (не более " + aDynLimits.SheetsLimit.ToStringWithUnit("листа", "листов", "листов") + ")";

				// Only this branch goes through EndWith, because the null-limits suffix already
				// ends with a period.
				iStr = iStr.EndWith(".");
			}

			return iStr;
		}

		/// <summary>
		/// Both out values stay null when the power is none of the three handled tiers. Only the
		/// Professional text states the actual count. The Free text gives no numbers and no promise
		/// to keep extra entries.
		/// </summary>
		public static void GetMessage_SubDocsLimitExceededWarningInEditor(SolvPower aPower, int aSubDocsLimit, int aSubDocsCount, out string rMessage, out string rCaption)
		{
			rMessage = null;
			rCaption = null;
			if(aPower == SolvPower.Professional)
			{
				rCaption = GetCaption_StdLimit(aPower);
				rMessage = "Вы используете полнофункциональный режим, в котором, согласно приобретенной Вами лицензии, максимальное количество сведений ограничено " + aSubDocsLimit + ".\r\n" +
					"Количество сведений в данном документе превышает этот предел (" + aSubDocsCount + ").\r\n" +
					"\"Лишние\" сведения удалены не будут, однако выгружать документ в файл или проверять его в полном объеме будет нельзя.";
			}
			else if(aPower == SolvPower.Basic)
			{
				rCaption = GetCaption_StdLimit(aPower);
				rMessage = "В базовой версии в документах персонифицированного учета количество сведений ограничено " + aSubDocsLimit + ".\r\n"+
					"Количество сведений в данном документе превышает этот предел.\r\n" +
					"\"Лишние\" сведения удалены не будут, однако выгружать документ в файл или проверять его в полном объеме будет нельзя.";
			}
			else if(aPower == SolvPower.Free)
			{
				rCaption = GetCaption_StdLimit(aPower);
				rMessage = "Данный комплект отчетности находится вне пределов, предоставляемых для базовой версии.\r\n" +
					"Выгружать документ в файл или проверять его в полном объеме будет нельзя.";
			}
		}

		/// <summary>
		/// Any power other than Professional or Basic gets the neutral opening. aForChecking
		/// switches both the verb phrase and the closing clause. aRemains is shown as an
		/// approximate count only when positive, so 0 or negatives omit it.
		/// </summary>
		public static string GetMessage_SubDocsLimitExceededOnExport(SolvPower aPower, int aSubDocsLimit, bool aForChecking, int aRemains = 0)
		{
			string iMessage = null;
			switch(aPower)
			{
				case SolvPower.Professional:
					iMessage = "Согласно действующей лицензии, допускается ";
					break;
				case SolvPower.Basic:
					iMessage = "Согласно ограничениям базового режима, допускается ";
					break;
				default:
					iMessage = "Допускается ";
					break;
			}

			iMessage += (aForChecking ? "выгрузка для форматно-логического контроля " : "выгрузка ") +
				"не более " + aSubDocsLimit.ToStringWithUnit("сведения", "сведений", "сведений") + ". " +
				"Количество сведений в документе превышает этот предел. " +
				"Часть сведений " + (aRemains > 0 ? "(≈ " + aRemains + ") " : "") + (aForChecking ? "не была выгружена и проверена." : "выгружена не была.");

			return iMessage;
		}

		/// <summary>
		/// A Basic limit of zero or less is treated as the action being unavailable, and the
		/// message names the Professional license via SolvDicts, as for Free and any other power.
		/// </summary>
		public static string GetMessage_SubDocsLimitExceededOnSomeAction(SolvPower aPower, int aSubDocsLimit, int aRemains = 0)
		{
			string iMessage = null;
			switch(aPower)
			{
				case SolvPower.Professional:
					iMessage = "Согласно имеющейся лицензии, данное действие доступно не более чем для " + aSubDocsLimit.ToStringWithUnit("сведения", "сведений", "сведений") + " на документ. " +
						"Количество сведений в документе превышает этот предел. " +
						"Часть сведений " + (aRemains > 0 ? "(≈ " + aRemains + ") " : "") + "обработана не была.";
					break;

				case SolvPower.Basic:
					if(aSubDocsLimit > 0)
					{
						iMessage = "Согласно ограничениям базового режима, данное действие доступно не более чем для " + aSubDocsLimit.ToStringWithUnit("сведения", "сведений", "сведений") + " на документ. " +
							"Количество сведений в документе превышает этот предел. " +
							"Часть сведений " + (aRemains > 0 ? "(≈ " + aRemains + ") " : "") + "обработана не была.";
					}
					else
					{
						iMessage = "Для выполнения этого действия необходима лицензия \"" + DrasaVex.Solver.LicsCommon.SolvDicts.GetMainTypeName(SolvMainType.Professional) + "\".";
					}
					break;

				default:
					iMessage = "Для выполнения этого действия необходима лицензия \"" + DrasaVex.Solver.LicsCommon.SolvDicts.GetMainTypeName(SolvMainType.Professional) + "\".";
					break;
			}

			return iMessage;
		}

		/// <summary>
		/// SomeAction is delegated before anything else. The power then either gives an opening
		/// phrase or returns a short license-required message. After that, two switches on the
		/// action add a noun before the limit and a matching closing clause after it, e.g. Check
		/// with Professional and aRemains 5 yields a permission for checking, the limit, "(≈ 5)"
		/// and a not-checked ending.
		/// </summary>
		public static string GetMessage_SubDocsLimitExceeded(PfrSDAction aAction, SolvPower aPower, int aSubDocsLimit, int aRemains = 0)
		{
			string iMessage = null;

			if(aAction == PfrSDAction.SomeAction)
				return GetMessage_SubDocsLimitExceededOnSomeAction(aPower, aSubDocsLimit, aRemains);

			switch(aPower)
			{
				case SolvPower.Professional:
					iMessage = "Согласно действующей лицензии, допускается ";
					break;
				case SolvPower.Basic:
					if(aSubDocsLimit > 0)
					{
						iMessage = "Согласно ограничениям базового режима, допускается ";
					}
					else
					{
						// Returns at once so no limit or action text is appended to the
						// license-required sentence.
						iMessage = "Для выполнения этого действия необходима лицензия \"" + DrasaVex.Solver.LicsCommon.SolvDicts.GetMainTypeName(SolvMainType.Professional) + "\".";
						return iMessage;
					}
					break;
				default:
					iMessage = "Для выполнения этого действия необходима лицензия \"" + DrasaVex.Solver.LicsCommon.SolvDicts.GetMainTypeName(SolvMainType.Professional) + "\".";
					return iMessage;
			}

			switch(aAction)
			{
				case PfrSDAction.Export:
					iMessage += "выгрузка ";
					break;
				case PfrSDAction.SchemaCheck:
					iMessage += "выгрузка для форматно-логического контроля ";
					break;
				case PfrSDAction.Recalc:
					iMessage += "расчет ";
					break;
				case PfrSDAction.Check:
					iMessage += "проверка ";
					break;
				case PfrSDAction.MassEdit:
					iMessage += "массовая правка ";
					break;
				// None and any unlisted action value get generic processing wording here and in
				// the closing switch.
				default:
					iMessage += "обратотка ";
					break;
			}

			iMessage += "не более " + aSubDocsLimit.ToStringWithUnit("сведения", "сведений", "сведений") + ". " +
				"Количество сведений в документе превышает этот предел. " +
				"Часть сведений " + (aRemains > 0 ? "(≈ " + aRemains + ") " : "");

			switch(aAction)
			{
				case PfrSDAction.Export:
					iMessage += "выгружена не была.";
					break;
				case PfrSDAction.SchemaCheck:
					iMessage += "не была выгружена и проверена.";
					break;
				case PfrSDAction.Recalc:
					iMessage += "рассчитана не была.";
					break;
				case PfrSDAction.Check:
					iMessage += "проверена не была.";
					break;
				case PfrSDAction.MassEdit:
					iMessage += "обработана не была.";
					break;
				default:
					iMessage += "обработана не была.";
					break;
			}

			return iMessage;
		}

		/// <summary>
		/// Selects the wording used by GetMessage_SubDocsLimitExceeded; SomeAction is routed to
		/// GetMessage_SubDocsLimitExceededOnSomeAction rather than these switches.
		/// </summary>
		public enum PfrSDAction
		{
			None = 0,
			Export,
			SchemaCheck,
			Recalc,
			Check,
			MassEdit,
			SomeAction,
		}

		#region Вспомогательные методы
		/// <summary>
		/// Является ли число бесконечностью (т.е. максимально возможным).
		/// </summary>
		private static bool IsInfinite(int aCount)
		{
			// For example, -1 and 1000000000 count as unlimited, while 999999999 is printed as a
			// real limit.
			return aCount == -1 || aCount >= 1000000000;
		}
		#endregion
	}
}
