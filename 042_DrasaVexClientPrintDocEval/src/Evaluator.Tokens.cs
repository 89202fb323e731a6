/*
 * Evaluates the Token and CountToken functions: each splits its raw argument text with Razbor on
 * "," or ";", evaluates the parts with EvalExpression, and passes the results to the _Lib2 Token
 * or CountChar helpers.
 */
using System;
using RENBERIO.SysLib.Lib2;
using SysLib = RENBERIO.SysLib;
using Microsoft.VisualBasic;
using System.Windows.Forms;

namespace DrasaVex.Client.PrintDoc.Eval
{
   public partial class Evaluator
   {
      #region DataBase.EvalToken

      private object EvalToken(String Params)
      {
        string a1 = Params;
        object outer_EvalToken_result;


        string Exp1, Sign1, Exp1Left, Exp2, Exp3, Delim;
        dynamic Exp;
        int Pos;
        string[] aValues1 = new string[2];
        aValues1[0] = ",";
        aValues1[1] = ";";
        // The first split separates the string expression from the rest, which is split again
        // below into the delimiter and position expressions.
        Razbor(a1, out Exp1Left, out Sign1, out Exp1,aValues1);
        String a2 = Exp1;
        string[] aValues2 = new string[2];
        aValues2[0] = ",";
        aValues2[1] = ";";
        Razbor(a2, out Exp2, out Sign1, out Exp3,aValues2);
        if (Exp2 == "") Delim = " ";
        else
          Delim = Convert.ToString(EvalExpression(Exp2));

        // An empty evaluated delimiter also falls back to one space.
        if (Delim == "") Delim = " ";
        if (Exp3 == "") Pos = 1;
        else
        {
          Exp = EvalExpression(Exp3);
          // A numeric result is cast directly, and a numeric-looking string is parsed with default
          // 1; anything else reports an error and continues with position 1.
          if (SmVarType(Exp) == TSmVarType.svtNumeric)
            Pos = (int)Exp;
          else if (Information.IsNumeric(Exp))
            Pos = SysLib.Lib2._Lib2.ToIntDef(Exp, 1);
          else
          {
            DoError("В функции \"Token(" + Params + ") не корректен третий параметр", "");
            Pos = 1;
          }
        }
        // Position 0 is treated as 1.
        if (Pos == 0) Pos = 1;
        Exp = EvalExpression(Exp1Left);
        // A null string value is tokenized as an empty string.
        if (Exp == null)
          Exp = "";
        Exp1Left = Exp;
        Exp = SysLib.Lib2._Lib2.Token(Exp1Left, Delim, Pos);
        outer_EvalToken_result = Exp;
        return outer_EvalToken_result;
      }
      private object EvalCountToken(ref String Params)
      {
         string a1 = Params;
         object outer_EvalCountToken_result;


         string Exp1, Sign1, Exp2, Exp3;
         dynamic Exp;
         string[] aValues3 = new string[2];
         aValues3[0] = ",";
         aValues3[1] = ";";
         Razbor(a1, out Exp1, out Sign1, out Exp2,aValues3);
          Exp = EvalExpression(Exp1);
          // A null string value counts as zero tokens.
          if (Exp == null)
            return 0;
          if (Exp2 == "") Exp3 = " ";
          else
          { Exp3 = EvalExpression(Exp2); if (Exp3 == "") Exp3 = " "; }
          // The count is the counted delimiter occurrences plus one; for example, two delimiters
          // give 3.
          outer_EvalCountToken_result = SysLib.Lib2._Lib2.CountChar(Exp.ToString(), Exp3) + 1;
        return outer_EvalCountToken_result;
      }
      #endregion
   }
}
