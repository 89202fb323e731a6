/*
 * Text element with tag "Name" and an optional nameType attribute, built from a name struct.
 * createFormStruct hands the name text to factory, then sets nameType on the instance that factory
 * placed in n. A nameType that was never initialised is therefore passed to AddAttrib as is.
 */
using DrasaVex.Client.Main.Export.NonXMLExport.Common;

namespace DrasaVex.Client.Main.Export.NonXMLExport.Doc716
{
	public class OrgName : TextOnlyStringer
	{
		private xmlString _nametype;

		public static OrgName createFormStruct(ExportData716.strName str)
		{
			OrgName n = null;
			factory(ref n, str.name);
			n.initNameType(str.nameType);
			return n;
		}

		protected override string TagName
		{
			get
			{
				return "Name";
			}
		}

		public xmlString nameType
		{
			get
			{
				return _nametype;
			}
		}
		protected override void fillAttribs()
		{
			AddAttrib("nameType", nameType, false);
		}

		public void initNameType(string str)
		{
			xmlString.strProp(ref _nametype, str);
		}
	}
}
