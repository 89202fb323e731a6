/*
 * Drives an XML scanner through a tree of model nodes that match elements by namespace, local name
 * and an optional condition, and calls each matched node's actions with a shared context. Run
 * atomizes the model's names into the scanner's name table. It then scans to the first element and
 * hands it to the single root or to the first matching root. Matched nodes are pushed on a stack
 * that the context's ModelNode mirrors, and child elements that match no model child are skipped.
 * A node marked for DOM loading instead has its whole subtree built from pooled nodes before its
 * action runs. StopRunning makes every loop and step return early.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using DrasaVex.CoreLib.Containers;


namespace DrasaVex.CoreLib.Xml
{
  public class XglRunner
  {
    /// <summary>
    /// The scanner is set only during Run; the finally block clears it, together with Model, Pool
    /// and NameTable.
    /// </summary>
    public XmlScanner Xml { get; private set; }
    public const string cDefaultNamespaceURI = "http://www.w3.org/2000/xmlns/";

    readonly XStack<XglModelNode> fStack = new XStack<XglModelNode>();
   

    XglModelContext fContext;

    bool fIsStopped;

    public XglModel Model { get; private set; }
    internal XmlNameTable NameTable { get; private set; }
    internal XmlAtomString DefaultNsURI { get; private set; }

    internal XglPool Pool { get; private set; }

    /// <summary>
    ///  Ставил следующие ограничения: 
    ///  1. элемент xs:schema отсутвует или он игнорируется. Соответственно не обрабатываются атрибуты: 
    ///    1.1. xs:schema.version, 
    ///    1.2. xs:schema.targetNamespace, 
    ///    1.3. prefix:schema.targetNamespace, 
    ///    1.4. targetNamespace:schema.targetNamespace
    /// </summary>
    /// <param name="aXml"></param>
    /// <param name="aModel"></param>
    public void Run(XmlScanner aXml, XglModel aModel)
    {
      // This overload uses a pool owned by the call and clears it afterwards, while the overload
      // that takes a pool leaves clearing to the caller.
      var lPool = new XglPool();
      this.Run(aXml, aModel, lPool);
      lPool.Clear();
    }

    public void Run(XmlScanner aXml, XglModel aModel, XglPool aPool)
    {
      DefaultNsURI = new XmlAtomString( cDefaultNamespaceURI );
      Pool = aPool;
      fStack.Clear();

      try
      {
        Xml = aXml;
        Model = aModel;

        NameTable = Xml.NameTable;
        DefaultNsURI.NameTable = NameTable;
        // Model names are atomized against the scanner's own table so that name matching can
        // compare by reference in XmlAtomString.
        Model.AtomizeNames( NameTable );
        

        fIsStopped = false;

        fContext = new XglModelContext {Runner = this, Pool = Pool, Xml = Xml, ModelNode = null, AddInfo = null, Stack = fStack};
        StartScanning();
      }
      finally
      {
        NameTable = null;
        Xml = null;
        Model = null;
        Pool = null;
      }
    }

    public void StopRunning()
    {
      fIsStopped = true;
    }

    /// <summary>
    /// Only the first top-level element is processed: processing instructions and other nodes are
    /// skipped, and after an element start or end the trailing break leaves the loop.
    /// </summary>
    void StartScanning()
    {
      while (!fIsStopped && XmlRead())
      {
        switch (Xml.NodeType)
        {
          case XmlScannerNodeType.ProcessingInstruction:
              continue;
          case XmlScannerNodeType.ElementStart:
            if (Model.IsMultiRoots()) ProcessMultiRoots(); else ProcessSingleRoot();
            break;
          case XmlScannerNodeType.ElementEnd:
            break;
          default:
            continue;
        }
        break;
      }
    }

    /// <summary>
    /// When the root does not match, its DefaultAction still receives the context, with ModelNode
    /// null because nothing was pushed.
    /// </summary>
    void ProcessSingleRoot()
    {
      if (Model.Root == null) return;

      if (IsNodeMatchingForCurrentState(Model.Root)) ProcessNode(Model.Root); 
      else if (Model.Root.DefaultAction != null) Model.Root.DefaultAction(fContext);
    }

    /// <summary>
    /// The first matching root in list order wins, and no DefaultAction is used on this path.
    /// </summary>
    void ProcessMultiRoots()
    {
      if (Model.Roots.IsNullOrEmpty()) return;
      foreach(var lNode in Model.Roots) if (IsNodeMatchingForCurrentState(lNode)) { ProcessNode(lNode); break;}
    }

    /// <summary>
    /// When running stops, the method returns before PopNode, so the stack and the context keep the
    /// path down to the node where it stopped.
    /// </summary>
    void ProcessNode(XglModelNode aModelNode)
    {
      if (fIsStopped) return;

      PushNode(aModelNode);
     
      var lIsLoadAsDom = aModelNode.IsLoadAsDom();

      if (lIsLoadAsDom)
      {
        // The DOM path consumes the element's whole subtree, so this node gets no child matching
        // and no end action; Forfeit is called even after a stop.
        var lXglNode = ParseChildsAndBuildDom();
        if (!fIsStopped) PerformNodeActionWithDom(aModelNode, lXglNode);
        lXglNode.Forfeit();

        if (fIsStopped) return;
      }
      else
      {
        PerformNodeAction(aModelNode);
        if (fIsStopped) return;
        ProcessChilds(aModelNode);
        if (fIsStopped) return;
        PerformNodeEndAction(aModelNode);
        if (fIsStopped) return;
      }
      
      PopNode();
    }

    /// <summary>
    /// The loop ends at the first ElementEnd it sees, which relies on ProcessNode and XmlSkip
    /// consuming each child element through its own end.
    /// </summary>
    void ProcessChilds(XglModelNode aParentNode)
    {
      while (!fIsStopped && XmlRead())
      {
        switch (Xml.NodeType)
        {
          case XmlScannerNodeType.ElementStart:
            {
              var lChildNode = FindChildMatchingForCurrentState(aParentNode);
              if (lChildNode != null) ProcessNode(lChildNode); else XmlSkip();
              break;
            }
          case XmlScannerNodeType.ElementEnd:
            return;
          case XmlScannerNodeType.ProcessingInstruction:
            break;
        }
      }
    }

    /// <summary>
    /// A model node without a namespace matches by local name in any namespace. A node with a
    /// namespace requires the element to have a non-empty URI equal to it. The Condition runs last.
    /// </summary>
    bool IsNodeMatchingForCurrentState(XglModelNode aModelNode)
    {
      if (aModelNode.Namespace == null)
      {
        if ( Xml.LocalName.IsNullOrEmpty() ) return false;
        if ( !aModelNode.LocalName.EqualTo(Xml.LocalName, NameTable)) return false;
      }
      else
      {
        if (Xml.NameSpaceURI.NotNullOrEmpty())
        {
          if (!aModelNode.Namespace.URI.EqualTo(Xml.NameSpaceURI, NameTable)) return false;
        } else return false;

        if ( Xml.LocalName.IsNullOrEmpty() ) return false;
        if ( !aModelNode.LocalName.EqualTo(Xml.LocalName, NameTable)) return false;
      }

      if (aModelNode.Condition != null && !aModelNode.Condition(Xml) ) return false;
      return true;
    }

    /// <summary>
    /// The first matching child in Childs order wins.
    /// </summary>
    XglModelNode FindChildMatchingForCurrentState(XglModelNode aParentNode)
    {
      foreach (var lNode in aParentNode.Childs) if (IsNodeMatchingForCurrentState(lNode)) return lNode;
      return null;
    }

    #region Stack management

    void PushNode(XglModelNode aNode)
    {
      fStack.Push( aNode );
      fContext.ModelNode = aNode;
    }

    void PopNode()
    {
      fStack.Pop();
      if (fStack.HasItems()) fContext.ModelNode = fStack.Top;
      else fContext.ModelNode = null;
    }

    #endregion

    /// <summary>
    /// AddInfo is visible only while the action runs and is reset to null afterwards.
    /// </summary>
    void PerformNodeAction(XglModelNode aModelNode)
    {
      if (aModelNode.Action != null)
      {
        fContext.AddInfo = aModelNode.AddInfoForAction;
        aModelNode.Action( fContext );
        fContext.AddInfo = null;
      }
    }

    void PerformNodeEndAction(XglModelNode aModelNode)
    {
      if (aModelNode.NodeEndAction != null)
      {
        fContext.AddInfo = aModelNode.AddInfoForAction;
        aModelNode.NodeEndAction( fContext );
        fContext.AddInfo = null;
      }
    }

    void PerformNodeActionWithDom(XglModelNode aModelNode, XglNode aDomNode)
    {
      if (aModelNode.Action != null)
      {
        fContext.AddInfo = aModelNode.AddInfoForAction;
        fContext.DomNode = aDomNode;
        aModelNode.Action( fContext );
        fContext.AddInfo = null;
        fContext.DomNode = null;
      }
    }



    bool XmlRead()
    {
      return Xml.Read();
    }

    void XmlSkip()
    {
      Xml.Skip();
    }

    #region Test

    /// <summary>
    /// Attribute local names are compared by string equality, and the first match is returned, or
    /// null when there is none.
    /// </summary>
    string GetAttributeWithLocalName(string aLocalName)
    {
      if (Xml.HasAttributes)
      {
        var lCount = Xml.Attributes.Count;
        for (int i = 0; i < lCount; i++) if (Xml.Attributes[i].LocalName == aLocalName) return Xml.Attributes[i].Value;
      }
      return null;
    }

    bool HasAttributeWithLocalName(string aLocalName)
    {
      if (Xml.HasAttributes)
      {
        var lCount = Xml.Attributes.Count;
        for (int i = 0; i < lCount; i++) if (Xml.Attributes[i].LocalName == aLocalName) return true;
      }
      return false;
    }

    #endregion

    XglNode ParseChildsAndBuildDom()
    {
      var lXNode = Pool.AquireNode();
      lXNode.ReadFromXmlScanner(Xml, Pool);
      BuildDom_ProcessChilds(lXNode);
      return lXNode;
    } 

    /// <summary>
    /// The method recurses once per nesting level and adds each child element in document order.
    /// </summary>
    void BuildDom_ProcessChilds(XglNode aXNode)
    {
      while (!fIsStopped && XmlRead())
      {
        switch (Xml.NodeType)
        {
          case XmlScannerNodeType.ElementStart:
            {
              var lNode = Pool.AquireNode();
              lNode.ReadFromXmlScanner(Xml, Pool);
              aXNode.AddChild(lNode);
              BuildDom_ProcessChilds( lNode );
              break;
            }
          case XmlScannerNodeType.ElementEnd:
            return;
          case XmlScannerNodeType.ProcessingInstruction:
            break;
        }
      }
    }
  }
}
