/*
 * Carries the state handed to a model node's action while a document is scanned: the scanner on
 * the current element, the matching model node, pool and runner, and the element as a DOM node
 * when it was loaded that way. Each attribute reader defers to DomNode if it is set. Otherwise it
 * searches the scanner's current attribute list, converts the text through Stable helpers, and
 * falls back to a default or null when the attribute is absent. The DOM selection methods forward
 * to DomNode with no null check.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using DrasaVex.CoreLib.Containers;

namespace DrasaVex.CoreLib.Xml
{
  public class XglModelContext
  {
    public XglRunner Runner;
    public XglPool Pool;
    public XmlScanner Xml;

    public XStack<XglModelNode> Stack;
    public XglModelNode ModelNode;
    public XglNode DomNode; // non-null if node loaded as Dom

    public object AddInfo; // user defined

    /// <summary>
    /// Reads the current element from the scanner into a node taken from the pool, copies it with
    /// DuplicateIndependent, then calls Forfeit on the pooled node; only the copy is returned to
    /// the caller.
    /// </summary>
    public XglNode GetNodeCopy()
    {
      XglNode lCurrNode = Pool.AquireNode();
      lCurrNode.ReadFromXmlScanner(Xml, Pool);

      XglNode lCopyNode = lCurrNode.DuplicateIndependent();
      lCurrNode.Forfeit();
      return lCopyNode;
    }

    #region Common methods
    /// <summary>
    /// Gives the DOM node's text when one is loaded, else the scanner's current Value.
    /// </summary>
    public string Text()
    {
      if(DomNode != null)
      {
        return DomNode.Text();
      }

      return Xml.Value;
    }

    //**************
    #region HasAttribute
    public bool HasAttribute(XglModelNamespace aNamespace, string aLocalName)
    {
      // DomNode wins whenever it is set; the DOM node and the scanner are never consulted
      // together.
      if(DomNode != null)
      {
        return DomNode.HasAttribute(aNamespace, aLocalName);
      }

      XmlScanner.Attribute lAttr = FindAttribute(aNamespace, aLocalName);

      return lAttr != null;
    }
    
    public bool HasAttribute(string aLocalName)
    {
      if (DomNode != null)
      {
        return DomNode.HasAttribute(aLocalName);
      }

      XmlScanner.Attribute lAttr = FindAttribute(aLocalName);

      return lAttr != null;
    }
    #endregion

    //**************
    #region StringAttribute
    public string StringAttributeNS(XglModelNamespace aNamespace, string aLocalName, string aDefault = "")
    {
      // An attribute that is present with an empty value yields that empty string; aDefault is
      // used only when the attribute is absent.
      if (DomNode != null)
      {
        return DomNode.StringAttribute(aNamespace, aLocalName, aDefault);
      }

      XmlScanner.Attribute lAttr = FindAttribute(aNamespace, aLocalName);
      if (lAttr != null)
        return lAttr.Value;

      return aDefault;
    }
    
    public string StringAttribute(string aLocalName, string aDefault = "")
    {
      if (DomNode != null)
      {
        return DomNode.StringAttribute(aLocalName, aDefault);
      }

      XmlScanner.Attribute lAttr = FindAttribute(aLocalName);
      if (lAttr != null)
        return lAttr.Value;

      return aDefault;
    }
    #endregion

    //**************
    #region DecimalAttribute / MoneyAttribute
    public decimal DecimalAttribute(XglModelNamespace aNamespace, string aLocalName, decimal aDefault = 0)
    {
      if (DomNode != null)
      {
        return DomNode.DecimalAttribute(aNamespace, aLocalName, aDefault);
      }

      XmlScanner.Attribute lAttr = FindAttribute(aNamespace, aLocalName);
      // aDefault is handed to the conversion as well as returned when the attribute is missing.
      if (lAttr != null)
        return Stable.StrToDecimal(lAttr.Value, aDefault);

      return aDefault;
    }

    public decimal DecimalAttribute(string aLocalName, decimal aDefault = 0)
    {
      if (DomNode != null)
      {
        return DomNode.DecimalAttribute(aLocalName, aDefault);
      }

      XmlScanner.Attribute lAttr = FindAttribute(aLocalName);
      if (lAttr != null)
        return Stable.StrToDecimal(lAttr.Value, aDefault);

      return aDefault;
    }

    /// <summary>
    /// Absence gives null; a present value is converted by StrToNuDecimal, so the nullable readers
    /// have no default parameter.
    /// </summary>
    public decimal? NuDecimalAttribute(XglModelNamespace aNamespace, string aLocalName)
    {
      if (DomNode != null)
      {
        return DomNode.NuDecimalAttribute(aNamespace, aLocalName);
      }

      XmlScanner.Attribute lAttr = FindAttribute(aNamespace, aLocalName);
      if (lAttr != null)
        return Stable.StrToNuDecimal(lAttr.Value);

      return null;
    }

    public decimal? NuDecimalAttribute(string aLocalName)
    {
      if (DomNode != null)
      {
        return DomNode.NuDecimalAttribute(aLocalName);
      }

      XmlScanner.Attribute lAttr = FindAttribute(aLocalName);
      if (lAttr != null)
        return Stable.StrToNuDecimal(lAttr.Value);

      return null;
    }

    /// <summary>
    /// The money readers are aliases of the decimal readers; no rounding or currency handling
    /// happens here.
    /// </summary>
    public decimal MoneyAttribute(XglModelNamespace aNamespace, string aLocalName, decimal aDefault = 0)
    {
      return DecimalAttribute(aNamespace, aLocalName, aDefault);
    }

    public decimal MoneyAttribute(string aLocalName, decimal aDefault = 0)
    {
      return DecimalAttribute(aLocalName, aDefault);
    }

    public decimal? NuMoneyAttribute(XglModelNamespace aNamespace, string aLocalName)
    {
      return NuDecimalAttribute(aNamespace, aLocalName);
    }

    public decimal? NuMoneyAttribute(string aLocalName)
    {
      return NuDecimalAttribute(aLocalName);
    }
    #endregion

    //**************
    #region Int
    public int IntAttribute(XglModelNamespace aNamespace, string aLocalName, int aDefault = 0)
    {
      if (DomNode != null)
      {
        return DomNode.IntAttribute(aNamespace, aLocalName, aDefault);
      }

      XmlScanner.Attribute lAttr = FindAttribute(aNamespace, aLocalName);
      if (lAttr != null)
        return Stable.StrToInt(lAttr.Value, aDefault);

      return aDefault;
    }

    public int IntAttribute(string aLocalName, int aDefault = 0)
    {
      if (DomNode != null)
      {
        return DomNode.IntAttribute(aLocalName, aDefault);
      }

      XmlScanner.Attribute lAttr = FindAttribute(aLocalName);
      if (lAttr != null)
        return Stable.StrToInt(lAttr.Value, aDefault);

      return aDefault;
    }
    #endregion 

    //**************
    #region Date
    public DateTime? DateAttribute(XglModelNamespace aNamespace, string aLocalName)
    {
      // Like the nullable decimal readers, absence gives null instead of a default.
      if (DomNode != null)
      {
        return DomNode.DateAttribute(aNamespace, aLocalName);
      }

      XmlScanner.Attribute lAttr = FindAttribute(aNamespace, aLocalName);
      if (lAttr != null)
        return Stable.StrToDate(lAttr.Value);

      return null;
    }

    public DateTime? DateAttribute(string aLocalName)
    {
      if (DomNode != null)
      {
        return DomNode.DateAttribute(aLocalName);
      }

      XmlScanner.Attribute lAttr = FindAttribute(aLocalName);
      if (lAttr != null)
        return Stable.StrToDate(lAttr.Value);

      return null;
    }
    #endregion 

    //**************
    #region NodeAttributes MISC

    public XmlScanner.Attribute FindAttribute(XglModelNamespace aNamespace, string aLocalName)
    {
      // Returns the first attribute, in scanner order, whose local name matches and whose
      // namespace fits. A null or empty namespace, or the runner's default namespace URI, asks for
      // an unqualified attribute, which matches an attribute with no URI or with the default URI.
      // Any other namespace must equal the attribute's URI, compared through the runner's name
      // table. Example: (null, "id") finds id="1" and also an id in the default namespace, but not
      // one in another namespace.
      List<XmlScanner.Attribute> lAttrs = Xml.Attributes;
      if (lAttrs == null)
        return null;

      int lCount = lAttrs.Count; 
      for (int lAI = 0; lAI < lCount; lAI++)
      {
        XmlScanner.Attribute lAttr = lAttrs[lAI];
        // The local name is checked first with plain string inequality, before any namespace
        // comparison.
        if (lAttr.LocalName != aLocalName)
          continue;

        bool lIsFound = false;
        // The default namespace URI counts as no namespace, so a model node declared with it still
        // matches unprefixed attributes.
        if ((aNamespace == null) || (aNamespace.URI.IsNullOrEmpty()) || _Statics_XmlAtomString.EqualTo(aNamespace.URI, Runner.DefaultNsURI))
        {
          // request not namespaced attribute
          if (Stuff.IsNullOrEmpty(lAttr.NameSpaceURI) || _Statics_XmlAtomString.EqualTo(Runner.DefaultNsURI, lAttr.NameSpaceURI, Runner.NameTable))
          {
            lIsFound = true; // the attribute is not namespaced - it's what we need
          }
        }
        else
        { // request namespaced attribute
          if (_Statics_XmlAtomString.EqualTo(aNamespace.URI, lAttr.NameSpaceURI, Runner.NameTable))
          {
            lIsFound = true; // the attribute is namespaced - it's what we need
          }
        }

        if(lIsFound)
        {
          return lAttr;
        }
      }

      return null;
    }

    /// <summary>
    /// Namespaces are ignored entirely. The first attribute with this local name wins, so with a:id
    /// and b:id the one earlier in the list is returned.
    /// </summary>
    public XmlScanner.Attribute FindAttribute(string aLocalName)
    {
      // A null attribute list counts as not found.
      List<XmlScanner.Attribute> lAttrs = Xml.Attributes;
      if (lAttrs == null)
        return null;

      int lCount = lAttrs.Count;
      for (int lAI = 0; lAI < lCount; lAI++)
      {
        XmlScanner.Attribute lAttr = lAttrs[lAI];
        if (lAttr.LocalName != aLocalName)
          continue;

        return lAttr;
      }

      return null;
    }
    #endregion

    //**************
    #region DuplicateIndependent
    public List<XglAttribute> DuplicateAttributes()
    {
      // Copies the scanner's current attributes, in order, into new XglAttribute objects that
      // share no objects with the scanner. A null or empty list gives a new empty list, never
      // null. Unlike the readers, this method ignores DomNode.
      List<XmlScanner.Attribute> lAttributes = Xml.Attributes;
      if(Stuff.NotNullOrEmpty(lAttributes))
      {
        List<XglAttribute> lList = new List<XglAttribute>(lAttributes.Count);
        foreach (XmlScanner.Attribute lAttribute in lAttributes)
        {
          XglAttribute lXmlAttribute = new XglAttribute();

          lXmlAttribute.LocalName = lAttribute.LocalName;
          lXmlAttribute.NamespaceURI = lAttribute.NameSpaceURI;
          lXmlAttribute.Prefix = lAttribute.Prefix;
          lXmlAttribute.Value = lAttribute.Value;
          
          lList.Add(lXmlAttribute);
        }

        return lList;
      }

      return new List<XglAttribute>();
    }
    #endregion

    //**************
    #region Path
    public string GetPath()
    {
      // Returns the model node's stored PathString, or null when no model node is set.
      if(ModelNode != null)
      {
        return ModelNode.PathString;
      }

      return null;
    }
    #endregion
    #endregion
    
    //****************
    #region Dom methods
    #region SelectSingleNode
    public XglNode SelectSingleNode(string aLocalName)
    {
      // Using this method when DomNode is null is undefined behaviour, atm.
      return DomNode.SelectSingleNode(aLocalName);
    }
    
    /// <summary>
    /// Element and SelectSingleNode forward to separate XglNode methods; any difference between
    /// them lies there.
    /// </summary>
    public XglNode Element(string aLocalName)
    {
      // Using this method when DomNode is null is undefined behaviour, atm.
      return DomNode.Element(aLocalName);
    }
    
    //********
    public XglNode SelectSingleNodeDeep(string aLocalName1, string aLocalName2)
    {
      // Using this method when DomNode is null is undefined behaviour, atm.
      return DomNode.SelectSingleNodeDeep(aLocalName1, aLocalName2);
    }
    
    public XglNode SelectSingleNodeDeep(string aLocalName1, string aLocalName2, string aLocalName3)
    {
      // Using this method when DomNode is null is undefined behaviour, atm.
      return DomNode.SelectSingleNodeDeep(aLocalName1, aLocalName2, aLocalName3);
    }
    #endregion
    
    #region SelectNodes
    /// <summary>
    /// The enumeration is whatever DomNode returns; it is passed through unchanged.
    /// </summary>
    public IEnumerable<XglNode> SelectNodes(string aLocalName)
    {
      // Using this method when DomNode is null is undefined behaviour, atm.
      return DomNode.SelectNodes(aLocalName);
    }
    
    public IEnumerable<XglNode> Elements(string aLocalName)
    {
      // Using this method when DomNode is null is undefined behaviour, atm.
      return DomNode.Elements(aLocalName);
    }
    
    //********
    public IEnumerable<XglNode> SelectAnyOfNodes(string aLocalName1, string aLocalName2)
    {
      // Using this method when DomNode is null is undefined behaviour, atm.
      return DomNode.SelectAnyOfNodes(aLocalName1, aLocalName2);
    }
    #endregion
    #endregion
  }
}
