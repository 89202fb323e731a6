/*
 * Converts domain enumerations to Russian display captions, translates navigator items, report
 * streams and taxpayer types between this domain's enum values and integer B2W codes, and offers
 * reflection helpers over the generic TEnum. The caption and code converters never use TEnum, but
 * because they sit in a generic static class, every call must still name a type argument. Most
 * converters fall back to an empty string, null or 0 for unknown values.
 * NavigatorItemTypeToReportStreamType throws instead, and TaxPayerTypeB2WToEnum falls back to
 * Individual. The index helpers depend on Enum.GetValues and Enum.GetNames returning members in
 * the same value order.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;

namespace DrasaVex.Domain.Enums
{
    public static class EnumUtils<TEnum>
	{
			/// <summary>
		/// Компонетн документа
		/// </summary>
		public static string DocumentStatusToStr(DocumentStatus aStatus)
		{
			// Statuses without a case, and numeric values outside the enum, fall through the
			// switch to the empty string below.
			switch (aStatus)
			{
				case DocumentStatus.NotExist: return "Не создан";
				case DocumentStatus.InProgress: return "В работе";
				case DocumentStatus.Ready: return "Готов к сдаче";
				case DocumentStatus.Passed: return "Сдан";
				case DocumentStatus.Corrected: return "Уточнен";
			}

			return string.Empty;
		}

			/// <summary>
		/// Статус документа при контроле
		/// </summary>
		public static string DocumentKonStatusToStr(DocumentKonStatus aStatus)
		{
			switch (aStatus)
			{
				case DocumentKonStatus.Protocol: return "Получен протокол";
				// NotExist and Created give an empty caption, the same text as the default branch,
				// so the caption alone cannot tell them apart from an unknown value.
				case DocumentKonStatus.NotExist: return string.Empty;
				case DocumentKonStatus.Created: return string.Empty;
				case DocumentKonStatus.Checking: return "Проверяется";
				case DocumentKonStatus.CheckedErrors: return "Есть ошибки";
				case DocumentKonStatus.CheckedWarnings: return "Есть предупреждения";
				case DocumentKonStatus.CheckedOK: return "Без ошибок";
				case DocumentKonStatus.Sending: return "Отправлен в ПФР";
				case DocumentKonStatus.Sent: return "Отправлен в ФНС";
				case DocumentKonStatus.Sent_SFR: return "Отправлен в СФР";
                case DocumentKonStatus.Sent_Rosstat: return "Отправлен в Росстат";
                case DocumentKonStatus.Delivered: return "Отчет доставлен";
				case DocumentKonStatus.notProcessed: return "Не принят в ФНС";
				case DocumentKonStatus.Pfr_notProcessed: return "Не принят в ПФР";
				case DocumentKonStatus.Sfr_notProcessed: return "Не принят в СФР";
				case DocumentKonStatus.Processing: return "Принят к обработке в ФНС";
				case DocumentKonStatus.ProcessedWarnings: return "Требуется уточнение";
				case DocumentKonStatus.ProcessedOK: return "Принят в ФНС";
				case DocumentKonStatus.Pfr_ProcessedOK: return "Принят в ПФР";
				case DocumentKonStatus.Sfr_ProcessedOK: return "Принят в СФР";
				case DocumentKonStatus.Rosstat_ProcessedOK: return "Принят в Росстат";
                case DocumentKonStatus.Rosstat_notProcessed: return "Не принят в Росстат";
                default: return string.Empty;
			}
		}

		/// <summary>
		/// Единицы измерения документов
		/// </summary>
		public static string DocumentUnitToStr(DocumentUnit t)
		{
			// Empty and any unmatched value both produce an empty string.
			switch (t)
			{
				case DocumentUnit.Rubles: return "Рубли";
				case DocumentUnit.ThousandRubles: return "Тысячи рублей";
				case DocumentUnit.MillionRubles: return "Миллионы рублей";
				case DocumentUnit.Empty:
					return "";
				default: return string.Empty;
			}
		}



		/// <summary>
		/// Maps each of ten navigator report items to its report stream. Any other item type,
		/// including an undefined numeric value, reaches the throw below.
		/// </summary>
		public static ReportStreamType NavigatorItemTypeToReportStreamType(NavigatorItemType itemType)
		{
			switch (itemType)
			{
				case NavigatorItemType.FnsReports: return ReportStreamType.Fns;
				case NavigatorItemType.PfrReports: return ReportStreamType.Pfr;
				case NavigatorItemType.FssReports: return ReportStreamType.Fss;
				case NavigatorItemType.RosstatReports: return ReportStreamType.RosStat;
				case NavigatorItemType.FsrarReports: return ReportStreamType.FsRar;
				case NavigatorItemType.RpnReports: return ReportStreamType.Rpn;
				// OfrReports and FsfmReports pair with differently named streams, FinMarket and
				// RosFinMon, so this mapping cannot be derived by matching member names.
				case NavigatorItemType.OfrReports: return ReportStreamType.FinMarket;
				case NavigatorItemType.FsfmReports: return ReportStreamType.RosFinMon;
				case NavigatorItemType.B2BReports: 	return ReportStreamType.B2B;
			    case NavigatorItemType.TrustMcdReports: return ReportStreamType.TrustMcd;
			}
			// Enum.GetName returns null for an undefined value, and string concatenation turns
			// that null into an empty name inside the message.
			throw new InvalidEnumArgumentException("Значение " + Enum.GetName(typeof(NavigatorItemType), itemType) + " не может быть преобразовано в ReportStreamType.");
		}

		/// <summary>
		/// Проверка, что тип отчетысошл из выводов отчетов.
		/// </summary>
		/// <param name="itemType">Тип записи в навигаторе</param>
		/// <returns>Результат проверки</returns>
		public static bool IsGlobalReportStreams(NavigatorItemType? itemType)
		{
			// True for exactly the ten navigator types NavigatorItemTypeToReportStreamType
			// accepts, so a true result means that conversion will not throw. A null argument
			// returns false before any comparison, and both lists must change together.
			return itemType != null && (itemType == NavigatorItemType.FnsReports
				|| itemType == NavigatorItemType.PfrReports
				|| itemType == NavigatorItemType.FssReports
				|| itemType == NavigatorItemType.RosstatReports
				|| itemType == NavigatorItemType.FsrarReports
				|| itemType == NavigatorItemType.RpnReports
				|| itemType == NavigatorItemType.OfrReports
				|| itemType == NavigatorItemType.FsfmReports
				|| itemType == NavigatorItemType.B2BReports
                || itemType == NavigatorItemType.TrustMcdReports);
		}



		/// <summary>
		/// Периоды
		/// </summary>
		public static string PeriodTypeToStr(PeriodType t)
		{
			// Period types without a case return the empty string.
			switch (t)
			{
				case PeriodType.Month: return "Месяц";
				case PeriodType.Quarter: return "Квартал";
				case PeriodType.Semester: return "Полугодие";
				case PeriodType.Year: return "Год";
				case PeriodType.RequestsAndLetters: return "Запросы и письма";
				case PeriodType.Others: return "Прочее";
				case PeriodType.Else: return "Иное";
				case PeriodType.Documents: return "Документы";
				default: return string.Empty;
			}
		}


		/// <summary>
		/// Элемент перечисления по индексу
		/// </summary>
		public static TEnum ElementByIndex(int aIndex)
		{
			// Enum.GetValues orders members by underlying value, not by declaration, so aIndex is
			// a position in that sorted array. For example, with A = 5 and B = 1, index 0 is B. A
			// negative or too large index throws IndexOutOfRangeException from Array.GetValue.
			return (TEnum)Enum.GetValues(typeof(TEnum)).GetValue(aIndex);
		}

		/// <summary>
		/// Имя элемента перечисления по его индексу
		/// </summary>
		public static string ElementNameByIndex(int aIndex)
		{
			// Enum.GetNames uses the same value order as GetValues, so the same index names the
			// member that ElementByIndex returns. An out-of-range index throws
			// IndexOutOfRangeException.
			return Enum.GetNames(typeof(TEnum))[aIndex];
		}

		/// <summary>
		/// Метод преобразует элемент перечисления в его Имя
		/// </summary>
		/// <param name="Element">элемент перечисления</param>
		/// <returns>имя элемента перечисления</returns>
		public static string NameByElement(TEnum Element)
		{
			// Enum.GetName returns null when Element matches no defined member value.
			return Enum.GetName(typeof(TEnum), Element);
		}

		/// <summary>
		/// Элемент перечисления по его имени
		/// </summary>
		public static TEnum ElementByName(string Name)
		{
			int index = 0;

			// Scans members in value order, comparing each member's ToString with Name exactly and
			// case-sensitively. index is left at the position of the first match.
			foreach (object item in Enum.GetValues(typeof(TEnum)))
			{
				if (item.ToString().Equals(Name))
					break;

				index++;
			}

			// When nothing matches, index equals the member count, so ElementByIndex throws
			// IndexOutOfRangeException, and a null Name ends the same way. For example, with
			// values A, B, C and Name "B", the scan stops at index 1 and B is returned.
			return ElementByIndex(index);
		}

		/// <summary>
		/// Список элементов перечисления
		/// </summary>
		public static IList<TEnum> getElementList(TEnum[] excluded = null)
		{
		   // Returns members in GetValues order, skipping any that equal an entry of excluded. A
		   // null or empty excluded returns every member, and duplicate or unknown entries in
		   // excluded change nothing.
		   IList<TEnum> result = new List<TEnum>();

			   bool correctElement;
			   foreach (TEnum item in Enum.GetValues(typeof(TEnum)))
			   {
				   // Reset for each member so that a match found for the previous member does not
				   // exclude this one.
				   correctElement = false;
				   if (excluded != null)
				   {
					for (int i = 0; i < excluded.Length; i++)
					{
						// Equals on boxed enum values matches only the same type and value. The
						// loop stops at the first match, leaving correctElement true.
						correctElement = excluded[i].Equals(item);
						if (correctElement)
                        {
						   break;
                        }
                    }
                }
                   if(!correctElement)
                    {
					   result.Add(item);
                    }

				   
			   }
			   return result;
		   
	   }
	   /// <summary>
	   ///  типы значений для отчетности
	   /// </summary>
		public static string PeriodTypeExToStr(PeriodTypeEx t)
		{
			// Values without a case return the empty string.
			switch (t)
			{
				case PeriodTypeEx.January: return "Январь";
				case PeriodTypeEx.February: return "Февраль";
				case PeriodTypeEx.March: return "Март";
				case PeriodTypeEx.Quarter1: return "I квартал";
				case PeriodTypeEx.April: return "Апрель";
				case PeriodTypeEx.May: return "Май";
				case PeriodTypeEx.June: return "Июнь";
				case PeriodTypeEx.Quarter2: return "II квартал, полугодие";
				case PeriodTypeEx.FirstSemester: return "1 полугодие";
				case PeriodTypeEx.July: return "Июль";
				case PeriodTypeEx.August: return "Август";
				case PeriodTypeEx.September: return "Сентябрь";
				case PeriodTypeEx.Quarter3: return "III квартал, 9 месяцев";
				case PeriodTypeEx.October: return "Октябрь";
				case PeriodTypeEx.November: return "Ноябрь";
				case PeriodTypeEx.December: return "Декабрь";
				case PeriodTypeEx.Quarter4: return "IV квартал, год";
				case PeriodTypeEx.SecondSemester: return "2 полугодие";
				case PeriodTypeEx.Year: return "Год";
				case PeriodTypeEx.Others: return "Прочее";
				case PeriodTypeEx.Else: return "Иное";
				case PeriodTypeEx.RequestsAndLetters: return "Запросы и переписка";
				case PeriodTypeEx.Documents: return "Документы";
				default: return string.Empty;
			}
		}


		/// <summary>
		/// Потоки отчетов
		/// </summary>
		public static string ReportStreamTypeToStr(ReportStreamType t)
		{
			// Region has no case, so it gets the same empty caption as an unmatched value, while
			// None does have a caption.
			switch (t)
			{
				case ReportStreamType.Fns: return "ФНС";
				case ReportStreamType.Fss: return "ФСС";
				case ReportStreamType.Pfr: return "ПФР";
				case ReportStreamType.RosStat: return "Росстат";
				case ReportStreamType.Rpn: return "Росприроднадзор";
				case ReportStreamType.FsRar: return "Росалкогольрегулирование";
				case ReportStreamType.FinMarket: return "Отчетность организаций финансового рынка (ОФР)";
				case ReportStreamType.RosFinMon: return "Росфинмониторинг";
				case ReportStreamType.TaxMon: return "Налоговый мониторинг";
				case ReportStreamType.B2B: return "Документы B2B";
			    case ReportStreamType.TrustMcd: return "Доверенности (МЧД)";
                case ReportStreamType.None: return "Никакой";

                default: return string.Empty;
			}
		}

		/// <summary>
		/// Преобразует тип потока отчетов из B2W в B2N
		/// </summary>
		/// <param name="type">Идентификатор в формате B2W</param>
		/// <returns>Результат</returns>
		public static ReportStreamType? ReportStreamTypeB2WToB2N(int type)
		{
			// B2W codes 7, 13 and any other unlisted number give null. The pairs mirror
			// ReportStreamTypeB2NToB2W exactly, so 12 becomes B2B and B2B converts back to 12.
			switch (type)
			{
				case 1:
					return ReportStreamType.Fns;
				case 4:
					return ReportStreamType.Fss;
				case 2:
					return ReportStreamType.Pfr;
				case 3:
					return ReportStreamType.RosStat;
				case 6:
					return ReportStreamType.Rpn;
				case 5:
					return ReportStreamType.FsRar;
				case 9:
					return ReportStreamType.FinMarket;
				case 8:
					return ReportStreamType.Region;
				case 10:
                     return ReportStreamType.RosFinMon;
                case 11:
					return ReportStreamType.TaxMon;
                case 12:
                    return ReportStreamType.B2B;
                case 14:
                    return ReportStreamType.TrustMcd;

                case 99:
                    return ReportStreamType.None;

			}
			return null;
		}

		/// <summary>
		/// Inverse of ReportStreamTypeB2WToB2N. type is the numeric value of a ReportStreamType,
		/// and the result is its B2W code, or 0 when the value has no code.
		/// </summary>
		public static int ReportStreamTypeB2NToB2W(int type)
		{
			ReportStreamType typeB2n;

			// Enum.TryParse accepts a numeric string even when no member has that value, so
			// typeB2n takes that value. The bool result is ignored, and an undefined value matches
			// no case below and returns 0.
			Enum.TryParse(type.ToString(), out typeB2n);

			switch (typeB2n)
			{
				case ReportStreamType.Fns:
					return 1;
				case ReportStreamType.Fss:
					return 4;
				case ReportStreamType.Pfr:
					return 2;
				case ReportStreamType.RosStat:
					return 3;
				case ReportStreamType.Rpn:
					return 6;
				case ReportStreamType.FsRar:
					return 5;
				case ReportStreamType.FinMarket:
					return 9;
				case ReportStreamType.Region:
					return 8;
				case ReportStreamType.RosFinMon:
					return 10;
				case ReportStreamType.TaxMon:
					return 11;
				case ReportStreamType.B2B:
					return 12;
                case ReportStreamType.TrustMcd:
                    return 14;
                case ReportStreamType.None:
                    return 99;
            }
			return 0;
		}


		/// <summary>
		/// Типы налогоплательщиков
		/// </summary>
		public static string TaxPayerTypeEnumToStr(TaxPayerTypeEnum t)
		{
			// Taxpayer types without a case return the empty string.
			switch (t)
			{
				case TaxPayerTypeEnum.Osno: return "Общая система налогообложения";
				case TaxPayerTypeEnum.Credit: return "Кредитная организация";
				case TaxPayerTypeEnum.Insurance: return "Страховая организация";
				case TaxPayerTypeEnum.Budget: return "Бюджетная организация";
				case TaxPayerTypeEnum.ForeignOrgRep: return "Представительство иностранной организации";
				case TaxPayerTypeEnum.Usno: return "Упрощенная система налогообложения";
				case TaxPayerTypeEnum.NongovPf: return "Негосударственный пенсионный фонд";
				case TaxPayerTypeEnum.Individual: return "Индивидуальный предприниматель";
				default: return string.Empty;
			}
		}
		/// <summary>
		/// Code 7 and every other unmatched code, such as 0 or a negative number, fall back to
		/// Individual, so the result never signals an unknown code.
		/// </summary>
		public static TaxPayerTypeEnum TaxPayerTypeB2WToEnum(int t)
		{
			switch (t)
			{
				case 1: return TaxPayerTypeEnum.Osno;
				case 2: return TaxPayerTypeEnum.Credit;
				case 3: return TaxPayerTypeEnum.Insurance;
				case 4: return TaxPayerTypeEnum.Budget;
				case 5: return TaxPayerTypeEnum.ForeignOrgRep;
				case 8: return TaxPayerTypeEnum.Usno;
				case 9: return TaxPayerTypeEnum.NongovPf;
				case 6: return TaxPayerTypeEnum.Individual;
				default: return TaxPayerTypeEnum.Individual;
			}
		}


		public static string WarrantFormatVersionStr(object t)
		{
			// This is an unboxing cast, so t must hold a boxed WarrantFormatVersion or a value of
			// its underlying integer type. A null throws NullReferenceException, and another boxed
			// type throws InvalidCastException.
			WarrantFormatVersion tt = (WarrantFormatVersion)t;
			switch (tt)
			{
				case WarrantFormatVersion.Empty: return "Не определен";
				case WarrantFormatVersion.Paper: return "Бумажная";
				case WarrantFormatVersion.F501: return "МЧД формата 5.01";
				case WarrantFormatVersion.F502: return "МЧД формата 5.02";
				case WarrantFormatVersion.F503: return "МЧД формата 5.03";
				case WarrantFormatVersion.F002: return "МЧД единого формата 002";
				case WarrantFormatVersion.F003: return "МЧД единого формата 003";
				default: return "";
			}
		}








	}


}
