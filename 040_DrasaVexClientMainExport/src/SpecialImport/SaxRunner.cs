/*
 * Walks an XML scanner forward once, matching its elements against a tree of SaxModelNode patterns
 * and running each matched node's Action with one shared SaxModelContext. Run binds the scanner
 * and model and atomizes the model's names in the scanner's name table. It then compares the
 * document's first element with the model root. Matched elements recurse through ProcessNode, and
 * unmatched children are skipped with their whole subtree. fStack and fContext.Node follow the
 * path of matched nodes. StopRunning sets a flag that every read loop checks before reading again.
 */
using System.Xml;
using DrasaVex.CoreLib;
using DrasaVex.CoreLib.Containers;
using DrasaVex.CoreLib.Xml;

namespace DrasaVex.Client.Main.Export.SpecialImport
{
    class SaxRunner
    {
        /// <summary>
        /// Namespace URI that IsNodeMatchingForCurrentState treats the same as no namespace at all.
        /// </summary>
        public const string cDefaultNamespaceURI = "http://www.w3.org/2000/xmlns/";

        public XmlScanner Xml { get; private set; }
        public SaxModel Model { get; private set; }

        internal XmlNameTable NameTable { get; private set; }
        internal XmlAtomString DefaultNsURI { get; private set; }

        /// <summary>
        /// Path of matched model nodes from the root to the current one. PushNode and PopNode keep
        /// fContext.Node equal to its top, or null when it is empty.
        /// </summary>
        private readonly XStack<SaxModelNode> fStack = new XStack<SaxModelNode>();

        private SaxModelContext fContext;
        /// <summary>
        /// Set by StopRunning and reset at the start of Run. Both read loops and ProcessNode test
        /// it before going on.
        /// </summary>
        private bool fIsStopped;
        //----------------------------------------------------------------------
        public void Run(XmlScanner aXml, SaxModel aModel)
        {
            // A new atom is made for each run and bound below to this scanner's name table, so it
            // is compared with that table's atoms.
            DefaultNsURI = new XmlAtomString(cDefaultNamespaceURI);
            fStack.Clear();
            try
            {
                // Настраиваем параметры запуска
                this.Xml = aXml;
                this.Model = aModel;
                this.NameTable = Xml.NameTable;
                this.DefaultNsURI.NameTable = NameTable;
                // Must precede scanning, so that node and namespace names belong to the same name
                // table the comparisons in IsNodeMatchingForCurrentState use.
                this.Model.AtomizeNames(NameTable);

                this.fIsStopped = false;

                // One context object serves the whole run. Node and AddInfo change as nodes are
                // entered and actions run, while Runner, Xml and Stack stay fixed.
                this.fContext = new SaxModelContext();
                this.fContext.Runner = this;
                this.fContext.Xml = this.Xml;
                this.fContext.Node = null;
                this.fContext.AddInfo = null;
                this.fContext.Stack = this.fStack;

                StartScanning();
            }
            finally
            {
                // Обнуляем всё
                this.NameTable = null;
                // Runs even when an action throws. fContext, fStack and DefaultNsURI keep their
                // last contents until the next Run.
                this.Xml = null;
                this.Model = null;
            }
        }
        //----------------------------------------------------------------------
        public void StopRunning()
        {
            fIsStopped = true;
        }
        //----------------------------------------------------------------------
        private void StartScanning()
        {
            // Reads until the first element start, passing over whitespace and unlisted node
            // types. An element end seen first ends the run with nothing processed.
            while (!fIsStopped && XmlRead())
                switch (Xml.NodeType)
                {
                    case XmlScannerNodeType.ElementStart:
                    {
                        // Only the document's first element is compared with the root, and the
                        // method returns after handling it either way. Example: if the top element
                        // does not match Root, only Root.DefaultAction runs, if it is set, and
                        // nothing more is read.
                        if (Model.Root == null) return;

                        if (IsNodeMatchingForCurrentState(Model.Root))
                        {
                            ProcessNode(Model.Root);
                            return;
                        }
                        else
                        {
                            if (Model.Root.DefaultAction != null)
                                Model.Root.DefaultAction(fContext);

                            return;
                        }
                    }

                    case XmlScannerNodeType.Whitespace: break;

                    case XmlScannerNodeType.ElementEnd: return;
                }
        }
        //----------------------------------------------------------------------
        private void ProcessNode(SaxModelNode aNode)
        {
            // Checking again after the action lets an action that calls StopRunning prevent its
            // node's children from being read.
            if (fIsStopped) return;
            // 1. Сохраняем в стеке детали узла и текущее состояние
            // 2. Выполняем действия для узла
            // 3. Проверяем наличие и выполняем рекурсию для всех child-ов
            // 4. Восстанавливаем состояние из стека и пр.

            PushNode(aNode);
            PerformNodeAction(aNode);

            if (fIsStopped) return;

            ProcessChilds(aNode);
            PopNode();
        }
        //----------------------------------------------------------------------
        private void ProcessChilds(SaxModelNode aParentNode)
        {
            // Consumes the parent's content up to the next element end at its level. Matched
            // children recurse, and unmatched ones are skipped with their subtree, so nesting
            // depth stays aligned with the stack.
            while (!fIsStopped && XmlRead())
                switch (Xml.NodeType)
                {
                    case XmlScannerNodeType.ElementStart:
                    {
                        var node = FindChildMatchingForCurrentState(aParentNode);

                        if (node != null) ProcessNode(node);
                        else XmlSkip();

                        break;
                    }

                    case XmlScannerNodeType.ElementEnd: return;

                    case XmlScannerNodeType.Whitespace: break;
                }
        }
        //----------------------------------------------------------------------
        private bool IsNodeMatchingForCurrentState(SaxModelNode aNode)
        {
            // An element with no namespace, or with the xmlns URI, matches only nodes without a
            // Namespace. An element in any other namespace needs a node whose Namespace URI equals
            // it. After that, the local name must be non-empty and equal, and Condition, if set,
            // decides last while the scanner is still on the element.
            if (Stuff.NotNullOrEmpty(Xml.NameSpaceURI) && !_Statics_XmlAtomString.EqualTo(DefaultNsURI, Xml.NameSpaceURI, NameTable))
            {
                if (aNode.Namespace == null) return false;
                if (!_Statics_XmlAtomString.EqualTo(aNode.Namespace.URI, Xml.NameSpaceURI, NameTable)) return false;
            }
            else
            {
                if (aNode.Namespace != null) return false;
            }

            if (Stuff.IsNullOrEmpty(Xml.LocalName)) return false;
            if (!_Statics_XmlAtomString.EqualTo(aNode.LocalName, Xml.LocalName, NameTable)) return false;
            
            if (aNode.Condition != null)
                if (!aNode.Condition(Xml)) return false;

            return true;
        }
        //----------------------------------------------------------------------
        private SaxModelNode FindChildMatchingForCurrentState(SaxModelNode aParentNode)
        {
            // Children are tried in list order and the first match wins, so an earlier child with
            // the same name and a looser Condition hides later ones.
            foreach (var childNode in aParentNode.Childs)
                if (IsNodeMatchingForCurrentState(childNode))
                    return childNode;

            return null;
        }
        //----------------------------------------------------------------------
        private void PushNode(SaxModelNode aNode)
        {
            fStack.Push(aNode);
            fContext.Node = aNode;
        }
        //----------------------------------------------------------------------
        private void PopNode()
        {
            // After popping, the context points back at the parent, or at null once the root has
            // been left.
            fStack.Pop();

            if (fStack.HasItems())
                fContext.Node = fStack.Top;
            else
                fContext.Node = null;
        }
        //----------------------------------------------------------------------
        private void PerformNodeAction(SaxModelNode aNode)
        {
            if (aNode.Action != null)
            {
                // AddInfo carries the node's extra data only while its action runs, and is cleared
                // again after a normal return.
                fContext.AddInfo = aNode.AddInfoForAction;
                aNode.Action(fContext);
                fContext.AddInfo = null;
            }
        }
        //----------------------------------------------------------------------
        private bool XmlRead() { return Xml.Read(); }
        //----------------------------------------------------------------------
        private void XmlSkip() { Xml.Skip(); }
        //----------------------------------------------------------------------
        private string GetAttributeWithLocalName(string aLocalName)
        {
            // Compares local names only, ignoring namespaces. Returns the value of the first
            // attribute that matches, or null when none does.
            if (Xml.HasAttributes)
                for (int i = 0, cnt = Xml.Attributes.Count; i < cnt; i++)
                    if (Xml.Attributes[i].LocalName == aLocalName)
                        return Xml.Attributes[i].Value;

            return null;
        }
        //----------------------------------------------------------------------
        private bool HasAttributeWithLocalName(string aLocalName)
        {
            // Same search as GetAttributeWithLocalName but reports only presence, so an attribute
            // whose value is empty still counts.
            if (Xml.HasAttributes)
                for (int i = 0, cnt = Xml.Attributes.Count; i < cnt; i++)
                    if (Xml.Attributes[i].LocalName == aLocalName)
                        return true;

            return false;
        }
        //----------------------------------------------------------------------
    }
}
