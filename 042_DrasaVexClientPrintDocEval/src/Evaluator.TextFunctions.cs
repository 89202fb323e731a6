/*
 * Turns comma-separated parameter strings into formatted text for print documents. Each handler
 * splits its arguments with Razbor and evaluates the pieces through EvalExpression. The handlers
 * cover a day count shown as months and days, a substring position or extraction, an address
 * assembled from evaluated parts chosen by address kind, and a number rounded to a fixed count of
 * decimals.
 */
using System; 
using System.Windows.Forms;
using System.Xml.XPath;

using Microsoft.VisualBasic;
using DrasaVex.Client.PrintDoc;
using RENBERIO.SysLib.Lib2;

namespace DrasaVex.Client.PrintDoc.Eval
{
public partial class Evaluator
{
	/// <summary>
	/// Counts 30-day months, so 75 gives "2 мес. 15 дн.", 20 gives "20 дн." and anything under 1
	/// gives "0 дн."; empty Params gives "".
	/// </summary>
	private string EvalPenka(string Params) {
		double months; 
		int days; 
		dynamic value; 
		string result = "";
		if (!string.IsNullOrEmpty(Params)) {
			value = Params;
			value = EvalExpression(Params);
			if (value is string) {
				value = Convert.ToDouble(value);
			}
			if (!RENBERIO.SysLib.Lib2._Lib2.vEmpty(value) && !(value is string)) {
				result = "0 дн.";
				if (!(value < 1)) {
					months = Math.Truncate((double)value / 30);
					days = (int)(value - (30 * months));
					if (months == 0) {
						result = days.ToString() + " дн.";
					}
					else {
						result = months.ToString() + " мес. " + days.ToString() + " дн.";
					}
				}
			}
		}
		return result;
	}
	
	/// <summary>
	/// With one argument pair, returns the 1-based position of search in text, or 0 if absent. A
	/// third argument instead returns the text between matches.
	/// </summary>
	private object EvalInstr(ref string Params) {
		dynamic result; 
		string search, text, separator; 
		Razbor(Params, out text, out separator, out search, ",");
		string countExpr;
		Razbor(search, out search, out separator, out countExpr, ",");
		text = this.EvalExpression(text); 
		search = this.EvalExpression(search);
		result = Strings.InStr(1, text, search, CompareMethod.Binary);

		if (null != countExpr && countExpr.Length > 0) {
			int position, skip; 
			position = Convert.ToInt32(result);
			result = text; 
			skip = (int)this.EvalExpression(countExpr);
			// Each pass cuts the text just after the first character of the current match. For
			// example, "a,b,c" with search "," and count 1 cuts to "b,c", then returns "b". A
			// negative count returns the whole text. A count larger than the matches returns "".
			while(true) {
				if (0 == position) {
					if (skip > 0) result = "";
					break;
				}
				if (skip < 0) break;
				if (skip == 0) {result = Strings.Left(result, position - 1); break; }
				result = Strings.Mid(result, position + 1); 
				skip--;
				position = Strings.InStr(1, result, search, CompareMethod.Binary);
			}
		}
		return result;        
	}
	
	private object EvalAdres(string Params) {
		string rest, separator, kind, part;
		int index;
		string previous = "";
		string result = "";
		index = 1; 
		Razbor(Params, out part, out separator, out rest, new string[] { ",", ";" });
		// Bare names are read as XML keys. The first one decides the address kind, which controls
		// how the later items are combined.
		if (Strings.Left(part, 4) != "XML:") {
			part = "XML:Key:" + part;
		}
		part = this.EvalExpression(part);
		if (part == "ИНОСТРАННЫЙ") {
			kind = "и";
		} else if (part == "НЕСТРУКТУРИРОВАННЫЙ") {
			kind = "н";
		} else if (part == "РОССИЙСКИЙ") {
			kind = "ф";
		} else {
			kind = "н";
		}
		// Items are counted from 2. Only items longer than 10 characters are evaluated, while
		// shorter ones are used as literal text.
		while (rest != "") {
			index++;
			Razbor(rest, out part, out separator, out rest, new string[] { ",", ";" });
			if (part.Length > 10) {
				if (Strings.Left(part, 4) != "XML:") {
					part = "XML:Key:" + part;
				}
				part = this.EvalExpression(part);
			}
			if (kind == "н") {
				// Unstructured or unknown kinds return item 5 alone.
				if (index == 5) {
					result = part;
					break;
				}
			}
			if (kind == "и") {
				// Foreign addresses join items 2 to 4 with commas.
				if (index > 2) {
					result = result + ",";
				}
				if (index < 5) {
					result = result + part;
				}
				if (index == 4) {
					break;
				}
			}
			if (kind == "ф") {
				// Russian addresses use items from 6 on. An even index adds a comma before the
				// item. An odd index adds a space only between two non-empty items, so the items
				// pair up as 6+7, 8+9 and so on.
				if (index > 6) {
					if (index % 2 == 0) {
						result = result + ",";
					} else if (part.Length > 0 && previous.Length > 0) {
						result = result + " ";
					}
				}
				if (index > 5) {
					result = result + part;
				}
				previous = part;
			}
		}
		return result;
	}
	
	private string EvalTokop(string Params) {
		string result, valueExpr, separator, precisionExpr;
		int digits, precision; 
		string formatted; 
		int pos, markPos; 
		string ch; 
		decimal number;

		Razbor(Params, out valueExpr, out separator, out precisionExpr, new string[] { ",", ";" });
		formatted = " ";
		// A negative precision keeps the same digit count but puts a line break before the decimal
		// point.
		if (precisionExpr == "") {
			precision = 0;
		} else {
			precision = (int)this.EvalExpression(precisionExpr);
		}
		digits = Math.Abs(precision);
		result = Convert.ToString(this.EvalExpression(valueExpr));
		if (result != "---") {
			if (result.Length == 0) {
				if (digits > 0) {
					result = "0." + new string('0', digits);
				}
			} else {
				// When the culture writes "0.5", the library formatter is used. Otherwise the
				// value is rounded by hand on its string form.
				if (0.5.ToString() == "0.5") {
					formatted = RENBERIO.SysLib.Lib2._Lib2.ToStr((object)result, (object)digits);
				} else {
					formatted = result; 
					markPos = 0; 
					// Records the last character, other than '-', that either BadCompareStrings
					// test flags, and treats it as the decimal separator.
					for (pos = 1; pos <= formatted.Length; pos++) {
						ch = Strings.Mid(formatted, pos, 1);
						if (BadCompareStrings(ch, "<", "0") || BadCompareStrings(ch, ">", "9")) {
							if (!(ch == "-")) {
								markPos = pos;
							}
						}
					}
					if (markPos == 0) {
						if (digits > 0) {
							formatted = formatted + "." + new string('0', digits);
						}
					} else {
						// The zero padding ensures the first dropped digit and the kept decimals
						// exist even when the value has fewer decimals.
						formatted = formatted + "000000000000000";
						ch = Strings.Mid(formatted, markPos + digits + 1, 1);
						formatted = Strings.Left(formatted, markPos - 1) + ((digits > 0) ? (Strings.Mid(formatted, markPos + 1, digits)) : (""));
						
						// Rounds half away from zero on the first dropped digit by adding 1 (-1 for
						// a negative value) to the digits joined without the separator, kept at least
						// digits + 1 long. For example, "2,345" with 2 decimals becomes 234, then 235,
						// then "2.35".
						if (BadCompareStrings(ch, ">", "4")) {
							number = Convert.ToDecimal(formatted);
							formatted = (number + ((Strings.Left(formatted, 1) == "-") ? -1 : 1)).ToString(new string('0', digits + 1));
						}
						pos = formatted.Length;
						if (digits > 0) {
							formatted = Strings.Left(formatted, pos - digits) + "." + Strings.Mid(formatted, pos - digits + 1);
						}
						// A value under 1 that loses its integer digits gets a leading "0".
						if (Strings.Left(formatted, 1) == ".") {
							formatted = "0" + formatted;
						}
					}
				}
				result = formatted;
				if (precision < 0) {
					result = Strings.Left(formatted, formatted.Length - digits - 1) + '\n' + "." + Strings.Right(formatted, digits);
				}
			}
		}
		// Turns "-.5" into "-0.5".
		if (Strings.InStr(1, result, "-.", CompareMethod.Binary) > 0) {
			precision = Strings.InStr(1, result, ".", CompareMethod.Binary);
			result = Strings.Left(result, precision - 1) + "0" + Strings.Mid(result, precision);
		}
		return result;
	}
}
}
