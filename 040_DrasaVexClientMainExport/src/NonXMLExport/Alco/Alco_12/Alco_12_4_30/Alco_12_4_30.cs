/*
 * Builds the line-by-line text for an Оборот element and the tree beneath it: Оборот prints one
 * СведПроизвИмпорт per record, each СведПроизвИмпорт prints its Поставщик and Движение records,
 * and each Поставщик prints its Продукция records. Every Print is a lazy iterator that yields the
 * opening tag, the children's lines and then the closing tag, and passes the same LineCounter down
 * the whole tree. Attributes come from fillAttribs overrides that read the wrapped ExportDataAlco
 * record.
 */
using System.Collections.Generic;
using System.Linq;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_30 {
	public class Оборот : NoXMLStringerAlco30 {
		private string п_0;
		private string п_00000000000_3;
		/// <summary>
		/// The whole record is kept because Print reads its сведПроизвИмпорт list only when the
		/// lines are enumerated, not at construction.
		/// </summary>
		private ExportDataAlco.strОборот O;
		public string ПN { get { return п_0; } }
		public string П000000000003 { get { return п_00000000000_3; } }
		protected override void fillAttribs() {
			AddAttrib("ПN", ПN, true);
			AddAttrib("П000000000003", П000000000003, true);
		}
		public override IEnumerable<string> Print(LineCounter lc) {
			yield return tagOpen(lc);
			// A null or empty list still produces one child, built from strСведПроизвИмпорт(-1),
			// so the element is never printed without a СведПроизвИмпорт inside it.
			if(O.сведПроизвИмпорт != null && O.сведПроизвИмпорт.Any())
				foreach(ExportDataAlco.strСведПроизвИмпорт сведПроизвИмпорт in O.сведПроизвИмпорт)
					foreach(var s in new СведПроизвИмпорт(сведПроизвИмпорт).Print(lc))
						yield return s;
			else
				foreach(string s in new СведПроизвИмпорт(new ExportDataAlco.strСведПроизвИмпорт(-1)).Print(lc))
					yield return s;
			yield return tagClose;
		}
		public Оборот(ExportDataAlco.strОборот o) {
			O = o;
			// Both attribute values are fixed here when the object is built, while the other
			// classes in this file read their record each time a property is accessed.
			п_0 = O.serial.ToString();
			п_00000000000_3 = O.prodCode;
		}
	}
	public class СведПроизвИмпорт : NoXMLStringerAlco30 {
		private string п_0;
		private string идПроизвИмп;
		private ExportDataAlco.strСведПроизвИмпорт imp;
		/// <summary>
		/// The value is computed from imp on each access, so the п_0 field plays no part in it.
		/// </summary>
		public string ПN { get { return imp.Serial.ToString(); } }
		public string ИдПроизвИмп { get { return imp.ИДПроизвИмп.ToString(); } }
		protected override void fillAttribs() {
			AddAttrib("ПN", ПN, true);
			AddAttrib("ИдПроизвИмп", ИдПроизвИмп, true);
		}
		public override IEnumerable<string> Print(LineCounter lc) {
			yield return tagOpen(lc);
			// Null lists are skipped, and empty lists yield nothing, so unlike Оборот this element
			// can close with no children.
			if(imp.lstПоставщик != null)
				foreach(ExportDataAlco.strПоставщик Поставщик in imp.lstПоставщик)
					foreach(string s in new Поставщик(Поставщик).Print(lc))
						yield return s;
			if(imp.lstДвижение != null)
				foreach(ExportDataAlco.strДвижение Движение in imp.lstДвижение)
					foreach(string s in new Движение(Движение).Print(lc))
						yield return s;
			yield return tagClose;
		}
		public СведПроизвИмпорт(ExportDataAlco.strСведПроизвИмпорт imp) { this.imp = imp; }
	}
	public class Поставщик : NoXMLStringerAlco30 {
		private ExportDataAlco.strПоставщик П;
		public string ПN { get { return П.Serial.ToString(); } }
		public string ИдПоставщика { get { return П.ИдПоставщика.ToString(); } }
		protected override void fillAttribs() {
			AddAttrib("ПN", ПN, true);
			AddAttrib("ИдПоставщика", ИдПоставщика, true);
		}
		public override IEnumerable<string> Print(LineCounter lc) {
			yield return tagOpen(lc);
			// Same rule as in Оборот: with no products, a single Продукция built from a default
			// strПродукция is printed, so each Поставщик always has at least one.
			if(П.lstПродукция != null && П.lstПродукция.Any())
				foreach(ExportDataAlco.strПродукция продукция in П.lstПродукция)
					foreach(string s in new Продукция(продукция).Print(lc))
						yield return s;
			else
				foreach(string s in new Продукция(new ExportDataAlco.strПродукция()).Print(lc))
					yield return s;
			yield return tagClose;
		}
		public Поставщик(ExportDataAlco.strПоставщик п) { П = п; }
	}
	/// <summary>
	/// Has no Print override, so its output comes from the base class using the four attributes
	/// below.
	/// </summary>
	public class Продукция : NoXMLStringerAlco30 {
		private ExportDataAlco.strПродукция прод;
		public string ДатаЗакупки { get { return прод.ДатаЗакупки; } }
		public string НомерТтн { get { return прод.НомерТТН; } }
		public string НомерДт { get { return прод.НомерДТ; } }
		public string Объем { get { return прод.Объем; } }
		protected override void fillAttribs() {
			AddAttrib("П200000000013", ДатаЗакупки, true);
			AddAttrib("П200000000014", НомерТтн, true);
			AddAttrib("П200000000015", НомерДт, true);
			AddAttrib("П200000000016", Объем, true);
		}
		public Продукция(ExportDataAlco.strПродукция П) { прод = П; }
	}
	public class Движение : NoXMLStringerAlco30 {
		private ExportDataAlco.strДвижение Д;
		public string ПN { get { return Д.Serial.ToString(); } }
		/// <summary>
		/// Each amount goes through NoXMLStringer.toDecimal with the "0.00" format, so all thirteen
		/// values share one formatting rule.
		/// </summary>
		public string П100000000006 { get { return NoXMLStringer.toDecimal(Д.П100000000006, "0.00"); } }
		public string П100000000007 { get { return NoXMLStringer.toDecimal(Д.П100000000007, "0.00"); } }
		public string П100000000008 { get { return NoXMLStringer.toDecimal(Д.П100000000008, "0.00"); } }
		public string П100000000009 { get { return NoXMLStringer.toDecimal(Д.П100000000009, "0.00"); } }
		public string П100000000010 { get { return NoXMLStringer.toDecimal(Д.П100000000010, "0.00"); } }
		public string П100000000011 { get { return NoXMLStringer.toDecimal(Д.П100000000011, "0.00"); } }
		public string П100000000012 { get { return NoXMLStringer.toDecimal(Д.П100000000012, "0.00"); } }
		public string П100000000013 { get { return NoXMLStringer.toDecimal(Д.П100000000013, "0.00"); } }
		public string П100000000014 { get { return NoXMLStringer.toDecimal(Д.П100000000014, "0.00"); } }
		public string П100000000015 { get { return NoXMLStringer.toDecimal(Д.П100000000015, "0.00"); } }
		public string П100000000016 { get { return NoXMLStringer.toDecimal(Д.П100000000016, "0.00"); } }
		public string П100000000017 { get { return NoXMLStringer.toDecimal(Д.П100000000017, "0.00"); } }
		public string П100000000018 { get { return NoXMLStringer.toDecimal(Д.П100000000018, "0.00"); } }
		protected override void fillAttribs() {
			// Serial number first, then the amounts from П100000000006 to П100000000018 in order.
			AddAttrib("ПN", ПN, true);
			AddAttrib("П100000000006", П100000000006, true);
			AddAttrib("П100000000007", П100000000007, true);
			AddAttrib("П100000000008", П100000000008, true);
			AddAttrib("П100000000009", П100000000009, true);
			AddAttrib("П100000000010", П100000000010, true);
			AddAttrib("П100000000011", П100000000011, true);
			AddAttrib("П100000000012", П100000000012, true);
			AddAttrib("П100000000013", П100000000013, true);
			AddAttrib("П100000000014", П100000000014, true);
			AddAttrib("П100000000015", П100000000015, true);
			AddAttrib("П100000000016", П100000000016, true);
			AddAttrib("П100000000017", П100000000017, true);
			AddAttrib("П100000000018", П100000000018, true);
		}
		public Движение(ExportDataAlco.strДвижение Д) { this.Д = Д; }
	}
}
