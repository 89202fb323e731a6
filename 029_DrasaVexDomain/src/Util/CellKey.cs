namespace DrasaVex.Domain.Util {
	using System;
	using System.Text;
	using System.Text.RegularExpressions;

	/// <summary>
	/// Класс формирует/парсит полный ключ ячейки в формате:
	/// ZZ - код шаблона
	/// NN - номер листа в шаблоне
	/// TTT - код таблицы
	/// XXX - номер строки в шаблоне
	/// KK - индекс колонки (столбца)
	/// NNNNNNNN - номер листа в сброшюрованной версии отчета
	/// NNNNNNNN - номер строки в сброшюрованной версии отчета
	/// </summary>
	public class CellKey {

		/// <summary>
		/// These lengths are shared static settings that the setters can change. Every key built or
		/// parsed below uses their current values, which affects all callers.
		/// </summary>
		private static int _keyLengthDynamicShet = 8;
		private static int _keyLengthDynamicRow = 8;
		/// <summary>
		/// The default 28 is 12 template characters plus 8 for the sheet number and 8 for the row
		/// number.
		/// </summary>
		private static int _keyLength = 28;
		private static int _keyLengthOld = 12;

		/// <summary>
		/// Количество символов, выделенных для номера листа
		/// </summary>
		static public int KeyLengthDynamicShet {
			get { return _keyLengthDynamicShet; }
			set { _keyLengthDynamicShet = value; }
		}

		/// <summary>
		/// Количество символов, выделенных для номера строки в листе
		/// </summary>
		static public int KeyLengthDynamicRow {
			get { return _keyLengthDynamicRow; }
			set { _keyLengthDynamicRow = value; }
		}

		/// <summary>
		/// Длина строкового представления CellKey текущего формата 28-ми символьный
		/// </summary>
		static public int KeyLength {
			get { return _keyLength; }
			set { _keyLength = value; }
		}

		/// <summary>
		/// Длина строкового представления CellKey устаревшего 12-ти символьного формата
		/// </summary>
		static public int KeyLengthOld {
			get { return _keyLengthOld; }
			set { _keyLengthOld = value; }
		}
		/// <summary>
		/// Получить номер листа в сброшюрованной версии отчета для ключа ячейки-Template
		/// </summary>
		/// <param name="key">Ключ ячейки-Template</param>
		/// <param name="isFill">Добить нулями до <see cref="KeyLengthDynamicShet"/></param>
		/// <returns></returns>
		static public string GetSheet_W(string key, bool isFill = false) => (isFill ? key.Substring(2, 2).PadLeft(_keyLengthDynamicShet, '0') : key.Substring(2, 2)).Replace("nn", "00").Replace("NN", "00");
        
		/// <summary>
		/// Получить номер строки в сброшюрованной версии отчета для ключа ячейки-Template
		/// </summary>
		/// <param name="key">Ключ ячейки-Template</param>
		/// <param name="isFill">Добить нулями до <see cref="KeyLengthDynamicRow"/></param>
		/// <returns></returns>
		static public string GetRow_W(string key, bool isFill = false) => (isFill ? key.Substring(7, 3).PadLeft(_keyLengthDynamicRow, '0') : key.Substring(7, 3)).Replace("xxx", "000").Replace("XXX", "000");
     

		/// <summary>
		/// Получить номер листа в сброшюрованной версии отчета для ключа ячейки-Client
		/// </summary>
		/// <param name="key">Ключ ячейки-Client</param>
		/// <returns></returns>
		static public string GetSheet_N(string key) => key.Substring(12, _keyLengthDynamicShet);
       

		/// <summary>
		/// Получить номер строки в сброшюрованной версии отчета для ключа ячейки-Client
		/// </summary>
		/// <param name="key">Ключ ячейки-Client</param>
		/// <returns></returns>
		static public string GetRow_N(string key) => key.Substring(12 + _keyLengthDynamicShet, _keyLengthDynamicRow);
  

        /// <summary>
        /// Получить для динамичной таблицы шаблон ключа ячейки
        /// </summary>
		/// <param name="key">полный ключ ячейки</param>
        /// <returns></returns>
        static public string GetTemplate(string key)
        {
            // A 12-character key keeps its own sheet and row numbers and only has its placeholders
            // zeroed. A longer key always has positions 2-3 and 7-9 zeroed. A key shorter than 12
            // is returned unchanged.
            var stringBuilder = new StringBuilder(key.Length);

			// сборка короткого ключа
			if (key.Length == 12)
			{
				stringBuilder.Append(key);
				return stringBuilder.Replace("xxx", "000").Replace("XXX", "000").Replace("nn", "00").Replace("NN", "00").ToString();
			}
			// сборка полного ключа
			if (key.Length > 12)
			{
				// Only the first 12 characters are kept, so the sheet and row suffix of a full key
				// is dropped.
				stringBuilder.Append(key.Substring(0, 2)).Append("00").Append(key.Substring(4, 3)).Append("000").Append(key.Substring(10, 2));
                return stringBuilder.ToString();
            }
			return key;
        }

        /// <summary>
        /// Получить для строки динамичной таблицы шаблон ключа ячейки с обнуленным номером  строки
        /// </summary>
		/// <param name="key">полный ключ ячейки</param>
        /// <returns></returns>
        static public string GetTemplateZero(string key)
        {
            var stringBuilder = new StringBuilder(key.Length);
            // The key must be at least 12 characters long, or Substring throws.
            stringBuilder.Append(key.Substring(0, 2)).Append("00").Append(key.Substring(4, 3)).Append("000").Append(key.Substring(10, 2));
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Сформировать для динамичной колонки шаблон ключа ячейки с обнуленным номером  строки
        /// </summary>
		/// <param name="key">полный ключ ячейки</param>
        /// <returns></returns>
        static public string MakeTemplateZero(string key)
        {
            if (key.Length == _keyLengthOld)
                return GetTemplateZero(key);
            if (key.Length == _keyLength)
            {
                var stringBuilder = new StringBuilder(key.Length);
                // This assumes the default 28-character layout and keeps the sheet and row suffix
                // after the zeroed template.
                return stringBuilder.Append(GetTemplateZero(key)).Append(key.Substring(12)).ToString();
            }
            return key;
        }

        /// <summary>
        /// Сформировать ключ ячейки для динамичной таблицы по шаблону ключа ячейки (<paramref name="keyB2W"/>) с учетом номера строки (<paramref name="cell"/> или <paramref name="numrow"/>) и номера листа в сброшюрованной версии (<paramref name="cell"/> или <paramref name="numsheet"/>).
        /// </summary>
        /// <param name="keyB2W">Шаблонный ключ ячейки</param>
        /// <param name="cell">полный ключ ячейки</param>
        /// <param name="numsheet">номер листа</param>
        /// <param name="numrow">номер строки</param>
        /// <returns>полный ключ ячейки.</returns>
        static public string ConvertCellNumber(string keyB2W, string cell = null, int numsheet = -1, int numrow = -1)
        {
            // Leading and trailing '#' characters are removed before the template is built. The
            // sheet and row numbers read from keyB2W later strip them as well.
            var stringBuilder = new StringBuilder(GetTemplate(keyB2W.Trim('#')), _keyLength);
            // When a cell is given, its sheet and row numbers take priority, and numsheet and
            // numrow are ignored.
            if (cell != null)
                stringBuilder.Append(GetSheet_N(cell)).Append(GetRow_N(cell));
            else
            {
                // The value -1 means "not given". In that case the template's own number is used,
                // padded with zeros.
                if (numsheet != -1)
                    stringBuilder.Append(numsheet.ToString().PadLeft(_keyLengthDynamicShet, '0'));
                else
                    stringBuilder.Append(GetSheet_W(keyB2W.Trim('#'), true));
                if (numrow != -1)
                    stringBuilder.Append(numrow.ToString().PadLeft(_keyLengthDynamicRow, '0'));
                else
                    stringBuilder.Append(GetRow_W(keyB2W.Trim('#'), true));
            }
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Сформировать ключ ячейки на базе ключа ячейки с обнулением номера листа и строки шаблона.
		/// </summary>
        /// <param name="keyB2W">Шаблонный ключ ячейки</param>
        /// <param name="numsheet">номер листа</param>
        /// <param name="numrow">номер строки</param>
        /// <returns>полный ключ ячейки.</returns>
        static public string SimpleConvertCellNumber(string keyB2W, int numsheet = -1, int numrow = -1)
        {
            // The template sheet and row numbers are moved into the suffix, then zeroed inside the
            // 12-character template. Example: sheet "03" becomes suffix "00000003", and template
            // positions 2-3 become "00".
            var stringBuilder = new StringBuilder(GetTemplate(keyB2W.Trim('#')), _keyLength);
            if (numsheet < 0)
                stringBuilder.Append(keyB2W.Trim('#').Substring(2, 2).PadLeft(_keyLengthDynamicShet, '0'));
            else
                stringBuilder.Append(numsheet.ToString().PadLeft(_keyLengthDynamicShet, '0'));
            var stringSheet = stringBuilder.ToString();
            stringBuilder.Clear();
            // For a 12-character key, GetTemplate keeps positions 2-3 and 7-9, so they are zeroed
            // again here.
            stringBuilder.Append(stringSheet.Substring(0, 2)).Append("00").Append(stringSheet.Substring(4));
            if (numrow < 0)
                stringBuilder.Append(keyB2W.Trim('#').Substring(7, 3).PadLeft(_keyLengthDynamicRow, '0'));
            else
                stringBuilder.Append(numrow.ToString().PadLeft(_keyLengthDynamicRow, '0'));
            stringSheet = stringBuilder.ToString();
            stringBuilder.Clear();
            stringBuilder.Append(stringSheet.Substring(0, 7)).Append("000").Append(stringSheet.Substring(10));
            return stringBuilder.ToString();
        }

        /// <summary>
        /// Сформировать ключ ячейки на базе ключа ячейки расчетного поля.
        /// </summary>
        /// <param name="keyB2W">Шаблонный ключ ячейки</param>
        /// <param name="numsheet">номер страницы</param>
        /// <param name="numrow">номер строки</param>
        /// <returns>полный ключ ячейки.</returns>
        static public string ConvertCellNumber_Calc(string keyB2W, int numsheet, int numrow)
        {
            var stringBuilder = new StringBuilder(GetTemplate(keyB2W.Trim('#')), _keyLength);
            return stringBuilder.Append(numsheet.ToString().PadLeft(_keyLengthDynamicShet, '0')).Append(numrow.ToString().PadLeft(_keyLengthDynamicRow, '0')).ToString();
        }
        /// <summary>
        /// Сформировать ключ ячейки на базе ключа ячейки из файла.
        /// </summary>
        /// <param name="keyB2W">Ключ ячейки на базе ключа ячейки из файла</param>
        /// <returns>Ключ ячейки - формируется на основе - <see cref="GetTemplate"/>, <see cref="GetSheet_W(string, bool)"/> и <see cref="GetRow_W(string, bool)"/>, заполняя отсутсвующие части нулями</returns>
        static public string ConvertPartCellNumber(string keyB2W)
        {
            // Short keys are padded with zeros to 12 characters, so that GetSheet_W and GetRow_W
            // can read positions 2-3 and 7-9.
            var knew = keyB2W.PadRight(12, '0');
            var stringBuilder = new StringBuilder(_keyLength);
            return stringBuilder.Append(GetTemplate(knew)).Append(GetSheet_W(knew, true)).Append(GetRow_W(knew, true)).ToString();
        }

		/// <summary>
		/// Поменять местами части ключа с номером листа и номером строки:
		/// 	XXXX + Sheet + Row -> XXXX + Row + Sheet
		/// </summary>
		/// <param name="key"><see cref="CellKey"/></param>
		/// <returns><see cref="CellKey"/></returns>
		static public string SwapKeyDyn(string key) {
			// работаем только с полным значением
			if (string.IsNullOrEmpty(key) || key.Length != _keyLength)
				return key;

			// After the swap, the row number sits where the sheet number was. If the two lengths
			// differ, applying GetSheet_N and GetRow_N to the result gives mixed parts.
			var stringBuilder = new StringBuilder(_keyLength);
			// шаблонная часть ключа
			stringBuilder.Append(key.Substring(0, _keyLengthOld));
			// меняем местами части ключа с № листа/# строки
			stringBuilder.Append(GetRow_N(key));
			stringBuilder.Append(GetSheet_N(key));
			return stringBuilder.ToString();
		}


		/// <summary>
		/// Получить код шаблона <see cref="CellKey"/> (при существовании ключа) 
		/// </summary>
		/// <param name="key"><see cref="CellKey"/></param>
		/// <returns></returns>
		public static string GetTemplateCode(string key) {
			if (string.IsNullOrEmpty(key) || key.Length < 2)
				return null;
			// The result is always 12 characters long: the template code followed by zeros.
			return key.Substring(0, 2) + "0000000000";
		}
		/// <summary>
		/// Получить код таблицы (без номера листа) <see cref="CellKey"/> (при существовании ключа) 
		/// </summary>
		/// <param name="key"><see cref="CellKey"/></param>
		/// <returns></returns>
		public static string GetTableCode(string key) {
			if (string.IsNullOrEmpty(key) || key.Length < 7)
				return null;
			// Only the template and table codes are kept. Positions 2-3 become "00" and the rest
			// is zero-filled to 12 characters.
			return key.Substring(0, 2) + "00" + key.Substring(4, 3) + "00000";
		}
		/// <summary>
		/// Получить код строки <see cref="CellKey"/> (при существовании ключа) 
		/// <para/> Шаблонные литералы 'NN' и 'XXX' заменяются нулями
		/// </summary>
		/// <param name="key"><see cref="CellKey"/></param>
		/// <returns></returns>
		public static string GetRowCode(string key) {
			if (string.IsNullOrEmpty(key) || key.Length < 7)
				return null;
			return RemoveNNXXX(key.Substring(0, 7) + "00000");
		}

		/// <summary>
		/// Заменить 'XXX' на '000' и 'NN' на '00' (без учета регистра)
		/// </summary>
		/// <param name="key">ключ (при существовании)</param>
		/// <returns></returns>
		public static string RemoveNNXXX(string key) => key.ToUpper().Replace("XXX", "000").Replace("NN", "00");


		/// <summary>
		/// Получить видимую(formula) часть формулы (не template)
		/// </summary>
		/// <param name="formula"></param>
		/// <returns></returns>
		public static string TurnFormula(string templateCode, string formula) {
			// The formula is upper-cased first, and the regex only matches uppercase "NN".
			string result = formula.ToUpper();
			string regexDynamic = @"\d{2}NN\d{8}";
			var dyn = new Regex(regexDynamic);
			if (dyn.IsMatch(result)) {
				foreach (var match in dyn.Matches(result)) {
					// This rewrites each 14-character dynamic reference into a 12-character
					// template key with sheet "00" and row "XXX". It keeps columns 10-11 and drops
					// the last two characters of the match.
					result = result.Replace(match.ToString(), match.ToString().Substring(0, 2) + "00" + match.ToString().Substring(4, 3) + "XXX" + match.ToString().Substring(10, 2));
				}
			}
			return result;
		}

		/// <summary>
		///  Сформировать полный ключ ячейки с непустым номером листа/строки положения и нулевым шаблоном
		/// </summary>
		/// <param name="ns">Номер листа</param>
		/// <param name="nr">Номер строки</param>
		/// <returns></returns>
		static public string MakeEmptyDynamicCellKey(int ns = 0, int nr = 0) =>
			new StringBuilder(KeyLength).Append("000000000000").Append(ns.ToString().PadLeft(8, '0')).Append(nr.ToString().PadLeft(8, '0')).ToString();
	}
}
