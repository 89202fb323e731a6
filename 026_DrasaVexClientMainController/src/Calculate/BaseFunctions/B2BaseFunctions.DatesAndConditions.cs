/*
 * Implements built-in functions for the calculation engine: each one takes the raw argument text,
 * splits it with GetArgs and returns a value, mostly a string, with dates in dd.MM.yyyy form.
 * Period and tax values come from the shared context Cl through the PERIODBEGIN, PERIODEND,
 * PERIODTYPE and TAXCATEGORY items. Date helpers parse with B2Culture.ClientCulture and return
 * null when the input does not match. The conditional functions test their leading arguments and
 * resolve only the chosen branch argument through GetVal or GetVal2. Numeric comparison is tried
 * before date comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.Calculate.Args;
using DrasaVex.Client.Main.Controller.Calculate.Context;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Core;
using DrasaVex.Core.Utils;
using DrasaVex.Domain.WorkDays;
using RENBERIO.SysLib;

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions
{
	public partial class B2BaseFunctions
	{
		public object TaxPayerCategory(string arg)
		{
			// The arguments are parsed but not used; the result is the raw TAXCATEGORY context
			// value, which may be any object or null.
			GetArgs(arg, null, true);

			return Cl.GetContextItemValue("TAXCATEGORY");
		}

		public object IsNalog2(string arg)
		{
			var args = GetArgs(arg, null, true);

			// The first argument is ignored, so with one argument or none the result is null;
			// otherwise the second argument is returned unchanged.
			if (args.Count() <= 1) return null;

			return args[1];
		}

		public object CurrentYear(string arg)
		{
			GetArgs(arg, null, true);

			// When no period begin is set, a fixed year string is returned instead.
			if (Cl.GetContextItemValue("PERIODBEGIN") == null) return "2017";

			// Takes the four characters starting at index 6, which is the year in a dd.MM.yyyy
			// string, e.g. "01.04.2021" gives "2021".
			return Cl.GetContextItemValue("PERIODBEGIN").ToString().Substring(6, 4);
		}

		public object GetPeriod(string arg) {
			var args = GetArgs(arg, null, true);

			if (string.IsNullOrWhiteSpace(args[0])) {
				return null;
			}

			var offset = 0;
			if (args.Count() != 1){
				// The optional second argument is an offset in periods, e.g. "#-1"; the '#' marks
				// are trimmed before conversion.
				offset = Convert.ToInt16(args[1].Trim('#')); // +/-1

				var newPartType = Cl.GetContextItemValue("PERIODTYPE").ToString();
				// Converts the period offset into months: it is multiplied by 3 when PERIODTYPE is
				// "Quarter", by 12 for "Year", and otherwise stays as months. For example, -1 in a
				// quarterly period becomes -3 months.
				offset *= newPartType == "Quarter" ? 3 : newPartType == "Quarter" ? 6 : newPartType == "Year" ? 12 : 1;
			}

			// A first argument of "0" or "#0" selects the period begin; any other non-blank value
			// selects the period end.
			if (args[0] == "#0" || args[0] == "0") {
				var d = Convert.ToDateTime(Cl.GetContextItemValue("PERIODBEGIN"), B2Culture.ClientCulture);
				var d2 = d.AddMonths(offset);
				return d2.ToString("dd.MM.yyyy");
			}

			var dt = Convert.ToDateTime(Cl.GetContextItemValue("PERIODEND"), B2Culture.ClientCulture);
			return dt.AddMonths(offset).ToString("dd.MM.yyyy");
		}

		public int GetQuarter(int mn) {
			if (mn <= 3) {
				return 1;
			}

			if (mn <= 6) {
				return 2;
			}

			if (mn <= 9) {
				return 3;
			}

			return 4;
		}

		/// <summary>
		/// Adds the span to DateTime.MinValue and counts the elapsed years plus months. For spans
		/// under a year this is the number of whole months. For example, 01.10 to 01.01 is 92 days,
		/// which lands in April of year 1, so the result is 3.
		/// </summary>
		public int Month(DateTime dat1, DateTime dat2) {
			var ts = dat2 - dat1;
			var dt = DateTime.MinValue + ts;
			return dt.Year - 1 + dt.Month - 1;
		}

		public object DateDiff(string arg) {
			var args = GetArgs(arg, "011", true);

			if (args.Count() < 3 || string.IsNullOrEmpty(args[0]) || string.IsNullOrEmpty(args[1]) || string.IsNullOrEmpty(args[2])) {
				return null;
			}

			const string dateFormat = "dd.MM.yyyy";
			DateTime dt1, dt2;
			int m1, m2, q2;

			var stn = 0;
			var sign = 1;

			if (!DateTime.TryParseExact(args[1], dateFormat, B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt1)) return null;
			if (!DateTime.TryParseExact(args[2], dateFormat, B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt2)) return null;

			// Orders the dates so the arithmetic below always runs forward; the sign restores the
			// direction in the result, so swapping the inputs negates the answer.
			if (dt1 > dt2) {
				sign = -1;
				var dttmp = dt1;
				dt1 = dt2;
				dt2 = dttmp;
			}

			int t1y, t2y;
			t1y = dt1.Year;
			t2y = dt2.Year;

			int t1m, t2m;
			t1m = dt1.Month;
			t2m = dt2.Month;

			int t1d, t2d;
			t1d = dt1.Day;
			t2d = dt2.Day;

			var flag = args[0].Trim('#');
			switch (flag) {
				case "y":
				case "yyyy":
					// Counts whole years, subtracting one when the anniversary has not been
					// reached. For example, 15.10.2020 to 14.10.2023 gives 3 - 1 = 2.
					stn = t2y - t1y - (t2m > t1m ? 0 : (t2m == t1m && t2d >= t1d ? 0 : 1));
					break;

				case "m":
					// Starts from whole years times 12, then adds the months past the last
					// anniversary, less one if the day of month is not yet reached. For example,
					// 15.10.2020 to 20.02.2021 gives 0 + (3 - 1 + 2 - 0) = 4.
					stn = 12 * (t2y - t1y - (t2m > t1m ? 0 : (t2m == t1m && t2d >= t1d ? 0 : 1)));

					if (t2m < t1m)
						stn = stn + Month(new DateTime(t2y - 1, t1m, 1), new DateTime(t2y, 1, 1)) - 1 + t2m - (t2d >= t1d ? 0 : 1);
					else if (t2m > t1m) // разница в месяцах
						stn = stn + t2m - t1m - (t2d >= t1d ? 0 : 1);
					else if (t2d < t1d)
						stn = stn + 11;

					break;

				case "m-":
					// Gives only the months beyond whole years, computed the same way as "m"
					// without the year term, so the range is 0 to 11.
					if (t2m < t1m)
						stn = Month(new DateTime(t2y - 1, t1m, 1), new DateTime(t2y, 1, 1)) - 1 + t2m - (t2d >= t1d ? 0 : 1);
					else if (t2m > t1m) // разница в месяцах
						stn = t2m - t1m - (t2d >= t1d ? 0 : 1);
					else
						stn = t2d < t1d ? 11 : 0;

					break;

				case "d-":
					// Gives the days beyond whole months. When the end day is smaller, it borrows
					// the length of the start month, e.g. 31.01.2024 to 05.03.2024 gives 31 - 31 +
					// 5 = 5.
					if (t2d >= t1d)
						stn = t2d - t1d;
					else
						stn = DateTime.DaysInMonth(t1y, t1m) - t1d + t2d;
					break;

				case "d":
					// The dates carry no time part, so truncating TotalDays gives exact calendar
					// days.
					stn = (int)((dt2 - dt1).TotalDays);
					break;

				case "q":
					// Compares quarter numbers rather than exact dates. Across years, the result
					// is the quarters left in the start year, plus four for each full year
					// between, plus the end quarter. For example, Q4 2020 to Q1 2022 gives 0 + 4 +
					// 1 = 5.
					m1 = GetQuarter(dt1.Month);
					m2 = GetQuarter(dt2.Month);
					if (t2y == t1y) {
						stn = m2 - m1;
						break;
					}

					const int f = 4;
					q2 = f - m1;

					var delta = (t2y - t1y - 1) * f;
					stn = delta + q2 + m2; // Добавим квартала до конца года, полные года и прошедшие квартала
					break;

				default:
					return null;
			}

			return (stn * sign).ToString();
		}

		public object DateStr(string arg) {
			var args = GetArgs(arg, null, true);

			const string dateFormat = "dd.MM.yyyy";
			const string dateTimeFormat = "yyyyMMdd";

			// Without a second argument, or with "0", the value must be dd.MM.yyyy; any other
			// second argument switches to yyyyMMdd. A value that does not match the chosen format
			// gives null.
			if (args.Count() < 2 || args[1] == "0")
			{
				DateTime dt;
				if (DateTime.TryParseExact(args[0], dateFormat, B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt))
				{
					return dt.ToString(dateFormat);
				}
			}
			else
			{
				DateTime dt;
				if (DateTime.TryParseExact(args[0], dateTimeFormat, B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt))
				{
					return dt.ToString(dateTimeFormat);
				}
			}

			return null;
		}

		public object ToDateLoc(string arg) {
			var args = GetArgs(arg, null, true);
			if (!string.IsNullOrWhiteSpace(args[0]) && args[0].Length > 10)
			{
				// Keeps only the first ten characters, so a trailing time such as " 12:00:00" is
				// dropped before parsing.
				args[0] = args[0].Substring(0, 10);			// обрезан 
			}
			args[0] = NormalizedDate(args[0]);

			DateTime dt;
			// An explicit second argument is used as the exact parse format after
			// NormalizedDateFormat.
			if (args.Count() == 2) {		// задан явно формат
				args[1] = NormalizedDateFormat(args[1]);
				if (DateTime.TryParseExact(args[0], args[1], B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt)) {
					return dt.ToString("dd.MM.yyyy");
				}
				return null;
			}

			try {
				var fl = false;
				// Without a format, the layout is chosen by shape: 8 characters means yyyyMMdd; 10
				// characters with a non-digit at index 2 means dd.MM.yyyy; with a non-digit at
				// index 4 it means yyyy.MM.dd. Anything else falls back to DateTime.Parse, whose
				// exceptions the catch turns into null.
				if (args[0].Length == 8)
				{
					fl = DateTime.TryParseExact(args[0], "yyyyMMdd", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt);
				}
				else if (args[0].Length == 10 && !args[0][2].IsDigit())
				{
					fl = DateTime.TryParseExact(args[0], "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt);
				}
				else if (args[0].Length == 10 && !args[0][4].IsDigit())
				{
					fl = DateTime.TryParseExact(args[0], "yyyy.MM.dd", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt);
				}
				else
				{
					dt = DateTime.Parse(args[0]);
					fl = true;
				}

				if (fl)
				{
					return dt.ToString("dd.MM.yyyy");
				}

				return null;
			}
			catch {
				return null;
			}
		}

		public object DateTimeLoc(string arg) {
			var args = GetArgs(arg, null, true);

			string result = null;
			// Every code reads the current local clock; an unknown code leaves the result null.
			switch (args[0])
			{
				//полные дата-время LOCAL
				case "0":
					var r0 = DateTime.Now;
					// Uses the culture-default full date and time text, so its layout depends on
					// the current culture.
					result = r0.ToString();
					break;

					//дата, LOCAL
				case "1":
					var r1 = DateTime.Now;
					result = r1.ToString("dd.MM.yyyy");
					break;

					//время, LOCAL
				case "2":
					var r2 = DateTime.Now;
					result = r2.ToString("HH:mm:ss");
					break;

					//полная дата-время, LOCAL short
				case "3":
					var r3 = DateTime.Now;
					result = r3.ToString("yyyyMMddHHmmss");
					break;

					//дата, LOCAL short
				case "4":
					var r4 = DateTime.Now;
					result = r4.ToString("yyyyMMdd");
					break;

					//время, LOCAL short
				case "5":
					var r5 = DateTime.Now;
					result = r5.ToString("HHmmss");
					break;

					//дата, LOCAL
				case "6":
					var r6 = DateTime.Now;
					result = r6.ToString("ddMMyyyy");
					break;

					//время, LOCAL
				case "7":
					var r7 = DateTime.Now;
					result = r7.ToString("HH:mm:ss");
					if ((args.Count() > 1) && (args[1] != ":"))
						result = result.Replace(":", args[1]);
					break;

					//дата-время, UTC
				case "8":
					var r8 = DateTime.Now;
					// Converts to UTC; the output has no offset suffix, unlike code "9", which
					// keeps local time and appends the zone offset.
					r8 = r8.ToUniversalTime();
					result = r8.ToString("yyyy-MM-dd'T'HH:mm:ss");
					break;

					//дата-время, из machine timezone						
				case "9":
					result = DateTime.Now.ToString("yyyy-MM-dd'T'HH:mm:sszzz", B2Culture.ClientCulture);
					break;
			}
			return result;
		}

		public object DateInt(string arg) {
			var args = GetArgs(arg, null, true);

			if (args.Count() < 2)
				return null;

			const string dateFormat = "dd.MM.yyyy";

			DateTime dt;
			if (DateTime.TryParseExact(args[0], dateFormat, B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt)) {
				var day = dt.Day;
				var mn = dt.Month;
				var yr = dt.Year;

				// The selector picks one part, returned without padding: "0" gives the year, "1"
				// the month and "2" the day, e.g. "5" for May. Any other selector, or a date that
				// does not parse, gives null.
				if (args[1] == "0")
					return yr.ToString();

				if (args[1] == "1")
					return mn.ToString();

				if (args[1] == "2")
					return day.ToString();
			}

			return null;
		}

		public object DateRound(string arg) {
			var args = GetArgs(arg, null, true);

			if (string.IsNullOrWhiteSpace(args[0])) {
				return null;
			}

			const string dateFormat = "dd.MM.yyyy";
			DateTime dt;

			if (DateTime.TryParseExact(args[0], dateFormat, B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt)) {
				var day = dt.Day;
				var mn = dt.Month;
				var yr = dt.Year;

				// Flags are trimmed of '#' and upper-cased. An unrecognised flag leaves day, month
				// and year unchanged, so the input date comes back reformatted.
				var flag = args[1].Trim('#').ToUpper();
				DateTime dt2;
				switch (flag) {
					case "MD":
					case "МД":
						// Encodes month and day as one number, e.g. 25.03 gives "325"; this
						// returns early without building a date.
						return (mn * 100 + day).ToString();

					case "WD":
					case "РД":
						// Takes day, month and year from WorkDays.GetNextWorkDay, so the year can
						// change too.
						dt2 = WorkDays.GetNextWorkDay(dt);
						day = dt2.Day;
						mn = dt2.Month;
						yr = dt2.Year;
						break;

					case "HB":
						day = 1;
						mn = mn <= 6 ? 1 : 7;
						break;

					case "HE":
						// A half-year ends on 30 June or 31 December.
						day = mn <= 6 ? 30 : 31;
						mn = mn <= 6 ? 6 : 12;
						break;

					case "MB":
						day = 1;
						break;

					case "ME":
						// The last day of the month is the day before the first of the next month;
						// December rolls into January of the next year. For example, 10.02.2024
						// gives 29.
						day = new DateTime(mn == 12 ? yr + 1 : yr, mn % 12 + 1, 1).AddDays(-1).Day;
						break;

					case "QB":
						day = 1;
						mn = mn <= 3 ? 1 : (mn <= 6 ? 4 : (mn <= 9 ? 7 : 10));
						break;

					case "QE":
						// Quarter ends are fixed days: 31.03, 30.06, 30.09 and 31.12.
						day = mn <= 3 ? 31 : (mn <= 6 ? 30 : (mn <= 9 ? 30 : 31));
						mn = mn <= 3 ? 3 : (mn <= 6 ? 6 : (mn <= 9 ? 9 : 12));
						break;

					case "YB":
						dt = new DateTime(yr, 1, 1);
						return dt.ToString("dd.MM.yyyy");

					case "YE":
						dt = new DateTime(yr, 12, 31);
						return dt.ToString("dd.MM.yyyy");

				}

				dt = new DateTime(yr, mn, day);
				return dt.ToString(dateFormat);
			}

			return null;
		}

		public object DateAdd(string arg) {
			var args = GetArgs(arg, null, true);

			if (string.IsNullOrWhiteSpace(args[0])) {
				return null;
			}

			// Missing offsets are padded with "0", so DateAdd(date) returns the date unchanged.
			// The argument order is date, days, months, years.
			while (args.Count() < 4) {
				args.Add("0", ArgTypeEnum.All);
			}
			const string dateFormat = "dd.MM.yyyy";
			DateTime dt;

			if (DateTime.TryParseExact(args[0], dateFormat, B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt)) {
				var yearstoadd = Convert.ToInt32(args[3], B2Culture.ClientCulture);
				var monthstoadd = Convert.ToInt32(args[2], B2Culture.ClientCulture);
				var daystoadd = Convert.ToInt32(args[1], B2Culture.ClientCulture);

				// Years are applied first, then months, then days. AddMonths clamps to the month
				// end, so 31.01.2024 plus one month and one day gives 29.02.2024 and then
				// 01.03.2024.
				var d1 = dt.AddYears(yearstoadd);
				var d2 = d1.AddMonths(monthstoadd);
				var d3 = d2.AddDays(daystoadd);
				return d3.ToString(dateFormat);
			}
			return null;
		}

		public object CreateDate(string arg) {
			// Strips the surrounding parentheses before the text is split into arguments.
			var s = arg.Trim('(');
			arg = s.Trim(')');

			var args = GetArgs(arg, null, true);
			// Records the split arguments in Parameters, joined with " / ", before validation.
			Parameters = string.Join(" / ", args);

			if (args.Count() != 3 || string.IsNullOrWhiteSpace(args[0]) || string.IsNullOrWhiteSpace(args[1]) || string.IsNullOrWhiteSpace(args[2])) {
				return null;
			}

			int yy, mm, dd;
			// The order is year, month, day, each resolved through GetVal. Values that parse but
			// form no real date, such as month 13, make the DateTime constructor throw.
			if (int.TryParse(GetVal(args[0], true, ArgTypeEnum.All), out yy) && int.TryParse(GetVal(args[1], true, ArgTypeEnum.All), out mm) && int.TryParse(GetVal(args[2], true, ArgTypeEnum.All), out dd)) {
				var d = new DateTime(yy, mm, dd);
				return d.ToString("dd.MM.yyyy");
			}

			return null;
		}

		public object CheckRange(string arg) {
			var args = GetArgs(arg, "111100");
			if (string.IsNullOrWhiteSpace(args[0]) || string.IsNullOrWhiteSpace(args[1]) || string.IsNullOrWhiteSpace(args[2]) || string.IsNullOrWhiteSpace(args[3])) {
				return null;
			}

			decimal d1, d2, d3;
			if (decimal.TryParse(args[1], out d1) && decimal.TryParse(args[2], out d2) && decimal.TryParse(args[3], out d3)) {
				var res = false;
				// The mode sets which bounds are inclusive for d1 ? d2 ? d3: "1" both strict, "2"
				// inclusive low, "3" inclusive high, "4" both inclusive. For example, mode 2 with
				// 10, 10, 20 is inside.
				switch (args[0]) {
					case "1":
						res = d1 < d2 && d2 < d3;
						break;

					case "2":
						res = d1 <= d2 && d2 < d3;
						break;

					case "3":
						res = d1 < d2 && d2 <= d3;
						break;

					case "4":
						res = d1 <= d2 && d2 <= d3;
						break;
					default:
						return null;
				}

				// Inside the range the result is argument 4, otherwise argument 5; both are
				// resolved through GetVal2.
				if (!res) return GetVal2(args.GetArg(5), true);
				return GetVal2(args.GetArg(4), true);
			}

			return null;
		}

		// 20150210 Синтаксис IfEqualStr(AAA,BBB,CCC,DDD)
		public object IfEqualStr(string arg) {
			var args = GetArgs(arg, "1100");
			// The check looks at the start of the whole raw text, so it applies only when the
			// first argument itself begins with XXX or NN; that argument is then replaced by
			// Get_nn_xxx.
			if (arg.Trim('#').StartsWith("XXX")) {
				args[0] = Get_nn_xxx(false, true);
			}
			else if (arg.Trim('#').StartsWith("NN")) {
				args[0] = Get_nn_xxx(true, true);	
			}
			else {
				args[0] = GetVal(args[0], true, args[(short)0].ArgType);
			}

			// Compares the strings exactly; only the chosen branch is resolved.
			return args[0] == args[1] ? GetVal(args[2], true, args[(short)2].ArgType) : GetVal(args[3], true, args[(short)3].ArgType);
		}

		public object Decode(string arg) {
			var args = GetArgs(arg, "100000000000000000000000000000"); //30 args

			// After the subject, arguments come in key/value pairs, and the first key whose
			// resolved value equals the subject wins. For example, Decode(b, a, 1, b, 2, 0)
			// returns "2".
			for (var i = 1; i < args.Count() - 1; i += 2) {
				if (GetVal(args[i], true, ArgTypeEnum.All) == args[0]) {
					return GetVal(args[i + 1], true, args[(short)(i + 1)].ArgType); ;
				}
			}

			// An even count leaves one unpaired trailing argument, which serves as the default.
			// With an odd count and no match, the result is null.
			if (args.Count() % 2 == 0) {
				return GetVal(args[args.Count() - 1], true, args[(short)(args.Count() - 1)].ArgType);
			}

			return null;
		}

		public object IfEmpty(string arg) {
			var args = GetArgs(arg, "100", true);
			while (args.Count() < 3) {
				args.Add(null, ArgTypeEnum.All);
			}

			var isbearemptyorzero = false;
			if (string.IsNullOrWhiteSpace(args[0])) {
				if (args.Count() <= 2) return null;
				return GetVal(args[1], true, args[(short)1].ArgType);
			}

			decimal dd;
			// Any numeric zero, such as "0.00" or "-0", counts as empty, just like a blank value.
			if (decimal.TryParse(args[0], out dd) && Math.Abs(dd) == 0) {
				isbearemptyorzero = true;
			}

			if (isbearemptyorzero) {
				return GetVal(args[1], true, args[(short)1].ArgType);
			}
			if (args.Count() <= 2) return null;
			return GetVal(args[2], true, args[(short)2].ArgType);
		}

		public object IfNotLess(string arg) {
			var args = GetArgs(arg, "1100");
			ReplaceToZero(args, new List<int> { 0, 1 });

			// Supplies an empty else-branch when only three arguments are given.
			if (args.Count() < 4) args.Add("", ArgTypeEnum.All);

			decimal d1, d2;
			// Both values are compared as numbers first; only if that fails are they tried as
			// dd.MM.yyyy dates. Mixed or unparsable values give null.
			if (decimal.TryParse(args[0], out d1) && decimal.TryParse(args[1], out d2)) {
				return d1 >= d2 ? GetVal(args[2], true, args[(short)2].ArgType) : GetVal(args[3], true, args[(short)3].ArgType);
			}

			DateTime dt1, dt2;
			if (DateTime.TryParseExact(args[0], "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt1) && DateTime.TryParseExact(args[1], "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt2)) {
				return dt1 >= dt2 ? GetVal(args[2], true, args[(short)2].ArgType) : GetVal(args[3], true, args[(short)3].ArgType);
			}
			return null;
		}
		public object IfNotMore(string arg)
		{
			var args = GetArgs(arg, "1100");
			ReplaceToZero(args, new List<int> { 0, 1 });

			if (args.Count() < 4) args.Add("", ArgTypeEnum.All);

			decimal d1, d2;
			if (decimal.TryParse(args[0], out d1) && decimal.TryParse(args[1], out d2))
			{
				return d1 <= d2 ? GetVal(args[2], true, args[(short)2].ArgType) : GetVal(args[3], true, args[(short)3].ArgType);
			}

			DateTime dt1, dt2;
			if (DateTime.TryParseExact(args[0], "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt1) && DateTime.TryParseExact(args[1], "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt2))
			{
				return dt1 <= dt2 ? GetVal(args[2], true, args[(short)2].ArgType) : GetVal(args[3], true, args[(short)3].ArgType);
			}
			return null;
		}
		public object IfLess(string arg)
		{
			var args = GetArgs(arg, "1100");
			ReplaceToZero(args, new List<int> { 0, 1 });

			if (args.Count() < 4) args.Add("", ArgTypeEnum.All);

			decimal d1, d2;
			if (decimal.TryParse(args[0], out d1) && decimal.TryParse(args[1], out d2))
			{
				return d1 < d2 ? GetVal(args[2], true, args[(short)2].ArgType) : GetVal(args[3], true, args[(short)3].ArgType);
			}

			DateTime dt1, dt2;
			if (DateTime.TryParseExact(args[0], "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt1) && DateTime.TryParseExact(args[1], "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt2))
			{
				return dt1 < dt2 ? GetVal(args[2], true, args[(short)2].ArgType) : GetVal(args[3], true, args[(short)3].ArgType);
			}
			return null;
		}
		public object IfMore(string arg)
		{
			var args = GetArgs(arg, "1100");
			ReplaceToZero(args, new List<int> { 0, 1 });

			if (args.Count() < 4) args.Add("", ArgTypeEnum.All);

			decimal d1, d2;
			if (decimal.TryParse(args[0], out d1) && decimal.TryParse(args[1], out d2))
			{
				return d1 > d2 ? GetVal(args[2], true, args[(short)2].ArgType) : GetVal(args[3], true, args[(short)3].ArgType);
			}

			// Trims each side to ten characters so date-time text compares by date alone, e.g.
			// "05.03.2024 12:00:00" becomes "05.03.2024".
			if (args[0].Length > 10)
				args[0] = args[0].Substring(0, 10);
			if (args[1].Length > 10)
				args[1] = args[1].Substring(0, 10);

			DateTime dt1, dt2;
			if (DateTime.TryParseExact(args[0], "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt1) && DateTime.TryParseExact(args[1], "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt2))
			{
				return dt1 > dt2 ? GetVal(args[2], true, args[(short)2].ArgType) : GetVal(args[3], true, args[(short)3].ArgType);
			}
			return null;
		}

		public object IfEqual(string arg)
		{
			var args = GetArgs(arg, "1100");
			var res = false;
			ReplaceToZero(args, new List<int> { 0, 1 });

			if (args.Count() < 4) args.Add(null, ArgTypeEnum.All);

			if (!string.IsNullOrWhiteSpace(args[0]))
			{
				if (args[0] == "NN")
				{
					args[0] = Get_nn_xxx(true, true);
				}
				else if (args[0] == "XXX")
				{
					args[0] = Get_nn_xxx(false, true);
				}
			}

			var vals = args[1];

			// The second argument is a comma list of candidates; each is either a single value or
			// a "low-high" range, and the loop stops at the first match.
			foreach (var v in vals.Split(',').ToList())
			{
				if (v.IndexOf("-", StringComparison.Ordinal) == -1)
				{
					decimal d1, d2;
					if (decimal.TryParse(args[0].Trim('#'), out d1))
					{
						if (decimal.TryParse(v.Trim('#'), out d2))
						{
							// Numbers are compared by absolute value, so "-5" matches "5".
							res = Math.Abs(d1) == Math.Abs(d2);
							// Jumping to ende skips the date and string checks for this candidate
							// once a numeric result is known.
							goto ende;
						}
					}

					DateTime dt1, dt2;
					if (DateTime.TryParseExact(args[0].Trim('#'), "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt1))
					{
						if (DateTime.TryParseExact(v.Trim('#'), "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt2))
						{
							res = dt1 == dt2;
							goto ende;
						}
					}
					// When neither value parses as a number or date, exact string equality
					// decides.
					res = args[0] == v;
				}
				else
				{
					var range = v.Split('-').ToList();

					decimal d1, d2, d3;
					if (decimal.TryParse(args[0].Trim('#'), out d1))
					{
						if (decimal.TryParse(range[1].Trim('#'), out d2))
						{
							if (decimal.TryParse(range[0].Trim('#'), out d3))
							{
								// range[0] is the lower bound and range[1] the upper bound, both
								// inclusive, e.g. 7 is inside "5-10".
								res = d1 <= d2 && d1 >= d3;
								goto ende;
							}
						}
					}

					DateTime dt1, dt2, dt3;
					if (DateTime.TryParseExact(args[0].Trim('#'), "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt1))
					{
						if (DateTime.TryParseExact(range[1].Trim('#'), "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt2))
						{
							if (DateTime.TryParseExact(range[0].Trim('#'), "dd.MM.yyyy", B2Culture.ClientCulture, System.Globalization.DateTimeStyles.None, out dt3))
							{
								res = dt1 <= dt2 && dt1 >= dt3;
							}
						}
					}
				}

			ende:
				if (res) break;
			}

			if (res) return GetVal(args[2], true, args[(short)2].ArgType);
			// On a miss, a count other than four after padding gives an empty string instead of an
			// else-branch.
			if (args.Count() != 4) return "";
			return GetVal(args[3], true, args[(short)3].ArgType);
		}

		public object Mod(string arg)
		{
			var args = GetArgs(arg);
			// A zero or missing divisor gives null instead of a division error.
			if (args.Count() < 2 || args[1] == "0") return null;

			int a, b;
			if (int.TryParse(args[0], out a) && int.TryParse(args[1], out b) && b != 0)
			{
				// The C# remainder takes the sign of the dividend, e.g. -7 mod 3 gives "-1".
				return (a % b).ToString();
			}

			return null;
		}

		public object VulgarFraction(string arg)
		{
			var args = GetArgs(arg);
			if (string.IsNullOrWhiteSpace(args[0])) return null;
			// Text without a slash gives an empty string, while blank text gives null.
			if (!args[0].Contains("/")) return "";

			var vals = args[0].Split('/');
			decimal d1, d2;
			// Only the first two slash-separated parts are used, e.g. "3/4" gives "0.75", and
			// "1/2/3" is read as 1/2.
			if (decimal.TryParse(vals[0], out d1) && decimal.TryParse(vals[1], out d2))
			{
				if (Math.Abs(d2) == 0) return "";
				return (d1 / d2).ToString();
			}
			return "";
		}

		public object Int(string arg)
		{
			var args = GetArgs(arg);
			ReplaceToZero(args, new List<int> { 0 });

			decimal d;
			if (decimal.TryParse(args[0], out d))
			{
				// Math.Floor rounds toward negative infinity, so -2.5 gives -3; the result is a
				// decimal, not a string.
				return Math.Floor(d);
			}

			return null;
		}

		public object Abs(string arg)
		{
			var args = GetArgs(arg);
			ReplaceToZero(args, new List<int> { 0 });

			decimal d;
			if (decimal.TryParse(args[0], out d))
			{
				// Returns the absolute value as a decimal; input that is not numeric gives null.
				return Math.Abs(d);
			}

			return null;
		}
	}
}
