/*
 * Reads an XML exchange template into an in-memory tree that describes how an XML file is written
 * or read. LoadFromFile loads the document, and LoadFromXmlDocument checks the /exchange/root
 * frame. ParseRootNode then reads the file-level settings, and NodeChilds.ReadFromNode recursively
 * builds Tag, Attribute, AddData and SpecialTag nodes before BuildPaths gives each node a path
 * string. The template's NameSpacesStorage and ImportMethod are shared state that every node
 * reaches through ParentTemplate. Both must be filled by ParseRootNode before any child is read,
 * because ParseName resolves prefixes against the storage and the child reader is chosen by
 * ImportMethod. After loading, AtomizeNames binds every XmlAtomString to an XmlNameTable, and
 * errors surface as ExportTempateErrorException carrying the template element path.
 */
using DrasaVex.Client.Main.Export.Formula;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Xml;
using DrasaVex.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Xml;
using System.Xml.Linq;

namespace DrasaVex.Client.Main.Export
{
    /// <summary>
    /// Root of the template tree. It holds the file-level settings read from the root element, the
    /// shared namespace storage and the top-level children, and every node created below it keeps a
    /// ParentTemplate reference back to this object.
    /// </summary>
    internal class ExchangeTemplate
    {
        /// <summary>
        /// Used both as the initial ImportMethod and as the fallback when import_method is missing
        /// or has a value other than "scan" or "dom".
        /// </summary>
        public static readonly KprImportMethod cDefaultImportMethod = KprImportMethod.Dom;

        /// <summary>
        /// Used when the root element's xsi attribute is empty or absent; the resulting URI is
        /// always registered under the prefix "xsi".
        /// </summary>
        public const string DefaultXsi = "http://www.w3.org/2001/XMLSchema-instance";
        public string FileName = "";
        /// <summary>
        /// Holds code page 1251 only until ParseRootNode replaces it with the encoding named in the
        /// encode attribute.
        /// </summary>
        public Encoding Encoding = Encoding.GetEncoding(1251);

        /// <summary>
        /// A single readonly instance, so NodeName objects can keep references to its TNameSpace
        /// entries; LoadFromXmlDocument clears it in place rather than replacing it.
        /// </summary>
        public readonly NameSpacesStorage NameSpaces = new NameSpacesStorage();

        /// <summary>
        /// Stays null until ParseRootNode succeeds. AtomizeNames and FindSubTagByPath dereference
        /// it, so they need a loaded template.
        /// </summary>
        public NodeName RootName = null;
        /// <summary>
        /// Compiled from the scheme attribute, either as a formula or as a literal string constant,
        /// depending on whether the text contains '('.
        /// </summary>
        public CompiledFormula FileSchema = null;
        public int IncludeSchema = 0;
        public bool StrictFractionLength = false;
        /// <summary>
        /// Null when multi_files is blank; otherwise a cell key that carries exactly one of the two
        /// masks checked in ParseRootNode.
        /// </summary>
        public CellKey MultiFiles = null;
        public CompiledFormula Filter = null;
        public KprImportMethod ImportMethod = cDefaultImportMethod;
        public bool IgnoreNamespaces = false;
        /// <summary>
        /// Overwritten by every tag whose template_id is non-zero, so the last such tag in reading
        /// order decides the value.
        /// </summary>
        public int MainTemplateNum = 0; // template_id=...

        public ErrorLevel ErrorsLevel = ErrorLevel.Error;
        public string RootRawAttributes1 = ""; // добавить в корневой тэг begin/end
        public string RootRawAttributes2 = ""; // добавить в корневой тэг за инфу о схеме
        public string[] ProcessingInstructions = new string[0]; // добавить после <?xml version=\"1.0\"?>
        public string Xsi = "";

        /// <summary>
        /// Starts at 1 and is overwritten from scheme_check, which also defaults to 1 when absent.
        /// </summary>
        public int SchemeCheckMethod = 1;

        /// <summary>
        /// Top-level nodes found directly under /exchange/root.
        /// </summary>
        public readonly NodeChilds Childs = new NodeChilds();

        public ExchangeTemplate()
        {
            // Childs needs this back-reference before reading, because NodeChilds.ReadFromNode
            // switches on ParentTemplate.ImportMethod and passes the template to every node it
            // creates.
            Childs.ParentTemplate = this;
        }

        //----------------------------------------------------------------------

        internal void AtomizeNames(XmlNameTable aNameTable)
        {
            // Walks namespaces first, then the root name, then the whole child tree; RootName must
            // already be set, so this is only meaningful after a successful load.
            NameSpaces.AtomizeNames(aNameTable);
            RootName.AtomizeNames(aNameTable);
            Childs.AtomizeNames(aNameTable);
        }

        //----------------------------------------------------------------------

        public void LoadFromFile(string aFileName)
        {
            // FileName is recorded before the existence check, so it names the requested file even
            // when loading fails.
            FileName = aFileName;
            if (!File.Exists(aFileName))
            {
                // No XML element exists yet, so Error is used and the exception carries an empty
                // template path.
                throw Error("Файл шаблона выгрузки " + aFileName + " не найден.");
            }
            XDocument xml_doc;
            try
            {
                xml_doc = XDocument.Load(aFileName);
            }
            catch (Exception e)
            {
                // Any parse failure from XDocument.Load is rethrown as a template error that keeps
                // the original message after the file name.
                throw Error("Ошибка загрузки файла описания выгрузки " + aFileName + "\n\n: " + e.Message);
            }
            LoadFromXmlDocument(xml_doc);
        }

        /// <summary>
        /// The order of steps matters: namespaces are cleared, root attributes fill namespaces and
        /// ImportMethod, children are read using both, and paths are built only once the whole tree
        /// exists.
        /// </summary>
        public void LoadFromXmlDocument(XDocument aXml)
        {
            // Resets the default namespace and drops every prefixed entry; EmptyNameSpace is not
            // touched.
            NameSpaces.Clear();
            // The root must be named exactly "exchange" with no namespace, because the cast builds
            // a namespace-less XName.
            if (aXml.Root.Name != (XName)"exchange")
            {
                throw Error("Неверная структура файла описания выгрузки: отсутствует узел /exchange.");
            }
            var et = aXml.Root.Element((XName)"root");
            if (et == null)
            {
                throw Error("Неверная структура файла описания выгрузки: отсутствует узел /exchange/root.");
            }
            ParseRootNode(et);
            // Passes null as the parent tag, so top-level nodes have ParentTag null, which
            // PathCaption treats as the top of the chain.
            Childs.ReadFromNode(et, null, "/exchange /root");
            // Path building is a separate pass because each node's Path is derived from its
            // parent's finished Path.
            BuildPaths();
        }

        /// <summary>
        /// Reads every file-level setting from the root element. Namespace fragments are parsed
        /// before the root name so that a prefixed name such as "p:Doc" can resolve a prefix
        /// declared in root_add or add_scheme_to_file.
        /// </summary>
        private void ParseRootNode(XElement aRoot)
        {
            var s = "";
            Encoding encoding = null;
            // The default "windows-1251" applies only when the attribute is missing or set to
            // $absent; an attribute that is present but blank after Trim reaches the
            // empty-encoding error below.
            var ss = NodeCore.B2nStringAttribute(aRoot, "encode", "windows-1251").Trim();
            if (!Stuff.IsNullOrEmpty(ss))
            {
                try
                {
                    // An unknown encoding name makes Encoding.GetEncoding throw ArgumentException,
                    // which is rethrown with the name and points at the encode attribute.
                    encoding = FindEncoding(ss);
                }
                catch (ArgumentException e)
                {
                    throw XError("Ошибка в указании кодировки выгружаемого файла." +
                        " Кодировка: \"" + ss + "\", ошибка: " + e.Message + ".", aRoot, "encode");
                }
            }
            else
            {
                throw XError("Указана пустая кодировка выгружаемого файла.", aRoot, "encode");
            }
            if (encoding == null)
            {
                encoding = Encoding.GetEncoding(1251);
            }
            Encoding = encoding;
            // Both raw fragments are kept verbatim for writing and are also scanned here for xmlns
            // declarations.
            RootRawAttributes1 = NodeCore.B2nStringAttribute(aRoot, "root_add");
            RootRawAttributes2 = NodeCore.B2nStringAttribute(aRoot, "add_scheme_to_file");
            ParseNameSpaceFragments(RootRawAttributes1, aRoot);
            ParseNameSpaceFragments(RootRawAttributes2, aRoot);
            // ParseName returns null for an empty name, so a missing name attribute ends in the
            // error below.
            RootName = ParseName(NodeCore.B2nStringAttribute(aRoot, "name"), aRoot, "name");
            if (RootName == null)
            {
                throw XError("В файле описания выгрузки не указано имя корневого тэга.", aRoot, "name");
            }
            // Accepts 1, 2 or 3 (3 when absent), and each of these sets ErrorsLevel to
            // ErrorLevel.Error; any other number is rejected with an error that points at the
            // errors attribute.
            switch (NodeCore.B2nIntAttribute(aRoot, "errors", 3))
            {
                case 1:
                    ErrorsLevel = ErrorLevel.Error;
                    break;
                case 2:
                    ErrorsLevel = ErrorLevel.Error;
                    break;
                case 3:
                    ErrorsLevel = ErrorLevel.Error;
                    break;
                default:
                    throw XError("Неверный параметр errors.", aRoot, "errors");
            }
            // header_add holds several processing instructions separated by '|', and empty pieces
            // are dropped, so "a||b" gives the two entries "a" and "b".
            s = NodeCore.B2nStringAttribute(aRoot, "header_add");
            if (Stuff.IsNullOrEmpty(s))
            {
                ProcessingInstructions = new string[0];
            }
            else
            {
                ProcessingInstructions = s.Split(new[] { '|' }, StringSplitOptions.RemoveEmptyEntries);
            }
            // Registering through Add with the prefix "xsi" updates an existing xsi entry in
            // place, so this value replaces any xmlns:xsi declared earlier in root_add or
            // add_scheme_to_file.
            Xsi = NodeCore.B2nStringAttribute(aRoot, "xsi");
            if (Stuff.IsNullOrEmpty(Xsi))
            {
                Xsi = DefaultXsi;
            }
            NameSpaces.Add(Xsi, "xsi");
            s = NodeCore.B2nStringAttribute(aRoot, "scheme");
            // Text containing '(' is compiled as a formula so the schema name can be computed.
            // Other text, such as "doc.xsd", is wrapped as a constant formula that yields that
            // text.
            if (s.IndexOf('(') >= 0)
            {
                FileSchema = CompileExpression(s, aRoot, "scheme");
            }
            else
            {
                FileSchema = FormulaCalculator.CompileAsStringConstant(s);
            }
            IncludeSchema = NodeCore.B2nIntAttribute(aRoot, "include_scheme");
            // Any non-zero integer turns strict fraction length on; the same setting can also be
            // given per Attribute or Tag.
            StrictFractionLength = (NodeCore.B2nIntAttribute(aRoot, "fraction_length") != 0);
            s = NodeCore.B2nStringAttribute(aRoot, "multi_files");
            // When multi_files is set, it must be recognised as a cell key, and exactly one of the
            // sheet-index mask (IsSheetIndexVvMasked) or the row-index mask (IsRowIndexVvvMasked)
            // must be present. Neither mask and both masks are each rejected with their own
            // message.
            if (!Stuff.IsNullOrWhiteSpace(s))
            {
                if (CellKeys.RecognizeCellKey(s) != RecognizeCellKeyResult.None)
                {
                    MultiFiles = new CellKey(s, CellKey.EnKeyStringFormat.AutoDetect);
                }
                else
                {
                    throw XError("Неверный параметр multi_files (ожидается ключ динамического листа для многофайлового экспорта).", aRoot, "multi_files");
                }
                if (!MultiFiles.IsSheetIndexVvMasked() && !MultiFiles.IsRowIndexVvvMasked())
                {
                    throw XError("Неверный параметр multi_files (не найдена маска ключа для многофайлового экспорта).", aRoot, "multi_files");
                }
                if (MultiFiles.IsSheetIndexVvMasked() && MultiFiles.IsRowIndexVvvMasked())
                {
                    throw XError("Неверный параметр multi_files (неоднозначно задана маска ключа для многофайлового экспорта).", aRoot, "multi_files");
                }
            }
            else
            {
                MultiFiles = null;
            }
            // Stays null when the filter attribute is absent.
            Filter = CompileExpressionFromAttribute(aRoot, "filter");
            SchemeCheckMethod = NodeCore.B2nIntAttribute(aRoot, "scheme_check", 1);
            // The match is case-sensitive, so "Scan" falls back to the default. ImportMethod must
            // be settled here because the child reading that follows selects its reader from it.
            switch (NodeCore.B2nStringAttribute(aRoot, "import_method"))
            {
                case "scan":
                    ImportMethod = KprImportMethod.Scan;
                    break;
                case "dom":
                    ImportMethod = KprImportMethod.Dom;
                    break;
                default:
                    ImportMethod = cDefaultImportMethod;
                    break;
            }
            IgnoreNamespaces = (NodeCore.B2nIntAttribute(aRoot, "ignore_namespaces") != 0);
        }

        //----------------------------------------------------------------------

        private static Encoding FindEncoding(string aName)
        {
            if (Stuff.IsNullOrEmpty(aName))
            {
                return null;
            }
            if (aName.XToLowerInvariant() == "utf-8")
            {
                return Stuff.UTF8WithoutBom;
            }
            return Encoding.GetEncoding(aName);
        }

        //----------------------------------------------------------------------

        private void ParseNameSpaceFragments(string aFragments, XElement aRoot)
        {
            var text = "<?xml version=\"1.0\"?><Root " + aFragments + "></Root>";
            XDocument root_doc;
            try
            {
                root_doc = XDocument.Parse(text);
            }
            catch (Exception e)
            {
                // Malformed fragment text, such as an unclosed quote, fails the parse; the error
                // quotes the fragment and is attached to the root element with no attribute name.
                throw XError("Ошибка шаблона выгрузки в следующем тексте: " + aFragments + ". Текст ошибки: " + e.Message, aRoot);
            }
            foreach (var attr in root_doc.Root.Attributes())
            {
                if (attr.IsNamespaceDeclaration)
                {
                    // LINQ to XML gives a default declaration the plain name "xmlns", and prefixed
                    // declarations live in the reserved xmlns namespace with the prefix as
                    // LocalName.
                    if (attr.Name == (XName)"xmlns")
                    {
                        // The default namespace URI is set directly on the shared object, so names
                        // that already reference DefaultNameSpace see the new URI.
                        NameSpaces.DefaultNameSpace.URI.Value = attr.Value;
                    }
                    else if (attr.Name.NamespaceName == "http://www.w3.org/2000/xmlns/")
                    {
                        NameSpaces.Add(attr.Value, attr.Name.LocalName);
                    }
                }
            }
        }

        //------------------------------------------------------------------

        internal NodeName ParseName(string aName, XElement aNode, string aAttrubuteName, bool aIsAttribute = false)
        {
            if (Stuff.IsNullOrEmpty(aName))
            {
                return null;
            }
            var result = new NodeName();
            result.OriginalName = aName;
            result.IsAbsent = false;
            if (aName.XToLowerInvariant() == "$empty")
            {
                result.IsAbsent = true;
                // The namespace is stored by reference to the storage object, not by value, which
                // is why NameSpacesStorage never replaces its default or empty entries.
                result.NameSpace = (aIsAttribute ? NameSpaces.EmptyNameSpace : NameSpaces.DefaultNameSpace);
                result.LocalName.Value = null;
                result.IsNamespacePrefixPresent = false;
                return result;
            }

            string _prefix;
            string _localName;
            // When a ':' is found, the text before it is the prefix and the text after it is the
            // local name, for example "p:Doc" gives p and Doc; OriginalName keeps the whole
            // string.
            if (Stuff.SplitTwoTokens(aName, ':', out _prefix, out _localName, true))
            {
                result.LocalName.Value = _localName;
                result.NameSpace = NameSpaces.FindNameSpaceByPrefix(_prefix);
                if (result.NameSpace == null)
                {
                    throw XError("Не определено пространство имен для префикса " + _prefix + ".", aNode, aAttrubuteName);
                }
                result.IsNamespacePrefixPresent = true;
            }
            else
            {
                result.LocalName.Value = aName;
                result.NameSpace = (aIsAttribute ? NameSpaces.EmptyNameSpace : NameSpaces.DefaultNameSpace);
                result.IsNamespacePrefixPresent = false;
            }
            return result;
        }

        //----------------------------------------------------------------------

        internal static CompiledFormula CompileExpression(string aFormulaText, XElement aNode, string aAttributeName)
        {
            try
            {
                return FormulaCalculator.CompileFormula(aFormulaText);
            }
            catch (FormulaErrorException e)
            {
                throw XError(e.FullErrorMessage(), aNode, aAttributeName);
            }
        }

        //----------------------------------------------------------------------

        internal static CompiledFormula CompileExpressionFromAttribute(XElement aNode, string aAttributeName)
        {
            string _txt;
            CompiledFormula result;

            if (NodeCore.B2nTryStringAttribute(aNode, aAttributeName, out _txt))
            {
                try
                {
                    result = FormulaCalculator.CompileFormula(_txt);
                }
                catch (FormulaErrorException e)
                {
                    throw XError(e.FullErrorMessage(), aNode, aAttributeName);
                }
            }
            else
            {
                return null;
            }
            return result;
        }

        //----------------------------------------------------------------------

        internal static ExportTempateErrorException Error(string aMessage)
        {
            return new ExportTempateErrorException(aMessage, "");
        }

        //----------------------------------------------------------------------

        internal static ExportTempateErrorException XError(string aMessage, XElement aNode, string aAttributeName = "")
        {
            var path = (aNode != null ? BuildNodePathInExportTemplate(aNode, aAttributeName) : "");
            return new ExportTempateErrorException(aMessage, path);
        }

        //----------------------------------------------------------------------

        internal static string BuildNodePathInExportTemplate(XElement aNode, string aAttributeName = "")
        {
            var result = "";
            if (!Stuff.IsNullOrEmpty(aAttributeName))
            {
                result = "[" + aAttributeName + "]";
            }
            while (aNode != null)
            {
                // Reads the plain "name" attribute through XmlTools, so a b2n_name given instead
                // is not shown in the path.
                var name = XmlTools.StringAttribute(aNode, "name", "");
                result = aNode.Name.ToString() +
                    (Stuff.IsNullOrEmpty(name) ? "" : "(" + name + ")") +
                    (Stuff.IsNullOrEmpty(result) ? "" : "/ ") +
                    result;
                aNode = aNode.Parent;
            }
            return result;
        }

        //----------------------------------------------------------------------

        internal Tag FindSubTag(string aPath)
        {
            if (Stuff.IsNullOrEmpty(aPath))
            {
                return null;
            }
            if (aPath.Length > 1 && aPath[0] == '/')
            {
                return FindSubTagByPath(aPath);
            }
            return FindSubTagByName(aPath, Childs);
        }

        //----------------------------------------------------------------------

        private Tag FindSubTagByName(string aTagName, NodeChilds aChilds)
        {
            foreach (var tag in aChilds.Tags)
            {
                if (tag.Name.OriginalName == aTagName)
                {
                    return tag;
                }
            }
            foreach (var tag in aChilds.Tags)
            {
                var found = FindSubTagByName(aTagName, tag.Childs);
                if (found != null)
                {
                    return found;
                }
            }
            return null;
        }

        //----------------------------------------------------------------------

        private Tag FindSubTagByPath(string aPath)
        {
            var tokens = Stuff.XSplit(aPath, '/');
            if (tokens.Length < 3)
            {
                return null;
            }
            if (RootName.OriginalName != tokens[1])
            {
                return null;
            }
            return IntFindSubTagByPath(tokens, 2, Childs);
        }

        //----------------------------------------------------------------------

        private Tag IntFindSubTagByPath(string[] aPathTokens, int aIndex, NodeChilds aChilds)
        {
            var name = aPathTokens[aIndex];
            if (Stuff.IsNullOrEmpty(name))
            {
                return null;
            }
            Tag found = null;
            foreach (var tag in aChilds.Tags)
            {
                if (tag.Name.OriginalName == name)
                {
                    found = tag;
                    break;
                }
            }
            if (found == null)
            {
                return null;
            }
            if (aIndex + 1 >= aPathTokens.Length)
            {
                return found;
            }
            return IntFindSubTagByPath(aPathTokens, aIndex + 1, found.Childs);
        }

        //----------------------------------------------------------------------

        internal void BuildPaths()
        {
            Childs.BuildPaths("/");
        }

        //==========================================================================================

        internal class NameSpacesStorage
        {
            /// <summary>
            /// Holds only prefixed namespaces; Add updates an existing prefix instead of appending,
            /// so prefixes never repeat.
            /// </summary>
            private readonly List<TNameSpace> fItems = new List<TNameSpace>();
            /// <summary>
            /// Readonly so NodeName references to it stay valid across Clear and later
            /// default-namespace changes.
            /// </summary>
            public readonly TNameSpace DefaultNameSpace = new TNameSpace();
            // Пространство имен для атрибутов без важного префикса пространства имен.
            public readonly TNameSpace EmptyNameSpace = new TNameSpace("", null);

            //------------------------------------------------------------------

            public NameSpacesStorage()
            {
            }

            //------------------------------------------------------------------

            public void Add(string aNameSpaceURI, string aPrefix)
            {
                if (Stuff.IsNullOrEmpty(aPrefix))
                {
                    DefaultNameSpace.URI.Value = aNameSpaceURI;
                    return;
                }
                TNameSpace ns = SeekByPrefix(aPrefix);
                if (ns != null)
                {
                    ns.URI.Value = aNameSpaceURI;
                }
                else
                {
                    fItems.Add(new TNameSpace(aNameSpaceURI, aPrefix));
                }
            }

            //------------------------------------------------------------------

            public TNameSpace FindNameSpaceByPrefix(string aPrefix)
            {
                if (Stuff.IsNullOrEmpty(aPrefix))
                {
                    return DefaultNameSpace;
                }
                else
                {
                    return SeekByPrefix(aPrefix);
                }
            }

            //------------------------------------------------------------------

            public TNameSpace FindNameSpaceByPrefix(XmlAtomString aPrefix)
            {
                if (aPrefix.IsNullOrEmpty())
                {
                    return DefaultNameSpace;
                }
                else
                {
                    return SeekByPrefix(aPrefix);
                }
            }

            //------------------------------------------------------------------

            public TNameSpace FindNameSpaceByURI(string aURI)
            {
                if (Stuff.IsNullOrEmpty(aURI))
                {
                    return DefaultNameSpace;
                }
                else
                {
                    return SeekByURI(aURI);
                }
            }

            //------------------------------------------------------------------

            public TNameSpace FindNameSpaceByURI(XmlAtomString aURI)
            {
                if (aURI.IsNullOrEmpty())
                {
                    return DefaultNameSpace;
                }
                else
                {
                    return SeekByURI(aURI);
                }
            }

            //------------------------------------------------------------------

            public void Clear()
            {
                DefaultNameSpace.Clear();
                fItems.Clear();
            }

            //------------------------------------------------------------------

            internal void AtomizeNames(XmlNameTable aNameTable)
            {
                DefaultNameSpace.AtomizeNames(aNameTable);
                EmptyNameSpace.AtomizeNames(aNameTable);
                foreach (var ns in fItems)
                {
                    ns.AtomizeNames(aNameTable);
                }
            }

            //------------------------------------------------------------------

            public XmlNamespaceManager BuildNamespaceManager(XmlNameTable aNameTable)
            {
                var result = new XmlNamespaceManager(aNameTable);
                if (DefaultNameSpace != null && !DefaultNameSpace.URI.IsNullOrEmpty())
                {
                    result.AddNamespace(string.Empty, DefaultNameSpace.URI.Value);
                }
                foreach (var ns in fItems)
                {
                    result.AddNamespace(ns.Prefix.Value, ns.URI.Value);
                }
                return result;
            }

            //------------------------------------------------------------------

            private TNameSpace SeekByPrefix(string aPrefix)
            {
                for (var i = 0; i < fItems.Count; i++)
                {
                    if (NvlEqual(fItems[i].Prefix.Value, aPrefix))
                    {
                        return fItems[i];
                    }
                }
                return null;
            }

            //------------------------------------------------------------------

            private TNameSpace SeekByPrefix(XmlAtomString aPrefix)
            {
                for (var i = 0; i < fItems.Count; i++)
                {
                    if (_Statics_XmlAtomString.EqualTo(fItems[i].Prefix, aPrefix))
                    {
                        return fItems[i];
                    }
                }
                return null;
            }

            //------------------------------------------------------------------

            private TNameSpace SeekByURI(string aURI)
            {
                for (var i = 0; i < fItems.Count; i++)
                {
                    if (NvlEqual(fItems[i].URI.Value, aURI))
                    {
                        return fItems[i];
                    }
                }
                return null;
            }

            //------------------------------------------------------------------

            private TNameSpace SeekByURI(XmlAtomString aURI)
            {
                for (var i = 0; i < fItems.Count; i++)
                {
                    if (_Statics_XmlAtomString.EqualTo(fItems[i].URI, aURI))
                    {
                        return fItems[i];
                    }
                }
                return null;
            }

            //------------------------------------------------------------------

            private static bool NvlEqual(string aStr1, string aStr2)
            {
                if (Stuff.IsNullOrEmpty(aStr1) || Stuff.IsNullOrEmpty(aStr2))
                {
                    return (Stuff.IsNullOrEmpty(aStr1) && Stuff.IsNullOrEmpty(aStr2));
                }
                else
                {
                    return (aStr1 == aStr2);
                }
            }
        } // class NameSpacesStorage

        //--------------------------------------------------------------------------

        internal enum NodeType
        {
            None = 0,
            Tag = 1,
            Attr = 2,
            AddData = 3,
            SpecialTag = 4
        }

        //--------------------------------------------------------------------------

        internal class NodeCore
        {
            /// <summary>
            /// An attribute written as b2n_name takes priority over the plain name on the same
            /// element.
            /// </summary>
            protected const string cB2nXmlPrefix = "b2n_";
            /// <summary>
            /// A b2n_ attribute with this value hides the setting completely, even when the plain
            /// attribute is also present.
            /// </summary>
            protected const string cB2nAbsentValue = "$absent";

            public Tag ParentTag = null;
            public NodeType Type = NodeType.None;
            public NodeName Name = null;
            public string Note = "";
            /// <summary>
            /// Starts as an empty KeyInfo; Tag.ReadFromNode replaces it with null when key is
            /// missing, while AddData keeps the empty object.
            /// </summary>
            public KeyInfo Key = new KeyInfo();
            public KeyInfo KeyIn = null;
            public CompiledFormula Filter = null;
            public CompiledFormula FilterImport = null;
            public CompiledFormula FilterIn = null;
            public ValueFormat Format = new ValueFormat();
            /// <summary>
            /// Filled by BuildPath after the whole tree has been read, not while reading.
            /// </summary>
            public string Path = "";
            public string PropSet = "";
            public string RowNumGet = "";
            public string RowNumSet = "";
            public CompiledFormula EmptyFlag = null;
            /// <summary>
            /// Set to true when the empty attribute's text is exactly "0"; nothing here sets it
            /// back to false.
            /// </summary>
            public bool EmptyFlagIsExactlyZero = false;
            public bool StrictFractionLength = false;
            public ExchangeTemplate ParentTemplate = null;

            //----------------------------------------------------------------------------------------------

            internal NodeCore()
            {
            }

            //----------------------------------------------------------------------------------------------

            internal void AtomizeNames(XmlNameTable aNameTable)
            {
                if (Name != null)
                {
                    Name.AtomizeNames(aNameTable);
                }
            }

            //----------------------------------------------------------------------------------------------

            public string PathAndNameCaption()
            {
                return Stuff.Combine(PathCaption(), "/", NameCaption());
            }

            //------------------------------------------------------------------------------

            private string PathCaption()
            {
                string path = null;
                for (var p = ParentTag; p != null; p = p.ParentTag)
                {
                    path = Stuff.Combine(p.NameCaption(), "/", path);
                }
                if (Stuff.NotNullOrEmpty(path))
                {
                    path = "/" + path;
                }
                return path;
            }

            //------------------------------------------------------------------------------

            private string NameCaption()
            {
                string result;
                if (Name != null)
                {
                    if (Name.LocalName != null && !Name.LocalName.IsNullOrEmpty())
                    {
                        result = Name.LocalName.Value;
                    }
                    else if (Stuff.NotNullOrEmpty(Note))
                    {
                        result = "(" + Note + ")";
                    }
                    else
                    {
                        result = "???";
                    }
                }
                else
                {
                    result = "???";
                }
                return result;
            }

            //------------------------------------------------------------------------------

            internal static bool B2nHasAttribute(XElement aElement, string aAttrName)
            {
                XAttribute attr;
                attr = aElement.Attribute((XName)(cB2nXmlPrefix + aAttrName));
                if (attr != null)
                {
                    if (attr.Value == cB2nAbsentValue)
                    {
                        return false;
                    }
                    return true;
                }
                if (aElement.Attribute((XName)aAttrName) != null)
                {
                    return true;
                }
                return false;
            }

            //------------------------------------------------------------------------------

            internal static XAttribute B2nAttribute(XElement aElement, string aAttrName)
            {
                if (aElement == null)
                {
                    return null;
                }
                XAttribute attr;
                attr = aElement.Attribute((XName)(cB2nXmlPrefix + aAttrName));
                if (attr != null)
                {
                    if (attr.Value != cB2nAbsentValue)
                    {
                        return attr;
                    }
                    return null;
                }
                return aElement.Attribute((XName)aAttrName);
            }

            //------------------------------------------------------------------------------

            internal static string B2nStringAttribute(XElement aElement, string aAttrName, string aDefault = "")
            {
                var attr = B2nAttribute(aElement, aAttrName);
                if (attr == null)
                {
                    return aDefault;
                }
                return attr.Value;
            }

            //------------------------------------------------------------------------------

            internal static int B2nIntAttribute(XElement aElement, string aAttrName, int aDefault = 0)
            {
                var attr = B2nAttribute(aElement, aAttrName);
                if (attr == null)
                {
                    return aDefault;
                }
                return Stable.StrToInt(attr.Value, aDefault);
            }

            //------------------------------------------------------------------------------

            internal static bool B2nTryStringAttribute(XElement aElement, string aAttrName, out string rResult)
            {
                var attr = B2nAttribute(aElement, aAttrName);
                if (attr == null)
                {
                    rResult = "";
                    return false;
                }
                rResult = attr.Value;
                return true;
            }

            /// <summary>
            /// When the attribute is missing, rResult is 0 regardless of aDefault; aDefault is
            /// passed only to StrToInt for present text.
            /// </summary>
            internal static bool B2nTryIntAttribute(XElement aElement, string aAttrName, out int rResult, int aDefault = 0)
            {
                var attr = B2nAttribute(aElement, aAttrName);
                if (attr == null)
                {
                    rResult = 0;
                    return false;
                }
                rResult = Stable.StrToInt(attr.Value, aDefault);
                return true;
            }

            //------------------------------------------------------------------------------

            protected virtual string NodePathType()
            {
                return "node";
            }

            /// <summary>
            /// Gives items such as "tag:Doc", or just the type word when the node has no name.
            /// </summary>
            protected virtual string NodePathItem()
            {
                if (Name != null)
                {
                    return NodePathType() + ":" + Name.OriginalName;
                }
                return NodePathType();
            }

            /// <summary>
            /// A parent of "/" gives "/tag:Doc". A non-empty parent such as "/tag:Doc" gives
            /// "/tag:Doc /attr:A", with a space before the slash. An empty parent gives the item
            /// alone.
            /// </summary>
            internal virtual void BuildPath(string aParentPath)
            {
                const string cRootPrefix = "/";
                if (aParentPath == cRootPrefix)
                {
                    Path = cRootPrefix + NodePathItem();
                    return;
                }
                if (Stuff.NotNullOrEmpty(aParentPath))
                {
                    Path = aParentPath + " /" + NodePathItem();
                    return;
                }
                Path = NodePathItem();
            }
        } // class NodeCore

        //--------------------------------------------------------------------------

        internal enum AddDataExecOrder
        {
            None,
            OnAttributesRead,
            OnEndOfTag,
            OnEndOfAboveTag
        }

        //--------------------------------------------------------------------------

        internal class AddData : NodeCore
        {
            public CompiledFormula Express = null;
            public AddDataExecOrder ExecOrder = AddDataExecOrder.OnAttributesRead;

            //----------------------------------------------------------------------

            internal AddData()
            {
                Type = NodeType.AddData;
            }

            //----------------------------------------------------------------------

            internal void AtomizeNames(XmlNameTable aNameTable)
            {
                base.AtomizeNames(aNameTable);
            }

            //----------------------------------------------------------------------

            internal void ReadFromNode(XElement aET)
            {
                // The key is optional; when it is blank, Key stays as the empty KeyInfo from
                // NodeCore rather than null.
                var s = B2nStringAttribute(aET, "key", "");
                if (!Stuff.IsNullOrWhiteSpace(s))
                {
                    Key.ReadFromString(s, aET, "key");
                }
                Express = CompileExpressionFromAttribute(aET, "express");
                PropSet = B2nStringAttribute(aET, "prop_set", "").Trim();
                // Read through XmlTools under the literal name b2n_exec_order, so the plain/b2n_
                // precedence and the "$absent" marker do not apply here. An empty value means
                // OnAttributesRead, and any unknown value is an error.
                switch (XmlTools.StringAttribute(aET, "b2n_exec_order", ""))
                {
                    case null:
                    case "":
                        ExecOrder = AddDataExecOrder.OnAttributesRead;
                        break;
                    case "end_of_tag":
                        ExecOrder = AddDataExecOrder.OnEndOfTag;
                        break;
                    case "end_of_above_tag":
                        ExecOrder = AddDataExecOrder.OnEndOfAboveTag;
                        break;
                    default:
                        throw XError("Ошибочное значение b2n_exec_order (" + XmlTools.StringAttribute(aET, "b2n_exec_order", "") + ").", aET);
                }
            }

            //------------------------------------------------------------------

            protected override string NodePathType()
            {
                return "add_data";
            }

            /// <summary>
            /// With a key, the item is "add_data:" followed by the key formula text. Without one,
            /// Key exists but its Expression is null, so the base gives plain "add_data" because
            /// AddData never sets Name.
            /// </summary>
            protected override string NodePathItem()
            {
                if (Key != null && Key.Expression != null)
                {
                    return NodePathType() + ":" + Key.Expression.FormulaText;
                }
                return base.NodePathItem();
            }
        } // class AddData

        //--------------------------------------------------------------------------

        internal class Attribute : NodeCore
        {
            private bool NotTaxpayerAdd = false;

            //------------------------------------------------------------------

            internal Attribute()
            {
                Type = NodeType.Attr;
            }

            //------------------------------------------------------------------

            internal void AtomizeNames(XmlNameTable aNameTable)
            {
                base.AtomizeNames(aNameTable);
            }

            //------------------------------------------------------------------

            internal void ReadFromNode(XElement aET)
            {
                // The final true makes an unprefixed attribute name land in EmptyNameSpace rather
                // than in the default element namespace.
                Name = ParentTemplate.ParseName(B2nStringAttribute(aET, "name", "").Trim(), aET, "name", true);
                if (Name == null)
                {
                    throw XError("Не указано название атрибута.", aET, "name");
                }

                Note = B2nStringAttribute(aET, "note", "").Trim();

                // A missing or whitespace key is an error for attributes, unlike tags and
                // add_data.
                var s = B2nStringAttribute(aET, "key", "");
                if (Stuff.IsNullOrWhiteSpace(s))
                {
                    throw XError("Не определен key для атрибута.", aET, "key");
                }
                Key.ReadFromString(s, aET, "key");

                // key_in is optional and is set to null when absent.
                s = B2nStringAttribute(aET, "key_in", "");
                if (!Stuff.IsNullOrWhiteSpace(s))
                {
                    KeyIn = new KeyInfo();
                    KeyIn.ReadFromString(s, aET, "key_in");
                }
                else
                {
                    KeyIn = null;
                }

                Filter = CompileExpressionFromAttribute(aET, "filter");

                FilterImport = CompileExpressionFromAttribute(aET, "filter_import");

                FilterIn = CompileExpressionFromAttribute(aET, "filter_in");

                // The empty attribute is kept in two forms: as a compiled formula, and as a flag
                // for the literal text "0".
                EmptyFlag = CompileExpressionFromAttribute(aET, "empty");
                if (Stuff.Denull(B2nStringAttribute(aET, "empty", "")) == "0")
                {
                    EmptyFlagIsExactlyZero = true;
                }

                Format.LoadFromExportTemplateNode(aET);

                PropSet = B2nStringAttribute(aET, "prop_set", "").Trim();
                NotTaxpayerAdd = (B2nIntAttribute(aET, "not_taxpayer_add") != 0);

                StrictFractionLength = (B2nIntAttribute(aET, "fraction_length") != 0);
            }

            //------------------------------------------------------------------

            protected override string NodePathType()
            {
                return "attr";
            }
        } // class Attribute

        //--------------------------------------------------------------------------

        internal class KeyInfo
        {
            public CellKey Key = null;
            public CompiledFormula Expression = null;

            //------------------------------------------------------------------

            internal KeyInfo()
            {
            }

            //------------------------------------------------------------------

            internal void ReadFromString(string aString, XElement aET = null, string aAttributeName = "")
            {
                if (CellKeys.RecognizeCellKey(aString) != RecognizeCellKeyResult.None)
                {
                    Key = new CellKey(aString, CellKey.EnKeyStringFormat.AutoDetect);
                }
                else
                {
                    Key = null;
                }

                try
                {
                    Expression = FormulaCalculator.CompileFormula(aString);
                }
                catch (FormulaErrorException e)
                {
                    throw XError(e.FullErrorMessage(), aET, aAttributeName);
                }
            }
        } // class KeyInfo

        //--------------------------------------------------------------------------

        internal class LeftJoinCriteria
        {
            public CellKey Key = null;
            public int SlaveCol = 0;
            public int FilterCol = 0;
            public string FilterValue;

            //------------------------------------------------------------------

            internal LeftJoinCriteria()
            {
            }
            //------------------------------------------------------------------

            internal bool ReadFromString(string aString, out string rErrorMessage)
            {
                // The text is split into four parts on ';', with "" as the filler value passed to
                // SplitN.
                var ss = aString.SplitN(';', 4, "");
                if (CellKeys.RecognizeCellKey(ss[0]) == RecognizeCellKeyResult.None)
                {
                    rErrorMessage = "Неверно задан ключ подчиненной строки в dynamic5=\"" + aString + "\".";
                    return false;
                }
                Key = new CellKey(ss[0], CellKey.EnKeyStringFormat.AutoDetect);
                // An unparsable column becomes -1 and so fails the range check; only 1 to 99 is
                // accepted, so "0" or "100" is rejected.
                SlaveCol = Stable.StrToInt(ss[1], -1);
                if (SlaveCol <= 0 || SlaveCol > 99)
                {
                    rErrorMessage = "Ошибочно задана колонка с ключом в dynamic5=\"" + aString + "\".";
                    return false;
                }
                // Unlike SlaveCol, the filter column is not range-checked and becomes -1 when
                // unparsable.
                FilterCol = Stable.StrToInt(ss[2], -1);
                FilterValue = ss[3];
                rErrorMessage = "";
                return true;
            }
        } // class LeftJoinCriteria

        //--------------------------------------------------------------------------

        internal class InputNodeGroup
        {
            public NodeName Name;
            public Tag NonIndexedTag = null;
            public readonly List<Tag> IndexedTags = new List<Tag>();

            //------------------------------------------------------------------

            public InputNodeGroup()
            {
            }
        } // class InputNodeGroup

        //--------------------------------------------------------------------------

        internal class NodeChilds
        {
            public ExchangeTemplate ParentTemplate = null;
            /// <summary>
            /// Document order here drives both BuildPaths and the input_node grouping.
            /// </summary>
            public readonly List<NodeCore> AllChilds = new List<NodeCore>();
            public readonly List<Attribute> Attributes = new List<Attribute>();
            /// <summary>
            /// In scan mode this list can also receive add_data elements read at the parent level,
            /// when they ask to run at the end of this level's tag.
            /// </summary>
            public readonly List<NodeCore> AddDataAndAttributes = new List<NodeCore>();
            public readonly List<Tag> Tags = new List<Tag>();
            public readonly List<SpecialTag> SpecialTags = new List<SpecialTag>();
            /// <summary>
            /// Distinct names only, compared with NodeName.Equals; absent names are never added.
            /// </summary>
            public readonly List<NodeName> NamesUsingInputNodeIndex = new List<NodeName>();

            //------------------------------------------------------------------

            public NodeChilds()
            {
            }

            //------------------------------------------------------------------

            public void Clear()
            {
                Attributes.Clear();
                Tags.Clear();
            }

            //------------------------------------------------------------------

            public void ReadFromNode(XElement aET, Tag aParentTag, string aParentPath)
            {
                AllChilds.Clear();
                Attributes.Clear();
                Tags.Clear();
                switch (ParentTemplate.ImportMethod)
                {
                    case KprImportMethod.Scan:
                        ReadChildsForScanMethod(aET, aParentTag, aParentPath);
                        break;
                    case KprImportMethod.Dom:
                        ReadChildsForDomMethod(aET, aParentTag, aParentPath);
                        break;
                }
            }

            //--------------------------------------------------------------------------

            private void ReadChildsForScanMethod(XElement aET, Tag aParentTag, string aParentPath)
            {
                // Element names are accepted with or without the b2n_ prefix, and any other
                // element name is skipped. An element carrying b2n_ignore is skipped whatever the
                // attribute's value, and the check looks for that literal name, not through the
                // b2n_ helpers.
                foreach (var et in aET.Elements())
                {
                    if (et.Attribute((XName)"b2n_ignore") != null) // sic!
                    {
                        continue;
                    }
                    if (et.Name == (XName)"attr" || et.Name == (XName)"b2n_attr")
                    {
                        var attr = new Attribute();
                        attr.ParentTemplate = ParentTemplate;
                        attr.ParentTag = aParentTag;
                        attr.ReadFromNode(et);
                        Attributes.Add(attr);
                        AddDataAndAttributes.Add(attr);
                        AllChilds.Add(attr);
                    }
                    else if (et.Name == (XName)"add_data" || et.Name == (XName)"b2n_add_data")
                    {
                        var add_data = new AddData();
                        add_data.ParentTemplate = ParentTemplate;
                        add_data.ParentTag = aParentTag;
                        add_data.ReadFromNode(et);
                        // An add_data marked end_of_above_tag is attached to the most recently
                        // read tag at this level and changed to OnEndOfTag. For example, <tag
                        // name="A"/> followed by such an add_data runs at the end of A. It is
                        // still listed in this level's AllChilds, so its path is built here.
                        if (add_data.ExecOrder == AddDataExecOrder.OnEndOfAboveTag)
                        {
                            // Tags holds only the tags read so far at this level, so an add_data
                            // that comes before any tag here has nothing to attach to.
                            if (Tags.Count > 0)
                            {
                                add_data.ExecOrder = AddDataExecOrder.OnEndOfTag;
                                Tags[Tags.Count - 1].Childs.AddDataAndAttributes.Add(add_data);
                            }
                            else
                            {
                                throw XError("Указано b2n_exec_order='end_of_above_tag', но предшествующий тэг отсутствует.", et);
                            }
                        }
                        else
                        {
                            AddDataAndAttributes.Add(add_data);
                        }
                        AllChilds.Add(add_data);
                    }
                    else if (et.Name == (XName)"tag" || et.Name == (XName)"b2n_tag")
                    {
                        var tag = new Tag();
                        tag.ParentTemplate = ParentTemplate;
                        tag.ParentTag = aParentTag;
                        tag.ReadFromNode(et);
                        Tags.Add(tag);
                        if (tag.InputNodeIndex >= 0)
                        {
                            RegisterTagUsingInputNodeIndex(tag);
                        }
                        AllChilds.Add(tag);
                    }
                    else if (et.Name == (XName)"b2n_special_export")
                    {
                        var tag = new SpecialTag();
                        tag.ParentTemplate = ParentTemplate;
                        tag.ParentTag = aParentTag;
                        tag.SpecType = SpecTagType.SpecialExport;
                        tag.ReadFromNode(et);
                        SpecialTags.Add(tag);
                        AllChilds.Add(tag);
                    }
                }
            }

            //--------------------------------------------------------------------------

            private void ReadChildsForDomMethod(XElement aET, Tag aParentTag, string aParentPath)
            {
                foreach (var et in aET.Elements())
                {
                    if (et.Attribute((XName)"b2n_ignore") != null) // sic!
                    {
                        continue;
                    }
                    if (et.Name == (XName)"attr" || et.Name == (XName)"b2n_attr")
                    {
                        var attr = new Attribute();
                        attr.ParentTemplate = ParentTemplate;
                        attr.ParentTag = aParentTag;
                        attr.ReadFromNode(et);
                        Attributes.Add(attr);
                        AddDataAndAttributes.Add(attr);
                        AllChilds.Add(attr);
                    }
                    else if (et.Name == (XName)"add_data" || et.Name == (XName)"b2n_add_data")
                    {
                        var add_data = new AddData();
                        add_data.ParentTemplate = ParentTemplate;
                        add_data.ParentTag = aParentTag;
                        add_data.ReadFromNode(et);
                        AddDataAndAttributes.Add(add_data);
                        AllChilds.Add(add_data);
                    }
                    else if (et.Name == (XName)"tag" || et.Name == (XName)"b2n_tag")
                    {
                        var tag = new Tag();
                        tag.ParentTemplate = ParentTemplate;
                        tag.ParentTag = aParentTag;
                        tag.ReadFromNode(et);
                        Tags.Add(tag);
                        if (tag.InputNodeIndex >= 0)
                        {
                            RegisterTagUsingInputNodeIndex(tag);
                        }
                        AllChilds.Add(tag);
                    }
                    else if (et.Name == (XName)"b2n_special_export")
                    {
                        var tag = new SpecialTag();
                        tag.ParentTemplate = ParentTemplate;
                        tag.ParentTag = aParentTag;
                        tag.SpecType = SpecTagType.SpecialExport;
                        tag.ReadFromNode(et);
                        SpecialTags.Add(tag);
                        AllChilds.Add(tag);
                    }
                }
                // Runs only after the loop, because a group must see every same-named sibling
                // before it can check its indexes.
                PostCollectInputNodeGroups();
            }

            //--------------------------------------------------------------------------
            // Зарегистрировать, что данный тэг использует логику input_node.

            private void RegisterTagUsingInputNodeIndex(Tag aTag)
            {
                if (aTag.Name == null || aTag.Name.IsAbsent)
                {
                    return;
                }
                foreach (var name in NamesUsingInputNodeIndex)
                {
                    if (NodeName.Equals(name, aTag.Name))
                    {
                        return;
                    }
                }
                NamesUsingInputNodeIndex.Add(aTag.Name);
            }

            //--------------------------------------------------------------------------
            // На данной стадии все ребенки (т.е. self.AllChilds) уже проиницилизированы,
            // поэтому собрать воедино группы input_node.

            private void PostCollectInputNodeGroups()
            {
                foreach (var name in NamesUsingInputNodeIndex)
                {
                    // На данном этапе работы мы знаем имя тэга, по которому
                    // будет работать input_node. Теперь необходимо собрать сами
                    // тэги с данным иенем, проверить наличие IndexName во всей
                    // группе, а также передать внутрь каждого элемента группы
                    // ссылку на все элементы этой группы сразу.
                    var inpg = new InputNodeGroup();
                    inpg.Name = name;
                    var tag_is_first = true;
                    foreach (var child in AllChilds)
                    {
                        // A same-named tag joins the group even when it has no input_node index;
                        // it then becomes the group's single non-indexed tag.
                        if (child.Type == NodeType.Tag && NodeName.Equals(name, child.Name))
                        {
                            var tag = child as Tag;
                            tag.InputNodeGroup = inpg;
                            tag.IsFirstInInputNodeGroup = tag_is_first;
                            tag_is_first = false;
                            if (tag.InputNodeIndex >= 0)
                            {
                                while (inpg.IndexedTags.Count <= tag.InputNodeIndex)
                                {
                                    inpg.IndexedTags.Add(null);
                                }
                                inpg.IndexedTags[tag.InputNodeIndex] = tag;
                            }
                            else if (inpg.NonIndexedTag == null)
                            {
                                inpg.NonIndexedTag = tag;
                            }
                            else
                            {
                                throw XError("В файле описания выгрузки встречено более одного узла, участвующего в логике input_node," +
                                    " но не имеющего индекса input_node. Имя узла: " + name.OriginalName, null);
                            }
                        }
                    }
                    for (var i = 0; i < inpg.IndexedTags.Count; i++)
                    {
                        if (inpg.IndexedTags[i] == null)
                        {
                            throw XError("В файле описания выгрузки в группе узлов, участвующих в логике input_node, отсутствует" +
                                " узел для input_node=\"" + i.ToString() + "\". Имя узла: " + name.OriginalName, null);
                        }
                    }
                    // The non-indexed tag must have ImportDynamic of 1, which means
                    // dynamic_in="1", or dynamic="1" with dynamic_in left at 0.
                    if (inpg.NonIndexedTag != null)
                    {
                        if (inpg.NonIndexedTag.ImportDynamic != 1)
                        {
                            throw XError("В файле описания выгрузки в узле, участвующем в логике input_node и не имеющем индекса input_node," +
                                " ожидается наличие dynamic=\"1\" или dynamic_in=\"1\". Имя узла: " + name.OriginalName, null);
                        }
                    }
                }
            }

            //--------------------------------------------------------------------------

            internal void AtomizeNames(XmlNameTable aNameTable)
            {
                foreach (var child in AddDataAndAttributes)
                {
                    child.AtomizeNames(aNameTable);
                }
                foreach (var tag in Tags)
                {
                    tag.AtomizeNames(aNameTable);
                }
                foreach (var name in NamesUsingInputNodeIndex)
                {
                    name.AtomizeNames(aNameTable);
                }
            }

            //--------------------------------------------------------------------------

            internal void BuildPaths(string aParentPath)
            {
                foreach (var child in AllChilds)
                {
                    child.BuildPath(aParentPath);
                }
            }
        } // class NodeChilds

        //--------------------------------------------------------------------------

        internal class TNameSpace
        {
            public readonly XmlAtomString URI = new XmlAtomString();
            public readonly XmlAtomString Prefix = new XmlAtomString();

            //------------------------------------------------------------------

            public TNameSpace()
            {
            }

            //------------------------------------------------------------------

            public TNameSpace(XmlAtomString aURI, XmlAtomString aPrefix)
            {
                URI.Assign(aURI);
                Prefix.Assign(aPrefix);
            }

            //------------------------------------------------------------------

            public TNameSpace(string aURI, string aPrefix)
            {
                URI.Value = aURI;
                Prefix.Value = aPrefix;
            }

            //------------------------------------------------------------------

            internal void AtomizeNames(XmlNameTable aNameTable)
            {
                URI.NameTable = aNameTable;
                Prefix.NameTable = aNameTable;
            }

            //------------------------------------------------------------------

            public bool IsDefault()
            {
                return Prefix.IsNullOrEmpty();
            }

            //------------------------------------------------------------------

            public void Clear()
            {
                Prefix.Value = null;
                URI.Value = null;
            }
        } // class TNameSpace

        //--------------------------------------------------------------------------

        internal class NodeName
        {
            public string OriginalName = "";
            public readonly XmlAtomString LocalName = new XmlAtomString(); // Без приставки с пространством имен (ex. "Docs", а "Systems:Docs", см. OriginalName)
            public TNameSpace NameSpace = null;

            /// <summary>
            /// True only for the "$empty" spelling; NodeName.Equals treats such names as matching
            /// nothing.
            /// </summary>
            public bool IsAbsent = false;

            public bool IsNamespacePrefixPresent = false; // True if NameSpace part is explicitly requested. For example, <Subj Systems:Docs/*> is True

            /// <summary>
            /// Filled on first read of XName and never recomputed, so namespace URIs must be final
            /// before the first access.
            /// </summary>
            private System.Xml.Linq.XName fXName = null;

            //------------------------------------------------------------------

            internal void AtomizeNames(XmlNameTable aNameTable)
            {
                LocalName.NameTable = aNameTable;
                NameSpace.AtomizeNames(aNameTable);
            }

            //------------------------------------------------------------------

            internal System.Xml.Linq.XName XName
            {
                // A written prefix always uses that namespace's URI. Otherwise a non-empty
                // namespace URI is used, and failing that the name has no namespace. For example,
                // "p:Doc" with p set to "urn:b" gives {urn:b}Doc, "Doc" with default "urn:a" gives
                // {urn:a}Doc, and an attribute "Id" gives plain Id.
                get
                {
                    if (fXName == null)
                    {
                        if (IsNamespacePrefixPresent && NameSpace != null)
                        {
                            fXName = System.Xml.Linq.XName.Get(LocalName.Value, NameSpace.URI.Value);
                        }
                        else if (NameSpace != null && NameSpace.URI != null && Stuff.NotNullOrEmpty(NameSpace.URI.Value))
                        {
                            fXName = System.Xml.Linq.XName.Get(LocalName.Value, NameSpace.URI.Value);
                        }
                        else if (NameSpace == null || NameSpace.URI == null || Stuff.IsNullOrEmpty(NameSpace.URI.Value))
                        {
                            fXName = System.Xml.Linq.XName.Get(LocalName.Value, "");
                        }
                        else
                        {
                            fXName = System.Xml.Linq.XName.Get(LocalName.Value);
                        }
                    }
                    return fXName;
                }
            }

            //------------------------------------------------------------------

            internal static bool Equals(NodeName aItem1, NodeName aItem2)
            {
                if (aItem1 == null || aItem2 == null)
                {
                    return false;
                }
                if (aItem1.IsAbsent || aItem2.IsAbsent)
                {
                    return false;
                }
                if (!XmlAtomString.Equals(aItem1.LocalName, aItem2.LocalName))
                {
                    return false;
                }
                if (!aItem1.IsNamespacePrefixPresent && !aItem2.IsNamespacePrefixPresent)
                {
                    return true;
                }
                if (aItem1.IsNamespacePrefixPresent != aItem2.IsNamespacePrefixPresent)
                {
                    return false;
                }
                if (aItem1.NameSpace == null || aItem2.NameSpace == null)
                {
                    return false;
                }
                return XmlAtomString.Equals(aItem1.NameSpace.URI, aItem2.NameSpace.URI);
            }
        } // class NodeName

        //------------------------------------------------------------------------------

        internal enum SpecTagSubType
        {
            None,
            InlineBigData
        }

        //--------------------------------------------------------------------------

        internal class SpecialTag : NodeCore
        {
            public SpecTagType SpecType = SpecTagType.None;
            public SpecTagSubType SubType = SpecTagSubType.None;
            public string PartCode;

            //------------------------------------------------------------------

            internal void ReadFromNode(XElement aET)
            {
                var t = XmlTools.StringAttribute(aET, "type", "");
                switch (t)
                {
                    case "big_data_inline":
                        SubType = SpecTagSubType.InlineBigData;
                        PartCode = XmlTools.StringAttribute(aET, "part_code", "");
                        if (Stuff.IsNullOrEmpty(PartCode))
                        {
                            throw XError("Отсутствует part_code для специального тэга.", aET);
                        }
                        Filter = CompileExpressionFromAttribute(aET, "filter");
                        // Only the formula form of empty is read here; EmptyFlagIsExactlyZero is
                        // left false for special tags.
                        EmptyFlag = CompileExpressionFromAttribute(aET, "empty");
                        break;
                    default:
                        throw XError("Неизвестный тип специального тэга: " + t + ".", aET);
                }
            }

            //------------------------------------------------------------------

            protected override string NodePathType()
            {
                return "special";
            }

            protected override string NodePathItem()
            {
                return base.NodePathItem();
            }
        } // class SpecialTag

        //--------------------------------------------------------------------------

        internal enum SpecTagType
        {
            None,
            SpecialExport
        }

        //--------------------------------------------------------------------------

        internal class Tag : NodeCore
        {
            /// <summary>
            /// Always at least 1 after ReadFromNode, because smaller values are raised to 1.
            /// </summary>
            public int Step = 1;
            public int Dynamic = 0;
            public int DynamicIn = 0;
            public CompiledFormula MaxOccurs = null;
            /// <summary>
            /// Filled from the ';'-separated zzz attribute and read by position through
            /// GetPseudoCode; null when zzz is empty.
            /// </summary>
            public int[] PseudoCodes = null;
            public int DownRow = 0;
            public CompiledFormula SkipCondition = null;
            public bool AddDynamics = false;
            public bool CData = false;
            public string Coding = "";
            public KeyInfo Key4 = null;
            public bool Choice = false;
            public string IndexName = "";
            public string IndexValue = "";
            // -1 - логика InputNode отсутствует
            // 0..55535 - порядковый номер уровня по логике InputNode; все они имеют одинаковый Name
            public int InputNodeIndex = -1;
            public LeftJoinCriteria Dynamic5 = null;
            public CompiledFormula JoinDataExpression = null;
            public bool ContinualDynInUp = false;
            public CompiledFormula OutData = null;
            public bool PutXxx = false;
            public bool GetXxx = false;
            public bool ResetDynCounter = false;
            public int SkipOnImportCount = 0;
            public int SkipRow = 0;


            // -1 и -2 - продолжить динамику вверх (NOPARENT или 2NOPARENT)
            public int ImportDynamic
            {
                get
                {
                    if (DynamicIn == 0) { return Dynamic; } else { return DynamicIn; }
                }
            }

            public readonly NodeChilds Childs = new NodeChilds();

            /// <summary>
            /// Set by the parent level's PostCollectInputNodeGroups during DOM reading, not by this
            /// tag's own ReadFromNode.
            /// </summary>
            public InputNodeGroup InputNodeGroup = null; // порокачена
            public bool IsFirstInInputNodeGroup = false; // порокачена

            /// <summary>
            /// Computed at the end of ReadFromNode, after this tag's children have been read.
            /// </summary>
            public bool HasContinualDynChilds = false; // порокачена

            //----------------------------------------------------------------------

            internal Tag()
            {
                Type = NodeType.Tag;
            }

            //----------------------------------------------------------------------

            internal void AtomizeNames(XmlNameTable aNameTable)
            {
                base.AtomizeNames(aNameTable);
                Childs.AtomizeNames(aNameTable);
            }

            //----------------------------------------------------------------------

            internal void ReadFromNode(XElement aET)
            {
                // Childs.ParentTemplate must be set before Childs.ReadFromNode at the end, since
                // that call switches on ParentTemplate.ImportMethod.
                Childs.ParentTemplate = ParentTemplate;
                Name = ParentTemplate.ParseName(B2nStringAttribute(aET, "name", "").Trim(), aET, "name");
                if (Name == null)
                {
                    throw XError("Не указано название формируемого тэга.", aET);
                }

                Note = B2nStringAttribute(aET, "note", "").Trim();

                // Unlike NodeCore's default, a tag without a key ends with Key set to null.
                var s = B2nStringAttribute(aET, "key", "");
                if (!Stuff.IsNullOrWhiteSpace(s))
                {
                    Key = new KeyInfo();
                    Key.ReadFromString(s, aET, "key");
                }
                else
                {
                    Key = null;
                }

                s = B2nStringAttribute(aET, "key_in", "");
                if (!Stuff.IsNullOrWhiteSpace(s))
                {
                    KeyIn = new KeyInfo();
                    KeyIn.ReadFromString(s, aET, "key_in");
                }
                else
                {
                    KeyIn = null;
                }

                s = B2nStringAttribute(aET, "key4", "");
                if (!Stuff.IsNullOrWhiteSpace(s))
                {
                    Key4 = new KeyInfo();
                    Key4.ReadFromString(s, aET, "key4");
                }
                else
                {
                    Key4 = null;
                }

                Filter = CompileExpressionFromAttribute(aET, "filter");

                FilterImport = CompileExpressionFromAttribute(aET, "filter_import");

                FilterIn = CompileExpressionFromAttribute(aET, "filter_in");

                Format.LoadFromExportTemplateNode(aET);

                Dynamic = B2nIntAttribute(aET, "dynamic");
                DynamicIn = B2nIntAttribute(aET, "dynamic_in");
                MaxOccurs = CompileExpressionFromAttribute(aET, "maxOccurs");

                // Each ';'-separated part is parsed with default 0, so "1;;3" gives [1, 0, 3].
                s = B2nStringAttribute(aET, "zzz", "");
                if (!Stuff.IsNullOrEmpty(s))
                {
                    var ss = s.Split(';');
                    PseudoCodes = new int[ss.Length];
                    for (var i = 0; i < ss.Length; i++)
                    {
                        PseudoCodes[i] = Stable.StrToInt(ss[i], 0);
                    }
                }
                else
                {
                    PseudoCodes = null;
                }

                // Dynamic5 is only assigned when dynamic5 is present and non-empty; otherwise it
                // keeps its earlier value, null for a new tag.
                s = B2nStringAttribute(aET, "dynamic5", "");
                if (!Stuff.IsNullOrEmpty(s))
                {
                    Dynamic5 = new LeftJoinCriteria();
                    if (!Dynamic5.ReadFromString(s, out string s2))
                    {
                        throw XError(s2, aET, "dynamic5");
                    }
                }
                JoinDataExpression = CompileExpressionFromAttribute(aET, "data");

                SkipRow = B2nIntAttribute(aET, "skip_row");
                DownRow = B2nIntAttribute(aET, "down_row");

                // Zero, negative and missing values all become 1, so step="0" gives 1 while
                // step="3" stays 3.
                Step = B2nIntAttribute(aET, "step", 1);
                if (Step <= 1)
                {
                    Step = 1;
                }

                SkipCondition = CompileExpressionFromAttribute(aET, "skip");

                AddDynamics = (B2nIntAttribute(aET, "add_dynamic") != 0);

                EmptyFlag = CompileExpressionFromAttribute(aET, "empty");
                if (Stuff.Denull(B2nStringAttribute(aET, "empty", "")) == "0")
                {
                    EmptyFlagIsExactlyZero = true;
                }

                PropSet = B2nStringAttribute(aET, "prop_set", "").Trim();

                OutData = CompileExpressionFromAttribute(aET, "out_data");

                CData = (B2nIntAttribute(aET, "cdata") != 0);
                Coding = B2nStringAttribute(aET, "coding", "");
                Choice = (B2nIntAttribute(aET, "choice") != 0);
                ContinualDynInUp = (B2nIntAttribute(aET, "dynamic_in_up") != 0);

                // -1 when absent means the tag takes no part in input_node grouping; any index 0
                // or above registers its name with the parent level.
                InputNodeIndex = B2nIntAttribute(aET, "input_node", -1);

                // Both become null when index is absent. When present, the text must split at '='
                // into a non-empty trimmed name and a value that is kept untrimmed, for example
                // "kind = A" gives "kind" and " A".
                IndexName = null;
                IndexValue = null;
                s = B2nStringAttribute(aET, "index", "");
                if (!Stuff.IsNullOrEmpty(s))
                {
                    if (Stuff.SplitTwoTokens(s, '=', out string _name, out string _value, false))
                    {
                        _name = _name.Trim();
                        if (!Stuff.IsNullOrEmpty(_name))
                        {
                            IndexName = _name;
                            IndexValue = _value;
                        }
                        else
                        {
                            throw XError("Некорректный тэг index: " + s + ".", aET, "index");
                        }
                    }
                    else
                    {
                        throw XError("Некорректный тэг index: " + s + ".", aET, "index");
                    }
                }

                RowNumGet = B2nStringAttribute(aET, "xxx_get");
                RowNumSet = B2nStringAttribute(aET, "xxx_set");
                PutXxx = (B2nIntAttribute(aET, "put_xxx") != 0);
                GetXxx = (B2nIntAttribute(aET, "get_xxx") != 0);
                ResetDynCounter = (B2nIntAttribute(aET, "reset_dyn") != 0);

                // A non-zero template_id writes through to the shared template, so a later tag
                // with its own template_id overrides an earlier one.
                var template_id = B2nIntAttribute(aET, "template_id");
                if (template_id != 0)
                {
                    ParentTemplate.MainTemplateNum = template_id;
                }
                SkipOnImportCount = B2nIntAttribute(aET, "skip_on_import");

                StrictFractionLength = (B2nIntAttribute(aET, "fraction_length") != 0);
                // This tag is passed as the parent, so each child's ParentTag points here and
                // PathCaption can walk upward.
                Childs.ReadFromNode(aET, this, Path);
                // Must follow the children's reading, because the calculation reads each child's
                // own HasContinualDynChilds, which is computed at the end of that child's
                // ReadFromNode.
                HasContinualDynChilds = CalcHasContinualDynChilds();
            }

            //------------------------------------------------------------------

            public int GetPseudoCode(int aNum, int aDefault = 0)
            {
                if (PseudoCodes == null)
                {
                    return aDefault;
                }
                if (aNum <= 0 || aNum > PseudoCodes.Length)
                {
                    return aDefault;
                }
                return PseudoCodes[aNum - 1];
            }

            //------------------------------------------------------------------

            private bool CalcHasContinualDynChilds()
            {
                foreach (var tag in Childs.Tags)
                {
                    var dyn = tag.ImportDynamic;
                    if (dyn == -1 || dyn == -2)
                    {
                        return true;
                    }
                    if (tag.HasContinualDynChilds)
                    {
                        return true;
                    }
                }
                return false;
            }

            //------------------------------------------------------------------

            protected override string NodePathType()
            {
                return "tag";
            }

            //------------------------------------------------------------------

            internal override void BuildPath(string aParentPath)
            {
                base.BuildPath(aParentPath);
                Childs.BuildPaths(Path);
            }
        } // class Tag
    }
}
