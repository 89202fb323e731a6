/*
 * Builds the turnover data for form 12 from the cells of a filled-in document. Each dynamic page
 * after the first, and then the fixed rows read with page 0, becomes one strОбъемОборота entry in
 * ОбъемОборота, but only when it has supplier or movement rows. Each row whose first column is
 * filled is routed to a movement helper or a supplier helper, which append under that entry's
 * lstОборот. Both helpers first register the producer in СловарьПроизводителиИмпортеры and then
 * walk down a product-code level and a producer level. The two concrete subclasses differ only in
 * the form version string they report.
 */
using System.Linq;
using DrasaVex.Client.Main.Common.Records;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12{
	public abstract class ExportDataAlco500: ExportDataAlco {

		public ExportDataAlco500(DocSlot aSlot, ExportingParams aExpParams): base(aSlot, aExpParams) {
			
		}

		/// <summary>
		/// The form number reported for every version of this export.
		/// </summary>
		public override string НомФорм {
			get { return "12"; }
		}

		/// <summary>
		/// Does nothing when form is false. All output goes into ОбъемОборота, in page order, with
		/// page 0 appended last.
		/// </summary>
		public override void formDatasets(bool form) {
			if (form) {
				System.Collections.Generic.IList<strОборот> lstОборот = null;
				System.Collections.Generic.IEnumerable<int> ProvIndexes;
				System.Collections.Generic.IEnumerable<int> MoveIndexes;
				// Skip(1) drops the first index from getDynamicPagesIndexes. Page 0 is read after
				// the loop with its own row codes, which start with 02 instead of 01.
				foreach (int page in getDynamicPagesIndexes("010000000000").Skip(1)) {
					ProvIndexes = getDynamicRowsIndexes("010001600000", page);
					MoveIndexes = getDynamicRowsIndexes("010000800000", page);

					// The entry is added as soon as either row list is non-empty, even if every
					// row later turns out to have an empty first column.
					if (ProvIndexes.Any() || MoveIndexes.Any()) {
						// The three header values come from row 0 of the current page: cells
						// 010001000005, 010000100005 and 010000200005, in that order.
						ОбъемОборота.Add(new strОбъемОборота(
							getDynaRowCellValue("010001000005", 0, page),
							getDynaRowCellValue("010000100005", 0, page),
							getDynaRowCellValue("010000200005", 0, page)));
						// lstОборот is shared by both row loops below. It keeps pointing at the
						// newest entry until the next page that has rows replaces it.
						lstОборот = ОбъемОборота.Last().lstОборот;
					}
					
					// On each page, movement rows are appended before supplier rows.
					foreach (int row in MoveIndexes) {
						// A row counts only when its first column is filled in. Note that this
						// check reads the cell with the page index, like the values passed
						// below.
						if (!string.IsNullOrEmpty(getDynaRowCellValue("010000800001", row, page))) {
							// Columns 003 to 021 map in order to the product code, the producer
							// name, INN and KPP, and then the thirteen values П100000000006 to
							// П100000000018. Columns 013 and 017 are not read, so column 014 feeds
							// П100000000012 and column 021 feeds П100000000018.
							appendСведПроизвИмпорт_Движение(lstОборот,
								getDynaRowCellValue("010000800003", row, page),
								getDynaRowCellValue("010000800004", row, page),
								getDynaRowCellValue("010000800005", row, page),
								getDynaRowCellValue("010000800006", row, page),
								getDynaRowCellValue("010000800007", row, page),
								getDynaRowCellValue("010000800008", row, page),
								getDynaRowCellValue("010000800009", row, page),
								getDynaRowCellValue("010000800010", row, page),
								getDynaRowCellValue("010000800011", row, page),
								getDynaRowCellValue("010000800012", row, page),
								getDynaRowCellValue("010000800014", row, page),
								getDynaRowCellValue("010000800015", row, page),
								getDynaRowCellValue("010000800016", row, page),
								getDynaRowCellValue("010000800018", row, page),
								getDynaRowCellValue("010000800019", row, page),
								getDynaRowCellValue("010000800020", row, page),
								getDynaRowCellValue("010000800021", row, page));
						}
					}
					foreach (int row in ProvIndexes) {
						if (!string.IsNullOrEmpty(getDynaRowCellValue("010001600001", row, page))) {
							// Columns 003 to 012 map to the product code, the producer name, INN
							// and KPP, the supplier name, INN and KPP, the purchase date, the ТТН
							// number and the ДТ number. Column 014 is the volume, and column 013
							// is not read.
							appendСведПроизвИмпорт_Поставщик(lstОборот,
								getDynaRowCellValue("010001600003", row, page),
								getDynaRowCellValue("010001600004", row, page),
								getDynaRowCellValue("010001600005", row, page),
								getDynaRowCellValue("010001600006", row, page),
								getDynaRowCellValue("010001600007", row, page),
								getDynaRowCellValue("010001600008", row, page),
								getDynaRowCellValue("010001600009", row, page),
								getDynaRowCellValue("010001600010", row, page),
								getDynaRowCellValue("010001600011", row, page),
								getDynaRowCellValue("010001600012", row, page),
								getDynaRowCellValue("010001600014", row, page));
						}
					}
				}
				//Титульный лист
				ProvIndexes = getDynamicRowsIndexes("020001600000",0);
				MoveIndexes = getDynamicRowsIndexes("020000800000",0);
				if (ProvIndexes.Any() || MoveIndexes.Any()) {
					// The page 0 entry takes its header from the base class's НаимОрг and КПП
					// rather than from cells, and uses the four-argument constructor.
					ОбъемОборота.Add(new strОбъемОборота(НаимОрг, КПП, "", false));
					lstОборот = ОбъемОборота.Last().lstОборот;
				}
				foreach (int row in MoveIndexes) {
					// Page 0 cells are read through the overload that takes no page argument.
					if (!string.IsNullOrEmpty(getDynaRowCellValue("020000800001", row))) {
						appendСведПроизвИмпорт_Движение(lstОборот,
							getDynaRowCellValue("020000800003", row),
							getDynaRowCellValue("020000800004", row),
							getDynaRowCellValue("020000800005", row),
							getDynaRowCellValue("020000800006", row),
							getDynaRowCellValue("020000800007", row),
							getDynaRowCellValue("020000800008", row),
							getDynaRowCellValue("020000800009", row),
							getDynaRowCellValue("020000800010", row),
							getDynaRowCellValue("020000800011", row),
							getDynaRowCellValue("020000800012", row),
							getDynaRowCellValue("020000800014", row),
							getDynaRowCellValue("020000800015", row),
							getDynaRowCellValue("020000800016", row),
							getDynaRowCellValue("020000800018", row),
							getDynaRowCellValue("020000800019", row),
							getDynaRowCellValue("020000800020", row),
							getDynaRowCellValue("020000800021", row));
					}
				}
				foreach (int row in ProvIndexes) {
					if (!string.IsNullOrEmpty(getDynaRowCellValue("020001600001", row))) {
						appendСведПроизвИмпорт_Поставщик(lstОборот,
							getDynaRowCellValue("020001600003", row),
							getDynaRowCellValue("020001600004", row),
							getDynaRowCellValue("020001600005", row),
							getDynaRowCellValue("020001600006", row),
							getDynaRowCellValue("020001600007", row),
							getDynaRowCellValue("020001600008", row),
							getDynaRowCellValue("020001600009", row),
							getDynaRowCellValue("020001600010", row),
							getDynaRowCellValue("020001600011", row),
							getDynaRowCellValue("020001600012", row),
							getDynaRowCellValue("020001600014", row));
					}
				}
			}
		}

		/// <summary>
		/// Appends one supplier record to the tree lstОборот → сведПроизвИмпорт → lstПоставщик,
		/// reaching each level by the index the previous append returns.
		/// </summary>
		private void appendСведПроизвИмпорт_Поставщик(System.Collections.Generic.IList<strОборот> lstОборот,
			string кодПродукц,
			string ПроизвНазв,
			string ПроизвИНН,
			string ПроизвКПП,
			string ПоставщНазв,
			string ПоставщИНН,
			string ПоставщКПП,
			string ДатаЗакупки,
			string НомерТТН,
			string НомерДТ,
			string Объем){

			// The returned value is an index into СловарьПроизводителиИмпортеры, not the
			// producer's id. The next line reads that id, and the id is what groups records under
			// a producer.
			int ИД_Произв = appendСловарьПроизводителиИмпортеры(ПроизвНазв, ПроизвИНН, ПроизвКПП);

			int ПроизвID = СловарьПроизводителиИмпортеры[ИД_Произв].ИД;
			// i is the position of the product-code entry in lstОборот. Its сведПроизвИмпорт list
			// is the next level down.
			int i = strОборот.appendStrОборот(lstОборот, кодПродукц);
			System.Collections.Generic.IList<strСведПроизвИмпорт> lstСведПроизвИмпорт = lstОборот[i].сведПроизвИмпорт;
			int j = strСведПроизвИмпорт.appendСведПроизвИмпорт(lstСведПроизвИмпорт, ПроизвID);
			System.Collections.Generic.IList<strПоставщик> lstПоставщик = lstСведПроизвИмпорт[j].lstПоставщик;
			appendПоставщикПродукция(lstПоставщик,//"Продукция4"не заполняется, т.к. колонка выводится только в векторе "10"
				ПоставщНазв, ПоставщИНН, ПоставщКПП,
				ДатаЗакупки, НомерТТН, НомерДТ, Объем);
		}

		/// <summary>
		/// Takes the same path as the supplier helper down to the producer entry, but ends in that
		/// entry's lstДвижение and passes the thirteen movement values through in order.
		/// </summary>
		private void appendСведПроизвИмпорт_Движение(System.Collections.Generic.IList<strОборот> lstОборот,
			string кодПродукц,
			string ПроизвНазв,
			string ПроизвИНН,
			string ПроизвКПП,
			string П100000000006,
			string П100000000007,
			string П100000000008,
			string П100000000009,
			string П100000000010,
			string П100000000011,
			string П100000000012,
			string П100000000013,
			string П100000000014,
			string П100000000015,
			string П100000000016,
			string П100000000017,
			string П100000000018){

			int ИД_Произв = appendСловарьПроизводителиИмпортеры(ПроизвНазв, ПроизвИНН, ПроизвКПП);

			int ПроизвID = СловарьПроизводителиИмпортеры[ИД_Произв].ИД;
			int i = strОборот.appendStrОборот(lstОборот, кодПродукц);
			System.Collections.Generic.IList<strСведПроизвИмпорт> lstСведПроизвИмпорт = lstОборот[i].сведПроизвИмпорт;
			int j = strСведПроизвИмпорт.appendСведПроизвИмпорт(lstСведПроизвИмпорт, ПроизвID);
			appendДвижение(lstСведПроизвИмпорт[j].lstДвижение,
					П100000000006,
					П100000000007,
					П100000000008,
					П100000000009,
					П100000000010,
					П100000000011,
					П100000000012,
					П100000000013,
					П100000000014,
					П100000000015,
					П100000000016,
					П100000000017,
					П100000000018);
		}

		/// <summary>
		/// Forwards the thirteen values unchanged and in the same order to
		/// strДвижение.appendДвижение.
		/// </summary>
		private void appendДвижение(System.Collections.Generic.IList<strДвижение> lstДвижение,
			string П100000000006,
			string П100000000007,
			string П100000000008,
			string П100000000009,
			string П100000000010,
			string П100000000011,
			string П100000000012,
			string П100000000013,
			string П100000000014,
			string П100000000015,
			string П100000000016,
			string П100000000017,
			string П100000000018){

			strДвижение.appendДвижение(lstДвижение,
				П100000000006, П100000000007, П100000000008, П100000000009, П100000000010,
				П100000000011, П100000000012, П100000000013, П100000000014, П100000000015,
				П100000000016, П100000000017, П100000000018);
		}
	}

	/// <summary>
	/// Version 4.30 of the form, identical to 4.31 apart from ВерсФорм.
	/// </summary>
	public class ExportDataAlco500_30: ExportDataAlco500 {
		public ExportDataAlco500_30(DocSlot aSlot, ExportingParams aExpParams): base(aSlot, aExpParams) {}
		public override string ВерсФорм {
			get { return "4.30"; }
		}
	}

	public class ExportDataAlco500_31: ExportDataAlco500 {
		public ExportDataAlco500_31(DocSlot aSlot, ExportingParams aExpParams): base(aSlot, aExpParams) {}
		public override string ВерсФорм {
			get { return "4.31"; }
		}
	}
}
