/*
 * Walks the nodes of an AVL tree in key order, one step at a time in either direction, and turns
 * each visited node into an item through a supplied delegate. The enumerable holds a start node, a
 * direction and two optional delegates. Each GetEnumerator call builds a fresh iterator with those
 * settings and positions it on the start node. The iterator keeps the node it last reported and a
 * look-ahead node, so MoveNext only promotes the look-ahead and searches for the next one. A
 * continue condition ends the walk at the first node that fails it, while a filter condition only
 * skips nodes; HasAny runs the same scan without building an iterator.
 */
using System;
using System.Collections;
using System.Collections.Generic;

namespace DrasaVex.CoreLib.Collections {

    /// <summary>
    /// Итератор по элементам АВЛ-дерева
    /// </summary>
    /// <typeparam name="TKey">тип ключа</typeparam>
    /// <typeparam name="TValue">тип хранимого значения</typeparam>
    /// <typeparam name="TItem">тип элемента, выдаваемого итератором</typeparam>

    public class AvlIteratorBase<TKey, TValue, TItem> : IEnumerator<TItem>
        where TKey : IComparable<TKey> {

        #region Секция приватных доменов

        /// <summary>
        /// ItemProvider is never null, because the constructor throws ArgumentNullException when it
        /// is missing; ContinueCondition and FilterCondition may be null, and null means "no limit"
        /// and "accept every node".
        /// </summary>
        internal AvlIteratorItemProvider<TKey, TValue, TItem> ItemProvider;         // Делегат формирователя значения
        internal AvlContinueCondition<TKey, TValue> ContinueCondition;              // Делегат проверки возможности дальнейшей навигации
        internal AvlFilterCondition<TKey, TValue> FilterCondition;                  // Делегат определения выбора данного узла под действие итератора

        #endregion

        #region Секция защищаемых полей

        /// <summary>
        /// fCurrent is the node reported by the last successful MoveNext. It is null before the
        /// first MoveNext and after the walk ends, and Current then yields default(TItem).
        /// </summary>
        protected AvlNode<TKey, TValue> fCurrent;
        /// <summary>
        /// fNext is the look-ahead: the next node that already passed both conditions, or null when
        /// nothing is left to report.
        /// </summary>
        protected AvlNode<TKey, TValue> fNext;

        #endregion

        #region Конструктор

        /// <summary>
        /// When true the walk steps with Successor (ascending keys); when false it steps with
        /// Predecesor (descending keys).
        /// </summary>
        internal Boolean fForward = true;

        internal AvlIteratorBase(
            AvlIteratorItemProvider<TKey, TValue, TItem> aItemProvider,
            Boolean aForward = true,
            AvlContinueCondition<TKey, TValue> aContinueCondition = null,
            AvlFilterCondition <TKey, TValue> aFilterCondition = null) {

            if (aItemProvider == null)
                throw new ArgumentNullException("aItemProvider");

            ItemProvider = aItemProvider;
            fForward = aForward;
            ContinueCondition = aContinueCondition;
            FilterCondition = aFilterCondition;
        }

        #endregion

        #region Базовые методы итератора

        /// <summary>
        /// Returns the first node, starting at aNode itself, that passes the filter, stepping in
        /// the walk direction past nodes that fail it. Example: continue "key &lt; 10", filter "key
        /// is even", forward over keys 7, 8, 9, 10: starting at 7, 7 is skipped and 8 is returned;
        /// starting at 9, 9 is skipped, 10 fails the continue test and null is returned, so later
        /// keys are never examined.
        /// </summary>
        private AvlNode<TKey, TValue> FindVisible(AvlNode<TKey, TValue> aNode) {
            while (aNode != null) {
                // The continue test runs before the filter, so a node failing it stops the walk
                // even if the filter would accept it.
                if (ContinueCondition != null && !ContinueCondition(aNode))
                    return null;

                if (FilterCondition == null)
                    return aNode;

                if (FilterCondition(aNode))
                    return aNode;

                if (fForward)
                    aNode = aNode.Successor();
                else
                    aNode = aNode.Predecesor();
            }
            return null;
        }

        /// <summary>
        /// Leaves the iterator before its first item: Current stays default until MoveNext is
        /// called. A null or fully filtered start gives an empty sequence.
        /// </summary>
        internal void MoveTo(AvlNode<TKey, TValue> aNode) {
            fCurrent = null;
            fNext = FindVisible(aNode);
        }

        #endregion

        #region Реализация интерфейса IEnumerator

        // Получить текущее значение итератора
        public TItem Current {
            get {
                if (fCurrent != null)
                    return ItemProvider(fCurrent);
                else
                    return default(TItem);
            }
        }

        Object IEnumerator.Current {
            get {
                if (fCurrent != null)
                    return ItemProvider(fCurrent);
                else
                    return default(TItem);
            }
        }

        /// <summary>
        /// Gives internal callers the raw node behind Current, null when not positioned.
        /// </summary>
        internal AvlNode<TKey, TValue> CurrentNode { get { return fCurrent; } }

        // Перемещение до следующего элемента
        public Boolean MoveNext() {
            // The reported node is the old look-ahead, and the new look-ahead is searched starting
            // from the node after it. Once fNext is null, this sets fCurrent to null and returns
            // false, and every later call does the same.
            fCurrent = fNext;
            if (fNext == null)
                return false;
            if (fForward)
                fNext = FindVisible(fNext.Successor());
            else
                fNext = FindVisible(fNext.Predecesor());
            return true;
        }

        // Перемещение итератора до начала коллекции
        void IEnumerator.Reset() { throw new NotSupportedException(); }

        #endregion

        #region Поддержка интерфейса IDisposable

        /// <summary>
        /// The iterator holds no resources, so disposing it does nothing.
        /// </summary>
        void IDisposable.Dispose() { }      // Не требуется

        #endregion

        /// <summary>
        /// Performs the same scan as FindVisible but with explicit arguments, and reports only
        /// whether at least one node would be produced. A null start node gives false.
        /// </summary>
        internal static Boolean HasAny(
            AvlNode<TKey, TValue> aStartNode,
            Boolean aForward = true,
            AvlContinueCondition<TKey, TValue> aContinueCondition = null,
            AvlFilterCondition<TKey, TValue> aFilterCondition = null) {

            while (aStartNode != null) {

                if (aContinueCondition != null && !aContinueCondition(aStartNode))
                    return false;

                if (aFilterCondition == null)
                    return true;

                if (aFilterCondition(aStartNode))
                    return true;

                if (aForward)
                    aStartNode = aStartNode.Successor();
                else
                    aStartNode = aStartNode.Predecesor();

            }
            return false;

        }

    }

    /// <summary>
    /// A reusable description of a walk: it stores the start node itself, not a key, and each
    /// enumeration starts again from that node.
    /// </summary>
    public class AvlEnumerableBase<TKey, TValue, TItem> : IEnumerable<TItem>
        where TKey : IComparable<TKey> {

        #region Секция приватных доменов

        internal AvlIteratorItemProvider<TKey, TValue, TItem> ItemProvider;         // Делегат формирователя значения
        internal AvlContinueCondition<TKey, TValue> ContinueCondition;              // Делегат проверки возможности дальнейшей навигации
        internal AvlFilterCondition<TKey, TValue> FilterCondition;                  // Делегат определения выбора данного узла под действие итератора

        #endregion

        #region Секция защищаемых полей

        internal AvlNode<TKey, TValue> StartNode;
        internal Boolean fForward = true;

        #endregion

        #region Конструктор

        internal AvlEnumerableBase(
            AvlIteratorItemProvider<TKey, TValue, TItem> aItemProvider,
            AvlNode<TKey, TValue> aStartNode,
            Boolean aForward = true,
            AvlContinueCondition<TKey, TValue> aContinueCondition = null,
            AvlFilterCondition<TKey, TValue> aFilterCondition = null) {

            if (aItemProvider == null)
                throw new ArgumentNullException("aItemProvider");

            ItemProvider = aItemProvider;
            StartNode = aStartNode;
            fForward = aForward;
            ContinueCondition = aContinueCondition;
            FilterCondition = aFilterCondition;
        }

        #endregion

        #region Механизмы IEnumerable

        /// <summary>
        /// A new iterator is created on every call, so separate enumerations of the same object
        /// keep separate positions.
        /// </summary>
        private IEnumerator<TItem> IntGetEnumerator() {
            AvlIteratorBase<TKey, TValue, TItem> dEnumerator =
                new AvlIteratorBase<TKey, TValue, TItem>(ItemProvider, fForward, ContinueCondition, FilterCondition);

            dEnumerator.MoveTo(StartNode);
            return dEnumerator;
        }
        
        IEnumerator<TItem> IEnumerable<TItem>.GetEnumerator() { return IntGetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return IntGetEnumerator(); }

        #endregion

    }
}
