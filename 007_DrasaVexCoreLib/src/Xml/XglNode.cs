/*
 * An in-memory XML element tree: each node holds its name fields, a text value, an optional
 * attribute list and an optional child list. ReadFromXmlScanner fills a node's name, value and
 * attributes from the scanner's current position, drawing attribute objects from an XglPool, and
 * AddChild links nodes into the tree. Lookups and typed accessors search only direct children or
 * this node's own attributes, by local name. Forfeit gives the whole subtree back recursively, and
 * DuplicateIndependent builds a deep copy that shares no attribute or child objects with the
 * source.
 */
using System;
using System.Collections.Generic;
using System.Text;
using DrasaVex.CoreLib.Containers;

namespace DrasaVex.CoreLib.Xml
{
  /// <summary>
  /// Класс XML-узла
  /// </summary>
  public class XglNode : OiRecuperable<XglNode>
  {
    public string LocalName;
    public string NamespaceURI;
    public string Prefix;
    public string Value;

    /// <summary>
    /// Either null or a list. RedimAttributes and Forfeit may leave it as an empty list, while a
    /// duplicate holds null instead of an empty list.
    /// </summary>
    private List<XglAttribute> fAttributes;
    /// <summary>
    /// Stays null until the first AddChild. A duplicate of a node with no children also holds null
    /// here.
    /// </summary>
    private List<XglNode> fChilds;

    /// <summary>
    /// Builds the copy with new, not from a pool, and copies attributes and children recursively
    /// through AssignSubitemsIndependently. Later changes to either tree do not reach the other.
    /// </summary>
    public XglNode DuplicateIndependent()
    {
      XglNode qResult = new XglNode();

      qResult.LocalName = this.LocalName;
      qResult.NamespaceURI = this.NamespaceURI;
      qResult.Prefix = this.Prefix;
      qResult.Value = this.Value;

      qResult.AssignSubitemsIndependently(this.fAttributes, this.fChilds);

      return qResult;
    }

    /// <summary>
    /// Replaces both lists with fresh ones of the same size, filled with duplicates of each entry.
    /// Children go through DuplicateIndependent again, so the copy recurses to every depth. A
    /// source list that Stuff.NotNullOrEmpty does not accept becomes null here.
    /// </summary>
    private void AssignSubitemsIndependently(List<XglAttribute> aAttributes, List<XglNode> aChilds)
    {
      if (Stuff.NotNullOrEmpty(aAttributes))
      {
        this.fAttributes = new List<XglAttribute>(aAttributes.Count);
        foreach (var Attribute in aAttributes) { this.fAttributes.Add(Attribute.DuplicateIndependent()); }
      }
      else
      {
        this.fAttributes = null;
      }

      if (Stuff.NotNullOrEmpty(aChilds))
      {
        this.fChilds = new List<XglNode>(aChilds.Count);
        foreach (var Child in aChilds) { this.fChilds.Add(Child.DuplicateIndependent()); }
      }
      else
      {
        this.fChilds = null;
      }
    }

    /// <summary>
    /// Releases the subtree depth first: every non-null attribute and child is forfeited before its
    /// list is cleared, and base.Forfeit runs last. The list objects are kept, emptied, rather than
    /// set to null.
    /// </summary>
    public override void Forfeit()
    {
      if (fAttributes != null)
      {
        foreach(var Attribute in fAttributes)
        {
          if (Attribute != null)
          {
            Attribute.Forfeit();
          }
        }
        fAttributes.Clear();
      }

      if (fChilds != null)
      {
        foreach(var Child in fChilds)
        {
          if (Child != null)
          {
            Child.Forfeit();
          }
        }
        fChilds.Clear();
      }
      base.Forfeit();
    }

    public bool AnyAttributes()
    {
      return ((fAttributes != null) && (fAttributes.Count > 0));
    }

    /// <summary>
    /// Returns the position of the first attribute whose LocalName equals aLocalName, using ordinal
    /// string equality. It returns -1 when there are no attributes or none match.
    /// </summary>
    public int IndexOfAttribute(string aLocalName)
    {
      if (fAttributes != null)
      {
        var QCount = fAttributes.Count;
        for (int i = 0; i < QCount; i++)
        {
          if (fAttributes[i].LocalName == aLocalName)
          {
            return i;
          }
        }
      }

      return -1;
    }

    /// <summary>
    /// aNamespace plays no part in the lookup, so the match is by local name alone. The other
    /// namespace overloads below behave the same way.
    /// </summary>
    public int IndexOfAttribute(XglModelNamespace aNamespace, string aLocalName)
    {
      return IndexOfAttribute(aLocalName);
    }

    public bool HasAttribute(string aLocalName)
    {
      return IndexOfAttribute(aLocalName) >= 0;
    }

    public bool HasAttribute(XglModelNamespace aNamespace, string aLocalName)
    {
      return IndexOfAttribute(aLocalName) >= 0;
    }

    /// <summary>
    /// Same scan as IndexOfAttribute, but it returns the first matching attribute itself, or null.
    /// </summary>
    public XglAttribute FindAttribute(string aLocalName)
    {
      if (fAttributes != null)
      {
        var QCount = fAttributes.Count;
        for (int i = 0; i < QCount; i++)
        {
          var Attribute = fAttributes[i];
          if (Attribute.LocalName == aLocalName)
          {
            return Attribute;
          }
        }
      }

      return null;
    }

    public XglAttribute FindAttribute(XglModelNamespace aNamespace, string aLocalName)
    {
      return FindAttribute(aLocalName);
    }


    /// <summary>
    /// Searches only direct children, not deeper descendants. When several children share the name,
    /// the first in list order is returned.
    /// </summary>
    public XglNode SelectSingleNode(string aLocalName)
    {
      if (fChilds != null)
      {
        foreach (var node in fChilds)
        {
          if (node.LocalName == aLocalName)
            return node;
        }
      }
      
      return null;
    }

    public XglNode Element(string aLocalName)
    {
      return SelectSingleNode(aLocalName);
    }

    /// <summary>
    /// Walks down one level per name and takes the first match at each level, with no backtracking.
    /// Take children a1 (with no b) and a2 (with child b): ("a","b") picks a1, finds no b and
    /// returns null, even though a2/b exists.
    /// </summary>
    public XglNode SelectSingleNodeDeep(string aLocalName1, string aLocalName2)
    {
      XglNode qResult;

      qResult = SelectSingleNode(aLocalName1);
      if (qResult == null) return null;
      qResult = qResult.SelectSingleNode(aLocalName2);
      if (qResult == null) return null;

      return qResult;
    }

    public XglNode SelectSingleNodeDeep(string aLocalName1, string aLocalName2, string aLocalName3)
    {
      XglNode qResult;

      qResult = SelectSingleNode(aLocalName1);
      if (qResult == null) return null;
      qResult = qResult.SelectSingleNode(aLocalName2);
      if (qResult == null) return null;
      qResult = qResult.SelectSingleNode(aLocalName3);
      if (qResult == null) return null;

      return qResult;
    }

    /// <summary>
    /// This is a lazy iterator, so fChilds is read only once enumeration starts. Children added
    /// before the loop reaches them are therefore seen.
    /// </summary>
    public IEnumerable<XglNode> SelectNodes(string aLocalName)
    {
      if (fChilds != null)
      {
        foreach (var node in fChilds)
        {
          if (node.LocalName == aLocalName)
            yield return node;
        }
      }
    }

    /// <summary>
    /// Same as SelectNodes: it yields direct children with this local name, in list order.
    /// </summary>
    public IEnumerable<XglNode> Elements(string aLocalName)
    {
      if (fChilds != null)
      {
        foreach (var node in fChilds)
        {
          if (node.LocalName == aLocalName)
            yield return node;
        }
      }
    }

    /// <summary>
    /// Yields, in the children's own order, each child matching either name. A child is yielded
    /// once even when both names are equal.
    /// </summary>
    public IEnumerable<XglNode> SelectAnyOfNodes(string aLocalName1, string aLocalName2)
    {
      if (fChilds != null)
      {
        foreach (var node in fChilds)
        {
          if (node.LocalName == aLocalName1)
          {
            yield return node;
          }
          else if (node.LocalName == aLocalName2)
          {
            yield return node;
          }
        }
      }
    }

    /// <summary>
    /// Overwrites this node's name fields, value and attributes but leaves fChilds untouched. The
    /// attribute list is first resized to the scanner's count, reusing pooled objects, and then
    /// each slot is filled in enumeration order. This relies on the enumeration producing exactly
    /// Attributes.Count items.
    /// </summary>
    internal void ReadFromXmlScanner(XmlScanner aXml, XglPool aPool)
    {
      LocalName = aXml.LocalName;
      NamespaceURI = aXml.NameSpaceURI;
      Prefix = aXml.Prefix;
      Value = aXml.Value;

      if (aXml.HasAttributes)
      {
        int QCount = aXml.Attributes.Count;
        RedimAttributes(QCount, aPool);

        var QIndex = -1;
        foreach (var Attr in aXml.Attributes)
        {
          QIndex++;
          var XglAttr = fAttributes[QIndex];

          XglAttr.LocalName = Attr.LocalName;
          XglAttr.NamespaceURI = Attr.NameSpaceURI;
          XglAttr.Prefix = Attr.Prefix;
          XglAttr.Value = Attr.Value;
        }
      }
      else
      {
        RedimAttributes(0, aPool);
      }
    }

    /// <summary>
    /// Resizes fAttributes to exactly aCount non-null entries and keeps existing objects where it
    /// can. Surplus entries are forfeited and removed, missing ones are acquired from aPool, and
    /// null slots in the kept prefix are refilled. For example, with 5 entries and aCount 2,
    /// entries 2 to 4 are forfeited and removed, and slots 0 and 1 are checked. With 1 entry and
    /// aCount 3, two entries are acquired and slot 0 is checked.
    /// </summary>
    private void RedimAttributes(int aCount, XglPool aPool)
    {
      // A zero or negative count empties the list but keeps the list object.
      if (aCount <= 0)
      {
        if (fAttributes != null)
        {
          var QCount = fAttributes.Count;
          for (int i = 0; i < QCount; i++)
          {
            if (fAttributes[i] != null)
            {
              fAttributes[i].Forfeit();
              fAttributes[i] = null;
            }
          }

          fAttributes.Clear();
        }

        return;
      }

      if (fAttributes == null)
      {
        fAttributes = new List<XglAttribute>(aCount);
      }

      var QTrueCount = fAttributes.Count;

      // min is the length of the prefix that was already present and still needs a null check.
      // Slots appended from the pool are not checked again.
      var min = 0;

      if (QTrueCount > aCount)
      {
        for (int i = aCount; i < QTrueCount; i++)
        {
          if (fAttributes[i] != null)
          {
            fAttributes[i].Forfeit();
            fAttributes[i] = null;
          }
        }

        fAttributes.RemoveRange(aCount, QTrueCount - aCount);
        min = aCount;
      }
      else if (QTrueCount < aCount)
      {
        for (int i = QTrueCount; i < aCount; i++)
        {
          fAttributes.Add(aPool.AquireAttribute());
        }
        min = QTrueCount;
      }
      else
      {
        min = aCount;
      }

      for (int i = 0; i < min; i++)
      {
        if (fAttributes[i] == null)
        {
          fAttributes[i] = aPool.AquireAttribute();
        }
      }
    }

    /// <summary>
    /// Appends with no duplicate check and sets no back-reference to this node. The same node can
    /// therefore be added twice or under several parents.
    /// </summary>
    internal void AddChild(XglNode aChild)
    {
      if (fChilds == null)
      {
        fChilds = new List<XglNode>();
      }

      fChilds.Add(aChild);
    }

    /// <summary>
    /// Builds a human-readable text of the subtree, starting at indent depth 0.
    /// </summary>
    public string DumpToString()
    {
      StringBuilder xText = new StringBuilder();

      DumpToBuilder(xText, 0);

      return xText.ToString();
    }

    /// <summary>
    /// Indents by one space per level of depth. Names, attribute values and text are appended as
    /// they are, with no escaping. A leaf with no value becomes a self-closing tag. With children,
    /// the Value comes after them, marked by "!!!". For example, node a with value "x" and one
    /// empty child b gives "&lt;a&gt;", newline, " &lt;b/&gt;", newline, "!!!x&lt;/a&gt;", newline.
    /// </summary>
    private void DumpToBuilder(StringBuilder aText, int aDeep)
    {
      for (int i = 0; i < aDeep; i++)
      {
        aText.Append(' ');
      }

      aText.Append("<");
      if (Stuff.NotNullOrEmpty(Prefix))
      {
        aText.Append(Prefix);
        aText.Append(":");
      }
      aText.Append(LocalName);

      if (fAttributes != null)
      {
        foreach (var attr in fAttributes)
        {
          aText.Append(" ");
          if (Stuff.NotNullOrEmpty(attr.Prefix))
          {
            aText.Append(attr.Prefix);
            aText.Append(":");
          }
          aText.Append(attr.LocalName);
          aText.Append("=\"");
          aText.Append(attr.Value);
          aText.Append("\"");
        }
      }

      if ((fChilds == null) || (fChilds.Count == 0))
      {
        if (Stuff.IsNullOrEmpty(Value))
        {
          aText.Append("/>");
        }
        else
        {
          aText.Append(">");
          aText.Append(Value);
          aText.Append("</");
          if (Stuff.NotNullOrEmpty(Prefix))
          {
            aText.Append(Prefix);
            aText.Append(":");
          }
          aText.Append(LocalName);
          aText.Append(">");

        }
      }
      else
      {
        aText.Append(">");
        aText.AppendLine();

        foreach (var child in fChilds)
        {
          child.DumpToBuilder(aText, aDeep + 1);
        }

        if (Stuff.NotNullOrEmpty(Value))
        {
          aText.Append("!!!");
          aText.Append(Value);
        }

        for (int i = 0; i < aDeep; i++)
        {
          aText.Append(' ');
        }
        aText.Append("</");
        if (Stuff.NotNullOrEmpty(Prefix))
        {
          aText.Append(Prefix);
          aText.Append(":");
        }
        aText.Append(LocalName);
        aText.Append(">");

      }
      aText.AppendLine();
    }

    /// <summary>
    /// Returns the node's own Value only, not text gathered from its children.
    /// </summary>
    public string Text()
    {
      return Value;
    }

    /// <summary>
    /// The typed element accessors below all look up the first direct child by local name. A
    /// missing child gives null or aDefault. Otherwise the child's Value goes to the Stable or
    /// XmlTools converter, which decides how unparsable text is handled.
    /// </summary>
    public string StringElement(string aLocalName)
    {
      var QNode = SelectSingleNode(aLocalName);
      if (QNode != null)
      {
        return QNode.Value;
      }

      return null;
    }

    public decimal DecimalElement(string aLocalName, decimal aDefault = 0m)
    {
      var QNode = SelectSingleNode(aLocalName);
      if (QNode != null)
      {
        return Stable.StrToDecimal(QNode.Value, aDefault);
      }

      return aDefault;
    }

    public decimal? NuDecimalElement(string aLocalName)
    {
      var QNode = SelectSingleNode(aLocalName);
      if (QNode != null)
      {
        return Stable.StrToNuDecimal(QNode.Value);
      }

      return null;
    }

    /// <summary>
    /// Same steps as DecimalElement.
    /// </summary>
    public decimal MoneyElement(string aLocalName, decimal aDefault = 0m)
    {
      var QNode = SelectSingleNode(aLocalName);
      if (QNode != null)
      {
        return Stable.StrToDecimal(QNode.Value, aDefault);
      }

      return aDefault;
    }

    public decimal? NuMoneyElement(string aLocalName)
    {
      var QNode = SelectSingleNode(aLocalName);
      if (QNode != null)
      {
        return Stable.StrToNuDecimal(QNode.Value);
      }

      return null;
    }

    public int IntElement(string aLocalName, int aDefault = 0)
    {
      var QNode = SelectSingleNode(aLocalName);
      if (QNode != null)
      {
        return Stable.StrToInt(QNode.Value, aDefault);
      }

      return aDefault;
    }

    public int? NuIntElement(string aLocalName)
    {
      var QNode = SelectSingleNode(aLocalName);
      if (QNode != null)
      {
        return Stable.StrToNuInt(QNode.Value);
      }

      return null;
    }

    public DateTime? DateElement(string aLocalName)
    {
      var QNode = SelectSingleNode(aLocalName);
      if (QNode != null)
      {
        return Stable.StrToDate(QNode.Value);
      }

      return null;
    }

    public DateTime? DateElement(string aLocalName, XmlDateFormat aStdFormat)
    {
      var QNode = SelectSingleNode(aLocalName);
      if (QNode != null)
      {
        return XmlTools.StrToDate_ByXmlDateFormat(QNode.Value, aStdFormat);
      }

      return null;
    }

    /// <summary>
    /// The attribute accessors find the first attribute by local name, even in the namespace
    /// overloads, and pass its Value to the converter. A missing attribute gives aDefault or null.
    /// </summary>
    public string StringAttribute(string aLocalName, string aDefault = null)
    {
      XglAttribute Attribute = FindAttribute(aLocalName);
      if (Attribute != null)
      {
        return Attribute.Value;
      }

      return aDefault;
    }

    public string StringAttribute(XglModelNamespace aNamespace, string aLocalName, string aDefault = null)
    {
      XglAttribute Attribute = FindAttribute(aNamespace, aLocalName);
      if (Attribute != null)
      {
        return Attribute.Value;
      }

      return aDefault;
    }

    public int IntAttribute(string aLocalName, int aDefault = 0)
    {
      XglAttribute Attribute = FindAttribute(aLocalName);
      if (Attribute != null)
      {
        return Stable.StrToInt(Attribute.Value, aDefault);
      }

      return aDefault;
    }

    public int IntAttribute(XglModelNamespace aNamespace, string aLocalName, int aDefault = 0)
    {
      XglAttribute Attribute = FindAttribute(aNamespace, aLocalName);
      if (Attribute != null)
      {
        return Stable.StrToInt(Attribute.Value, aDefault);
      }

      return aDefault;
    }

    public int? NuIntAttribute(string aLocalName)
    {
      XglAttribute Attribute = FindAttribute(aLocalName);
      if (Attribute != null)
      {
        return Stable.StrToNuInt(Attribute.Value);
      }

      return null;
    }

    public int? NuIntAttribute(XglModelNamespace aNamespace, string aLocalName)
    {
      XglAttribute Attribute = FindAttribute(aNamespace, aLocalName);
      if (Attribute != null)
      {
        return Stable.StrToNuInt(Attribute.Value);
      }

      return null;
    }

    public decimal DecimalAttribute(string aLocalName, decimal aDefault = 0m)
    {
      XglAttribute Attribute = FindAttribute(aLocalName);
      if (Attribute != null)
      {
        return Stable.StrToDecimal(Attribute.Value, aDefault);
      }

      return aDefault;
    }

    public decimal DecimalAttribute(XglModelNamespace aNamespace, string aLocalName, decimal aDefault = 0m)
    {
      XglAttribute Attribute = FindAttribute(aNamespace, aLocalName);
      if (Attribute != null)
      {
        return Stable.StrToDecimal(Attribute.Value, aDefault);
      }

      return aDefault;
    }

    public decimal? NuDecimalAttribute(string aLocalName)
    {
      XglAttribute Attribute = FindAttribute(aLocalName);
      if (Attribute != null)
      {
        return Stable.StrToNuDecimal(Attribute.Value);
      }

      return null;
    }

    public decimal? NuDecimalAttribute(XglModelNamespace aNamespace, string aLocalName)
    {
      XglAttribute Attribute = FindAttribute(aNamespace, aLocalName);
      if (Attribute != null)
      {
        return Stable.StrToNuDecimal(Attribute.Value);
      }

      return null;
    }

    /// <summary>
    /// The Money attribute accessors forward straight to the matching Decimal accessors.
    /// </summary>
    public decimal MoneyAttribute(string aLocalName, decimal aDefault = 0m)
    {
      return DecimalAttribute(aLocalName, aDefault);
    }

    public decimal MoneyAttribute(XglModelNamespace aNamespace, string aLocalName, decimal aDefault = 0m)
    {
      return DecimalAttribute(aNamespace, aLocalName, aDefault);
    }

    public decimal? NuMoneyAttribute(string aLocalName)
    {
      return NuDecimalAttribute(aLocalName);
    }

    public decimal? NuMoneyAttribute(XglModelNamespace aNamespace, string aLocalName)
    {
      return NuDecimalAttribute(aNamespace, aLocalName);
    }

    public DateTime? DateAttribute(string aLocalName)
    {
      XglAttribute Attribute = FindAttribute(aLocalName);
      if (Attribute != null)
      {
        return Stable.StrToDate(Attribute.Value);
      }

      return null;
    }

    public DateTime? DateAttribute(XglModelNamespace aNamespace, string aLocalName)
    {
      XglAttribute Attribute = FindAttribute(aNamespace, aLocalName);
      if (Attribute != null)
      {
        return Stable.StrToDate(Attribute.Value);
      }

      return null;
    }

    public DateTime? DateAttribute(string aLocalName, XmlDateFormat aStdFormat)
    {
      XglAttribute Attribute = FindAttribute(aLocalName);
      if (Attribute != null)
      {
        return XmlTools.StrToDate_ByXmlDateFormat(Attribute.Value, aStdFormat);
      }

      return null;
    }

    public DateTime? DateAttribute(XglModelNamespace aNamespace, string aLocalName, XmlDateFormat aStdFormat)
    {
      XglAttribute Attribute = FindAttribute(aNamespace, aLocalName);
      if (Attribute != null)
      {
        return XmlTools.StrToDate_ByXmlDateFormat(Attribute.Value, aStdFormat);
      }

      return null;
    }

    public void WriteToXmlFormer(XmlFormer aXml)
    {
      WriteNodeToXmlFormer(aXml);
    }

    /// <summary>
    /// Writes the node recursively as open tag, attributes, then either the children or the text,
    /// then the close tag. Attributes are added right after OpenNode and before any child. Value is
    /// written only for nodes without children, so in mixed nodes it is dropped, unlike in
    /// DumpToBuilder. The close call uses the same prefix test as the open call, so the two match.
    /// </summary>
    private void WriteNodeToXmlFormer(XmlFormer aXml)
    {
      if (Stuff.NotNullOrEmpty(Prefix))
      {
        aXml.OpenNode(Prefix, LocalName);
      }
      else
      {
        aXml.OpenNode(LocalName);
      }

      if (fAttributes != null)
      {
        foreach (var Attribute in fAttributes)
        {
          if (Stuff.NotNullOrEmpty(Attribute.Prefix))
          {
            aXml.AddAttribute(Attribute.Prefix, Attribute.LocalName, Attribute.Value);
          }
          else
          {
            aXml.AddAttribute(Attribute.LocalName, Attribute.Value);
          }
        }
      }

      if ((fChilds != null) && (fChilds.Count > 0))
      {
        foreach (var Child in fChilds)
        {
          Child.WriteNodeToXmlFormer(aXml);
        }
      }
      else
      {
        if (Stuff.NotNullOrEmpty(Value))
        {
          aXml.SetText(Value);
        }
      }

      if (Stuff.NotNullOrEmpty(Prefix))
      {
        aXml.CloseNode(Prefix, LocalName);
      }
      else
      {
        aXml.CloseNode(LocalName);
      }
    }

    /// <summary>
    /// A null list writes nothing. Each attribute uses the prefixed overload only when its Prefix
    /// is non-empty, the same rule WriteNodeToXmlFormer applies.
    /// </summary>
    public static void WriteAttributesToXmlFormer(XmlFormer aXml, IList<XglAttribute> aAttrs)
    {
      if (aAttrs == null)
        return;

      foreach (var Attribute in aAttrs)
      {
        if (Stuff.NotNullOrEmpty(Attribute.Prefix))
        {
          aXml.AddAttribute(Attribute.Prefix, Attribute.LocalName, Attribute.Value);
        }
        else
        {
          aXml.AddAttribute(Attribute.LocalName, Attribute.Value);
        }
      }
    }

    /// <summary>
    /// Returns just this node's LocalName, because nodes keep no link to their parent.
    /// </summary>
    public string GetPath()
    {
      return LocalName;
    }
  }
}
