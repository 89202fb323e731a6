using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Args;
using DrasaVex.Client.Main.Controller.Calculate.Context;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Controller.Calculate.Enums;
using DrasaVex.Client.Main.Controller.Calculate.List;
using DrasaVex.Core;
using DrasaVex.Domain;
using DrasaVex.Domain.BigData;
using DrasaVex.Domain.Document.Command;
using DrasaVex.Domain.Util;
using StandardReport = DrasaVex.Client.Main.Controller.StandardReport;

namespace DrasaVex.Client.Main.Controller.Calculate.BaseFunctions
{
	/// <summary>
	///     Функции для вычислений
	/// </summary>
	public partial class B2BaseFunctions
	{
		private readonly List<string[]> List_lz5_844 = new List<string[]> // Список кодов для формировани кодов форм 844 вторая форма
		{
			new[]
			{
				"01",
				"520000100002",
				"1"
			},
			new[]
			{
				"02",
				"520000200002",
				"1"
			},
			new[]
			{
				"03",
				"520000300002",
				"1"
			},
			new[]
			{
				"04",
				"520000400002",
				"1"
			},
			new[]
			{
				"05",
				"520000500002",
				"1"
			},
			new[]
			{
				"06",
				"520000600002",
				"1"
			},
			new[]
			{
				"07",
				"520000700002",
				"1"
			},
			new[]
			{
				"08",
				"520000800002",
				"1"
			},
			new[]
			{
				"09",
				"520000900002",
				"1"
			},
			new[]
			{
				"10",
				"520001000002",
				"1"
			},
			new[]
			{
				"11",
				"520001100002",
				"1"
			},
			new[]
			{
				"12",
				"520001200002",
				"1"
			},
			new[]
			{
				"13",
				"520001300002",
				"1"
			},
			new[]
			{
				"14",
				"520001400002",
				"1"
			},
			new[]
			{
				"15",
				"520001500002",
				"1"
			},
			new[]
			{
				"16",
				"520001600002",
				"1"
			},
			new[]
			{
				"17",
				"520001700002",
				"1"
			},
			new[]
			{
				"18",
				"520001800002",
				"1"
			},
			new[]
			{
				"19",
				"520001900002",
				"1"
			},
			new[]
			{
				"20",
				"520002000002",
				"1"
			},
			new[]
			{
				"21",
				"520002100002",
				"1"
			},
			new[]
			{
				"22",
				"520002200002",
				"1"
			},
			new[]
			{
				"23",
				"520002300002",
				"1"
			},
			new[]
			{
				"24",
				"520002400002",
				"1"
			},
			new[]
			{
				"25",
				"520002500002",
				"1"
			},
			new[]
			{
				"26",
				"520002600002",
				"1"
			},
			new[]
			{
				"27",
				"520002700002",
				"1"
			},
			new[]
			{
				"28",
				"520002800002",
				"1"
			}
		};

		private readonly List<TwoString> List_Dublicate_Part_3_844 //3-я клетка 2-й части дубликат
			= new List<TwoString>
			{
				new TwoString("1", "1"),
				new TwoString("2", "2"),
				new TwoString("3", "3"),
				new TwoString("4", "4"),
				new TwoString("5", "5"),
				new TwoString("6", "6"),
				new TwoString("7", "7"),
				new TwoString("8", "8"),
				new TwoString("9", "9"),
				new TwoString("10", "10"),
				new TwoString("11", "11"),
				new TwoString("12", "12"),
				new TwoString("13", "13"),
				new TwoString("15", "15"),
				new TwoString("16", "16"),
				new TwoString("17", "17"),
				new TwoString("18", "18"),
				new TwoString("19", "19"),
				new TwoString("20", "20"),
				new TwoString("21", "21"),
				new TwoString("28", "22"),
				new TwoString("14", "")
			};

		private readonly List<TwoString> List_Dublicate_Part_31_844 // Дубликат - Вторая форма здесь - последняя строка - 35 - у нее кода нет, только текст
			= new List<TwoString>
			{
				new TwoString("1", "1"),
				new TwoString("2", "2"),
				new TwoString("3", "3"),
				new TwoString("4", "4"),
				new TwoString("5", "5"),
				new TwoString("6", "6"),
				new TwoString("7", "7"),
				new TwoString("8", "8"),
				new TwoString("9", "9"),
				new TwoString("10", "10"),
				new TwoString("11", "11"),
				new TwoString("12", "12"),
				new TwoString("13", "13"),
				new TwoString("14", "14"),
				new TwoString("15", "15"),
				new TwoString("16", "16"),
				new TwoString("17", "17"),
				new TwoString("18", "18"),
				new TwoString("19", "19"),
				new TwoString("20", "20"),
				new TwoString("21", "21"),
				new TwoString("22", "22"),
				new TwoString("23", "23"),
				new TwoString("24", "24"),
				new TwoString("25", "25"),
				new TwoString("26", "26"),
				new TwoString("27", "27"),
				new TwoString("28", "28"),
				new TwoString("29", "29"),
				new TwoString("30", "30"),
				new TwoString("35", "")
			};

		private readonly List<string[]> List_lz5_990_1 = new List<string[]> // Список кодов для формировани кодов форм 990 1-я таблица, первая форма
			// здесь - некоторые строки таблицы - в формате КБК
		{
			new[]
			{
				"01",
				"520000100002",
				"1", "1"
			},
			new[]
			{
				"02",
				"52000020002",
				"1", "1"
			},
			new[]
			{
				"03",
				"520000300002",
				"1", "1"
			},
			new[]
			{
				"04",
				"520000400002",
				"1", "1"
			},
			new[]
			{
				"05",
				"520000500002",
				"1", "1"
			},
			new[]
			{
				"06",
				"520000600002",
				"1", "1"
			},
			new[]
			{
				"07",
				"520000700002",
				"1", "1"
			},
			new[]
			{
				"08",
				"520000800002",
				"1", "1"
			},
			new[]
			{
				"09",
				"520000900002",
				"1", "1"
			},
			new[]
			{
				"10",
				"520001000002",
				"1", "1"
			},
			new[]
			{
				"11",
				"520001100002",
				"1", "1"
			},
			new[]
			{
				"12",
				"520001200002",
				"1", "1"
			},
			new[]
			{
				"13",
				"520001300002",
				"1", "1"
			},
			new[]
			{
				"14",
				"520001400002",
				"1", "1"
			},
			new[]
			{
				"15",
				"520001500002",
				"1", "1"
			},
			new[]
			{
				"16",
				"520001600002",
				"1", "1"
			},
			new[]
			{
				"17",
				"520001700002",
				"1", "1"
			},
			new[]
			{
				"18",
				"520001800002",
				"1", "1"
			},
			new[]
			{
				"19",
				"52000190002",
				"1", "1"
			},
			new[]
			{
				"20",
				"520002000002",
				"1", "1"
			},
			new[]
			{
				"21",
				"520002100002",
				"1", "1"
			},
			new[]
			{
				"22",
				"520002200002",
				"1", "1"
			},
			new[]
			{
				"23",
				"520002300002",
				"1", "1"
			},
			new[]
			{
				"24",
				"520002400002",
				"1", "1"
			},
			new[]
			{
				"25",
				"520002500002",
				"1", "1"
			},
			new[]
			{
				"26",
				"520002600002",
				"1", "1"
			},
			new[]
			{
				"27",
				"520002700002",
				"1", "1"
			},
			new[]
			{
				"28",
				"520002800002",
				"1", "1"
			},
			new[]
			{
				"29",
				"520002900002",
				"1", "1"
			},
			new[]
			{
				"30",
				"520003000002",
				"1", "1"
			},
			new[]
			{
				"31",
				"520003100002",
				"1", "1"
			},
			new[]
			{
				"32",
				"520003200002",
				"1", "1"
			},
			new[]
			{
				"33",
				"520003300002",
				"1", "1"
			},
			new[]
			{
				"34",
				"520003400002",
				"1", "1"
			},
			new[]
			{
				"35",
				"520003500002",
				"1", "1"
			},
			new[]
			{
				"36",
				"520003600002",
				"1", "1"
			},
			new[]
			{
				"37",
				"520003700002",
				"1", "1"
			},
			new[]
			{
				"38",
				"520003800002",
				"1", "1"
			},
			new[]
			{
				"39",
				"520003900002",
				"1", "1"
			},
			new[]
			{
				"40",
				"520004000002",
				"1", "1"
			}
		};

		private readonly List<string[]> List_lz5_990_2 = new List<string[]> // Список кодов для формировани кодов форм 990 2-я таблица, первая форма
		{
			new[]
			{
				"01",
				"530000100002",
				"1", "1"
			},
			new[]
			{
				"02",
				"530000200002",
				"1", "1"
			},
			new[]
			{
				"03",
				"530000300002",
				"1", "1"
			},
			new[]
			{
				"04",
				"530000400002",
				"1", "1"
			},
			new[]
			{
				"05",
				"530000500002",
				"1", "1"
			},
			new[]
			{
				"06",
				"530000600002",
				"1", "1"
			},
			new[]
			{
				"07",
				"530000700002",
				"1", "1"
			},
			new[]
			{
				"08",
				"530000800002",
				"1", "1"
			},
			new[]
			{
				"09",
				"530000900002",
				"1", "1"
			},
			new[]
			{
				"10",
				"530001000002",
				"1", "1"
			},
			new[]
			{
				"11",
				"530001100002",
				"1", "1"
			},
			new[]
			{
				"12",
				"530001200002",
				"1", "1"
			},
			new[]
			{
				"13",
				"530001300002",
				"1", "1"
			},
			new[]
			{
				"530001400004",
				"530001400002",
				"1", "1"
			},
			new[]
			{
				"530001500004",
				"530001500002",
				"1", "1"
			},
			new[]
			{
				"530001600004",
				"530001600002",
				"1", "1"
			},
			new[]
			{
				"530001700004",
				"530001700002",
				"1", "1"
			},
			new[]
			{
				"530001800004",
				"530001800002",
				"1", "1"
			},
			new[]
			{
				"530001900004",
				"530001900002",
				"1", "1"
			},
			new[]
			{
				"530002000004",
				"530002000002",
				"1", "1"
			},
			new[]
			{
				"530002100004",
				"530002100002",
				"1", "1"
			},
			new[]
			{
				"530002200004",
				"530002200002",
				"1", "1"
			},
			new[]
			{
				"530002300004",
				"530002300002",
				"1", "1"
			},
			new[]
			{
				"530002400004",
				"530002400002",
				"1", "1"
			},
			new[]
			{
				"530002500004",
				"530002500002",
				"1", "1"
			},
			new[]
			{
				"530002600004",
				"530002600002",
				"1", "1"
			},
			new[]
			{
				"530002700004",
				"530002700002",
				"1", "1"
			},
			new[]
			{
				"530002800004",
				"530002800002",
				"1", "1"
			},
			new[]
			{
				"530002900004",
				"530002900002",
				"1", "1"
			},
			new[]
			{
				"530003000004",
				"530003000002",
				"1", "1"
			},
			new[]
			{
				"530003100004",
				"530003100002",
				"1", "1"
			},
			new[]
			{
				"530003200004",
				"530003200002",
				"1", "1"
			},
			new[]
			{
				"530003300004",
				"530003300002",
				"1", "1"
			},
			new[]
			{
				"530003400004",
				"530003400002",
				"1", "1"
			},
			new[]
			{
				"530003500004",
				"530003500002",
				"1", "1"
			},
			new[]
			{
				"530003600004",
				"530003600002",
				"1", "1"
			},
			new[]
			{
				"530003700004",
				"530003700002",
				"1", "1"
			},
			new[]
			{
				"530003800004",
				"530003800002",
				"1", "1"
			},
			new[]
			{
				"530003900004",
				"530003900002",
				"1", "1"
			},
			new[]
			{
				"530004000004",
				"530004000002",
				"1", "1"
			}
		};

		private readonly List<string[]> List_lz5_1078_1 = new List<string[]> // Список кодов для формировани кодов форм 1078 1-я таблица, первая форма
		{
			new[]
			{
				"01",
				"520000100002",
				"1", "1"
			},
			new[]
			{
				"02",
				"52000020002",
				"1", "1"
			},
			new[]
			{
				"03",
				"520000300002",
				"1", "1"
			},
			new[]
			{
				"04",
				"520000400002",
				"1", "1"
			},
			new[]
			{
				"05",
				"520000500002",
				"1", "1"
			},
			new[]
			{
				"06",
				"520000600002",
				"1", "1"
			},
			new[]
			{
				"07",
				"520000700002",
				"1", "1"
			},
			new[]
			{
				"08",
				"520000800002",
				"1", "1"
			},
			new[]
			{
				"09",
				"520000900002",
				"1", "1"
			},
			new[]
			{
				"10",
				"520001000002",
				"1", "1"
			},
			new[]
			{
				"11",
				"520001100002",
				"1", "1"
			},
			new[]
			{
				"12",
				"520001200002",
				"1", "1"
			},
			new[]
			{
				"13",
				"520001300002",
				"1", "1"
			},
			new[]
			{
				"14",
				"520001400002",
				"1", "1"
			},
			new[]
			{
				"15",
				"520001500002",
				"1", "1"
			},
			new[]
			{
				"16",
				"520001600002",
				"1", "1"
			},
			new[]
			{
				"17",
				"520001700002",
				"1", "1"
			},
			new[]
			{
				"18",
				"520001800002",
				"1", "1"
			},
			new[]
			{
				"19",
				"52000190002",
				"1", "1"
			},
			new[]
			{
				"20",
				"520002000002",
				"1", "1"
			},
			new[]
			{
				"21",
				"520002100002",
				"1", "1"
			},
			new[]
			{
				"22",
				"520002200002",
				"1", "1"
			},
			new[]
			{
				"23",
				"520002300002",
				"1", "1"
			},
			new[]
			{
				"24",
				"520002400002",
				"1", "1"
			},
			new[]
			{
				"25",
				"520002500002",
				"1", "1"
			},
			new[]
			{
				"26",
				"520002600002",
				"1", "1"
			},
			new[]
			{
				"27",
				"520002700002",
				"1", "1"
			},
			new[]
			{
				"28",
				"520002800002",
				"1", "1"
			},
			new[]
			{
				"29",
				"520002900002",
				"1", "1"
			},
			new[]
			{
				"30",
				"520003000002",
				"1", "1"
			},
			new[]
			{
				"31",
				"520003100002",
				"1", "1"
			},
			new[]
			{
				"32",
				"520003200002",
				"1", "1"
			},
			new[]
			{
				"33",
				"520003300002",
				"1", "1"
			},
			new[]
			{
				"34",
				"520003400002",
				"1", "1"
			},
			new[]
			{
				"35",
				"520003500002",
				"1", "1"
			},
			new[]
			{
				"36",
				"520003600002",
				"1", "1"
			},
			new[]
			{
				"37",
				"520003700002",
				"1", "1"
			},
			new[]
			{
				"38",
				"520003800002",
				"1", "1"
			},
			new[]
			{
				"39",
				"520003900002",
				"1", "1"
			},
			new[]
			{
				"40",
				"520004000002",
				"1", "1"
			},
			new[]
			{
				"41",
				"520004100002",
				"1", "1"
			},
			new[]
			{
				"43",
				"520004200002",
				"1", "1"
			}
		};

		/// <summary>
		///     Контешт на мапливание кбк
		/// </summary>
		private readonly Dictionary<string, string> _cashKBK = new Dictionary<string, string>();

		/// <summary>
		///     Кешин предыдущих документов
		/// </summary>
		private bool? _ifExistPrev = null;

		/// <summary>
		///     Конструктор
		/// </summary>
		/// <param name="repPar"></param>
		/// <param name="parent"></param>
		/// <param name="cell"></param>
		/// <param name="cl"></param>
		public B2BaseFunctions(StandardReport.ReportParams repPar, B2Parsing parent, string cell, B2CalculateContextList cl)
		{
			_reportId = repPar.ReportId;
			// Without a given context list, the shared one for this report is fetched.
			if (cl == null)
			{
				Cl = B2CalculateContextList.GetItem(repPar.ReportId, repPar);
			}
			else
			{
				Cl = cl;
			}
			Kb = B2KeyBindingContainer.GetContainer(repPar.ReportId, -1, repPar.MainTemplate);
			Dc = B2DynamicContainer.Instance;
			Parent = parent;
			Cell = cell;
			RepPar = repPar;
		}

		/// <summary>
		///     Очистка кеша кбк ( типа код формы - кбк ( тип ) ). Если ставить ключ по параметрам,
		///     то не хватит памяти ( мапы огромной будут )
		/// </summary>
		public void ClearCashKBK()
		{
			// Clears the cache of form code to КБК mappings.
			_cashKBK.Clear();
		}

		/// <summary>
		///     Получить код nn_xxx для замены динамики. Метод вызывается при вычислении на клиенте
		/// </summary>
		/// <param name="isSheet">Для листа/страницы (без разделения по очередности)</param>
		/// <param name="isOrder">Учитывать разделение по очередности</param>
		/// <returns>Возвращает nn_xxx</returns>
		public string Get_nn_xxx(bool isSheet = true, bool isOrder = true)
		{
			var s = "";
			if (isSheet)
			{
				// Order numbers take priority over the sheet number only when the first entry has
				// a value.
				if (isOrder && _orderNums != null && _orderNums[0].HasValue)
				{
					s = _orderNums[0].Value.ToString();
				}
				else
				{
					s = _numSheet.ToString();
				}
				// The sheet part is at least 2 digits ("3" becomes "03"), the row part at least 3
				// ("7" becomes "007"); longer values are kept whole.
				if (s.Length < 2)
				{
					s = s.PadLeft(2, '0');
				}
			}
			else
			{
				if (isOrder && _orderNums != null && _orderNums[1].HasValue)
				{
					s = _orderNums[1].Value.ToString();
				}
				else
				{
					s = _numRow.ToString();
				}
				if (s.Length < 3)
				{
					s = s.PadLeft(3, '0');
				}
			}
			return s;
		}

		/// <summary>
		///     Проверка, является ли значение датой.
		/// </summary>
		/// <param name="val">Значение, которое нужно проверить.</param>
		/// <returns>Возвращает True, если val является датой, иначе - False.</returns>
		public bool IsDate(string val)
		{
			DateTime dt;
			// Only the exact dd.MM.yyyy pattern is accepted, so "1.2.2020" fails.
			return DateTime.TryParseExact(val, "dd.MM.yyyy", B2Culture.ClientCulture, DateTimeStyles.None, out dt);
		}

		/// <summary>
		///     Проверка, является ли значение ячекой. ( Цифровым )
		/// </summary>
		/// <param name="val">Значение, которое нужно проверить.</param>
		/// <returns>Возвращает True, если val является ячейкой, иначе - False.</returns>
		public bool IsCellKey(string val)
		{
			// NN and XXX are swapped for digits before the check, so dynamic keys also count as
			// cell keys; the length is tested first. A null val throws.
			return val.Length == CellKey.KeyLengthOld && val.ToUpper().Replace("NN", "00").Replace("XXX", "00").All(Char.IsDigit);
		}

		/// <summary>
		///     Проверка, является ли значение объектом типа List
		/// </summary>
		/// <param name="val">Значение, которое нужно проверить</param>
		/// <returns>Возвращает True, если val является объектом типа List, иначе - False</returns>
		public bool IsList(object val)
		{
			// A value is a list if it is a B2List, a nested object name, or the name of a context
			// item whose type is List.
			if (val is B2List ||
				!(val == null) && val.ToString().StartsWith("Nobject_") ||
				!(val == null) && Cl.GetContext(val.ToString()) != null && Cl.GetContext(val.ToString()).ValueType == FunctionTypeEnum.List)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		///     Получение значения
		/// </summary>
		/// <param name="val"></param>
		/// <param name="isCalculate"></param>
		/// <returns></returns>
		public string GetVal2(B2Arg val, bool isCalculate = true)
		{
			return GetVal(val.ArgVal, isCalculate, val.ArgType);
		}

		/// <summary>
		///     Получение значения
		/// </summary>
		/// <param name="val">параметр получения значения</param>
		/// <param name="isCalculate"></param>
		/// <param name="argType"></param>
		/// <returns></returns>
		public string GetVal(string val, bool isCalculate = true, ArgTypeEnum argType = ArgTypeEnum.All)
		{
			if (string.IsNullOrWhiteSpace(val))
			{
				return null;
			}
			if (val.StartsWith("#"))
			{
				val = val.Trim(new[] { '#' }).Trim(new[] { '\'' });
			}
			else
			{
				val = val.Trim(new[] { '#' }).Trim(new[] { '\'' });
			}
			// Keys with a "-" or "--" prefix and all digits point at a cell of an earlier
			// document: "--" and "-" choose which document SearchDocumentCommand looks up.
			if (val.StartsWith("--") ||
				val.StartsWith("-"))
			{
				if (val.Replace("-", "").All(Char.IsDigit))
				{
					// The length allows for one or two leading dashes in front of an old-length
					// cell key.
					if (val.Length == CellKey.KeyLengthOld + 1 ||
						val.Length == CellKey.KeyLengthOld + 2)
					{
						if (argType != ArgTypeEnum.CalcFunction &&
							argType != ArgTypeEnum.CalcCell)
						{
							{
								var keyNew = "";
								var date = "";
								if (
									!SearchDocumentCommand.Execute(RepPar.DocId, RepPar.ReportStreamId, RepPar.PeriodId, RepPar.DocFormId,
											(val.StartsWith("--") ? "--;" : "-;") + Cl.GetContextItemValue("PERIODBEGIN"), ref date, ref keyNew,
											RepPar.TaxPayerId))
								{
									// If no earlier document is found, the value is null rather
									// than the literal key.
									return null;
								}
								return
									DocKeyCommand.Execute(keyNew,
										CellKey.ConvertCellNumber_Calc(val.Replace("-", ""), _numSheet, _numRow));
							}
						}
					}
				}
			}
			// Only old-length numeric keys, with NN/XXX placeholders, are resolved through the key
			// bindings; anything else is treated as a literal value.
			string s = val.Length == CellKey.KeyLengthOld && val.Replace("NN", "00").Replace("XXX", "00").All(Char.IsDigit) &&
				argType != ArgTypeEnum.CalcFunction
				? Kb.GetValue(Kb.GetDynamicKey(val, Cell, OrderNums, _numSheet, _numRow))
				: val;
			// A function placeholder is computed only when isCalculate is true; otherwise the
			// placeholder text is returned.
			if (isCalculate && !string.IsNullOrWhiteSpace(s) && s.StartsWith("Nfunction_"))
			{
				s = Parent.GetOrCalculateFunctionValue(s);
			}
			// A "$" name is looked up in the context; a list value leaves s unchanged, and a
			// missing value gives an empty string.
			if ((val ?? "").StartsWith("$"))
			{
				var objVal = Cl.GetContextItemValue(val);
				if (!(objVal is B2List))
				{
					s = (objVal ?? "").ToString();
				}
			}
			if (!string.IsNullOrEmpty(s))
			{
				// A bare NN or XXX resolves to the sheet or row number, or to the order number
				// when OrderNums is set.
				if (s.ToUpper() == "NN")
				{
					s = OrderNums == null ? _numSheet.ToString() : OrderNums[0].ToString();
				}
				else if (s.ToUpper() == "XXX")
				{
					s = OrderNums == null ? _numRow.ToString() : OrderNums[1].ToString();
				}
			}
			return s;
		}

		/// <summary>
		///     Получение типа B2List - тип поля или динамический объект
		/// </summary>
		/// <param name="code">кодовой флаг</param>
		/// <returns></returns>
		public B2List GetList(string code)
		{
			// Spaces, quotes, '#' and '$' are stripped before lookup; an empty name yields a new
			// empty list, not null.
			code = code.Trim('$', '#', ' ', '\'');
			if (string.IsNullOrWhiteSpace(code))
			{
				return new B2List();
			}
			if (code.ToUpper() == "ListOfrLicenses".ToUpper())
			{
				return (B2List)ListOfrLicenses("");
			}
			if (code.StartsWith("Nfunction_"))
			{
				code = Parent.GetOrCalculateFunctionValue(code);
			}
			// A "Nobject_" name that is missing from the dictionary throws KeyNotFoundException;
			// the cast throws if the context item is not a B2List.
			var obj = (B2List)(code.Length >= 8 && code.Substring(0, 8) == "Nobject_"
				? Parent.NestedObjectsDictionary[code]
				: Cl.GetContextItemValue(code));
			return obj;
		}

		/// <summary>
		///     Получение типа object - dataset, ячейка или динамический объект
		/// </summary>
		/// <param name="code">кодовой флаг</param>
		/// <returns></returns>
		public object GetAllValue(string code, bool isCalculate = true, ArgTypeEnum artType = ArgTypeEnum.All)
		{
			code = code.Trim('#', '$');
			if (code.Length >= 8 && code.Substring(0, 8) == "Nobject_")
			{
				return Parent.NestedObjectsDictionary[code];
			}
			// A context item takes priority; only when it is null is the name resolved as a cell
			// or plain value.
			return Cl.GetContextItemValue(code) ?? GetVal(code, isCalculate, artType);
		}

		/// <summary>
		///     Получение аргументов для дальнейших вычислений из строки
		/// </summary>
		/// <param name="arg">строка аргументов</param>
		/// <param name="maskCalculate">маска для вычислений</param>
		/// <param name="replaceValueCell"></param>
		/// <returns></returns>
		public B2ListArg GetArgs(string arg, string maskCalculate = null, bool replaceValueCell = true)
		{
			if (arg.StartsWith("("))
			{
				arg = arg.Trim(new[] { '(' }).Trim(new[] { ')' });
			}
			var arr = arg.Split(';');
			var args = new B2ListArg(arr.Select(s => new B2Arg(s, ArgTypeEnum.All))
				.ToList());
			for (var i = 0; i < args.Count(); i++)
			{
				// With no mask every argument is a candidate for function calculation; with a mask
				// only positions marked '1' are, and positions past the mask's end are not.
				if ((string.IsNullOrWhiteSpace(maskCalculate)) ||
					((maskCalculate.Length > i) && (maskCalculate[i] == '1')))
				{
					if (!string.IsNullOrWhiteSpace(args[i]) && args[i].StartsWith("Nfunction_"))
					{
						args.ReplaceArg(new B2Arg(Parent.GetOrCalculateFunctionValue(args[i]),
							ArgTypeEnum.CalcFunction), i);
						// A calculated function value keeps the result as is and skips the cell
						// resolution below.
						continue;
					}
				}

				// With replaceValueCell, every argument is resolved through GetVal without
				// calculating functions and is marked CalcFunction, so later GetVal calls take it
				// as a literal.
				args.ReplaceArg(
					new B2Arg(
						replaceValueCell
							? GetVal(args[i], false, args[(short)i].ArgType)
							: (!args[i].StartsWith("#")
								? args[i].Trim('\'').Trim('#').Trim()
								: args[i].Trim('\'').Trim('#')),
						replaceValueCell ? ArgTypeEnum.CalcFunction : args[(short)i].ArgType), i);
			}
			// Records the resolved arguments, separated by " / ", in Parameters.
			Parameters = String.Join(" / ", args);
			return args;
		}

		/// <summary>
		///     Заменить пустые значения в аргументе на 0
		/// </summary>
		/// <param name="arg">Аргумент для вычислений, содержащий индексы значений</param>
		/// <param name="indexArg">Индексы значений, которые нужно заменить на 0</param>
		public void ReplaceToZero(B2ListArg arg, List<Int32> indexArg)
		{
			foreach (var i in indexArg)
			{
				// Only blank entries at the given indexes become "0"; an index past the end of arg
				// is not guarded here.
				if (String.IsNullOrWhiteSpace(arg[i]))
				{
					arg[i] = "0";
				}
			}
		}

		/// <summary>
		///     Является ли значение элементом переданного в аргументе списка
		/// </summary>
		/// <param name="value">Значение, которое нужно проверить</param>
		/// <param name="list">Строка - код наименования списка, которое нужно проверить или динамический объект типа B2List</param>
		/// <returns>True, если value значение является элементом list</returns>
		public bool CompareValueAndList(string value, string list)
		{
			if (string.IsNullOrEmpty(value))
			{
				return false;
			}
			var l = GetList(list);
			if ((l == null) ||
				(!l.Rows.Any()))
			{
				return false;
			}
			// Only the first row of the list is searched, and the match is exact and
			// case-sensitive.
			return l.Rows[0].Cells.Any(c => value == c.Value);
		}

		/// <summary>
		///     Формирование списка ячеек или же списка ячеек в формате КБК
		/// </summary>
		/// <param name="arg"></param>
		/// <returns></returns>
		public static string ExtractList(string arg)
		{
			if (string.IsNullOrWhiteSpace(arg))
			{
				return arg;
			}
			var nulLists = new List<string>
			{
				string.Empty,
				"/",
				"-",
				"--"
			};
			var filterLst = arg.Split(';').ToList();
			var ind = 0;
			foreach (var filter in filterLst.ToList())
			{
				if (!String.IsNullOrWhiteSpace(filter))
				{
					var filterAm = filter.Split('/').ToList();
					// Only entries of exactly four '/'-separated parts whose first part, without
					// '#', is empty, "/", "-" or "--" are expanded; all other entries pass through
					// unchanged in place.
					if (filterAm.Count() == 4)
					{
						if (nulLists.Contains(filterAm[0].Trim('#')))
						{
							filterLst[ind] = ExtractArg(filterAm);
						}
					}
				}
				// The index advances for every entry, blank ones too, so replacements land at the
				// same position in the joined result.
				ind += 1;
			}
			return String.Join(";", filterLst);
		}

		/// <summary>
		///     Разбор аргумента с параметрами формирования кодов из таблиц. При получении аргумента пользователь может указывать строки, столбцы, секции
		///     которые будут включаться в запрос. Разделяются в формате 34;55;1 или 33.1;25.2;1 для секций. 1 - указывает на то, то возвращается список ячеек, 2 -
		///     в формате КБК. В результате формируется список значений, разделенный точкой с запятой. Внутри разбора также происходить дублирование строки.
		///     Предполагалось, что алгоритм будет использоваться для формирования кодов из таблиц ФОРМКОДОВ, а затем для создания
		///     обычной динамики из таблиц строк, столбцов, секций. В общем был создан поскольку трудоемко создавать динамику для
		///     формы, которую не особо и используют. Но пользователям на портале должна быть возможность указывать элементы таблицы,
		///     которые нужно просчитать, а остальные пропустить. Пример формирования кода #AllKBKType2034_lz5_(35-88).(1;1-4;1) - то есть
		///     таблица 1-го листа кбк, 35-88 строки по первому параметру, 1-4 - столцы по второму параметру, 1 - передаем полные параметры
		///     ( с кбк ). Так но использовались форматы кодов форм.
		/// </summary>
		/// <param name="args"></param>
		/// <returns></returns>
		public static string ExtractArg(List<string> args)
		{
			var code = args[0];
			var dicNums = new Dictionary<Int16, List<string>>();
			dicNums[1] = new List<string>();
			dicNums[2] = new List<string>();
			dicNums[3] = new List<string>();
			Int16 z = 1;
			// Exactly three range groups are read after the code prefix; fewer than four elements
			// in args throws.
			foreach (var arg in args.GetRange(1, 3))
			{
				foreach (var np in arg.Split(','))
				{
					// A part like "35-38" expands inclusively to 35, 36, 37, 38; Convert.ToInt16
					// throws on non-numeric bounds or on values above 32767. A start greater than
					// the end adds nothing.
					if (np.Contains("-"))
					{
						var i = Convert.ToInt16(np.Split('-')[0]);
						while (i <= Convert.ToInt16(np.Split('-')[1]))
						{
							dicNums[z].Add(i.ToString());
							i += 1;
						}
					}
					else
					{
						dicNums[z].Add(np);
					}
				}
				z++;
			}
			// Produces the cartesian product of groups 1, 2 and 3, in that nesting order, so the
			// last group varies fastest in the output.
			foreach (var aNum in dicNums[1])
			{
				foreach (var lNum in dicNums[2])
				{
					foreach (var mos in dicNums[3])
					{
						if (code.EndsWith(";"))
						{
							code += args[0];
						}
						// First group becomes 4 digits: "5" gives "0500", "33.1" gives "3301".
						if (!aNum.Contains("."))
						{
							code += aNum.PadLeft(2, '0') + "00";
						}
						else
						{
							var aArr = aNum.Split('.');
							code += aArr[0].PadLeft(2, '0') + aArr[1].PadLeft(2, '0');
						}
						// Second group becomes 6 digits: "4" gives "004000", "25.2" gives
						// "025002".
						if (!lNum.Contains("."))
						{
							code += lNum.PadLeft(3, '0') + "000";
						}
						else
						{
							var lArr = lNum.Split('.');
							code += lArr[0].PadLeft(3, '0') + lArr[1].PadLeft(3, '0');
						}
						// Third group becomes 2 digits; each code is the prefix plus 12 digits and
						// ends with ';'. Example: prefix "-", groups 1/2/1 gives "-0100002000" +
						// "01".
						code += mos.PadLeft(2, '0') + ";";
					}
				}
			}
			// Trims the trailing separator; an empty group yields just the prefix.
			return code.Trim(';');
		}

		/// <summary>
		///     Округление с явным указанием округления до 4-5
		/// </summary>
		/// <param name="val"></param>
		/// <param name="precision"></param>
		/// <returns></returns>
		public static decimal RoundRuss(decimal val, double precision = 0)
		{
			// Math.Pow works in double, so precision should be a small non-negative whole number;
			// 10^2 converts exactly to 100M.
			var powVal = Convert.ToDecimal(Math.Pow(10, precision));
			// Half-up rounding via Floor(x*10^p + 0.5); example: 2.345 with precision 2 gives
			// Floor(234.5+0.5)=235, so 2.35. For negatives it rounds toward +infinity on ties:
			// -2.5 with precision 0 gives Floor(-2.0) = -2.
			var resDecimal = Math.Floor(val * powVal + 0.5M) / powVal;
			return Convert.ToDecimal(resDecimal);
		}

		/// <summary>
		///     Анализ латинских букв
		/// </summary>
		/// <param name="line"></param>
		/// <returns></returns>
		public static bool IsLatSymbol(string line)
		{
			return (line ?? "").Any(l => MassLat.Contains(l));
		}

		/// <summary>
		///     Анализ кириллических букв
		/// </summary>
		/// <param name="line"></param>
		/// <returns></returns>
		public static bool IsCyrSymbol(string line)
		{
			return (line ?? "").Any(l => MassCyr.Contains(l));
		}

		/// <summary>
		///     Нормализация даты в соответствии с текущим форматом
		/// </summary>
		/// <param name="dat"></param>
		/// <returns></returns>
		public static string NormalizedDate(string dat)
		{
			var ret = "";
			var arrDev = new[]
			{
				'.',
				'-',
				'/',
				'\\',
				'='
			};
			if (string.IsNullOrWhiteSpace(dat))
			{
				return dat;
			}
			// Any of the listed separators becomes the client culture's date separator; other
			// characters are kept as they are.
			foreach (var c in dat.ToCharArray())
			{
				if (arrDev.Contains(c))
				{
					ret += B2Culture.ClientCulture.DateTimeFormat.DateSeparator;
				}
				else
				{
					ret += c;
				}
			}
			return ret;
		}

		/// <summary>
		///     Нормализация формата даты в соответствии с текущей локалью
		/// </summary>
		/// <param name="dat"></param>
		/// <returns></returns>
		public static string NormalizedDateFormat(string dat)
		{
			var ret = "";
			var arrDev = new[]
			{
				'.',
				'-',
				'/',
				'\\',
				'='
			};
			var arrDecData = new[]
			{
				'm',
				'Y',
				'D',
				'м',
				'М',
				'д',
				'Д',
				'Г',
				'г'
			};
			var arrDecData2 = new[]
			{
				'M',
				'y',
				'd',
				'M',
				'M',
				'd',
				'd',
				'y',
				'y'
			};

			// Date-pattern letters, Latin or Cyrillic, map to .NET format letters; for example
			// "ДД-ММ-ГГГГ" becomes "dd.MM.yyyy" when the separator is '.'. A null dat throws.
			foreach (var c in dat.ToCharArray())
			{
				if (arrDev.Contains(c))
				{
					ret += B2Culture.ClientCulture.DateTimeFormat.DateSeparator;
				}
				else if (arrDecData.Contains(c))
				{
					// The two letter arrays are paired by index, so they must stay the same length
					// and in the same order.
					ret += arrDecData2[arrDecData.ToList().FindIndex(c2 => c2 == c)];
				}
				else
				{
					ret += c;
				}
			}
			return ret;
		}

		/// <summary>
		///     Чек ИНН на основе крц
		/// </summary>
		/// <param name="inn"></param>
		/// <returns></returns>
		public static bool InnCrcValidate(string inn)
		{
			// Nine weights for the first nine characters of a 10-character value; the tenth
			// character is the check digit.
			var n11 = new[] // числа для проерки ИНН из 10 цифр
			{
				2,
				4,
				10,
				3,
				5,
				9,
				4,
				6,
				8
			};
			// Ten weights over the first ten characters of a 12-character value give the check
			// digit compared with position 10.
			var n12 = new[] // числа для проерки ИНН из 12 цифр
			{
				7,
				2,
				4,
				10,
				3,
				5,
				9,
				4,
				6,
				8
			};
			var n13 = new[] // числа для проерки ИНН из 12 цифр
			{
				3,
				7,
				2,
				4,
				10,
				3,
				5,
				9,
				4,
				6,
				8
			};
			// Only lengths 10 and 12 are checked; any other length, including empty, returns
			// false, and so does any character other than 0-9. A null inn throws.
			if (inn.Any(c => c < '0' || c > '9'))
				return false;
			if (inn.Length == 10)
			{
				// Проверяем ИНН из 10 цифр
				var checkSum11 = 0M; // сумма для вычисления контрольного разряда ИНН из 10 цифр
				for (var i = 0; i < n11.Length; i++)
				{
					// Each character is parsed as a digit; non-digits were refused above.
					checkSum11 += n11[i] * int.Parse(inn[i].ToString());
				}
				// Check digit is the weighted sum mod 11, then mod 10, so a remainder of 10
				// becomes digit 0.
				var checkCifr11 = checkSum11 % 11 % 10; // контрольный разряд ИНН из 10 разрядов
				return checkCifr11.ToString() == inn[9].ToString();
			}
			if (inn.Length == 12)
			{
				// Проверяем ИНН из 12 цифр
				var checkSum12 = 0M; // сумма для вычисления первого контрольного разряда ИНН из 12 цифр
				for (var i = 0; i < n12.Length; i++)
				{
					checkSum12 += n12[i] * int.Parse(inn[i].ToString());
				}
				var checkCifr12 = checkSum12 % 11 % 10; // первый контрольный разряд ИНН из 12 разрядов
				checkSum12 = 0;
				// The second check digit uses the 11 weights over the first eleven characters, so
				// it includes the first check digit at position 10.
				for (var i = 0; i < n13.Length; i++)
				{
					checkSum12 += n13[i] * int.Parse(inn[i].ToString());
				}
				var checkCifr13 = checkSum12 % 11 % 10; // второй контрольный разряд ИНН из 12 разрядов
				// Both check digits must match for a 12-character value to pass.
				var ret12 = checkCifr12.ToString() == inn[10].ToString() &&
							checkCifr13.ToString() == inn[11].ToString();
				return ret12;
			}
			return false;
		}
	}
}
