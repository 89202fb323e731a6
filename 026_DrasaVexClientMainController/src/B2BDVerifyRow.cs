using System;
using System.Collections.Generic;
using System.Linq;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.BaseFunctions;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.Main.Controller.VerifyKS;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Domain.BigData.RowCell;

namespace DrasaVex.Client.Main.Controller
{
	namespace BigData.Verify
	{
		public partial class B2BDVerifyRow
		{
			//проверки 4.2.2(new 990)
			public List<string> Verify_Ino_42(int rowId, int rowNum)
			{
				List<string> l = new List<string>();
				_listOneRow = GetRow(rowId); //получение линейного массива проверяемой строки
				// An absent row or one with only blank cells produces no messages.
				if (_listOneRow.Count == 0 || _listOneRow.All(x => string.IsNullOrWhiteSpace(x.cellValue))) return l; //проверка на пустую/не существующую строку
				decimal sum1, sum2, sum3, sum4, sum5;
				string rowName = GetRowName(rowNum); //имя строки для лога

				#region создание структуры данных этой строки

				Dictionary<int, string> masValG42 = new Dictionary<int, string>();
				//  пробег по списку соответствия колонок
				//  если в текущей колонке строки есть значение, оно присваивается нужному элементу массива
				foreach (var i in B2BaseFunctions.ListConformity_42_990)
				{
					// Every mapped column gets a key, and a missing value becomes an empty string.
					// This lets the checks below index and call Length without null checks.
					masValG42[i.Key] = GetColValue(i.Value) ?? "";
				}

				#endregion

				#region большие проверки

				// 120 - В Р.4.2 в стр.010 \"Порядковый номер дохода\" обязателен к заполнению, если заполнен код дохода.
				if (_calc.Bp.Bf.IsExist42 && !string.IsNullOrWhiteSpace(masValG42[2]) && string.IsNullOrWhiteSpace(masValG42[1])) 
                {
                    l.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_42_990[1], "<120> - В Р.4.2  в стр.010 \"Порядковый номер дохода\" обязателен к заполнению", rowNum, 0, 0, ErrorLevelEnum.Error));
                }

				// 121 - Если в Р.4.2 значение в стр.014 равно 1, то значение гр.016 \"Номер ведомости банковского контроля\" обязательно к заполнению и должно содержать 22 символа .
				if (_calc.Bp.Bf.IsExist42 && masValG42[29] == "1" && masValG42[30].Length != 22)
				{
					l.Add(CreateRowLog(rowName, _grid,
						B2BaseFunctions.ListConformity_42_990[30],
						"<121> - Если в Р.4.2 значение в стр.014 равно 1, то значение гр.016 \"Номер ведомости банковского контроля\" обязательно к заполнению и должно содержать 22 символа.", rowNum, 0, 0, ErrorLevelEnum.Error));
				}

				// 122 - В Р.4.2 значение стр.030 \"Код дохода\" должно заполняться из Справочника и принимать значения: 10, 14-17, 19, 20, 22, 25, 27, 30, 34-38, 40 (в том числе и пустое значение)
				if (_calc.Bp.Bf.IsExist42 &&
				    !string.IsNullOrWhiteSpace(masValG42[2]) &&
				    string.IsNullOrWhiteSpace(B2DictionaryContainer.GetRefVal(dict_kvdox_4, masValG42[2], 0, 0))
				   )
				{
					l.Add(CreateRowLog(rowName, _grid,
						B2BaseFunctions.ListConformity_42_990[2],
						"<122> - В Р.4.2 значение стр.030 \"Код дохода\" должно заполняться из Справочника и принимать значения: 10, 14-17, 19, 20, 22, 25, 27, 30, 34-38, 40", rowNum, 0, 0,
						ErrorLevelEnum.Warning));
					
				}
				// 123 - В Р.4.2 в стр.040 \"Символ дохода\" должен содержать 5 символа и заполняться из Справочника.
				if (_calc.Bp.Bf.IsExist42 && !string.IsNullOrWhiteSpace(masValG42[2]) && !string.IsNullOrWhiteSpace(masValG42[3]) && masValG42[3].Length != 5)
				{
					l.Add(CreateRowLog(rowName, _grid,
						B2BaseFunctions.ListConformity_42_990[3],
						"<123> - В Р.4.2 в стр.040 \"Символ дохода\" должен содержать 5 символа и заполняться из Справочника",
						rowNum, 0, 0,
						ErrorLevelEnum.Error));
				} 

				// 124 - В Р.4.2 в стр.060 \"Код валюты выплаты дохода\" должен содержать 3 символа и заполняться из Справочника
				if (_calc.Bp.Bf.IsExist42 && !string.IsNullOrWhiteSpace(masValG42[2]) && masValG42[5].Length != 3)
				{
					l.Add(CreateRowLog(rowName, _grid,
						B2BaseFunctions.ListConformity_42_990[5],
						"<124> - В Р.4.2 в стр.060 \"Код валюты выплаты дохода\" должен содержать 3 символа и заполняться из Справочника",
						rowNum, 0, 0,
						ErrorLevelEnum.Error));
				} 

				// 125 - В Р.4.2 в стр.060 значение \"Дата выплаты дохода\" обязательно к заполнению
				if (_calc.Bp.Bf.IsExist42 && !string.IsNullOrWhiteSpace(masValG42[2]) && string.IsNullOrWhiteSpace(masValG42[6]))
				{
					l.Add(CreateRowLog(rowName, _grid,
						B2BaseFunctions.ListConformity_42_990[6],
						"<125> - В Р.4.2 в стр.060 значение \"Дата выплаты дохода\" обязательно к заполнению",
						rowNum, 0, 0,
						ErrorLevelEnum.Error));
				} 

				// 126 - В Р.4.2 в стр.070 значение \"Дата выплаты дохода\" должно быть меньше либо равно даты окончания отчетного периода
				DateTime payDate;
				if (_calc.Bp.Bf.IsExist42 &&	!string.IsNullOrWhiteSpace(masValG42[2]) &&
				    !string.IsNullOrWhiteSpace(masValG42[6]))
				{
					// A date that is filled but cannot be parsed is reported by the same warning
					// as a date past the period end.
					if (!DateTime.TryParse(masValG42[6], out payDate) || payDate > _rp.PeriodEnd)
					{
						l.Add(CreateRowLog(rowName, _grid,
							B2BaseFunctions.ListConformity_42_990[6],
							"<126> - В Р.4.2 в стр.070 значение \"Дата выплаты дохода\" должно быть меньше либо равно даты окончания отчетного периода",
							rowNum, 0, 0,
							ErrorLevelEnum.Warning));
					}
				}

				// 127 - с 2024 года значение \"Дата выплаты дохода\" не должно быть раньше начала отчетного периода
				if (_calc.Bp.Bf.IsExist42 && !string.IsNullOrWhiteSpace(masValG42[2]) &&
				    !string.IsNullOrWhiteSpace(masValG42[6]))
				{
					// Check 127 is split by the year of the period end. From 2024 the date is
					// compared with the period start, and up to 2023 with the period end.
					if (_rp.PeriodEnd.Year > 2023)
					{
						if (!DateTime.TryParse(masValG42[6], out payDate) || payDate < _rp.PeriodStart)
						{
							l.Add(CreateRowLog(rowName, _grid,
								B2BaseFunctions.ListConformity_42_990[6],
								"<127> - В Р.4.2 в стр.070 значение \"Дата выплаты дохода\" не должно быть раньше начала отчетного периода.",
								rowNum, 0, 0,
								ErrorLevelEnum.Warning));
						}
					}
				}

				// 127 - до 2024 года значение \"Дата выплаты дохода\" сравнивается с датой окончания отчетного периода
				if (_calc.Bp.Bf.IsExist42 && !string.IsNullOrWhiteSpace(masValG42[2]) &&
				    !string.IsNullOrWhiteSpace(masValG42[6]))
				{
					if (_rp.PeriodEnd.Year <= 2023)
					{
						// Up to 2023 this repeats the check 126 test, so a late or unparseable
						// date yields two warnings for the same cell.
						if (!DateTime.TryParse(masValG42[6], out payDate) || payDate > _rp.PeriodEnd)
						{
							l.Add(CreateRowLog(rowName, _grid,
								B2BaseFunctions.ListConformity_42_990[6],
								"<127> - В Р.4.2 значение стр.070 \"Дата выплаты дохода\" не должно быть раньше начала отчетного периода.",
								rowNum, 0, 0,
								ErrorLevelEnum.Warning));
						}
					}
				}

				// 133 - В Р.4.2 значение стр.050 Если доход выплачивается в валюте РФ, то сумма дохода Р.4.2 в стр.050 указывается в полных рублях.
				if (_calc.Bp.Bf.IsExist42 &&
				    _masRubList.Contains(masValG42[5]) &&
				    decimal.TryParse(masValG42[4], out sum1) &&
				    decimal.TryParse(masValG42[4], out sum3) &&
				    sum1 != Math.Round(sum3))
				{
					l.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_42_990[4], "<133> - Если доход выплачивается в валюте РФ, то сумма дохода Р.4.2 в стр.050 указывается в полных рублях.", rowNum, 0, 0, ErrorLevelEnum.Warning));
				}

				// 135 - В Р.4.2 Если доход выплачивается в валюте РФ, то стр.080 \"Официальный курс рубля на дату выплаты дохода\" не заполняется.
				if (_calc.Bp.Bf.IsExist42 &&
				    _masRubList.Contains(masValG42[5]) &&
				    masValG42[12] != "0.0000" &&
				    !string.IsNullOrWhiteSpace(masValG42[12]))
				{
					l.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_42_990[12], "<135> - Если доход выплачивается в валюте РФ, то стр.80 \"Официальный курс рубля на дату выплаты дохода\" не заполняется.", rowNum, 0, 0, ErrorLevelEnum.Warning));
				}

				// The sums are reset here because checks 133 and the parses above may have left
				// values in sum1 and sum3. The recalculation below must start from zero.
				sum5 = 0; //стр 050 в руб
				sum1 = 0; //стр 050
				sum3 = 0; //стр 080
				sum4 = 0; //стр.070
				sum2 = 0; //стр 090

				//перерасчет 050
				if (_masRubList.Contains(masValG42[5]))
				{
					// For rouble payments the expected line 090 is line 050 as entered, with no
					// rate applied. If it fails to parse, sum5 becomes 0.
					decimal.TryParse(masValG42[4], out sum5);
				}
				else
				{
					// если 070 не число, то делим на 1
					if (decimal.TryParse(masValG42[4], out sum1) && decimal.TryParse(masValG42[12], out sum3) &&
					    !decimal.TryParse(masValG42[27], out sum4))
					{
						// When the rate divisor from column 27 does not parse but the amount and
						// rate do, it falls back to 1, so an unfilled divisor is treated as a rate
						// per one unit of currency.
						sum4 = 1;
					}
					// с 2025 года всегда делим на 1
					if (_rp.PeriodEnd.Year >= 2025)
					{
						// From a period ending in 2025 onward, the divisor is forced to 1 whatever
						// column 27 holds, so the rouble amount is just amount times rate. For
						// example, 1000 at rate 92.5 gives 92500.
						sum4 = 1;
					}
					// A zero divisor is skipped, so sum5 stays 0 and any filled-in line 090 other
					// than 0 is flagged by check 142. This happens when the amount or rate fails
					// to parse and column 27 parses as 0.
					if (sum4 != 0)
					{
						// The result is rounded to whole roubles before the comparison, so line
						// 090 must hold the rounded value. For example, 10.5 at rate 3 with
						// divisor 1 gives 31.5, which rounds to 32 as RoundRuss rounds it.
						sum5 = B2BaseFunctions.RoundRuss(sum1 * sum3 / sum4, 0);
					}
				}

				// Runs even when the section is absent (no IsExist42 guard), and only when line
				// 090 parses as a number. An empty or non-numeric 090 is never compared.
				if (decimal.TryParse(masValG42[31], out sum2) && sum5 != sum2) //если 090 не совпала
				{
					l.Add(CreateRowLog(rowName, _grid, B2BaseFunctions.ListConformity_42_990[31], "<142> - в Р.4.2 стр.090 = стр.050 * стр.080.^Если доход в валюте РФ, то стр.090 = стр.050, округленной до целого значения", rowNum, 0, 0, ErrorLevelEnum.Warning));
				}

				// 128 - В Р.4.2 значение стр.100 \"Основание освобождения от исчисления и удержания налога\" должно содержать 1 символ и заполняться из Справочника
				if (_calc.Bp.Bf.IsExist42 && (string.IsNullOrWhiteSpace(masValG42[15]) || string.IsNullOrWhiteSpace(B2DictionaryContainer.GetRefVal(dict_knun_990, masValG42[15], 0, 0))))
				{
					l.Add(CreateRowLog(rowName, _grid,
						B2BaseFunctions.ListConformity_42_990[6],
						"<128> - В Р.4.2 значение стр.100 \"Основание освобождения от исчисления и удержания налога\" должно содержать 1 символ и заполняться из Справочника",
						rowNum, 0, 0,
						ErrorLevelEnum.Error));
				}

				// 129 - В Р.4.2 значение стр.100 значение \"Иное основание освобождения от исчисления и удержания налога\" не должно превышать 1000 символов
				if (_calc.Bp.Bf.IsExist42 && !string.IsNullOrWhiteSpace(masValG42[2]) && !string.IsNullOrWhiteSpace(masValG42[16]) && masValG42[16].Length > 1000)
				{
					l.Add(CreateRowLog(rowName, _grid,
						B2BaseFunctions.ListConformity_42_990[16],
						"<129> - В Р.4.2 значение стр.100 значение \"Иное основание освобождения от исчисления и удержания налога\" не должно превышать 1000 символов",
						rowNum, 0, 0,
						ErrorLevelEnum.Error));
				}

				#endregion

				return l;
			}
		}
	}
}
