/*
 * Builds a Russian message saying a comparison condition failed, naming the column or row in scope
 * when one is set.
 */
using Microsoft.VisualBasic.CompilerServices;
using DrasaVex.Client.PrintDoc.Eval;
using System.Runtime.CompilerServices;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.XPath;
namespace DrasaVex.Client.PrintDoc.Eval
{
	public partial class Evaluator
	{
		/// <summary>
		/// Operands and operator are joined with single spaces, so "A", "&gt;", "B" ends the
		/// message with "A &gt; B".
		/// </summary>
		private string CreateMess(string OperandLeft, string Operation, string OperandRight)
		{
			string result;
			// The column variable takes precedence; the row is looked up only when it is null.
			dynamic value = this.Variables.GetVariable("_Графа", true);
			if (value != null)
			{
				result = "В графе " + value + " не выполняется условие " + OperandLeft + " " + Operation + " " + OperandRight;
			}
			else
			{
				value = this.Variables.GetVariable("_Строка", true);
				if (value != null)
				{
					result = "В строке " + value + " не выполняется условие " + OperandLeft + " " + Operation + " " + OperandRight;
				}
				else
				{
					// With neither variable set, the message names no location.
					result = "Не выполняется условие " + OperandLeft + " " + Operation + " " + OperandRight;
				}
			}
			return result;
		}
	}
}
