using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;

namespace DrasaVex.CoreLib.Collections
{
    /// <summary>
    /// This class is base class for both enumerators and enumerable collections over tree node.
    /// </summary>
    /// <typeparam name="TKey">Key type</typeparam>
    /// <typeparam name="TValue">Value type</typeparam>
    public class AvlTreeEnumeratorBase<TKey, TValue> where TKey : IComparable<TKey>
    {
        private AvlNode<TKey, TValue> fCurrent;
        private AvlNode<TKey, TValue> fNext;

        protected AvlTreeEnumeratorBase(AvlNode<TKey, TValue> aStartNode)
        {
            fCurrent = null;
            // Enumeration is lazy; MoveNext promotes the pending node to Current.
            fNext = aStartNode;
        }

        protected AvlTreeEnumeratorBase(AvlTree<TKey, TValue> aTree)
        {
            fCurrent = null;
            // Starts at the tree's smallest key, so this constructor only supports forward,
            // unbounded enumeration.
            fNext = AvlTree<TKey, TValue>.Leftmost(aTree.Root);
        }

        protected AvlNode<TKey, TValue> IntCurrent
        {
            get
            {
                return fCurrent;
            }
        }

        protected bool IntMoveNext()
        {
            if (fNext == null)
                return false;
            fCurrent = fNext;
            // The successor is taken before the caller sees Current. Deleting the current node
            // therefore does not lose the position, unless the deletion restructures the
            // successor's links.
            fNext = fNext.Successor();
            return true;
        }
    }

    /// <summary>
    /// Represents an enumerator over nodes in tree collection. This enumerator is not guaranteed
    /// thread safe, because it can not block whole collection for any thread is enumerating over
    /// it. Also, received node can be deleted already.
    /// </summary>
    /// <typeparam name="TKey"></typeparam>
    /// <typeparam name="TValue"></typeparam>
    public class AvlTreeNodesEnumerator<TKey, TValue> : AvlTreeEnumeratorBase<TKey, TValue>, IEnumerator<AvlNode<TKey, TValue>>
        where TKey : IComparable<TKey>
    {
        internal AvlTreeNodesEnumerator(AvlNode<TKey, TValue> aStartNode) : base(aStartNode)
        {
        }

        internal AvlTreeNodesEnumerator(AvlTree<TKey, TValue> aTree) : base(aTree)
        {
        }

        #region IEnumerator<AvlNode<TKey,TValue>> Members

        public AvlNode<TKey, TValue> Current
        {
            get { return IntCurrent; }
        }

        #endregion

        #region IEnumerator Members

        object IEnumerator.Current
        {
            get { return IntCurrent; }
        }

        public bool MoveNext()
        {
            return IntMoveNext();
        }

        void IEnumerator.Reset()
        {
            // Reset is unsupported, so to restart, create a new enumerator.
            throw new NotSupportedException();
        }

        #endregion

        #region IDisposable Members

        void IDisposable.Dispose()
        {
        }

        #endregion
    }
}
