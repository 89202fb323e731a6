/*
 * Builds the element tree for a second form of the registry export, rooted at Файл. Файл adds
 * file-level attributes and one Документ, which adds one РеестрАВН_9 per entry in
 * Data.РеестрАВН_9. Each of those adds a СведАВН per record, and each record adds sender, agent,
 * receiver and route nodes; the route adds one Рейс per entry in its list. Below Документ, nodes
 * are built from a single record passed to their constructor, and most of them call initThis from
 * that constructor, so their children exist as soon as they are created. Child sequences come from
 * iterators that create new wrapper objects on each enumeration.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.Export.NonXMLExport.Data668;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer668;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc668_2.Vers3
{
	public class Файл : FileStringer668_2
	{
		private Документ _документ;

		public string ВерсПрог
		{
			get { return Data == null ? string.Empty : ecranedString(Data.ВерсПрог); }
		}

		public string ВерсФорм
		{
            get { return Data == null ? string.Empty : Data.ВерсФорм; }
		}

		protected override void fillAttribs()
		{
			// ИдФайл is not defined in this class and is inherited through FileStringer668_2. The
			// xmlns:xsi attribute declares the standard XML Schema instance namespace.
			AddAttrib("ИдФайл", ИдФайл, true);
			AddAttrib("ВерсПрог", ВерсПрог, true);
			AddAttrib("ВерсФорм", ВерсФорм, true);
			AddAttrib("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance", true);
		}

		public Документ Документ
		{
			get
			{
				// Passes the backing field by reference together with Data to factory.
				return factory<Документ>(ref _документ, Data);
			}
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			addSubElement(Документ);
		}
	}

	public class Документ : NoXMLStringer668_2
	{
		/// <summary>
		/// An iterator: nothing is built until the sequence is enumerated, and each enumeration
		/// wraps the entries of Data.РеестрАВН_9 in new objects.
		/// </summary>
		public IEnumerable<РеестрАВН_9> РеестрАВН_9
		{
			get
			{
				foreach (ExportData668.элементРеестрАВН_9 e9 in Data.РеестрАВН_9)
				{
					yield return new РеестрАВН_9(e9);
				}
			}
		}

		/// <summary>
		/// Номер пакета
		/// </summary>
		public string Индекс
		{
            get { return Data == null ? string.Empty : Data.Индекс; }
		}

		/// <summary>
		/// Порядковый номер корректировки. 
		/// 0-1, 1-2, 2-3, ....
		/// </summary>
		public string НомКорр
		{
            get { return Data == null ? string.Empty : Data.НомКорр; }
		}

		protected override void fillAttribs()
		{
			AddAttrib("Индекс", Индекс, true);
			AddAttrib("НомКорр", НомКорр, true);
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			addSubElements(РеестрАВН_9);
		}
	}

	public class РеестрАВН_9 : NoXMLStringer668_2
	{
		ExportData668.элементРеестрАВН_9 e9;

		private IEnumerable<СведАВН> сведАВН;

		public IEnumerable<СведАВН> СведАВН
		{
			get
			{
				foreach (ExportData668.СведАВН svd in e9.СведенияАВН)
				{
					yield return new СведАВН(svd);
				}
			}
		}

		public string КодОпер
		{
			get { return e9.КодОпер; }
		}

		public string НалБазаИт
		{
			get { return e9.НалБазаИт; }
		}

		/// <summary>
		/// The constructor runs initThis itself, so this entry's СведАВН children are created at
		/// once, one per item in e9.СведенияАВН. e9 must be assigned before that call because the
		/// СведАВН iterator reads it.
		/// </summary>
		public РеестрАВН_9(ExportData668.элементРеестрАВН_9 e9)
		{
			this.e9 = e9;
			initThis(Data);
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			addSubElements(СведАВН);
		}

		protected override void fillAttribs()
		{
			AddAttrib("НалБазаИт", НалБазаИт, true);
			AddAttrib("КодОпер", КодОпер, true);
		}
	}

	/// <summary>
	/// Отправитель - получатель (общая часть)
	/// </summary>
	public class ОтпрПолТип : NoXMLStringer668_2
	{
		ExportData668.ОтправительПолучатель op;
		СведОрг _сведОрг;
		/// <summary>
		/// Both organisation and individual nodes are built once from op on the first read.
		/// </summary>
		protected СведОрг СведОрг { get { if (_сведОрг == null) { _сведОрг = new СведОрг(op); } return _сведОрг; } }

		СведФЛ _сведФЛ;
		protected СведФЛ СведФЛ { get { if (_сведФЛ == null) { _сведФЛ = new СведФЛ(op); } return _сведФЛ; } }

		public string Адрес
		{
			get { return op.Адрес; }
		}

		/// <summary>
		/// op starts as the agent record and is then replaced according to the runtime type. An
		/// Отпр takes svd.Отправитель, a Получ takes svd.Получатель, and АгентАв keeps svd.Агент.
		/// The type tests work in the base constructor because this already has the derived type,
		/// and op must be chosen before initThis reads it.
		/// </summary>
		public ОтпрПолТип(ExportData668.СведАВН svd)
		{
			op = svd.Агент;
			if (this is Отпр) op = svd.Отправитель;
			if (this is Получ) op = svd.Получатель;
			initThis(Data);
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			// Each block is added only when its nullable value is present. If both have values,
			// both children are added, organisation first.
			if (op.СведОрг.HasValue) addSubElement(СведОрг);
			if (op.СведФЛ.HasValue) addSubElement(СведФЛ);
		}

		protected override void fillAttribs()
		{
			AddAttrib("Адрес", ecranedString(Адрес), true);
		}
	}

	/// <summary>
	/// Сведения о "Отправителе"
	/// </summary>
	class Отпр : ОтпрПолТип
	{
		public Отпр(ExportData668.СведАВН svd) : base(svd) { }
	}

	/// <summary>
	/// Сведения о "Получателе"
	/// </summary>
	class Получ : ОтпрПолТип
	{
		public Получ(ExportData668.СведАВН svd) : base(svd) { }
	}

	class АгентАв : ОтпрПолТип
	{
		public АгентАв(ExportData668.СведАВН svd) : base(svd) { }
	}

	public class СведАВН : NoXMLStringer668_2
	{
		ExportData668.СведАВН svd;

		Отпр _отпр;
		private Отпр Отпр
		{
			get { if (_отпр == null) { _отпр = new Отпр(svd); } return _отпр; }
		}

		АгентАв _агентАв;
		private АгентАв АгентАв
		{
			get { if (_агентАв == null) { _агентАв = new АгентАв(svd); } return _агентАв; }
		}
		Получ _получ;
		private Получ Получ
		{
			get { if (_получ == null) { _получ = new Получ(svd); } return _получ; }
		}

		Маршрут _маршрут;
		public Маршрут Маршрут
		{
			get { if (_маршрут == null) { _маршрут = new Маршрут(svd.Маршрут); } return _маршрут; }
		}

		// Атрибуты

		public string НомПор
		{
			get { return svd.НомПор; }
		}
		public string НомАВН
		{
			get { return ecranedString(svd.НомАВН); }
		}

		public string НалБазаОпПдтв
		{
			get { return svd.НалБазаОпПдтв; }
		}

		public string Прим
		{
			get { return svd.Прим; }
		}

		protected override void fillAttribs()
		{
			AddAttrib("НомПор", НомПор, true);
			AddAttrib("НомАВН", НомАВН, true);
			AddAttrib("НалБазаОпПдтв", НалБазаОпПдтв, true);
			AddAttrib("Прим", ecranedString(Прим), false);
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);

			// Children are attached in the order sender, agent, receiver, route; each getter
			// builds its node once from svd.
			addSubElement(Отпр);
			addSubElement(АгентАв);
			addSubElement(Получ);
			addSubElement(Маршрут);
		}
		public СведАВН(ExportData668.СведАВН svd)
		{
			// svd is stored before initThis because every child getter reads it.
			this.svd = svd;
			initThis(Data);
		}
	}

	public class СведОрг : NoXMLStringer668_2
	{
		ExportData668.ОтправительПолучатель op;

		// Атрибуты
		public string НаимОрг
		{
			// Both attribute getters fall back to an empty string when op.СведОрг has no value.
			get { return !op.СведОрг.HasValue ? string.Empty : op.СведОрг.Value.НаимОрг; }
		}

		public string ИННЮЛ
		{
			get { return !op.СведОрг.HasValue ? string.Empty : op.СведОрг.Value.ИННЮЛ; }
		}
		/// <summary>
		/// This constructor does not call initThis; the class adds only attributes and no child
		/// elements.
		/// </summary>
		public СведОрг(ExportData668.ОтправительПолучатель op)
		{
			this.op = op;
		}

		protected override void fillAttribs()
		{
			AddAttrib("НаимОрг", ecranedString(НаимОрг), true);
			AddAttrib("ИННЮЛ", ИННЮЛ, false);
		}
	}

	public class СведФЛ : NoXMLStringer668_2
	{
		ExportData668.ОтправительПолучатель op;

		public ФИО ФИО
		{
			get
			{
				// Not cached: every read creates a new ФИО, with three empty parts when op.СведФЛ
				// has no value.
				if (!op.СведФЛ.HasValue) return new ФИО("", "", "");
				return new ФИО(op.СведФЛ.Value.Фамилия, op.СведФЛ.Value.Имя, op.СведФЛ.Value.Отчество);
			}
		}

		public string ИННФЛ
		{
			get { return !op.СведФЛ.HasValue ? string.Empty : op.СведФЛ.Value.ИННФЛ; }
		}
		public СведФЛ(ExportData668.ОтправительПолучатель op)
		{
			this.op = op;
			// op must be assigned before initThis, because the ФИО getter reads it when the child
			// is added.
			initThis(Data);
		}

		protected override void fillAttribs()
		{
			AddAttrib("ИННФЛ", ИННФЛ, false);
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			addSubElement(ФИО);
		}
	}

	/// <summary>
	/// Сведения о маршруте перевозки
	/// </summary>
	public class Маршрут : NoXMLStringer668_2
	{
		ExportData668.Маршрут M;

		/// <summary>
		/// Yields one new Рейс per entry in M.Рейсы each time it is enumerated.
		/// </summary>
		private IEnumerable<Рейс> Рейсы
		{
			get
			{
				foreach (ExportData668.Рейс рейс in M.Рейсы)
				{
					yield return new Рейс(рейс);
				}
			}
		}

		// Атрибуты

		public string СтранАПОтпр
		{
			get { return M.СтранАПОтпр; }
		}

		public string СтранАПНазн
		{
			get { return M.СтранАПНазн; }
		}

		public Маршрут(ExportData668.Маршрут m)
		{
			// M is assigned before initThis because the Рейсы iterator and both country getters
			// read it.
			M = m;
			initThis(Data);
		}

		protected override void fillAttribs()
		{
			// Both country values pass through ecranedString before they are added.
			AddAttrib("СтранАПОтпр", ecranedString(СтранАПОтпр), true);
			AddAttrib("СтранАПНазн", ecranedString(СтранАПНазн), true);
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);

			addSubElements(Рейсы);
		}
	}

}
