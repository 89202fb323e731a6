/*
 * Evaluates the StrZero, PadLeft and PadRight formula functions from their raw argument text.
 * Razbor splits off one argument at a time, returning it and the rest of the text, and
 * EvalExpression evaluates each argument. StrZero passes a number and a width to IntToStrZero, and
 * the pad functions pass text, length and fill to PadL or PadR. Missing or bad arguments fall back
 * to defaults.
 */
using System;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;

using Microsoft.VisualBasic;
using RENBERIO.SysLib.Lib2;

namespace DrasaVex.Client.PrintDoc.Eval
{
	public partial class Evaluator
	{
		private object EvalStrZero(string Params)
		{// такс  StrZero(Datet[10 - 8], 8)
			string Params_loc = Params;
			int Par2;
			dynamic Par1;
			dynamic Par2_Value;
			string Par1_Expression;
			string Par2_Expression;
			string SKZero;

			// The first piece is the number and the third, the remaining text, is the width; the
			// middle output is not used.
			Razbor(Params_loc, out Par1_Expression, out SKZero, out Par2_Expression, ",", ";");
			Par1 = EvalExpression(Par1_Expression);

			if (Par1 != null)
			{
				// With no width given, 0 is passed on, as it is after a non-numeric width is
				// reported.
				if (Par2_Expression == "")
				{
					Par2 = 0;
				}
				else
				{
					Par2_Value = EvalExpression(Par2_Expression);
					if (Information.IsNumeric(Par2_Value) == false)
					{
						DoError("В функции \"StrZero(" + Params + ") не корректен второй параметр", "");
						Par2 = 0;
					}
					else
					{
						Par2 = (int)Par2_Value;
					}
				}

				// An empty value is formatted as the number 0 rather than passed to
				// Convert.ToInt32.
				if (_Lib2.vEmpty(Par1))
				{
					Par1 = 0;
				}
				Par1 = _Lib2.IntToStrZero(Convert.ToInt32(Par1), Par2);
			}
			else
			{
				// Par1 stays null here, so null is returned.
				DoError("В функции \"StrZero(\" " + Par1_Expression + " = пустому значению", "");
			}

			return Par1;
		}

		private object EvalPadLeft(string Params)
		{// такс PadLeft('___________', 4, '_', Datet[1], ' ')
			string Params_loc = Params;
			string sParams;
			string skDs;
			string Param1;
			string Param2;
			string Param3;
			int Param1_Ex = 0;
			string Param2_Ex;
			string Param3_Ex;

			// Three passes take off the text, the length and the fill in turn; Param1 takes an
			// unused middle output each time, and Param3 keeps anything after the fill argument.
			Razbor(Params_loc, out skDs, out Param1, out Param2, ",", ";");
			Params_loc = Param2;
			Razbor(Params_loc, out sParams, out Param1, out Param2, ",", ";");
			Params_loc = Param2;
			Razbor(Params_loc, out Param2, out Param1, out Param3, ",", ";");

            if (sParams == "")
			{
                Param1_Ex = 0;
            }
            else
            {
                Param1_Ex = (int)EvalExpression(sParams);
            }

			Param2_Ex = Convert.ToString(EvalExpression(skDs));
			if (Param2_Ex == null) Param2_Ex = "";
			if (Param2 == "")
			{
				Param3_Ex = " ";
			}
			else
			{
				Param3_Ex = Convert.ToString(EvalExpression(Param2));
			}

			// When the text is empty and arguments follow the fill, that trailing text is
			// evaluated and used as the fill, as with the fifth argument in the example above.
			if ((Param2_Ex == "") && (Param3 != ""))
			{
				Param3_Ex = Convert.ToString(EvalExpression(Param3));
			}

			return _Lib2.PadL(Param2_Ex, Param1_Ex, Param3_Ex);
		}

		private object EvalPadRight(string Params)
		{// такс PadRight('___________', 4, '_')
			string Params_loc = Params;
			string sParams;
			string skDs;
			string Param1;
			string Param2;
			string Param3;

			int Param1_Ex = 0;
			string Param2_Ex;
			string Param3_Ex;

			// Parsing and defaults match EvalPadLeft; only the final call differs, padding on the
			// right through PadR.
			Razbor(Params_loc, out skDs, out Param1, out Param2, ",", ";");
			Params_loc = Param2;
			Razbor(Params_loc, out sParams, out Param1, out Param2, ",", ";");
			Params_loc = Param2;
			Razbor(Params_loc, out Param2, out Param1, out Param3, ",", ";");
            if (sParams == "")
            {
                Param1_Ex = 0;
            }
            else
            {
                Param1_Ex = (int)EvalExpression(sParams);
            }		

			Param2_Ex = Convert.ToString(EvalExpression(skDs));
			if (Param2_Ex == null) Param2_Ex = "";

			if (Param2 == "")
			{
				Param3_Ex = " ";
			}
			else
			{
				Param3_Ex = Convert.ToString(EvalExpression(Param2));
			}
			if ((Param2_Ex == "") && (Param3 != "")) 
			{
				Param3_Ex = Convert.ToString(EvalExpression(Param3));
			}

			return _Lib2.PadR(Param2_Ex, Param1_Ex, Param3_Ex);
		}
	}
} 
