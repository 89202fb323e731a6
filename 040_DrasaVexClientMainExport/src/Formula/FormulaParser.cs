using System;
using System.Collections.Generic;
using System.Text;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Export.Formula
{
	/// <summary>
	/// Hand-written recursive parser: every call to ParseItem reads one item starting at fPos and
	/// leaves fPos after it, so the reading methods share that position.
	/// </summary>
	class FormulaParser
	{
		private string fText = "";
		private int fPos;
		private StringBuilder fBuilder;
		private static readonly char[] cSpaces = new char[] { ' ', '\t' };

		/// <summary>
		/// Null or empty text gives an empty item without calling PostCompile.
		/// </summary>
		public FormulaItem ParseFormula(string aFormulaText)
		{
			fText = aFormulaText;
			fPos = 0;
			if (aFormulaText.IsNullOrEmpty())
				return new FormulaItem();
			// Only one top-level item is read; any text after it is not looked at here.
			FormulaItem result = ParseItem();
			result.PostCompile();
			return result;
		}

		private FormulaItem ParseItem()
		{
			FormulaItem result = new FormulaItem();
			result.Position = fPos;
			SkipSpaces();
			if (fPos >= fText.Length)
				return result;
			result.Position = fPos;
			char ch = fText[fPos];
			// Строка
			if (ch == '#')
			{
				fPos++;
				result.Type = FormulaItemType.StringLiteral;
				result.Name = ReadString(false, true);
				if (fPos < fText.Length)
				{
					char ch2 = fText[fPos];
					if (ch2 != ')' && ch2 != ';')
						throw Error($"Неверный символ \"{fText[fPos]}\".");
				}
			}
			// Путь
			else if (ch == '/')
			{
				fPos++;
				result.Type = FormulaItemType.StringLiteral;
				result.Name = ReadSlashString();
				if (fPos < fText.Length)
				{
					char ch2 = fText[fPos];
					if (ch2 != ')' && ch2 != ';')
						throw Error($"Неверный символ \"{fText[fPos]}\".");
				}
			}
			// Число
			else if (ch == '\'')
			{
				fPos++;
				result.Type = FormulaItemType.NumberLiteral;
				result.Name = ReadString(true, false);
				if (fPos < fText.Length)
				{
					char ch2 = fText[fPos];
					if (ch2 != ')' && ch2 != ';')
						throw Error($"Неверный символ \"{fText[fPos]}\".");
				}
			}
			// Переменная или ссылка на элемент списка
			else if (ch == '$')
			{
				fPos++;
				result.Type = FormulaItemType.Variable;
				result.Name = ReadIdentifier(true);
				// "$x[3]" becomes an array item with index 3; an array item followed by '(' is an
				// error because it cannot be called.
				if (fPos < fText.Length && fText[fPos] == '[')
				{
					result.Type = FormulaItemType.ArrayItem;
					fPos++;
					result.ArrayIndex = ReadArrayIndex();
					SkipSpaces();
				}
				if (fPos < fText.Length && fText[fPos] == '(')
				{
					if (result.Type == FormulaItemType.ArrayItem)
						throw Error("Элемент списка не может быть функцией.");
					result.Type = FormulaItemType.Macros;
					fPos++;
					ReadFunctionArgs(result);
				}
			}
			// Идентификатор
			else if (ch == '_'
				|| (ch >= 'A' && ch <= 'Z')
				|| (ch >= 'a' && ch <= 'z')
				|| (ch >= 'А' && ch <= 'Я')
				|| (ch >= 'а' && ch <= 'я')
				)
			{
				result.Type = FormulaItemType.Identifier;
				result.Name = ReadIdentifier(false);
				SkipSpaces();
				if (fPos < fText.Length && fText[fPos] == '(')
				{
					result.Type = FormulaItemType.Function;
					fPos++;
					ReadFunctionArgs(result);
				}
			}
			else if (ch == '(' || ch == ')' || ch == '[' || ch == ']')
				throw Error("Недопустимый символ \"" + ch + "\".");
			// Числа, знаки + - перед числами, идентификаторы ячеек
			else if (ch >= '0' && ch <= '9' || ch == '-' || ch == '+')
			{
				// Text starting with a digit or sign is plain text unless it is a cell key;
				// "--P1020" becomes key "P1020" with forced access to the previous document.
				string cellKey;
				result.Type = FormulaItemType.String;
				result.Name = ReadString(false, false);
				result.Name = result.Name.Trim(cSpaces);
				if (TryParseAsCellKey(result.Name, out cellKey, out result.PrevDocAccess))
				{
					result.Type = FormulaItemType.CellKey;
					result.Name = cellKey;
				}
			}
			else
			{
				result.Type = FormulaItemType.String;
				result.Name = ReadString(false, false);
				result.Name = result.Name.Trim(cSpaces);
			}
			return result;
		}

		private void SkipSpaces()
		{
			while (fPos < fText.Length)
			{
				char ch = fText[fPos];
				if (ch != ' ' && ch != '\t')
					break;
				fPos++;
			}
		}

		/// <summary>
		/// Чтение строки текста. Строка останавливается при символах разделителей или конце текста формулы - 
		///	'(',')', ';'. Также строка останавливается на окончании строкового литерала - одинарной кавычки,
		///	если установить параметр aExpectingEndQuota.
		/// </summary>
		/// <param name="aExpectingEndQuota">Признак возможной остановки строки при встрече одинарной кавычки.</param>
		private string ReadString(bool aExpectingEndQuota, bool aAllowParenthesis)
		{
			int startPos = fPos;
			int parenthCount = 0;
			// Идем до конца строки текста формулы, или встречи одного из 
			// симолов - ')',';', а также символа "'" - если aExpectingEndQuota.
			while (fPos < fText.Length)
			{
				char ch = fText[fPos];
				if (ch == '(')
				{
					if (aAllowParenthesis)
						parenthCount++;
					else
						return fText.Substring(startPos, fPos - startPos);
				}
				else if (ch == ')')
				{
					if (aAllowParenthesis && parenthCount > 0)
						parenthCount--;
					else
						return fText.Substring(startPos, fPos - startPos);
				}
				else if (ch == ';')
				{
					return fText.Substring(startPos, fPos - startPos);
				}
				else if (ch == '\'' && aExpectingEndQuota)
				{
					string res = fText.Substring(startPos, fPos - startPos);
					fPos++; // Пропускаем закрывающую кавычку.
					SkipSpaces();
					return res;
				}
				fPos++;
			}
			return fText.Substring(startPos);
		}

		/// <summary>
		/// The builder is reused between calls, so the returned string must be taken with ToString
		/// before the next call.
		/// </summary>
		private string ReadSlashString()
		{
			if (fBuilder == null)
				fBuilder = new StringBuilder();
			else
				fBuilder.Clear();
			while (fPos < fText.Length)
			{
				char ch = fText[fPos];
				// Идем до конца строки текста формулы, или встречи одного из 
				// символов-ограничителей.
				if (ch == '/')
				{
					// The first slash of a pair is consumed here and the second by the shared step
					// below, giving one slash in the result.
					bool doubleSlash = fPos + 1 < fText.Length && fText[fPos + 1] == '/';
					if (doubleSlash)
					{
						fBuilder.Append('/');
						fPos++;
					}
					else
					{
						fPos++;
						break;
					}
				}
				else
					fBuilder.Append(fText[fPos]);
				fPos++;
			}
			return fBuilder.ToString();
		}

		/// <summary>
		/// Чтение идентификатора.
		/// Функция исповедует тот же принцип, что и функция ReadString, за исключением того,
		///	что стоп-символы другие.
		///	</summary>
		/// <param name="aBraketPossible">Признак того, что в идентификаторе встретиться символ "[" является
		///	допустимым случаем (например, имя переменной $x[id=1]).</param>
		private string ReadIdentifier(bool aBraketPossible)
		{
			int startPos = fPos;
			while (fPos < fText.Length)
			{
				char ch = fText[fPos];
				if (ch == '(' || ch == ')' || ch == ';')
				{
					return fText.Substring(startPos, fPos - startPos).Trim(cSpaces);
				}
				else if (ch == '[')
				{
					if (aBraketPossible)
					{
						return fText.Substring(startPos, fPos - startPos).Trim(cSpaces);
					}
					else
						throw Error("Недопустимый символ \"" + fText[fPos] + "\".");
				}
				fPos++;
			}
			return fText.Substring(startPos).Trim(cSpaces);
		}

		/// <summary>
		/// Чтение индекса массива.
		/// Функция исповедует тот же принцип, что и функция ReadString, за исключением того,
		///	что стоп-символы другие.
		///	</summary>
		private int ReadArrayIndex()
		{
			int startPos = fPos;
			int result = 0;
			while (fPos < fText.Length)
			{
				char ch = fText[fPos];
				if (ch == ']')
				{
					if (!int.TryParse(fText.Substring(startPos, fPos - startPos),
						out result))
						throw Error("Ошибочное значение индекса массива: " + 
							fText.Substring(startPos, fPos - startPos) + ".");
					fPos++;
					SkipSpaces();
					return result;
				}
				else if (ch == ' ' || ch == '\t' || ch >= '0' && ch <= '9')
				{
					fPos++;
				}
				else
					throw Error("Неверный символ в индексе массива: " + fText[fPos] + ".");
			}
			throw Error("Отсутствует закрывающая квадратная скобка в индексе массива.");
		}

		/// <summary>
		/// Чтение аргументов функции.
		/// </summary>
		private void ReadFunctionArgs(FormulaItem aParentItem)
		{
			aParentItem.Args = new List<FormulaItem>();
			SkipSpaces();
			while (fPos < fText.Length)
			{
				if (fText[fPos] == ')')
				{
					fPos++;
					SkipSpaces();
					return;
				}
				FormulaItem arg = ParseItem();
				aParentItem.Args.Add(arg);
				SkipSpaces();
				if (fPos < fText.Length)
				{
					char ch = fText[fPos];
					// A ')' is left in place so the loop head consumes it and ends the list.
					if (ch == ')')
					{}
					else if (ch == ';')
					{
						fPos++;
						SkipSpaces();
					}
					else
						throw Error("Недопустимый символ \"" + fText[fPos] + "\".");
				}
			}
			throw Error("Отсутствует закрывающая скобка.");
		}

		/// <summary>
		/// Пытается трактовать переданное значение как ссылку на ячейку (например "--P1020").
		/// </summary>
		/// <param name="aString">Проверяемая строка.</param>
		/// <param name="rKey">Если это ссылка на ячейку - то здесь значение без префикса доступа до док-та.</param>
		/// <param name="rPrevDocAccess">Если это ссылка на ячейку - то здесь тип доступа к док-ту (--, - или текущий).</param>
		/// <returns>True, если строку можно трактовать ссылку на ячейку.</returns>
		private static bool TryParseAsCellKey(string aString, out string rKey, out PrevDocAccess rPrevDocAccess)
		{
			// "--" is checked before "-" because every "--" string also starts with "-".
			bool result;
			if (aString.StartsWith("--"))
			{
				rKey = aString.Substring(2);
				rPrevDocAccess = PrevDocAccess.ForcedPrevDoc;
			}
			else if (aString.StartsWith("-"))
			{
				rKey = aString.Substring(1);
				rPrevDocAccess = PrevDocAccess.PrevDoc;
			}
			else
			{
				rKey = aString;
				rPrevDocAccess = PrevDocAccess.CurrentDoc;
			}
			result = CellKeys.RecognizeCellKey(rKey) != RecognizeCellKeyResult.None;
			return result;
		}


		private FormulaErrorException Error(string aMessage)
		{
			// The error carries the full text and the current position, so the message points
			// where reading stopped.
			return new FormulaErrorException(aMessage, fText, fPos, "", ErrorFlags.None);
		}
	}
}
