/*
 * Splits an expression at the first operator found outside quotes and brackets into left text,
 * operator and right text. It scans the expression one character at a time. It toggles single- and
 * double-quote states, each ignored inside the other, and keeps a string of open brackets as a
 * stack. With no delimiters given, GetOperation decides the operator at each position; otherwise
 * the first matching delimiter wins. Unbalanced quotes or brackets go to DoError with the
 * expression.
 */
using ArrayList = System.Collections.ArrayList;
using Microsoft.VisualBasic;
using Microsoft.Win32;
using RENBERIO.SysLib;
using Lib2 = RENBERIO.SysLib.Lib2;
using System.Windows.Forms;

namespace DrasaVex.Client.PrintDoc.Eval
{
	public partial class Evaluator 
	{
		private void Razbor(string Expression, out string Left, out string Operation, out string Right, params dynamic[] Delimiters)
		{
			int i;
			int[] cikl;
			int ic;
			int n;
			bool kuni;
			bool quota;
			string s;
			string ss;
			string er = "";
			string st = "";
			Left = "";
			Operation = "";
			Right = "";
			if (Delimiters == null || Delimiters.Length == 0)
			{
				Delimiters = new dynamic[] { "" };
			}
			if (!(Delimiters.GetType().IsArray))
			{
				Delimiters = new object[] { Delimiters };
			}
			// Each delimiter's length is cached so Mid compares exactly that many characters at
			// each position.
			cikl = new int[Delimiters.Length];
			for (ic = 0; ic < Delimiters.Length; ic++)
			{
				cikl[ic] = Delimiters[ic].Length;
			}
			n = Expression.Length;
			kuni = false;
			quota = false;
			for (i = 1; i <= n; i++)
			{
				s = Strings.Mid(Expression, i, 1);
				if (st == "")
				{
					ss = " ";
				}
				else
				{
					// ss is the innermost open bracket, the top of the stack; a space stands for
					// an empty stack.
					ss = Strings.Mid(st, st.Length, 1);
				}
				if (s == "'")
				{
					if (! quota)
					{
						kuni = ! kuni;
					}
				}
				else if (s == "\"")
				{
					if (! kuni)
					{
						quota = ! quota;
					}
				}
				if (!kuni & !quota)
				{
					if (Lib2._Lib2.Pos(s, "({[") > 0)
					{
						st = st + s;
					}
					else if (Lib2._Lib2.Pos(s, ")}]") > 0)
					{
						if (st == "")
						{
							er = "Лишняя закрывающая скобка " + s;
							break; 
						}
						else if ((s == ")" & ss == "(") | (s == "}" & ss == "{") | (s == "]" & ss == "["))
						{
							st = Strings.Mid(st, 1, st.Length - 1);
						}
						else
						{
							er = "Несоответствие скобок " + st + s;
							break; 
						}
					}
					else if (st == "")
					{
						if (Delimiters[0] == "")
						{
							Operation = GetOperation(Expression, i);
						}
						else
						{

							// Delimiters are tried in the given order, so "<=" listed after "<"
							// would never match.
							for (ic = 0; ic < Delimiters.Length; ic++)
							{
								if (Strings.Mid(Expression, i, cikl[ic]) == Delimiters[ic])
								{
									Operation = Delimiters[ic];
									break;
								}
							}
						}
						if (Operation != "")
						{
							break;
						}
					}
				}
				// Left gathers every character before the operator, brackets and quotes included.
				Left = Left + s;
			}
			if (kuni)
			{
				er = "Нет закрывающей кавычки \"'\"";
			}
			else if (quota)
			{
				er = "Нет закрывающей кавычки '\"'";
			}
			else if (st != "")
			{
				er = "Не хватает закрывающих скобок:";
			}
			if (er != "")
			{
				DoError(er + "\r\n" + Expression, "Razbor()");
			}
			else
			{
				// Example: "a + b" with delimiter "+" gives Left "a " (2) plus operator (1), so
				// Right is Mid from 4 for 2, " b", trimmed to "b".
				i = Left.Length + Operation.Length;
				// With no operator found, Left is the whole expression and Right stays empty.
				if (i < n)
				{
					Right = Strings.Mid(Expression, i + 1, n - i);
				}
			}
			Left = Strings.RTrim(Left);
			Right = Strings.LTrim(Right);
		}
	}
}
