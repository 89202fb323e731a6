/*
 * Holds a model tree in one of two forms, a single Root or a list of Roots, plus the namespaces
 * the model uses. Setting either property first detaches what was attached before, clearing those
 * nodes' Model back-reference, so at most one form is live; IsMultiRoots tells which. AtomizeNames
 * pushes a name table down to the namespaces and the single Root.
 */
using System.Collections.Generic;
using System.Xml;

namespace DrasaVex.CoreLib.Xml
{
  public class XglModel
  {
    private readonly List<XglModelNamespace> fNamespaces = new List<XglModelNamespace>();
    private XglModelNode fRoot;
    private List<XglModelNode> fRoots;

    public IReadOnlyList<XglModelNamespace> Namespaces
    {
      get { return fNamespaces; }
    }

    public XglModelNode Root
    {
      get { return fRoot; }
      set
      {
        if (fRoot != null)
        {
          fRoot.SetModel(null);
          fRoot = null;
        }


        ClearRoots();

        fRoot = value;
        if (value != null)
          value.SetModel(this);
      }
    }

    public List<XglModelNode> Roots
    {
      get { return fRoots; }
      set
      {
        if (fRoot != null)
        {
          fRoot.SetModel(null);
          fRoot = null;
        }

        ClearRoots();

        fRoots = value;
        if (value != null)
        {
          foreach (XglModelNode lRoot in fRoots)
          {
            lRoot.SetModel(this);
          }
        }
      }
    }

    public bool IsMultiRoots()
    {
      return (fRoot == null) && (fRoots != null);
    }

    public void AddNamespace(XglModelNamespace aNamespace)
    {
      fNamespaces.Add(aNamespace);
    }

    //*******************
    internal void AtomizeNames(XmlNameTable aNameTable)
    {
      foreach (XglModelNamespace lNamespace in fNamespaces)
      {
        lNamespace.AtomizeNames(aNameTable);
      }

      // Only the single Root is atomized; nodes held in Roots are not reached by this method.
      if (fRoot != null)
        fRoot.AtomizeNames(aNameTable);
    }

    private void ClearRoots()
    {
      if (fRoots != null)
      {
        foreach (XglModelNode lRoot in fRoots)
        {
          lRoot.SetModel(null);
        }
        fRoots = null;
      }
    }
  }
}
