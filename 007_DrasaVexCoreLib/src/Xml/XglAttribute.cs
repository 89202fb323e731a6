/*
 * A plain record of one XML attribute's namespace, local name, prefix and value;
 * DuplicateIndependent builds a new instance copying all four fields.
 */
using System.Xml;

using DrasaVex.CoreLib.Containers;

namespace DrasaVex.CoreLib.Xml
{
  public class XglAttribute : OiRecuperable<XglAttribute>
  {
    public string NamespaceURI;
    public string LocalName;
    public string Prefix;
    public string Value;
    
    public XglAttribute DuplicateIndependent()
    {
      return new XglAttribute { LocalName = LocalName, NamespaceURI = NamespaceURI, Prefix = Prefix, Value = Value };
    }
  }
}
