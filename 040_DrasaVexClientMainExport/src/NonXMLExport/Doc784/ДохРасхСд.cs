/*
 * Writes four values from one transaction row as attributes of this element. Each property reads
 * its value through getCellValue using a fixed cell code. The inherited row-indexed base class
 * does the rest of the work.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc784
{
    using System.Xml.Serialization;
    using DrasaVex.CoreLib;

    public class ДохРасхСд : NoXmlStringer784WithRowIndex
    {
        private string сумДохСдField;

        private string сумДохСдРегField;

        private string сумРасхСдField;

        private string сумРасхСдРегField;

		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
		public string СумДохСд
		{
			get
			{
				return getCellValue("700000100032");
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
		public string СумДохСдРег
		{
			get
			{
				return getCellValue("700000100033");
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
		public string СумРасхСд
		{
			get
			{
				return getCellValue("700000100034");
			}
		}

		[System.Xml.Serialization.XmlAttributeAttribute(DataType = "integer")]
		public string СумРасхСдРег
		{
			get
			{
				return getCellValue("700000100035");
			}
		}

		/// <summary>
		/// The two СумДохСд and СумРасхСд attributes use the overload that takes an extra "0" and
		/// true. The two Рег attributes use the shorter overload with false.
		/// </summary>
		protected override void fillAttribs()
		{
			AddAttrib("СумДохСд", СумДохСд, "0", true);
			AddAttrib("СумДохСдРег", СумДохСдРег, false);
			AddAttrib("СумРасхСд", СумРасхСд, "0", true);
			AddAttrib("СумРасхСдРег", СумРасхСдРег, false);
		}

		public ДохРасхСд(ExportData exportData, int ИндексСделки)
			: base(exportData, ИндексСделки)
		{
		}
	}
}
