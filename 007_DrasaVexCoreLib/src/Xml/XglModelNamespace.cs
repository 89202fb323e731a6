/*
 * Wraps a namespace URI as an XmlAtomString; AtomizeNames attaches a name table to that string.
 */
using System.Xml;

namespace DrasaVex.CoreLib.Xml
{
  public class XglModelNamespace
  {
    public XmlAtomString URI;

    public XglModelNamespace()
    {
      URI = new XmlAtomString();
    }

    public XglModelNamespace(string aUri)
    {
      URI = new XmlAtomString(aUri);
    }

    internal void AtomizeNames(XmlNameTable aNameTable)
    {
      URI.NameTable = aNameTable;
    }
  }
}
