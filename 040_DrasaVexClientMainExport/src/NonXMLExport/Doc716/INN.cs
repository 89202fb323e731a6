/*
 * Writes the reporting institution's tax number as three required attributes. issuedBy is always
 * "RU", INType is always "TIN", and the INN value is read from Data.RepFI_INN. Each value is built
 * once through strProp into its own backing field.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
	public class INN : NoXMLStringer716
	{
		private xmlString _issuedby;
		private xmlString _intype;
		private xmlString _inn;

		public xmlString issuedBy { get
			{ return xmlString.strProp(ref _issuedby, "RU"); }
		}
		public xmlString INType
		{
			get
			{ return xmlString.strProp(ref _intype, "TIN"); }
		}

		public xmlString propINN
		{
			get
			{ return xmlString.strProp(ref _inn, Data.RepFI_INN); }
		}

		protected override void fillAttribs()
		{
			AddAttrib("issuedBy", issuedBy, true);
			AddAttrib("INType", INType, true);
			AddAttrib("INN", propINN, true);
		}
	}
}
