/*
 * One node of a matching model: namespace and local name, an optional condition, flags, start, end
 * and default actions, and an ordered child list. Trees are built with Add, which sets the child's
 * Parent and recomputes paths through that child's subtree. SetModel and AtomizeNames walk the
 * whole subtree recursively. PathString is computed at construction and again on each Add, so it
 * follows the parent chain as of the last attachment.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml;

namespace DrasaVex.CoreLib.Xml
{
  public class XglModelNode : IEnumerable<XglModelNode>
  {
    public XglModelNamespace Namespace;
    public XmlAtomString LocalName;
    public TNodeCondition Condition; // contitional node

    public XglNodeFlags Flags;
    public TNodeAction Action;
    public object AddInfoForAction;

    public TNodeAction NodeEndAction;
    public TNodeAction DefaultAction;

    private readonly List<XglModelNode> fChilds = new List<XglModelNode>();

    /// <summary>
    /// Each constructor leaves fields it does not take at their defaults and ends with BuildPath;
    /// with no parent yet, the path is "/" plus the name.
    /// </summary>
    public XglModelNode(string aLocalName, TNodeAction aAction = null, object aAddInfo = null, TNodeAction aNodeEndAction = null)
    {
      InitNamespace(null);
      LocalName = new XmlAtomString(aLocalName);
      Action = aAction;
      AddInfoForAction = aAddInfo;

      NodeEndAction = aNodeEndAction;
      BuildPath();
    }

    public XglModelNode(string aLocalName, TNodeCondition aCondition, TNodeAction aAction = null, object aAddInfo = null, TNodeAction aNodeEndAction = null)
    {
      InitNamespace(null);
      LocalName = new XmlAtomString(aLocalName);
      Condition = aCondition;
      Action = aAction;
      AddInfoForAction = aAddInfo;

      NodeEndAction = aNodeEndAction;
      BuildPath();
    }

    public XglModelNode(XglModelNamespace aNamespace, string aLocalName, TNodeAction aAction = null, object aAddInfo = null, TNodeAction aNodeEndAction = null)
    {
      InitNamespace(aNamespace);
      LocalName = new XmlAtomString(aLocalName);
      Action = aAction;
      AddInfoForAction = aAddInfo;

      NodeEndAction = aNodeEndAction;
      BuildPath();
    }

    public XglModelNode(string aLocalName, XglNodeFlags aFlags, TNodeAction aAction = null, object aAddInfo = null, TNodeAction aNodeEndAction = null)
    {
      InitNamespace(null);
      LocalName = new XmlAtomString(aLocalName);
      Flags = aFlags;
      Action = aAction;
      AddInfoForAction = aAddInfo;

      NodeEndAction = aNodeEndAction;
      BuildPath();
    }

    public XglModelNode(XglModelNamespace aNamespace, string aLocalName, XglNodeFlags aFlags, TNodeAction aAction = null, object aAddInfo = null, TNodeAction aNodeEndAction = null)
    {
      InitNamespace(aNamespace);
      LocalName = new XmlAtomString(aLocalName);
      Flags = aFlags;
      Action = aAction;
      AddInfoForAction = aAddInfo;

      NodeEndAction = aNodeEndAction;
      BuildPath();
    }
    
    /// <summary>
    /// A null namespace, an empty URI, or the xmlns namespace URI all become null, meaning no
    /// namespace; any other namespace object is kept by reference.
    /// </summary>
    private void InitNamespace(XglModelNamespace aNamespace)
    {
      if(aNamespace == null || Stuff.IsNullOrEmpty(aNamespace.URI.Value))
      {
        Namespace = null;
        return;
      }
      
      if(aNamespace.URI.Value == "http://www.w3.org/2000/xmlns/")
      {
        Namespace = null;
        return;
      }
      
      Namespace = aNamespace;
    }

    public delegate void TNodeAction(XglModelContext aContext);
    public delegate bool TNodeCondition(XmlScanner aXml);

    public IEnumerator<XglModelNode> GetEnumerator()
    {
      return fChilds.GetEnumerator();
    }

    IEnumerator IEnumerable.GetEnumerator()
    {
      return fChilds.GetEnumerator();
    }

    //************
    public IReadOnlyList<XglModelNode> Childs
    {
      get { return fChilds; }
    }
    public XglModelNode Parent { get; private set; }
    public XglModel Model { get; private set; }
    
    public string PathString { get; private set; }

    /// <summary>
    /// A null child is ignored. Model is not set here; only assigning the tree to XglModel.Root or
    /// Roots calls SetModel.
    /// </summary>
    public XglModelNode Add(XglModelNode aChild)
    {
      if (aChild != null)
      {
        aChild.Parent = this;
        fChilds.Add(aChild);
        // The added child's path is rebuilt together with the paths of its whole subtree.
        aChild.BuildPath();
      }
      return this;
    }

    /// <summary>Adds the children in order; returns this node, so a model can be built in one expression.</summary>
    public XglModelNode Add(params XglModelNode[] aChilds)
    {
      foreach (var child in aChilds) Add(child);
      return this;
    }
    
    /// <summary>
    /// A null argument clears Model on this node and every descendant.
    /// </summary>
    internal void SetModel(XglModel aModel)
    {
      Model = aModel;
      
      foreach (XglModelNode lChild in fChilds)
      {
        lChild.SetModel(aModel);
      }
    }

    /// <summary>
    /// Attaches the name table to the namespace, the local name and, recursively, all children. A
    /// namespace object shared by several nodes receives the same assignment each time it is met.
    /// </summary>
    internal void AtomizeNames(XmlNameTable aNameTable)
    {
      if(Namespace != null)
      {
        Namespace.AtomizeNames(aNameTable);
      }

      LocalName.NameTable = aNameTable;

      foreach (XglModelNode lChild in fChilds)
      {
        lChild.AtomizeNames(aNameTable);
      }
    }

    /// <summary>
    /// True only when the LoadAsDom bit is set, whatever other flags are present.
    /// </summary>
    internal bool IsLoadAsDom()
    {
      return (Flags & XglNodeFlags.LoadAsDom) == XglNodeFlags.LoadAsDom;
    }

    //-----
    internal void BuildPath()
    {
      // A node with a parent joins the parent's path, " /" and its name through Stuff.Combine. A
      // root gets "/" plus its name, e.g. "/a", or null when the name is empty. Every descendant
      // is then refreshed, since its path includes this one.
      string lLoclalName = LocalName.Value;
      if (Parent != null)
      {
        PathString = Stuff.Combine(Parent.PathString, " /", lLoclalName);
      }
      else
      {
        if (Stuff.NotNullOrEmpty(lLoclalName))
        {
          PathString = "/" + lLoclalName;
        }
        else
        {
          PathString = null;
        }
      }

      foreach (XglModelNode lChild in fChilds)
      {
        lChild.BuildPath();
      }
    }
  }
}
