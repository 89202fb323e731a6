/*
 * Implements the text, comparison, period, taxpayer and cell-key functions that formulas call on
 * FormulaCalculator. Each static F_ method takes the calculator, the formula item, a positional
 * argument list and a result holder. It reads arguments by index with fallback defaults and writes
 * its answer through aResult.Assign*. Several branches return without assigning anything, so
 * aResult keeps whatever it held before the call. The shared state is aThis.Subjects (the
 * document, its period and the taxpayer) and the cell store, reached through GetCellValue and
 * SetCellValue. Period-code conversions reuse the DecodePeriodTable_* range-table helpers of the
 * same class.
 */
using Csla;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NsiCbc.Criteria;
using DrasaVex.Domain.NsiCbc.Info;
using RENBERIO.SysLib.Lib2;
using System;
using System.Linq;
using System.Text.RegularExpressions;

namespace DrasaVex.Client.Main.Export.Formula
{
	internal partial class FormulaCalculator
	{
		/// <summary>
		/// Returns the last N characters of arg 0, clamping N to the string length. For example,
		/// ("ABCDE", 2) gives "DE", ("ABCDE", 9) gives the whole string, and a zero or negative N
		/// gives "".
		/// </summary>
		private static void F_Right(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			string str = aArgs.GetString(0, "");
			int num = aArgs.GetInt(1, 0);
			if (num > str.Length)
			{
				num = str.Length;
			}
			if (num == str.Length)
			{
				aResult.AssignString(str);
				return;
			}
			// Substring would throw for a negative length, so zero and negative counts are
			// answered here with an empty string.
			if (num <= 0)
			{
				aResult.AssignString("");
				return;
			}
			aResult.AssignString(str.Substring(str.Length - num));
		}

		/// <summary>
		/// Works like a one-based substring: arg 1 is the start position counted from 1, and arg 2
		/// is the length. For example, ("ABCDE", 2, 3) sets num to 1 and returns "BCD".
		/// </summary>
		private static void F_SubStr(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			string str = aArgs.GetString(0, "");
			int num = aArgs.GetInt(1, 0) - 1;
			int i = aArgs.GetInt(2, 0);
			if (Stuff.IsNullOrEmpty(str))
			{
				aResult.AssignString("");
				return;
			}
			// With only the string given, it is returned whole; with two arguments, everything
			// from the start position to the end is returned.
			if (aArgs.Count <= 1)
			{
				aResult.AssignString(str);
				return;
			}
			if ((num < 0) || (num >= str.Length))
			{
				aResult.AssignString("");
				return;
			}
			if (aArgs.Count == 2)
			{
				aResult.AssignString(str.Substring(num));
				return;
			}
			if (i <= 0)
			{
				aResult.AssignString("");
				return;
			}
			// A length that runs past the end is trimmed to the remaining characters. For example,
			// ("ABCDE", 4, 10) sets i to 2 and returns "DE".
			if ((num + i) > str.Length)
			{
				i = str.Length - num;
			}
			aResult.AssignString(str.Substring(num, i));
		}

		/// <summary>
		/// Compares args 0 and 1 as decimals (a missing value counts as 0) and yields arg 2 when
		/// the first is greater, otherwise arg 3. The three functions below differ only in the
		/// comparison operator.
		/// </summary>
		private static void F_IfMore(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			decimal num = aArgs.GetVBDecimal(0, 0M);
			decimal num2 = aArgs.GetVBDecimal(1, 0M);
			if (num > num2)
			{
				aResult.Assign(aArgs.GetValue(2));
				return;
			}
			aResult.Assign(aArgs.GetValue(3));
		}

		private static void F_IfLess(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			decimal num = aArgs.GetVBDecimal(0, 0M);
			decimal num2 = aArgs.GetVBDecimal(1, 0M);
			if (num < num2)
			{
				aResult.Assign(aArgs.GetValue(2));
				return;
			}
			aResult.Assign(aArgs.GetValue(3));
		}

		private static void F_IfNotMore(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			decimal num = aArgs.GetVBDecimal(0, 0M);
			decimal num2 = aArgs.GetVBDecimal(1, 0M);
			if (num <= num2)
			{
				aResult.Assign(aArgs.GetValue(2));
				return;
			}
			aResult.Assign(aArgs.GetValue(3));
		}

		private static void F_IfNotLess(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			decimal num = aArgs.GetVBDecimal(0, 0M);
			decimal num2 = aArgs.GetVBDecimal(1, 0M);
			if (num >= num2)
			{
				aResult.Assign(aArgs.GetValue(2));
				return;
			}
			aResult.Assign(aArgs.GetValue(3));
		}

		private static void F_Utoch(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			aResult.AssignInt(aThis.Subjects.Doc.CorrectionNum);
		}

		private static void F_Year(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			aResult.AssignInt(aThis.Subjects.Doc.Period.Year);
		}

		/// <summary>
		/// Arg 0 picks the period boundary and arg 1 is a shift counted in period units. With no
		/// arguments, the result is left unassigned.
		/// </summary>
		private static void F_Period(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			if (aArgs.Count > 0)
			{
				int num = aArgs.GetInt(0, 0);
				int num2 = aArgs.GetInt(1, 0);
				aThis.PeriodFunction(num, num2, aResult);
			}
		}

		/// <summary>
		/// Type 0 takes the period start date and type 1 the end date; any other type, or a missing
		/// date, leaves aResult unassigned. The shift is converted to months by the period kind.
		/// For example, in Quartal2 a delta of -1 becomes AddMonths(-3), and in HalfYear1 a delta
		/// of 1 becomes AddMonths(6).
		/// </summary>
		private void PeriodFunction(int aType, int aDelta, FormulaValue aResult)
		{
			// Called before StartDate and EndDate are read, because both are used as nullable
			// values below.
			this.Subjects.Doc.Period.EnsureDatesPresent(false);
			DateTime? nullable2;
			switch (aType)
			{
				case 0:
					nullable2 = this.Subjects.Doc.Period.StartDate;
					break;
				case 1:
					nullable2 = this.Subjects.Doc.Period.EndDate;
					break;
				default:
					return;
			}
			if (!nullable2.HasValue)
			{
				return;
			}
			if (aDelta != 0)
			{
				switch (this.Subjects.Doc.Period.Month)
				{
					case B2WMonth.Month01:
					case B2WMonth.Month02:
					case B2WMonth.Month03:
					case B2WMonth.Month04:
					case B2WMonth.Month05:
					case B2WMonth.Month06:
					case B2WMonth.Month07:
					case B2WMonth.Month08:
					case B2WMonth.Month09:
					case B2WMonth.Month10:
					case B2WMonth.Month11:
					case B2WMonth.Month12:
						break;
					case B2WMonth.Quartal1:
					case B2WMonth.Quartal2:
					case B2WMonth.Quartal3:
					case B2WMonth.Quartal4:
						aDelta *= 3;
						break;
					case B2WMonth.HalfYear1:
					case B2WMonth.HalfYear2:
						aDelta *= 6;
						break;
					// For period kinds not listed here (for example OtherInYear or None), the
					// shift is discarded and the date is returned unshifted.
					default:
						aDelta = 0;
						break;
				}
			}
			if (aDelta != 0)
			{
				nullable2 = new DateTime?(nullable2.Value.AddMonths(aDelta));
			}
			aResult.AssignDate(nullable2);
		}

		/// <summary>
		/// Monthly periods yield arg 1. Every other period kind (quarters, half-years, other or
		/// none) yields arg 0.
		/// </summary>
		private static void F_IsQuarter(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			switch (aThis.Subjects.Doc.Period.Month)
			{
				case B2WMonth.Month01:
				case B2WMonth.Month02:
				case B2WMonth.Month03:
				case B2WMonth.Month04:
				case B2WMonth.Month05:
				case B2WMonth.Month06:
				case B2WMonth.Month07:
				case B2WMonth.Month08:
				case B2WMonth.Month09:
				case B2WMonth.Month10:
				case B2WMonth.Month11:
				case B2WMonth.Month12:
					aResult.Assign(aArgs.GetValue(1));
					return;
			}
			aResult.Assign(aArgs.GetValue(0));
		}

		private static void F_IsInoe(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			if (aThis.Subjects.Doc.Period.Month == B2WMonth.OtherInYear)
			{
				aResult.Assign(aArgs.GetValue(0));
				return;
			}
			aResult.Assign(aArgs.GetValue(1));
		}

		/// <summary>
		/// Returns 1 to 4 only for the four quarter values; every other period kind, including
		/// months, gives 0.
		/// </summary>
		private static void F_QuarterNumber(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			switch (aThis.Subjects.Doc.Period.Month)
			{
				case B2WMonth.Quartal1:
					aResult.AssignInt(1);
					return;
				case B2WMonth.Quartal2:
					aResult.AssignInt(2);
					return;
				case B2WMonth.Quartal3:
					aResult.AssignInt(3);
					return;
				case B2WMonth.Quartal4:
					aResult.AssignInt(4);
					return;
			}
			aResult.AssignInt(0);
		}

		/// <summary>
		/// Maps Month01 through Month12 to 1 through 12; quarters, half-years and any other kind
		/// give 0.
		/// </summary>
		private static void F_MonthNumber(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			switch (aThis.Subjects.Doc.Period.Month)
			{
				case B2WMonth.Month01:
					aResult.AssignInt(1);
					return;
				case B2WMonth.Month02:
					aResult.AssignInt(2);
					return;
				case B2WMonth.Month03:
					aResult.AssignInt(3);
					return;
				case B2WMonth.Month04:
					aResult.AssignInt(4);
					return;
				case B2WMonth.Month05:
					aResult.AssignInt(5);
					return;
				case B2WMonth.Month06:
					aResult.AssignInt(6);
					return;
				case B2WMonth.Month07:
					aResult.AssignInt(7);
					return;
				case B2WMonth.Month08:
					aResult.AssignInt(8);
					return;
				case B2WMonth.Month09:
					aResult.AssignInt(9);
					return;
				case B2WMonth.Month10:
					aResult.AssignInt(10);
					return;
				case B2WMonth.Month11:
					aResult.AssignInt(11);
					return;
				case B2WMonth.Month12:
					aResult.AssignInt(12);
					return;
			}
			aResult.AssignInt(0);
		}

		/// <summary>
		/// Yields arg 0 when the taxpayer's Nature is PersonNature.Rep, otherwise arg 1.
		/// </summary>
		private static void F_IfSponsor(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			if (aThis.Subjects.Tp.Nature == PersonNature.Rep)
			{
				aResult.Assign(aArgs.GetValue(0));
				return;
			}
			aResult.Assign(aArgs.GetValue(1));
		}

		private static void F_Length(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			string str = aArgs.GetString(0, "");
			aResult.AssignInt(str.Length);
		}

		/// <summary>
		/// Only the low 8 bits of the code are kept, so 321 (0x141) is treated as 65 (0x41). The
		/// single byte is then decoded with the encoding in Stuff.Windows1251.
		/// </summary>
		private static void F_Chr(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			byte num = (byte)(aArgs.GetInt(0, 0) & 0xff);
			string str2 = Stuff.Windows1251.GetString(new byte[] { num });
			aResult.AssignString(str2);
		}

		/// <summary>
		/// Arg 1 is the mode (L = start, R = end, anything else = both sides) and arg 2 is the trim
		/// character, with a space as default. For example, ("00120", "L", "0") gives "120".
		/// </summary>
		private static void F_TrimStr(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			char ch;
			string aStr = aArgs.GetString(0, "");
			string str2 = aArgs.GetString(1, "").XToUpperInvariant();
			string str3 = aArgs.GetString(2, " ");
			if (Stuff.IsNullOrEmpty(aStr))
			{
				aResult.AssignString(aStr);
			}
			else
			{
				// An empty mode, or one longer than a single character, falls back to trimming
				// both ends.
				if (Stuff.IsNullOrEmpty(str2) || (str2.Length != 1))
				{
					ch = 'T';
				}
				else
				{
					ch = str2[0];
				}
				if (Stuff.IsNullOrEmpty(str3))
				{
					aResult.AssignString(aStr);
				}
				else
				{
					// Only the first character of arg 2 is trimmed, so "0x" trims zeros only.
					char trimChar = str3[0];
					switch (ch)
					{
						case 'L':
							aResult.AssignString(aStr.TrimStart(new char[] { trimChar }));
							return;

						case 'R':
							aResult.AssignString(aStr.TrimEnd(new char[] { trimChar }));
							return;

						case 'T':
							aResult.AssignString(aStr.Trim(new char[] { trimChar }));
							return;

						case 'S':
						default:
							aResult.AssignString(aStr.Trim(new char[] { trimChar }));
							break;
					}
				}
			}
		}

		/// <summary>
		/// Arg 2 is a one-based start position, defaulting to 1. The zero-based index from XIndexOf
		/// is turned back into one-based by adding 1. Matching ignores case.
		/// </summary>
		private static void F_FindStr(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			string sArg = aArgs.GetString(0, "");
			string str2 = aArgs.GetString(1, "");
			int startIndex = aArgs.GetInt(2, 1) - 1;
			aResult.AssignInt(1 + sArg.XIndexOf(str2, startIndex, StringComparison.InvariantCultureIgnoreCase));
		}

		private static void F_Repl(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			string str = aArgs.GetString(0, "");
			if (aArgs.Count >= 3)
			{
				string oldValue = aArgs.GetString(1, "");
				string newValue = aArgs.GetString(2, "");
				// string.Replace throws on an empty old value, so in that case the input is
				// returned unchanged.
				if (!Stuff.IsNullOrEmpty(oldValue))
				{
					aResult.AssignString(str.Replace(oldValue, newValue));
				}
				else
				{
					aResult.AssignString(str);
				}
			}
			else
			{
				aResult.AssignString(str);
			}
		}

		private static void F_Upper(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			string str = aArgs.GetString(0, "");
			aResult.AssignString(str.Denull().XToUpper());
		}

		private static void F_Lower(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			string str = aArgs.GetString(0, "");
			aResult.AssignString(str.Denull().XToLower());
		}

		/// <summary>
		/// Arg 1 selects the transliteration table by name. An empty or unknown name uses
		/// Translit_RU_ENG. An empty input assigns null.
		/// </summary>
		private static void F_Translit_RU_ENG(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			string str = aArgs.GetString(0, "");
			string aType = aArgs.GetString(1, "");
			string str3 = null;
			if (str.NotNullOrEmpty())
			{
				if (Stuff.IsNullOrEmpty(aType))
				{
					str3 = _Lib2.Translit_RU_ENG(str);
				}
				else if (aType == "GOST_RU_ENG")
				{
					str3 = _Lib2.Translit_RU_ENG(str);
				}
				else if (aType == "GOST_ENG_RU")
				{
					str3 = _Lib2.Translit_ENG_RU(str);
				}
				else if (aType == "USA_RU_ENG")
				{
					str3 = _Lib2.Translit_GOS_DEP_USA_RU_ENG(str);
				}
				else if (aType == "GOST_M_RU_ENG")
				{
					str3 = _Lib2.Translit_GOST_7_79_2000_B_M_RU_ENG(str);
				}
				else if (aType == "GOST_M_ENG_RU")
				{
					str3 = _Lib2.Translit_GOST_7_79_2000_B_M_ENG_RU(str);
				}
				else
				{
					str3 = _Lib2.Translit_RU_ENG(str);
				}
			}
			aResult.AssignString(str3);
		}

		/// <summary>
		/// Yields arg 2 when the pattern matches anywhere in arg 0 and arg 3 otherwise. An invalid
		/// pattern is reported and aResult stays unassigned.
		/// </summary>
		private static void F_CheckPattern(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			bool flag = false;
			string input = aArgs.GetString(0, "");
			string pattern = aArgs.GetString(1, "");
			Regex regex = null;
			try
			{
				regex = new Regex(pattern.Denull());
			}
			catch (Exception exception)
			{
				aThis.ReportDebugOnlyError("Ошибка в регулярном выражении '" + pattern.Denull() + "': " + exception.Message, aItem);
				return;
			}
			flag = regex.IsMatch(input.Denull());
			if (flag)
			{
				aResult.Assign(aArgs.GetValue(2));
			}
			else
			{
				aResult.Assign(aArgs.GetValue(3));
			}
		}

		/// <summary>
		/// Arg 0 names the field to search by (code, alfa2 or alfa3), arg 1 is the value to find,
		/// and arg 2 names the field to return. If any of them is empty, or the country is not
		/// found, the function returns without a result or an error.
		/// </summary>
		private static void F_CountryData(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			string str = aArgs.GetString(0, "");
			string str2 = aArgs.GetString(1, "");
			string str3 = aArgs.GetString(2, "");
			if (!Stuff.IsNullOrEmpty(str))
			{
				if (Stuff.IsNullOrEmpty(str3))
				{
					return;
				}
				if (Stuff.IsNullOrEmpty(str2))
				{
					return;
				}
				CountryDictItem item = null;
				switch (str.ToLowerInvariant())
				{
					case "code":
						item = CountriesDict.FindByCode(str2);
						break;

					case "alfa2":
						item = CountriesDict.FindByAlpha2(str2);
						break;

					case "alfa3":
						item = CountriesDict.FindByAlpha3(str2);
						break;

					default:
						aThis.ReportDebugOnlyError("Ошибка в функции CountryData: неизвестное поле поиска '" + str + "'.", aItem);
						return;
				}
				if (item != null)
				{
					switch (str3.ToLowerInvariant())
					{
						case "id":
							aResult.AssignInt(item.Id);
							return;

						case "code":
							aResult.AssignString(item.NumberCode);
							return;

						case "name":
							aResult.AssignString(item.FullName);
							return;

						case "alfa2":
							aResult.AssignString(item.Alpha2);
							return;

						case "alfa3":
							aResult.AssignString(item.Alpha3);
							return;

						case "short_name":
							aResult.AssignString(item.ShortName);
							return;
					}
					aThis.ReportDebugOnlyError("Ошибка в функции CountryData: неизвестное поле результата '" + str3 + "'.", aItem);
				}
			}
		}

		/// <summary>
		/// Uses the current UI culture's decimal separator and falls back to "." if that is empty.
		/// </summary>
		private static void F_DecSep(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			string numberDecimalSeparator = System.Globalization.CultureInfo.CurrentUICulture.NumberFormat.NumberDecimalSeparator;
			if (Stuff.IsNullOrEmpty(numberDecimalSeparator))
			{
				numberDecimalSeparator = ".";
			}
			aResult.AssignString(numberDecimalSeparator);
		}

		/// <summary>
		/// Extracts regex matches from arg 0. When arg 3 is "0", case is ignored. With exactly two
		/// arguments, all matches are joined, so "a1b22" with "\d+" gives "122". With a third
		/// argument N, only the N-th match is returned (one-based), so N=2 gives "22".
		/// </summary>
		private static void F_ConcatPattern(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			if (aArgs.Count >= 2)
			{
				string input = aArgs.GetString(0, "");
				string pattern = aArgs.GetString(1, "");
				int num = aArgs.GetInt(2, 0);
				string str3 = aArgs.GetString(3, "");
				if (Stuff.IsNullOrEmpty(input))
				{
					aResult.AssignString(input);
				}
				else
				{
					if (Stuff.IsNullOrEmpty(pattern))
					{
						aResult.AssignString(input);
					}
					else
					{
						Regex regex;
						try
						{
							regex = new Regex(pattern, (str3 == "0") ? RegexOptions.IgnoreCase : RegexOptions.None);
						}
						catch (Exception exception)
						{
							aThis.ReportDebugOnlyError("Ошибка в регулярном выражении '" + pattern + "': " + exception.Message, aItem);
							return;
						}
						MatchCollection matchs = regex.Matches(input);
						if (matchs.Count != 0)
						{
							if (aArgs.Count == 2)
							{
								string str4 = string.Join("", (from x in matchs.OfType<Match>() select x.Groups[0].Value).ToList<string>());
								aResult.AssignString(str4);
							}
							else if ((aArgs.Count > 2) && ((num > 0) && (matchs.Count >= num)))
							{
								string str5 = matchs[num - 1].Groups[0].Value;
								aResult.AssignString(str5);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Looks up the code for the reference number in arg 0 through a Csla DataPortal fetch,
		/// passing the document period's start and end dates. A zero argument or a null fetch
		/// result leaves aResult unassigned.
		/// </summary>
		private static void F_Kbk(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			int num = aArgs.GetInt(0, 0);
			if (num != 0)
			{
				ExchangeSubjects.Period period = aThis.Subjects.Doc.Period;
				period.EnsureDatesPresent(false);
				NsiCbcInfo info = DataPortal.Fetch<NsiCbcInfo>(new NsiCbcCriteria(num, period.StartDate.Denull<DateTime>(), period.EndDate.Denull<DateTime>(), ""));
				if (info != null)
				{
					aResult.AssignString(info.Code);
				}
			}
		}

		/// <summary>
		/// These four functions ignore the document state and always pick a fixed argument: IfN2M
		/// and IfB2Veb return arg 1, while IfB2 and IfB2N return arg 0.
		/// </summary>
		private static void F_IfN2M(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			aResult.Assign(aArgs.GetValue(1));
		}

		private static void F_IfB2(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			aResult.Assign(aArgs.GetValue(0));
		}

		private static void F_IfB2N(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			aResult.Assign(aArgs.GetValue(0));
		}

		private static void F_IfB2Veb(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			aResult.Assign(aArgs.GetValue(1));
		}

		private static void F_IfBranch(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			if (aThis.Subjects.Tp.IsBranch)
			{
				aResult.Assign(aArgs.GetValue(0));
			}
			else
			{
				aResult.Assign(aArgs.GetValue(1));
			}
		}

		private static void F_Inn(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			aResult.AssignString(aThis.Subjects.Tp.Inn);
		}

		private static void F_Kpp(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			aResult.AssignString(aThis.Subjects.Tp.Kpp);
		}

		/// <summary>
		/// Maps the taxpayer type to a numeric variant code; any type not listed yields 0.
		/// </summary>
		private static void F_TaxVariant(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			int num = 0;
			switch (aThis.Subjects.Tp.TaxpayerType)
			{
				case TaxPayerTypeEnum.LargestTaxpayer:
					num = 1;
					break;

				case TaxPayerTypeEnum.MediumTaxpayer:
					num = 2;
					break;

				case TaxPayerTypeEnum.SmallTaxpayer:
					num = 3;
					break;

				case TaxPayerTypeEnum.Consolidation:
					num = 10;
					break;

				case TaxPayerTypeEnum.ConsolidatedControll:
					num = 9;
					break;

				case TaxPayerTypeEnum.FastConsolidation:
					num = 11;
					break;

				case TaxPayerTypeEnum.Mixin:
					num = 12;
					break;

				case TaxPayerTypeEnum.FastpayerType:
					num = 7;
					break;
			}
			aResult.AssignInt(num);
		}

		/// <summary>
		/// Returns 1 only when both surname and name are non-empty; the patronymic is not checked.
		/// </summary>
		private static void F_BossExist(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			ExchangeSubjects.FIO bossFIO = aThis.Subjects.Tp.KprBossFIO();
			if (((bossFIO != null) && !Stuff.IsNullOrEmpty(bossFIO.Surname)) && !Stuff.IsNullOrEmpty(bossFIO.Name))
			{
				aResult.AssignInt(1);
			}
			else
			{
				aResult.AssignInt(0);
			}
		}

		private static void F_DocumentInputDate(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			aResult.AssignDate(aThis.Subjects.Doc.RegistryDate);
		}

		private static void F_DocumentNumber(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			aResult.AssignInt(aThis.Subjects.Doc.DocNumber);
		}

		/// <summary>
		/// Arg 0 is a property path. A single name is read from the document; "taxpayer.X" reads
		/// from the taxpayer and "period.X" from the document period, with the prefix compared
		/// without regard to case. Any other prefix, or a path of three or more parts, is reported
		/// as unknown.
		/// </summary>
		private static void F_DocumentData(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			string name = aArgs.GetString(0, "");
			if (Stuff.IsNullOrEmpty(name))
			{
				aThis.ReportDebugOnlyError("Не указано имя запрашиваемого свойства.", aItem);
			}
			else
			{
				string[] strArray = name.XSplit('.');
				if (strArray.Length == 0)
				{
					aThis.ReportDebugOnlyError("Не указано имя запрашиваемого свойства.", aItem);
				}
				else if (strArray.Length == 1)
				{
					aResult.AssignString(aThis.CallGetByName(aThis.Subjects.Doc, strArray[0], aItem));
				}
				else if (strArray.Length == 2)
				{
					if (strArray[0].Equals("taxpayer", StringComparison.OrdinalIgnoreCase))
					{
						aResult.AssignString(aThis.CallGetByName(aThis.Subjects.Tp, strArray[1], aItem));
					}
					else if (!strArray[0].Equals("period", StringComparison.OrdinalIgnoreCase))
					{
						aThis.ReportDebugOnlyError("Неизвестное свойство: " + strArray[0] + ".", null);
					}
					else if (aThis.Subjects.Doc != null)
					{
						aResult.AssignString(aThis.CallGetByName(aThis.Subjects.Doc.Period, strArray[1], aItem));
					}
				}
				else
				{
					aThis.ReportDebugOnlyError("Неизвестное свойство: " + name + ".", null);
				}
			}
		}

		/// <summary>
		/// Looks up the period's native month code in the table from arg 0 and returns the matching
		/// exchange code as text. An empty table or no match leaves aResult unassigned.
		/// </summary>
		private static void F_DocumentPeriodOutput(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			int nativeCode = (int)aThis.Subjects.Doc.Period.Month;
			string table = aArgs.GetString(0, "");
			if (!Stuff.IsNullOrEmpty(table))
			{
				string str2 = DecodePeriodTable_NativeToExchangeStr(table, nativeCode, null);
				if (str2.NotNullOrEmpty())
				{
					aResult.AssignString(str2);
				}
			}
		}

		/// <summary>
		/// Performs the reverse lookup: finds the table entry whose first part equals arg 0
		/// (ignoring case) and returns its native code. A result of -1 means no entry matched, and
		/// nothing is assigned.
		/// </summary>
		private static void F_DocumentPeriodInput(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			string loadCode = aArgs.GetString(0, "");
			string table = aArgs.GetString(1, "");
			if (Stuff.IsNullOrEmpty(loadCode) || Stuff.IsNullOrEmpty(table))
			{
				return;
			}
			int nativeCode = DecodePeriodTable_ExchangeStrToNative(table, loadCode, -1);
			if (nativeCode != -1)
			{
				aResult.AssignInt(nativeCode);
				// During import, the decoded month and the numeric form of the loaded code are
				// also stored on the document period. A code that is not numeric is stored as 0.
				if (aThis.MacrosMode == FormulaMacrosMode.Import)
				{
					ExchangeSubjects.Period period = aThis.Subjects.Doc.Period;
					period.Month = (B2WMonth)nativeCode;
					period.ExchangeCode = loadCode.StrToInt(0);
				}
			}
		}

		/// <summary>
		/// Reads the value of the cell named in arg 0. Strings that CellKeys.RecognizeCellKey does
		/// not accept are ignored silently.
		/// </summary>
		private static void F_GetKey(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			string aKeyStr = aArgs.GetString(0, "");
			if (!Stuff.IsNullOrEmpty(aKeyStr))
			{
				if (CellKeys.RecognizeCellKey(aKeyStr) == RecognizeCellKeyResult.None)
				{
					return;
				}
				CellKey key = new CellKey(aKeyStr, CellKey.EnKeyStringFormat.AutoDetect);
				aResult.AssignString(aThis.GetCellValue(key, "", false));
			}
		}

		/// <summary>
		/// Arguments are taken as (key, value) pairs, so ("K1", "5", "K2", "7") makes two writes. A
		/// trailing unpaired argument is ignored, and unrecognized keys are skipped.
		/// </summary>
		private static void F_SetKey(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			for (int i = 0; i < (aArgs.Count - 1); i += 2)
			{
				string str = aArgs.GetString(i, "");
				if ((!Stuff.IsNullOrEmpty(str) && (CellKeys.RecognizeCellKey(str) != RecognizeCellKeyResult.None)))
				{
					CellKey key = new CellKey(str, CellKey.EnKeyStringFormat.AutoDetect);
					aThis.SetCellValue(key, aArgs.GetString(i + 1, ""), false);
				}
			}
		}

		/// <summary>
		/// The placeholder names return the calculator's current sheet, row, pseudo and multi-file
		/// indices, with "vv" and "vvv" both giving MultiFilesIndex. Any other text is parsed as an
		/// integer, defaulting to 0.
		/// </summary>
		private static void F_OfKey(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			string key = aArgs.GetString(0, "");
			switch (key.Denull())
			{
				case "nn":
					aResult.AssignInt(aThis.SheetIndex);
					return;

				case "xxx":
					aResult.AssignInt(aThis.RowIndex);
					return;

				case "zzz":
					aResult.AssignInt(aThis.PseudoIndex);
					return;

				case "vv":
					aResult.AssignInt(aThis.MultiFilesIndex);
					return;

				case "vvv":
					aResult.AssignInt(aThis.MultiFilesIndex);
					return;
			}
			aResult.AssignInt(aArgs.GetInt(0, 0));
		}

		/// <summary>
		/// Builds a key from sheet, row, column, pseudo index and multi-file index, in that
		/// argument order. Negative row and pseudo indices are normalised to -1. The result is a
		/// cell-key value pointing at the current document.
		/// </summary>
		private static void F_BuildKey(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			int num = aArgs.GetInt(0, 0);
			int aRow = aArgs.GetInt(1, 0);
			int num2 = aArgs.GetInt(2, 0);
			int aPseudoIndex = aArgs.GetInt(3, 0);
			int aMultiFilesIndex = aArgs.GetInt(4, 0);
			CellKey key = new CellKey(num, (aRow >= 0) ? aRow : -1, num2, (aPseudoIndex >= 0) ? aPseudoIndex : -1, aMultiFilesIndex);
			aResult.AssignCellKey(key.GetB2NString(), PrevDocAccess.CurrentDoc);
		}

		/// <summary>
		/// Appends arg 1 to the cell named by arg 0, which is parsed in the OldFullKey format. The
		/// separator in arg 2 is inserted only when the cell already holds text: "A" plus "B" with
		/// ";" gives "A;B", while an empty cell gives "B". The new text is written back and also
		/// returned.
		/// </summary>
		private static void F_StrAdd(FormulaCalculator aThis, FormulaItem aItem, ArgumentsList aArgs, FormulaValue aResult)
		{
			string aKeyStr = aArgs.GetString(0, "");
			CellKey key = new CellKey(aKeyStr, CellKey.EnKeyStringFormat.OldFullKey);
			if (!key.IsEmpty())
			{
				string str = aArgs.GetString(1, "");
				string str2 = aArgs.GetString(2, "");
				aKeyStr = aThis.GetCellValue(key, "", false);
				aKeyStr = (aKeyStr + (aKeyStr.NotNullOrEmpty() ? str2 : "")) + str;
				aThis.SetCellValue(key, aKeyStr, false);
				aResult.AssignString(aKeyStr);
			}
		}
	}
}
