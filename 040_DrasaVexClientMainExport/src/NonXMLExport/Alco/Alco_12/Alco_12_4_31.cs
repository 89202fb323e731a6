/*
 * Sets up the 4.31 version of the Alk report: the root Файл element, its ФормаОтч child and the
 * two classes that can describe the form kind. The root stringer registers the Alk_12_4_31.xsd
 * schema, writes the date, form version and program name as attributes, and during initThis adds
 * ФормаОтч, Справочники and Документ as child elements in that order. Every element reads the same
 * export data, cast to ExportDataAlco500_31. ФормаОтч picks the primary or the corrective form
 * kind from the correction number.
 */
using System;
using System.Collections.Generic;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12 {
	public class alcoFileStringer500_31 : alcoFileStringer500 {
		protected ExportDataAlco500_31 Data { get { return _exportData as ExportDataAlco500_31; } }
		protected override void initFormatsInfo() {
			// Links this format to the Alk_12_4_31.xsd schema with version "4.31", checked by the
			// classic XSD method.
			addFormatInfo("Alk_12_4_31.xsd", "Alk", "4.31", null, null, false, SchemaCheckMethod.ClassicXsd);
		}
	}
}
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_31  {
	public class Файл : DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.alcoFileStringer500_31 {
		private string датаДок;
		private ФайлВерсФорм версФорм;
		private string наимПрог;
		private ФормаОтч формаОтч;
		private Справочники справочники;
		private Документ документ;

		/// <summary>
		/// The backing field is passed by reference so that factory can fill it using the shared
		/// export data.
		/// </summary>
		public ФормаОтч ФормаОтч { get { return factory(ref формаОтч, this.Data); } }
		public Справочники Справочники { get { return factory(ref справочники, this.Data); } }
		public Документ Документ { get { return factory(ref документ, this.Data); } }
		public string ВерсФорм { get { return Data.ВерсФорм; } }
		public string ДатаДок { get { return Data.ДатаДок; } }
		/// <summary>
		/// Only the program name is passed through ecranedString, and it takes its value from
		/// ВерсПрог; the date and the form version are written unchanged.
		/// </summary>
		public string НаимПрог { get { return ecranedString(Data.ВерсПрог); } }
		protected override void fillAttribs() {
			AddAttrib("ДатаДок", ДатаДок, true);
			AddAttrib("ВерсФорм", ВерсФорм, true);
			AddAttrib("НаимПрог", НаимПрог, true);
		}
		protected override void initThis(ExportData exportData) {
			// Base initialization runs first, and the order of the three calls below sets the
			// order of the children.
			base.initThis(exportData);
			addSubElement<ФормаОтч>(ФормаОтч);
			addSubElement<Справочники>(Справочники);
			addSubElement<Документ>(Документ);
		}
	}
}
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12 {
	public class NoXMLStringerAlco31 : NoXMLStringer500 {
		/// <summary>
		/// The as-cast gives null when the export data is of another type, so any later access to
		/// its members would then fail.
		/// </summary>
		protected ExportDataAlco500_31 Data { get { return _exportData as ExportDataAlco500_31; } }
	}
}
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_31  {
	public class   ФормаОтч : NoXMLStringerAlco31 {
		private object itemField;
		[System.Xml.Serialization.XmlElementAttribute("Первичная", typeof(ФормаОтчПервичная))]
		[System.Xml.Serialization.XmlElementAttribute("Корректирующая", typeof(ФормаОтчКорректирующая))]
		public object Item {
			get { return this.itemField; }
			set { this.itemField = value; }
		}
		
		public string НомФорм { get { return Data.НомФорм; } }
		public string ПризПериодОтч { get { return Data.ПризПериодОтч; } }
		public string ГодПериодОтч { get { return Data.ОтчетГод; } }
		protected override void fillAttribs() {
			AddAttrib("НомФорм", НомФорм, true);
			AddAttrib("ПризПериодОтч", ПризПериодОтч, true);
			AddAttrib("ГодПериодОтч", ГодПериодОтч, true);
		}
		public override IEnumerable<string> Print(LineCounter lc) {
			yield return tagOpen(lc);
			// A correction number of "0" means the primary form; any other value, null included,
			// since "0".Equals(null) is false, writes a corrective element carrying that number.
			if("0".Equals(Data.НомКорр))
				yield return Print(lc, "Первичная");
			else
				yield return Print(lc, String.Format("Корректирующая НомерКорр=\"{0}\" ", Data.НомКорр));
			yield return tagClose;
		}
	}
}
namespace DrasaVex.Client.Main.Export.NonXMLExport.Alco.Alco_12.Alco_12_4_31  {
	public class ФормаОтчКорректирующая {
		private string номерКорр;

		public string НомерКорр {
			get { return this.номерКорр; }
			set { this.номерКорр = value; }
		}
	}
	public class ФормаОтчПервичная {
	}
}
