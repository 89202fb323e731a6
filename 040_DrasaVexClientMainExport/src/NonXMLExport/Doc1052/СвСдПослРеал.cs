using System.Linq;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc1052 {
	/// <summary>
	/// Sheet details for a deal on resale, read from the cells of the row given by the index.
	/// </summary>
	public class СвСдПослРеал : NoXmlStringer1052WithRowIndex {
	    /// <summary>
	    /// Only these two КодИспТовар values lead to an СвСделка sub-element being added.
	    /// </summary>
	    private static readonly string[] oneTwo = { "1", "2" };

		/// <summary>
		/// Порядковый номер листа Б
		/// </summary>
		public xmlInteger НомПорЛистаБ => xint(getCellValue("060000800002"));

		/// <summary>
		/// Справочный номер листа
		/// </summary>
		public xmlString СпрНомерЛист => xsCellValue("060000800003");
		/// <summary>
		/// Комбинированный номер листа
		/// </summary>
		public xmlString КомНомерЛист => xsCellValue("060000800004");
		/// <summary>
		/// Порядковый номер листа В
		/// </summary>
		public xmlString НомПорЛистаВ_1 => xsCellValue("060000800005");
		/// <summary>
		/// Порядковый номер листа В
		/// </summary>
		public xmlString НомПорЛистаВ_2 => xsCellValue("060000800006");
		/// <summary>
		/// Порядковый номер листа В
		/// </summary>
		public xmlString НомПорЛистаВ_3 => xsCellValue("060000800007");
		/// <summary>
		/// Порядковый номер листа В
		/// </summary>
		public xmlString НомПорЛистаВ_4 => xsCellValue("060000800008");
		/// <summary>
		/// Наличие взаимозависямости и (или) особых отношений
		/// </summary>
		public xmlString ВзСвязУч => xsCellValue("060000800009");
		/// <summary>
		/// Код типа сделки
		/// </summary>
		public xmlString КодТипСд => xsCellValue("060000800010");
		/// <summary>
		/// Код использования товара
		/// </summary>
		public xmlString КодИспТовар { get {
			// Cached on first read because both initThis and fillAttribs use it; later changes to
			// the cell are not seen by this element.
			return _КодИспТовар ?? (_КодИспТовар = xsCellValue("060000800011"));
		} }
		xmlString _КодИспТовар;
		/// <summary>
		/// Наименование использования товара
		/// </summary>
		public xmlString НаимИспТовар => xsCellValue("060000800012");

		protected override void fillAttribs() {
			AddAttrib("НомПорЛистаБ", НомПорЛистаБ);
			AddAttrib("СпрНомерЛист", СпрНомерЛист, false);
			AddAttrib("КомНомерЛист", КомНомерЛист, false);
			AddAttrib("НомПорЛистаВ.1", НомПорЛистаВ_1, false);
			AddAttrib("НомПорЛистаВ.2", НомПорЛистаВ_2, false);
			AddAttrib("НомПорЛистаВ.3", НомПорЛистаВ_3, false);
			AddAttrib("НомПорЛистаВ.4", НомПорЛистаВ_4, false);
			AddAttrib("ВзСвязУч", ВзСвязУч);
			AddAttrib("КодТипСд", КодТипСд);
			AddAttrib("КодИспТовар", КодИспТовар);
			AddAttrib("НаимИспТовар", НаимИспТовар,false);
		}

		СвСделка _свсделка;
		public СвСделка СвСделка => _свсделка;


		/// <summary>
		/// The СвСделка child is added only when КодИспТовар is "1" or "2"; for any other value,
		/// including an empty one, the element has no deal details.
		/// </summary>
		protected override void initThis(ExportData exportData) {
			base.initThis(exportData);
            if(oneTwo.Contains(КодИспТовар.Value))
			    addSubElement(new СвСделка(exportData,индексСтрокиСделки));

		}

		public СвСдПослРеал(ExportData exportData,int индекс) : base(exportData,индекс) {
	    }
	}

	/// <summary>
	/// Deal details for the resale sheet, read from cells of the same row as the parent element.
	/// </summary>
	public class СвСделка : NoXmlStringer1052WithRowIndex {
		xmlString _ПрУчСд;
		/// <summary>
		/// Признак участия
		/// </summary>
		public xmlString ПрУчСд { get {
			// Cached on first read, like Количество, because both fillAttribs and isEmpty read it.
			return _ПрУчСд ?? (_ПрУчСд = xsCellValue("060000800013"));
		} }

		/// <summary>
		/// Номер другого участника сделки
		/// </summary>
		public xmlInteger НомДрУчСд => xIntNullIfZero(getCellValue("060000800014"));
		/// <summary>
		/// Номер договора
		/// </summary>
		public xmlString НомерДог => xsCellValue("060000800015");
		/// <summary>
		/// Дата договора
		/// </summary>
		public xmlString ДатаДог => xsCellValue("060000800016");
		/// <summary>
		/// Код условий поставки
		/// </summary>
		public xmlString КодУслПост => xsCellValue("060000800017");
		/// <summary>
		/// Код пункта поставки
		/// </summary>
		public xmlString КодПунктПост => xsCellValue("060000800018");
		/// <summary>
		/// Цифровой код страны происхождения товара
		/// </summary>
		public xmlString ОКСМ => xsCellValue("060000800019");
		/// <summary>
		/// Код единицы измерения количества товаров
		/// </summary>
		public xmlString ОКЕИ => xsCellValue("060000800020");

		xmlDecimal _Количество;
		/// <summary>
		/// Фактическое количество
		/// </summary>
		public xmlDecimal Количество { get {
			// The two format strings are passed together when the value is created; caching means
			// the cell is read only once per element.
			return _Количество ?? (_Количество = new xmlDecimal(getCellValue("060000800021"), "0.00", "0.#####" ));
		} }
		/// <summary>
		/// Цена за единицу измерения товара
		/// </summary>
		public xmlDecimal ЦенаЕдин => xDecNullIfZero(getCellValue("060000800022"),"0.####");
		/// <summary>
		/// Код валюты
		/// </summary>
		public xmlString КодВалют => xsCellValue("060000800023");
		/// <summary>
		/// Итоговая стоимость
		/// </summary>
		public xmlInteger СтоимИтог => xIntNullIfZero(getCellValue("060000800024"));

		/// <summary>
		/// Дата совершения сделки
		/// </summary>
		public xmlString ДатаСовСд => xsCellValue("060000800025");

		protected override void fillAttribs() {
			AddAttrib("ПрУчСд", ПрУчСд);
			AddAttrib("НомДрУчСд", НомДрУчСд,false);
			AddAttrib("НомерДог", НомерДог, false);
			AddAttrib("ДатаДог", ДатаДог, false);
			AddAttrib("КодУслПост", КодУслПост, false);
			AddAttrib("КодПунктПост", КодПунктПост, false);
			AddAttrib("ОКСМ", ОКСМ, false);
			AddAttrib("ОКЕИ", ОКЕИ, false);
			AddAttrib("Количество", Количество);
			AddAttrib("ЦенаЕдин", ЦенаЕдин, false);
			AddAttrib("КодВалют", КодВалют, false);
			AddAttrib("СтоимИтог", СтоимИтог, false);
			AddAttrib("ДатаСовСд", ДатаСовСд, false);
		}


		/// <summary>
		/// An element counts as empty only when both the participation flag and the quantity are
		/// empty; any other attribute being filled does not change this.
		/// </summary>
		public bool isEmpty() => ПрУчСд.isEmpty && Количество.isEmpty;

		public СвСделка(ExportData exportData, int индекс) : base(exportData,индекс) {
	    }
    }
}
