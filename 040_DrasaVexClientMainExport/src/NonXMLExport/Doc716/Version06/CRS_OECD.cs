/*
 * Builds the root element of the export. It writes the version attribute from Data.ВерсФорм plus
 * the xmlns declarations, all with the true flag, then adds MessageSpec followed by CrsBody as
 * children.
 */
namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Version06 {
	public class CRS_OECD : FileStringer716
	{
		private Common.xmlString _version;

		/// <summary>
		/// A new string is built from Data on every read.
		/// </summary>
		public Common.xmlString version { get { return Common.xmlString.newString(Data.ВерсФорм); } }

		protected override void fillAttribs()
		{
			AddAttrib("version", version,true);
			AddAttrib("xmlns", "urn:oecd:ties:crs:v2", true);
			AddAttrib("xmlns:cfc", "urn:oecd:ties:commontypesfatcacrs:v2", true);
			AddAttrib("xmlns:stf", "urn:oecd:ties:crsstf:v5", true);
			AddAttrib("xmlns:xsi", "http://www.w3.org/2001/XMLSchema-instance", true);
		}
		private MessageSpec _messagespec;public MessageSpec MessageSpec { get { return factory<MessageSpec>(ref _messagespec, Data); } }
		private CrsBody _crsbody;public CrsBody CrsBody { get { return factory<CrsBody>(ref _crsbody, Data); } }
		protected override void initThis(ExportData exportData)
		{
			base.initThis(exportData);
			addSubElement<MessageSpec>(MessageSpec);
			addSubElement<CrsBody>(CrsBody);
		}
	}
}
