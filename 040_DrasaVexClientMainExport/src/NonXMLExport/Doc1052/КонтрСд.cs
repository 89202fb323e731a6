// ReSharper disable FieldCanBeMadeReadOnly.Local
using DrasaVex.Client.Main.Export.NonXMLExport.Common;
using DrasaVex.Client.Main.ViewModel;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc1052 {
	/// <summary>
	/// Element built from one deal row: its attributes are read from cells of that row, and
	/// initThis attaches КодТипСд and КодИстИнф children for the same row.
	/// </summary>
	public class КонтрСд : NoXmlStringer1052WithRowIndex {
        /// <summary>
        /// Each property is expression-bodied, so every access reads its cell again by a fixed code
        /// string; nothing is cached.
        /// </summary>
        public xmlString ГрупОС => xsCellValue("700000100012");
		public xmlString КодНаимСд => xsCellValue("700000100013");
		public xmlString КодСторСд => xsCellValue("700000100014");
		public xmlString ПрОпрЦен => xsCellValue("700000100015");
		public xmlString КодОпрЦен => xsCellValue("700000100017");
		public xmlString КодМетЦен => xsCellValue("700000100019");
		/// <summary>
		/// КолУчСд is built directly as an xmlInteger with a "0" second argument, rather than
		/// through xint like the amounts below.
		/// </summary>
		public xmlInteger КолУчСд => new xmlInteger(getCellValue("700000100030"), "0");
		xmlString _коднаимсд;
		xmlString _кодсторсд;
		xmlString _пропрцен;
		xmlString _кодопрцен;
		xmlString _кодметцен;
		xmlInteger _колучсд;

	    /// <summary>
	    /// Attributes are added in this call order; КодМетЦен is the only one here passed false as
	    /// a third argument.
	    /// </summary>
	    protected override void fillAttribs() {
		    AddAttrib("ГрупОС",ГрупОС);
		    AddAttrib("КодНаимСд",КодНаимСд);
		    AddAttrib("КодСторСд",КодСторСд);
		    AddAttrib("ПрОпрЦен",ПрОпрЦен);
		    AddAttrib("КодОпрЦен",КодОпрЦен);
		    AddAttrib("КодМетЦен",КодМетЦен,false);
		    AddAttrib("КолУчСд",КолУчСд);
		}


		КодТипСд _кодтипсд;
		public КодТипСд КодТипСд => _кодтипсд;
		КодИстИнф _кодистинф;
		public КодИстИнф КодИстИнф => _кодистинф;

	    /// <summary>
	    /// Base initialisation runs before the children are added; both children receive
	    /// индексСтрокиСделки, so they read the same row as this element.
	    /// </summary>
	    protected override void initThis(ExportData exportData) {
		    base.initThis(exportData);
		    addSubElement(new КодТипСд(exportData, индексСтрокиСделки));
		    addSubElement(new КодИстИнф(exportData, индексСтрокиСделки));
		}

		/// <summary>
		/// Only passes the row index to the base; no sub-elements are created in the constructor
		/// itself.
		/// </summary>
		public КонтрСд(ExportData exportData, int ИндексСделки) : base(exportData, ИндексСделки) {
		}

	}

    /// <summary>
    /// Child of КонтрСд holding three code attributes, each read from its own cell of the same row.
    /// </summary>
    public class КодТипСд : NoXmlStringer1052WithRowIndex {
        public xmlString Код1 => xsCellValue("700000100040");
		public xmlString Код2 => xsCellValue("700000100041");
		public xmlString Код3 => xsCellValue("700000100042");
		xmlString _код1;
		xmlString _код2;
		xmlString _код3;

	    protected override void fillAttribs() {
		    AddAttrib("Код1",Код1);
		    AddAttrib("Код2",Код2);
		    AddAttrib("Код3",Код3);
		}


    	public КодТипСд(ExportData exportData, int индексСтрокиСделки) : base(exportData, индексСтрокиСделки) {
    	}
    }

    /// <summary>
    /// Child of КонтрСд with the nine source attributes Ист251 to Ист259, each read from its own
    /// cell of the row.
    /// </summary>
    public class КодИстИнф : NoXmlStringer1052WithRowIndex {
        public xmlString Ист251 => xsCellValue("700000100021");
		public xmlString Ист252 => xsCellValue("700000100022");
		public xmlString Ист253 => xsCellValue("700000100023");
		public xmlString Ист254 => xsCellValue("700000100024");
		public xmlString Ист255 => xsCellValue("700000100025");
		public xmlString Ист256 => xsCellValue("700000100026");
		public xmlString Ист257 => xsCellValue("700000100027");
		public xmlString Ист258 => xsCellValue("700000100028");
		public xmlString Ист259 => xsCellValue("700000100029");

	    protected override void fillAttribs() {
		    AddAttrib("Ист251",Ист251);
		    AddAttrib("Ист252",Ист252);
		    AddAttrib("Ист253",Ист253);
		    AddAttrib("Ист254",Ист254);
		    AddAttrib("Ист255",Ист255);
		    AddAttrib("Ист256",Ист256);
		    AddAttrib("Ист257",Ист257);
		    AddAttrib("Ист258",Ист258);
		    AddAttrib("Ист259",Ист259);
		}


    	public КодИстИнф(ExportData exportData, int индексСтрокиСделки) : base(exportData, индексСтрокиСделки) {
    	}
    }

    /// <summary>
    /// Income and expense totals for one row: the regional sums go through xIntNullIfZero and are
    /// added with false, while the base sums use xint.
    /// </summary>
    public class ДохРасхСд : NoXmlStringer1052WithRowIndex {
        public xmlInteger СумДохСд => xint(getCellValue("700000100032"));
		public xmlInteger СумДохСдРег => xIntNullIfZero(getCellValue("700000100033"));
		public xmlInteger СумРасхСд => xint(getCellValue("700000100034"));
		public xmlInteger СумРасхСдРег => xIntNullIfZero(getCellValue("700000100035"));
		xmlInteger _сумдохсд;

		protected override void fillAttribs() {
		    AddAttrib("СумДохСд",СумДохСд);
		    AddAttrib("СумДохСдРег",СумДохСдРег,false);
		    AddAttrib("СумРасхСд",СумРасхСд);
		    AddAttrib("СумРасхСдРег",СумРасхСдРег,false);
		}

		/// <summary>
		/// Only stores the row index through the base; cells are read when fillAttribs touches the
		/// properties.
		/// </summary>
		public ДохРасхСд(ExportData exportData, int индексСтрокиСделки) : base(exportData, индексСтрокиСделки) {
		}
	}
}
