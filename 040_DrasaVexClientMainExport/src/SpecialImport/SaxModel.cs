/*
 * Holds the pattern tree that SaxRunner matches against: a list of namespaces and one root node.
 * Setting Root detaches the previous root from this model before attaching the new one.
 * AtomizeNames passes the scanner's name table on to every namespace and to the root, if one is
 * set.
 */
using System.Collections.Generic;
using System.Xml;

namespace DrasaVex.Client.Main.Export.SpecialImport
{
    class SaxModel
    {
        private SaxModelNode fRoot;

        public IReadOnlyList<SaxModelNamespace> Namespaces { get { return fNamespaces; } }
        public SaxModelNode Root
        {
            get { return fRoot; }
            set
            {
                if (fRoot != null) fRoot.SetModel(null);
                fRoot = value;
                if (value != null) value.SetModel(this);
            }
        }

        private readonly List<SaxModelNamespace> fNamespaces = new List<SaxModelNamespace>();

        public SaxModel()
        {

        }

        public void AddNamespace(SaxModelNamespace aNamespace)
        {
            fNamespaces.Add(aNamespace);
        }

        internal void AtomizeNames(XmlNameTable aNameTable)
        {
            foreach (var ns in fNamespaces) ns.AtomizeNames(aNameTable);
            if (fRoot != null) fRoot.AtomizeNames(aNameTable);
        }
    }
}
