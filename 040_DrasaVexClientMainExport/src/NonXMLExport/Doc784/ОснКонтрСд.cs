/*
 * Builds the ОснКонтрСд element for one transaction row. The element has its own ВзЗавис attribute
 * and two child elements, Осн105_14 and ОснРФ105_14. Each child is constructed with the same row
 * index, so all three read cells from the same row. Each class lists its attributes in fillAttribs
 * and reads their values through getCellValue with fixed cell codes. The two child classes
 * override TagName because their element names contain a dot.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784
{
    using System.Xml.Serialization;
    using DrasaVex.CoreLib;
    using DevExpress.Data.Filtering;
	using DrasaVex.Client.Main.Export.NonXMLExport.UT_UVKNRSD;

    public class ОснКонтрСд : NoXmlStringer784WithRowIndex
    {
	    private Осн105_14 осн10514Field;

        private ОснРФ105_14 оснРФ10514Field;

		[System.Xml.Serialization.XmlAttributeAttribute()]
		public string ВзЗавис
		{
			get
			{
				return getCellValue("700000100002");
			}
		}

		protected override void fillAttribs()
		{
			AddAttrib("ВзЗавис", ВзЗавис, false);
		}

		/// <summary>
		/// Base initialization runs first. The children are then added in this order, Осн105_14
		/// before ОснРФ105_14, and both reuse индексСтрокиСделки.
		/// </summary>
		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			addSubElement(new Осн105_14(exportData, индексСтрокиСделки));
			addSubElement(new ОснРФ105_14(exportData, индексСтрокиСделки));
		}

		public ОснКонтрСд(ExportData exportData, int ИндексСделки)
			: base(exportData, ИндексСделки)
		{
		}
	}

    public class Осн105_14 : NoXmlStringer784WithRowIndex
    {

		public string Осн121
		{
			get
			{
				return getCellValue("700000100003");
			}
		}

		public string Осн122
		{
			get
			{
				return getCellValue("700000100004");
			}
		}

		public string Осн123
		{
			get
			{
				return getCellValue("700000100005");
			}
		}

		public string Осн124
		{
			get
			{
				return getCellValue("700000100006");
			}
		}

		/// <summary>
		/// Every attribute here is passed with "0" and true. This differs from the parent's
		/// ВзЗавис, which is passed with false alone.
		/// </summary>
		protected override void fillAttribs()
		{
			AddAttrib("Осн121", Осн121, "0", true);
			AddAttrib("Осн122", Осн122, "0", true);
			AddAttrib("Осн123", Осн123, "0", true);
			AddAttrib("Осн124", Осн124, "0", true);
		}

		/// <summary>
		/// Supplies the element name "Осн105.14". The class name has an underscore where the tag
		/// has a dot, since C# identifiers cannot contain a dot.
		/// </summary>
		protected override string TagName
		{
			get
			{
				return "Осн105.14";
			}
		}

		public Осн105_14(ExportData exportData, int ИндексСделки)
			: base(exportData, ИндексСделки)
		{
		}
	}

    public class ОснРФ105_14 : NoXmlStringer784WithRowIndex
    {

		public string Осн131
		{
			get
			{
				return getCellValue("700000100007");
			}
		}

		public string Осн132
		{
			get
			{
				return getCellValue("700000100008");
			}
		}

		public string Осн133
		{
			get
			{
				return getCellValue("700000100009");
			}
		}

		public string Осн134
		{
			get
			{
				return getCellValue("700000100010");
			}
		}

		public string Осн135
		{
			get
			{
				return getCellValue("700000100011");
			}
		}

		/// <summary>
		/// The cell codes for Осн136 to Осн138 do not continue after Осн135's code. They jump to
		/// the codes ending 036 to 038.
		/// </summary>
		public string Осн136
		{
			get
			{
				return getCellValue("700000100036");
			}
		}

		public string Осн137
		{
			get
			{
				return getCellValue("700000100037");
			}
		}

		public string Осн138
		{
			get
			{
				return getCellValue("700000100038");
			}
		}

		protected override void fillAttribs()
		{
			AddAttrib("Осн131", Осн131, "0", true);
			AddAttrib("Осн132", Осн132, "0", true);
			AddAttrib("Осн133", Осн133, "0", true);
			AddAttrib("Осн134", Осн134, "0", true);
			AddAttrib("Осн135", Осн135, "0", true);
			AddAttrib("Осн136", Осн136, "0", true);
			AddAttrib("Осн137", Осн137, "0", true);
			AddAttrib("Осн138", Осн138, "0", true);
		}

		protected override string TagName
		{
			get
			{
				return "ОснРФ105.14";
			}
		}

		public ОснРФ105_14(ExportData exportData, int ИндексСделки)
			: base(exportData, ИндексСделки)
		{
		}
	}
}
