/*
 * Exposes one document slot's form data as the strings and structs an export writer needs, reading
 * each value by a 12-digit cell code. Header values are read once from static cells with
 * getStaticRowCellValue. Repeating tables are walked by first asking getDynamicRowsIndexes (or
 * getDynamicPagesIndexes) for row or page indexes and then reading each column with
 * getDynaRowCellValue. The correction number НомКорр picks which of two parallel code families is
 * read: 04/05-prefixed codes for a correction, 02/03-prefixed codes otherwise. Several results are
 * cached in fields on first access, so later reads from the same instance reuse those first values
 * instead of rereading the slot.
 */
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Data624
{
	/// <summary>
	/// Adds no state of its own beyond lazily filled caches; everything else is read through the
	/// ExportData helpers and the slot passed to the base constructor.
	/// </summary>
	public class ExportData624 : ExportData
	{
		public ExportData624(DrasaVex.Client.Main.Common.Records.DocSlot aSlot, ExportingParams aExpParams)
			: base(aSlot, aExpParams)
		{
		}

		/// <summary>
		/// Fixed value: the same version string is returned whatever the slot contains.
		/// </summary>
		public override string ВерсФорм
		{
			get { return "5.01"; }
		}

		/// <summary>
		/// Read on every access with no caching, unlike the reorganization properties below.
		/// </summary>
		public string ПоМесту
		{
			get { return getStaticRowCellValue("600061000002"); }
		}

		/// <summary>
		/// Cache for ФормРеорг; after the first non-empty read it holds at most one character.
		/// </summary>
		private string _формРеорг;

		/// <summary>
		/// Recomputed on every access, so a change in the slot's period or in the override cell is
		/// seen on the next read.
		/// </summary>
		public string Период
		{
			get { return DocumentPeriod(); }
		}

		/// <summary>
		/// Builds a two-character period code: a fixed override when a flag cell is set, otherwise
		/// a value derived from the end month of the slot's period. Any other period level yields
		/// an empty string. slot.Period.EndDate is a nullable value read through .Value, so a Year
		/// or Quarter period with no end date throws InvalidOperationException rather than
		/// returning "".
		/// </summary>
		private string DocumentPeriod()
		{
			// The flag cell takes priority over the period level; only the exact string "1"
			// triggers it, so "01" or " 1" fall through to the month-based code.
			if ("1".Equals(getStaticRowCellValue("600000600002")))
				return "50";

			int num;
			// Only Year and Quarter are handled; any other level breaks out of the switch and
			// reaches the empty-string return.
			switch (slot.Period.Level)
			{
				case DrasaVex.Domain.Enums.PeriodType.Year:
					// Month 12 gives 34 + 12 = 46, so the year case produces 35 through 46.
					// PadLeft(2, '0') never changes those two-digit values.
					num = 34 + slot.Period.EndDate.Value.Month; // 35 for month 01
					return num.ToString().PadLeft(2, '0');
				case DrasaVex.Domain.Enums.PeriodType.Quarter:
					// Integer division maps the end month to 1..4. Month 3: 3 / 4 = 0, giving 1
					// and "21". Month 6: 6 / 4 = 1, giving 2 and "31". Month 9: 9 / 4 = 2, giving
					// 3 and "33". Month 12: 12 / 4 = 3, giving 4 and "34".
					num = 1 + slot.Period.EndDate.Value.Month / 4;
					switch (num)
					{
						case 1:
							return "21";
						case 2:
							return "31";
						case 3:
							return "33";
						case 4:
							return "34";
					}
					break;
			}
			// Reached for period levels other than Year and Quarter; callers get "" rather than
			// null.
			return "";
		}

		/// <summary>
		/// Returns only the first non-blank character of the reorganization cell, or the raw null
		/// or empty value when the cell is blank. Example: a cell of "  12" is trimmed to "12" and
		/// then cut to "1".
		/// </summary>
		public string ФормРеорг
		{
			get
			{
				// The cell is reread as long as the cache is null or empty, so a blank cell is
				// looked up again on every access.
				if (string.IsNullOrEmpty(_формРеорг))
					_формРеорг = getStaticRowCellValue("600000700002");

				// Trim comes before Substring so that leading spaces are not taken as the single
				// character. The second emptiness check guards Substring(0, 1), which would throw
				// on a string that trimmed down to "".
				if (!string.IsNullOrEmpty(_формРеорг))
					_формРеорг = _формРеорг.Trim();
				if (!string.IsNullOrEmpty(_формРеорг))
					_формРеорг = _формРеорг.Substring(0, 1);

				return _формРеорг;
			}
		}

		/// <summary>
		/// Cache for РеоргИННЮЛ; like the other reorganization caches it is only kept once
		/// non-empty.
		/// </summary>
		private string _реоргИННЮЛ;

		public string РеоргИННЮЛ
		{
			get
			{
				// A blank cell is reread on each access; once a non-empty value is cached, later
				// changes to the slot are not seen.
				if (string.IsNullOrEmpty(_реоргИННЮЛ))
					_реоргИННЮЛ = getStaticRowCellValue("600000800002");
				return _реоргИННЮЛ;
			}
		}

		private string _реоргКПП;

		public string РеоргКПП
		{
			get
			{
				// Same caching rule as РеоргИННЮЛ: reread while null or empty, then frozen.
				if (string.IsNullOrEmpty(_реоргКПП))
					_реоргКПП = getStaticRowCellValue("600000900002");
				return _реоргКПП;
			}
		}

		/// <summary>
		/// Single static cell read on every access, not cached.
		/// </summary>
		public string СумНалПУ_ОКТМО
		{
			get { return getStaticRowCellValue("700000200002"); }
		}

		/// <summary>
		/// Cache of row indexes for the 700000500000 table; once assigned, even an empty sequence
		/// is kept and not requested again.
		/// </summary>
		private IEnumerable<int> _индексыСумНалПУКод;

		/// <summary>
		/// Virtual so a derived export can supply a different set of row indexes. enumСумНалПУКод
		/// reads rows only through this property.
		/// </summary>
		protected virtual IEnumerable<int> ИндексыСумНалПУКод
		{
			get
			{
				if (_индексыСумНалПУКод == null)
				{
					_индексыСумНалПУКод = getDynamicRowsIndexes("700000500000");
				}
				return _индексыСумНалПУКод;
			}
		}

		/// <summary>
		/// One row of the 700000500000 table. The three fields are filled from its columns 2, 3 and
		/// 4 in constructor order, so swapping arguments silently swaps fields.
		/// </summary>
		public struct structСумНалПУКод
		{
			public string КБК, СрокУпл, НалПУ;

			public structСумНалПУКод(string КБК, string СрокУпл, string НалПУ)
			{
				this.КБК = КБК;
				this.СрокУпл = СрокУпл;
				this.НалПУ = НалПУ;
			}
		}

		/// <summary>
		/// Iterator: nothing is read until enumeration starts, and each row's three cells are read
		/// as that row is yielded. An empty index set yields nothing.
		/// </summary>
		public IEnumerable<structСумНалПУКод> enumСумНалПУКод()
		{
			structСумНалПУКод item;
			foreach (var i in ИндексыСумНалПУКод)
			{
				item = new structСумНалПУКод(getDynaRowCellValue("700000500002", i),
																		 getDynaRowCellValue("700000500003", i),
																		 getDynaRowCellValue("700000500004", i));
				yield return item;
			}
		}

		/// <summary>
		/// Cache of row indexes for the 010000200000 table, filled on the first enumeration of
		/// enumНалВыплДохКод.
		/// </summary>
		private IEnumerable<int> индексыНалВыплДохКод;

		/// <summary>
		/// One row of the 010000200000 table, with fields taken from its columns 1 to 5 in
		/// declaration order.
		/// </summary>
		public struct structНалВыплДохКод
		{
			public string КодДох, СумНачПер, СумУплПред, СумУплКв, СумУплНеПер;

			public structНалВыплДохКод(string КодДох, string СумНачПер, string СумУплПред, string СумУплКв, string СумУплНеПер)
			{
				this.КодДох = КодДох;
				this.СумНачПер = СумНачПер;
				this.СумУплПред = СумУплПред;
				this.СумУплКв = СумУплКв;
				this.СумУплНеПер = СумУплНеПер;
			}
		}

		public IEnumerable<structНалВыплДохКод> enumНалВыплДохКод()
		{
			structНалВыплДохКод item;
			// Because this check runs inside the iterator, the index cache is filled only when
			// enumeration begins, not when the method is called.
			if (индексыНалВыплДохКод == null)
			{
				индексыНалВыплДохКод = getDynamicRowsIndexes("010000200000");
			}
			foreach (var i in индексыНалВыплДохКод)
			{
				item = new structНалВыплДохКод(getDynaRowCellValue("010000200001", i),
																		 getDynaRowCellValue("010000200002", i),
																		 getDynaRowCellValue("010000200003", i),
																		 getDynaRowCellValue("010000200004", i),
																		 getDynaRowCellValue("010000200005", i));
				yield return item;
			}
		}

		/// <summary>
		/// Any НомКорр other than exactly "0", including null or "", counts as a correction and
		/// switches every section reader below to the 04/05 code family.
		/// </summary>
		private bool isCorrection
		{
			get { return !"0".Equals(НомКорр); }
		}

		private const string H020000000000 = "020000000000";
		private const string H040000000000 = "040000000000";

		/// <summary>
		/// Page-section code for the income calculation section: 04… in a correction, 02…
		/// otherwise.
		/// </summary>
		private string КодРаздела3
		{
			get { return isCorrection ? H040000000000 : H020000000000; }
		}

		/// <summary>
		/// Iterator over page indexes of the section chosen by КодРаздела3. isCorrection is
		/// evaluated when enumeration starts, not when the method is called.
		/// </summary>
		public IEnumerable<int> enumIndexesРасчВыплДох()
		{
			foreach (var pgIndex in getDynamicPagesIndexes(КодРаздела3))
				yield return pgIndex;
		}

		private const string H040000400003 = "040000400003";
		private const string H020000400003 = "020000400003";

		/// <summary>
		/// Reads the unique number from one page of the section that enumIndexesРасчВыплДох
		/// enumerates. The index passed in should come from that enumeration so that the page and
		/// the code family match.
		/// </summary>
		public string getРасчВыплДох_НомерУник(int index)
		{
			string Код = isCorrection ? H040000400003 : H020000400003;
			return getStaticRowCellValue(Код, index);
		}

		/// <summary>
		/// Recipient details for one page of the income calculation section.
		/// </summary>
		public struct structСвИоПолучДох
		{
			public string ПрПолучДох;
			public string НаимРус;
			public string НаимЛат;
			public string СтрРег;
			public string АдрИнОрг;
			public string КодНПРег;
			public string ДатаДок;
			public string НомДок;
			public string ОКСМ;
		}

		/// <summary>
		/// Both branches fill the same fields from cells whose codes differ only in the 04/02
		/// prefix. The column codes are not in field order (АдрИнОрг uses 0008 and СтрРег uses
		/// 0009), so an edit to one branch must be mirrored in the other.
		/// </summary>
		public structСвИоПолучДох getСвИоПолучДох(int pgIndex)
		{
			if (isCorrection)
				return new structСвИоПолучДох()
				{
					ПрПолучДох = getStaticRowCellValue("040000600003", pgIndex),
					НаимРус = getStaticRowCellValue("040000700003", pgIndex),
					НаимЛат = getStaticRowCellValue("040001600003", pgIndex),
					СтрРег = getStaticRowCellValue("040000900003", pgIndex),
					АдрИнОрг = getStaticRowCellValue("040000800003", pgIndex),
					КодНПРег = getStaticRowCellValue("040001000003", pgIndex),
					ДатаДок = getStaticRowCellValue("040001300003", pgIndex),
					НомДок = getStaticRowCellValue("040001400003", pgIndex),
					ОКСМ = getStaticRowCellValue("040001200003", pgIndex)
				};
			return new structСвИоПолучДох()
			{
				ПрПолучДох = getStaticRowCellValue("020000600003", pgIndex),
				НаимРус = getStaticRowCellValue("020000700003", pgIndex),
				НаимЛат = getStaticRowCellValue("020001600003", pgIndex),
				СтрРег = getStaticRowCellValue("020000900003", pgIndex),
				АдрИнОрг = getStaticRowCellValue("020000800003", pgIndex),
				КодНПРег = getStaticRowCellValue("020001000003", pgIndex),
				ДатаДок = getStaticRowCellValue("020001300003", pgIndex),
				НомДок = getStaticRowCellValue("020001400003", pgIndex),
				ОКСМ = getStaticRowCellValue("020001200003", pgIndex)
			};
		}

		/// <summary>
		/// Per-page cache of income row indexes, created on first use by getИндексыДохРасчНал.
		/// </summary>
		private Dictionary<int, IEnumerable<int>> dictДохРасчНал;

		/// <summary>
		/// Returns the cached row indexes for a page, or null when none are stored. Null tells
		/// enumДохРасчНал to ask the slot directly.
		/// </summary>
		private IEnumerable<int> getИндексыДохРасчНал(int idx)
		{
			if (dictДохРасчНал == null)
				dictДохРасчНал = new Dictionary<int, IEnumerable<int>>();

			IEnumerable<int> list = null;
			if (dictДохРасчНал.TryGetValue(idx, out list))
				return list;

			return null;
		}

		/// <summary>
		/// Table code for the income rows inside a page. It repeats the isCorrection test inline,
		/// so both must stay in agreement.
		/// </summary>
		private string КодЯчейкиСведенияОДоходах
		{
			get { return !"0".Equals(НомКорр) ? "040002200000" : "020002200000"; }
		}

		/// <summary>
		/// Column codes 01 to 19 of the correction income table. The matching H0200022000xx
		/// constants below are their counterparts for the non-correction table, in the same order.
		/// </summary>
		private const string H040002200001 = "040002200001";
		private const string H040002200002 = "040002200002";
		private const string H040002200003 = "040002200003";
		private const string H040002200004 = "040002200004";
		private const string H040002200005 = "040002200005";
		private const string H040002200006 = "040002200006";
		private const string H040002200007 = "040002200007";
		private const string H040002200008 = "040002200008";
		private const string H040002200009 = "040002200009";
		private const string H040002200010 = "040002200010";
		private const string H040002200011 = "040002200011";
		private const string H040002200012 = "040002200012";
		private const string H040002200013 = "040002200013";
		private const string H040002200014 = "040002200014";
		private const string H040002200015 = "040002200015";
		private const string H040002200016 = "040002200016";
		private const string H040002200017 = "040002200017";
		private const string H040002200018 = "040002200018";
		private const string H040002200019 = "040002200019";

		private const string H020002200001 = "020002200001";
		private const string H020002200002 = "020002200002";
		private const string H020002200003 = "020002200003";
		private const string H020002200004 = "020002200004";
		private const string H020002200005 = "020002200005";
		private const string H020002200006 = "020002200006";
		private const string H020002200007 = "020002200007";
		private const string H020002200008 = "020002200008";
		private const string H020002200009 = "020002200009";
		private const string H020002200010 = "020002200010";
		private const string H020002200011 = "020002200011";
		private const string H020002200012 = "020002200012";
		private const string H020002200013 = "020002200013";
		private const string H020002200014 = "020002200014";
		private const string H020002200015 = "020002200015";
		private const string H020002200016 = "020002200016";
		private const string H020002200017 = "020002200017";
		private const string H020002200018 = "020002200018";
		private const string H020002200019 = "020002200019";

		/// <summary>
		/// One income row; the fields correspond one to one with table columns 01 to 19 in
		/// declaration order.
		/// </summary>
		public struct structДохРасчНал
		{
			public string НомерДох;
			public string КодДох;
			public string СимвДох;
			public string СумДохДоНал;
			public string Валюта;
			public string ДатаВыплДох;
			public string СтавкаНал;
			public string ДатаИсчислНА;
			public string СумНалРЕПО;
			public string СумНалог;
			public string СрокУплБюдж;
			public string КурсПрчислБюдж;
			public string ДатаПрчислБюдж;
			public string СумНалогР;
			public string КодПравДох;
			public string ОснПонСтав;
			public string НаимОрг;
			public string ИННЮЛ;
			public string КПП;
		}

		/// <summary>
		/// Iterator over the income rows of one page. pgNum is both the key for the cached index
		/// lookup and the page argument for every cell read.
		/// </summary>
		public IEnumerable<structДохРасчНал> enumДохРасчНал(int pgNum)
		{
			structДохРасчНал item;
			IEnumerable<int> idx = getИндексыДохРасчНал(pgNum);
			// Falls back to the slot's own row indexes for this page when no cached list exists.
			// This value is not stored back into dictДохРасчНал.
			if (idx == null)
				idx = getDynamicRowsIndexes(КодЯчейкиСведенияОДоходах, pgNum);
			foreach (var i in idx)
			{
				// isCorrection is re-evaluated for each row, but both branches fill the same 19
				// fields from the same column numbers with only the prefix differing.
				if (isCorrection)
				{
					item = new structДохРасчНал()
					{
						НомерДох = getDynaRowCellValue(H040002200001, i, pgNum),
						КодДох = getDynaRowCellValue(H040002200002, i, pgNum),
						СимвДох = getDynaRowCellValue(H040002200003, i, pgNum),
						СумДохДоНал = getDynaRowCellValue(H040002200004, i, pgNum),
						Валюта = getDynaRowCellValue(H040002200005, i, pgNum),
						ДатаВыплДох = getDynaRowCellValue(H040002200006, i, pgNum),
						СтавкаНал = getDynaRowCellValue(H040002200007, i, pgNum),
						ДатаИсчислНА = getDynaRowCellValue(H040002200008, i, pgNum),
						СумНалРЕПО = getDynaRowCellValue(H040002200009, i, pgNum),
						СумНалог = getDynaRowCellValue(H040002200010, i, pgNum),
						СрокУплБюдж = getDynaRowCellValue(H040002200011, i, pgNum),
						КурсПрчислБюдж = getDynaRowCellValue(H040002200012, i, pgNum),
						ДатаПрчислБюдж = getDynaRowCellValue(H040002200013, i, pgNum),
						СумНалогР = getDynaRowCellValue(H040002200014, i, pgNum),
						КодПравДох = getDynaRowCellValue(H040002200015, i, pgNum),
						ОснПонСтав = getDynaRowCellValue(H040002200016, i, pgNum),
						НаимОрг = getDynaRowCellValue(H040002200017, i, pgNum),
						ИННЮЛ = getDynaRowCellValue(H040002200018, i, pgNum),
						КПП = getDynaRowCellValue(H040002200019, i, pgNum)
					};
				}
				else
				{
					item = new structДохРасчНал()
					{
						НомерДох = getDynaRowCellValue(H020002200001, i, pgNum),
						КодДох = getDynaRowCellValue(H020002200002, i, pgNum),
						СимвДох = getDynaRowCellValue(H020002200003, i, pgNum),
						СумДохДоНал = getDynaRowCellValue(H020002200004, i, pgNum),
						Валюта = getDynaRowCellValue(H020002200005, i, pgNum),
						ДатаВыплДох = getDynaRowCellValue(H020002200006, i, pgNum),
						СтавкаНал = getDynaRowCellValue(H020002200007, i, pgNum),
						ДатаИсчислНА = getDynaRowCellValue(H020002200008, i, pgNum),
						СумНалРЕПО = getDynaRowCellValue(H020002200009, i, pgNum),
						СумНалог = getDynaRowCellValue(H020002200010, i, pgNum),
						СрокУплБюдж = getDynaRowCellValue(H020002200011, i, pgNum),
						КурсПрчислБюдж = getDynaRowCellValue(H020002200012, i, pgNum),
						ДатаПрчислБюдж = getDynaRowCellValue(H020002200013, i, pgNum),
						СумНалогР = getDynaRowCellValue(H020002200014, i, pgNum),
						КодПравДох = getDynaRowCellValue(H020002200015, i, pgNum),
						ОснПонСтав = getDynaRowCellValue(H020002200016, i, pgNum),
						НаимОрг = getDynaRowCellValue(H020002200017, i, pgNum),
						ИННЮЛ = getDynaRowCellValue(H020002200018, i, pgNum),
						КПП = getDynaRowCellValue(H020002200019, i, pgNum)
					};
				}
				yield return item;
			}
		}

		/// <summary>
		/// Notice date and number; activeСобщНалНО is true only when both are non-empty.
		/// </summary>
		public struct structСобщНалНО
		{
			public string ДатаСобщ;
			public string НомСобщ;

			public bool activeСобщНалНО()
			{
				return (!string.IsNullOrEmpty(ДатаСобщ) && !string.IsNullOrEmpty(НомСобщ));
			}
		}

		/// <summary>
		/// Document details; all three fields must be non-empty for activeДокПдтвМН to return true.
		/// </summary>
		public struct structДокПдтвМН
		{
			public string ДатаДок;
			public string НомДок;
			public string ОКСМ;

			public bool activeДокПдтвМН()
			{
				return (!string.IsNullOrEmpty(ДатаДок) && !string.IsNullOrEmpty(НомДок) && !string.IsNullOrEmpty(ОКСМ));
			}
		}
		public struct structСведЮЛ
		{
			public string НаимОрг;
			public string СтрРег;
			public string ИННЮЛ;
			public string КПП;
			public string КодНПРег;
			public string АдрОргЗаРФ;
			public string СведЮЛ_Тлф;

			/// <summary>
			/// Only the name and registration country are tested; ИННЮЛ, КПП and the other fields
			/// may still be empty when this returns true.
			/// </summary>
			public bool activeСведЮЛ()
			{
				return (!string.IsNullOrEmpty(НаимОрг) && !string.IsNullOrEmpty(СтрРег));
			}
		}

		public struct structФИО
		{
			public string Фамилия;
			public string Имя;
			public string Отчество;
		}

		public struct structУдЛичнФЛ
		{
			public string КодВидДок;
			public string СерНомДок;
			public string ДатаДок;
		}

		public struct structАдрРФ
		{
			public string Индекс;

			public string КодРегион;

			public string Район;

			public string Город;

			public string НаселПункт;

			public string Улица;

			public string Дом;

			public string Корпус;

			public string Кварт;
		}

		public struct structАдрМЖРФ
		{
			public string ПризАдр;

			public structАдрРФ АдрРФ;
		}

		public struct structАдрМЖИн
		{
			public string ОКСМ;

			public string АдрИн;
		}

		public struct structСведФЛ
		{
			public string Пол;
			public string ДатаРожд;
			public string Гражд;
			public string МестоРожд;
			public string КодНПИн;
			public string ИННФЛ;
			public string СведФЛ_Тлф;
			public structФИО ФИО;
			public structУдЛичнФЛ УдЛичнФЛ;
			public structАдрМЖРФ АдрМЖРФ;
			public structАдрМЖИн АдрМЖИн;

			/// <summary>
			/// Only sex, birth date, citizenship and birthplace are tested. The nested ФИО,
			/// identity document and address structs do not affect the result.
			/// </summary>
			public bool activeСведФЛ()
			{
				return (!string.IsNullOrEmpty(Пол) && !string.IsNullOrEmpty(ДатаРожд)
					&& !string.IsNullOrEmpty(Гражд) && !string.IsNullOrEmpty(МестоРожд));
			}
		}

		/// <summary>
		/// One row of the persons-entitled-to-income table. УникНомер and ПорядкНомДох are the keys
		/// that getСвЛицПравДох matches against.
		/// </summary>
		public struct structСвЛицПравДох
		{
			public string УникНомер;
			public string ПорядкНомДох;
			public string КодПрЛиц;

			public structСобщНалНО СобщНалНО;
			public structДокПдтвМН ДокПдтвМН;
			public structСведЮЛ СведЮЛ;
			public structСведФЛ СведФЛ;
		}

		/// <summary>
		/// Full materialized list of rows, built on first access by createСвЛицПравДох.
		/// </summary>
		private IEnumerable<structСвЛицПравДох> _СвЛицПравДох;

		/// <summary>
		/// Builds the list once; the correction choice in force at that first access fixes which
		/// table (05… or 03…) is read for the rest of this instance's life.
		/// </summary>
		protected IEnumerable<structСвЛицПравДох> enumСвЛицПравДох
		{
			get
			{
				if (_СвЛицПравДох == null)
					_СвЛицПравДох = createСвЛицПравДох();
				return _СвЛицПравДох;
			}
		}

		/// <summary>
		/// Returns null, not an empty sequence, when either key is null or empty, so callers must
		/// check for null before enumerating. Otherwise every row matching both keys is returned,
		/// duplicates included, and the filter runs lazily over the cached list.
		/// </summary>
		public IEnumerable<structСвЛицПравДох> getСвЛицПравДох(string НомерУник, string ПорядкНомДох)
		{
			if (string.IsNullOrEmpty(НомерУник) || string.IsNullOrEmpty(ПорядкНомДох))
				return null;
			// string.Equals compares ordinally and case-sensitively, so " 1" or "01" does not
			// match "1".
			return enumСвЛицПравДох.Where(w => НомерУник.Equals(w.УникНомер)
																				&& ПорядкНомДох.Equals(w.ПорядкНомДох));
		}

		/// <summary>
		/// Reads every cell of every row immediately into a List, unlike the lazy iterators above.
		/// This is why the result can be cached and filtered repeatedly without going back to the
		/// slot.
		/// </summary>
		private IEnumerable<structСвЛицПравДох> createСвЛицПравДох()
		{
			IList<structСвЛицПравДох> items = new List<structСвЛицПравДох>();
			if (isCorrection)
			{
				// pgIndex here is a row index of the 050000100000 table and is passed as the row
				// argument of getDynaRowCellValue, with no page argument. Column 40 feeds
				// СведФЛ_Тлф, 16 to 18 feed ФИО, and column 38 comes before 39 in the foreign
				// address, so the numbering does not follow field order.
				foreach (var pgIndex in getDynamicRowsIndexes("050000100000"))
				{
					items.Add(new structСвЛицПравДох()
					{
						УникНомер = getDynaRowCellValue("050000100001", pgIndex),
						ПорядкНомДох = getDynaRowCellValue("050000100002", pgIndex),
						КодПрЛиц = getDynaRowCellValue("050000100003", pgIndex),

						СобщНалНО = new structСобщНалНО()
						{
							ДатаСобщ = getDynaRowCellValue("050000100004", pgIndex),
							НомСобщ = getDynaRowCellValue("050000100005", pgIndex)
						},

						ДокПдтвМН = new structДокПдтвМН()
						{
							ДатаДок = getDynaRowCellValue("050000100006", pgIndex),
							НомДок = getDynaRowCellValue("050000100007", pgIndex),
							ОКСМ = getDynaRowCellValue("050000100008", pgIndex),
						},

						СведЮЛ = new structСведЮЛ()
						{
							НаимОрг = getDynaRowCellValue("050000100009", pgIndex),
							СтрРег = getDynaRowCellValue("050000100010", pgIndex),
							ИННЮЛ = getDynaRowCellValue("050000100011", pgIndex),
							КПП = getDynaRowCellValue("050000100012", pgIndex),
							КодНПРег = getDynaRowCellValue("050000100013", pgIndex),
							АдрОргЗаРФ = getDynaRowCellValue("050000100014", pgIndex),
							СведЮЛ_Тлф = getDynaRowCellValue("050000100015", pgIndex),
						},

						СведФЛ = new structСведФЛ()
						{
							Пол = getDynaRowCellValue("050000100019", pgIndex),
							ДатаРожд = getDynaRowCellValue("050000100020", pgIndex),
							Гражд = getDynaRowCellValue("050000100021", pgIndex),
							МестоРожд = getDynaRowCellValue("050000100022", pgIndex),
							КодНПИн = getDynaRowCellValue("050000100023", pgIndex),
							ИННФЛ = getDynaRowCellValue("050000100024", pgIndex),
							СведФЛ_Тлф = getDynaRowCellValue("050000100040", pgIndex),

							ФИО = new structФИО()
							{
								Фамилия = getDynaRowCellValue("050000100016", pgIndex),
								Имя = getDynaRowCellValue("050000100017", pgIndex),
								Отчество = getDynaRowCellValue("050000100018", pgIndex)
							},

							УдЛичнФЛ = new structУдЛичнФЛ()
							{
								КодВидДок = getDynaRowCellValue("050000100025", pgIndex),
								СерНомДок = getDynaRowCellValue("050000100026", pgIndex),
								ДатаДок = getDynaRowCellValue("050000100027", pgIndex)
							},

							АдрМЖРФ = new structАдрМЖРФ()
							{
								ПризАдр = getDynaRowCellValue("050000100028", pgIndex),
								АдрРФ = new structАдрРФ()
								{
									Индекс = getDynaRowCellValue("050000100029", pgIndex),
									КодРегион = getDynaRowCellValue("050000100030", pgIndex),
									Район = getDynaRowCellValue("050000100031", pgIndex),
									Город = getDynaRowCellValue("050000100032", pgIndex),
									НаселПункт = getDynaRowCellValue("050000100033", pgIndex),
									Улица = getDynaRowCellValue("050000100034", pgIndex),
									Дом = getDynaRowCellValue("050000100035", pgIndex),
									Корпус = getDynaRowCellValue("050000100036", pgIndex),
									Кварт = getDynaRowCellValue("050000100037", pgIndex)
								}
							},

							АдрМЖИн = new structАдрМЖИн()
							{
								ОКСМ = getDynaRowCellValue("050000100039", pgIndex),
								АдрИн = getDynaRowCellValue("050000100038", pgIndex)
							}
						}
					});
				}
			}
			else
			{
				// Non-correction counterpart reading the 030000100000 table with the same column
				// numbers as the 05… branch; a change to either mapping must be repeated in both.
				foreach (var pgIndex in getDynamicRowsIndexes("030000100000"))
				{
					items.Add(new structСвЛицПравДох()
					{
						УникНомер = getDynaRowCellValue("030000100001", pgIndex),
						ПорядкНомДох = getDynaRowCellValue("030000100002", pgIndex),
						КодПрЛиц = getDynaRowCellValue("030000100003", pgIndex),

						СобщНалНО = new structСобщНалНО()
						{
							ДатаСобщ = getDynaRowCellValue("030000100004", pgIndex),
							НомСобщ = getDynaRowCellValue("030000100005", pgIndex)
						},

						ДокПдтвМН = new structДокПдтвМН()
						{
							ДатаДок = getDynaRowCellValue("030000100006", pgIndex),
							НомДок = getDynaRowCellValue("030000100007", pgIndex),
							ОКСМ = getDynaRowCellValue("030000100008", pgIndex),
						},

						СведЮЛ = new structСведЮЛ()
						{
							НаимОрг = getDynaRowCellValue("030000100009", pgIndex),
							СтрРег = getDynaRowCellValue("030000100010", pgIndex),
							ИННЮЛ = getDynaRowCellValue("030000100011", pgIndex),
							КПП = getDynaRowCellValue("030000100012", pgIndex),
							КодНПРег = getDynaRowCellValue("030000100013", pgIndex),
							АдрОргЗаРФ = getDynaRowCellValue("030000100014", pgIndex),
							СведЮЛ_Тлф = getDynaRowCellValue("030000100015", pgIndex),
						},

						СведФЛ = new structСведФЛ()
						{
							Пол = getDynaRowCellValue("030000100019", pgIndex),
							ДатаРожд = getDynaRowCellValue("030000100020", pgIndex),
							Гражд = getDynaRowCellValue("030000100021", pgIndex),
							МестоРожд = getDynaRowCellValue("030000100022", pgIndex),
							КодНПИн = getDynaRowCellValue("030000100023", pgIndex),
							ИННФЛ = getDynaRowCellValue("030000100024", pgIndex),
							СведФЛ_Тлф = getDynaRowCellValue("030000100040", pgIndex),

							ФИО = new structФИО()
							{
								Фамилия = getDynaRowCellValue("030000100016", pgIndex),
								Имя = getDynaRowCellValue("030000100017", pgIndex),
								Отчество = getDynaRowCellValue("030000100018", pgIndex)
							},

							УдЛичнФЛ = new structУдЛичнФЛ()
							{
								КодВидДок = getDynaRowCellValue("030000100025", pgIndex),
								СерНомДок = getDynaRowCellValue("030000100026", pgIndex),
								ДатаДок = getDynaRowCellValue("030000100027", pgIndex)
							},

							АдрМЖРФ = new structАдрМЖРФ()
							{
								ПризАдр = getDynaRowCellValue("030000100028", pgIndex),
								АдрРФ = new structАдрРФ()
								{
									Индекс = getDynaRowCellValue("030000100029", pgIndex),
									КодРегион = getDynaRowCellValue("030000100030", pgIndex),
									Район = getDynaRowCellValue("030000100031", pgIndex),
									Город = getDynaRowCellValue("030000100032", pgIndex),
									НаселПункт = getDynaRowCellValue("030000100033", pgIndex),
									Улица = getDynaRowCellValue("030000100034", pgIndex),
									Дом = getDynaRowCellValue("030000100035", pgIndex),
									Корпус = getDynaRowCellValue("030000100036", pgIndex),
									Кварт = getDynaRowCellValue("030000100037", pgIndex)
								}
							},

							АдрМЖИн = new structАдрМЖИн()
							{
								ОКСМ = getDynaRowCellValue("030000100039", pgIndex),
								АдрИн = getDynaRowCellValue("030000100038", pgIndex)
							}
						}
					});
				}

			}
			// An empty table yields an empty list, which is cached like any other result.
			return items;
		}

	}
}
