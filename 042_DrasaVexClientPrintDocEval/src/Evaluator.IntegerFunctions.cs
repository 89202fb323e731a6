/*
 * Implements the Int, Chr and Mod functions of the expression evaluator. Each evaluates its
 * argument text with EvalExpression, reports an empty result through DoError, and otherwise
 * converts or combines the values.
 */
using System;
using System.Windows;
using Microsoft.VisualBasic;
using RENBERIO.SysLib;

namespace DrasaVex.Client.PrintDoc.Eval
{
    //==============================================================================================
	public partial class Evaluator
	{
		//==========================================================================================
        //функция Int
        private object EvalInt(string Params)
        {
            object ro = EvalExpression(Params);
            // On an empty value DoError is called and null is returned. Otherwise Conversion.Int
            // rounds down, so 2.7 gives 2 and -2.5 gives -3.
            if (ro == null)                                     //пустое значение - ошибка
                DoError("В функции \"EvalInt(\" " + Params + " = пустому значению", "");
            else                                                //выполняем
                ro = Microsoft.VisualBasic.Conversion.Int(ro);
            return ro;
        }
		//==========================================================================================
        //функция Chr
        private object EvalChr(ref string Params)
        {
            // The value goes through Convert.ToInt32 before the char cast, so 65 gives 'A'.
            object ro = EvalExpression(Params);                 //const String or decimal
            if (ro == null)                                     //
                DoError("В функции \"EvalChr(\" " + Params + " = пустому значению", "");
            else
                ro = (Char)Convert.ToInt32(ro);
            return ro;
        }
		//==========================================================================================
        //функция Mod
        private object EvalMod(string Params)
        {
            // With dynamic, % is chosen at runtime from the operand types. In C# the sign follows
            // the dividend, so -7 % 3 gives -1.
            dynamic o1, o2;
            // Starts at 0, so an empty operand makes Mod return 0, not null as Int and Chr do.
            object ro = 0;
            String p1, delim, p2;
            // Razbor is given both ',' and ';' as separators for the two arguments.
            Razbor(Params, out p1, out delim, out p2, ",", ";");   //разбор на ;
            o1 = EvalExpression(p1);                            //поиск первого параметра
            o2 = EvalExpression(p2);                            //поиск второго параметра

            // Both operands are evaluated first, but only the first empty one is reported.
            if (o1 == null)                                     //первый пустое значение - ошибка
                DoError("В функции \"EvalMod()\" " + p1 + " = пустому значению", "");
            else if (o2 == null)                                //второй пустое значение - ошибка
                DoError("В функции \"EvalMod()\" " + p2 + " = пустому значению", "");
            else                                                //выполняем
                ro = o1 % o2;
            return ro;
        }
		//==========================================================================================
	}
}
