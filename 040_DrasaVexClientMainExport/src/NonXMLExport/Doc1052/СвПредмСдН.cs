using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Domain;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc1052 {
	/// <summary>
	/// Subject of a deal, built either from a row index or from a prepared sheet-number record that
	/// can group several deal records under one sheet.
	/// </summary>
	public class СвПредмСдН : NoXmlStringer1052WithRowIndex {
		private readonly string _НомПорЛиста;
		/// <summary>
		/// Порядковый номер листа (если таких предметов с ТипПредСд="непр" по несколько в разделе 4, то они объединяются по единицам измерения, а в этом атрибуте указывается номер листа, относящийся к одному из таких объединенных предметов).
		/// </summary>
		public xmlInteger НомПорЛиста => xIntNullIfZero(_НомПорЛиста);

		private readonly string _ТипПредСд;
		/// <summary>
		/// Тип предмета
		/// </summary>
		public xmlString ТипПредСд => xs(_ТипПредСд);

		/// <summary>
		/// НомПорЛиста is null for zero and added with false, so a subject without a sheet number
		/// still gets a ТипПредСд.
		/// </summary>
		protected override void fillAttribs() {
			AddAttrib("НомПорЛиста", НомПорЛиста, false);
			AddAttrib("ТипПредСд", ТипПредСд);
		}

		СведСделк _сведсделк;
		public СведСделк СведСделк => _сведсделк;

		/// <summary>
		/// Row-index path: initThis is called before the child is added, and the single СведСделк
		/// child gets the row index of this element.
		/// </summary>
		public СвПредмСдН(ExportData exportData, int индексПредметаСделки) : base(exportData, индексПредметаСделки) {
			initThis(exportData);
			addSubElement(new СведСделк(exportData,индексСтрокиСделки));
		}

		/// <summary>
		/// Record path: no base row index is used; one СведСделк is added per entry in
		/// tpnl.СведСделках, in list order, and an empty list gives no children.
		/// </summary>
		public СвПредмСдН(ExportData exportData, ExportData1052.ТипПредметаНомЛиста tpnl) {
			_НомПорЛиста = tpnl.номерЛиста;
			_ТипПредСд = tpnl.типСделки;
			initThis(exportData);
			foreach(var сведСделки in tpnl.СведСделках)
				addSubElement(new СведСделк(exportData, сведСделки));
		}
	}

	/// <summary>
	/// Deal details for one subject; on the record path all values come from the СведСделки record
	/// rather than from cells.
	/// </summary>
	public class СведСделк : NoXmlStringer1052WithRowIndex {
		/// <summary>
		/// Уникальный номер контракта и предмета в пределах раздела 4 декларации
		/// </summary>
		public xmlString УникНомерКонтр => xs(sxedSdelki.УникНомерКонтр);

		ПерПредСд _перпредсд;
		private readonly ExportData1052.СведСделки sxedSdelki;

		protected override void fillAttribs() {
			AddAttrib("УникНомерКонтр", УникНомерКонтр,false);
		}
		public ПерПредСд ПерПредСд => _перпредсд;

		/// <summary>
		/// The ПерПредСд child is built from sxedSdelki, so on the row-index constructor, which
		/// does not set that field, the child receives whatever the field holds.
		/// </summary>
		protected override void initThis(ExportData exportData) {
			base.initThis(exportData);
			addSubElement(new ПерПредСд(exportData, sxedSdelki));
		}

		public СведСделк(ExportData exportData,int индексПредмета) : base(exportData, индексПредмета) { }
		/// <summary>
		/// sxedSdelki is assigned before initThis because initThis passes it on to the child
		/// element.
		/// </summary>
		public СведСделк(ExportData exportData, ExportData1052.СведСделки sxed) {
			sxedSdelki = sxed;
			initThis(exportData);
			
		}
	}

	/// <summary>
	/// Subject parameters of one deal record; every attribute reads a field of sxedSdelki, so that
	/// record has to be set before attributes are filled.
	/// </summary>
	public class ПерПредСд : NoXmlStringer1052WithRowIndex {
		private readonly ExportData1052.СведСделки sxedSdelki;

		/// <summary>
		/// Наименование предмета сделки
		/// </summary>
		public xmlString НаимПредСд => xs(sxedSdelki.НаимПредСд);
		/// <summary>
		/// Код ТН ВЭД
		/// </summary>
		public xmlString ТНВЭД => xs(sxedSdelki.ТНВЭД);
		/// <summary>
		/// Код ОКПД
		/// </summary>
		public xmlString ОКПД2 => xs(sxedSdelki.ОКПД2);
		/// <summary>
		/// Код ОКВЭД
		/// </summary>
		public xmlString ОКВЭД2 => xs(sxedSdelki.ОКВЭД2);
		/// <summary>
		/// Номер участника сделки
		/// </summary>
		public xmlInteger НомУчСд => xint(sxedSdelki.НомУчСд);
		/// <summary>
		/// Номер договора
		/// </summary>
		public xmlString НомДог => xs(sxedSdelki.НомДог);
		/// <summary>
		/// Дата договора
		/// </summary>
		public xmlString ДатаДог => xs(sxedSdelki.ДатаДог);
		/// <summary>
		/// Код условий поставки
		/// </summary>
		public xmlString КодУсловПост => xs(sxedSdelki.КодУсловПост);
		/// <summary>
		/// Код пункта поставки
		/// </summary>
		public xmlString КодПунктПост => xs(sxedSdelki.КодПунктПост);
		/// <summary>
		/// Цифровой код страны происхождения товара
		/// </summary>
		public xmlString ОКСМ => xs(sxedSdelki.ОКСМ);
		/// <summary>
		/// Место совершения сделки
		/// </summary>
		public xmlString МестСовСд => xs(sxedSdelki.МестСовСд);
		/// <summary>
		/// Код единицы измерения количества товара
		/// </summary>
		public xmlString ОКЕИ => xs(sxedSdelki.ОКЕИ);
		/// <summary>
		/// Фактическое количество товара
		/// </summary>
		public xmlDecimal Количество => new xmlDecimal(sxedSdelki.Количество, "0.00", "0.#####");
		/// <summary>
		/// Цена за единицу измерения товара
		/// </summary>
		public xmlDecimal ЦенаЕдин => xDecNullIfZero(sxedSdelki.ЦенаЕдин, "0.####");
		/// <summary>
		/// Код валюты
		/// </summary>
		public xmlString КодВалют => xs(sxedSdelki.КодВалют);
		/// <summary>
		/// Процентная ставка
		/// </summary>
		public xmlDecimal ПроцСтав => xDecNullIfZero(sxedSdelki.ПроцСтав, "0.####");
		/// <summary>
		/// Сумма расчетов по сделке
		/// </summary>
		public xmlInteger СумРасчРоял => xIntNullIfZero(sxedSdelki.СумРасчРоял);
		/// <summary>
		/// Итоговая стоимость
		/// </summary>
		public xmlInteger СтоимИтог => xIntNullIfZero(sxedSdelki.СтоимИтог);
		/// <summary>
		/// Дата совершения сделки
		/// </summary>
		public xmlString ДатаСовСд => xs(sxedSdelki.ДатаСовСд);

		/// <summary>
		/// Attributes added without false are written in every case; those added with false may be
		/// left out, and ЦенаЕдин, ПроцСтав, СумРасчРоял and СтоимИтог are also turned into null
		/// when zero.
		/// </summary>
		protected override void fillAttribs() {
			AddAttrib("НаимПредСд", НаимПредСд);
			AddAttrib("ТНВЭД", ТНВЭД,false);
			AddAttrib("ОКПД2", ОКПД2,false);
			AddAttrib("ОКВЭД2", ОКВЭД2,false);
			AddAttrib("НомУчСд", НомУчСд);
			AddAttrib("НомДог", НомДог);
			AddAttrib("ДатаДог", ДатаДог);
			AddAttrib("КодУсловПост", КодУсловПост,false);
			AddAttrib("КодПунктПост", КодПунктПост,false);
			AddAttrib("ОКСМ", ОКСМ,false);
			AddAttrib("МестСовСд", МестСовСд,false);
			AddAttrib("ОКЕИ", ОКЕИ,false);
			AddAttrib("Количество", Количество);
			AddAttrib("ЦенаЕдин", ЦенаЕдин, false);
			AddAttrib("КодВалют", КодВалют, false);
			AddAttrib("ПроцСтав", ПроцСтав, false);
			AddAttrib("СумРасчРоял", СумРасчРоял, false);
			AddAttrib("СтоимИтог", СтоимИтог, false);
			AddAttrib("ДатаСовСд", ДатаСовСд);
		}

		public ПерПредСд(ExportData exportData, int индексПредмета) : base(exportData, индексПредмета) { }
		/// <summary>
		/// The record is stored before initThis so that attribute reads find it.
		/// </summary>
		public ПерПредСд(ExportData exportData, ExportData1052.СведСделки сведСделки) {
			sxedSdelki = сведСделки;
			initThis(exportData);
		}
	}

}
