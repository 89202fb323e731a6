/*
 * Finds a document of a given type in a dynamic container, and reads one value from an XML string.
 * get_ke_data returns the first document found, the first protocolCheck document whose text
 * contains a fixed marker, or the one with a given parent id; get_date returns the first XPath
 * match's text or trimmed attribute, or "" on any failure.
 */
using System.Xml;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Security;
using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraLayout;
using DevExpress.XtraVerticalGrid.Rows;
using DevExpress.XtraRichEdit;
using DevExpress.XtraRichEdit.API.Native;
using DevExpress.XtraPrinting;
using Unity;
using DevExpress.XtraEditors.DXErrorProvider;

namespace DrasaVex.Client.Desktop
{
	public static partial class KELite
	{
		/// <summary>
		/// Returns null for a null container or when no document matches.
		/// </summary>
		public static object get_ke_data(dynamic Fns_DC, string type_doc, string doc_id = "")
		{
			dynamic Doc = null;

			if ((Fns_DC) == (null)) { return null; }
			// найти документы с заданным именем
			var tst = Fns_DC.FindDocumentsByType(type_doc);
			if (tst.Count > 0)
			{
				Doc = tst.GetEnumerator();
				if ((doc_id) == "")
				{
					if ((type_doc) == "protocolCheck")
					{
						while (Doc.MoveNext())
						{
							string eText = build_text(Doc.Current.Content);
							if ((str.instr(eText, "<РЈРџРџ:РџСЂРѕРІРµСЂСЏРµРјС‹Р№Р”РѕРєСѓРјРµРЅС‚")) > (0)) { return Doc.Current; }
						}
						return null;
					}
					// With an empty doc_id, any other type takes the first document found.
					Doc.MoveNext();
					return Doc.Current;
				}
				else
				{
					while (Doc.MoveNext())
					{
						// Reading ParentDocumentId may throw; the empty catch skips that document
						// and moves on.
						try
						{
							if ((Doc.Current.ParentDocumentId) == (doc_id)) { return Doc.Current; }
						}
						catch
						{
						}
					}
				}
			}
			return null;
		}

		public static string get_date( string xml, string tree, string attrib )
		{
			var doc = new XmlDocument();
			try
			{
				doc.LoadXml( xml );
			}
			catch
			{
				return "";
			}
			if ( doc == null ) return "";
			XmlNodeList nodeList = doc.SelectNodes( tree );
			if ( nodeList == null ) return "";
			if ( nodeList.Count == 0 ) return "";
			XmlNode node = nodeList.Item( 0 );
			// An empty attrib returns the node text; a missing attribute returns "".
			if ( attrib == "" )
			{
				return node.InnerText;
			}
			else
			{
				var nn = node.Attributes.GetNamedItem( attrib );
				if ( nn == null ) return "";
				return str.trim( nn.Value.ToString() );
			}
		}
	}
}
