using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_11.Alco_11_4_30
{
	#region [1] Класс Оборот
	/// <summary>
	/// Turnover record: opens a tag with its serial and product code, nests one importer/producer
	/// block per source item, then closes the tag.
	/// </summary>
	public class Оборот : NoXMLStringerAlco499_30 {
		#region Переменные
		string пn;
		string п000000000003;
		ExportDataAlco.strОборот O;
		#endregion

		#region Свойства
		/// <summary> Идентификатор оборота </summary>
		/// <remarks> RENBERIO.Alco.TableD3.Serial </remarks>
		public string ПN { get { return пn; } }
		/// <summary> Код продукции, к которой относится оборот </summary>
		/// <remarks> RENBERIO.Alco.TableD3.ProdCode </remarks>
		public string П000000000003 { get { return п000000000003; } }
		#endregion

		#region Конструкторы
		/// <summary>
		/// Serial and product code are copied at construction. Later changes to the source struct
		/// do not reach these two attributes, but they do reach the nested blocks printed from O.
		/// </summary>
		public Оборот(ExportDataAlco.strОборот o) {
			O = o;
			пn = o.serial.ToString();
			п000000000003 = o.prodCode;
		}
		#endregion

		#region Функции
		protected override void fillAttribs() {
			AddAttrib("ПN", ПN, true); AddAttrib("П000000000003", П000000000003, true);
		}

		public override IEnumerable<string> Print(LineCounter lc) {
			yield return tagOpen(lc);

			// When the record has no producer/importer items, one placeholder block is still
			// printed from an item with id -1. Its ПN and ИдПроизвИмп then come out empty, because
			// only positive values are printed, so the tag is never left without content.
			if (O.сведПроизвИмпорт.Any())
				foreach (var Item in O.сведПроизвИмпорт)
					foreach (var itemStr in new СведПроизвИмпорт(Item).Print(lc)) {
						yield return itemStr;
					}
			else
				foreach (var itemStr in new СведПроизвИмпорт(new ExportDataAlco.strСведПроизвИмпорт(-1)).Print(lc)) {
					yield return itemStr;
				}
			yield return tagClose;
		}
		#endregion
	}
	#endregion
	#region [1] Класс СведПроизвИмпорт
	/// <summary>
	/// Заполняется в тех случаях, когда происходит движение алкогольной продукции (приход, расход, инвентаризация) – код оборота «По1».
	/// Формируются блоки для каждого из поставщиков каждой из декларированных партий алкогольной продукции.
	/// </summary>
	public class СведПроизвИмпорт : NoXMLStringerAlco499_30 {
		#region Переменные
		string пn;
		string идПроизвИмп;
		ExportDataAlco.strСведПроизвИмпорт imp;
		#endregion

		#region Свойства
		/// <summary>
		/// A non-positive serial becomes an empty string. For example, the -1 placeholder gives
		/// ПN="".
		/// </summary>
		public string ПN { get { return imp.Serial > 0 ? imp.Serial.ToString() : ""; } }
		/// <summary>
		/// A non-positive id is likewise printed as an empty string rather than as a number.
		/// </summary>
		public string ИдПроизвИмп { get { return imp.ИДПроизвИмп > 0 ? imp.ИДПроизвИмп.ToString() : ""; } }
		#endregion

		protected override void fillAttribs() {
			AddAttrib(nameof(ПN), ПN, true); AddAttrib(nameof(ИдПроизвИмп), ИдПроизвИмп, true);
		}

		/// <summary>
		/// Child order is fixed: all suppliers first, then all movements. Unlike Оборот and
		/// Поставщик, empty lists here produce no placeholder, only the open and close tags.
		/// </summary>
		public override IEnumerable<string> Print(LineCounter lc) {
			yield return tagOpen(lc);

			// Wrapper objects are created lazily during enumeration, so each Print pass rebuilds
			// them from the struct lists.
			foreach (var p in imp.lstПоставщик.Select(x => new Поставщик(x))) {
				foreach (var itemStr in p.Print(lc)) { yield return itemStr; }
			}
			foreach (var d in imp.lstДвижение.Select(y => new Движение(y))) {
				foreach (var itemStr in d.Print(lc)) { yield return itemStr; }
			}

			yield return tagClose;
		}

		public СведПроизвИмпорт(ExportDataAlco.strСведПроизвИмпорт imp) {
			this.imp = imp;
		}
	}
	#endregion
	#region [0.2.1] Классу Поставщик
	/// <summary>Информация о декларированной партии алкогольной продукции для каждого из ее поставщиков.</summary>
	public class Поставщик : NoXMLStringerAlco499_30 {
		#region Переменные
		/// <summary> декларация </summary>
		ExportDataAlco.strПоставщик П;
		#endregion

		#region  Свойства
		/// <summary> Идентификатор поставщика </summary>
		public string ПN { get { return П.Serial.ToString(); } }
		/// <summary> Идентификатор поставщика </summary>
		public string ИдПоставщика { get { return П.ИдПоставщика.ToString(); } }
		/// <summary> Идентификатор Лецнзии </summary>
		public string ИдЛицензии { get { return П.ИдЛицензии.ToString(); } }

		#endregion

		#region Функции
		/// <summary>
		/// All three attributes are printed as raw numbers, including zero or negative ids, with no
		/// blanking.
		/// </summary>
		protected override void fillAttribs() {
			AddAttrib(nameof(ПN), ПN, true); AddAttrib(nameof(ИдПоставщика), ИдПоставщика, true); AddAttrib(nameof(ИдЛицензии), ИдЛицензии, true);
		}

		public override IEnumerable<string> Print(LineCounter lc) {
			yield return tagOpen(lc);
			// When a supplier has no product batches, one placeholder batch with empty date,
			// waybill, customs number and volume is printed, so the supplier tag always holds at
			// least one batch.
			if (П.lstПродукция.Any())
				foreach (var product in П.lstПродукция.Select(x => new Продукция(x))) {
					foreach (var itemStr in product.Print(lc)) {
						yield return itemStr;
					}
				}
			else
				foreach (var itemStr in new Продукция(new ExportDataAlco.strПродукция { ИдЛицензия = -1, ДатаЗакупки = "", НомерТТН = "", НомерДТ = "", Объем = "" }).Print(lc)) {
					yield return  itemStr;
				}
			yield return tagClose;
		}

		public Поставщик(ExportDataAlco.strПоставщик п) {
			П = п;
		}
		#endregion

	}
	#endregion
	#region [0.2.1] Классу Продукция
	/// <summary>
	/// Информация о декларированной партии алкогольной продукции, поставленной по конкретной товарно-транспортной накладной.
	/// </summary>
	public class Продукция : NoXMLStringerAlco499_30 {
		#region Переменные
		/// <summary> декларация </summary>
		ExportDataAlco.strПродукция прод;
		#endregion

		#region  Свойства
		/// <summary> Дата закупки исходя из накладных </summary>
		public string ДатаЗакупки { get { return прод.ДатаЗакупки; } }
		/// <summary> Номер ТТН </summary>
		public string НомерТтн { get { return прод.НомерТТН; } }
		/// <summary> Номер ДТ </summary>
		public string НомерДт { get { return прод.НомерДТ; } }
		/// <summary> Объем </summary>
		public string Объем { get { return прод.Объем; } }

		#endregion

		#region Функции

		/// <summary>
		/// The form uses code names for batch fields: 13 is purchase date, 14 waybill number, 15
		/// customs declaration number, 16 volume. The values are printed exactly as stored.
		/// </summary>
		protected override void fillAttribs() {
			AddAttrib("П200000000013", ДатаЗакупки, true); AddAttrib("П200000000014", НомерТтн, true); AddAttrib("П200000000015", НомерДт, true); AddAttrib("П200000000016", Объем, true);
		}

		public Продукция(ExportDataAlco.strПродукция П) {
			прод = П;
		}
		#endregion
	}
	#endregion
	#region [0.3.2] Класс Движение
	/// <summary>
	/// Формируется блок Движение для всех форм ЕГАИС в за исключением формы баров, судов, буфетов, ресторанов (для которых формируется ПередачаВПоставщику).
	/// Данные в блоке отражают описание изменения состояния запаса данной продукции.
	/// </summary>
	public class Движение : NoXMLStringerAlco499_30 {
		#region Переменные
		/// <summary>
		/// Movement figures are formatted with the "0.00" pattern; for example, 12.5 becomes
		/// "12.50".
		/// </summary>
		ExportDataAlco.strДвижение Д;
		#endregion
		#region Свойства
		/// <summary> Идентификация движения в текущей партии одной и той же накладной. </summary>
		public string ПN { get { return Д.Serial.ToString(); } }
		/// <summary> Объем остатков по данной продукции, приходящийся на начало операции. </summary>
		public string П100000000006 { get { return NoXMLStringer.toDecimal(Д.П100000000006, "0.00"); } }
		/// <summary>
		/// No description is attached to this figure; it is formatted like the others.
		/// </summary>
		public string П100000000007 { get { return NoXMLStringer.toDecimal(Д.П100000000007, "0.00"); } }
		/// <summary> Объем движения этой продукции в количественных единицах измерения, установленных для данного кода продукции. </summary>
		public string П100000000008 { get { return NoXMLStringer.toDecimal(Д.П100000000008, "0.00"); } }
		/// <summary> Объем остатков по данной продукции, приходящийся на баланс субъекта. </summary>
		public string П100000000009 { get { return NoXMLStringer.toDecimal(Д.П100000000009, "0.00"); } }
		/// <summary> Сложившаяся оптово-отпускная цена продукции  по фактической закупочной цене приобретенной продукции на момент закупки. </summary>
		public string П100000000010 { get { return NoXMLStringer.toDecimal(Д.П100000000010, "0.00"); } }
		/// <summary>
		/// No description is attached to this figure; it is formatted like the others.
		/// </summary>
		public string П100000000011 { get { return NoXMLStringer.toDecimal(Д.П100000000011, "0.00"); } }
		/// <summary> Закупочная цена алкогольной продукции без учета налогов и акцизов на момент учета хозяйственной операции движения запаса. </summary>
		public string П100000000012 { get { return NoXMLStringer.toDecimal(Д.П100000000012, "0.00"); } }
		/// <summary> Ставка НДС на момент учета хозяйственной операции движения запаса. </summary>
		public string П100000000013 { get { return NoXMLStringer.toDecimal(Д.П100000000013, "0.00"); } }
		/// <summary> Сумма НДС на единицу продукции на момент учета хозяйственной операции движения запаса. </summary>
		public string П100000000014 { get { return NoXMLStringer.toDecimal(Д.П100000000014, "0.00"); } }
		/// <summary> Сумма НДС с цен изготовителя в закупочную цену  на единицу продукции на момент учета хозяйственной операции движения запаса. </summary>
		public string П100000000015 { get { return NoXMLStringer.toDecimal(Д.П100000000015, "0.00"); } }
		/// <summary> Ставка НДС с цен изготовителя в закупочную цену на момент учета хозяйственной операции движения запаса. </summary>
		public string П100000000016 { get { return NoXMLStringer.toDecimal(Д.П100000000016, "0.00"); } }
		/// <summary> Акцизная ставка, установленная законом. </summary>
		public string П100000000017 { get { return NoXMLStringer.toDecimal(Д.П100000000017, "0.00"); } }
		/// <summary> Сумма акциза на единицу продукции на момент учета хозяйственной операции движения запаса. </summary>
		public string П100000000018 { get { return NoXMLStringer.toDecimal(Д.П100000000018, "0.00"); } }
		/// <summary> Сумма акциза с цен изготовителя в закупочную цену на единицу продукции на момент учета хозяйственной операции движения запаса. </summary>
		public string П100000000019 { get { return NoXMLStringer.toDecimal(Д.П100000000019, "0.00"); } }
		/// <summary> Ставка акциза, с цен изготовителя в закупочную цену на момент учета хозяйственной операции движения запаса. </summary>
		public string П100000000020 { get { return NoXMLStringer.toDecimal(Д.П100000000020, "0.00"); } }
		/// <summary> Ставка УТМ, установленная законом. </summary>
		public string П100000000021 { get { return NoXMLStringer.toDecimal(Д.П100000000021, "0.00"); } }
		#endregion
		#region Функции
		/// <summary>
		/// Every figure is marked required, so a movement always carries all seventeen values
		/// besides the serial.
		/// </summary>
		protected override void fillAttribs() {
			AddAttrib("ПN", ПN, required: true);
			AddAttrib("П100000000006", П100000000006, required: true);
			AddAttrib("П100000000007", П100000000007, required: true);
			AddAttrib("П100000000008", П100000000008, required: true);
			AddAttrib("П100000000009", П100000000009, required: true);
			AddAttrib("П100000000010", П100000000010, required: true);
			AddAttrib("П100000000011", П100000000011, required: true);
			AddAttrib("П100000000012", П100000000012, required: true);
			AddAttrib("П100000000013", П100000000013, required: true);
			AddAttrib("П100000000014", П100000000014, required: true);
			AddAttrib("П100000000015", П100000000015, required: true);
			AddAttrib("П100000000016", П100000000016, required: true);
			AddAttrib("П100000000017", П100000000017, required: true);
			AddAttrib("П100000000018", П100000000018, required: true);
			AddAttrib("П100000000019", П100000000019, required: true);
			AddAttrib("П100000000020", П100000000020, required: true);
			AddAttrib("П100000000021", П100000000021, required: true);
		}

		public Движение(ExportDataAlco.strДвижение Д) {
			this.Д = Д;
		}
		#endregion
	}
	#endregion
}
