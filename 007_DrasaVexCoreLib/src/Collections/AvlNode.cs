/*
 * Node of an AVL tree that stores a key, a value, links to its parent and both children, and
 * Balance, which CalculateRealBalance sets to the right subtree height minus the left. The parent
 * link lets Successor and Predecesor walk the nodes in key order without a stack, while
 * VisitRecursively, Dump and CalculateRealBalance serve traversal, diagnostics and recomputing
 * balance factors.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace DrasaVex.CoreLib.Collections
{
    public class AvlNode<TKey, TValue> where TKey : IComparable<TKey>
    {
        /// <summary>
        /// The fields are public and unchecked; IsLeftChild and IsRightChild expect Parent to be
        /// the node whose Left or Right refers back to this one.
        /// </summary>
        public AvlNode<TKey, TValue> Parent;
        public AvlNode<TKey, TValue> Left;
        public AvlNode<TKey, TValue> Right;
        public TKey Key;
        public TValue Value;
        public int Balance;

        /// <summary>
        /// Node with the default key and value, no links and zero balance.
        /// </summary>
        public AvlNode() : this(null, null, null, default(TKey), default(TValue), 0)
        {
        }

        public AvlNode(TKey aKey, TValue aValue) : this(null, null, null, aKey, aValue, 0)
        {
        }

        public AvlNode(TKey aKey)
        {
            Parent = null;
            Left = null;
            Right = null;
            Key = aKey;
            Value = default(TValue);
            Balance = 0;
        }

        public AvlNode(AvlNode<TKey, TValue> aParent, TKey aKey)
        {
            Parent = aParent;
            Left = null;
            Right = null;
            Key = aKey;
            Value = default(TValue);
            Balance = 0;
        }

        public AvlNode(AvlNode<TKey, TValue> aParent, AvlNode<TKey, TValue> aLeft,
            AvlNode<TKey, TValue> aRight, TKey aKey, TValue aValue, int aBalance)
        {
            Parent = aParent;
            Left = aLeft;
            Right = aRight;
            Key = aKey;
            Value = aValue;
            Balance = aBalance;
        }

        /// <summary>
        /// Returns true if any child is present.
        /// </summary>
        /// <returns></returns>
        public bool HasChildren()
        {
            return Left != null || Right != null;
        }

        /// <summary>
        /// Checks for leaf node. Returns true if not children.
        /// </summary>
        /// <returns></returns>
        public bool IsLeaf()
        {
            return Left == null && Right == null;
        }

        /// <summary>
        /// Returns true if both children are present.
        /// </summary>
        /// <returns></returns>
        public bool HasAllChildren()
        {
            return Left != null && Right != null;
        }

        /// <summary>
        /// Returns true if parent exists and node is left child.
        /// </summary>
        /// <returns></returns>
        public bool IsLeftChild()
        {
            return Parent != null && Parent.Left == this;
        }

        /// <summary>
        /// Returns true if parent exists and node is right child.
        /// </summary>
        /// <returns></returns>
        public bool IsRightChild()
        {
            return Parent != null && Parent.Right == this;
        }

        /// <summary>
        /// In-order successor: with a right subtree it is that subtree's leftmost node; otherwise
        /// climb while the node is a right child and return the parent reached from the left side,
        /// or null when this node holds the largest key.
        /// </summary>
        public AvlNode<TKey, TValue> Successor()
        {
            var node = this;
            if (this.Right == null)
            {
                var nd = node;
                while (nd.Parent != null && nd == nd.Parent.Right)
                {
                    nd = nd.Parent;
                }
                return nd.Parent;
            }

            node = node.Right;
            while (node.Left != null)
            {
                node = node.Left;
            }
            return node;
        }

        /// <summary>
        /// Mirror of Successor: the rightmost node of the left subtree, else the first ancestor
        /// reached from its right side, or null for the smallest key.
        /// </summary>
        public AvlNode<TKey, TValue> Predecesor()
        {
            var node = this;
            if (this.Left == null)
            {
                var nd = node;
                while (nd.Parent != null && nd == nd.Parent.Left)
                {
                    nd = nd.Parent;
                }
                return nd.Parent;
            }

            node = node.Left;
            while (node.Right != null)
            {
                node = node.Right;
            }
            return node;
        }

        /// <summary>
        /// Visits the subtree in key order, passing each node with its depth counted from aLevel at
        /// the starting node; recursion depth grows with the tree height.
        /// </summary>
        internal void VisitRecursively(AvlTreeVisitor<TKey, TValue> aVisitor, int aLevel)
        {
            if (this.Left != null)
                this.Left.VisitRecursively(aVisitor, aLevel + 1);
            aVisitor.Invoke(this, aLevel);
            if (this.Right != null)
                this.Right.VisitRecursively(aVisitor, aLevel + 1);
        }

        /// <summary>
        /// Formats "key:value"; the extended form adds the balance and the parent's key marked (L),
        /// (R), or (?) when neither child link of the parent points back, e.g. "5:x (Bal: -1, Par:
        /// 8 (L))".
        /// </summary>
        internal string Dump(bool aExtended = false)
        {
            var strValue = this.Key.ToString() + ":"
                + this.Value.ToString();
            if (aExtended)
            {
                strValue += " (Bal: " + this.Balance.ToString() + ", Par: ";
                if (this.Parent != null)
                {
                    strValue += this.Parent.Key.ToString();
                    if (this.IsLeftChild())
                        strValue += " (L)";
                    else if (this.IsRightChild())
                        strValue += " (R)";
                    else
                        strValue += " (?)";
                }
                else
                    strValue += "null";
                strValue += ")";
            }
            return strValue;
        }

        /// <summary>
        /// Recomputes Balance for every node of the subtree from the bottom up and returns its
        /// height, a leaf having height 1 and Balance 0. Example: a node with only a left leaf gets
        /// Balance 0 - 1 = -1 and returns 2.
        /// </summary>
        internal int CalculateRealBalance()
        {
            var lftDepth = 0;
            var rgtDepth = 0;
            if (this.Left != null)
                lftDepth = this.Left.CalculateRealBalance();
            if (this.Right != null)
                rgtDepth = this.Right.CalculateRealBalance();
            this.Balance = rgtDepth - lftDepth;
            return 1 + Math.Max(lftDepth, rgtDepth);
        }
    }
}
