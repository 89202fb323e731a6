/*
 * Implements a group of built-in functions for the expression evaluator: text padding, substring
 * replacement with word wrapping, integer conversion, page number lookup, repetition, null
 * substitution, transliteration and text hybridization. Most methods get the raw argument text of
 * the call and peel it apart with chained Razbor calls, where each call's remainder feeds the next
 * split. The pieces are evaluated with EvalExpression, then either formatted here or passed to
 * Lib2 helpers. Missing required arguments are reported through DoError.
 */
using System;
using Microsoft.VisualBasic;
using Lib2 = RENBERIO.SysLib.Lib2._Lib2;


namespace DrasaVex.Client.PrintDoc.Eval
{
  public partial class Evaluator
  {
    /// <summary>
    /// Takes a value, an integer-part width l1 and a fraction-part width l2, and returns one padded
    /// part of the value's decimal string. When l1 is positive it returns the integer part,
    /// otherwise the fractional part. A part already longer than its width is returned unchanged,
    /// without truncation.
    /// </summary>
    private object EvalMantis(string Params)
    {

      object EvalMantis;

      var v1 = "";
      var space = "";
      var v2 = "";
      var v3 = "";

      // The second split is applied to the remainder of the first, so Params yields three argument
      // texts: value, l1 and l2.
      Razbor(Params, out v1, out space, out v2);
      Razbor(v2, out v2, out space, out v3);

      v1 = Convert.ToString(EvalExpression(v1));
      var l1 = (int)EvalExpression(v2);
      var l2 = (int)EvalExpression(v3);

      if (string.IsNullOrEmpty(v1) || (v1.Length == 0))
      {
        // With an empty value, the result is a dash placeholder as wide as both parts together,
        // e.g. l1=3 and l2=2 give "-----".
        EvalMantis = Strings.Replace(new string(' ', l1 + l2), " ", "-", 1, -1, CompareMethod.Binary);
      }
      else
      {
        // Splits the value text at the decimal separator, accepting either '.' or ',', into the
        // integer part v2 and the fraction v3.
        Razbor(v1, out v2, out space, out v3, ".", ",");
        if (l1 > 0)
        {
          // Выравнивание справа
          EvalMantis = v2;
          var ln = v2.Length;
          if (ln < l1)
          {
            // Pads on the left, e.g. "123.45" with l1=6 gives "   123".
            EvalMantis = new string(' ', l1 - ln) + v2;
          }
        }
        else
        {
          // Выравнивание слева
          EvalMantis = v3;
          var ln = v3.Length;
          if (ln < l2)
          {
            // Pads on the right, e.g. "123.45" with l1=0 and l2=4 gives "45  ".
            EvalMantis = v3 + new string(' ', l2 - ln);
          }
        }
      }

      return EvalMantis;

    }
    private object EvalRepla(string Params)
    {

      //  RepLa(<строка>,<искомая подстрока>,<подстрока для замены>,[<количесво замен>])


      object EvalRepla;

      var v1 = "";
      var space = "";
      var v2 = "";
      var v3 = "";

      Razbor(Params, out v1, out space, out v2);


      Razbor(v2, out v2, out space, out v3);

      string slr = "";

      Razbor(v3, out v3, out space, out slr);

      // Only the source string is evaluated; the search and replacement arguments are used as
      // literal text.
      v1 = (string)EvalExpression(v1);


      if (string.IsNullOrEmpty(v1) || (v1.Length == 0))
      {
        EvalRepla = "";
      }
      else
      {
        // An argument starting with "z" stands for a comma, which cannot be written directly
        // because it separates arguments; as replacement it becomes comma plus space.
        if (Strings.Left(v2, 1) == "z")
        {
          v2 = ",";
        }
        if (Strings.Left(v3, 1) == "z")
        {
          v3 = ", ";
        }
        int c;

        if (slr == "")
        {
          // A count of -1 tells Strings.Replace to replace every occurrence.
          c = -1;
        }
        else
        {
          c = Convert.ToInt32(slr);
        }

        EvalRepla = Strings.Replace(v1, v2, v3, 1, c, CompareMethod.Binary);

        // A count above 9 also serves as a line width: any run without spaces longer than c gets a
        // space inserted every c characters. The same number also limits how many replacements
        // were made.
        if (c > 9)
        {
          // выравнивание 
          v1 = (string)EvalRepla;
          v2 = (string)EvalRepla;
          var start = 0;
          var next = Strings.InStr(2, v2, " ", CompareMethod.Binary);


          // Positions are 1-based InStr results and start marks the last break. Example with c=10
          // and "abcdefghijklmn", which has no spaces: next becomes 14, which exceeds c, so the
          // text becomes "abcdefghij klmn", next becomes 12, and the loop ends because only 3
          // characters remain.
          while ((v2.Length - start) > c)
          {
            if ((next - start) > c)
            {
              v2 = Strings.Left(v2, start + c) + " " + Strings.Mid(v2, start + c + 1);
              next = start + c + 2;
            }
            start = next;
            next = Strings.InStr(next + 1, v2, " ", CompareMethod.Binary);
            if (next == 0)
            {
              next = v2.Length;
            }
          }
          EvalRepla = v2;
        }
      }

      return EvalRepla;
    }
    private object EvalToInt(ref string aParams)
    {

      // ToInt(<выражение приводимое к типу int>[,<число показываемое если выражение равно null>])

      string v1;
      var aDefValue = "";
      string s2 = "";
      string aRest;

      // The optional second argument is only split off when text follows the first one.
      Razbor(aParams, out v1, out s2, out aRest);
      if (aRest != "") // параметры задания значения по умлочанию
      {
        Razbor(aRest, out aDefValue, out s2, out aRest);
      }

      var x = EvalExpression(v1);

      int DefValue;

      if (Strings.Trim(aDefValue) != "")
      {
        // The default expression is itself converted with 0 as fallback, so an unconvertible
        // default acts as 0.
        DefValue = Lib2.ToIntDef(EvalExpression(aDefValue),0);
      }
      else
      {
        DefValue = 0;
      }

      // Возвращем результат работы функции
      return Lib2.ToIntDef(x, DefValue);
    }


    /// <summary>
    /// Ignores its arguments and asks the bt callback for the "PageNo2" value by reference. DoError
    /// is raised when bt is missing or the lookup fails, and the result is lValue converted with 0
    /// as fallback.
    /// </summary>
    private object EvalPageNo2(ref string aParams)
    {
      object lValue = null;
      if (bt != null)
      {
        if (!bt("PageNo2", ref lValue))
        {
          DoError("Не удалось определить значение PageNo2().", "EvalPageNo2()");
        }
      }
      else
      {
        DoError("Не найдена переменная PageNo2().", "EvalPageNo2()");
      }

      return Lib2.ToIntDef(lValue, 0);
    }


    private object EvalRepeat(ref string aParams)
    {
      //  Repeat(слово|идентификатор;число)
      //  Также Repeat(слово|идентификатор;=переменная)      


      string aParams2;
      string aDelim;

      // Определяем количество символов
      string aParams1;
      int c;
      // The text argument and the count may be separated by ',' or ';'. An empty count means 0.
      Razbor(aParams, out aParams1, out aDelim, out aParams2, ",", ";");
      if (aParams2 == "")
      {
        c = 0;
      }
      else
      {
        c = (int)EvalExpression(aParams2);
      }

      var l = "";

      // The text expression is evaluated only when the count is positive, so a count of 0 or less
      // returns "" without evaluating it. For example, "ab" with 3 gives "ababab".
      if (c > 0)
      {
        aParams1 = (string)EvalExpression(aParams1);
        int i;
        for (i = 1; i <= c; i++)
        {
          l = l + aParams1;
        }
      }

      return l;
    }

    private object EvalInsertSpacesInText(ref string aParams)
    {
      // InsertSpacesInText ( string str, int lineWidth, int symbolWidth) 
      // функция вставляет пробелы между словами в строке так, чтобы каждый счимвол строки попал в колонку. 

      string sParam1, sParam2, sParam3, sEval1, sEval2, sEvalResult;
      int cEval1, cEval3;

      // Splits the three arguments at ',' or ';'. sEvalResult only receives the separators and is
      // not used as a result.
      Razbor(aParams, out sParam1, out sEvalResult, out sEval2, ",", ";");
      Razbor(sEval2, out sParam2, out sEvalResult, out sParam3, ",", ";");

      if (sParam1.Equals(""))
      {
        DoError(@"В функции ""InsertSpacesInText("" отсутствует 1-ый параметр", "");
      }
      if (sParam2.Equals(""))
      {
        DoError(@"В функции ""InsertSpacesInText("" отсутствует 2-ой параметр", "");
      }
      if (sParam2.Equals(""))
      {
        DoError(@"В функции ""InsertSpacesInText("" отсутствует 3-ой параметр", "");
      }

      sEval1 = (string)EvalExpression(sParam1);
      cEval1 = (int)EvalExpression(sParam2);
      cEval3 = (int)EvalExpression(sParam3);

      return Lib2.InsertSpacesInText(sEval1, cEval1, cEval3);
    }

    private object EvalNVL(ref string aParams)
    {
      // NVL(<выражение>;<выражение вторичного вычисления>[;<выражение приводимое к типу bool>])

      object lRetValue; // Возвращаем в результате исполнения функции 
      string lParam1, lParam2, lParam3; // Строки выражений получаемые в результате разбора
      string lSEval1; // Выражение для получения результирующего значения
      object lValEval; // Значение полученное в результате вычисления
      object lValSecEval; // Значение полученное в результате вторичного вычисления
      bool lValBoolCheck; //  Значение полученное в результате выполнения выражения контроля первичного вычисления

      Razbor(aParams, out lParam1, out lSEval1, out lParam2, ",", ";");
      // The optional third argument is split off the remainder. Without it, the flag passed to
      // Lib2.NVL is false.
      Razbor(lParam2, out lParam2, out lSEval1, out lParam3, ",", ";");

      if (lParam1 == "")
      {
        DoError(@"В функции ""NVL("" отсутствует 1-ый параметр", "");
      }
      if (lParam2 == "")
      {
        DoError(@"В функции ""NVL("" отсутствует 2-ой параметр", "");
      }
      // Третий параметр не является обязательным, присваиваем ему значение по умолчанию
      if (lParam3 == "")
      {
        lValBoolCheck = false;
      }
      else
      {
        lValBoolCheck = Lib2.ToBoolean(EvalExpression(lParam3)); 
      }
      // Вычисляем выражения
      lValEval = EvalExpression(lParam1);
      lValSecEval = EvalExpression(lParam2);

      // Возвращаем результат работы функции
      lRetValue = Lib2.NVL(lValEval, lValSecEval, lValBoolCheck);
      return lRetValue;
    }

    /// <summary>
    /// The whole argument text is evaluated as a single expression, with no splitting.
    /// </summary>
    private object EvalTranslit_RU_ENG(ref string aParams)
    {
      // Translit_RU_ENG(<строка на русском для перевода>)

      string s = EvalExpression(aParams);
      return Lib2.Translit_RU_ENG(s);
    }

    private object EvalSHybridization(ref string aParams)
    {
      // SHybridization('<Столбец>', '<Ширина в знаках>', '<Строкa>', '<Строка вставки>', '<Стиль гибрида>', '<Полоса вставки>', '<Выравнивание>')

      // Разбираем строку параметров
      string sParams1, sParams2, sParams3, sParams4, sParams5, sParams6, sParams7, sParamsWork;
      Razbor(aParams, out sParams1, out sParamsWork, out sParams2, ",", ";");
      Razbor(sParams2, out sParams2, out sParamsWork, out sParams3, ",", ";");
      Razbor(sParams3, out sParams3, out sParamsWork, out sParams4, ",", ";");
      Razbor(sParams4, out sParams4, out sParamsWork, out sParams5, ",", ";");
      Razbor(sParams5, out sParams5, out sParamsWork, out sParams6, ",", ";");
      Razbor(sParams6, out sParams6, out sParamsWork, out sParams7, ",", ";");
      // The last split sends anything after the seventh argument into sParamsWork, where it is
      // discarded.
      Razbor(sParams7, out sParams7, out sParamsWork, out sParamsWork, ",", ";");

      // Вычисляем значения параметров
      string sValEval1 = (string)EvalExpression(sParams1);
      string sValEval2 = (string)EvalExpression(sParams2);
      string sValEval3 = (string)EvalExpression(sParams3);
      string sValEval4 = (string)EvalExpression(sParams4);
      string sValEval5 = (string)EvalExpression(sParams5);
      string sValEval6 = (string)EvalExpression(sParams6);
      string sValEval7 = (string)EvalExpression(sParams7);

      // Выполняем гибридизацию и возвращаем результат
      string[] sArr = {sValEval1, sValEval2, sValEval3, sValEval4, sValEval5, sValEval6, sValEval7 };
      return Lib2.SHybridization(sArr);
    }
  }
}
