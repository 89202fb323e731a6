/*
 * Translates English schema-validator messages into Russian by running a fixed, ordered list of
 * regular expressions over the text, each applied to the output of the previous one. Some patterns
 * have a named group t that captures an XML type name. Before such a pattern rewrites the
 * sentence, each captured type is replaced in place by a Russian description from a
 * case-insensitive type table. The static constructor compiles both tables once and skips their
 * empty rows.
 */
using System;
using System.Text.RegularExpressions;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.CoreLib;



namespace DrasaVex.Client.Main.Export {
public static class VsaxMessagesTranslator {
  
  /// <summary>
  /// One compiled pattern with its replacement template. NeedsTypeReplace marks patterns whose t
  /// group must be translated first.
  /// </summary>
  private class SimpleReplace {
    public Regex Find;
    public string Replace;
    public bool NeedsTypeReplace;
  }

  private const string cStdSchema = "http://www.w3.org/2001/XMLSchema";
  private static string[,] fReplaceStringsList;
  private static List<SimpleReplace> fSimpleReplaces;
  private static string[,] fTypesReplaceList;
  private static Dictionary<string, string> fTypesReplaces;

  static VsaxMessagesTranslator() {
    // Rows are applied from top to bottom, so a later row sees text that earlier rows have already
    // rewritten.
    fReplaceStringsList = new[,]{
      {"The (?<n>'.+?') attribute is invalid",          "Ошибка в атрибуте ${n}"},
      {"The (?<n>'.+?') element is invalid",            "Ошибочный тэг ${n}"},
      {"The (?<n>'.+?') attribute is not declared",     "Атрибут ${n} не входит в описание формата"},
      {"The required attribute (?<n>'.+?') is missing", "Отсутствует обязательный атрибут ${n}"},
      {"The value (?<n>'.+?') is invalid according to its datatype (?<t>'.+?')", 
                                                        "Значение ${n} не соответствует типу ${t}"},
      {"The value '' is invalid according to its datatype (?<t>'.+?')",          
                                                        "Пустое значение в данном контексте не является допустимым для типа ${t}"},
      {"The actual length is not equal to the specified length", 
                                                        "Количество символов должно в точности совпадать с требуемым"},
      {"The element (?<n>'.+?') has invalid child element (?<m>'.+?')", 
                                                        "Тэг ${n} содержит неверный дочерний тэг ${m}"},
      {"List of possible elements expected\\:",         "Список допустимых тэгов:"},
      {"The string (?<n>'.+?') is not a valid (?<t>.+?) value\\.", 
                                                        "Строка ${n} не является допустимой для типа ${t}."},
      {"The string '' is not a valid (?<t>.+?) value\\.", 
                                                        "Пустая строка в данном контексте не является допустимым значением для типа ${t}."},
      {"The element (?<n>'.+?') has incomplete content", "Тэг ${n} имеет неполное содержимое"},
      {"The element (?<n>'.+?') cannot contain text",   "Тэг ${n} не может содержать текст"},
      // Additional:
      {" in namespace ",      " из пространства имён "},
      {"The Enumeration constraint failed",  "Значение не входит в список допустимых значений" },
      {"The TotalDigits constraint failed",  "Неверное количество цифр" },
      {"The FractionDigits constraint failed",  "Неверное количество цифр после запятой" },
      {"The MaxExclusive constraint failed",  "Значение превышает или равно максимально допустимому для данной величины" },
      {"The MaxInclusive constraint failed",  "Значение превышает максимально допустимое для данной величины" },
      {"The MinExclusive constraint failed",  "Значение меньше или равно минимально допустимому для данной величины" },
      {"The MinInclusive constraint failed",  "Значение меньше минимально допустимого для данной величины" },
      {"The actual length is greater than the MaxLength value",  "Количество символов превышает максимально допустимое для данной величины" },
      {"The actual length is less than the MinLength value",     "Количество символов меньше минимально допустимого для данной величины" },
      {"The Pattern constraint failed",
                                               "Значение не соответствует допустимому шаблону" },
      {"", "" },
      {"", "" },
      {"", "" },
      {"", "" },
      {"", "" },
    };

    fTypesReplaceList = new[,]{
      {"Decimal", "Числовое значение" },
      {"String", "Строка" },
      {"byte", "8-битное целое число" },
      {"int", "32-битное целое число" },
      {"integer", "Целое число" },
      {"long", "64-битное целое число" },
      {"negativeInteger", "Отрицательное целое число" },
      {"nonNegativeInteger", "Неотрицательное целое число" },
      {"nonPositiveInteger", "Неположительное целое число" },
      {"positiveInteger", "Положительное целое число" },
      {"short", "16-битное целое число" },
      {"unsignedLong", "Беззнаковое 64-битное целое число" },
      {"unsignedInt", "Беззнаковое 32-битное целое число" },
      {"unsignedShort", "Беззнаковое 16-битное целое число" },
      {"unsignedByte", "Беззнаковое 8-битное целое число" },
      {"date", "Дата" },
      {"dateTime", "Дата и время" },
      {"duration", "Временной интервал" },
      {"gDay", "День" },
      {"gMonth", "Месяц" },
      {"gYear", "Год" },
      {"gMonthDay", "Месяц и день" },
      {"gYearMonth", "Год и месяц" },
      {"time", "Время" },
      {"", "" },
      {"", "" },
      {"", "" },
    };

    int cnt = fReplaceStringsList.GetLength(0);
    fSimpleReplaces = new List<SimpleReplace>(cnt);
    for (int i = 0; i < cnt; i++) {
      string find = fReplaceStringsList[i, 0];
      if (find.IsNullOrEmpty()) continue;
      // ExplicitCapture keeps only the named groups n, m and t, which the templates refer to by
      // name. IgnoreCase and CultureInvariant make matching independent of letter case and of the
      // current culture.
      var findRx = new Regex(fReplaceStringsList[i, 0], RegexOptions.IgnoreCase
        | RegexOptions.ExplicitCapture | RegexOptions.Compiled | RegexOptions.CultureInvariant);
      var r = new SimpleReplace();
      r.Find = findRx;
      r.Replace = fReplaceStringsList[i, 1];
      // Decided by the literal group name in the pattern text.
      if (find.IndexOf("?<t>") >= 0) {
        r.NeedsTypeReplace = true;
      }
      fSimpleReplaces.Add(r);
    }


    cnt = fTypesReplaceList.GetLength(0);
    // Keys are compared ignoring case, so Add throws if two rows differ only in letter case.
    fTypesReplaces = new Dictionary<string, string>(StringComparer.InvariantCultureIgnoreCase);
    for (int i = 0; i < cnt; i++) {
      if (fTypesReplaceList[i,0].IsNullOrEmpty()) continue;
      fTypesReplaces.Add(fTypesReplaceList[i, 0], fTypesReplaceList[i, 1]);
    }

  }

  /// <summary>
  /// Returns a translated type description with the original surrounding quotes restored, or the
  /// input unchanged when the name is not in the table; rChanged tells the caller which happened.
  /// </summary>
  private static string TranslateTypeName(string aText, out bool rChanged) {
    string s = aText;
    int quoteL = 0;
    int quoteR = 0;
    bool stdChanged = false;
    rChanged = false;
    if (aText.IsNullOrEmpty()) return s;
    // One leading and one trailing quote mark are removed only when the text is longer than two
    // characters, so '' stays as it is. The two ends are recorded separately and each is restored
    // as it was found.
    if (s.Length > 2) {
      if (s.StartsWith("'")) {
        s = s.Substring(1);
        quoteL = 1;
      } else if (s.StartsWith("\"")) {
        s = s.Substring(1);
        quoteL = 2;
      }
      if (s.EndsWith("'")) {
        s = s.Substring(0, s.Length - 1);
        quoteR = 1;
      } else if (s.EndsWith("\"")) {
        s = s.Substring(0, s.Length - 1);
        quoteR = 2;
      }
    }
    // The standard schema namespace followed by a colon is removed, ignoring case, before the
    // lookup. When the lookup succeeds, the prefix is written back inside the parentheses in its
    // fixed spelling.
    if (s.StartsWith(cStdSchema+":", StringComparison.InvariantCultureIgnoreCase)) {
      stdChanged = true;
      s = s.Substring(cStdSchema.Length + 1);
    }
    string tr;
    if (fTypesReplaces.TryGetValue(s, out tr)) {
      // For the text 'int' the result is '32-битное целое число (int)'. With the namespace prefix,
      // the parentheses hold the prefixed name.
      s = tr + " (" + (stdChanged ? "http://www.w3.org/2001/XMLSchema:" : "") + s + ")";
      rChanged = true;
    }
    if (rChanged) {
      if (quoteL == 1) {
        s = "'" + s;
      } else if (quoteL == 2) {
        s = "\"" + s;
      }
      if (quoteR == 1) {
        s = s + "'";
      } else if (quoteR == 2) {
        s = s + "\"";
      }
      return s;
    } else {
      return aText;
    }
  }
  
  /// <summary>
  /// Null input makes the regex calls throw ArgumentNullException. Type groups are translated
  /// before the pattern's own replacement, so ${t} in the template picks up the Russian
  /// description.
  /// </summary>
  public static string Translate(string aText) {
    string s = aText;
    foreach (var r in fSimpleReplaces) {
      if (r.NeedsTypeReplace) {
        var ms = r.Find.Matches(s);
        int cnt = ms.Count;
        // Matches are taken from the text before any change and edited from last to first. Each
        // replacement changes the text only after the match being edited, so the indexes of
        // earlier matches stay valid.
        for (int i = cnt - 1; i >= 0; i--) {
          Match m1 = ms[i];
          Group gT = m1.Groups["t"];
          if (gT.Success) {
            bool changed;
            string sT = TranslateTypeName(s.Substring(gT.Index, gT.Length), out changed);
            if (changed) {
              s = s.ReplaceRange(sT, gT.Index, gT.Length);
            }
          }
        }
      }
      // Runs for every pattern, including the type patterns, and works on the text after the type
      // names were replaced.
      s = r.Find.Replace(s, r.Replace);
    }
    return s;
  }

}

}
