/*
 * Describes a scan over an AVL tree as a start node, a direction, a continue condition that ends
 * the scan at the far edge of a range, and a filter that only selects nodes. The internal
 * factories pick the start node with the tree's First, Last or SeekRangeEdge and turn the far
 * bound into the continue condition. Where stacks filters into a new scanner, and the projections,
 * Count, Any, Delete and Dump each start a fresh pass from the stored start node through
 * AvlEnumerableBase or AvlIteratorBase. No method reassigns the fields after construction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Text;

namespace DrasaVex.CoreLib.Collections
{
    /// <summary>
    /// Represents a collection AVL tree nodes which are retrieved by performing range scanning,
    /// which starts from selected edge of range to other edge, with optional filtering and
    /// conditional scan terminating.
    /// </summary>
    public class AvlRangedScanner<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
        where TKey : IComparable<TKey>
    {
        /// <summary>
        /// fTree is used only by Delete; every pass starts from fStartNode and follows node links.
        /// </summary>
        private readonly AvlTree<TKey, TValue> fTree;
        private AvlNode<TKey, TValue> fStartNode;
        private readonly bool fForward;
        private AvlContinueCondition<TKey, TValue> fContinueCondition;
        private AvlFilterCondition<TKey, TValue> fFilterCondition;

        internal AvlRangedScanner(AvlTree<TKey, TValue> aTree, bool aForward,
            AvlNode<TKey, TValue> aStartNode, AvlContinueCondition<TKey, TValue> aContinueCondition = null,
            AvlFilterCondition<TKey, TValue> aFilterCondition = null)
        {
            this.fTree = aTree;
            this.fForward = aForward;
            this.fStartNode = aStartNode;
            this.fContinueCondition = aContinueCondition;
            this.fFilterCondition = aFilterCondition;
        }

        /// <summary>
        /// Whole tree: starts at the smallest key going forward or the largest going backward, with
        /// no stop condition.
        /// </summary>
        internal static AvlRangedScanner<TKey, TValue> All(AvlTree<TKey, TValue> aTree, bool aForward)
        {
            return new AvlRangedScanner<TKey, TValue>(aTree, aForward, aForward ? aTree.First() : aTree.Last());
        }

        /// <summary>
        /// The near edge is found by SeekRangeEdge, inclusive or exclusive, and the far edge
        /// becomes the continue condition. Example: keys 1 to 5, lower 2 exclusive, upper 4
        /// inclusive, forward: the scan starts at 3 and stops at 5 because 5 &lt;= 4 fails. The
        /// lambdas capture the comparer and bounds when the scanner is built.
        /// </summary>
        internal static AvlRangedScanner<TKey, TValue> InRange(AvlTree<TKey, TValue> aTree, bool aForward, TKey aLowerKey,
            TKey aUpperKey, bool aIncludeLower, bool aIncludeUpper)
        {
            AvlContinueCondition<TKey, TValue> continueCondition = null;
            {
                var comparer = aTree.Comparer;
                AvlNode<TKey, TValue> startNode;
                if (aForward)
                {
                    startNode = aTree.SeekRangeEdge(aLowerKey,
                        aIncludeLower ? EnSeekEdgeType.ThisOrGreater : EnSeekEdgeType.ThisPlusEpsilon);
                    if (aIncludeUpper)
                        continueCondition = n => comparer.Compare(n.Key, aUpperKey) <= 0;
                    else
                        continueCondition = n => comparer.Compare(n.Key, aUpperKey) < 0;
                }
                else
                {
                    startNode = aTree.SeekRangeEdge(aUpperKey,
                        aIncludeUpper ? EnSeekEdgeType.ThisOrLesser : EnSeekEdgeType.ThisMinusEpsilon);
                    if (aIncludeLower)
                        continueCondition = n => comparer.Compare(n.Key, aLowerKey) >= 0;
                    else
                        continueCondition = n => comparer.Compare(n.Key, aLowerKey) > 0;
                }
                return new AvlRangedScanner<TKey, TValue>(aTree, aForward, startNode, continueCondition);
            }
        }

        /// <summary>
        /// Forward starts at the bound and needs no stop condition because it runs to the end of
        /// the tree; backward starts at Last and stops at the first key below the bound, or equal
        /// to it when the bound is exclusive.
        /// </summary>
        internal static AvlRangedScanner<TKey, TValue> GreaterThan(AvlTree<TKey, TValue> aTree, bool aForward,
            TKey aLowerKey, bool aIncludeLower)
        {
            AvlContinueCondition<TKey, TValue> continueCondition = null;
            {
                var comparer = aTree.Comparer;
                AvlNode<TKey, TValue> startNode;
                if (aForward)
                {
                    startNode = aTree.SeekRangeEdge(aLowerKey,
                        aIncludeLower ? EnSeekEdgeType.ThisOrGreater : EnSeekEdgeType.ThisPlusEpsilon);
                }
                else
                {
                    startNode = aTree.Last();
                    if (aIncludeLower)
                        continueCondition = n => comparer.Compare(n.Key, aLowerKey) >= 0;
                    else
                        continueCondition = n => comparer.Compare(n.Key, aLowerKey) > 0;
                }
                return new AvlRangedScanner<TKey, TValue>(aTree, aForward, startNode, continueCondition);
            }
        }

        /// <summary>
        /// Mirror of GreaterThan: forward starts at First and stops past the upper bound, while
        /// backward starts at the bound and runs to the smallest key.
        /// </summary>
        internal static AvlRangedScanner<TKey, TValue> LesserThan(AvlTree<TKey, TValue> aTree, bool aForward,
            TKey aUpperKey, bool aIncludeUpper)
        {
            AvlContinueCondition<TKey, TValue> continueCondition = null;
            {
                var comparer = aTree.Comparer;
                AvlNode<TKey, TValue> startNode;
                if (aForward)
                {
                    startNode = aTree.First();
                    if (aIncludeUpper)
                        continueCondition = n => comparer.Compare(n.Key, aUpperKey) <= 0;
                    else
                        continueCondition = n => comparer.Compare(n.Key, aUpperKey) < 0;
                }
                else
                {
                    startNode = aTree.SeekRangeEdge(aUpperKey,
                        aIncludeUpper ? EnSeekEdgeType.ThisOrLesser : EnSeekEdgeType.ThisMinusEpsilon);
                }
                return new AvlRangedScanner<TKey, TValue>(aTree, aForward, startNode, continueCondition);
            }
        }

        /// <summary>
        /// Uses aComparer or, when none is given, the tree comparer if it implements
        /// IPrefixComparer; otherwise an ArgumentException is thrown.
        /// </summary>
        internal static AvlRangedScanner<TKey, TValue> InPrefixRange(AvlTree<TKey, TValue> aTree, bool aForward,
            TKey aLowerPrefix, TKey aUpperPrefix, IPrefixComparer<TKey> aComparer = null)
        {
            AvlContinueCondition<TKey, TValue> continueCondition = null;
            {
                var comparer = aComparer;
                if (comparer == null)
                {
                    comparer = aTree.Comparer as IPrefixComparer<TKey>;
                    if (comparer == null)
                        throw new ArgumentException("Key type must be a prefix-comparable type.", "TKey");
                }

                AvlNode<TKey, TValue> startNode;
                if (aForward)
                {
                    startNode = aTree.SeekRangeEdge(aLowerPrefix, EnSeekEdgeType.ThisOrGreater);
                    // Equal prefixes act as one prefix, and the scan continues while keys start
                    // with it. Otherwise a key greater than aUpperPrefix is still accepted when it
                    // starts with aUpperPrefix, so keys that extend the upper prefix stay in the
                    // range.
                    if (comparer.Compare(aLowerPrefix, aUpperPrefix) == 0)
                        continueCondition = n => comparer.StartsWith(n.Key, aLowerPrefix);
                    else
                        continueCondition = n => comparer.Compare(n.Key, aUpperPrefix) <= 0
                            || comparer.StartsWith(n.Key, aUpperPrefix);
                }
                else
                {
                    // Backward scans need IncreasePrefix to get a key beyond every key starting
                    // with the upper prefix; the scan starts at the node just before that key, or
                    // at Last when IncreasePrefix reports failure.
                    if (!comparer.IsIncreasePrefixAvailable())
                    {
                        throw new ArgumentException("Key type must support IncreasePrefix operation to iterate backward."
                            + " Only forward iterating available.", "TKey");
                    }
                    TKey startKey;
                    if (comparer.IncreasePrefix(aUpperPrefix, out startKey))
                        startNode = aTree.SeekRangeEdge(startKey, EnSeekEdgeType.ThisMinusEpsilon);
                    else
                        startNode = aTree.Last();
                    // Going backward the far edge is the lower prefix: keys at or above it, or,
                    // with equal prefixes, only keys that start with it.
                    if (comparer.Compare(aLowerPrefix, aUpperPrefix) == 0)
                        continueCondition = n => comparer.StartsWith(n.Key, aLowerPrefix);
                    else
                        continueCondition = n => comparer.Compare(n.Key, aLowerPrefix) >= 0;
                }
                return new AvlRangedScanner<TKey, TValue>(aTree, aForward, startNode, continueCondition);
            }
        }

        /// <summary>
        /// Scanner with no tree and no start node; Delete does nothing on it because fTree is null.
        /// </summary>
        internal static AvlRangedScanner<TKey, TValue> EmptyRange()
        {
            return new AvlRangedScanner<TKey, TValue>(null, true, null);
        }

        /// <summary>
        /// Returns a new scanner sharing start, direction and continue condition; an existing
        /// filter is joined with aFilterCondition by a short-circuit AND, the existing one
        /// evaluated first.
        /// </summary>
        public AvlRangedScanner<TKey, TValue> Where(AvlFilterCondition<TKey, TValue> aFilterCondition)
        {
            AvlFilterCondition<TKey, TValue> newFilterCondition = null;
            if (fFilterCondition != null)
            {
                return new AvlRangedScanner<TKey, TValue>(fTree, fForward, fStartNode, fContinueCondition,
                    newFilterCondition = n => fFilterCondition(n) && aFilterCondition(n));
            }
            return new AvlRangedScanner<TKey, TValue>(fTree, fForward, fStartNode, fContinueCondition,
                aFilterCondition);
        }

        /// <summary>
        /// Keys, Values, Items and Nodes each return a new enumerable that projects nodes
        /// differently over the same start, direction and conditions, so each enumeration starts
        /// again at fStartNode.
        /// </summary>
        public IEnumerable<TKey> Keys()
        {
            return new AvlEnumerableBase<TKey, TValue, TKey>(n => n.Key, fStartNode, fForward, fContinueCondition,
                fFilterCondition);
        }

        public IEnumerable<TValue> Values()
        {
            return new AvlEnumerableBase<TKey, TValue, TValue>(n => n.Value, fStartNode, fForward, fContinueCondition,
                fFilterCondition);
        }

        public IEnumerable<KeyValuePair<TKey, TValue>> Items()
        {
            return new AvlEnumerableBase<TKey, TValue, KeyValuePair<TKey, TValue>>(
                n => new KeyValuePair<TKey, TValue>(n.Key, n.Value), fStartNode, fForward, fContinueCondition,
                fFilterCondition);
        }

        public IEnumerable<AvlNode<TKey, TValue>> Nodes()
        {
            return new AvlEnumerableBase<TKey, TValue, AvlNode<TKey, TValue>>(n => n, fStartNode, fForward,
                fContinueCondition, fFilterCondition);
        }

        /// <summary>
        /// Counts by running a full pass with a dummy projection, so the cost grows with the number
        /// of nodes visited.
        /// </summary>
        public int Count()
        {
            var count = 0;
            foreach (var node in new AvlEnumerableBase<TKey, TValue, int>(n => 0, fStartNode, fForward,
                fContinueCondition, fFilterCondition))
            {
                count++;
            }
            return count;
        }

        /// <summary>
        /// Passes the same start, direction and conditions to AvlIteratorBase.HasAny instead of
        /// counting every node.
        /// </summary>
        public bool Any()
        {
            return AvlIteratorBase<TKey, TValue, int>.HasAny(fStartNode, fForward, fContinueCondition, fFilterCondition);
        }

        /// <summary>
        /// Deletes nodes iterated the edges of range.
        /// </summary>
        public void Delete()
        {
            // Calls DeleteNode on fTree for each node that Nodes yields, while that scan is still
            // in progress.
            if (fTree != null)
            {
                foreach (var node in this.Nodes())
                {
                    fTree.DeleteNode(node);
                }
            }
        }

        /// <summary>
        /// Builds "AvlCollection {k:v, ...} (Count: n)", where n is the number of nodes the scan
        /// yielded.
        /// </summary>
        public string Dump(bool aExtended = false)
        {
            var strBuilder = new StringBuilder();
            bool first = true;
            int cnt = 0;
            strBuilder.Append("AvlCollection {");
            foreach (var node in this.Nodes())
            {
                if (!first)
                    strBuilder.Append(", ");
                strBuilder.Append(node.Dump(aExtended));
                first = false;
                cnt++;
            }
            strBuilder.Append("} (Count: " + cnt.ToString() + ")");
            return strBuilder.ToString();
        }

        /// <summary>
        /// Enumerating the scanner itself yields key-value pairs through Items.
        /// </summary>
        IEnumerator<KeyValuePair<TKey, TValue>> IEnumerable<KeyValuePair<TKey, TValue>>.GetEnumerator()
        {
            return Items().GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return Items().GetEnumerator();
        }
    }
}
