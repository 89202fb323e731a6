/*
 * Text element that writes its issuedBy and INType fields as required attributes. Neither field is
 * given a value anywhere in this class.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
	public class OrganRUIN_Type : TextOnlyStringer
	{
		private xmlString _issuedby;
		private xmlString _intype;

		public xmlString issuedBy
		{
			get
			{
				return _issuedby;
			}
		}
		public xmlString INType
		{
			get
			{
				return _intype;
			}
		}

		protected override void fillAttribs()
		{
			AddAttrib("issuedBy", issuedBy, true);
			AddAttrib("INType", INType, true);

		}
	}
}
