/*
 * Describes an XML element tree for a SAX-style scan and supplies the helpers that node actions
 * use to read values. SaxModelNode objects form a tree, and each holds a local name, an optional
 * namespace, flags, an optional condition and an action. Add links a child to its parent, and
 * SetModel and AtomizeNames walk the subtree to stamp the owning model and attach a name table to
 * every name. SaxModelContext is the argument a TNodeAction receives. It reads the current text
 * and attributes from its XmlScanner and converts them through Stable. Namespaced attribute
 * lookups are resolved against the runner's default namespace and name table.
 */
using System;
using System.Collections.Generic;
using DrasaVex.CoreLib.Xml;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Containers;
using DrasaVex.Domain;

namespace DrasaVex.Client.Main.Export.SpecialImport
{
    /// <summary>
    /// Scan state handed to node actions. Every reader reads Xml.Value or Xml.Attributes at call
    /// time and caches nothing, so results reflect whatever the scanner holds when the action runs.
    /// </summary>
    internal class SaxModelContext
    {
        public SaxRunner Runner;
        public XmlScanner Xml;
        public XStack<SaxModelNode> Stack;
        public SaxModelNode Node;
        
        public object AddInfo;

        /// <summary>
        /// Text, StringValue and all typed value readers work on Xml.Value. StringValue returns
        /// exactly the same string as Text.
        /// </summary>
        public String Text()
        {
            return Xml.Value;
        }
        public String StringValue()
        {
            return Text();
        }
        /// <summary>
        /// aDefault is passed to Stable.StrToDecimal together with the text, so the result for
        /// unparsable text depends on that helper.
        /// </summary>
        public Decimal DecimalValue(Decimal aDefault = 0M)
        {
            return Stable.StrToDecimal(Text(), aDefault);
        }
        public Decimal? NuDecimalValue()
        {
            return Stable.StrToNuDecimal(Text());
        }
        /// <summary>
        /// The money readers parse exactly like the decimal readers, so MoneyValue and DecimalValue
        /// give identical results for the same text.
        /// </summary>
        public Decimal MoneyValue(Decimal aDefault = 0M)
        {
            return Stable.StrToDecimal(Text(), aDefault);
        }

        public Decimal? NuMoneyValue()
        {
            return Stable.StrToNuDecimal(Text());
        }
        public Int32 IntValue(Int32 aDefault = 0)
        {
            return Stable.StrToInt(Text(), aDefault);
        }
        public DateTime? DateValue()
        {
            return Stable.StrToDate(Text());
        }

        /// <summary>
        /// True when the namespace-aware lookup finds a match, under the same default-namespace
        /// rules as FindAttribute.
        /// </summary>
        public bool HasAttribute(SaxModelNamespace aNamespace, String aLocalName)
        {
            XmlScanner.Attribute a = FindAttribute(aNamespace, aLocalName);
            return (!ReferenceEquals(a, null));
        }
        /// <summary>
        /// Matches by local name only, so an attribute in any namespace counts.
        /// </summary>
        public bool HasAttribute(String aLocalName)
        {
            XmlScanner.Attribute a = FindAttribute(aLocalName);
            return (!ReferenceEquals(a, null));
        }
        /// <summary>
        /// When the attribute is absent, aDefault is returned unchanged. When it is present, its
        /// raw value is returned, even if empty.
        /// </summary>
        public String StringAttributeNS(SaxModelNamespace aNamespace, String aLocalName, String aDefault = "")
        {
            XmlScanner.Attribute a = FindAttribute(aNamespace, aLocalName);
            if (!ReferenceEquals(a, null))
                return a.Value;
            return aDefault;
        }
        public String StringAttribute(String aLocalName, String aDefault = "")
        {
            XmlScanner.Attribute a = FindAttribute(aLocalName);
            if (!ReferenceEquals(a, null))
                return a.Value;
            return aDefault;
        }

        /// <summary>
        /// A missing attribute returns aDefault without calling the parser. A present one still
        /// passes aDefault on to StrToDecimal.
        /// </summary>
        public Decimal DecimalAttribute(SaxModelNamespace aNamespace, String aLocalName, Decimal aDefault = 0M)
        {
            XmlScanner.Attribute a = FindAttribute(aNamespace, aLocalName);
            if (!ReferenceEquals(a, null))
                return Stable.StrToDecimal(a.Value, aDefault);
            return aDefault;
        }
        public Decimal DecimalAttribute(String aLocalName, Decimal aDefault = 0M)
        {
            XmlScanner.Attribute a = FindAttribute(aLocalName);
            if (!ReferenceEquals(a, null))
                return Stable.StrToDecimal(a.Value, aDefault);
            return aDefault;
        }
        /// <summary>
        /// The nullable variants return null for a missing attribute instead of a default value.
        /// </summary>
        public Decimal? NuDecimalAttribute(SaxModelNamespace aNamespace, String aLocalName)
        {
            XmlScanner.Attribute a = FindAttribute(aNamespace, aLocalName);
            if (!ReferenceEquals(a, null))
                return Stable.StrToNuDecimal(a.Value);
            return null;
        }
        public Decimal? NuDecimalAttribute(String aLocalName)
        {
            XmlScanner.Attribute a = FindAttribute(aLocalName);
            if (!ReferenceEquals(a, null))
                return Stable.StrToNuDecimal(a.Value);
            return null;
        }
        /// <summary>
        /// The money attribute readers delegate to the decimal readers, so both give the same
        /// numbers.
        /// </summary>
        public Decimal MoneyAttribute(SaxModelNamespace aNamespace, String aLocalName, Decimal aDefault = 0M)
        {
            return DecimalAttribute(aNamespace, aLocalName, aDefault);
        }
        public Decimal MoneyAttribute(String aLocalName, Decimal aDefault = 0M)
        {
            return DecimalAttribute(aLocalName, aDefault);
        }
        public Decimal? NuMoneyAttribute(SaxModelNamespace aNamespace, String aLocalName)
        {
            return NuDecimalAttribute(aNamespace, aLocalName);
        }
        public Decimal? NuMoneyAttribute(String aLocalName, Decimal aDefault = 0M)
        {
            return NuDecimalAttribute(aLocalName);
        }

        /// <summary>
        /// Follows the same missing/present pattern as DecimalAttribute, but parses through
        /// StrToInt.
        /// </summary>
        public Int32 IntAttribute(SaxModelNamespace aNamespace, String aLocalName, Int32 aDefault = 0)
        {
            XmlScanner.Attribute a = FindAttribute(aNamespace, aLocalName);
            if (!ReferenceEquals(a, null))
                return Stable.StrToInt(a.Value, aDefault);
            return aDefault;
        }
        public Int32 IntAttribute(String aLocalName, Int32 aDefault = 0)
        {
            XmlScanner.Attribute a = FindAttribute(aLocalName);
            if (!ReferenceEquals(a, null))
                return Stable.StrToInt(a.Value, aDefault);
            return aDefault;
        }
        public DateTime? DateAttribute(SaxModelNamespace aNamespace, String aLocalName)
        {
            XmlScanner.Attribute a = FindAttribute(aNamespace, aLocalName);
            if (!ReferenceEquals(a, null))
                return Stable.StrToDate(a.Value);
            return null;
        }
        public DateTime? DateAttribute(String aLocalName)
        {
            XmlScanner.Attribute a = FindAttribute(aLocalName);
            if (!ReferenceEquals(a, null))
                return Stable.StrToDate(a.Value);
            return null;
        }

        /// <summary>
        /// Scans the attributes in list order and returns the first whose local name and namespace
        /// both match. Returns null when none match or when the scanner has no attribute list.
        /// </summary>
        public XmlScanner.Attribute FindAttribute(SaxModelNamespace aNamespace, String aLocalName)
        {
            List<XmlScanner.Attribute> attrs = Xml.Attributes;
            if (ReferenceEquals(attrs, null))
                return null;
            int cnt = attrs.Count;
            for (int i = 0; i < cnt; i++)
            {
                XmlScanner.Attribute attr = attrs[i];
                bool ok = false;
                if (attr.LocalName == aLocalName)
                {
                    // A null, empty or default-URI namespace argument means the default namespace.
                    // For example, with default namespace D, an attribute with no namespace or
                    // with D matches, while one in E is skipped. Any other namespace must equal
                    // the attribute's own namespace, compared through EqualTo with
                    // Runner.NameTable.
                    if (ReferenceEquals(aNamespace, null) || aNamespace.URI.IsNullOrEmpty() || aNamespace.URI.EqualTo(Runner.DefaultNsURI))
                    {
                        // Namespace is empty or same as default one
                        if (attr.NameSpaceURI.IsNullOrEmpty() || Runner.DefaultNsURI.EqualTo(attr.NameSpaceURI, Runner.NameTable))
                            ok = true; // attribute namespace is also default one
                    }
                    else if (aNamespace.URI.EqualTo(attr.NameSpaceURI, Runner.NameTable))
                        ok = true;

                    if (ok)
                        return attr;
                }
            }

            return null;
        }
        /// <summary>
        /// Ignores namespaces entirely. If two attributes share a local name in different
        /// namespaces, the first in list order wins.
        /// </summary>
        public XmlScanner.Attribute FindAttribute(String aLocalName)
        {
            List<XmlScanner.Attribute> attrs = Xml.Attributes;
            if (ReferenceEquals(attrs, null))
                return null;
            int cnt = attrs.Count;
            for (int i = 0; i < cnt; i++)
            {
                XmlScanner.Attribute attr = attrs[i];

                if (attr.LocalName == aLocalName)
                    return attr;
            }

            return null;
        }
    }

    /// <summary>
    /// Wraps a namespace URI as an XmlAtomString so that AtomizeNames can tie it to a name table.
    /// The parameterless constructor leaves the URI at XmlAtomString's own default.
    /// </summary>
    internal class SaxModelNamespace
    {
        public XmlAtomString URI;

        public SaxModelNamespace()
        {
            URI = new XmlAtomString();
        }

        public SaxModelNamespace(String aUri)
        {
            URI = new XmlAtomString(aUri);
        }

        internal void AtomizeNames(System.Xml.XmlNameTable aNameTable)
        {
            URI.NameTable = aNameTable;
        }
    }

    /// <summary>
    /// A node of the element model tree. Implementing IEnumerable together with the public Add
    /// method lets a tree be written with C# collection initializer syntax, with children nested
    /// inside braces.
    /// </summary>
    internal class SaxModelNode : IEnumerable<SaxModelNode>
    {
        public delegate void TNodeAction(SaxModelContext aContext);
        public delegate bool TNodeCondition(XmlScanner aXml);

        public SaxModelNamespace Namespace;
        public XmlAtomString LocalName;
        public TNodeCondition Condition;
        public SaxNodeFlags Flags;
        public SaxModelNode.TNodeAction Action;
        public object AddInfoForAction;

        public SaxModelNode.TNodeAction DefaultAction;

        /// <summary>
        /// Children are kept in insertion order. The list is exposed read-only, so Add is the only
        /// way in, and every listed child has its Parent set.
        /// </summary>
        private readonly List<SaxModelNode> fChilds = new List<SaxModelNode>();
        public IReadOnlyList<SaxModelNode> Childs { get { return fChilds; } }

        public SaxModelNode Parent { get; private set; }

        public SaxModel Model { get; private set; }

        /// <summary>
        /// Every constructor runs InitNamespace first, so a null, empty or namespace-declaration
        /// URI is stored as a null Namespace. Constructors without a namespace argument always
        /// leave Namespace null.
        /// </summary>
        public SaxModelNode(String aLocalName, SaxModelNode.TNodeAction aAction = null, object aAddInfo = null)
        {
            InitNamespace(null);
            LocalName = new XmlAtomString(aLocalName);
            Action = aAction;
            AddInfoForAction = aAddInfo;
        }
        public SaxModelNode(String aLocalName, SaxModelNode.TNodeCondition aCondition, SaxModelNode.TNodeAction aAction, object aAddInfo = null)
        {
            InitNamespace(null);
            LocalName = new XmlAtomString(aLocalName);
            Condition = aCondition;
            Action = aAction;
            AddInfoForAction = aAddInfo;
        }
        public SaxModelNode(SaxModelNamespace aNamespace, String aLocalName,
                            SaxModelNode.TNodeAction aAction, object aAddInfo = null)
        {
            InitNamespace(aNamespace);
            LocalName = new XmlAtomString(aLocalName);
            Action = aAction;
            AddInfoForAction = aAddInfo;
        }
        public SaxModelNode(String aLocalName, SaxNodeFlags aFlags, SaxModelNode.TNodeAction aAction, object aAddInfo = null)
        {
            InitNamespace(null);
            LocalName = new XmlAtomString(aLocalName);
            Flags = aFlags;
            Action = aAction;
            AddInfoForAction = aAddInfo;
        }
        public SaxModelNode(SaxModelNamespace aNamespace, String aLocalName, SaxNodeFlags aFlags,
                            SaxModelNode.TNodeAction aAction, object aAddInfo = null)
        {
            InitNamespace(aNamespace);
            LocalName = new XmlAtomString(aLocalName);
            Flags = aFlags;
            Action = aAction;
            AddInfoForAction = aAddInfo;
        }

        private void InitNamespace(SaxModelNamespace aNamespace)
        {
            if (ReferenceEquals(aNamespace, null) || aNamespace.URI.Value.IsNullOrEmpty())
            {
                Namespace = null;
                return;
            }
            // The reserved XML namespace-declaration URI is treated the same as no namespace, so a
            // model node never carries it.
            if (aNamespace.URI.Value == "http://www.w3.org/2000/xmlns/")
            {
                Namespace = null;
                return;
            }

            Namespace = aNamespace;
        }

        public IEnumerator<SaxModelNode> GetEnumerator()
        {
            return fChilds.GetEnumerator();
        }
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return fChilds.GetEnumerator();
        }

        /// <summary>
        /// Null children are ignored. Duplicates are not checked: adding the same node to two
        /// parents lists it under both, while its Parent points to the last one.
        /// </summary>
        public void Add(SaxModelNode aChild)
        {
            if (!ReferenceEquals(aChild, null))
            {
                aChild.Parent = this;
                fChilds.Add(aChild);
            }
        }

        /// <summary>
        /// Stamps the model on this node and every descendant present now. Children added after
        /// this call keep a null Model until it runs again.
        /// </summary>
        internal void SetModel(SaxModel aModel)
        {
            Model = aModel;
            foreach (SaxModelNode node in fChilds)
            {
                node.SetModel(aModel);
            }
        }

        /// <summary>
        /// Attaches the name table to this node's namespace URI and local name and to those of all
        /// current descendants, recursively, skipping a null Namespace. Like SetModel, it only
        /// reaches nodes already added.
        /// </summary>
        internal void AtomizeNames(System.Xml.XmlNameTable aNameTable)
        {
            if (!ReferenceEquals(Namespace, null))
                Namespace.AtomizeNames(aNameTable);
            LocalName.NameTable = aNameTable;

            foreach (SaxModelNode node in fChilds)
            {
                node.AtomizeNames(aNameTable);
            }
        }
    }
}
