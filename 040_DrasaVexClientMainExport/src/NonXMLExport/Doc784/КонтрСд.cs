namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784
{
    using System.Xml.Serialization;
    using System.ComponentModel;
    using System;
    using System.Diagnostics;
	using DrasaVex.CoreLib;
	using DrasaVex.Client.Main.Export.NonXMLExport.UT_UVKNRSD;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.33440")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true)]
    public class КонтрСд : NoXmlStringer784WithRowIndex
    {
        private КодИстИнф кодИстИнфField;

		public string ГрупОС
		{
			get
			{
				return getCellValue("700000100012");
			}
		}

		public string КодНаимСд
		{
			get
			{
				return getCellValue("700000100013");
			}
		}

		public string КодСторСд
		{
			get
			{
				return getCellValue("700000100014");
			}
		}

		public string ПрОпрЦен
		{
			get
			{
				return getCellValue("700000100015");
			}
		}

		public string КомПрОпрЦен
		{
			get
			{
				return getEcranedCellValue("700000100016");
			}
		}

		public string КодОпрЦен
		{
			get
			{
				return getCellValue("700000100017");
			}
		}

		public string КомКодОпрЦен
		{
			get
			{
				return getEcranedCellValue("700000100018");
			}
		}

		public string КодМетЦен
		{
			get
			{
				return getCellValue("700000100019");
			}
		}

		public string КомКодМетЦен
		{
			get
			{
				return getEcranedCellValue("700000100020");
			}
		}

		public string КолУчСд
		{
			get
			{
				return getCellValue("700000100030");
			}
		}

		public string КомКолУчСд
		{
			get
			{
				return getEcranedCellValue("700000100031");
			}
		}

		protected override void fillAttribs()
		{
			AddAttrib("ГрупОС", ГрупОС, true);
			AddAttrib("КодНаимСд", КодНаимСд, true);
			AddAttrib("КодСторСд", КодСторСд, true);
			AddAttrib("ПрОпрЦен", ПрОпрЦен, true);
			AddAttrib("КодОпрЦен", КодОпрЦен, true);
			AddAttrib("КолУчСд", КолУчСд, true);

			AddAttrib("КомПрОпрЦен", КомПрОпрЦен, false);
			AddAttrib("КомКодОпрЦен", КомКодОпрЦен, false);
			AddAttrib("КодМетЦен", КодМетЦен, false);
			AddAttrib("КомКодМетЦен", КомКодМетЦен, false);
			AddAttrib("КомКолУчСд", КомКолУчСд, false);
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			addSubElement(new КодИстИнф(exportData, индексСтрокиСделки));
		}

		public КонтрСд(ExportData exportData, int ИндексСделки)
			: base(exportData, ИндексСделки)
		{
		}
	}

    public class КодИстИнф : NoXmlStringer784WithRowIndex
    {

		public string Ист251
		{
			get
			{
				return getCellValue("700000100021");
			}
		}

		public string Ист252
		{
			get
			{
				return getCellValue("700000100022");
			}
		}

		public string Ист253
		{
			get
			{
				return getCellValue("700000100023");
			}
		}

		public string Ист254
		{
			get
			{
				return getCellValue("700000100024");
			}
		}

		public string Ист255
		{
			get
			{
				return getCellValue("700000100025");
			}
		}

		public string Ист256
		{
			get
			{
				return getCellValue("700000100026");
			}
		}

		public string Ист257
		{
			get
			{
				return getCellValue("700000100027");
			}
		}

		public string Ист258
		{
			get
			{
				return getCellValue("700000100028");
			}
		}

		public string Ист259
		{
			get
			{
				return getCellValue("700000100029");
			}
		}

		protected override void fillAttribs()
		{
			AddAttrib("Ист251", Ист251, "0", true);
			AddAttrib("Ист252", Ист252, "0", true);
			AddAttrib("Ист253", Ист253, "0", true);
			AddAttrib("Ист254", Ист254, "0", true);
			AddAttrib("Ист255", Ист255, "0", true);
			AddAttrib("Ист256", Ист256, "0", true);
			AddAttrib("Ист257", Ист257, "0", true);
			AddAttrib("Ист258", Ист258, "0", true);
			AddAttrib("Ист259", Ист259, "0", true);
		}

		public КодИстИнф(ExportData exportData, int индексСтрокиСделки)
			: base(exportData, индексСтрокиСделки)
		{
		}

		protected override bool printThis
		{
			get
			{
				return
				!string.IsNullOrEmpty(Ист251)
				|| !string.IsNullOrEmpty(Ист252)
				|| !string.IsNullOrEmpty(Ист253)
				|| !string.IsNullOrEmpty(Ист254)
				|| !string.IsNullOrEmpty(Ист255)
				|| !string.IsNullOrEmpty(Ист256)
				|| !string.IsNullOrEmpty(Ист257)
				|| !string.IsNullOrEmpty(Ист258)
				|| !string.IsNullOrEmpty(Ист259)
				;
			}
		}
	}
}
