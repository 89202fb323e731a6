using System;
using System.Xml;
using System.Xml.Schema;
using Microsoft.VisualBasic;
using RENBERIO.SysLib;
using RENBERIO.SysLib.Lib2;
using System.Windows.Forms;

namespace DrasaVex.Client.PrintDoc.Eval
{
	public partial class Evaluator
	{
		#region ДОП. ФУНКЦИИ (ДЛЯ ВЫЧИСЛЕНИЯ)
		//-------------------------------
		private object EvalReplace(ref string aParams)
		{
			object res;
			string tmp;

			// раскладываем параметры
			string par0 = aParams;
			String strWhere;
			String parFrom;
			String parTo;
			// The first split takes the text before "на:" as the search string; the remainder is
			// split again at "в:" into the replacement and the target text.
			this.Razbor(par0, out parFrom, out strWhere, out tmp, 
				new string[]{"на:", ",", ";"} );
			//
			string par1 = tmp;
			this.Razbor(par1, out parTo, out strWhere, out tmp,
				new string[] { "в:", ",", ";" });
			//

			// применяем функцию
			if (parFrom == "")
				this.DoError(
					"В функции \"Заменить/Replace(\" отсутствует 1-ый параметр", "EvalReplace()");
			if (parTo == "")
				this.DoError(
					"В функции \"Заменить/Replace(\" отсутствует 2-ой параметр", "EvalReplace()");
			if (tmp == "")
				this.DoError(
					"В функции \"Заменить/Replace(\" отсутствует 3-ой параметр", "EvalReplace()");
			//
			string strFrom = EvalExpression(parFrom);
			string strTo = EvalExpression(parTo);
			string strTmp = EvalExpression(tmp);

			if (string.IsNullOrEmpty(strTmp) || strTmp.Length == 0)
				res = "";
			else
			{
				// An empty search string is reported only when the target text is non-empty; for
				// an empty target the result is "" without this check.
				if (strFrom == "")
					this.DoError(
						"В функции \"Заменить/Replace(\" 1-ой параметр имеет значение = пустая строка", "");

				// Strings.Replace with start 1 and count -1 replaces every occurrence with a
				// case-sensitive match, e.g. ("a-b-c", "-", "+") gives "a+b+c".
				res = Strings.Replace(
					strTmp,  //String or expression containing substring to replace.
					strFrom, //Substring being searched for.
					strTo,   //Replacement substring.  
					1, //Optional.Numeric expression indicating the starting position for the substring search.If omitted, the search begins at the first character of expression.
					-1, //Optional.Numeric expression indicating how many substring substitutions to perform. If omitted, the default value (–1) indicates that all possible substitutions should be made.
					CompareMethod.Binary //Optional.Numeric value indicating the kind of comparison to use when evaluating substrings. See Settings section for values.
				);
			}

			//
			return res;
			//-------------------------------
		}
		//-------------------------------
		private object EvalTextByCode(ref string aParams)
		{
			string tmp;
			string param, param2, param3, param4;
			string strCode = "";
			string strAttrName = "";
			object elemXML = null;
			string res = "";
			//~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~~
			this.Razbor(aParams, out param4, out param3, out tmp, new string[] { ",", ";" });
			//
			this.Razbor(tmp, out param2, out param3, out param, new string[] { ",", ";" });
			//
			if (param4 == "") this.DoError("В функции \"TextByCode(\" отсутствует 1-ый параметр", "");
			//
			if (param2 == "")
				this.DoError("В функции \"TextByCode(\" отсутствует 2-ой параметр", "");
			else strCode = EvalExpression(param2);
			//
			if (param != "")
			{
				strAttrName = EvalExpression(param);
			}

			bool isObj = false;
			dynamic obj = null;
			object objEx = null;
			// When EvalExpressionEx reports an object through isObj, that object replaces the
			// returned value.
			obj = EvalExpressionEx(param4, ref isObj, ref objEx);
			if (isObj)
				obj = objEx;
			//
			if(_Lib2.IsObject(obj))
			{
				if (obj == null)
				{
					this.DoError("В функции \"TextByCode(\" 1-ой параметр имеет пустое значение", "");
				}
				else
				{
					// The second parameter is evaluated to a path and passed to SelectSingleNode
					// on the object from the first parameter; no match leaves the result as "".
					elemXML = obj.SelectSingleNode(strCode);
					//
					if (elemXML != null)
					{
						if (strAttrName == "")
						{
							res = ((XmlElement)elemXML).InnerText;
						}
						else
						{
							// GetAttribute returns "" for a missing attribute, so a missing and an
							// empty attribute both give "".
							var attrValue = ((XmlElement)elemXML).GetAttribute(strAttrName);
							if (attrValue != "")
							{
								res = attrValue;
							}
						}
					}
				}
			}
			else
			{
				this.DoError("В функции \"TextByCode(\" 1-ой параметр не объект", "");
			}

			return res;
			//-------------------------------
		}
		//-------------------------------

		//-------------------------------
		private object EvalВычислить(ref string aParams)
		{
			// e.g: {Eval Вычислить: МассивАтрибутов.Выражение1 }
			// где Выражение1 = {#МассивАтрибутов.Сумма1#} + {#МассивАтрибутов.Сумма2#}

			object res;
			// The parameter is evaluated first to a variable name, and that variable's own
			// expression is then evaluated.
			string s = EvalExpression(aParams);
			//
			res = this.EvalVariable(s);
			//
			return res;
			//-------------------------------
		}
		//-------------------------------
		#endregion
	}
}
