/*
 * Evaluates a call that asks for up to two strings. The parameter text is cut into ten pieces, the
 * non-empty ones are evaluated as expressions, and defaults fill the rest; the values go to
 * _Lib2.InputDateFIO. If storage keys are given, answers saved earlier under those keys replace
 * the defaults, and the new answers are saved back afterwards. The settings store is named after
 * the evaluator's namespace plus ".ZaprosStrings". The raw input result is returned.
 */
using System.Data;

using System.Windows.Forms;
using Microsoft.CSharp.RuntimeBinder;
using Microsoft.VisualBasic;
using RENBERIO.SysLib;
using RENBERIO.SysLib.Lib2;

namespace DrasaVex.Client.PrintDoc.Eval
{
	public partial class Evaluator
	{
		private object EvalZaprosStrings(string Params)
		{
			string rest;
			string delimiter;
			string caption;
			string queryText;
			string separator;
			string labels;
			string defaults;
			string storageKeys;
			string labelSizes;
			string fieldSizes;
			string format;
			string flagText;
			// Each Razbor call takes the next piece of the remaining text, split on a comma or
			// semicolon. The last call leaves everything after the format piece in flagText.
			this.Razbor(Params, out caption, out delimiter, out rest, new string[] { ",", ";" });
			this.Razbor(rest, out queryText, out delimiter, out rest, new string[] { ",", ";" });
			this.Razbor(rest, out separator, out delimiter, out rest, new string[] { ",", ";" });
			this.Razbor(rest, out labels, out delimiter, out rest, new string[] { ",", ";" });
			this.Razbor(rest, out defaults, out delimiter, out rest, new string[] { ",", ";" });
			this.Razbor(rest, out storageKeys, out delimiter, out rest, new string[] { ",", ";" });
			this.Razbor(rest, out labelSizes, out delimiter, out rest, new string[] { ",", ";" });
			this.Razbor(rest, out fieldSizes, out delimiter, out rest, new string[] { ",", ";" });
			this.Razbor(rest, out format, out delimiter, out flagText, new string[] { ",", ";" });
			if (caption != "")
			{
				caption = this.EvalExpression(caption).ToString();
			}
			// The query text is the only required parameter: when it is empty, DoError is called
			// instead of evaluating it.
			if (queryText == "")
			{
				this.DoError("В функции \"ЗапроситьСтроки(\" отсутствует текст запроса (2-ой параметр)", "");
			}
			else
			{
				queryText = this.EvalExpression(queryText).ToString();
			}
			// The separator also splits the keys, the defaults and the result, so keys "a|b" give
			// firstKey "a" and secondKey "b".
			if (separator == "")
			{
				separator = "|";
			}
			else
			{
				separator = this.EvalExpression(separator).ToString();
			}
			if (labels != "")
			{
				labels = this.EvalExpression(labels).ToString();
			}
			if (defaults != "")
			{
				defaults = this.EvalExpression(defaults).ToString();
			}
			if (storageKeys != "")
			{
				storageKeys = this.EvalExpression(storageKeys).ToString();
			}
			string firstKey;
			string secondKey;
			if (storageKeys != "")
			{
				firstKey = _Lib2.Token(storageKeys, separator, 1);
				secondKey = _Lib2.Token(storageKeys, separator, 2);
			}
			else
			{
				firstKey = "";
				secondKey = "";
			}
			if (firstKey != "" || secondKey != "")
			{
				// Defaults are rebuilt from only two tokens, so extra tokens are dropped: defaults
				// "x|y|z", with only a first key whose saved value is "q", become "q|y".
				string firstValue = _Lib2.Token(defaults, separator, 1);
				string secondValue = _Lib2.Token(defaults, separator, 2);
				SettingsStorage settingsStorage = SettingsStorage.Settings(string.Concat(this.GetType().Namespace, ".ZaprosStrings"));
				try
				{
					if (firstKey != "")
					{
						firstValue = settingsStorage.GetString(firstKey, firstValue);
					}
					if (secondKey != "")
					{
						secondValue = settingsStorage.GetString(secondKey, secondValue);
					}
				}
				finally
				{
					if (settingsStorage != null)
					{
						settingsStorage.Dispose();
					}
				}
				defaults = firstValue + separator + secondValue;
			}
			if (format != "")
			{
				format = this.EvalExpression(format).ToString();
			}
			// Both size lists default to "200|200".
			if (labelSizes == "")
			{
				labelSizes = "200|200";
			}
			else
			{
				labelSizes = this.EvalExpression(labelSizes).ToString();
			}
			if (fieldSizes == "")
			{
				fieldSizes = "200|200";
			}
			else
			{
				fieldSizes = this.EvalExpression(fieldSizes).ToString();
			}
			bool flag;
			if (flagText == "")
			{
				flag = false;
			}
			else
			{
				// Any non-empty flag expression is converted to a boolean by _Lib2.ToBoolean.
				flag = _Lib2.ToBoolean(this.EvalExpression(flagText));
			}
			dynamic obj = _Lib2.InputDateFIO(caption, queryText, separator, labels, defaults, labelSizes, fieldSizes, format, flag);
			// obj is dynamic, so these Token calls bind at runtime. The finally block disposes the
			// store even if SetValue throws.
			SettingsStorage settingsStorage1 = SettingsStorage.Settings(string.Concat(this.GetType().Namespace, ".ZaprosStrings"));
			try
			{
				if (firstKey != "")
				{
					settingsStorage1.SetValue(firstKey, _Lib2.Token(obj, separator, 1));
				}
				if (secondKey != "")
				{
					settingsStorage1.SetValue(secondKey, _Lib2.Token(obj, separator, 2));
				}
			}
			finally
			{
				if (settingsStorage1 != null)
				{
					settingsStorage1.Dispose();
				}
			}
			return obj;
		}
	}
}
