/*
 * Root CRS_OECD element. It carries a version attribute, passed to AddAttrib with flag true, and
 * exposes its MessageSpec and CrsBody children through read-only properties.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716.Vers6
{
//<B2N:CRS_OECD version> & <B2N:MessageSpec> & <B2N:CrsBody>
public class CRS_OECD : NoXMLStringer716
{
		private xmlString _version;
		public xmlString version { get { return _version; } }

		protected override void fillAttribs()
		{
			AddAttrib<xmlString>("version", version, true);
		}

		private MessageSpec _messagespec;
		public MessageSpec MessageSpec
		{
			get
			{
				return _messagespec;
			}
		}

		private CrsBody _crsbody;
		public CrsBody CrsBody
		{
			get
			{
				return _crsbody;
			}
		}
}
}
