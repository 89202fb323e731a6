using Microsoft.Win32;
using DrasaVex.CoreLib.Internal;
using DrasaVex.CoreLib.Meta;
using DrasaVex.CoreLib.WinApi;
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using System.Xml;

namespace DrasaVex.CoreLib
	{
	/// <summary>
	/// Различные полезные процедуры и функции
	/// </summary>
	public static class Stuff
		{
		#region Denull

		/// <summary>
		/// Возвращает Guid.Empty, если значение равно null
		/// </summary>
		public static Guid Denull(this Guid? aValue)
		{
		if(!aValue.HasValue)
			{
			return Guid.Empty;
			}
		return aValue.Value;
		}

		/// <summary>
		/// Возвращает пусто (default(T)), если значение равно null (требует C# 4.0)
		/// </summary>
		public static T Denull<T>(this Nullable<T> aValue) where T : struct
		{
		if(aValue.HasValue)
			{
			return aValue.Value;
			}
		return default(T);
		}

		/// <summary>
		/// Возвращает <paramref name="aDefault"/>, если значение равно null (требует C# 4.0)
		/// </summary>
		public static T Denull<T>(this Nullable<T> aValue, T aDefault) where T : struct
		{
		if(aValue.HasValue)
			{
			return aValue.Value;
			}
		return aDefault;
		}

		/// <summary>
		/// Возвращает true, если массив не содержит информации
		/// (содержит ссылку null, или является пустым).
		/// </summary>
		/// <param name="aValue">Массив байт.</param>
		public static bool IsNullOrEmpty(this byte[] aValue)
		{
		if(aValue == null)
			{
			return true;
			}
		if(aValue.Length == 0)
			{
			return true;
			}
		return false;
		}

		/// <summary>
		/// Возвращает true, если массив не содержит назначенной коллекции или в ней нет ни одного элемента
		/// </summary>
		public static bool IsNullOrEmpty<T>(this T[] aValue)
		{
		if(aValue == null)
			{
			return true;
			}
		if(aValue.Length == 0)
			{
			return true;
			}
		return false;
		}

		/// <summary>
		/// Возвращает true, если список не содержит назначенной коллекции или в ней нет ни одного элемента
		/// </summary>
		public static bool IsNullOrEmpty<T>(this IReadOnlyCollection<T> aValue)
		{
		if(aValue == null)
			{
			return true;
			}
		if(aValue.Count == 0)
			{
			return true;
			}
		return false;
		}
		public static bool NotNullOrEmpty<T>(this IReadOnlyCollection<T> aValue)
		{
		if(aValue == null)
			{
			return false;
			}
		if(aValue.Count == 0)
			{
			return false;
			}
		return true;
		}

		/// <summary>
		/// Сравнивает две переменные с учетом Nullable - возвращается true, если значения равны или
		/// обе равны null. Сравнение с учетом того, что def эквивалентно null
		/// </summary>
		public static bool AreEqualDenulled<T>(T? aValue1, T? aValue2) where T : struct // Nullable
		{
		// A missing value is treated as default(T), so null and 0 compare equal:
		// AreEqualDenulled(null, 0) is true.
		if(aValue1 != null)
			{
			if(aValue2 != null)
				{
				return EqualityComparer<T>.Default.Equals(aValue1.Value, aValue2.Value);
				}
			return EqualityComparer<T>.Default.Equals(aValue1.Value, default(T));
			}

		if(aValue2 != null)
			{
			return EqualityComparer<T>.Default.Equals(aValue2.Value, default(T));
			}

		return true;
		}

		/// <summary>
		/// Сравнивает две переменные с учетом Nullable - возвращается true, если значения не равны или
		/// одна равна null, а вторая нет. Сравнение с учетом того, что def эквивалентно null
		/// </summary>
		public static bool AreNotEqualDenulled<T>(this T? aValue1, T? aValue2) where T : struct // Nullable
		{
		if(aValue1 != null)
			{
			if(aValue2 != null)
				{
				return !EqualityComparer<T>.Default.Equals(aValue1.Value, aValue2.Value);
				}
			return !EqualityComparer<T>.Default.Equals(aValue1.Value, default(T));
			}

		if(aValue2 != null)
			{
			return !EqualityComparer<T>.Default.Equals(aValue2.Value, default(T));
			}
		return false;
		}

		/// <summary>
		/// Превращает любое значение в строку; если ссылка на объект равна null, возвращает null.
		/// </summary>
		public static string SafeToString<T>(this T aValue)
		{
		if(aValue != null)
			{
			return aValue.ToString();
			}
		return null;
		}

		/// <summary>
		/// Создает строку типа Фамилия Имя(.Отчество)
		/// </summary>
		public static string Fio(this string aSurname, string aName, string aPatronymic)
		{
		if(!string.IsNullOrWhiteSpace(aSurname))
			{
			if(!string.IsNullOrWhiteSpace(aName))
				{
				if(!string.IsNullOrWhiteSpace(aPatronymic))
					{
					return aSurname.Trim() + " " + aName.Trim() + " " + aPatronymic.Trim();
					}
				return aSurname.Trim() + " " + aName.Trim();
				}
			else if(!string.IsNullOrWhiteSpace(aPatronymic))
				{
				return aSurname.Trim() + " " + aPatronymic.Trim();
				}
			return aSurname.Trim() + "";
			}
		// With no surname, the parts are joined and one pass collapses double spaces, so "" + name
		// + patronymic never starts with a space.
		return (aSurname + " " + aName + " " + aPatronymic).Replace("  ", " ").Trim();
		}

		/// <summary>
		/// Создает строку типа Фамилия И.О.
		/// </summary>
		public static string FamIO(string aSurname, string aName, string aPatronymic)
		{
		if(!string.IsNullOrWhiteSpace(aSurname))
			{
			if(!string.IsNullOrWhiteSpace(aName))
				{
				if(!string.IsNullOrWhiteSpace(aPatronymic))
					{
					// Only the first character after leading whitespace is taken for each initial,
					// yielding "Ivanov I.P." with no space between the initials.
					return aSurname.Trim() + " " + aName.TrimStart().Substring(0, 1) + "." + aPatronymic.TrimStart().Substring(0, 1) + ".";
					}
				return aSurname.Trim() + " " + aName.TrimStart().Substring(0, 1) + ".";
				}
			else if(!string.IsNullOrWhiteSpace(aPatronymic))
				{
				return aSurname.Trim() + " " + aPatronymic.TrimStart().Substring(0, 1) + ".";
				}
			return aSurname.Trim() + "";
			}
		return (!string.IsNullOrWhiteSpace(aName) ? aName.TrimStart().Substring(0, 1) + "." : "") + (!string.IsNullOrWhiteSpace(aPatronymic) ? aPatronymic.TrimStart().Substring(0, 1) + "." : "");
		}

		#endregion Denull


		#region Guid

		/// <summary>
		/// Возвращает true, если Guid является пустым (000000-0000-0000-0000-000000000000), иначе false
		/// </summary>
		public static bool IsEmpty(this Guid aGuid)
		{
		return aGuid == Guid.Empty;
		}

		/// <summary>
		/// Возвращает false, если Guid является пустым (000000-0000-0000-0000-000000000000), иначе true
		/// </summary>
		public static bool NotEmpty(this Guid aGuid)
		{
		return aGuid != Guid.Empty;
		}

		/// <summary>
		/// Возвращает true, если Guid не задан (null) или является пустым (000000-0000-0000-0000-000000000000),
		/// иначе false
		/// </summary>
		public static bool IsNullOrEmpty(this Guid? aValue)
		{
		if(aValue == null)
			{
			return true;
			}
		return aValue == Guid.Empty;
		}

		/// <summary>
		/// Возвращает false, если Guid не задан (null) или является пустым (000000-0000-0000-0000-000000000000),
		/// иначе true
		/// </summary>
		public static bool NotNullOrEmpty(this Guid? aValue)
		{
		if(aValue == null)
			{
			return false;
			}
		return aValue != Guid.Empty;
		}

		/// <summary>
		/// Возвращает true, если Guid является пустым (000000-0000-0000-0000-000000000000),
		/// иначе false
		/// </summary>
		public static bool IsEmpty(this Guid? aGuid)
		{
		// Null counts as not empty here, unlike IsNullOrEmpty(Guid?).
		return aGuid.HasValue && aGuid.Value == Guid.Empty;
		}

		/// <summary>
		/// Возвращает false, если Guid является пустым (000000-0000-0000-0000-000000000000),
		/// иначе true
		/// </summary>
		public static bool NotEmpty(this Guid? aGuid)
		{
		return !aGuid.HasValue || aGuid.Value != Guid.Empty;
		}

		#endregion Guid

		#region Создание объектов

		/// <summary>
		/// Создает объект через конструктор по умолчанию, если переменная равна null
		/// и возвращает его (если переменная уже инициалиизирована, то создание не выполняется
		/// и возвращается то, что в ней уже есть)
		/// </summary>
		public static T EnsureCreated<T>(ref T rObject) where T : class, new()
		{
		if(rObject == null)
			{
			rObject = new T();
			}
		return rObject;
		}

		/// <summary>
		/// Создает объект через переданный делегат, если переменная равна null, и возвращает его
		/// (если переменная уже инициалиизирована, то создание не выполняется и возвращается то, что в ней уже есть)
		/// </summary>
		public static T EnsureCreated<T>(ref T rObject, Func<T> aConstructor) where T : class, new()
		{
		if(rObject == null)
			{
			rObject = aConstructor();
			}
		return rObject;
		}
		#endregion Создание объектов

		#region Encodings

		public static Encoding Windows1251 { get { return Encoding.GetEncoding(1251); } }

		public static Encoding UTF8WithoutBom
		{
		get
			{
			// Lazy creation without a lock; concurrent first calls may each create an instance.
			// The instances are equivalent, so either one is usable.
			if(fUTF8WithoutBom == null)
				{
				fUTF8WithoutBom = new UTF8Encoding(false); // UTF-8 без префикса
				}
			return fUTF8WithoutBom;
			}
		}

		public static Encoding UTF8WithBom { get { return Encoding.UTF8; } }

		/// <summary>
		/// Возвращает экземпляр Encoding для указанной кодовой таблицы. На случай нахождения некорректных
		/// последовательностей кодов символов возвращаемый экземпляр будет отображать эти последовательности
		/// в символ замены "�"
		/// </summary>
		public static Encoding GetDamageSafeEncoding(int aCodePage)
		{
		// Double-checked creation of the dictionary; the lock only guards construction, and
		// lookups never take it.
		if(fDamageSafeEncodings_ByCodePage == null)
			{
			lock(fDamageSafeEncodings_Lock)
				{
				if(fDamageSafeEncodings_ByCodePage == null)
					{
					fDamageSafeEncodings_ByCodePage = new ConcurrentDictionary<int, Encoding>();
					}
				}
			}
		// Both lookup and insert are lock-free. Two threads may each build an Encoding for the
		// same code page; TryAdd keeps the first and the other call returns its own equivalent
		// instance.
		Encoding vResult = fDamageSafeEncodings_ByCodePage.GetValueDef(aCodePage);
		if(vResult == null)
			{
			vResult = Encoding.GetEncoding(
				aCodePage,
				new System.Text.EncoderReplacementFallback(),
				new System.Text.DecoderReplacementFallback("�")
				);
			fDamageSafeEncodings_ByCodePage.TryAdd(aCodePage, vResult);
			}
		return vResult;
		}

		private static ConcurrentDictionary<int, Encoding> fDamageSafeEncodings_ByCodePage = null;
		private static object fDamageSafeEncodings_Lock = new object();

		private static Encoding fUTF8WithoutBom = null;

		#endregion Encodings

		#region IndexOf/XIndexOf

		/// <summary>
		/// Находит позицию в массиве заданного элемента, но только в заданном диапазоне.
		/// </summary>
		public static int XIndexOf(this byte[] aHaystack, byte[] aNeedle, int aStart, int aLength)
		{
		if(aHaystack == null) return -1;

		// The requested window is clipped to the array bounds first, so a negative start or an
		// overlong length never indexes outside the array. A start beyond the end yields an empty
		// window.
		IntersectRanges(ref aStart, ref aLength, 0, aHaystack.Length);

		// A null needle is treated like an empty one and matches at the clipped start.
		if(aNeedle == null) return aStart;

		int vLenNeedle = aNeedle.Length;

		// Needles of three or more bytes prefilter on the first two bytes and then compare the
		// rest from index 2, so each candidate position costs two comparisons before the inner
		// loop starts.
		if(vLenNeedle > 2)
			{
			// Last start position where the whole needle still fits inside the clipped range; with
			// aStart 0, aLength 10 and a 4-byte needle it is 6, so positions 0..6 are tried.
			int vLastPos = aStart + aLength - vLenNeedle;
			byte vNeed0 = aNeedle[0];
			byte vNeed1 = aNeedle[1];

			for(int vPos = aStart; vPos <= vLastPos; vPos++)
				{
				if(aHaystack[vPos] == vNeed0 && aHaystack[vPos + 1] == vNeed1)
					{
					int vChk = 2;
					for(; vChk < vLenNeedle; vChk++)
						{
						if(aNeedle[vChk] != aHaystack[vPos + vChk])
							{
							break;
							}
						}
					if(vChk == vLenNeedle)
						{
						return vPos;
						}
					}
				}
			return -1;
			}
		else if(vLenNeedle == 1)
			{
			return Array.IndexOf(aHaystack, aNeedle[0], aStart, aLength);
			}
		else if(vLenNeedle == 0)
			{
			return aStart;
			}
		else
			{
			int vLastPos = aStart + aLength - vLenNeedle;
			byte vNeed0 = aNeedle[0];
			byte vNeed1 = aNeedle[1];
			for(int vPos = aStart; vPos <= vLastPos; vPos++)
				{
				if(aHaystack[vPos] == vNeed0 && aHaystack[vPos + 1] == vNeed1)
					{
					return vPos;
					}
				}
			return -1;
			}
		}

		public static int XIndexOf(this byte[] aHaystack, byte[] aNeedle)
		{
		if(aHaystack == null) return -1;
		return XIndexOf(aHaystack, aNeedle, 0, aHaystack.Length);
		}

		public static int XIndexOf(this byte[] aHaystack, byte[] aNeedle, int aStart)
		{
		if(aHaystack == null) return -1;
		// The length passed is the whole array length, not the remainder; IntersectRanges trims it
		// to the part after aStart, so the search still covers aStart to the end.
		return XIndexOf(aHaystack, aNeedle, aStart, aHaystack.Length);
		}

		/// <summary>
		/// Поиск конкретного объекта в коллекции List используя Reference.Equal (не используется Equals)
		/// для сравнения объектов
		/// </summary>
		public static int XIndexOfRef<T>(this IList<T> aList, T aItem) where T : class
		{
		if(aList == null) return -1;
		int vCount = aList.Count;
		for(int vPos = 0; vPos < vCount; vPos++)
			{
			if(object.ReferenceEquals(aItem, aList[vPos]))
				{
				return vPos;
				}
			}
		return -1;
		}

		/// <summary>
		/// Удаление конкретного объекта из коллекции List используя Reference.Equal (не используется Equals)
		/// для сравнения объектов.
		/// </summary>
		/// <returns>Возвращает true если объект был найден и удален, иначе false</returns>
		public static bool XRemoveRef<T>(this IList<T> aList, T aItem) where T : class
		{
		if(aList == null) return false;
		int vCount = aList.Count;
		for(int vPos = 0; vPos < vCount; vPos++)
			{
			if(object.ReferenceEquals(aItem, aList[vPos]))
				{
				aList.RemoveAt(vPos);
				return true;
				}
			}
		return false;
		}

		/// <summary>
		/// Возвращает положения первого элемента коллекции, удовлетворяющего заданному условию, или -1, если
		/// таковой не найден.
		/// </summary>
		public static int XFindIndex<T>(this IReadOnlyList<T> aList, Predicate<T> aCondition)
		{
		if(aList == null) return -1;
		int vCount = aList.Count;
		for(int i = 0; i < vCount; i++)
			{
			if(aCondition(aList[i]))
				{
				return i;
				}
			}
		return -1;
		}

		#endregion XIndexOf

		#region SwitchConvert

		/// <summary>
		/// Возвращает элемент по его числовому положению, определенному путем перебора целых чисел
		/// (в операторе switch)
		/// </summary>
		public static T SwitchConvert<T>(this int aValue,
			int aSrc1, T aDest1, T aDestDefault)
		{
		if(aValue == aSrc1) return aDest1;
		return aDestDefault;
		}

		public static T SwitchConvert<T>(this int aValue, int aSrc1, T aDest1, int aSrc2, T aDest2, T aDestDefault)
		{
		if(aValue == aSrc1) return aDest1;
		if(aValue == aSrc2) return aDest2;
		return aDestDefault;
		}

		public static T SwitchConvert<T>(this int aValue, int aSrc1, T aDest1, int aSrc2, T aDest2, int aSrc3, T aDest3, T aDestDefault)
		{
		if(aValue == aSrc1) return aDest1;
		if(aValue == aSrc2) return aDest2;
		if(aValue == aSrc3) return aDest3;
		return aDestDefault;
		}

		public static T SwitchConvert<T>(this int aValue, int aSrc1, T aDest1, int aSrc2, T aDest2, int aSrc3, T aDest3, int aSrc4, T aDest4, T aDestDefault)
		{
		if(aValue == aSrc1) return aDest1;
		if(aValue == aSrc2) return aDest2;
		if(aValue == aSrc3) return aDest3;
		if(aValue == aSrc4) return aDest4;
		return aDestDefault;
		}

		public static T SwitchConvert<T>(this int aValue, int aSrc1, T aDest1, int aSrc2, T aDest2, int aSrc3, T aDest3, int aSrc4, T aDest4, int aSrc5, T aDest5, T aDestDefault)
		{
		if(aValue == aSrc1) return aDest1;
		if(aValue == aSrc2) return aDest2;
		if(aValue == aSrc3) return aDest3;
		if(aValue == aSrc4) return aDest4;
		if(aValue == aSrc5) return aDest5;
		return aDestDefault;
		}

		public static T SwitchConvert<T>(this int aValue, int aSrc1, T aDest1, int aSrc2, T aDest2, int aSrc3, T aDest3, int aSrc4, T aDest4, int aSrc5, T aDest5, int aSrc6, T aDest6, T aDestDefault)
		{
		if(aValue == aSrc1) return aDest1;
		if(aValue == aSrc2) return aDest2;
		if(aValue == aSrc3) return aDest3;
		if(aValue == aSrc4) return aDest4;
		if(aValue == aSrc5) return aDest5;
		if(aValue == aSrc6) return aDest6;
		return aDestDefault;
		}

		public static T SwitchConvert<T>(this int aValue, int aSrc1, T aDest1, int aSrc2, T aDest2, int aSrc3, T aDest3, int aSrc4, T aDest4, int aSrc5, T aDest5, int aSrc6, T aDest6, int aSrc7, T aDest7, T aDestDefault)
		{
		if(aValue == aSrc1) return aDest1;
		if(aValue == aSrc2) return aDest2;
		if(aValue == aSrc3) return aDest3;
		if(aValue == aSrc4) return aDest4;
		if(aValue == aSrc5) return aDest5;
		if(aValue == aSrc6) return aDest6;
		if(aValue == aSrc7) return aDest7;
		return aDestDefault;
		}

		public static T SwitchConvert<T>(this int aValue, int aSrc1, T aDest1, int aSrc2, T aDest2, int aSrc3, T aDest3, int aSrc4, T aDest4, int aSrc5, T aDest5, int aSrc6, T aDest6, int aSrc7, T aDest7, int aSrc8, T aDest8, T aDestDefault)
		{
		if(aValue == aSrc1) return aDest1;
		if(aValue == aSrc2) return aDest2;
		if(aValue == aSrc3) return aDest3;
		if(aValue == aSrc4) return aDest4;
		if(aValue == aSrc5) return aDest5;
		if(aValue == aSrc6) return aDest6;
		if(aValue == aSrc7) return aDest7;
		if(aValue == aSrc8) return aDest8;
		return aDestDefault;
		}

		public static T SwitchConvert<T>(this int aValue, int aSrc1, T aDest1, int aSrc2, T aDest2, int aSrc3, T aDest3, int aSrc4, T aDest4, int aSrc5, T aDest5, int aSrc6, T aDest6, int aSrc7, T aDest7, int aSrc8, T aDest8, int aSrc9, T aDest9, T aDestDefault)
		{
		if(aValue == aSrc1) return aDest1;
		if(aValue == aSrc2) return aDest2;
		if(aValue == aSrc3) return aDest3;
		if(aValue == aSrc4) return aDest4;
		if(aValue == aSrc5) return aDest5;
		if(aValue == aSrc6) return aDest6;
		if(aValue == aSrc7) return aDest7;
		if(aValue == aSrc8) return aDest8;
		if(aValue == aSrc9) return aDest9;
		return aDestDefault;
		}

		public static T SwitchConvert<T>(this int aValue, int aSrc1, T aDest1, int aSrc2, T aDest2, int aSrc3, T aDest3, int aSrc4, T aDest4, int aSrc5, T aDest5, int aSrc6, T aDest6, int aSrc7, T aDest7, int aSrc8, T aDest8, int aSrc9, T aDest9, int aSrc10, T aDest10, T aDestDefault)
		{
		if(aValue == aSrc1) return aDest1;
		if(aValue == aSrc2) return aDest2;
		if(aValue == aSrc3) return aDest3;
		if(aValue == aSrc4) return aDest4;
		if(aValue == aSrc5) return aDest5;
		if(aValue == aSrc6) return aDest6;
		if(aValue == aSrc7) return aDest7;
		if(aValue == aSrc8) return aDest8;
		if(aValue == aSrc9) return aDest9;
		if(aValue == aSrc10) return aDest10;
		return aDestDefault;
		}

		/// <summary>
		/// Возвращает параметр <paramref name="aDest1"/> или <paramref name="aDestDefault"/>, который по умолчанию
		/// не задан и эквивалентен 0, если значение параметра <paramref name="aValue"/> равно параметру <paramref name="aSrc1"/>, иначе возвращает параметр <paramref name="aDestDefault"/>, который по умолчанию
		/// не задан и эквивалентен 0
		/// </summary>
		public static TTo SwitchConvert<TFrom, TTo>(TFrom aValue,
			TFrom aSrc1, TTo aDest1,
			TTo aDestDefault = default)
			where TFrom : struct
			{
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc1)) return aDest1;
			return aDestDefault;
			}

		/// <summary>
		/// Возвращает параметр <paramref name="aDest1"/> или <paramref name="aDestDefault"/>, который по умолчанию
		/// не задан и эквивалентен 0, если значение параметра <paramref name="aValue"/> равно параметру <paramref name="aSrc1"/>, иначе возвращает параметр <paramref name="aDestDefault"/>, который по умолчанию
		/// не задан и эквивалентен 0.
		/// В отличие от предыдущей перегрузки, значением параметра <paramref name="aValue"/> может быть null.
		/// </summary>
		public static TTo SwitchConvert<TFrom, TTo>(Nullable<TFrom> aValue,
			TFrom aSrc1, TTo aDest1,
			TTo aDestDefault = default)
			where TFrom : struct
		{
		if(aValue == null) return aDestDefault; // с учетом допустимости aValue == null

		TFrom vValue = aValue.Value;

		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc1)) return aDest1;
		return aDestDefault;
		}

		public static TTo SwitchConvert<TFrom, TTo>(TFrom aValue,
			TFrom aSrc1, TTo aDest1,
			TFrom aSrc2, TTo aDest2,
			TTo aDestDefault = default)
			where TFrom : struct
			{
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc1)) return aDest1;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc2)) return aDest2;
			return aDestDefault;
			}

		public static TTo SwitchConvert<TFrom, TTo>(Nullable<TFrom> aValue,
			TFrom aSrc1, TTo aDest1,
			TFrom aSrc2, TTo aDest2,
			TTo aDestDefault = default)
			where TFrom : struct
			{
			if(aValue == null) return aDestDefault; // с учетом допустимости aValue == null

			TFrom vValue = aValue.Value;

			if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc1)) return aDest1;
			if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc2)) return aDest2;
			return aDestDefault;
			}

		public static TTo SwitchConvert<TFrom, TTo>(TFrom aValue,
			TFrom aSrc1, TTo aDest1,
			TFrom aSrc2, TTo aDest2,
			TFrom aSrc3, TTo aDest3,
			TTo aDestDefault = default)
			where TFrom : struct
			{
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc1)) return aDest1;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc2)) return aDest2;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc3)) return aDest3;
			return aDestDefault;
			}

		public static TTo SwitchConvert<TFrom, TTo>(Nullable<TFrom> aValue,
			TFrom aSrc1, TTo aDest1,
			TFrom aSrc2, TTo aDest2,
			TFrom aSrc3, TTo aDest3,
			TTo aDestDefault = default)
			where TFrom : struct
		{
		if(aValue == null) return aDestDefault; // с учетом допустимости aValue == null

		TFrom vValue = aValue.Value;

		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc1)) return aDest1;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc2)) return aDest2;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc3)) return aDest3;
		return aDestDefault;
		}

		public static TTo SwitchConvert<TFrom, TTo>(TFrom aValue,
			TFrom aSrc1, TTo aDest1,
			TFrom aSrc2, TTo aDest2,
			TFrom aSrc3, TTo aDest3,
			TFrom aSrc4, TTo aDest4,
			TTo aDestDefault = default)
			where TFrom : struct
			{
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc1)) return aDest1;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc2)) return aDest2;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc3)) return aDest3;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc4)) return aDest4;
			return aDestDefault;
			}

		public static TTo SwitchConvert<TFrom, TTo>(Nullable<TFrom> aValue,
			TFrom aSrc1, TTo aDest1,
			TFrom aSrc2, TTo aDest2,
			TFrom aSrc3, TTo aDest3,
			TFrom aSrc4, TTo aDest4,
			TTo aDestDefault = default)
			where TFrom : struct
		{
		if(aValue == null) return aDestDefault; // с учетом допустимости aValue == null

		TFrom vValue = aValue.Value;

		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc1)) return aDest1;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc2)) return aDest2;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc3)) return aDest3;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc4)) return aDest4;
		return aDestDefault;
		}

		public static TTo SwitchConvert<TFrom, TTo>(TFrom aValue,
			TFrom aSrc1, TTo aDest1,
			TFrom aSrc2, TTo aDest2,
			TFrom aSrc3, TTo aDest3,
			TFrom aSrc4, TTo aDest4,
			TFrom aSrc5, TTo aDest5,
			TTo aDestDefault = default)
			where TFrom : struct
			{
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc1)) return aDest1;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc2)) return aDest2;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc3)) return aDest3;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc4)) return aDest4;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc5)) return aDest5;
			return aDestDefault;
			}

		public static TTo SwitchConvert<TFrom, TTo>(Nullable<TFrom> aValue,
			TFrom aSrc1, TTo aDest1,
			TFrom aSrc2, TTo aDest2,
			TFrom aSrc3, TTo aDest3,
			TFrom aSrc4, TTo aDest4,
			TFrom aSrc5, TTo aDest5,
			TTo aDestDefault = default)
			where TFrom : struct
		{
		if(aValue == null) return aDestDefault; // с учетом допустимости aValue == null

		TFrom vValue = aValue.Value;

		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc1)) return aDest1;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc2)) return aDest2;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc3)) return aDest3;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc4)) return aDest4;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc5)) return aDest5;
		return aDestDefault;
		}

		public static TTo SwitchConvert<TFrom, TTo>(TFrom aValue,
			TFrom aSrc1, TTo aDest1,
			TFrom aSrc2, TTo aDest2,
			TFrom aSrc3, TTo aDest3,
			TFrom aSrc4, TTo aDest4,
			TFrom aSrc5, TTo aDest5,
			TFrom aSrc6, TTo aDest6,
			TTo aDestDefault = default)
			where TFrom : struct
			{
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc1)) return aDest1;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc2)) return aDest2;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc3)) return aDest3;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc4)) return aDest4;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc5)) return aDest5;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc6)) return aDest6;
			return aDestDefault;
			}

		public static TTo SwitchConvert<TFrom, TTo>(Nullable<TFrom> aValue,
			TFrom aSrc1, TTo aDest1,
			TFrom aSrc2, TTo aDest2,
			TFrom aSrc3, TTo aDest3,
			TFrom aSrc4, TTo aDest4,
			TFrom aSrc5, TTo aDest5,
			TFrom aSrc6, TTo aDest6,
			TTo aDestDefault = default)
			where TFrom : struct
		{
		if(aValue == null) return aDestDefault; // с учетом допустимости aValue == null

		TFrom vValue = aValue.Value;

		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc1)) return aDest1;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc2)) return aDest2;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc3)) return aDest3;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc4)) return aDest4;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc5)) return aDest5;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc6)) return aDest6;
		return aDestDefault;
		}

		public static TTo SwitchConvert<TFrom, TTo>(TFrom aValue,
			TFrom aSrc1, TTo aDest1,
			TFrom aSrc2, TTo aDest2,
			TFrom aSrc3, TTo aDest3,
			TFrom aSrc4, TTo aDest4,
			TFrom aSrc5, TTo aDest5,
			TFrom aSrc6, TTo aDest6,
			TFrom aSrc7, TTo aDest7,
			TTo aDestDefault = default)
			where TFrom : struct
			{
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc1)) return aDest1;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc2)) return aDest2;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc3)) return aDest3;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc4)) return aDest4;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc5)) return aDest5;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc6)) return aDest6;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc7)) return aDest7;
			return aDestDefault;
			}

		public static TTo SwitchConvert<TFrom, TTo>(Nullable<TFrom> aValue,
			TFrom aSrc1, TTo aDest1,
			TFrom aSrc2, TTo aDest2,
			TFrom aSrc3, TTo aDest3,
			TFrom aSrc4, TTo aDest4,
			TFrom aSrc5, TTo aDest5,
			TFrom aSrc6, TTo aDest6,
			TFrom aSrc7, TTo aDest7,
			TTo aDestDefault = default)
			where TFrom : struct
		{
		if(aValue == null) return aDestDefault; // с учетом допустимости aValue == null

		TFrom vValue = aValue.Value;

		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc1)) return aDest1;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc2)) return aDest2;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc3)) return aDest3;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc4)) return aDest4;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc5)) return aDest5;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc6)) return aDest6;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc7)) return aDest7;
		return aDestDefault;
		}

		public static TTo SwitchConvert<TFrom, TTo>(TFrom aValue,
			TFrom aSrc1, TTo aDest1,
			TFrom aSrc2, TTo aDest2,
			TFrom aSrc3, TTo aDest3,
			TFrom aSrc4, TTo aDest4,
			TFrom aSrc5, TTo aDest5,
			TFrom aSrc6, TTo aDest6,
			TFrom aSrc7, TTo aDest7,
			TFrom aSrc8, TTo aDest8,
			TTo aDestDefault = default)
			where TFrom : struct
			{
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc1)) return aDest1;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc2)) return aDest2;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc3)) return aDest3;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc4)) return aDest4;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc5)) return aDest5;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc6)) return aDest6;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc7)) return aDest7;
			if(EqualityComparer<TFrom>.Default.Equals(aValue, aSrc8)) return aDest8;
			return aDestDefault;
			}

		public static TTo SwitchConvert<TFrom, TTo>(Nullable<TFrom> aValue,
			TFrom aSrc1, TTo aDest1,
			TFrom aSrc2, TTo aDest2,
			TFrom aSrc3, TTo aDest3,
			TFrom aSrc4, TTo aDest4,
			TFrom aSrc5, TTo aDest5,
			TFrom aSrc6, TTo aDest6,
			TFrom aSrc7, TTo aDest7,
			TFrom aSrc8, TTo aDest8,
			TTo aDestDefault = default)
			where TFrom : struct
		{
		if(aValue == null) return aDestDefault; // с учетом допустимости aValue == null

		TFrom vValue = aValue.Value;

		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc1)) return aDest1;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc2)) return aDest2;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc3)) return aDest3;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc4)) return aDest4;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc5)) return aDest5;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc6)) return aDest6;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc7)) return aDest7;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc8)) return aDest8;
		return aDestDefault;
		}

		public static TTo SwitchConvert<TFrom, TTo>(Nullable<TFrom> aValue,
			TFrom aSrc1, TTo aDest1,
			TFrom aSrc2, TTo aDest2,
			TFrom aSrc3, TTo aDest3,
			TFrom aSrc4, TTo aDest4,
			TFrom aSrc5, TTo aDest5,
			TFrom aSrc6, TTo aDest6,
			TFrom aSrc7, TTo aDest7,
			TFrom aSrc8, TTo aDest8,
			TFrom aSrc9, TTo aDest9,
			TTo aDestDefault = default)
			where TFrom : struct
		{
		if(aValue == null) return aDestDefault; // с учетом допустимости aValue == null

		TFrom vValue = aValue.Value;

		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc1)) return aDest1;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc2)) return aDest2;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc3)) return aDest3;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc4)) return aDest4;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc5)) return aDest5;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc6)) return aDest6;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc7)) return aDest7;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc8)) return aDest8;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc9)) return aDest9;
		return aDestDefault;
		}

		public static TTo SwitchConvert<TFrom, TTo>(Nullable<TFrom> aValue,
			TFrom aSrc1, TTo aDest1,
			TFrom aSrc2, TTo aDest2,
			TFrom aSrc3, TTo aDest3,
			TFrom aSrc4, TTo aDest4,
			TFrom aSrc5, TTo aDest5,
			TFrom aSrc6, TTo aDest6,
			TFrom aSrc7, TTo aDest7,
			TFrom aSrc8, TTo aDest8,
			TFrom aSrc9, TTo aDest9,
			TFrom aSrc10, TTo aDest10,
			TTo aDestDefault = default)
			where TFrom : struct
		{
		if(aValue == null) return aDestDefault; // с учетом допустимости aValue == null

		TFrom vValue = aValue.Value;

		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc1)) return aDest1;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc2)) return aDest2;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc3)) return aDest3;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc4)) return aDest4;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc5)) return aDest5;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc6)) return aDest6;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc7)) return aDest7;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc8)) return aDest8;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc9)) return aDest9;
		if(EqualityComparer<TFrom>.Default.Equals(vValue, aSrc10)) return aDest10;
		return aDestDefault;
		}

		#endregion SwitchConvert

		#region Urlencode

		/// <summary>
		/// Процедура, реализующая кодирование текста в соответсвии с требованиями к кодированию
		/// НТТР-запроса (RFC-3986), и записывающая результат в поток.
		///
		/// aText должен быть текстом в кодировке UTF-8 без префикса.
		/// Результат будет представлен символами ASCII
		/// </summary>
		public static void UrlencodeAndWrite(this Stream aStream, byte[] aData)
		{
		// A null aData throws here; there is no null guard.
		int vLen = aData.Length;
		// Per-call 3-byte buffer reused for every "%XX" triple, so concurrent calls from two
		// threads do not share it.
		byte[] vOut = new byte[3];

		char vChar1;
		char vChar2;

		for(int pos = 0; pos < vLen; pos++)
			{
			byte vData = aData[pos];

			// A-Z, a-z, 0-9
			if((vData >= 0x41 && vData <= 0x5A)
				|| (vData >= 0x61 && vData <= 0x7A)
				|| (vData >= 0x30 && vData <= 0x39))
				{
				aStream.WriteByte(vData);
				}

			//  "-", ".", "~", "`"  These characters should not be URL encoded
			else if(vData == 0x2D // '-'
				|| vData == 0x2E // '.'
				|| vData == 0x7E // '~'
				|| vData == 0x60) // '`'
				{
				aStream.WriteByte(vData);
				}

			// Space character is encoded by a plus-sign
			else if(vData == 0x20) // ' '
				{
				aStream.WriteByte(0x2B); // '+'
				}
			else
				{
				// Each escaped byte costs three output bytes, so the output can be up to three
				// times the input length.
				Stable.ByteToHex(vData, out vChar1, out vChar2);
				vOut[0] = 0x25; // '%'
				vOut[1] = (byte)vChar1;
				vOut[2] = (byte)vChar2;

				aStream.Write(vOut, 0, 3);
				}
			}
		}

		#endregion Urlencode

		#region Guid

		/// <summary>
		/// Возвращает строковое представление нового Guid (без фигурных скобок и без символов "-")
		/// </summary>
		public static string NewGuidAsToken()
		{
		return System.Guid.NewGuid().ToString("N");
		}

		public static void Sleep(int aMilliseconds)
		{
		Thread.Sleep(aMilliseconds);
		}

		#endregion Guid

		#region Dictionary

		/// <summary>
		/// Процедура для получения значения по ключу без использования исключений.
		/// Если ключ не найден, возвращается указанное значение по умолчанию.
		/// </summary>
		public static TValue GetValueDef<TKey, TValue>(this Dictionary<TKey, TValue> aDict, TKey aKey, TValue aDefault)
		{
		TValue vValue;
		if(aDict.TryGetValue(aKey, out vValue)) return vValue;
		return aDefault;
		}

		/// <summary>
		/// Перегрузка метода (автоматический перехват null в качестве ключа)
		/// </summary>
		public static TValue GetValueDef<TValue>(this Dictionary<string, TValue> aDict, string aKey, TValue aDefault)
		{
		// A null key is looked up as "", since Dictionary throws on a null key. An entry stored
		// under "" therefore answers null lookups.
		if(aKey == null) aKey = "";
		TValue vValue;
		if(aDict.TryGetValue(aKey, out vValue)) return vValue;
		return aDefault;
		}

		/// <summary>
		/// Процедура для получения значения по ключу без использования исключений.
		/// Если ключ не найден, возвращается значение по умолчанию типа TValue (default(TValue))
		/// </summary>
		public static TValue GetValueDef<TKey, TValue>(this Dictionary<TKey, TValue> aDict, TKey aKey)
		{
		TValue vValue;
		if(aDict.TryGetValue(aKey, out vValue)) return vValue;
		return default(TValue);
		}

		/// <summary>
		/// Перегрузка метода (автоматический перехват null в качестве ключа)
		/// </summary>
		public static TValue GetValueDef<TValue>(this Dictionary<string, TValue> aDict, string aKey)
		{
		if(aKey == null) aKey = "";
		TValue vValue;
		if(aDict.TryGetValue(aKey, out vValue)) return vValue;
		return default(TValue);
		}

		/// <summary>
		/// Процедура для получения значения по ключу без использования исключений.
		/// Если ключ не найден, возвращается указанное значение по умолчанию.
		/// </summary>
		public static TValue GetValueDef<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> aDict, TKey aKey, TValue aDefault)
		{
		TValue vValue;
		if(aDict.TryGetValue(aKey, out vValue)) return vValue;
		return aDefault;
		}
		
		/// <summary>
		/// Процедура для получения значения по ключу без использования исключений.
		/// Если ключ не найден, возвращается значение по умолчанию типа TValue (default(TValue))
		/// </summary>
		public static TValue GetValueDef<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> aDict, TKey aKey)
		{
		TValue vValue;
		if(aDict.TryGetValue(aKey, out vValue)) return vValue;
		return default(TValue);
		}

		/// <summary>
		/// Процедура для получения значения по ключу без использования исключений.
		/// Если ключ не найден, возвращается указанное значение по умолчанию.
		/// </summary>
		public static TValue GetValueDef<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> aDict, TKey aKey, TValue aDefault)
		{
		TValue vValue;
		if(aDict.TryGetValue(aKey, out vValue)) return vValue;
		return aDefault;
		}

		/// <summary>
		/// Перегрузка метода (автоматический перехват null в качестве ключа)
		/// </summary>
		public static TValue GetValueDef<TValue>(this IReadOnlyDictionary<string, TValue> aDict, string aKey, TValue aDefault)
		{
		if(aKey == null) aKey = "";
		TValue vValue;
		if(aDict.TryGetValue(aKey, out vValue)) return vValue;
		return aDefault;
		}

		/// <summary>
		/// Процедура для получения значения по ключу без использования исключений.
		/// Если ключ не найден, возвращается значение по умолчанию типа TValue (default(TValue))
		/// </summary>
		public static TValue GetValueDef<TKey, TValue>(this IReadOnlyDictionary<TKey, TValue> aDict, TKey aKey)
		{
		TValue vValue;
		if(aDict.TryGetValue(aKey, out vValue)) return vValue;
		return default(TValue);
		}

		/// <summary>
		/// Перегрузка метода (автоматический перехват null в качестве ключа)
		/// </summary>
		public static TValue GetValueDef<TValue>(this IReadOnlyDictionary<string, TValue> aDict, string aKey)
		{
		if(aKey == null) aKey = "";
		TValue vValue;
		if(aDict.TryGetValue(aKey, out vValue)) return vValue;
		return default(TValue);
		}

		/// <summary>
		/// Процедура безошибочной установки значения в словарь (если элемент с данным ключем не находится,
		/// то он добавляется в словарь; в противном случае, его значение обновляется на новое)
		/// </summary>
		public static void SetValue<TKey, TValue>(this Dictionary<TKey, TValue> aDict, TKey aKey, TValue aValue)
		{
		if(aDict.ContainsKey(aKey))
			{
			aDict[aKey] = aValue;
			}
		else
			{
			aDict.Add(aKey, aValue);
			}
		}

		/// <summary>
		/// Процедура безошибочной установки значения в параллельный словарь (добавление или обновление)
		/// </summary>
		public static void SetValue<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> aDict, TKey aKey, TValue aValue)
		{
		// Add-or-overwrite with the new value; the update lambda ignores the old value.
		aDict.AddOrUpdate(aKey, aValue, (k, v) => aValue);
		}

		/// <summary>
		/// Выполняет добавление в словарь пары ключ/значение только в том случае, если в словаре
		/// нет значения для такого ключа
		/// </summary>
		public static void Enrich<TKey, TValue>(this Dictionary<TKey, TValue> aDict, TKey aKey, TValue aValue)
		{
		if(!aDict.ContainsKey(aKey))
			{
			aDict.Add(aKey, aValue);
			}
		}

		/// <summary>
		/// Выполняет обогащение в параллельном словаре
		/// </summary>
		public static void Enrich<TKey, TValue>(this ConcurrentDictionary<TKey, TValue> aDict, TKey aKey, TValue aValue)
		{
		aDict.TryAdd(aKey, aValue);
		}

		#endregion Dictionary

		#region List

		/// <summary>
		/// Возвращает Count, но если обратиться к переменной, равной null, то возвращается 0,
		/// вместо исключения
		/// В случае списка
		/// </summary>
		public static int XCount<T>(this List<T> aList)
		{
		if(aList != null)
			{
			return aList.Count;
			}
		return 0;
		}

		/// <summary>
		/// Возвращает Count, но если обратиться к переменной, равной null, то возвращается 0,
		/// вместо исключения
		/// В случае коллекции произвольного сорта
		/// </summary>
		public static int XCount<T>(this IReadOnlyCollection<T> aList)
		{
		if(aList != null)
			{
			return aList.Count;
			}
		return 0;
		}

		/// <summary>
		/// Подсчет повторяющихся элементов выборки: увеличивает значение по ключу на aIncreaseBy
		/// (если ключа нет - добавляет его со значением aIncreaseBy) и возвращает новое значение
		/// </summary>
		public static int IncreaseValue<TKey>(this Dictionary<TKey, int> aDict, TKey aKey, int aIncreaseBy = 1)
		{
		int vValue;
		if(aDict.TryGetValue(aKey, out vValue))
			{
			// The sum is not checked for overflow and wraps past int.MaxValue.
			aDict[aKey] = vValue + aIncreaseBy;
			return vValue + aIncreaseBy;
			}

		aDict.Add(aKey, aIncreaseBy);
		return aIncreaseBy;
		}

		/// <summary>
		/// Добавляет указанные элементы (объекты) в конец списка связывания. События об изменении списка
		/// на время добавления отключаются, по окончании выполняется ResetBindings.
		/// </summary>
		public static void AddRange<T>(this BindingList<T> aList, IEnumerable<T> aAddingItems)
		{
		if(aAddingItems == null)
			{
			throw new ArgumentNullException("AddingItems");
			}
		bool vOldState = aList.RaiseListChangedEvents;
		try
			{
			aList.RaiseListChangedEvents = false; // для исключения запуска цепочки обработки событий
			foreach(T vItem in aAddingItems)
				{
				aList.Add(vItem);
				}
			}
		finally
			{
			// The previous state is restored even if enumerating the input throws. A single
			// ResetBindings replaces the per-item notifications that were suppressed, so bound
			// controls refresh once.
			aList.RaiseListChangedEvents = vOldState;
			// If events were already off before the call, no reset is raised; the caller that
			// turned them off is expected to reset.
			if(aList.RaiseListChangedEvents)
				{
				aList.ResetBindings();
				}
			}
		}

		/// <summary>
		/// Обеспечивает очистку приинимающей коллекции и добавляет выбранные элементы (объекты) в конец списка
		/// связывания. События об изменении списка на время добавления отключаются, по окончании
		/// выполняется ResetBindings.
		/// </summary>
		public static void ClearAndAddRange<T>(this BindingList<T> aList, IEnumerable<T> aAddingItems)
		{
		if(aAddingItems == null)
			{
			throw new ArgumentNullException("AddingItems");
			}
		bool vOldState = aList.RaiseListChangedEvents;
		try
			{
			aList.RaiseListChangedEvents = false; // для исключения запуска цепочки обработки событий
			aList.Clear();
			foreach(T vItem in aAddingItems)
				{
				aList.Add(vItem);
				}
			}
		finally
			{
			aList.RaiseListChangedEvents = vOldState;
			if(aList.RaiseListChangedEvents)
				{
				aList.ResetBindings();
				}
			}
		}

		public delegate void RefAction<T>(ref T aItem);

		/// <summary>
		/// Процедура для прохождения по массиву с выполнением заданного действия над каждым его элементом.
		/// </summary>
		public static void PerformOnEach<T>(this T[] aContainer, RefAction<T> aAction)
		{
		if(aContainer == null) return;
		int vCount = aContainer.Length;
		for(int i = 0; i < vCount; i++)
			{
			aAction(ref aContainer[i]);
			}
		}
		
		/// <summary>
		/// Процедура для прохождения по массиву с выполнением заданного действия над каждым его элементом.
		/// </summary>
		public static void PerformOnEach<T>(this T[] aContainer, Func<T, T> aAction)
		{
		if(aContainer == null) return;
		int vCount = aContainer.Length;
		for(int i = 0; i < vCount; i++)
			{
			aContainer[i] = aAction(aContainer[i]);
			}
		}

		/// <summary>
		/// Процедура для прохождения по списку с выполнением заданного действия над каждым его элементом.
		/// Элемент передается в действие через промежуточную переменную и затем записывается обратно в список.
		/// </summary>
		public static void PerformOnEach<T>(this List<T> aContainer, RefAction<T> aAction)
		{
		if(aContainer == null) return;
		int vCount = aContainer.Count;
		for(int i = 0; i < vCount; i++)
			{
			// List<T> has no ref indexer, so the element is copied out, mutated and written back;
			// for value types this is what makes the change stick.
			T vValue = aContainer[i];
			aAction(ref vValue);
			aContainer[i] = vValue;
			}
		}
		
		/// <summary>
		/// Процедура для прохождения по списку с выполнением заданного действия над каждым его элементом.
		/// </summary>
		public static void PerformOnEach<T>(this List<T> aContainer, Func<T, T> aAction)
		{
		if(aContainer == null) return;
		int vCount = aContainer.Count;
		for(int i = 0; i < vCount; i++)
			{
			aContainer[i] = aAction(aContainer[i]);
			}
		}

		/// <summary>
		/// Процедура для обеспечения в списке точно заданного числа элементов
		/// </summary>
		public static void SetCount<T>(this List<T> aContainer, int aNewCount,
			Func<T> aCreateNewItemAction = null,
			Action<T> aOnRemovingItemAction = null)
		{
		// Zero or a negative count clears the list, calling the removal callback for every item
		// first.
		if(aNewCount <= 0)
			{
			if(aOnRemovingItemAction != null)
				{
				foreach(T it in aContainer)
					{
					aOnRemovingItemAction(it);
					}
				}
			aContainer.Clear();
			return;
			}

		if(aNewCount > aContainer.Count)
			{
			// Capacity is raised in one step only for a large jump (more than double), avoiding
			// repeated regrowth. Smaller growth relies on the list's own doubling.
			if(aNewCount > 8 && aNewCount > aContainer.Capacity * 2)
				{
				aContainer.Capacity = aNewCount;
				}
			while(aNewCount > aContainer.Count)
				{
				if(aCreateNewItemAction != null)
					{
					aContainer.Add(aCreateNewItemAction());
					}
				else
					{
					aContainer.Add(default(T));
					}
				}
			return;
			}

		if(aNewCount < aContainer.Count)
			{
			if(aOnRemovingItemAction != null)
				{
				// The callback sees items in index order before RemoveRange takes them out; it
				// must not change the list.
				for(int i = aNewCount; i < aContainer.Count; i++)
					{
					aOnRemovingItemAction(aContainer[i]);
					}
				}
			aContainer.RemoveRange(aNewCount, aContainer.Count - aNewCount);
			}
		}

		/// <summary>
		/// Возвращает копию списка с элементами в обратном порядке (исходный список не меняется)
		/// </summary>
		public static List<T> CloneAndReverse<T>(this List<T> aList)
		{
		if(aList != null)
			{
			List<T> vResult = aList.ToList(); // клонирование, чтобы не менялась оригинальная коллекция
			vResult.Reverse();
			return vResult;
			}
		return null;
		}

		/// <summary>
		/// Разбивает коллекцию на части по <paramref name="aChunkSize"/> элементов
		/// </summary>
		/// <typeparam name="T">Тип элемента.</typeparam>
		/// <param name="aSource">Обрабатываемая коллекция.</param>
		/// <param name="aChunkSize">Размер порции.</param>
		public static IEnumerable<IEnumerable<T>> SplitIntoChunks<T>(this IEnumerable<T> aSource, int aChunkSize)
		{
		if(aChunkSize <= 0)
			{
			aChunkSize = 1;
			}

		// Для списка - оптимизация
		IReadOnlyCollection<T> vAsCollection = aSource as IReadOnlyCollection<T>;
		if(vAsCollection != null)
			{
			// При числе записей меньше порции - все в одну порцию
			if(vAsCollection.Count <= aChunkSize)
				{
				yield return aSource;
				yield break;
				}
			}

		// Алгоритм для не списка и/или для большого числа записей
		T[] vBuffer = null;
		int vBufferPos = 0;

		// The source is enumerated once, in a single pass; this matters for sources that cannot be
		// restarted.
		IEnumerator<T> vEnumerator = aSource.GetEnumerator();
		try
			{
			T vCurrent;

			while(vEnumerator.MoveNext())
				{
				vCurrent = vEnumerator.Current;

				if(vBuffer == null)
					{
					vBuffer = new T[aChunkSize];
					}
				vBuffer[vBufferPos] = vCurrent;
				vBufferPos++;

				// Порция набралась - возвращаем
				if(vBufferPos == aChunkSize)
					{
					yield return vBuffer;
					// Создаем новый буфер, старый окажется в возвращенном значении
					vBuffer = null;
					vBufferPos = 0;
					}
				}
			}
		finally
			{
			vEnumerator.Dispose();
			}

		// Конец - возвращаем остатки
		if(vBuffer != null && vBufferPos > 0)
			{
			// The final partial chunk is shrunk to the items actually read, so its Length equals
			// the item count.
			Array.Resize(ref vBuffer, vBufferPos); // Меняем размер массива при последней выдаче
			yield return vBuffer;
			}
		}

		/// <summary>
		/// Разбивает коллекцию на части по <paramref name="aChunkSize"/> элементов
		/// </summary>
		/// <typeparam name="T">Тип элемента.</typeparam>
		/// <param name="aSource">Обрабатываемая коллекция.</param>
		/// <param name="aChunkSize">Размер порции.</param>
		public static IEnumerable<IReadOnlyList<T>> SplitIntoChunks<T>(this IReadOnlyList<T> aSource, int aChunkSize)
		{
		if(aChunkSize <= 0)
			{
			aChunkSize = 1;
			}

		// Если число записей меньше порции - все в одну порцию
		int vCount = aSource.Count;
		if(vCount <= aChunkSize)
			{
			// Here too a small source is returned uncopied; larger sources are copied chunk by
			// chunk.
			yield return aSource;
			yield break; // ===========================>>
			}

		// Алгоритм для большого числа записей
		T[] vBuffer;
		int vBufferLen;
		for(int i = 0; i < vCount; i += aChunkSize)
			{
			// Вычисляем размер порции
			vBufferLen = vCount - i; // Сколько осталось обработать
			if(vBufferLen > aChunkSize)
				{
				vBufferLen = aChunkSize; // Не больше чем размер порции
				}
			if(vBufferLen == 0)
				{
				yield break; // ===========================>>
				}

			// Создаем новый буфер
			vBuffer = new T[vBufferLen];
			for(int j = 0; j < vBufferLen; j++)
				{
				vBuffer[j] = aSource[i + j];
				}
			yield return vBuffer;
			}
		}

		/// <summary>
		/// Разбивает коллекцию на части по <paramref name="aChunkSize"/> элементов, возвращая список списков
		/// </summary>
		/// <typeparam name="T">Тип элемента.</typeparam>
		/// <param name="aSource">Обрабатываемая коллекция.</param>
		/// <param name="aChunkSize">Размер порции.</param>
		public static List<List<T>> SplitIntoChunksList<T>(this IReadOnlyList<T> aSource, int aChunkSize)
		{
		if(aChunkSize <= 0)
			{
			aChunkSize = 1;
			}

		// Если число записей меньше порции - все в одну порцию
		int vCount = aSource.Count;
		if(vCount <= aChunkSize)
			{
			return new List<List<T>> { aSource.ToList() };
			}

		// Алгоритм для большого числа записей
		int vBufferLen;
		// Ceiling division: 10 items in chunks of 3 gives (9 / 3) + 1 = 4 chunks.
		int vBufferCount = (vCount - 1) / aChunkSize + 1;
		List<List<T>> vResult = new List<List<T>>(vBufferCount);
		for(int i = 0; i < vCount; i += aChunkSize)
			{
			// Вычисляем размер порции
			vBufferLen = vCount - i; // Сколько осталось обработать
			if(vBufferLen > aChunkSize)
				{
				vBufferLen = aChunkSize; // Не больше чем размер порции
				}
			if (vBufferLen == 0)
				{
				break;
				}

			// Создаем новый буфер
			List<T> vBuffer = new List<T>(vBufferLen);
			for(int j = 0; j < vBufferLen; j++)
				{
				vBuffer.Add(aSource[i + j]);
				}
			vResult.Add(vBuffer);
			}
		return vResult;
		}

		#endregion List

		#region Enumerable

		public static IEnumerator<T> GetEmptyEnumerator<T>()
		{
		yield break;
		}

		/// <summary>
		/// Извлекает из коллекции уникальные значения по ключу
		/// </summary>
		/// <typeparam name="TSource">Тип элемента коллекции.</typeparam>
		/// <param name="aSource">Коллекция.</param>
		public static IEnumerable<TSource> DistinctBy<TSource, TKey>(this IEnumerable<TSource> aSource, Func<TSource, TKey> aKeySelector)
		{
		HashSet<TKey> vKeys = new HashSet<TKey>();
		foreach(TSource vSource in aSource)
			{
			if(vKeys.Add(aKeySelector(vSource)))
				{
				yield return vSource;
				}
			}
		}

		/// <summary>
		/// Определяет наибольшее значение в последовательности. Если последовательность не содержит никаких
		/// значений - возвращает aDefault
		/// </summary>
		public static long MaxOrDefault(this IEnumerable<long> aSource, long aDefault = 0)
		{
		if(aSource == null)
			{
			throw new ArgumentNullException("source");
			}

		// Initialized to 0 only to satisfy definite assignment; the first element overwrites it,
		// so all-negative input still returns its true maximum.
		long vMax = 0;
		bool vDataFound = false;

		foreach(long v in aSource)
			{
			if(vDataFound)
				{
				if(v > vMax) vMax = v;
				}
			else
				{
				vMax = v;
				vDataFound = true;
				}
			}

		if(vDataFound)
			{
			return vMax;
			}
		else
			{
			return aDefault;
			}
		}

		/// <summary>
		/// Оборачивает выборку IEnumerable в IReadOnlyCollection с заданным значением Count
		/// </summary>
		public static IReadOnlyCollection<T> WithCount<T>(this IEnumerable<T> aEnum, int aCount)
		{
		return new EnumerableWithCount<T>(aEnum, aCount);
		}

		/// <summary>
		/// Обертка IEnumerable в IReadOnlyCollection
		/// </summary>
		public class EnumerableWithCount<T> : IReadOnlyCollection<T>
		{
		private IEnumerable<T> fEnum;
		private int fCount;

		public EnumerableWithCount(IEnumerable<T> aEnum, int aCount)
			{
			fEnum = aEnum;
			fCount = aCount;
			}

		/// <summary>
		/// Count is whatever the caller declared; it is not checked against the actual number of
		/// items enumerated.
		/// </summary>
		int IReadOnlyCollection<T>.Count
			{
			get { return fCount; }
			}

		IEnumerator<T> IEnumerable<T>.GetEnumerator()
			{
			return fEnum.GetEnumerator();
			}

		IEnumerator IEnumerable.GetEnumerator()
			{
			return fEnum.GetEnumerator();
			}
		}

		#endregion

		#region DateTime

		/// <summary>
		/// Проверка, попадает ли дата в диапазон дат, включая границы диапазона
		/// </summary>
		public static bool BetweenDates(this DateTime aDate, DateTime aDate1, DateTime aDate2)
			{
			DateTime t = aDate.Date;
			return t >= aDate1.Date && t <= aDate2.Date;
			}

		/// <summary>
		/// Проверка, попадает ли дата в диапазон дат, включая границы диапазона
		/// </summary>
		public static bool BetweenDateTimes(this DateTime aDate, DateTime aDate1, DateTime aDate2)
			{
			// The bounds are truncated to dates; any time on aDate2's day falls inside the range.
			return aDate >= aDate1.Date && aDate.Date <= aDate2.Date;
			}

		public static DateTime AncientDate { get; private set; } = new DateTime(1899, 12, 29);
		public static DateTime ForeverDate { get; private set; } = new DateTime(3000, 1, 1);

		public static DateTime EndOfMonth(int aYear, int aMonth)
		{
		return new DateTime(aYear, aMonth, DateTime.DaysInMonth(aYear, aMonth));
		}

		public static bool IsEmpty(this DateTime aDate)
		{
		return aDate == default(DateTime);
		}

		public static bool IsNullOrEmpty(this DateTime? aDate)
		{
		if(!aDate.HasValue)
				{
				return true;
				}
			return aDate.Value == default(DateTime);
		}

		public static bool NotNullOrEmpty(this DateTime? aDate)
		{
		if(aDate.HasValue)
			{
			if(aDate.Value != default(DateTime))
				{
				return true;
				}
			}
		return false;
		}

		/// <summary>
		/// Если дата равна null или эквивалентна ей - вернуть aDefault
		/// </summary>
		public static DateTime? CaseNullOrEmpty(this DateTime? aDate, DateTime? aDefault)
		{
		if(IsNullOrEmpty(aDate))
			{
			return aDefault;
			}
		return aDate;
		}

		#region Min/Max

		/// <summary>
		/// Возвращает минимальное из двух заданных значений даты/времени.
		/// </summary>
		public static DateTime Min(DateTime aValue1, DateTime aValue2)
		{
		return aValue1 <= aValue2 ? aValue1 : aValue2;
		}
		public static DateTime? Min(DateTime? aValue1, DateTime? aValue2)
		{
		if(aValue1.HasValue && aValue2.HasValue)
			{
			return aValue1.Value <= aValue2.Value ? aValue1 : aValue2;
			}
		// When only the first value has a value, this returns the second, which is null. The
		// result is null whenever either argument is null; Max below returns the non-null one
		// instead.
		if(aValue1.HasValue)
			{
			return aValue2;
			}
		return aValue1;
		}

		/// <summary>
		/// Возвращает максимальное из двух заданных значений даты/времени.
		/// </summary>
		public static DateTime Max(DateTime aValue1, DateTime aValue2)
		{
		return aValue1 >= aValue2 ? aValue1 : aValue2;
		}
		public static DateTime? Max(DateTime? aValue1, DateTime? aValue2)
		{
		if(aValue1.HasValue && aValue2.HasValue)
			{
			return aValue1.Value >= aValue2.Value ? aValue1 : aValue2;
			}
		if(aValue1.HasValue)
			{
			return aValue1;
			}
		return aValue2;
		}

		/// <summary>
		/// Возвращает год или aDefault, если значение равно null
		/// </summary>
		public static int DenullYear(this DateTime? aValue, int aDefault = 0)
		{
		if(!aValue.HasValue)
			{
			return aDefault;
			}
		return aValue.Value.Year;
		}

		#endregion

		#endregion DateTime

		#region String

		public static string SplitFileName(this string aFileName, EnSplitFilePart aPart)
		{
		switch(aPart)
			{
				case EnSplitFilePart.Path:
					{
					return System.IO.Path.GetDirectoryName(aFileName);
					}
				case EnSplitFilePart.Name:
					{
					return System.IO.Path.GetFileNameWithoutExtension(System.IO.Path.GetFileName(aFileName));
					}
				case EnSplitFilePart.Ext:
					{
					string vExt = System.IO.Path.GetExtension(aFileName);
					// Path.GetExtension includes the dot; it is stripped so callers get "txt"
					// rather than ".txt".
					if(!IsNullOrEmpty(vExt) && vExt[0] == '.')
						{
						vExt = vExt.Substring(1);
						}
					return vExt;
					}
				case EnSplitFilePart.NameAndExt:
					{
					return System.IO.Path.GetFileName(aFileName);
					}
				default:
				return aFileName;
			}
		}

		public static string AddFolderToFileNameIfAnsent(this string aDefaultFolder, string aFileName)
		{
		if(IsNullOrEmpty(aFileName)) return aFileName;
		string vFolder = SplitFileName(aFileName, EnSplitFilePart.Path);
		if(IsNullOrEmpty(vFolder))
			{
			aFileName = System.IO.Path.Combine(aDefaultFolder, aFileName);
			}
		return aFileName;
		}

		/// <summary>
		/// Проверяет возможность открыть/создать файл с указанными параметрами. Возвращает false и описание
		/// ошибки в случае проблем
		/// </summary>
		public static bool TryOpenFile(string aFileName, out string rErrorMessage,
			FileMode aMode = FileMode.Open,
			FileAccess aAccess = FileAccess.Read,
			FileShare aShare = FileShare.Read)
		{
		rErrorMessage = "";
		bool vResult = true;
		FileStream vFileStream = null;
		try
			{
			vFileStream = new System.IO.FileStream(aFileName, aMode, aAccess, aShare);
			}
		catch(Exception vExc)
			{
			rErrorMessage = vExc.Message;
			vResult = false;
			}
		finally
			{
			// The stream is opened only to test access and closed at once. FileMode.Create or
			// Truncate therefore really creates or truncates the file.
			if(vFileStream != null)
				{
				vFileStream.Close();
				}
			}
		return vResult;
		}

		#region SafeIO

		/// <summary>
		/// Процедура для безошибочного выполнения кода ввода-вывода.
		/// Если возникло исключение, показывается сообщение об ошибке.
		/// Возвращает результат выполнения (true - успешно, false - возникло исключение).
		/// </summary>
		public static bool SafeIO(Action aAction, bool aShowError = true)
		{
		string vErrorMessage = null;
		bool vSuccess = SafeIO(aAction, out vErrorMessage);
		if(!vSuccess)
			{
			if(aShowError)
				{
				if(NotNullOrEmpty(vErrorMessage))
					{
					CoreLibMsgBoxer.ErrorMsgBox(vErrorMessage, "Ошибка");
					}
				else
					{
					CoreLibMsgBoxer.ErrorMsgBox("Неизвестная ошибка.", "Ошибка");
					}
				}
			return false;
			}
		return true;
		}

		/// <summary>
		/// Обертка для кода, запускающего делегат с целью обнаружения и возвращения
		/// через out сообщения об ошибке. В случае успешного выполнения возвращает true и параметр
		/// rErrorMessage равен null; в случае выполнения, приведшего к исключению - возвращает false и
		/// заполняет параметра rErrorMessage информацией об ошибке.
		/// </summary>
		public static bool SafeIO(Action aAction, out string rErrorMessage)
		{
		rErrorMessage = null;
		try
			{
			aAction();
			return true;
			}
		catch(IOException exI)
			{
			rErrorMessage = exI.Message;
			}
		catch(UnauthorizedAccessException exUA)
			{
			rErrorMessage = exUA.Message;
			}
		catch(SecurityException exS)
			{
			rErrorMessage = exS.Message;
			}
		catch(NotSupportedException exN)
			{
			rErrorMessage = exN.Message;
			}
		return false;
		}

		/// <summary>
		/// Обертка для кода, запускающего делегат: ошибки ввода-вывода, доступа и безопасности
		/// заворачиваются в OiAggregatedException.
		/// </summary>
		public static void AggregateIOErrors(Action aAction)
		{
		try
			{
			aAction();
			}
		catch(IOException exIO)
			{
			throw new OiAggregatedException(exIO);
			}
		catch(UnauthorizedAccessException exUA)
			{
			throw new OiAggregatedException(exUA);
			}
		catch(SecurityException exSec)
			{
			throw new OiAggregatedException(exSec);
			}
		}

		/// <summary>
		/// Обертка для кода, запускающего делегат чтения XML-файла: ошибки формата XML, ввода-вывода,
		/// доступа и безопасности заворачиваются в OiAggregatedException с указанием имени файла.
		/// Ошибки XML, связанные с MaxCharactersInDocument, игнорируются.
		/// </summary>
		public static void AggregateXmlFileReadErrors(Action aAction, string aFileName = null)
		{
		try
			{
			aAction();
			}
		catch(XmlException exX)
			{
			string vMessage = exX.Message;
			// Errors that mention MaxCharactersInDocument are swallowed: the action simply ends
			// without an exception and without a result.
			if(!NotNullOrEmpty(vMessage) || !vMessage.Contains("MaxCharactersInDocument"))
				{
				throw new OiAggregatedException(
					"Ошибка формата XML" + (NotNullOrEmpty(aFileName) ? " в файле " + aFileName : "") +
					", строка " + exX.LineNumber +
					", позиция " + exX.LinePosition +
					": " + exX.Message.EndWith(".")
					, exX);
				}
			}
		catch(IOException exIO)
			{
			throw new OiAggregatedException(Combine("Ошибка чтения файла", " ", aFileName) + ": " + exIO.Message.EndWith("."), exIO);
			}
		catch(UnauthorizedAccessException exUA)
			{
			throw new OiAggregatedException(Combine("Ошибка чтения файла", " ", aFileName) + ": " + exUA.Message.EndWith("."), exUA);
			}
		catch(SecurityException exSec)
			{
			throw new OiAggregatedException(Combine("Ошибка чтения файла", " ", aFileName) + ": " + exSec.Message.EndWith("."), exSec);
			}
		}

		#endregion SafeIO

		/// <summary>
		/// Возвращает длину файла в байтах, или aDefault, если имя файла не указано
		/// или если не будет возможности узнать размер файла.
		/// </summary>
		public static long SafeFileLength(this string aFileName, out string rErrorMessage, long aDefault = 0)
		{
		rErrorMessage = null;
		long vResult = aDefault;
		if(IsNullOrEmpty(aFileName))
			{
			rErrorMessage = "Имя файла не указано.";
			return aDefault;
			}
		try
			{
			FileInfo vFileInfo = new FileInfo(aFileName);
			vResult = vFileInfo.Length;
			}
		catch(Exception vEx)
			{
			rErrorMessage = vEx.Message;
			}
		return vResult;
		}

		/// <summary>
		/// Возвращает длину файла в байтах, или aDefault, если имя файла не указано
		/// или если не будет возможности узнать размер файла.
		/// </summary>
		public static long SafeFileLength(this string aFileName, long aDefault = 0)
		{
		string vErrorMessage;
		return SafeFileLength(aFileName, out vErrorMessage, aDefault);
		}

		/// <summary>
		/// Выполняет сравнение двух имен файлов с приведением их к полному пути, без учета регистра.
		/// </summary>
		public static bool AreSameFiles(this string aFileName1, string aFileName2)
		{
		if(IsNullOrEmpty(aFileName1))
			{
			return IsNullOrEmpty(aFileName2);
			}
		string vFileFullPath1 = null;
		string vFileFullPath2 = null;
		bool vError = false;
		try
			{
			// A relative path is resolved against the current directory, so the same relative name
			// can refer to different files depending on when this is called.
			vFileFullPath1 = Path.GetFullPath(aFileName1);
			vFileFullPath2 = Path.GetFullPath(aFileName2);
			}
		catch(ArgumentException) { vError = true; }
		catch(SecurityException) { vError = true; }
		catch(NotSupportedException) { vError = true; }
		catch(PathTooLongException) { vError = true; }
		if(vError)
			{
			return false;
			}
		if(IsNullOrEmpty(vFileFullPath1))
			{
			return IsNullOrEmpty(vFileFullPath2);
			}
		// Paths are not canonicalized beyond GetFullPath: short 8.3 names, links and junctions
		// pointing to the same file compare unequal.
		return vFileFullPath1.Equals(vFileFullPath2, StringComparison.InvariantCultureIgnoreCase);
		}

		/// <summary>
		/// Возвращает системную папку для временных файлов или null с описанием ошибки
		/// </summary>
		public static string CheckAndGetTempFolder(out string rErrorMessage)
		{
		rErrorMessage = null;
		string vFolder = System.IO.Path.GetTempPath(); // Возвращает путь временной папки
		if(IsNullOrWhiteSpace(vFolder))
			{
			rErrorMessage = "Не удается получить расположение системной папки для временных файлов (системный запрос возвращает пустую строку).";
			return null;
			}
		if(!Directory.Exists(vFolder))
			{
			rErrorMessage = "Папка " + vFolder + ", объявленная в системных настройках как папка для временных файлов, не найдена.";
			return null;
			}
		return vFolder;
		}

		/// <summary>
		/// Создает подпапку в системной папке для временных файлов (при необходимости очищая ее)
		/// </summary>
		public static string CreateFolderInTempFolder(string aSubfolderName, bool aClearExisting, out string rErrorMessage)
		{
		rErrorMessage = null;

		string vFolder = CheckAndGetTempFolder(out rErrorMessage);
		if(IsNullOrEmpty(vFolder))
			{
			return null;
			}

		vFolder = System.IO.Path.Combine(vFolder, aSubfolderName);
		try
			{
			// Succeeds silently when the folder already exists.
			Directory.CreateDirectory(vFolder);
			}
		catch(Exception vExc)
			{
			rErrorMessage = "Ошибка создания или получения доступа к папке " + vFolder + "\n\n: " + vExc.Message;
			return null;
			}

		// Удалить все файлы в папке и в подпапках
		if(aClearExisting)
			{
			// aSubfolderName is combined unchecked, so an absolute or empty name makes Combine
			// return another folder, and that folder is the one cleared. IsCriticalFolder inside
			// DeleteAllInFolder limits which folders can be.
			DeleteAllInFolder(vFolder);
			}

		return vFolder;
		}

		public static void DeleteAllInFolder(string aFolder)
		{
		// Если папка не существует - не очищать (ее отсутствие - не ошибка)
		if(!Directory.Exists(aFolder))
			{
			return;
			}

		// Критические папки: не позволять чистить
		if(IsCriticalFolder(aFolder))
			{
			return;
			}

		// Уничтожить все файлы и подпапки
		DirectoryInfo vDirInfo = null;
		try
			{
			vDirInfo = new DirectoryInfo(aFolder);
			}
		catch
			{
			return; // если не открывается
			}

		// Файлы
		foreach(FileInfo vFileInfo in vDirInfo.GetFiles())
			{
			try
				{
				vFileInfo.Delete();
				}
			catch
				{
				// если не получилось удалить - не страшно, папку можно будет очистить потом
				}
			}

		// Подпапки
		foreach(DirectoryInfo vSubDirInfo in vDirInfo.GetDirectories())
			{
			try
				{
				vSubDirInfo.Delete(recursive: true);
				}
			catch
				{
				// если не получилось удалить - не страшно, папку можно будет очистить потом
				}
			}
		}

		private static bool IsCriticalFolder(string aFolder)
		{
		if(IsNullOrEmpty(aFolder)) return false;
		// Drive roots are refused in both the "X:" and "X:\" forms.
		if(Right(aFolder, 1) == ":") return true; // любой диск полностью
		if(Right(aFolder, 2) == @":\") return true;

		if(aFolder.Equals(@"C:\Windows", StringComparison.InvariantCultureIgnoreCase)) return true;
		if(aFolder.StartsWith(@"C:\Windows\", StringComparison.InvariantCultureIgnoreCase)) return true;
		if(aFolder.StartsWith(@"C:\Program Files", StringComparison.InvariantCultureIgnoreCase)) return true;

		// папка всех пользователей
		if(aFolder.Equals(@"C:\Users", StringComparison.InvariantCultureIgnoreCase)) return true;
		if(aFolder.Equals(@"C:\Users\", StringComparison.InvariantCultureIgnoreCase)) return true;

		return false;
		}

		/// <summary>
		/// Удаляет файл и перемещает его в корзину
		/// </summary>
		public static bool DeleteFileToRecycleBin(string aFileName, out string rErrorMessage)
		{
		return ShellApiUtils.ShellDeleteFile(aFileName,
			ShellApiUtils.EnShellDeleteFileFlags.NoUIAtAll | ShellApiUtils.EnShellDeleteFileFlags.UseRecycleBin,
			out rErrorMessage);
		}

		/// <summary>
		/// Удаляет файл и перемещает его в корзину
		/// </summary>
		public static bool DeleteFileToRecycleBin(string aFileName, bool aRaiseExceptionOnFileError)
		{
		// With aRaiseExceptionOnFileError set, a failure throws IOException; otherwise it only
		// shows in the returned flag.
		string vError;
		bool vSuccess = ShellApiUtils.ShellDeleteFile(aFileName,
			ShellApiUtils.EnShellDeleteFileFlags.NoUIAtAll | ShellApiUtils.EnShellDeleteFileFlags.UseRecycleBin,
			out vError);
		if(!vSuccess && aRaiseExceptionOnFileError)
			{
			throw new IOException(vError);
			}
		return vSuccess;
		}

		#endregion String

		#region Mix бардак

		public static bool DblAreEqual(double aV1, double aV2)
		{
		// Whole numbers are compared exactly, since the relative tolerance below would let large,
		// distinct integers pass as equal.
		if(aV1 == Math.Truncate(aV1) && aV2 == Math.Truncate(aV2))
			{
			// числа в обеих переменных целые
			return (aV1 == aV2);
			}

		// в пределах машинной точности
		if(Math.Abs(aV1 - aV2) < (Math.Abs(aV1) + Math.Abs(aV2)) * 1.0E-14)
			{
			return true;
			}
		return false;
		}

		/// <summary>
		/// Возвращает 10 в заданной степени; для степеней от -15 до 15 значение берется из таблицы,
		/// для остальных вычисляется через Math.Pow.
		/// </summary>
		public static double Pow10(int aExp)
		{
		if(aExp >= -15 && aExp <= 15)
			{
			// The table covers exponents -15..15, so the index is shifted by 15: aExp -15 maps to
			// slot 0 and aExp 15 to slot 30.
			return fPowsOf10[aExp + 15];
			}

		double vRes = 0;
		if(aExp > 0)
			{
			vRes = Math.Pow(10.0, aExp);
			}
		else
			{
			// Negative exponents are computed as a reciprocal of a positive power.
			vRes = 1.0 / Math.Pow(10.0, -aExp);
			}
		return vRes;
		}

		/// <summary>
		/// Возвращает 10 в заданной степени в виде decimal; для степеней от -15 до 15 значение берется
		/// из таблицы, для остальных вычисляется через Math.Pow.
		/// </summary>
		public static decimal Pow10Decimal(int aExp)
		{
		if(aExp >= -15 && aExp <= 15)
			{
			return fPowsOf10Decimal[aExp + 15];
			}

		decimal vRes = 0;
		if(aExp > 0)
			{
			// Outside -15..15 the value is computed in double and cast. Above about 1e28 the cast
			// to decimal throws OverflowException, and very small powers lose precision.
			vRes = (decimal)Math.Pow(10.0, aExp);
			}
		else
			{
			vRes = (decimal)(1.0 / Math.Pow(10.0, -aExp));
			}
		return vRes;
		}

		private static readonly double[] fPowsOf10 = new double[] {
			1e-15,
			1e-14,
			1e-13,
			1e-12,
			1e-11,
			1e-10,
			1e-09,
			1e-08,
			1e-07,
			1e-06,
			1e-05,
			0.0001,
			0.001,
			0.01,
			0.1,
			1.0,
			10.0,
			100.0,
			1000.0,
			10000.0,
			100000.0,
			1e+06,
			1e+07,
			1e+08,
			1e+09,
			1e+10,
			1e+11,
			1e+12,
			1e+13,
			1e+14,
			1e+15
			};
		/// <summary>
		/// The literals carry a trailing zero, which is part of the scale a decimal stores, so
		/// table values can print with an extra fractional digit compared with computed values.
		/// </summary>
		private static readonly decimal[] fPowsOf10Decimal = new decimal[] {
			0.0000000000000010m,
			0.000000000000010m,
			0.00000000000010m,
			0.0000000000010m,
			0.000000000010m,
			0.00000000010m,
			0.0000000010m,
			0.000000010m,
			0.00000010m,
			0.0000010m,
			0.000010m,
			0.00010m,
			0.0010m,
			0.010m,
			0.10m,
			1m,
			10m,
			100m,
			1000m,
			10000m,
			100000m,
			1000000m,
			10000000m,
			100000000m,
			1000000000m,
			10000000000m,
			100000000000m,
			1000000000000m,
			10000000000000m,
			100000000000000m,
			1000000000000000m
			};

		private static readonly char[] cZ_EndWithTrimChars = new char[] { ' ', '\r', '\n', '\t' };

		public static decimal RussRound(this decimal aValue, int aDigits)
		{
		// AwayFromZero sends midpoints outward: 2.5 becomes 3 and -2.5 becomes -3. BankRound below
		// gives 2 and -2. For double, the binary representation may keep a value like 2.675 from
		// being an exact midpoint.
		return Math.Round(aValue, aDigits, MidpointRounding.AwayFromZero);
		}

		public static double RussRound(this double aValue, int aDigits)
		{
		return Math.Round(aValue, aDigits, MidpointRounding.AwayFromZero);
		}

		public static decimal BankRound(decimal aValue, int aDigits)
		{
		return Math.Round(aValue, aDigits, MidpointRounding.ToEven);
		}

		public static double BankRound(double aValue, int aDigits)
		{
		return Math.Round(aValue, aDigits, MidpointRounding.ToEven);
		}

		/// <summary>
		/// Извлечение дробного остатка от деления (аналог fmod из C++) для модулей значений
		/// </summary>
		public static decimal FPModulus(this decimal aValue, decimal aDividor)
		{
		if(aValue < 0)
			{
			aValue = -aValue;
			}
		if(aDividor < 0)
			{
			aDividor = -aDividor;
			}
		// Both operands are made non-negative first, so the result always has the sign of neither;
		// FPModulus(-7, 3) is 1, not -1. A zero divisor is not guarded: the decimal version throws
		// and the double version yields NaN.
		decimal mult = Math.Floor(aValue / aDividor);
		return aValue - (mult * aDividor);
		}

		/// <summary>
		/// Извлечение дробного остатка от деления (аналог fmod из C++) для модулей значений
		/// </summary>
		public static double FPModulus(this double aValue, double aDividor)
		{
		if(aValue < 0)
			{
			aValue = -aValue;
			}
		if(aDividor < 0)
			{
			aDividor = -aDividor;
			}
		double mult = Math.Floor(aValue / aDividor);
		return aValue - (mult * aDividor);
		}

		/// <summary>
		/// Получение расстояния до ближайшего целого
		/// </summary>
		public static decimal DistanceToRounded(this decimal aValue)
		{
		if(aValue < 0)
			{
			aValue = -aValue;
			}
		// Math.Round uses banker's rounding by default, but only the distance is returned, and
		// that is the same for either midpoint direction: 2.5 gives 0.5.
		decimal mult = aValue - Math.Round(aValue);
		if(mult < 0)
			{
			mult = -mult;
			}
		return mult;
		}

		/// <summary>
		/// Принудительная нормализация decimal (удаление незначащих нулей дробной части)
		/// </summary>
		public static decimal Normalize(this decimal aValue)
		{
		// Dividing by 1 written with 28 fractional zeros makes the runtime choose the smallest
		// scale that represents the result, which drops trailing zeros: 1.2500m becomes 1.25m.
		return aValue / 1.0000000000000000000000000000M;
		}

		/// <summary>
		/// Выполняет комбинирование 2 целых, как это делается в .Net (хэширование)
		/// </summary>
		public static int HashCombine(int h1, int h2)
		{
		// RyuJIT optimizes this to use the ROL instruction
		// Related GitHub pull request: dotnet/coreclr#1830
		// Получено из https://github.com/dotnet/coreclr/blob/master/src/mscorlib/shared/System/Numerics/Hashing/HashHelpers.cs
		uint hash1 = ((uint)h1 << 5) | ((uint)h1 >> 27);
		// Operator precedence makes this (rotated h1 + h1) ^ h2. The rotation by 5 plus the add
		// gives h1 * 33 in wrapping arithmetic before mixing in h2, so HashCombine(1, 0) is 33.
		return ((int)hash1) + h1 ^ h2;
		}

		/// <summary>
		/// Сложение значений Nullable: null считается отсутствием слагаемого
		/// </summary>
		public static Decimal? NullableAdd(this Decimal? v1, Decimal? v2)
		{
		if(v1 != null && v2 != null)
			{
			return v1.Value + v2.Value;
			}
		if(v1 != null)
			{
			return v1;
			}
		return v2;
		}

		/// <summary>
		/// Сложение значений Nullable: null - только если все слагаемые равны null
		/// </summary>
		public static Decimal? NullableAdd(this Decimal? v1, Decimal? v2, Decimal? v3)
		{
		if(v1 == null && v2 == null && v3 == null) return null;

		return v1.GetValueOrDefault()
			+ v2.GetValueOrDefault()
			+ v3.GetValueOrDefault();
		}

		/// <summary>
		/// Сложение значений Nullable: null - только если все слагаемые равны null
		/// </summary>
		public static Decimal? NullableAdd(this Decimal? v1, Decimal? v2, Decimal? v3, Decimal? v4)
		{
		if(v1 == null && v2 == null && v3 == null && v4 == null)
			return null;

		return v1.GetValueOrDefault()
			+ v2.GetValueOrDefault()
			+ v3.GetValueOrDefault()
			+ v4.GetValueOrDefault();
		}

		/// <summary>
		/// Сложение значений Nullable: null считается отсутствием слагаемого
		/// </summary>
		public static Int32? NullableAdd(this Int32? v1, Int32? v2)
		{
		if(v1 != null && v2 != null)
			{
			return v1.Value + v2.Value;
			}
		if(v1 != null)
			{
			return v1;
			}
		return v2;
		}

		/// <summary>
		/// Сложение значений Nullable: null - только если все слагаемые равны null
		/// </summary>
		public static Int32? NullableAdd(this Int32? v1, Int32? v2, Int32? v3)
		{
		if(v1 == null && v2 == null && v3 == null) return null;

		return v1.GetValueOrDefault()
			+ v2.GetValueOrDefault()
			+ v3.GetValueOrDefault();
		}

		/// <summary>
		/// Сложение значений Nullable: null - только если все слагаемые равны null
		/// </summary>
		public static Int32? NullableAdd(this Int32? v1, Int32? v2, Int32? v3, Int32? v4)
		{
		if(v1 == null && v2 == null && v3 == null && v4 == null)
			return null;

		return v1.GetValueOrDefault()
			+ v2.GetValueOrDefault()
			+ v3.GetValueOrDefault()
			+ v4.GetValueOrDefault();
		}

		public static int Max(int v1, int v2, int v3)
		{
		if(v1 >= v2)
			{
			if(v1 >= v3)
				return v1;
			else
				return v3;
			}
		else
			{
			if(v2 >= v3)
				return v2;
			else
				return v3;
			}
		}

		public static int Min(int v1, int v2, int v3)
		{
		if(v1 <= v2)
			{
			if(v1 <= v3)
				return v1;
			else
				return v3;
			}
		else
			{
			if(v2 <= v3)
				return v2;
			else
				return v3;
			}
		}

		public static int Max(int v1, int v2, int v3, int v4)
		{
		int vResult = v1 >= v2 ? v1 : v2;
		if(v3 > vResult) vResult = v3;
		if(v4 > vResult) vResult = v4;
		return vResult;
		}

		public static int Min(int v1, int v2, int v3, int v4)
		{
		int vResult = v1 <= v2 ? v1 : v2;
		if(v3 < vResult) vResult = v3;
		if(v4 < vResult) vResult = v4;
		return vResult;
		}

		public static int Max(int v1, int v2, int v3, int v4, int v5)
		{
		int vResult = v1 >= v2 ? v1 : v2;
		if(v3 > vResult) vResult = v3;
		if(v4 > vResult) vResult = v4;
		if(v5 > vResult) vResult = v5;
		return vResult;
		}

		public static int Min(int v1, int v2, int v3, int v4, int v5)
		{
		int vResult = v1 <= v2 ? v1 : v2;
		if(v3 < vResult) vResult = v3;
		if(v4 < vResult) vResult = v4;
		if(v5 < vResult) vResult = v5;
		return vResult;
		}

		/// <summary>
		/// Overlays a double and a UInt64 on the same 8 bytes, so writing Dbl and reading Int
		/// yields the raw IEEE-754 bit pattern without arithmetic conversion.
		/// </summary>
		[StructLayout(LayoutKind.Explicit)]
		private struct DoubleToLongProjection
			{
			[FieldOffset(0)]
			public double Dbl;
			[FieldOffset(0)]
			public UInt64 Int;
			}

		private const double cDoubleNormalizedEpsilon = 2.2250738585072014E-308;

		/// <summary>
		/// Indexed by aToleratingBits: the entry is the exclusive upper bound on the ULP
		/// difference, roughly 2 to that power; entries 0 and 1 are both 2.
		/// </summary>
		private static readonly UInt64[] cUlpDiffs = {
			2ul,
			2ul,
			4ul,
			8ul,
			16ul,
			32ul,
			64ul,
			128ul,
			256ul,
			512ul,
			1024ul,
			2048ul,
			4096ul,
			8192ul,
			16384ul,
			32768ul
			};

		/// <summary>
		/// Indexed by aToleratingBits like cUlpDiffs: the absolute bound used when comparing with
		/// zero grows by powers of two from the smallest normalized double.
		/// </summary>
		private static readonly double[] cUlpEpsilons = {
			cDoubleNormalizedEpsilon,
			cDoubleNormalizedEpsilon,
			cDoubleNormalizedEpsilon * 2,
			cDoubleNormalizedEpsilon * 4,
			cDoubleNormalizedEpsilon * 8,
			cDoubleNormalizedEpsilon * 16,
			cDoubleNormalizedEpsilon * 32,
			cDoubleNormalizedEpsilon * 64,
			cDoubleNormalizedEpsilon * 128,
			cDoubleNormalizedEpsilon * 256,
			cDoubleNormalizedEpsilon * 512,
			cDoubleNormalizedEpsilon * 1024,
			cDoubleNormalizedEpsilon * 2048,
			cDoubleNormalizedEpsilon * 4096,
			cDoubleNormalizedEpsilon * 8192,
			cDoubleNormalizedEpsilon * 16384
		};

		/// <summary>
		/// Проверка приблизительного равенства чисел двойной точности с допуском в заданное число
		/// младших разрядов мантиссы (ULP)
		/// </summary>
		public static bool AlmostEqualsDouble(double aValue1, double aValue2, int aToleratingBits = 2)
		{
		if(aValue1 == aValue2)
			{
			return true;
			}

		// одно из значений - ноль
		if(aValue1 == 0 || aValue1 == -0.0)
			{
			return AlmostEqualsDoubleToZero(aValue2, aToleratingBits);
			}
		if(aValue2 == 0 || aValue2 == -0.0)
			{
			return AlmostEqualsDoubleToZero(aValue1, aToleratingBits);
			}

		// Проверяем знаки
		if(aValue1 < 0 || aValue2 < 0)
			{
			// For opposite signs the raw bit patterns are far apart, so only values that are both
			// tiny can count as equal.
			if((aValue1 < 0) != (aValue2 < 0))
				{
				return AlmostEqualsDoubleDifferentSigns(aValue1, aValue2, aToleratingBits);
				}

			// оба отрицательные - сравниваем модули
			aValue1 = -aValue1;
			aValue2 = -aValue2;
			}

		// now both > 0
		DoubleToLongProjection vDblProjection1 = new DoubleToLongProjection();
		DoubleToLongProjection vDblProjection2 = new DoubleToLongProjection();
		vDblProjection1.Dbl = aValue1;
		vDblProjection2.Dbl = aValue2;

		UInt64 vIntDiff;
		// Find the difference in ULPs.
		if(vDblProjection1.Int >= vDblProjection2.Int)
			{
			vIntDiff = vDblProjection1.Int - vDblProjection2.Int;
			}
		else
			{
			vIntDiff = vDblProjection2.Int - vDblProjection1.Int;
			}
		// The tolerance is a count of ULPs: 2 bits allow a difference below 4, and 3 bits below 8.
		// Bits 0 and 1 both allow a difference below 2, because cUlpDiffs starts with 2, 2. A
		// value outside 0..15 falls back to a difference below 2.
		switch(aToleratingBits)
			{
			case 2:
				return vIntDiff < 4;
			case 1:
				return vIntDiff < 2;
			case 3:
				return vIntDiff < 8;
			default:
				if(aToleratingBits >= 0 && aToleratingBits <= 15)
					{
					return vIntDiff < cUlpDiffs[aToleratingBits];
					}
				const int kValuesError = 2;
				return vIntDiff < kValuesError;
			}
		}

		private static bool AlmostEqualsDoubleToZero(double aValue, int aToleratingBits = 2)
		{
		if(aValue == 0 || aValue == -0.0)
			{
			return true;
			}
		if(aValue < 0)
			aValue = -aValue;

		// Unlike the main comparison, which falls back to a tolerance below 2, an out-of-range
		// tolerance here means "not equal".
		if(aToleratingBits < 0 || aToleratingBits > 15)
			return false;

		return (aValue <= cUlpEpsilons[aToleratingBits]);
		}

		private static bool AlmostEqualsDoubleDifferentSigns(double aValue1, double aValue2, int aToleratingBits = 2)
		{
		if(aToleratingBits < 0 || aToleratingBits > 15)
			return false;

		// оба значения должны быть близки к нулю
		double epsilon = cUlpEpsilons[aToleratingBits];

		if(aValue1 < 0)
			aValue1 = -aValue1;
		if(aValue2 < 0)
			aValue2 = -aValue2;

		if(aValue1 > epsilon)
			return false;

		if(aValue2 > epsilon)
			return false;

		// Both magnitudes must fit together within epsilon, so two values each just under epsilon
		// with opposite signs still fail.
		return (aValue1 + aValue2 <= epsilon);
		}

		#region Sign и IntDenull

		/// <summary>
		/// Возвращает значение в виде int или aDefault, если значение равно null
		/// </summary>
		public static int IntDenull(this byte? aValue, int aDefault)
		{
		if(aValue.HasValue)
			{
			return aValue.Value;
			}
		return aDefault;
		}

		/// <summary>
		/// Возвращает значение в виде int или aDefault, если значение равно null
		/// </summary>
		public static int IntDenull(this Int16? aValue, int aDefault)
		{
		if(aValue.HasValue)
			{
			return aValue.Value;
			}
		return aDefault;
		}

		/// <summary>
		/// Возвращает null, если значение равно aZeroValue, иначе само значение
		/// </summary>
		public static int? ZeroToNull(this int aValue, int aZeroValue = 0)
		{
		if(aValue == aZeroValue) return null;
		return aValue;
		}

		public static uint? ZeroToNull(this uint aValue, uint aZeroValue = 0)
		{
		if(aValue == aZeroValue) return null;
		return aValue;
		}
		public static long? ZeroToNull(this long aValue, long aZeroValue = 0)
		{
		if(aValue == aZeroValue) return null;
		return aValue;
		}
		public static ulong? ZeroToNull(this ulong aValue, ulong aZeroValue = 0)
		{
		if(aValue == aZeroValue) return null;
		return aValue;
		}

		public static int? ZeroToNull(this int? aValue, int aZeroValue = 0)
		{
		if(aValue != null && aValue.Value == aZeroValue) return null;
		return aValue;
		}

		public static uint? ZeroToNull(this uint? aValue, uint aZeroValue = 0)
		{
		if(aValue != null && aValue.Value == aZeroValue) return null;
		return aValue;
		}
		public static long? ZeroToNull(this long? aValue, long aZeroValue = 0)
		{
		if(aValue != null && aValue.Value == aZeroValue) return null;
		return aValue;
		}
		public static ulong? ZeroToNull(this ulong? aValue, ulong aZeroValue = 0)
		{
		if(aValue != null && aValue.Value == aZeroValue) return null;
		return aValue;
		}

		public static decimal? ZeroToNull(this decimal aValue, decimal aZeroValue = 0)
		{
		if(aValue == aZeroValue) return null;
		return aValue;
		}

		public static decimal? ZeroToNull(this decimal? aValue, decimal aZeroValue = 0)
		{
		if(aValue != null && aValue.Value == aZeroValue) return null;
		return aValue;
		}

		/// <summary>
		/// Возвращает null, если Guid пустой
		/// </summary>
		public static Guid? ZeroToNull(this Guid aValue)
		{
		if(IsEmpty(aValue)) return null;
		return aValue;
		}

		/// <summary>
		/// Возвращает null, если Guid пустой
		/// </summary>
		public static Guid? ZeroToNull(this Guid? aValue)
		{
		if(aValue != null && IsEmpty(aValue)) return null;
		return aValue;
		}

		/// <summary>
		/// Возвращает null, если дата равна default(DateTime)
		/// </summary>
		public static DateTime? ZeroToNull(this DateTime aValue)
		{
		if(aValue == default(DateTime)) return null;
		return aValue;
		}

		/// <summary>
		/// Возвращает null, если дата равна default(DateTime)
		/// </summary>
		public static DateTime? ZeroToNull(this DateTime? aValue)
		{
		if(aValue != null && aValue == default(DateTime)) return null;
		return aValue;
		}

		/// <summary>
		/// Возвращает null, если строка пустая
		/// </summary>
		public static string ZeroToNull(this string aValue)
		{
		if(IsNullOrEmpty(aValue)) return null;
		return aValue;
		}

		#region Универсальные функции приведения значений к NULL (т.е, например, из пустых строк в NULL)

		/// <summary>
		/// Возвращает null, если значение, приведенное к int, равно приведенному к int значению aZeroValue
		/// </summary>
		public static T? ZeroToNull<T>(this T aValue, T aZeroValue) where T : struct, IConvertible
		{
		// The comparison is made on values converted to int, so a fractional part is lost in
		// conversion and two such values can compare equal even though they differ.
		if(CastTo<int>.From(aValue) == CastTo<int>.From(aZeroValue)) return null;
		return aValue;
		}

		/// <summary>
		/// Возвращает null, если значение, приведенное к int, равно приведенному к int значению aZeroValue.
		/// Перегрузка для Nullable.
		/// </summary>
		public static T? ZeroToNull<T>(this T? aValue, T aZeroValue) where T : struct, IConvertible
		{
		if(aValue != null)
			{
			if(CastTo<int>.From(aValue) == CastTo<int>.From(aZeroValue))
				{
				return null;
				}
			return aValue;
			}
		return aValue;
		}

		#endregion Универсальные функции приведения значений к NULL (т.е, например, из пустых строк в NULL)

		#region IsNullOrEmpty и NotNullOrEmpty (для числовых типов)

		/// <summary>
		/// Возвращает true, если значение равно null или 0
		/// </summary>
		public static bool IsNullOrEmpty(this int? aValue)
		{
		if(aValue == null) return true;
		return (aValue.Value == 0);
		}

		/// <summary>
		/// Возвращает true, если значение равно null или 0
		/// </summary>
		public static bool IsNullOrEmpty(this uint? aValue)
		{
		if(aValue == null) return true;
		return (aValue.Value == 0);
		}
		public static bool IsNullOrEmpty(this long? aValue)
		{
		if(aValue == null) return true;
		return (aValue.Value == 0);
		}
		public static bool IsNullOrEmpty(this ulong? aValue)
		{
		if(aValue == null) return true;
		return (aValue.Value == 0);
		}
		public static bool IsNullOrEmpty(this short? aValue)
		{
		if(aValue == null) return true;
		return (aValue.Value == 0);
		}
		public static bool IsNullOrEmpty(this ushort? aValue)
		{
		if(aValue == null) return true;
		return (aValue.Value == 0);
		}
		public static bool IsNullOrEmpty(this byte? aValue)
		{
		if(aValue == null) return true;
		return (aValue.Value == 0);
		}
		public static bool IsNullOrEmpty(this sbyte? aValue)
		{
		if(aValue == null) return true;
		return (aValue.Value == 0);
		}
		public static bool IsNullOrEmpty(this decimal? aValue)
		{
		if(aValue == null) return true;
		return (aValue.Value == 0.0M);
		}
		public static bool IsNullOrEmpty(this double? aValue)
		{
		if(aValue == null) return true;
		return (aValue.Value == 0.0);
		}
		public static bool IsNullOrEmpty(this float? aValue)
		{
		if(aValue == null) return true;
		return (aValue.Value == 0.0f);
		}
		/// <summary>
		/// Возвращает true, если значение не равно null и не равно 0
		/// </summary>
		public static bool NotNullOrEmpty(this int? aValue)
		{
		if(aValue == null) return false;
		return (aValue.Value != 0);
		}

		/// <summary>
		/// Возвращает true, если значение не равно null и не равно 0
		/// </summary>
		public static bool NotNullOrEmpty(this uint? aValue)
		{
		if(aValue == null) return false;
		return (aValue.Value != 0);
		}
		public static bool NotNullOrEmpty(this long? aValue)
		{
		if(aValue == null) return false;
		return (aValue.Value != 0);
		}
		public static bool NotNullOrEmpty(this ulong? aValue)
		{
		if(aValue == null) return false;
		return (aValue.Value != 0);
		}
		public static bool NotNullOrEmpty(this short? aValue)
		{
		if(aValue == null) return false;
		return (aValue.Value != 0);
		}
		public static bool NotNullOrEmpty(this ushort? aValue)
		{
		if(aValue == null) return false;
		return (aValue.Value != 0);
		}
		public static bool NotNullOrEmpty(this byte? aValue)
		{
		if(aValue == null) return false;
		return (aValue.Value != 0);
		}
		public static bool NotNullOrEmpty(this sbyte? aValue)
		{
		if(aValue == null) return false;
		return (aValue.Value != 0);
		}
		public static bool NotNullOrEmpty(this decimal? aValue)
		{
		if(aValue == null) return false;
		return (aValue.Value != 0.0M);
		}
		public static bool NotNullOrEmpty(this double? aValue)
		{
		if(aValue == null) return false;
		return !(aValue.Value == 0.0);
		}
		public static bool NotNullOrEmpty(this float? aValue)
		{
		if(aValue == null) return false;
		return !(aValue.Value == 0.0f);
		}

		#region ConvertTo

		/// <summary>
		/// Конвертация Nullable обеспечивает при конвертации формы аргумента ее приведение без потери его
		/// "nullable" свойства.
		/// </summary>
		public static int? ToInt32OrNull(this short? aValue)
		{
		if(aValue == null) return null;
		return (int)aValue.Value;
		}

		/// <summary>
		/// Конвертация Nullable обеспечивает при конвертации формы аргумента ее приведение без потери его
		/// "nullable" свойства.
		/// </summary>
		public static int? ToInt32OrNull(this byte? aValue)
		{
		if(aValue == null) return null;
		return (int)aValue.Value;
		}

		/// <summary>
		/// Конвертация Nullable обеспечивает при конвертации формы аргумента ее приведение без потери его
		/// "nullable" свойства.
		/// </summary>
		public static int? ToInt32OrNull(this sbyte? aValue)
		{
		if(aValue == null) return null;
		return (int)aValue.Value;
		}

		#endregion ConvertTo

		#endregion IsNullOrEmpty и NotNullOrEmpty

		#endregion Sign и IntDenull

		#region IntersectRanges и LimitToRange

		/// <summary>
		/// Вычисляет пересечение двух диапазонов
		/// </summary>
		/// <param name="rStart">Начало результирующего диапазона</param>
		/// <param name="rLen">Длина результирующего диапазона</param>
		public static void IntersectRanges(int aStart1, int aLen1, int aStart2, int aLen2, out int rStart, out int rLen)
		{
		// The offset of the first range's start is taken relative to the second range; all
		// clamping is done in that frame and shifted back at the end.
		int v1 = aStart1 - aStart2;
		int vLen = aLen1;

		if(aLen2 <= 0)
			{
			// Второй диапазон пуст - результат пуст
			v1 = 0;
			vLen = 0;
			}
		else if(v1 > aLen2)
			{
			// Второй диапазон закончился до начала обработки
			v1 = aLen2;
			vLen = 0;
			}
		else
			{
			// A start before the second range cuts the length by the overhang: start -3, length 5
			// inside 0..10 gives start 0, length 2.
			if(v1 < 0) // Второй диапазон начинается 'правее' 1-го
				{
				vLen += v1;
				v1 = 0;

				if(vLen < 0)
					{
					vLen = 0;
					}
				}

			// The tail is trimmed to the second range's end: start 8, length 5 inside length 10
			// gives length 2.
			if(v1 + vLen > aLen2) // Проверяем, не вылез ли первый диапазон за пределы второго
				{
				vLen = aLen2 - v1;
				if(vLen < 0)
					{
					vLen = 0;
					}
				}
			} // aLen2 > 0

		// Shift back to absolute coordinates. The result always lies within the second range when
		// aLen2 > 0, and the length is never negative.
		rStart = v1 + aStart2;
		rLen = vLen;
		}

		/// <summary>
		/// Вычисляет пересечение двух диапазонов; результат помещается в aStart и aLen
		/// </summary>
		public static void IntersectRanges(ref int aStart, ref int aLen, int aStart2, int aLen2)
		{
		// Same algorithm as the out-parameter overload, but the caller's variables are overwritten
		// in place. Keep the two bodies in step.
		int v1 = aStart - aStart2;
		int vLen = aLen;

		if(aLen2 <= 0)
			{
			// Второй диапазон пуст - результат пуст
			v1 = 0;
			vLen = 0;
			}
		else if(v1 > aLen2)
			{
			// Второй диапазон закончился до начала обработки
			v1 = aLen2;
			vLen = 0;
			}
		else
			{
			if(v1 < 0) // Второй диапазон начинается 'правее' 1-го
				{
				vLen += v1;
				v1 = 0;

				if(vLen < 0)
					{
					vLen = 0;
					}
				}

			if(v1 + vLen > aLen2) // Проверяем, не вылез ли первый диапазон за пределы второго
				{
				vLen = aLen2 - v1;
				if(vLen < 0)
					{
					vLen = 0;
					}
				}
			} // aLen2 > 0

		aStart = v1 + aStart2;
		aLen = vLen;
		}

		/// <summary>
		/// Возвращает число, которое лежит на границе указанного диапазона, если число выходит за границу
		/// </summary>
		public static int LimitToRange(this int aValue, int aMin, int aMax)
		{
		if(aValue < aMin) return aMin;
		if(aValue > aMax) return aMax;
		return aValue;
		}

		/// <summary>
		/// Возвращает число, которое лежит на границе указанного диапазона, если число выходит за границу
		/// </summary>
		public static double LimitToRange(this double aValue, double aMin, double aMax)
		{
		if(aValue < aMin) return aMin;
		if(aValue > aMax) return aMax;
		return aValue;
		}

		/// <summary>
		/// Проверяет, входит ли значение в список (массив) значений. Если значение не входит, возвращает
		/// указанное значение по умолчанию
		/// </summary>
		public static int LimitToSet(int aValue, IEnumerable<int> aAllowedValues, int aDefault = 0)
		{
		if(aAllowedValues == null)
			{
			return aDefault;
			}

		foreach(int v in aAllowedValues)
			{
			if(v == aValue)
				{
				return aValue;
				}
			}
		return aDefault;
		}

		/// <summary>
		/// Проверяет, попадает ли значение в диапазон (включая границы диапазона)
		/// </summary>
		public static bool Between(this int aValue, int aMinInclusive, int aMaxInclusive)
		{
		return aValue >= aMinInclusive && aValue <= aMaxInclusive;
		}

		/// <summary>
		/// Проверяет, попадает ли значение в диапазон (с возможностью выбора включения границ диапазона)
		/// </summary>
		public static bool Between(this int aValue, int aMin, int aMax, bool aInclusive)
		{
		if(aInclusive)
			{
			return aValue >= aMin && aValue <= aMax;
			}
		return aValue > aMin && aValue < aMax;
		}

		#endregion IntersectRanges и LimitToRange

		#region Registry

		#region Общие варианты с параметром isGlobal

		/// <summary>
		/// Получает строковый параметр в реестре. Преобразует любые типы данных в строку
		/// </summary>
		public static string GetRegValue_String(bool aIsGlobal, string aPath, string aName, string aDefault = null, StuffRegistry aOptions = StuffRegistry.None)
		{
		using(RegistryKey vKey = TryOpenRegKeyForReading(aIsGlobal, aPath, aOptions))
			{
			return ConvertRegValueTo_String(vKey, aName, aDefault);
			}
		}

		/// <summary>
		/// Получает числовой параметр в реестре в формате Int. Преобразует любые типы данных в число
		/// </summary>
		public static int GetRegValue_Int32(bool aIsGlobal, string aPath, string aName, int aDefault = 0, StuffRegistry aOptions = StuffRegistry.None)
		{
		using(RegistryKey vKey = TryOpenRegKeyForReading(aIsGlobal, aPath, aOptions))
			{
			return ConvertRegValueTo_Int32(vKey, aName, aDefault);
			}
		}

		/// <summary>
		/// Получает числовой параметр в реестре в формате Int64. Преобразует любые типы данных в число
		/// </summary>
		public static Int64 GetRegValue_Int64(bool aIsGlobal, string aPath, string aName, Int64 aDefault = 0, StuffRegistry aOptions = StuffRegistry.None)
		{
		using(RegistryKey vKey = TryOpenRegKeyForReading(aIsGlobal, aPath, aOptions))
			{
			return ConvertRegValueTo_Int64(vKey, aName, aDefault);
			}
		}

		/// <summary>
		/// Получает деньги в реестре. Преобразует любые типы данных в число
		/// </summary>
		public static decimal GetRegValue_Decimal(bool aIsGlobal, string aPath, string aName, decimal aDefault = 0, StuffRegistry aOptions = StuffRegistry.None)
		{
		using(RegistryKey vKey = TryOpenRegKeyForReading(aIsGlobal, aPath, aOptions))
			{
			return ConvertRegValueTo_Decimal(vKey, aName, aDefault);
			}
		}

		/// <summary>
		/// Получает дробный параметр в реестре. Преобразует любые типы данных в число
		/// </summary>
		public static double GetRegValue_Double(bool aIsGlobal, string aPath, string aName, double aDefault = 0, StuffRegistry aOptions = StuffRegistry.None)
		{
		using(RegistryKey vKey = TryOpenRegKeyForReading(aIsGlobal, aPath, aOptions))
			{
			return ConvertRegValueTo_Double(vKey, aName, aDefault);
			}
		}

		/// <summary>
		/// Получает параметр типа дата/время из реестра
		/// </summary>
		public static DateTime? GetRegValue_Date(bool aIsGlobal, string aPath, string aName, StuffRegistry aOptions = StuffRegistry.None)
		{
		using(RegistryKey vKey = TryOpenRegKeyForReading(aIsGlobal, aPath, aOptions))
			{
			return ConvertRegValueTo_Date(vKey, aName);
			}
		}

		/// <summary>
		/// Получает флаговый (логический) параметр в реестре. Преобразует любые типы данных в логический
		/// </summary>
		public static bool GetRegValue_Bool(bool aIsGlobal, string aPath, string aName, bool aDefault = false, StuffRegistry aOptions = StuffRegistry.None)
		{
		using(RegistryKey vKey = TryOpenRegKeyForReading(aIsGlobal, aPath, aOptions))
			{
			return ConvertRegValueTo_Bool(vKey, aName, aDefault);
			}
		}

		#endregion

		#region Варианты с указанным ключем

		/// <summary>
		/// Получает строковый параметр в реестре. Преобразует любые типы данных в строку
		/// </summary>
		public static string GetRegValue_String(RegistryKey aRoot, string aPath, string aName, string aDefault = null, StuffRegistry aOptions = StuffRegistry.None)
		{
		using(RegistryKey vKey = TryOpenRegKeyForReading(aRoot, aPath, aOptions))
			{
			return ConvertRegValueTo_String(vKey, aName, aDefault);
			}
		}

		/// <summary>
		/// Получает числовой параметр в реестре в формате Int. Преобразует любые типы данных в число
		/// </summary>
		public static int GetRegValue_Int32(RegistryKey aRoot, string aPath, string aName, int aDefault = 0, StuffRegistry aOptions = StuffRegistry.None)
		{
		using(RegistryKey vKey = TryOpenRegKeyForReading(aRoot, aPath, aOptions))
			{
			return ConvertRegValueTo_Int32(vKey, aName, aDefault);
			}
		}

		/// <summary>
		/// Получает числовой параметр в реестре в формате Int64. Преобразует любые типы данных в число
		/// </summary>
		public static Int64 GetRegValue_Int64(RegistryKey aRoot, string aPath, string aName, Int64 aDefault = 0, StuffRegistry aOptions = StuffRegistry.None)
		{
		using(RegistryKey vKey = TryOpenRegKeyForReading(aRoot, aPath, aOptions))
			{
			return ConvertRegValueTo_Int64(vKey, aName, aDefault);
			}
		}

		/// <summary>
		/// Получает дробный параметр в реестре. Преобразует любые типы данных в число
		/// </summary>
		public static decimal GetRegValue_Decimal(RegistryKey aRoot, string aPath, string aName, decimal aDefault = 0, StuffRegistry aOptions = StuffRegistry.None)
		{
		using(RegistryKey vKey = TryOpenRegKeyForReading(aRoot, aPath, aOptions))
			{
			return ConvertRegValueTo_Decimal(vKey, aName, aDefault);
			}
		}

		/// <summary>
		/// Получает дробный параметр в реестре. Преобразует любые типы данных в число
		/// </summary>
		public static double GetRegValue_Double(RegistryKey aRoot, string aPath, string aName, double aDefault = 0, StuffRegistry aOptions = StuffRegistry.None)
		{
		using(RegistryKey vKey = TryOpenRegKeyForReading(aRoot, aPath, aOptions))
			{
			return ConvertRegValueTo_Double(vKey, aName, aDefault);
			}
		}

		/// <summary>
		/// Получает параметр типа дата/время из реестра
		/// </summary>
		public static DateTime? GetRegValue_Date(RegistryKey aRoot, string aPath, string aName, StuffRegistry aOptions = StuffRegistry.None)
		{
		using(RegistryKey vKey = TryOpenRegKeyForReading(aRoot, aPath, aOptions))
			{
			return ConvertRegValueTo_Date(vKey, aName);
			}
		}

		/// <summary>
		/// Получает флаговый (логический) параметр в реестре. Преобразует любые типы данных в логический
		/// </summary>
		public static bool GetRegValue_Bool(RegistryKey aRoot, string aPath, string aName, bool aDefault = false, StuffRegistry aOptions = StuffRegistry.None)
		{
		using(RegistryKey vKey = TryOpenRegKeyForReading(aRoot, aPath, aOptions))
			{
			return ConvertRegValueTo_Bool(vKey, aName, aDefault);
			}
		}

		#endregion

		#region Работа с ключами

		/// <summary>
		/// Конвертирует значение реестра в строковый параметр
		/// </summary>
		private static string ConvertRegValueTo_String(RegistryKey aKey, string aName, string aDefault = null)
		{
		if(aKey != null)
			{
			object vObj = aKey.GetValue(aName);
			if(vObj != null)
				{
				// The kind is read after the value; a value removed in between makes GetValueKind
				// throw.
				RegistryValueKind hyRegistryValueKind = aKey.GetValueKind(aName);
				switch(hyRegistryValueKind)
					{
						case RegistryValueKind.DWord:
							{
							return Stable.StableToString((int)vObj);
							}
						case RegistryValueKind.QWord:
							{
							return Stable.StableToString((long)vObj);
							}
						case RegistryValueKind.String:
						case RegistryValueKind.ExpandString:
							{
							return (string)vObj;
							}
						case RegistryValueKind.MultiString:
							{
							return string.Join("\r\n", (string[])vObj);
							}
						case RegistryValueKind.Binary:
							{
							return aDefault;
							}
					}
				}
			}
		return aDefault;
		}

		/// <summary>
		/// Конвертирует значение реестра в целочисленный параметр
		/// </summary>
		private static Int32 ConvertRegValueTo_Int32(RegistryKey aKey, string aName, Int32 aDefault = 0)
		{
		if(aKey != null)
			{
			object vObj = aKey.GetValue(aName);
			if(vObj != null)
				{
				RegistryValueKind hyRegistryValueKind = aKey.GetValueKind(aName);
				switch(hyRegistryValueKind)
					{
						case RegistryValueKind.DWord:
							{
							return (int)vObj;
							}
						case RegistryValueKind.QWord:
							{
							try
								{
								// The cast is unchecked by default, so an out-of-range QWord wraps
								// instead of throwing; the catch then never fires and no aDefault
								// is returned.
								return (int)((long)vObj);
								}
							catch
								{
								// Ничего не делаем. Если закончится ошибкой, то aDefault вернется.
								}
							return aDefault;
							}
						case RegistryValueKind.String:
						case RegistryValueKind.ExpandString:
							{
							// Unparsable text yields 0 rather than aDefault, unlike other value
							// kinds.
							return Stable.StableToInt((string)vObj, 0);
							}
						case RegistryValueKind.MultiString:
							{
							return aDefault;
							}
						case RegistryValueKind.Binary:
							{
							return aDefault;
							}
					}
				}
			}
		return aDefault;
		}

		/// <summary>
		/// Конвертирует значение реестра в целочисленный параметр
		/// </summary>
		private static Int64 ConvertRegValueTo_Int64(RegistryKey aKey, string aName, Int64 aDefault = 0)
		{
		if(aKey != null)
			{
			object vObj = aKey.GetValue(aName);
			if(vObj != null)
				{
				RegistryValueKind hyRegistryValueKind = aKey.GetValueKind(aName);
				switch(hyRegistryValueKind)
					{
						case RegistryValueKind.DWord:
							{
							return (int)vObj;
							}
						case RegistryValueKind.QWord:
							{
							return (Int64)vObj;
							}
						case RegistryValueKind.String:
						case RegistryValueKind.ExpandString:
							{
							return Stable.StableToInt64((string)vObj, 0);
							}
						case RegistryValueKind.MultiString:
							{
							return aDefault;
							}
						case RegistryValueKind.Binary:
							{
							return aDefault;
							}
					}
				}
			}
		return aDefault;
		}

		/// <summary>
		/// Конвертирует значение реестра в дробный параметр
		/// </summary>
		private static decimal ConvertRegValueTo_Decimal(RegistryKey aKey, string aName, decimal aDefault = 0)
		{
		if(aKey != null)
			{
			object vObj = aKey.GetValue(aName);
			if(vObj != null)
				{
				RegistryValueKind hyRegistryValueKind = aKey.GetValueKind(aName);
				switch(hyRegistryValueKind)
					{
						case RegistryValueKind.DWord:
							{
							return (int)vObj;
							}
						case RegistryValueKind.QWord:
							{
							return (long)vObj;
							}
						case RegistryValueKind.String:
						case RegistryValueKind.ExpandString:
							{
							return Stable.StableToDecimal((string)vObj, 0.0m);
							}
						case RegistryValueKind.MultiString:
							{
							return aDefault;
							}
						case RegistryValueKind.Binary:
							{
							return aDefault;
							}
					}
				}
			}
		return aDefault;
		}

		/// <summary>
		/// Конвертирует значение реестра в дробный параметр
		/// </summary>
		private static double ConvertRegValueTo_Double(RegistryKey aKey, string aName, double aDefault = 0)
		{
		if(aKey != null)
			{
			object vObj = aKey.GetValue(aName);
			if(vObj != null)
				{
				RegistryValueKind hyRegistryValueKind = aKey.GetValueKind(aName);
				switch(hyRegistryValueKind)
					{
						case RegistryValueKind.DWord:
							{
							return (int)vObj;
							}
						case RegistryValueKind.QWord:
							{
							return (long)vObj;
							}
						case RegistryValueKind.String:
						case RegistryValueKind.ExpandString:
							{
							return Stable.StableToDbl((string)vObj, 0);
							}
						case RegistryValueKind.MultiString:
							{
							return aDefault;
							}
						case RegistryValueKind.Binary:
							{
							return aDefault;
							}
					}
				}
			}
		return aDefault;
		}

		/// <summary>
		/// Конвертирует значение реестра в параметр Дата
		/// </summary>
		private static DateTime? ConvertRegValueTo_Date(RegistryKey aKey, string aName)
		{
		if(aKey != null)
			{
			object vObj = aKey.GetValue(aName);
			if(vObj != null)
				{
				RegistryValueKind hyRegistryValueKind = aKey.GetValueKind(aName);
				switch(hyRegistryValueKind)
					{
						case RegistryValueKind.DWord:
							{
							return null;
							}
						case RegistryValueKind.QWord:
							{
							return null;
							}
						case RegistryValueKind.String:
						case RegistryValueKind.ExpandString:
							{
							return Stable.StableToDate((string)vObj);
							}
						case RegistryValueKind.MultiString:
							{
							return null;
							}
						case RegistryValueKind.Binary:
							{
							return null;
							}
					}
				}
			}
		return null;
		}

		/// <summary>
		/// Конвертирует значение реестра в флаговый (логический) параметр
		/// </summary>
		private static bool ConvertRegValueTo_Bool(RegistryKey aKey, string aName, bool aDefault = false)
		{
		if(aKey != null)
			{
			object vObj = aKey.GetValue(aName);
			if(vObj != null)
				{
				RegistryValueKind hyRegistryValueKind = aKey.GetValueKind(aName);
				switch(hyRegistryValueKind)
					{
						case RegistryValueKind.DWord:
							{
							return ((int)vObj) != 0;
							}
						case RegistryValueKind.QWord:
							{
							return ((long)vObj) != 0;
							}
						case RegistryValueKind.String:
						case RegistryValueKind.ExpandString:
							{
							// Only these six spellings, compared case-insensitively, are
							// recognized; any other text gives aDefault.
							string vValueStringLowerInvariant = ((string)vObj).XToLowerInvariant();
							switch(vValueStringLowerInvariant)
								{
								case "0":
								case "no":
								case "false":
									{
									return false;
									}
									
								case "1":
								case "yes":
								case "true":
									{
									return true;
									}
								}
							return aDefault;
							}
						case RegistryValueKind.MultiString:
							{
							return aDefault;
							}
						case RegistryValueKind.Binary:
							{
							return aDefault;
							}
					}
				}
			}
		return aDefault;
		}

		private static RegistryKey TryOpenRegKeyForReading(bool aIsGlobal, string aPath,
			StuffRegistry aOptions = StuffRegistry.None)
		{
		RegistryKey vRoot = aIsGlobal ? Registry.LocalMachine : Registry.CurrentUser;
		RegistryKey vKey = null;
		try
			{
			// Open errors such as missing permission are swallowed and treated as "key not found",
			// so the fallback path is tried next.
			vKey = vRoot.OpenSubKey(aPath, writable: false);
			}
		catch(Exception)
			{
			}
		if(vKey == null)
			{
			// Unless suppressed, a missing key is retried under the 32-bit redirected branch. This
			// fallback open is not wrapped, so its errors propagate.
			if(0 == (aOptions & StuffRegistry.DontSearchWow6432))
				{
				string vPath = GetWow6432Path(aPath);
				if(NotNullOrEmpty(vPath))
					{
					vKey = vRoot.OpenSubKey(vPath, writable: false);
					}
				}
			}
		return vKey;
		}

		private static RegistryKey TryOpenRegKeyForReading(RegistryKey aRoot, string aPath,
			StuffRegistry aOptions = StuffRegistry.None)
		{
		RegistryKey vKey = null;
		try
			{
			vKey = aRoot.OpenSubKey(aPath, writable: false);
			}
		catch(Exception)
			{
			}
		if(vKey == null)
			{
			if(0 == (aOptions & StuffRegistry.DontSearchWow6432))
				{
				string vPath = GetWow6432Path(aPath);
				if(NotNullOrEmpty(vPath))
					{
					vKey = aRoot.OpenSubKey(vPath, writable: false);
					}
				}
			}
		return vKey;
		}

		private static string GetWow6432Path(string aPath)
		{
		if(IsNullOrEmpty(aPath))
			{
			return null;
			}

		string vResult = null;
		// Only paths under Software are mapped to the redirected branch.
		if(TryBuildWow6432Path("Software", aPath, ref vResult))
			{
			return vResult;
			}
		return null;
		}

		private static bool TryBuildWow6432Path(string aPrefix, string aPath, ref string rNewPath)
		{
		// Проверка входных параметров
		if(IsNullOrEmpty(aPath))
			{
			return false;
			}
		if(IsNullOrEmpty(aPrefix))
			{
			return false;
			}

		if(String.Equals(aPath, aPrefix, StringComparison.InvariantCultureIgnoreCase))
			{
			rNewPath = aPath + @"\Wow6432Node";
			return true;
			}

		if(String.Equals(aPath, aPrefix + @"\", StringComparison.InvariantCultureIgnoreCase))
			{
			rNewPath = aPath + @"Wow6432Node";
			return true;
			}

		if(aPath.StartsWith(aPrefix + @"\", StringComparison.InvariantCultureIgnoreCase))
			{
			// A path already inside Wow6432Node is not mapped again, which prevents a doubled
			// "Wow6432Node\Wow6432Node".
			if(!aPath.StartsWith(aPrefix + @"\Wow6432Node\", StringComparison.InvariantCultureIgnoreCase))
				{
				if(!String.Equals(aPath, aPrefix + @"\Wow6432Node", StringComparison.InvariantCultureIgnoreCase))
					{
					// The tail after "Software" keeps its leading backslash: "Software\X" becomes
					// "Software\Wow6432Node\X".
					rNewPath = aPrefix + @"\Wow6432Node" + aPath.XSubstring(aPrefix.Length);
					return true;
					}
				}
			}

		return false;
		}
		#endregion Работа с ключами

		#endregion Registry
		#endregion

		#region Строки

		public static bool IsNullOrEmpty(this string aString)
		{
		return aString == null || aString.Length == 0;
		}

		public static bool IsNullOrWhiteSpace(this string aString)
		{
		if(aString == null)
			{
			return true;
			}
		for(int i = 0; i < aString.Length; i++)
			{
			if(!char.IsWhiteSpace(aString[i]))
				{
				return false;
				}
			}
		return true;
		}

		public static bool NotNullOrEmpty(this string aString)
		{
		return aString != null && aString.Length > 0;
		}

		public static bool NotNullOrWhiteSpace(this string aString)
		{
		return !IsNullOrWhiteSpace(aString);
		}

		/// <summary>
		/// Возвращает пустую строку, если значение равно null
		/// </summary>
		public static string Denull(this string aValue)
		{
		return aValue ?? "";
		}

		/// <summary>
		/// Возвращает длину строки или 0, если строка равна null
		/// </summary>
		public static int XLength(this string aString)
		{
		if(aString != null)
			{
			return aString.Length;
			}
		return 0;
		}

		/// <summary>
		/// Сравнивает строки; null и пустая строка считаются равными
		/// </summary>
		public static bool AreEqual(this string aValue1, string aValue2)
		{
		if(IsNullOrEmpty(aValue1))
			{
			return IsNullOrEmpty(aValue2);
			}
		return string.Equals(aValue1, aValue2);
		}

		/// <summary>
		/// Сравнивает строки; null и пустая строка считаются равными
		/// </summary>
		public static bool AreEqual(this string aValue1, string aValue2, StringComparison aStringComparison)
		{
		if(IsNullOrEmpty(aValue1))
			{
			return IsNullOrEmpty(aValue2);
			}
		return string.Equals(aValue1, aValue2, aStringComparison);
		}

		public static bool AreNotEqual(this string aValue1, string aValue2)
		{
		return !AreEqual(aValue1, aValue2);
		}

		public static bool AreNotEqual(this string aValue1, string aValue2, StringComparison aStringComparison)
		{
		return !AreEqual(aValue1, aValue2, aStringComparison);
		}

		/// <summary>
		/// Если строка равна null или пустая - вернуть aDefault
		/// </summary>
		public static string CaseNullOrEmpty(this string aString, string aDefault)
		{
		if(!string.IsNullOrEmpty(aString))
			{
			return aString;
			}
		return aDefault;
		}

		/// <summary>
		/// Если строка равна null или состоит только из пробельных символов - вернуть aDefault
		/// </summary>
		public static string CaseNullOrWhiteSpace(this string aString, string aDefault)
		{
		if(!string.IsNullOrWhiteSpace(aString))
			{
			return aString;
			}
		return aDefault;
		}

		/// <summary>
		/// Возвращает левые aLength символов строки (для null - пустую строку)
		/// </summary>
		public static string Left(this string aString, int aLength)
		{
		if(aString == null)
			{
			return "";
			}
		if(aString.Length == 0)
			{
			return aString;
			}
		if(aLength <= 0)
			{
			return "";
			}
		if(aLength >= aString.Length)
			{
			return aString;
			}
		return aString.Substring(0, aLength);
		}

		/// <summary>
		/// Возвращает правые aLength символов строки (для null - null)
		/// </summary>
		public static string Right(this string aString, int aLength)
		{
		if(aString == null)
			{
			return null;
			}
		if(aString.Length == 0)
			{
			return aString;
			}
		if(aLength <= 0)
			{
			return "";
			}
		if(aLength >= aString.Length)
			{
			return aString;
			}
		return aString.Substring(aString.Length - aLength, aLength);
		}

		/// <summary>
		/// Substring без исключений при выходе за границы строки
		/// </summary>
		public static string XSubstring(this string aString, int aIndex, int aLength)
		{
		if(aString == null)
			{
			return "";
			}
		// The range is clipped to the string, so an out-of-range index or length returns a shorter
		// or empty string instead of throwing.
		IntersectRanges(ref aIndex, ref aLength, 0, aString.Length);
		if(aLength <= 0)
			{
			return "";
			}
		return aString.Substring(aIndex, aLength);
		}

		/// <summary>
		/// Substring без исключений при выходе за границы строки
		/// </summary>
		public static string XSubstring(this string aString, int aIndex)
		{
		if(aString == null)
			{
			return "";
			}
		// A negative aIndex yields a length that, once the range is clipped, keeps only the
		// characters from 0 to the end; XSubstring("abc", -1) returns "abc".
		int vLength = aString.Length - aIndex;
		IntersectRanges(ref aIndex, ref vLength, 0, aString.Length);
		if(vLength <= 0)
			{
			return "";
			}
		return aString.Substring(aIndex, vLength);
		}

		public static int XIndexOf(this string aString, string aSubString, int aStart, StringComparison aComparisonType)
		{
		if(IsNullOrEmpty(aString))
			{
			return -1;
			}
		if(IsNullOrEmpty(aSubString))
			{
			return aStart;
			}
		// The range check runs before IndexOf, so a start beyond the point where the substring
		// could still fit returns -1 rather than throwing. An empty substring returns aStart
		// unvalidated.
		if(aStart < 0 || aStart + aSubString.Length > aString.Length)
			{
			return -1;
			}
		return aString.IndexOf(aSubString, aStart, aComparisonType);
		}

		public static int XIndexOf(this string aString, char aSubString, int aStart)
		{
		if(IsNullOrEmpty(aString))
			{
			return -1;
			}
		if(aStart < 0 || aStart + 1 > aString.Length)
			{
			return -1;
			}
		return aString.IndexOf(aSubString, aStart);
		}

		/// <summary>
		/// Заменяет диапазон строки на указанную строку
		/// </summary>
		public static string ReplaceRange(this string aString, string aReplaceTo, int aStart, int aLen)
		{
		if(IsNullOrEmpty(aString))
			{
			return aString;
			}
		// The clipped range keeps both Substring calls in bounds; a range entirely outside the
		// string clips to an empty range at the end, so aReplaceTo is appended.
		IntersectRanges(ref aStart, ref aLen, 0, aString.Length);
		return (aStart > 0 ? aString.Substring(0, aStart) : "")
			+ Denull(aReplaceTo)
			+ (aStart + aLen < aString.Length ? aString.Substring(aStart + aLen) : "");
		}

		/// <summary>
		/// Заменяет каждый символ из aFrom на символ из aTo с тем же индексом
		/// </summary>
		public static string ReplaceCharsToChars(this string aString, char[] aFrom, char[] aTo)
		{
		if(IsNullOrEmpty(aString))
			{
			return aString;
			}
		if(aFrom == null || aFrom.Length == 0)
			{
			throw new ArgumentException("Invalid argument", "aFrom");
			}
		if(aTo == null || aTo.Length == 0)
			{
			throw new ArgumentException("Invalid argument", "aTo");
			}
		if(aFrom.Length != aTo.Length)
			{
			throw new ArgumentException("Массивы From и To должны иметь одинаковый размер.");
			}

		// The first IndexOfAny lets a string with no matches return the original instance without
		// copying, and the loop starts at the first hit.
		int vPos = aString.IndexOfAny(aFrom);
		if(vPos < 0)
			{
			return aString;
			}

		char[] vChars = aString.ToCharArray();
		int vLen = vChars.Length;
		int vFromLen = aFrom.Length;
		for(; vPos < vLen; vPos++)
			{
			char vChar = vChars[vPos];
			// On duplicate entries in aFrom the first one wins, because of the break.
			for(int j = 0; j < vFromLen; j++)
				{
				if(vChar == aFrom[j])
					{
					vChars[vPos] = aTo[j];
					break;
					}
				}
			}
		return new string(vChars);
		}

		/// <summary>
		/// Удаляет из строки все вхождения указанного символа
		/// </summary>
		public static string DeleteChar(this string aString, char aCharToDelete)
		{
		if(aString == null)
			{
			return "";
			}
		int vLen = aString.Length;
		if(vLen == 0)
			{
			return aString;
			}
		char[] vChars = new char[vLen];
		int vDst = 0;
		for(int i = 0; i < vLen; i++)
			{
			char vChar = aString[i];
			if(vChar != aCharToDelete)
				{
				vChars[vDst] = vChar;
				vDst++;
				}
			}
		// If nothing was removed, the original instance is returned and no new string is
		// allocated.
		if(vDst == vLen)
			{
			return aString;
			}
		return new string(vChars, 0, vDst);
		}

		/// <summary>
		/// Удаляет из строки все вхождения указанных символов
		/// </summary>
		public static string DeleteChars(this string aString, char[] aDelete)
		{
		if(aString == null)
			{
			return "";
			}
		int vLen = aString.Length;
		if(vLen == 0)
			{
			return aString;
			}
		if(aDelete == null)
			{
			return aString;
			}
		if(aDelete.Length == 0)
			{
			return aString;
			}
		char[] vChars = new char[vLen];
		int vDst = 0;
		for(int i = 0; i < vLen; i++)
			{
			char vChar = aString[i];
			if(Array.IndexOf(aDelete, vChar) < 0)
				{
				vChars[vDst] = vChar;
				vDst++;
				}
			}
		if(vDst == vLen)
			{
			return aString;
			}
		return new string(vChars, 0, vDst);
		}

		/// <summary>
		/// Удаляет концевые пробельные символы и добавляет aSuffix, если строка им еще не заканчивается.
		/// Для пустой строки возвращает пустую строку.
		/// </summary>
		public static string EndWith(this string aString, string aSuffix)
		{
		if(IsNullOrEmpty(aString))
			{
			return "";
			}
		// Only space, CR, LF and tab are trimmed; other whitespace stays and can keep the suffix
		// check from matching.
		aString = aString.TrimEnd(cZ_EndWithTrimChars);
		if(IsNullOrEmpty(aString))
			{
			return "";
			}
		// EndsWith without a comparison argument is culture-sensitive.
		if(aString.EndsWith(aSuffix))
			{
			return aString;
			}
		return aString + aSuffix;
		}

		/// <summary>
		/// Если строка начинается с aStart и заканчивается aEnd - удаляет их и возвращает true
		/// </summary>
		public static bool RemoveStartAndEndFromString(this string aString, out string rString, string aStart, string aEnd)
		{
		int vLen = XLength(aString);
		int vStartLen = XLength(aStart);
		int vEndLen = XLength(aEnd);
		// With no prefix and no suffix requested, the string counts as matched unchanged, even
		// when it is null.
		if(vStartLen == 0 && vEndLen == 0)
			{
			rString = aString;
			return true;
			}
		if(vLen == 0)
			{
			rString = aString;
			return false;
			}
		// Prefix and suffix may not overlap: "aba" with start "ab" and end "ba" fails because 2 +
		// 2 > 3.
		if(vStartLen + vEndLen <= vLen)
			{
			if(vStartLen == 0 || aString.StartsWith(aStart, StringComparison.Ordinal))
				{
				if(vEndLen == 0 || aString.EndsWith(aEnd, StringComparison.Ordinal))
					{
					rString = XSubstring(aString, vStartLen, vLen - vStartLen - vEndLen);
					return true;
					}
				}
			}
		rString = aString;
		return false;
		}

		public static string XTrim(this string aString)
		{
		if(aString == null)
			{
			return null;
			}
		return aString.Trim();
		}

		public static string XToUpper(this string aString)
		{
		if(aString == null)
			{
			return null;
			}
		return aString.ToUpper();
		}

		public static string XToUpper(this string aString, CultureInfo aCulture)
		{
		if(aString == null)
			{
			return null;
			}
		return aString.ToUpper(aCulture);
		}

		public static string XToUpperInvariant(this string aString)
		{
		if(aString == null)
			{
			return null;
			}
		return aString.ToUpperInvariant();
		}

		public static string XToLower(this string aString)
		{
		if(aString == null)
			{
			return null;
			}
		return aString.ToLower();
		}

		public static string XToLower(this string aString, CultureInfo aCulture)
		{
		if(aString == null)
			{
			return null;
			}
		return aString.ToLower(aCulture);
		}

		public static string XToLowerInvariant(this string aString)
		{
		if(aString == null)
			{
			return null;
			}
		return aString.ToLowerInvariant();
		}

		/// <summary>
		/// Возвращает токен с номером aNum (нумерация с 1) из строки, разделенной символом aDelimiter
		/// </summary>
		public static string Token(string aText, int aNum, char aDelimiter, string aDefault = "")
		{
		if(aNum <= 0)
			{
			return aDefault;
			}
		if(string.IsNullOrEmpty(aText))
			{
			if(aNum == 1)
				{
				return "";
				}
			return aDefault;
			}
		int vStart = -1;
		int vEnd = -1;
		for(int i = 1; i <= aNum; i++)
			{
			// Running off the end while still looking for a later token: the token that starts
			// right at the end (after a trailing delimiter) is "", while any further token is
			// aDefault. Token("a;", 2, ';') is "" and Token("a;", 3, ';') is aDefault.
			if(vEnd + 1 >= aText.Length)
				{
				if(i == aNum)
					{
					return "";
					}
				return aDefault;
				}
			// vEnd holds the previous delimiter position, or -1 at the start, so each token spans
			// from vStart + 1 up to the next delimiter.
			vStart = vEnd;
			vEnd = aText.IndexOf(aDelimiter, vStart + 1);
			if(vEnd < 0)
				{
				vEnd = aText.Length;
				}
			if(i == aNum)
				{
				return aText.Substring(vStart + 1, vEnd - vStart - 1);
				}
			}
		return aDefault;
		}

		/// <summary>
		/// Возвращает число разделителей aDelimiter в строке
		/// </summary>
		public static int TokensCount(this string aText, char aDelimiter)
		{
		int vCount = 0;
		// Returns the number of delimiters, which is one less than the number of tokens; a null
		// aText throws.
		for(int i = 0; i < aText.Length; i++)
			{
			if(aText[i] == aDelimiter)
				{
				vCount++;
				}
			}
		return vCount;
		}

		/// <summary>
		/// Разбивает строку на две части по первому (или последнему) разделителю
		/// </summary>
		public static bool SplitTwoTokens(this string aText, char aDelimiter, out string rToken1, out string rToken2, bool aScanFromEnd = false)
		{
		if(string.IsNullOrEmpty(aText))
			{
			rToken1 = "";
			rToken2 = "";
			return false;
			}
		int vPos;
		if(!aScanFromEnd)
			{
			vPos = aText.IndexOf(aDelimiter);
			}
		else
			{
			vPos = aText.LastIndexOf(aDelimiter);
			}
		// The delimiter is strictly inside the text: a normal split into two non-empty parts.
		if(vPos > 0 && vPos < aText.Length - 1)
			{
			rToken1 = aText.Substring(0, vPos);
			rToken2 = aText.Substring(vPos + 1);
			return true;
			}
		if(vPos < 0)
			{
			rToken1 = aText;
			rToken2 = "";
			return false;
			}
		// A leading delimiter gives an empty first token but still counts as split; a trailing one
		// below gives an empty second token.
		if(vPos == 0)
			{
			rToken1 = "";
			rToken2 = aText.Substring(1);
			return true;
			}
		rToken1 = aText.Substring(0, aText.Length - 1);
		rToken2 = "";
		return true;
		}

		/// <summary>
		/// Разбивает строку по разделителю, дополняя результат до aRequiredCount элементов значением aDefault
		/// </summary>
		public static string[] SplitN(this string aText, char aDelimiter, int aRequiredCount, string aDefault = "")
		{
		if(aRequiredCount > 0)
			{
			if(!string.IsNullOrEmpty(aText))
				{
				string[] vResult = XSplit(aText, aDelimiter);
				int vCount = vResult.Length;
				if(vCount < aRequiredCount)
					{
					// Padding applies only when the split is short; a longer split is returned
					// with all of its parts, so the result can exceed aRequiredCount.
					Array.Resize(ref vResult, aRequiredCount);
					for(int i = vCount; i < aRequiredCount; i++)
						{
						vResult[i] = aDefault;
						}
					}
				return vResult;
				}
			string[] vDefaults = new string[aRequiredCount];
			for(int i = 0; i < aRequiredCount; i++)
				{
				vDefaults[i] = aDefault;
				}
			return vDefaults;
			}
		if(!string.IsNullOrEmpty(aText))
			{
			return aText.Split(new char[] { aDelimiter });
			}
		return new string[0];
		}

		public static string[] XSplit(this string aText, char aDelimiter)
		{
		char[] vDelimiters = new char[] { aDelimiter };
		return aText.Split(vDelimiters);
		}

		public static string[] XSplit(this string aText, char aDelimiter, StringSplitOptions aOptions)
		{
		char[] vDelimiters = new char[] { aDelimiter };
		return aText.Split(vDelimiters, aOptions);
		}

		/// <summary>
		/// Ленивое разбиение строки по разделителю
		/// </summary>
		public static IEnumerable<string> SplitToEnumerable(this string aText, char aDelimiter)
		{
		if(IsNullOrEmpty(aText))
			{
			yield break;
			}
		int vLastDelimiter = -1;
		int vLen = aText.Length;
		for(int i = 0; i < vLen; i++)
			{
			if(aText[i] == aDelimiter)
				{
				yield return aText.Substring(vLastDelimiter + 1, i - vLastDelimiter - 1);
				vLastDelimiter = i;
				}
			}
		// A trailing delimiter yields a final empty token, matching string.Split; "a;" gives "a"
		// and "".
		if(vLastDelimiter < vLen - 1)
			{
			yield return aText.Substring(vLastDelimiter + 1);
			}
		else
			{
			yield return "";
			}
		}

		/// <summary>
		/// Соединяет непустые строки через разделитель
		/// </summary>
		public static string Combine(this string aStr1, string aDelimiter, string aStr2)
		{
		if(!IsNullOrEmpty(aStr1) && !IsNullOrEmpty(aStr2))
			{
			return aStr1 + aDelimiter + aStr2;
			}
		if(!IsNullOrEmpty(aStr1))
			{
			return aStr1;
			}
		if(!IsNullOrEmpty(aStr2))
			{
			return aStr2;
			}
		return "";
		}

		/// <summary>
		/// Соединяет непустые строки через разделитель
		/// </summary>
		public static string Combine(this string aStr1, string aDelimiter, string aStr2, string aStr3)
		{
		// Bit i is set when string i+1 is non-empty, so each of the 8 cases lists exactly the
		// non-empty strings, in their original order, joined by the delimiter.
		int vMask = (IsNullOrEmpty(aStr1) ? 0 : 1) | (IsNullOrEmpty(aStr2) ? 0 : 2) | (IsNullOrEmpty(aStr3) ? 0 : 4);
		switch(vMask)
			{
			case 0:
				return "";
			case 1:
				return aStr1;
			case 2:
				return aStr2;
			case 3:
				return aStr1 + aDelimiter + aStr2;
			case 4:
				return aStr3;
			case 5:
				return aStr1 + aDelimiter + aStr3;
			case 6:
				return aStr2 + aDelimiter + aStr3;
			case 7:
				return aStr1 + aDelimiter + aStr2 + aDelimiter + aStr3;
			default:
				return "";
			}
		}

		/// <summary>
		/// Соединяет непустые строки через разделитель
		/// </summary>
		public static string Combine(this string aStr1, string aDelimiter, string aStr2, string aStr3, string aStr4)
		{
		int vMask = (IsNullOrEmpty(aStr1) ? 0 : 1) | (IsNullOrEmpty(aStr2) ? 0 : 2) | (IsNullOrEmpty(aStr3) ? 0 : 4);
		if(IsNullOrEmpty(aStr4))
			{
			switch(vMask)
				{
				case 0:
					return "";
				case 1:
					return aStr1;
				case 2:
					return aStr2;
				case 3:
					return aStr1 + aDelimiter + aStr2;
				case 4:
					return aStr3;
				case 5:
					return aStr1 + aDelimiter + aStr3;
				case 6:
					return aStr2 + aDelimiter + aStr3;
				case 7:
					return aStr1 + aDelimiter + aStr2 + aDelimiter + aStr3;
				default:
					return "";
				}
			}
		switch(vMask)
			{
			case 0:
				return aStr4;
			case 1:
				return aStr1 + aDelimiter + aStr4;
			case 2:
				return aStr2 + aDelimiter + aStr4;
			case 3:
				return aStr1 + aDelimiter + aStr2 + aDelimiter + aStr4;
			case 4:
				return aStr3 + aDelimiter + aStr4;
			case 5:
				return aStr1 + aDelimiter + aStr3 + aDelimiter + aStr4;
			case 6:
				return aStr2 + aDelimiter + aStr3 + aDelimiter + aStr4;
			case 7:
				return aStr1 + aDelimiter + aStr2 + aDelimiter + aStr3 + aDelimiter + aStr4;
			default:
				return "";
			}
		}

		/// <summary>
		/// Соединяет непустые строки через разделитель
		/// </summary>
		public static string Combine(this string aStr1, string aDelimiter, params string[] aStrs)
		{
		if(aStrs == null)
			{
			return aStr1;
			}
		// Empty entries of the array are dropped before joining; aStr1 joins the remainder only
		// when both are non-empty.
		string vRest = string.Join(aDelimiter, aStrs.Where(x => NotNullOrEmpty(x)));
		return Combine(aStr1, aDelimiter, vRest);
		}

		/// <summary>
		/// Заменяет повторы символа (шаблона) одним вхождением
		/// </summary>
		public static string SupressRepeatSymbol(string input, string value)
		{
		// value goes into the pattern unescaped, so regex metacharacters in it are interpreted:
		// "." collapses runs of any characters.
		string vPattern = "(" + value + "+)";
		return Regex.Replace(input, vPattern, value);
		}

		/// <summary>
		/// Преобразует число в код заданной длины с ведущими нулями
		/// </summary>
		public static string NumToCode(this int aNum, int aLength)
		{
		string vResult = Stable.IntToStr(aNum);
		// A negative number is padded before its sign: -5 with length 3 becomes "0-5".
		if(vResult.Length < aLength)
			{
			return vResult.PadLeft(aLength, '0');
			}
		return vResult;
		}

		/// <summary>
		/// Форматирует денежную сумму с разделителями разрядов
		/// </summary>
		public static string FineMoneyString(this decimal aValue, int aRoundDigit = -1000)
		{
		// -1000 means "not given". Any digit count other than 0 also formats with two decimals, so
		// 3 gives the same output as 2.
		if(aRoundDigit == -1000 || aRoundDigit == 2)
			{
			return aValue.ToString("###,###,###,###,##0.00", Stable.Culture);
			}
		if(aRoundDigit == 0)
			{
			return aValue.ToString("###,###,###,###,##0", Stable.Culture);
			}
		return aValue.ToString("###,###,###,###,##0.00", Stable.Culture);
		}

		/// <summary>
		/// Форматирует денежную сумму с разделителями разрядов
		/// </summary>
		public static string FineMoneyString(this double aValue, int aRoundDigit = -1000)
		{
		if(aRoundDigit == -1000 || aRoundDigit == 2)
			{
			return aValue.ToString("###,###,###,###,##0.00", Stable.Culture);
			}
		if(aRoundDigit == 0)
			{
			return aValue.ToString("###,###,###,###,##0", Stable.Culture);
			}
		return aValue.ToString("###,###,###,###,##0.00", Stable.Culture);
		}

		#endregion Строки

		#region UI

		/// <summary>
		/// Простой инвокер для Action
		/// </summary>
		public static void InvokeIfRequired(this Control aControl, Action aAction)
		{
		// Invoke is synchronous and blocks the calling thread until the UI thread runs the action.
		// Calling it while the UI thread waits on that caller deadlocks.
		if(aControl.InvokeRequired)
			{
			aControl.Invoke(aAction);
			}
		else
			{
			aAction();
			}
		}

		#endregion UI

		} // class Stuff
	} // namespace DrasaVex.CoreLib
