/*
 * Builds one third-party info element. Its owner must set index and rowIndex first. initThis casts
 * the export data to ExportData716, fetches the record at rowIndex and index, and copies TINRus,
 * KPPRus and NameShRus into strings. fillAttribs writes these as attributes, and KPPRus is the
 * only one added without the true flag.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06 {
	public class DueDilThirdPartyInfo : NoXMLStringer716Indexed
	{
		public int rowIndex { get; set; }

		private Common.xmlString _tinrus;
		private Common.xmlString _kpprus;
		private Common.xmlString _nameshrus;
		public Common.xmlString TINRus { get { return _tinrus; } }
		public Common.xmlString KPPRus { get { return _kpprus; } }
		public Common.xmlString NameShRus { get { return _nameshrus; } }


		protected override void fillAttribs()
		{
			AddAttrib("TINRus", TINRus, true);
			AddAttrib("KPPRus", KPPRus);
			AddAttrib("NameShRus", NameShRus, true);
		}

		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);

			var data = (ExportData716)exportData;
			var dd = data.getDueDilThirdPartyInfo(rowIndex, index);
			_tinrus = new Common.xmlString(dd.TINRus);
			_kpprus = new Common.xmlString(dd.KPPRus);
			_nameshrus = new Common.xmlString(dd.NameShRus);
		}
	}
}
