/*
 * Root Файл node of the newer export tree. fillAttribs writes the XML Schema instance namespace
 * declaration and the required ИдФайл, ВерсПрог and ВерсФорм attributes, and initThis adds one
 * Документ child built from the same Data. ИдФайл rewraps the identifier the base class provides.
 * ВерсФорм comes from the ExportData624_2 override when stringer624 chose that data class.
 */
using System.ComponentModel.Design.Serialization;
using DrasaVex.Client.Main.Common.Records;
using RENBERIO.SysLib;
using DrasaVex.Client.Main.Export.NonXMLExport.Data624;
using DrasaVex.Client.Main.Export.NonXMLExport.Stringer624;
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc624_2
{
	public class Файл : FileStringer624
	{
		public xmlString ИдФайл		// атрибут
		{
			get
			{
				return newString(base.ИдФайл);
			}
		}

		public xmlString ВерсПрог		// атрибут
		{
			get
			{
				if (Data == null) return xmlString.empty;
				return newString(Data.ВерсПрог);
			}
		}

		public xmlString ВерсФорм		// атрибут
		{
			get
			{
				return newString(Data.ВерсФорм);
			}
		}

		protected override void fillAttribs()
		{
			AddAttrib("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance", true);
			AddAttrib("ИдФайл",		ИдФайл,		required: true);
			AddAttrib("ВерсПрог",	ВерсПрог,	required: true);
			AddAttrib("ВерсФорм",	ВерсФорм,	required: true);
		}

		private Документ _документ;
		public Документ Документ
		{
			get
			{
				return
					factory(
						ref _документ,
						Data);
			}
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);

			toSequence(Документ);
		}
	}
}
