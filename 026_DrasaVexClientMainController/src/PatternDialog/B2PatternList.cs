using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate;
using DrasaVex.Client.Main.ViewModel.Parsing.B2W.Pattern;
using DrasaVex.Client.Main.ViewModel.Parsing.B2W.PatternGrid;
using DrasaVex.Client.Main.ViewModel.Parsing.B2W.PatternRow;
using DrasaVex.CoreLib.Xml;

namespace DrasaVex.Client.Main.Controller.PatternDialog
{
	/// <summary>
	/// Holds all pattern templates of every loaded report in three lists, one per kind. Each entry
	/// carries its ReportId, so one shared list serves all reports.
	/// </summary>
	public class B2PatternList
	{
		private static B2PatternList _instance;
		public static B2PatternList Instance
		{
			// Created lazily on first access, with no locking.
			get { return _instance ?? (_instance = new B2PatternList()); }
		}

		private readonly List<B2Pattern> _patternList;
		private readonly List<B2PatternGrid> _patternGridList;
		private readonly List<B2PatternRow> _patternRowList;

		public B2PatternList()
		{
			_patternList = new List<B2Pattern>();
			_patternGridList = new List<B2PatternGrid>();
			_patternRowList = new List<B2PatternRow>();
		}

		/// <summary>
		/// Загружает один шаблон. По соответствующим атрибутам определяет, что ему создать - B2Pattern, B2PatternGrid или B2PatternRow
		///     ВНИМАНИЕ! Для B2PatternGrid и B2PatternRow элемент item считается обязательным для корректной работы шаблона.
		/// </summary>
		/// <param name="types">Содержимое тега types или pattern</param>
		/// <param name="reportId"></param>
		public void AddPatternList(XElement types, string reportId)
		{
			if (types != null)
			{
				// Only direct "pattern" children are read here. Nested "types" blocks are handled
				// by the recursive call below, so a tree of any depth gets flattened into the
				// lists.
				foreach (XElement item in types.Elements("pattern"))
				{
					// The order of the checks matters. A pattern with a "table" element becomes a
					// grid even if its first item has a "key" attribute.
					if (item.HasElement("table")) //Шаблон таблицы
					{
						AddPatternGrid(new B2PatternGrid(item, reportId));
					}
					else if (item.Elements("item").FirstOrDefault().HasAttribute("key")) //Просто строка
					{
						AddPatternRow(new B2PatternRow(item, reportId));
					}
					else //Обычное подключение каких-либо проверок/вычислений
					{
						AddPattern(new B2Pattern(item, reportId));
					}

					// The nested "types" are loaded after the parent, so when the keys are equal
					// the parent wins the duplicate check.
					if (item.HasElement("types"))
					{
						AddPatternList(item.Element("types"), reportId);
					}
				}
			}
		}

		public void ClearPatterns(string reportId)
		{
			// Only simple patterns are removed. Grid and row templates of the report stay in their
			// lists.
			_patternList.RemoveAll(p => p.ReportId == reportId);
		}

		/// <summary>
		/// Добавляет шаблон, если его нет в списке
		/// </summary>
		public void AddPattern(B2Pattern form)
		{
			// An entry counts as a duplicate when the key is equal and either the report is the
			// same or the new pattern has an empty ReportId. So a pattern without a report is
			// skipped if any report already has that key.
			int cnt =
				Instance._patternList.Count(
					f => (f.ReportId == form.ReportId || string.IsNullOrEmpty(form.ReportId)) && f.Header.Key == form.Header.Key);

			if (cnt != 0)
				return;

			_patternList.Add(form);
		}

		/// <summary>
		/// Добавляет шаблон, если его нет в списке
		/// </summary>
		public void AddPatternGrid(B2PatternGrid form)
		{
			int cnt =
				Instance._patternGridList.Count(
					f => (f.ReportId == form.ReportId || string.IsNullOrEmpty(form.ReportId)) && f.Header.Key == form.Header.Key);
			if (cnt != 0)
				return;

			_patternGridList.Add(form);
		}

		/// <summary>
		/// Добавляет шаблон, если его нет в списке
		/// </summary>
		public void AddPatternRow(B2PatternRow form)
		{
			int cnt =
				Instance._patternRowList.Count(
					f => (f.ReportId == form.ReportId || string.IsNullOrEmpty(form.ReportId)) && f.Header.Key == form.Header.Key);
			if (cnt != 0)
				return;

			_patternRowList.Add(form);
		}

		/// <summary>
		/// Ищет шаблон по его коду ключа. Если такого шаблона не найдено, то возвращается null
		///		При передаче формулы осуществляет попытку распарсить шаблон
		/// </summary>
		/// <param name="reportId">Ид документа</param>
		/// <param name="keyPattern">Или ключ шаблона или формула, для вычисления ключа</param>
		/// <param name="bc">Объект калькулятора для вычисления ключа</param>
		public B2Pattern GetPattern(string reportId, string keyPattern, B2Calculate bc = null, string cell = null)
		{
			string key = keyPattern;
			// A "(" in the key marks it as a formula. It is then evaluated to get the real key,
			// for example keyPattern "F(x)" yields whatever bc.GetPattern returns for the given
			// cell.
			if (keyPattern.Contains("("))
			{
				if (bc == null)
					bc = B2Calculate.GetNewItem(reportId);

				//Попытка обработать ключ как формулу
				key = bc.GetPattern(keyPattern, cell);
			}

			// A null or empty reportId matches the key in any report, and the first match in load
			// order is returned.
			IEnumerable<B2Pattern> res =
				Instance._patternList.Where(
					f => (f.ReportId == reportId || string.IsNullOrEmpty(reportId)) && f.Header.Key == key);
			if (res.Any())
			{
				B2Pattern p = res.First();
				// For OnlyOne equal to "1", every item's Check expression is evaluated against the
				// cell's current value. "$Data" is replaced by that value and the result is stored
				// in CheckBool on the shared pattern object, so it changes for all callers.
				if(p.Header.OnlyOne=="1")
				{
					if (bc == null)
						bc = B2Calculate.GetNewItem(reportId);
					B2KeyBindingContainer bcontain = B2KeyBindingContainer.GetContainer(reportId);

					string data = bcontain.GetValue(cell);
					foreach (B2PatternItem i in p.Items)
					{
						if (!string.IsNullOrWhiteSpace(i.Check))
						{
							bool b = bc.Check(i.Check.Replace("$Data", data), cell);
							i.CheckBool = b;
						}
					}
				}
				return p;
			}
			return null;
		}

		/// <summary>
		/// Ищет шаблон по его коду ключа. Если такого шаблона не найдено, то возвращается null
		/// </summary>
		public B2PatternGrid GetPatternGrid(string reportId, string keyPattern)
		{
			string key = keyPattern;

			IEnumerable<B2PatternGrid> res =
				Instance._patternGridList.Where(
					f => (f.ReportId == reportId || string.IsNullOrEmpty(reportId)) && f.Header.Key == key);
			if (res.Any())
				return res.First();
			return null;
		}

		/// <summary>
		/// Ищет шаблон по его коду ключа. Если такого шаблона не найдено, то возвращается null
		/// </summary>
		public B2PatternRow GetPatternRow(string reportId, string keyPattern)
		{
			string key = keyPattern;

			IEnumerable<B2PatternRow> res =
				Instance._patternRowList.Where(
					f => (f.ReportId == reportId || string.IsNullOrEmpty(reportId)) && f.Header.Key == key);
			if (res.Any())
				return res.FirstOrDefault();
			return null;
		}

		/// <summary>
		/// Добавляет стандартные шаблоны
		///		Если шаблона нет в списке - добавляет.
		/// </summary>
		public void LoadStandartPattern()
		{
			//Инициализируем все стандартные шаблоны, чтобы иметь к ним доступ из расчетов
			if (GetPattern(null, "SF") == null)
				_patternList.Add(new B2Pattern(XElement.Parse("<pattern key=\"SF\" title=\"ФИО\" delimiter=\",\" note=\"Введите ФИО:\" width_scale=\"1\"> <item desc=\"Фамилия\" value_type=\"S\"/> <item desc=\"Имя\" value_type=\"S\"/> <item desc=\"Отчество\" value_type=\"S\"/></pattern>"), null));
		}

		/// <summary>
		/// These list getters return null rather than an empty list when the report has no
		/// patterns, and they match ReportId exactly with no empty-id wildcard.
		/// </summary>
		public List<B2PatternGrid> GetPatternsGrid(string reportId)
		{
			IEnumerable<B2PatternGrid> res = Instance._patternGridList.Where(f => f.ReportId == reportId);
			if (res.Any())
				return res.ToList();
			return null;
		}

		public List<B2Pattern> GetPatterns(string reportId)
		{
			IEnumerable<B2Pattern> res = Instance._patternList.Where(f => f.ReportId == reportId);
			if (res.Any())
				return res.ToList();
			return null;
		}

		public List<B2PatternRow> GetPatternsRow(string reportId)
		{
			IEnumerable<B2PatternRow> res = Instance._patternRowList.Where(f => f.ReportId == reportId);
			if (res.Any())
				return res.ToList();
			return null;
		}

		/// <summary>
		/// Unlike GetPattern, a null reportId here matches only patterns whose ReportId is also
		/// null.
		/// </summary>
		public bool IsPattern(string reportId, string keyPattern)
		{
			return _patternList.Any(a => a.ReportId == reportId && a.Header.Key == keyPattern);
		}

		public bool IsPatternGrid(string reportId, string keyPattern)
		{
			return _patternGridList.Any(a => a.ReportId == reportId && a.Header.Key == keyPattern);
		}

		public bool IsPatternRow(string reportId, string keyPattern)
		{
			return _patternRowList.Any(a => a.ReportId == reportId && a.Header.Key == keyPattern);
		}
	}
}
