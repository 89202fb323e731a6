namespace DrasaVex.Domain.Util {
	using System;

	using DrasaVex.CoreLib;

	/// <summary>
	/// Статический класс, содержащий методы проверки реквизитов.
	/// </summary>
	public static class B2Validators {
		/// <summary>
		/// AutoDetect picks the type from the length: 10 characters means LegalPerson, 12 means
		/// PrivatePerson. Anything else is rejected.
		/// </summary>
		public enum InnType {
			AutoDetect,
			LegalPerson,
			PrivatePerson,
			Any = AutoDetect,
			Juridical = LegalPerson, Individual = PrivatePerson, Both = AutoDetect, Physical = PrivatePerson, TrPfrPerson = PrivatePerson,
			Person = PrivatePerson, ExceptForeigner = PrivatePerson, FL = PrivatePerson, B2PhyHuman = PrivatePerson, Phys = PrivatePerson, UL = LegalPerson, Jur = LegalPerson, Org = LegalPerson, None = AutoDetect, UlIp = AutoDetect,
			Empty = AutoDetect,
		}

		/// <summary>
		/// Выполняет проверку ИНН на:
		/// 1) корректность длины (10 или 12 символов);
		/// 2) состоит ли он из цифр;
		/// 3) не начинается ли с "00", если не задана соответствующая опция;
		/// 4) контрольное число ИНН (если не задана соответствующая опция).
		/// Возвращает <b>true</b>, если ИНН корректен, иначе <b>false</b> и сообщение об ошибке.
		/// </summary>
		/// <param name="aValue">Значение реквизита ИНН для проверки.</param>
		/// <param name="rErrorMessage">Сообщение об ошибке, возвращаемое методом.</param>
		/// <param name="aInnType">Тип ИНН.
		/// Если тип ИНН отличен от <see cref="InnType.AutoDetect"/> длина ИНН проверяется соответствующая типу.</param>
		/// <param name="aValueName">Имя проверяемого значения для сообщения об ошибке. По умолчанию "ИНН".</param>
		/// <param name="aCanBeEmpty">Если <b>true</b> пустое значение ИНН считается корректным (наличие ИНН не обязательно).
		/// Если <b>false</b> пустое значение ИНН считается ошибкой.</param>
		/// <param name="aCanStartWith00">Если <b>true</b>, ИНН может начинаться с '00'.
		/// Такие ИНН использовались обособленными подразделениями юридических лиц до середины 2000-х годов.
		/// И продолжают использоваться в отдельных случаях.</param>
		/// <param name="aDontCheckCRC">Если <b>true</b> - не выполнять проверку контрольного числа.</param>
		public static bool ValidateInn(string aValue, out string rErrorMessage, InnType aInnType = InnType.AutoDetect, string aValueName = null, bool aCanBeEmpty = false, bool aCanStartWith00 = false, bool aDontCheckCRC = false) {
			rErrorMessage = "";

			// Null, empty and whitespace-only values all count as empty. With aCanBeEmpty they
			// pass before any format check runs.
			if (Stuff.IsNullOrWhiteSpace(aValue)) {
				if (aCanBeEmpty) return true;
				else {
					rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "ИНН") + " не может быть пустым.";
					return false;
				}
			}
			// The length is settled here first, so the later checks can index aValue[0] and
			// aValue[1] and CheckInnCrc only ever sees 10 or 12 characters.
			switch (aInnType) {
				case InnType.AutoDetect:
					if (aValue.Length == 10) aInnType = InnType.LegalPerson;
					else if (aValue.Length == 12) aInnType = InnType.PrivatePerson;
					else {
						rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "ИНН") + " должен иметь длину 10 или 12 символов.";
						return false;
					}
					break;
				case InnType.LegalPerson:
					if (aValue.Length != 10) {
						rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "ИНН") + " должен иметь длину 10 символов.";
						return false;
					}
					break;
				case InnType.PrivatePerson:
					if (aValue.Length != 12) {
						rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "ИНН") + " должен иметь длину 12 символов.";
						return false;
					}
					break;
				// Reached only with an InnType value outside the declared members, for example one
				// made by a cast.
				default:
					rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "ИНН") + ": неверный параметр при проверке.";
					return false;
			}
			// The digit check follows the length check, so a 10-character value with a letter
			// reports the digit error rather than the length error.
			if (!Stable.IsDigitalString(aValue)) {
				rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "ИНН") + " должен состоять из цифр.";
				return false;
			}
			// A value of length 10 or 12 is already known here, so reading two characters cannot
			// go out of range.
			if (!aCanStartWith00 && (aValue[0] == '0') && (aValue[1] == '0')) {
				rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "ИНН") + " не может начинаться с \"00\".";
				return false;
			}
			if (!aDontCheckCRC && !CheckInnCrc(aValue)) {
				rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "ИНН") + " имеет ошибку в одной или нескольких цифрах (не совпадает контрольное число).";
				return false;
			}
			return true;
		}

		/// <summary>
		/// This overload drops the error message and always uses the default value name.
		/// </summary>
		public static bool ValidateInn(string aValue, InnType aInnType = InnType.AutoDetect, bool aCanBeEmpty = false, bool aCanStartWith00 = false, bool aDontCheckCRC = false) {
			string aErrMsg;
			return ValidateInn(aValue, out aErrMsg, aInnType, null, aCanBeEmpty, aCanStartWith00, aDontCheckCRC);
		}


		/// <summary>
		/// The weights are applied from the check digit's position backwards. The nearest preceding
		/// digit gets 3, the next 5, and so on. The array has 11 entries, which is enough for the
		/// second check digit of a 12-digit INN.
		/// </summary>
		private static int[] cInnWeights = new int[] { 3, 5, 7, 13, 17, 19, 23, 29, 31, 37, 41 };

		/// <summary>
		/// Проверка контрольных чисел ИНН.
		/// Предварительно длина и форма ИНН уже проверены.
		/// </summary>
		/// <param name="aInn"></param>
		/// <returns></returns>
		static private bool CheckInnCrc(string aInn) {
			// The 10-digit form checks position 9 against the 9 digits before it. The 12-digit
			// form checks position 10 against the first 10 digits, then position 11 against the
			// first 11, including check digit 10.
			if (aInn.Length == 10) {
				if (GetInnCrcDigit(aInn, 9) != aInn[9]) return false;
			}
			else if (aInn.Length == 12) {
				if (GetInnCrcDigit(aInn, 10) != aInn[10]) return false;
				if (GetInnCrcDigit(aInn, 11) != aInn[11]) return false;
			}
			else return false;
			return true;
		}

		/// <summary>
		/// Алгоритм вычисления эталонного значения символа контрольного числа ИНН.
		/// </summary>
		/// <param name="aInn">Проверяемый ИНН (как минимум тех символов, из которых вычисляется значение контрольного кода.</param>
		/// <param name="aLen">Длина суффикса ИНН, из которого вычисляется значение контрольного символа.</param>
		/// <returns>Эталонное контрольное значение</returns>
		static private char GetInnCrcDigit(string aInn, int aLen) {

			// Example for aLen = 2 and input "12": n = 2*3 + 1*5 = 11, and 11 % 11 = 0, so the
			// check digit is '0'.
			int n = 0;
			for (int i = 0; i < aLen; ++i)
				n += (aInn[aLen - i - 1] - '0') * cInnWeights[i];
			// A remainder of 0 or 1 gives check digit 0. Any other remainder r gives 11 - r, so
			// the result is always a single digit from 0 to 9.
			n = n % 11;
			if (n != 0 && n != 1) n = 11 - n;
			else n = 0;
			return (char)(n + '0');
		}

		/// <summary>
		/// Выполняет проверку КПП на:
		/// 1) корректность длины (9 символов);
		/// 2) состоит ли он из цифр;
		/// 3) не начинается ли с "00", если не задана соответствующая опция.
		/// Возвращает <b>true</b>, если корректен, иначе <b>false</b> и сообщение об ошибке.
		/// </summary>
		/// <param name="aValue">Значение реквизита для проверки.</param>
		/// <param name="rErrorMessage">Сообщение об ошибке, возвращаемое методом.</param>
		/// <param name="aValueName">Имя проверяемого значения для сообщения об ошибке. По умолчанию "КПП".</param>
		/// <param name="aCanBeEmpty">Если <b>true</b> пустое значение КПП считается корректным (наличие КПП не обязательно).
		/// Если <b>false</b> пустое значение КПП считается ошибкой.</param>
		/// <param name="aCanStartWith00">Если <b>true</b>, КПП может начинаться с '00'.</param>
		public static bool ValidateKpp(string aValue, out string rErrorMessage, string aValueName = null, bool aCanBeEmpty = false, bool aCanStartWith00 = false) {

			rErrorMessage = "";

			if (Stuff.IsNullOrWhiteSpace(aValue)) {
				if (aCanBeEmpty) return true;
				else {
					rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "КПП") + " не может быть пустым.";
					return false;
				}
			}
			// The length is checked before the character checks, which read positions 0 to 8 by
			// index.
			if (aValue.Length != 9) {
				rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "КПП") + " должен иметь длину 9 символов.";
				return false;
			}
			// Positions 5 and 6 (indexes 4 and 5) allow only ASCII uppercase A-Z and digits.
			// Lowercase letters and Cyrillic letters are rejected.
			if (!(Stable.IsDigit(aValue[0])
					&& Stable.IsDigit(aValue[1])
					&& Stable.IsDigit(aValue[2])
					&& Stable.IsDigit(aValue[3])
					&& IsKppLetterOrDigit(aValue[4])			// На 5-й и 6-й позиции могут быть буквы А-Z 
					&& IsKppLetterOrDigit(aValue[5])
					&& Stable.IsDigit(aValue[6])
					&& Stable.IsDigit(aValue[7])
					&& Stable.IsDigit(aValue[8]))) {
				rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "КПП") + " должен состоять из цифр (на 5-й и 6-й позиции могут быть буквы A-Z).";
				return false;
			}
			// This rule runs after the format checks, so "00" is reported only for a value that is
			// otherwise well formed.
			if (!aCanStartWith00 && (aValue[0] == '0') && (aValue[1] == '0')) {
				rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "КПП") + " не может начинаться с \"00\".";
				return false;
			}
			return true;
		}
		private static bool IsKppLetterOrDigit(char c) {
			return (c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z');
		}

		/// <summary>
		/// Выполняет проверку кода ИМНС/ИФНС на:
		/// 1) корректность длины (4 символа);
		/// 2) состоит ли он из цифр;
		/// 3) не начинается ли с "00", если не задана соответствующая опция.
		/// Возвращает <b>true</b>, если корректен, иначе <b>false</b> и сообщение об ошибке.
		/// </summary>
		/// <param name="aValue">Значение реквизита для проверки.</param>
		/// <param name="rErrorMessage">Сообщение об ошибке, возвращаемое методом.</param>
		/// <param name="aValueName">Имя проверяемого значения для сообщения об ошибке. По умолчанию "Код ИФНС".</param>
		/// <param name="aCanBeEmpty">Если <b>true</b> пустое значение кода ИФНС считается корректным (наличие кода ИФНС не обязательно).
		/// Если <b>false</b> пустое значение кода считается ошибкой.</param>
		/// <param name="aCanStartWith00">Если <b>true</b>, код ИФНС может начинаться с '00'.</param>
		public static bool ValidateImnsCode(string aValue, out string rErrorMessage, string aValueName = null, bool aCanBeEmpty = false, bool aCanStartWith00 = false) {

			rErrorMessage = "";

			if (Stuff.IsNullOrWhiteSpace(aValue)) {
				if (aCanBeEmpty) return true;
				else {
					rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "Код ИФНС") + " не может быть пустым.";
					return false;
				}
			}
			// A 4-character value with non-digits fails the next check instead, which has its own
			// message.
			if (aValue.Length != 4) {
				rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "Код ИФНС") + " должен состоять ровно из четырех цифр.";
				return false;
			}
			if (!Stable.IsDigitalString(aValue)) {
				rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "Код ИФНС") + " должен состоять из четырех цифр.";
				return false;
			}
			if (!aCanStartWith00 && (aValue[0] == '0') && (aValue[1] == '0')) {
				rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "Код ИФНС") + " не может начинаться с \"00\".";
				return false;
			}
			return true;
		}


		/*
			Формат СНИЛС.
			Стандартная форма вида NNN-NNN-NNN NN без ведущих и хвостовых пробелов (length=14).
			Или в упакованной форме без разделителей (length=11, при задании параметра aIsPacked = true)
		 */
		/// <summary>
		/// Выполняет проверку СНИЛС на:
		/// 1) соблюдение формата (длину и позиции разделителями);
		/// 2) состоит ли он из цифр и разделителей (если разрешено в формате);
		/// 3) правильность контрольного числа.
		/// Возвращает <b>true</b>, если корректен, иначе <b>false</b> и сообщение об ошибке.
		/// </summary>
		/// <param name="aValue">Значение реквизита для проверки.</param>
		/// <param name="rErrorMessage">Сообщение об ошибке, возвращаемое методом.</param>
		/// <param name="aIsPacked">Если <b>true</b> - значение СНИЛС представлено в упакованной форме:
		/// без разделителей (length = 11).</param>
		/// <param name="aValueName">Имя проверяемого значения для сообщения об ошибке. По умолчанию "СНИЛС".</param>
		/// <param name="aCanBeEmpty">Если <b>true</b> пустое значение СНИЛС считается корректным (наличие СНИЛС не обязательно).
		/// Если <b>false</b> пустое значение СНИЛС считается ошибкой.</param>
		/// <param name="aCheckForCRC">Если <b>true</b> - проверить контрольное число СНИЛС.</param>
		public static bool ValidateSnils(string aValue, out string rErrorMessage, bool aIsPacked = false, string aValueName = null, bool aCanBeEmpty = false, bool aCheckForCRC = true) {

			rErrorMessage = "";

			if (Stuff.IsNullOrWhiteSpace(aValue)) {
				if (aCanBeEmpty) return true;
				else {
					rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "СНИЛС") + " не может быть пустым.";
					return false;
				}
			}
			// From here aValueSimple always holds the 11-digit packed form, whatever the input
			// form was.
			string aValueSimple;
			if (aIsPacked) {
				if (aValue.Length == 11) {
					if (!Stable.IsDigitalString(aValue)) {
						rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "СНИЛС") + " должен содержать только цифры.";
						return false;
					}
					aValueSimple = aValue;
				}
				else {
					rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "СНИЛС") + " должен состоять из 11 цифр.";
					return false;
				}
			}
			else {
				// The unpacked form is NNN-NNN-NNN NN. The separator at index 11 may be a space or
				// '-', while indexes 3 and 7 must be '-'.
				if (aValue.Length == 14) {
					if (!(Stable.IsDigit(aValue[0])
							&& Stable.IsDigit(aValue[1])
							&& Stable.IsDigit(aValue[2])
							&& Stable.IsDigit(aValue[4])
							&& Stable.IsDigit(aValue[5])
							&& Stable.IsDigit(aValue[6])
							&& Stable.IsDigit(aValue[8])
							&& Stable.IsDigit(aValue[9])
							&& Stable.IsDigit(aValue[10])
							&& Stable.IsDigit(aValue[12])
							&& Stable.IsDigit(aValue[13]))) {
						rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "СНИЛС") + " должен содержать только цифры.";
						return false;
					}
					if ((aValue[3] != '-')
							|| (aValue[7] != '-')
							|| ((aValue[11] != ' ') && (aValue[11] != '-'))) {
						rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "СНИЛС") + " должен иметь следующий вид: NNN-NNN-NNN NN.";
						return false;
					}
					// Packing removes every '-' and space. This leaves exactly 11 digits, because
					// the positions were validated above.
					aValueSimple = PackSnils(aValue);
				}
				else {
					rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "СНИЛС") + " должен иметь следующий вид: NNN-NNN-NNN NN.";
					return false;
				}
			}
			// Values whose first 9 packed digits compare ordinally at or below "001001998" skip
			// the checksum. Because the comparison covers the whole 11-character string, the value
			// "001001998" followed by two more digits still compares greater and is checked.
			if (aCheckForCRC && (String.CompareOrdinal(aValueSimple, "001001998") > 0)) {
				// Проверка контрольного числа
				int digitSum = 0;
				// The weights run from 9 down to 1 across the first 9 digits. Example: 112233445
				// gives 9+8+14+12+15+12+12+8+5 = 95, so the check number is "95".
				for (int i = 0; i < 9; ++i)
					digitSum += (aValueSimple[i] - '0')*(9-i);
				// After mod 101, a result of 100 maps to 00. The check number is compared as two
				// digits: tens, then units.
				digitSum = digitSum % 101;
				if (digitSum == 100) digitSum = 0;
				if ((digitSum/10 != aValueSimple[9]-'0') || (digitSum%10 != aValueSimple[10]-'0')) {
					rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "СНИЛС") + " содержит ошибку в цифрах (не совпадает контрольное число).";
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// This overload drops the error message and always uses the default value name.
		/// </summary>
		public static bool ValidateSnils(string aValue, bool aIsPacked = false, bool aCanBeEmpty = false, bool aCheckForCRC = true) {
			string aErrMsg;
			return ValidateSnils(aValue, out aErrMsg, aIsPacked, null, aCanBeEmpty, aCheckForCRC);
		}


		/// <summary>
		/// Приводит значение СНИЛС к упакованной форме, удаляя разделители "-" и " ".
		/// Для пустого значения возвращает пустую строку.
		/// </summary>
		/// <param name="aValue">Исходное значение реквизита.</param>
		/// <returns></returns>
		public static string PackSnils(string aValue) {
			// Any other characters are kept, so the result is 11 digits only for input that is
			// already well formed.
			if (Stuff.IsNullOrEmpty(aValue)) return "";
			return aValue.Replace("-", "").Replace(" ", "");
		}

		/// <summary>
		/// Приводит СНИЛС из упакованного формата (NNNNNNNNNNN) в обычный (NNN-NNN-NNN NN) без проверки соответствия длины и невалидных символов.
		/// </summary>
		/// <param name="aValue">Исходное значение реквизита.</param>
		public static string UnpackSnils(string aValue) {
			aValue = Stuff.XTrim(aValue);
			if (Stuff.IsNullOrEmpty(aValue)) return aValue;
			// Only an 11-digit string is reformatted. Any other trimmed input is returned
			// unchanged.
			if (aValue.Length == 11 && Stable.IsDigitalString(aValue))
				aValue = aValue.Substring(0, 3) + "-" + aValue.Substring(3, 3) + "-" + aValue.Substring(6, 3) + " " + aValue.Substring(9, 2);
			return aValue;
		}

		/// <summary>
		/// Заменяет разделитель перед контрольным числом СНИЛС ('-' или неразрывный пробел в 12-й позиции) на обычный пробел.
		/// </summary>
		/// <param name="aValue">Исходное значение реквизита.</param>
		public static string NormalizeSnils(this string aValue) {
			aValue = Stuff.XTrim(aValue);
			if (Stuff.IsNullOrEmpty(aValue)) return aValue;
			if (aValue.Length >= 12) {
				// Character code 160 is the non-breaking space. Only index 11 is replaced, and the
				// rest of the string is kept as is.
				if ((aValue[11] == '-') || (aValue[11] == 160))
					aValue = Stuff.Left(aValue, 11) + " " + Stuff.XSubstring(aValue, 12);
			}
			return aValue;
		}

		/// <summary>
		/// Приводит значение СНИЛС в форму: NNN-NNN-NNN NN.
		/// Исходное значение аValue предполагается в той же форме, но без хвостовых и ведущих пробелов или без разделителей "-" и " ".
		/// </summary>
		/// <param name="aValue">Исходное значение реквизита.</param>
		/// <returns></returns>
		public static string UnpackAndNormalizeSnils(string aValue) {
			aValue = Stuff.XTrim(aValue);
			if (Stuff.IsNullOrEmpty(aValue)) return aValue;
			// Unpacking comes first, so a packed 11-digit value gets separators before
			// normalization looks at index 11.
			aValue = UnpackSnils(aValue);
			aValue = NormalizeSnils(aValue);
			return aValue;
		}

		/// <summary>
		/// Выполняет проверку регистрационного номера во внебюджетном фонде России.
		/// На данный момент проверяется только наличие значения.
		/// </summary>
		/// <param name="aValue">Проверяемый регистрационный номер</param>
		/// <param name="rErrorMessage">Сообщение об ошибке, возвращаемое методом.</param>
		/// <param name="aIsPacked">Зарезервировано.</param>
		/// <param name="aValueName">Имя проверяемого значения для сообщения об ошибке. По умолчанию "Регистрационный номер СФР".</param>
		/// <param name="aCanBeEmpty">Если <b>true</b> пустое значение считается корректным. Если <b>false</b> - ошибкой.</param>
		public static bool ValidatePfrNumber(string aValue, out string rErrorMessage, bool aIsPacked = false, string aValueName = null, bool aCanBeEmpty = false) {

			// Only emptiness is checked. Any non-empty value passes, and aIsPacked has no effect.
			rErrorMessage = "";
			rErrorMessage = "";
			if (Stuff.IsNullOrWhiteSpace(aValue)) {
				if (aCanBeEmpty) return true;
				else {
					rErrorMessage = Stuff.CaseNullOrEmpty(aValueName, "Регистрационный номер СФР") + " не может быть пустым.";
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// True only for exactly 10 digits. This is independent of ValidatePfrNumber, which accepts
		/// any non-empty value.
		/// </summary>
		public static bool IsNewOrgPfrNumber(string aValue) => 
			!Stuff.IsNullOrEmpty(aValue)
				&& aValue.Length == 10
				&& Stable.IsDigitalString(aValue);

		/// <summary>
		/// Проверка, что символ является Alphanumeric FATCA-кода - то есть  это может быть латинская заглавная буква (исключая O) или арабская цифра.
		/// </summary>
		/// <param name="aChar">Проверяемый символ</param>
		/// <returns></returns>
		private static bool IsFatcaAlphaNumeric(char aChar) =>
			(aChar >= '0' && aChar <= '9')
				|| (aChar >= 'A' && aChar <= 'N')
				|| (aChar >= 'P' && aChar <= 'Z');

		/// <summary>
		/// Проверка формата FATCA ID в формате XXXXXX.XXXXX.LL.CCC
		/// </summary>
		/// <param name="aValue">Строка с FATCA ID</param>
		/// <returns></returns>
		public static bool ValidateFatcaGiin(string aValue) {
			// An empty or null value counts as valid. Callers that require a GIIN must check for
			// emptiness themselves.
			if (Stuff.IsNullOrEmpty(aValue))
				return true;
			// The length and dot positions are checked first, so the loops below can index up to
			// position 18 safely.
			if (aValue.Length != 19
					|| aValue[6] != '.'
					|| aValue[12] != '.'
					|| aValue[15] != '.')
				return false;
			for (int i = 0; i <= 5; ++i)
				if (!IsFatcaAlphaNumeric(aValue[i]))
					return false;
			for (int i = 7; i <= 11; ++i)
				if (!IsFatcaAlphaNumeric(aValue[i]))
					return false;
			// Only these five codes are accepted, which is fewer than the list in
			// GetFatcaGiinFormatDescription.
			switch (aValue.Substring(13, 2)) {
				case "LE":
				case "SL":
				case "ME":
				case "BR":
				case "SP":
					break;
				default:
					return false;
			}
			// The last three characters must be digits. No check is made that they form a known
			// country code.
			for (int i = 16; i <= 18; ++i)
				if (!Stable.IsDigit(aValue[i]))
					return false;
			return true;
		}

		/// <summary>
		/// Информация о формате FATCA GIIN
		/// </summary>
		/// <returns></returns>
		public static string GetFatcaGiinFormatDescription() {
			return "XXXXXX.XXXXX.LL.CCC, где\r\n  XXXXXX, XXXXX - цифры или заглавные латинские буквы, буква O не используется;\r\n  LL - один из буквенных кодов:  LE, SL, ME, BR, SP, SF, SD, SS, SB;\r\n  CCC - трехцифровой код страны (Alfa3).";
		}

		/// <summary>
		/// Проверка, что ID является "Нулевым" ID для ПРН
		/// </summary>
		/// <param name="aValue">Строка с FATCA ID</param>
		/// <returns></returns>
		public static bool IsZeroFatcaGiin(string aValue) {
			// The comparison is exact and case-sensitive against ZeroGiin.
			return Stuff.NotNullOrEmpty(aValue) && aValue == "000000.00000.LE.643";
		}

		public static string ZeroGiin => "000000.00000.LE.643";

	}
}
