/*
 * Evaluates three text-formatting functions of the print-document evaluator. Each one takes its
 * raw argument text and peels arguments off it with Razbor, using comma or semicolon as
 * separators. It evaluates each argument through EvalExpression, fills in defaults for empty ones,
 * and passes the values to _Lib2.
 */
using RENBERIO.SysLib.Lib2;

namespace DrasaVex.Client.PrintDoc.Eval
{
	public partial class Evaluator
	{
		private object EvalSummPropis(string Params)
		{
			var param = Params;
			string Rest, Value, Kop, Rod, Delim;
			Razbor(param, out Value, out Delim, out Rest, new string[] { ",", ";" });
			string Params_1 = Rest;
			Razbor(Params_1, out Kop, out Delim, out Rod, new string[] { ",", ";" });
			// An empty Kop defaults to "1" and an empty Rod to "0". Both are still evaluated as
			// expressions and then converted with ToBoolean.
			if (Kop == "")
			{
				Kop = "1";
			}
			if (Rod == "")
			{
				Rod = "0";
			}
			dynamic Summ = EvalExpression(Value);
			// An empty-string result becomes "0" before SmToFloat converts it.
			if (Summ is string && Summ == "")
			{
				Summ = "0";
			}
			Summ = _Lib2.SmToFloat(Summ);
			return _Lib2.SummPropis(Summ, _Lib2.ToBoolean(EvalExpression(Kop)), _Lib2.ToBoolean(EvalExpression(Rod)));
		}
		private object EvalInserterDelimiter(string Params)
		{
			var param = Params;
			string Rest, Value, Delim, Params_1, Params_2, Params_3;
			int Count;
			Razbor(param, out Value, out Delim, out Rest, new string[] { ",", ";" });
			Razbor(Rest, out Params_1, out Delim, out Rest, new string[] { ",", ";" });
			Razbor(Rest, out Params_2, out Delim, out Params_3, new string[] { ",", ";" });
			// Empty arguments default to "," and " ". Otherwise the casts need EvalExpression to
			// return a string.
			string StrParam = (Params_1 == "") ? "," : (string)EvalExpression(Params_1);
			string DelimiterNom = (Params_2 == "") ? " " : (string)EvalExpression(Params_2);
			if (Params_3 == "")
			{
				Count = 0;
			}
			else
			{
				// The cast needs a boxed int, so a value of another numeric type would throw.
				Count = (int)EvalExpression(Params_3);
			}
			return _Lib2.InserterDelimiter(EvalExpression(Value), StrParam, DelimiterNom, Count);
		}
		private object EvalSpaceInNChar(string Params)
		{
			var param = Params;
			string Value, Delim, Params_1;
			Razbor(param, out Value, out Delim, out Params_1, new string[] { ",", ";" });
			// Params_1 holds all text after the first separator, evaluated as one expression.
			return _Lib2.SpaceInNChar(EvalExpression(Value), EvalExpression(Params_1));
		}
	}
}
