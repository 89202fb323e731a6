/*
 * Stores key/value pairs in a height-balanced binary search tree whose nodes carry parent links,
 * so search, insertion, deletion and in-order stepping all run as loops rather than recursion.
 * Keys are ordered by an IKeysComparer fixed at construction, with dedicated comparers picked for
 * string and four integer types. Insertion and deletion first locate the place by comparing from
 * the root and relink nodes. They then climb through parents, adjusting each node's Balance (right
 * height minus left height) and rotating where it reaches plus or minus two. Range and prefix
 * queries are delegated to AvlRangedScanner, and SeekRangeEdge finds the nearest node on a chosen
 * side of a key.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace DrasaVex.CoreLib.Collections {

    /// <summary>
    /// АВЛ-дерево с ключами TKey и хранимыми значениями типа TValue
    /// Реализовано по нерекурсивной схеме
    /// </summary>
    /// <typeparam name="TKey">тип ключа</typeparam>
    /// <typeparam name="TValue">тип хранимого значения</typeparam>

    public class AvlTree<TKey, TValue> : IEnumerable<KeyValuePair<TKey, TValue>>
        where TKey : IComparable<TKey> {

        #region Секция полей

        /// <summary>
        /// fRoot is null exactly when the tree is empty. Every rotation or deletion that replaces
        /// the top node must also reassign it.
        /// </summary>
        private AvlNode<TKey, TValue> fRoot;
        /// <summary>
        /// fComparer is chosen once. Every search, insert, delete and edge seek uses it, so key
        /// order depends on it alone.
        /// </summary>
        private readonly IKeysComparer<TKey> fComparer;
        /// <summary>
        /// fCount is kept by IntInsert, IntDeleteNode and Clear rather than counted. RealCount
        /// recounts it by visiting nodes.
        /// </summary>
        private int fCount;

        #endregion

        #region Секция статических вспомогательных методов

        /// <summary>
        /// Chooses by the exact type of TKey, so the "as" casts always succeed for the matched
        /// types. Any other type, including nullable forms of these integers, falls through to
        /// DefaultKeysComparer.
        /// </summary>
        private static IKeysComparer<TKey> GetDefaultComparer() {

            Type dType = typeof(TKey);

            if (dType == typeof(String))
                return KeysComparer_String.Default as IKeysComparer<TKey>;

            if (dType == typeof(Int32))
                return KeysComparer_Int32.Default as IKeysComparer<TKey>;

            if (dType == typeof(UInt32))
                return KeysComparer_UInt32.Default as IKeysComparer<TKey>;

            if (dType == typeof(Int64))
                return KeysComparer_Int64.Default as IKeysComparer<TKey>;

            if (dType == typeof(UInt64))
                return KeysComparer_UInt64.Default as IKeysComparer<TKey>;

            return DefaultKeysComparer<TKey>.Default;

        }

        #endregion

        #region Секция публичных свойств

        /// <summary>
        /// Passing no comparer, or null, selects the default for TKey through GetDefaultComparer.
        /// </summary>
        public AvlTree(
            IKeysComparer<TKey> aComparer = null) {
            fRoot = null;
            fCount = 0;
            if (aComparer != null)
                fComparer = aComparer;
            else
                fComparer = GetDefaultComparer();
        }


        public int Count { get { return fCount; } }
        internal AvlNode<TKey, TValue> Root { get { return fRoot; } }
        internal IKeysComparer<TKey> Comparer { get { return fComparer; } }

        #endregion

        #region Секция публичных методов - методов доступа

        public AvlNode<TKey, TValue> SearchNode(TKey aKey) {
            // Найти узел по ключу
            return IntSearch(aKey);
        }

        public Boolean ContainsKey(TKey aKey) {
            // Возвращает признак наличия в дереве заданного ключа
            return (IntSearch(aKey) != null);
        }

        /// <summary>
        /// Does one search and returns both the presence flag and the value; on a miss the out
        /// value is default(TValue).
        /// </summary>
        public Boolean TryGetValue(TKey aKey, out TValue rValue) {
            // Возвращает признак наличия узла с заданным ключом
            // и одновременно его содержимое
            AvlNode<TKey, TValue> dNode = IntSearch(aKey);
            if (dNode != null) {
                rValue = dNode.Value;
                return true;
            }
            else {
                rValue = default(TValue);
                return false;
            }
        }

        /// <summary>
        /// Same as the two-argument form, except that on a miss the caller's aDefault is written to
        /// rValue instead of default(TValue).
        /// </summary>
        public Boolean TryGetValue(TKey aKey, out TValue rValue, TValue aDefault) {
            // Возвращает признак наличия узла с заданным ключом
            // и одновременно его содержимое
            AvlNode<TKey, TValue> dNode = IntSearch(aKey);
            if (dNode != null) {
                rValue = dNode.Value;
                return true;
            }
            else {
                rValue = aDefault;
                return false;
            }
        }

        public TValue GetValueDef(TKey aKey) {
            //- Получить значение по умолчанию
            AvlNode<TKey, TValue> dNode = IntSearch(aKey);
            return dNode != null ? dNode.Value : default(TValue);
        }

        public TValue GetValueDef(TKey aKey, TValue aDefault) {
            //- Получить значение по умолчанию
            AvlNode<TKey, TValue> dNode = IntSearch(aKey);
            return dNode != null ? dNode.Value : aDefault;
        }

        /// <summary>
        /// Unlike GetValueDef, a missing key throws KeyNotFoundException instead of returning a
        /// default.
        /// </summary>
        public TValue GetValue(TKey aKey) {
            //- Получить значение
            AvlNode<TKey, TValue> dNode = IntSearch(aKey);
            if (dNode != null) return dNode.Value;
            throw new KeyNotFoundException("Key not found in collection.");
        }

        #endregion

        #region Секция публичных методов - вставка элементов

        /// <summary>
        /// Reading a missing key throws. Writing either inserts a new node or overwrites the value
        /// of the existing one, since IntInsert hands back the node in both cases.
        /// </summary>
        public TValue this[TKey aKey] {
            get {
                AvlNode<TKey, TValue> dNode = IntSearch(aKey);
                if (dNode != null) return dNode.Value;
                throw new KeyNotFoundException("Key not found in collection.");
            }
            set {
                AvlNode<TKey, TValue> dNode;
                IntInsert(aKey, out dNode);
                if (dNode != null) dNode.Value = value;
            }
        }

        /// <summary>
        /// A duplicate key leaves the stored value untouched and returns false.
        /// </summary>
        public Boolean TryAdd(TKey aKey, TValue aValue) {
            // Добавить новый элемент в дерево
            AvlNode<TKey, TValue> dNode;
            if (IntInsert(aKey, out dNode)) {
                dNode.Value = aValue;
                return true;
            }
            return false;
        }

        /// <summary>
        /// A duplicate key throws ArgumentException, and the tree is left unchanged.
        /// </summary>
        public void Add(TKey aKey, TValue aValue) {
            // Добавить новый элемент в дерево
            AvlNode<TKey, TValue> dNode;
            if (IntInsert(aKey, out dNode)) {
                dNode.Value = aValue;
                return;
            }
            throw new ArgumentException("Key already exists in collection.");
        }

        /// <summary>
        /// Adds only when the key is absent; a duplicate is ignored without error and keeps its old
        /// value.
        /// </summary>
        public void Enrich(TKey aKey, TValue aValue) {
            // Добавить новый элемент в дерево
            AvlNode<TKey, TValue> dNode;
            if (IntInsert(aKey, out dNode)) {
                dNode.Value = aValue;
            }
        }

        /// <summary>
        /// Insert-or-overwrite, the same as the indexer setter.
        /// </summary>
        public void Set(TKey aKey, TValue aValue) {
            AvlNode<TKey, TValue> dNode;
            IntInsert(aKey, out dNode);
            if (dNode != null) dNode.Value = aValue;
        }

        #endregion

        #region Секция публичных методов - удаление элементов

        /// <summary>
        /// Throws KeyNotFoundException when the key is absent; TryDelete returns false instead.
        /// </summary>
        public void Delete(TKey aKey) {
            // Удаление записи по ключу
            if (!IntDelete(aKey))
                throw new KeyNotFoundException("Key not found in collection.");
        }

        public Boolean TryDelete(TKey aKey) {
            // Удаление записи по ключу
            return IntDelete(aKey);
        }

        /// <summary>
        /// Unlinks the node using its own Parent, Left and Right links together with this tree's
        /// root and count, so the node is expected to come from this tree. A null argument does
        /// nothing.
        /// </summary>
        public void DeleteNode(AvlNode<TKey, TValue> aNode) {
            // Удаление записи по ссылке на узел
            if (aNode != null)
                IntDeleteNode(aNode);
        }

        #endregion

        #region Секция навигации по дереву

        /// <summary>
        /// Returns the node with the smallest key in aNode's subtree, or null for a null argument.
        /// </summary>
        internal static AvlNode<TKey, TValue> Leftmost(AvlNode<TKey, TValue> aNode) {
            // Найти самый левый узел для заданного узла
            if (aNode != null)
                while (aNode.Left != null)
                    aNode = aNode.Left;
            return aNode;
        }

        internal AvlNode<TKey, TValue> First() {
            // Найти самый левый узел дерева
            return Leftmost(fRoot);
        }

        /// <summary>
        /// Returns the node with the largest key in aNode's subtree, or null for a null argument.
        /// </summary>
        internal static AvlNode<TKey, TValue> Rightmost(AvlNode<TKey, TValue> aNode) {
            // Найти самый правый узел для заданного узла
            if (aNode != null)
                while (aNode.Right != null)
                    aNode = aNode.Right;
            return aNode;
        }

        internal AvlNode<TKey, TValue> Last() {
            // Найти самый правый узел дерева
            return Rightmost(fRoot);
        }

        /// <summary>
        /// With a right subtree, the next key is that subtree's leftmost node. Otherwise the walk
        /// climbs while the node is a right child, and the first parent reached from a left child
        /// is the next key. Example: root 10, left child 5, and 7 as the right child of 5: from 7
        /// the walk climbs to 5, which is a left child of 10, so 10 is returned. The largest key
        /// yields null.
        /// </summary>
        internal static AvlNode<TKey, TValue> Successor(AvlNode<TKey, TValue> aNode) {
            // Получить следующий за заданным по порядку сортировки
            if (aNode == null)
                return null;

            if (aNode.Right != null)
                return Leftmost(aNode.Right);

            while (aNode.Parent != null && aNode.Parent.Right == aNode)
                aNode = aNode.Parent;

            return aNode.Parent;
        }

        /// <summary>
        /// Mirror of Successor. With a left subtree, its rightmost node is returned. Otherwise the
        /// walk climbs while the node is a left child and returns the parent reached from a right
        /// child; the smallest key yields null.
        /// </summary>
        internal static AvlNode<TKey, TValue> Predecesor(AvlNode<TKey, TValue> aNode) {
            // Получить предшествующий за заданным по порядку сортировки
            if (aNode == null)
                return null;

            if (aNode.Left != null)
                return Rightmost(aNode.Left);

            while (aNode.Parent != null && aNode.Parent.Left == aNode)
                aNode = aNode.Parent;

            return aNode.Parent;
        }

        /// <summary>
        /// The enum cast is by underlying value, so each FindNearestType member must have the same
        /// number as the EnSeekEdgeType member it stands for. On a miss rKey is default(TKey).
        /// </summary>
        public Boolean FindNearestKey(TKey aKey, FindNearestType aType, out TKey rKey) {
            // Найти ключ, наиболее близкий к заданному,
            // с указанными ограничениями
            AvlNode<TKey, TValue> dNode = SeekRangeEdge(aKey, (EnSeekEdgeType)aType);
            if (dNode != null) {
                rKey = dNode.Key;
                return true;
            }
            else {
                rKey = default(TKey);
                return false;
            }
        }

        #endregion

        #region Секция получения итераторов

        /// <summary>
        /// Plain enumeration of the tree is an ascending walk over all pairs, built through the
        /// same scanner that All returns.
        /// </summary>
        IEnumerator<KeyValuePair<TKey, TValue>>
            IEnumerable<KeyValuePair<TKey, TValue>>.GetEnumerator() {

            return All(true).Items().GetEnumerator();
        }

        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator() {

            return All(true).Items().GetEnumerator();
        }

        public AvlRangedScanner<TKey, TValue> All(
            Boolean aForward = true) {

            return AvlRangedScanner<TKey, TValue>.All(this, aForward);
        }

        public AvlRangedScanner<TKey, TValue> InRange(
            TKey aLowerKey,
            TKey aUpperKey,
            Boolean aIncludeLower = true,
            Boolean aIncludeUpper = true,
            Boolean aForward = true) {

            return AvlRangedScanner<TKey, TValue>.InRange(this, 
                aForward, aLowerKey, aUpperKey, aIncludeLower, aIncludeUpper);
        }

        public AvlRangedScanner<TKey, TValue> GreaterThan(
            TKey aLowerKey,
            Boolean aIncludeLower = true,
            Boolean aForward = true) {

            return AvlRangedScanner<TKey, TValue>.GreaterThan(this, 
                aForward, aLowerKey, aIncludeLower);
        }

        public AvlRangedScanner<TKey, TValue> LesserThan(
            TKey aUpperKey,
            Boolean aIncludeUpper = true,
            Boolean aForward = true) {

            return AvlRangedScanner<TKey, TValue>.LesserThan(this, 
                aForward, aUpperKey, aIncludeUpper);
        }

        /// <summary>
        /// A single prefix is passed as both the lower and the upper bound of a prefix range.
        /// </summary>
        public AvlRangedScanner<TKey, TValue> WithPrefix(
            TKey aPrefix,
            Boolean aForward = true,
            IPrefixComparer<TKey> aComparer = null) {

            return AvlRangedScanner<TKey, TValue>.InPrefixRange(this, 
                aForward, aPrefix, aPrefix, aComparer);
        }

        public AvlRangedScanner<TKey, TValue> InPrefixRange(
            TKey aLowerPrefix,
            TKey aUpperPrefix,
            Boolean aForward = true,
            IPrefixComparer<TKey> aComparer = null) {

            return AvlRangedScanner<TKey, TValue>.InPrefixRange(this, 
                aForward, aLowerPrefix, aUpperPrefix, aComparer);
        }

        /// <summary>
        /// Collects nodes in ascending key order by stepping with Successor from the leftmost node,
        /// and takes one pass over the tree.
        /// </summary>
        public List<AvlNode<TKey, TValue>> GetAllNodesAsList() {
            List<AvlNode<TKey, TValue>> dResult = new List<AvlNode<TKey, TValue>>();
            AvlNode<TKey, TValue> dNode = Leftmost(fRoot);
            while (dNode != null) {
                dResult.Add(dNode);
                dNode = dNode.Successor();
            }
            return dResult;
        }

        #endregion

        #region Секция разрушения дерева

        /// <summary>
        /// The nodes are gathered first, because the in-order walk needs the Parent links that the
        /// loop below erases. Cutting every link also means a node held elsewhere no longer reaches
        /// the rest of the old tree.
        /// </summary>
        public void Clear() {
            // Разрушение дерева
            List<AvlNode<TKey, TValue>> dList = GetAllNodesAsList();
            fRoot = null;
            fCount = 0;
            foreach (AvlNode<TKey, TValue> dNode in dList) {
                dNode.Parent = null;
                dNode.Left = null;
                dNode.Right = null;
            }
        }

        #endregion

        #region Секция проверки на аномалии

        /// <summary>
        /// Calls the visitor for each node with its depth, counting the root as level 1; an empty
        /// tree visits nothing.
        /// </summary>
        private void Visit(AvlTreeVisitor<TKey, TValue> aVisitor) {
            if (fRoot != null)
                fRoot.VisitRecursively(aVisitor, 1);
        }

        /// <summary>
        /// Each node is indented by two spaces per level, so the root line starts with two spaces.
        /// The count printed at the end is the maintained fCount, not a recount.
        /// </summary>
        public string Dump(Boolean aExtended = false) {
            StringBuilder dString = new StringBuilder();
            dString.AppendLine("AvlTree:");

            Visit((aNode, aLevel) => {
                dString.Append(new string(' ', 2 * aLevel));
                dString.AppendLine(aNode.Dump(aExtended));
            });

            dString.AppendLine("Nodes count: " + Count.ToString());
            return dString.ToString();
        }

        /// <summary>
        /// Returns the depth of the deepest node: 0 for an empty tree and 1 for a root alone.
        /// </summary>
        public int RealHeight() {
            int dMaxLevel = 0;

            Visit((aNode, aLevel) => {
                if (aLevel > dMaxLevel) dMaxLevel = aLevel;
            });

            return dMaxLevel;
        }

        /// <summary>
        /// Counts nodes by actually visiting them, so it can be compared with Count to check the
        /// maintained counter.
        /// </summary>
        public int RealCount() {
            int dCount = 0;
            Visit((aNode, aLevel) => { ++dCount; });
            return dCount;
        }

        #endregion

        #region Секция внутренние методов

        /// <summary>
        /// Standard binary-search descent: smaller keys go left, larger keys go right, and a zero
        /// comparison is a match. Null means the key is absent.
        /// </summary>
        private AvlNode<TKey, TValue> IntSearch(TKey aKey) {
            // Поиск по дереву
            int dCompareResult;
            AvlNode<TKey, TValue> dNode = fRoot;
            while (dNode != null) {
                dCompareResult = fComparer.Compare(aKey, dNode.Key);
                if (dCompareResult < 0)
                    dNode = dNode.Left;
                else if (dCompareResult > 0)
                    dNode = dNode.Right;
                else
                    return dNode;
            }
            return null;
        }

        /// <summary>
        /// Returns true with rNode set to the new node, or false with rNode set to the existing
        /// node for an equal key. No value is stored here; callers assign it through rNode. A new
        /// node starts as the root in an empty tree, or as a leaf under the last node compared.
        /// </summary>
        private Boolean IntInsert(TKey aKey, out AvlNode<TKey, TValue> rNode) {
            // Алгоритм вставки записи в дерево
            if (fRoot == null) {
                // Случай пустого дерева
                rNode = fRoot = new AvlNode<TKey, TValue>(aKey);
                fCount = 1;
                return true;
            }
            else {
                AvlNode<TKey, TValue> dNode = fRoot;

                while (true) {
                    int dCompareResult = fComparer.Compare(aKey, dNode.Key);
                    if (dCompareResult < 0) {
                        // Продолжаем искать в левом направлении
                        if (dNode.Left != null)
                            dNode = dNode.Left;
                        else {
                            // Искать больше некуда, будем добавлять новый элемент
                            //  Выделяем новый узел дерева
                            rNode = new AvlNode<TKey, TValue>(dNode, aKey);
                            dNode.Left = rNode;
                            // A new left leaf makes the parent's left side taller, and Balance
                            // counts right height minus left height, so it drops by one.
                            dNode.Balance--;
                            // Rebalancing starts from the parent whose Balance has just been
                            // adjusted; fCount is updated after the tree is restructured.
                            RebalanceAfterInsertion(dNode);
                            fCount++;
                            return true;
                        }
                    }
                    else if (dCompareResult > 0) {
                        // Продолжаем искать в правом направлении
                        if (dNode.Right != null)
                            dNode = dNode.Right;
                        else {
                            // Искать больше некуда, будем добавлять новый элемент
                            //  Выделяем новый узел дерева
                            rNode = new AvlNode<TKey, TValue>(dNode, aKey);
                            dNode.Right = rNode;
                            dNode.Balance++;
                            RebalanceAfterInsertion(dNode);
                            fCount++;
                            return true;
                        }
                    }
                    else {
                        // Нашли уже имеющуюся в дереве запись
                        rNode = dNode;
                        return false;
                    }
                }
            }
        }

        /// <summary>
        /// Climbs from the parent of the new leaf. The loop goes on only while the current node's
        /// Balance is nonzero, since that means its subtree grew taller; a zero means the new node
        /// filled the shorter side. Example: a parent at +1 that gains a left leaf goes to 0 and
        /// the loop stops. A parent at 0 goes to -1, so its own parent is adjusted next.
        /// </summary>
        private void RebalanceAfterInsertion(AvlNode<TKey, TValue> aNode) {
            // Ребалансировка дерева после добавления нового узла
            while (aNode.Balance != 0 && aNode.Parent != null) {
                if (aNode.Parent.Left == aNode)
                    aNode.Parent.Balance -= 1;
                else
                    aNode.Parent.Balance += 1;

                aNode = aNode.Parent;

                // Balance of -2 means the left side is two levels taller; one rotation here
                // restores the subtree's height from before the insertion, so the method returns
                // instead of climbing further.
                if (aNode.Balance == -2) {
                    AvlNode<TKey, TValue> dLeftChild, dRightChild;
                    dLeftChild = aNode.Left;
                    // Left-left case: a single right rotation. The left child takes aNode's place
                    // under aNode's old parent, or as root, and aNode adopts the left child's
                    // right subtree as its new left. Both nodes end balanced.
                    if (dLeftChild.Balance == -1) {
                        dLeftChild.Parent = aNode.Parent;

                        if (aNode.Parent != null) {
                            if (aNode.Parent.Left == aNode)
                                aNode.Parent.Left = dLeftChild;
                            else
                                aNode.Parent.Right = dLeftChild;
                        }
                        else
                            fRoot = dLeftChild;

                        aNode.Left = dLeftChild.Right;
                        if (aNode.Left != null)
                            aNode.Left.Parent = aNode;

                        dLeftChild.Right = aNode;
                        aNode.Parent = dLeftChild;

                        dLeftChild.Balance = 0;
                        aNode.Balance = 0;
                        return;
                    }
                    else {
                        // Left-right case: a double rotation. The grandchild dRightChild becomes
                        // the subtree root; its left subtree moves to dLeftChild's right side and
                        // its right subtree moves to aNode's left side.
                        dRightChild = dLeftChild.Right;

                        dRightChild.Parent = aNode.Parent;

                        if (aNode.Parent != null) {
                            if (aNode.Parent.Left == aNode)
                                aNode.Parent.Left = dRightChild;
                            else
                                aNode.Parent.Right = dRightChild;
                        }
                        else
                            fRoot = dRightChild;

                        dLeftChild.Right = dRightChild.Left;
                        if (dLeftChild.Right != null)
                            dLeftChild.Right.Parent = dLeftChild;

                        aNode.Left = dRightChild.Right;
                        if (aNode.Left != null)
                            aNode.Left.Parent = aNode;

                        dRightChild.Left = dLeftChild;
                        dRightChild.Right = aNode;

                        dLeftChild.Parent = dRightChild;
                        aNode.Parent = dRightChild;

                        // Определяем разновинность развилки, вызвавшей разбаланс
                        if (dRightChild.Balance == -1) {
                            dLeftChild.Balance = 0;
                            aNode.Balance = 1;
                        }
                        else if (dRightChild.Balance == 0) {
                            dLeftChild.Balance = 0;
                            aNode.Balance = 0;
                        }
                        else {
                            dLeftChild.Balance = -1;
                            aNode.Balance = 0;
                        }
                        dRightChild.Balance = 0;
                        return;
                    }
                }
                else if (aNode.Balance == 2) {
                    AvlNode<TKey, TValue> dLeftChild, dRightChild;
                    dRightChild = aNode.Right;
                    // Right-right case: a single left rotation around aNode, leaving both nodes
                    // balanced.
                    if (dRightChild.Balance == 1) {
                        dRightChild.Parent = aNode.Parent;
                        if (aNode.Parent != null) {
                            if (aNode.Parent.Left == aNode)
                                aNode.Parent.Left = dRightChild;
                            else
                                aNode.Parent.Right = dRightChild;
                        }
                        else
                            fRoot = dRightChild;

                        aNode.Right = dRightChild.Left;
                        if (aNode.Right != null)
                            aNode.Right.Parent = aNode;

                        dRightChild.Left = aNode;
                        aNode.Parent = dRightChild;

                        dRightChild.Balance = 0;
                        aNode.Balance = 0;
                        return;
                    }
                    else {
                        // Right-left case: the grandchild dLeftChild becomes the subtree root. Its
                        // right subtree goes to dRightChild's left and its left subtree goes to
                        // aNode's right.
                        dLeftChild = dRightChild.Left;
                        dLeftChild.Parent = aNode.Parent;

                        if (aNode.Parent != null) {
                            if (aNode.Parent.Left == aNode)
                                aNode.Parent.Left = dLeftChild;
                            else
                                aNode.Parent.Right = dLeftChild;
                        }
                        else
                            fRoot = dLeftChild;

                        dRightChild.Left = dLeftChild.Right;
                        if (dRightChild.Left != null)
                            dRightChild.Left.Parent = dRightChild;

                        aNode.Right = dLeftChild.Left;
                        if (aNode.Right != null)
                            aNode.Right.Parent = aNode;

                        dLeftChild.Right = dRightChild;
                        dLeftChild.Left = aNode;

                        dRightChild.Parent = dLeftChild;
                        aNode.Parent = dLeftChild;

                        // Определяем разновинность развилки, вызвавшей разбаланс
                        if (dLeftChild.Balance == 1) {
                            dRightChild.Balance = 0;
                            aNode.Balance = -1;
                        }
                        else if (dLeftChild.Balance == 0) {
                            dRightChild.Balance = 0;
                            aNode.Balance = 0;
                        }
                        else {
                            dRightChild.Balance = 1;
                            aNode.Balance = 0;
                        }
                        dLeftChild.Balance = 0;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Finds the node with an equal key by descent and removes it; returns false and changes
        /// nothing when the key is absent.
        /// </summary>
        private Boolean IntDelete(TKey aKey) {
            int dCompareResult;
            AvlNode<TKey, TValue> dNode = fRoot;

            while (true) {
                if (dNode == null)
                    return false;

                dCompareResult = fComparer.Compare(aKey, dNode.Key);
                if (dCompareResult < 0)
                    dNode = dNode.Left;
                else if (dCompareResult > 0)
                    dNode = dNode.Right;
                else
                    break;
            }
            IntDeleteNode(dNode);
            return true;
        }

        /// <summary>
        /// Removes aNode in one of three ways. dNode records the lowest node whose subtree lost
        /// height, and dIsLeftDeletion records on which side, so rebalancing can start there.
        /// </summary>
        private void IntDeleteNode(AvlNode<TKey, TValue> aNode) {
            AvlNode<TKey, TValue> dNode = null, dLeftmost;
            Boolean dIsLeftDeletion = false;

            // With no right child, the left subtree (possibly null) takes aNode's place, and the
            // parent has lost height on the side aNode occupied.
            if (aNode.Right == null) {
                if (aNode.Left != null)
                    aNode.Left.Parent = aNode.Parent;

                if (aNode.Parent == null)
                    fRoot = aNode.Left;
                else {
                    if (aNode == aNode.Parent.Left) {
                        aNode.Parent.Left = aNode.Left;
                        dNode = aNode.Parent;
                        dIsLeftDeletion = true;
                    }
                    else {
                        aNode.Parent.Right = aNode.Left;
                        dNode = aNode.Parent;
                        dIsLeftDeletion = false;
                    }
                }
            }
            else if (aNode.Right.Left == null) {
                if (aNode.Left != null) {
                    aNode.Left.Parent = aNode.Right;
                    aNode.Right.Left = aNode.Left;
                }
                aNode.Right.Balance = aNode.Balance;
                aNode.Right.Parent = aNode.Parent;
                if (aNode.Parent != null) {
                    if (aNode == aNode.Parent.Left)
                        aNode.Parent.Left = aNode.Right;
                    else
                        aNode.Parent.Right = aNode.Right;
                }
                else
                    fRoot = aNode.Right;

                dNode = aNode.Right;
                dIsLeftDeletion = false;
            }
            else {
                // General case: the in-order successor is the leftmost node of the right child's
                // left subtree. It is spliced out of its place and moved into aNode's place.
                dLeftmost = aNode.Right.Left;
                while (dLeftmost.Left != null)
                    dLeftmost = dLeftmost.Left;

                if (aNode.Left != null) {
                    aNode.Left.Parent = dLeftmost;
                    dLeftmost.Left = aNode.Left;
                }

                // This must run before dLeftmost.Right is overwritten below. It uses the
                // successor's old right subtree to fill the slot the successor leaves.
                dLeftmost.Parent.Left = dLeftmost.Right;
                if (dLeftmost.Right != null)
                    dLeftmost.Right.Parent = dLeftmost.Parent;

                aNode.Right.Parent = dLeftmost;
                dLeftmost.Right = aNode.Right;

                // The successor's old parent is read here, before dLeftmost.Parent is reassigned;
                // that parent lost height on its left side.
                dNode = dLeftmost.Parent;

                // The successor inherits aNode's Balance because it now sits where aNode was, with
                // the same two subtrees except for the one splice recorded in dNode.
                dLeftmost.Balance = aNode.Balance;
                dLeftmost.Parent = aNode.Parent;
                if (aNode.Parent != null) {
                    if (aNode == aNode.Parent.Left)
                        aNode.Parent.Left = dLeftmost;
                    else
                        aNode.Parent.Right = dLeftmost;
                }
                else
                    fRoot = dLeftmost;

                dIsLeftDeletion = true;
            }

            // dNode is null only when a root with no right child was removed; its left subtree is
            // then the whole tree and needs no rebalancing.
            if (dNode != null)
                RebalanceAfterDeletion(dNode, dIsLeftDeletion);

            fCount--;

            // The removed node's links are cleared so that it no longer reaches into the tree.
            aNode.Parent = null;
            aNode.Left = null;
            aNode.Right = null;
        }

        /// <summary>
        /// Climbs from the node whose aIsLeftDeletion side lost a level. If the new Balance is plus
        /// or minus one, that node was balanced and its height is unchanged, so the loop stops. If
        /// it is 0, the node's subtree shrank and the climb goes on. If it is plus or minus two, a
        /// rotation follows.
        /// </summary>
        private void RebalanceAfterDeletion(AvlNode<TKey, TValue> aNode, Boolean aIsLeftDeletion) {
            // Алгоритм ребалансирования дерева после удаления
            while (true) {
                if (aIsLeftDeletion) {
                    aNode.Balance += 1;

                    AvlNode<TKey, TValue> dLeftChild, dRightChild;

                    // A Balance of 0 after the increment falls through both branches, straight to
                    // the climb at the end of the loop.
                    if (aNode.Balance == 1)
                        break;
                    else if (aNode.Balance == 2) {
                        dRightChild = aNode.Right;
                        // Right child leaning left: a double rotation around the grandchild
                        // dLeftChild. The subtree always ends one level shorter, so the climb
                        // continues from the new subtree root.
                        if (dRightChild.Balance == -1) {
                            dLeftChild = dRightChild.Left;
                            dLeftChild.Parent = aNode.Parent;
                            if (aNode.Parent != null) {
                                if (aNode.Parent.Left == aNode)
                                    aNode.Parent.Left = dLeftChild;
                                else
                                    aNode.Parent.Right = dLeftChild;
                            }
                            else
                                fRoot = dLeftChild;

                            dRightChild.Left = dLeftChild.Right;
                            if (dRightChild.Left != null)
                                dRightChild.Left.Parent = dRightChild;

                            aNode.Right = dLeftChild.Left;
                            if (aNode.Right != null)
                                aNode.Right.Parent = aNode;

                            dLeftChild.Right = dRightChild;
                            dLeftChild.Left = aNode;

                            dRightChild.Parent = dLeftChild;
                            aNode.Parent = dLeftChild;

                            // Определяем разновинность развилки, вызвавшей разбаланс
                            if (dLeftChild.Balance == 1) {
                                dRightChild.Balance = 0;
                                aNode.Balance = -1;
                            }
                            else if (dLeftChild.Balance == 0) {
                                dRightChild.Balance = 0;
                                aNode.Balance = 0;
                            }
                            else {
                                dRightChild.Balance = 1;
                                aNode.Balance = 0;
                            }
                            dLeftChild.Balance = 0;

                            aNode = dLeftChild;
                        }
                        else {
                            // Single left rotation. If the right child was balanced, the rotated
                            // subtree keeps its height and the loop stops with balances -1 and +1.
                            // If it leaned right, both become 0, the subtree shrank, and the climb
                            // goes on.
                            dRightChild.Parent = aNode.Parent;
                            if (aNode.Parent != null) {
                                if (aNode.Parent.Left == aNode)
                                    aNode.Parent.Left = dRightChild;
                                else
                                    aNode.Parent.Right = dRightChild;
                            }
                            else
                                fRoot = dRightChild;

                            aNode.Right = dRightChild.Left;
                            if (aNode.Right != null)
                                aNode.Right.Parent = aNode;

                            dRightChild.Left = aNode;
                            aNode.Parent = dRightChild;

                            // Определяем разновинность развилки, вызвавшей разбаланс
                            if (dRightChild.Balance == 0) {
                                dRightChild.Balance = -1;
                                aNode.Balance = 1;
                                break;
                            }
                            else {
                                dRightChild.Balance = 0;
                                aNode.Balance = 0;
                            }

                            aNode = dRightChild;
                        }
                    }
                }
                else // aIsLeftDeletion == false
                {
                    // Mirror of the left-deletion branch: losing a level on the right side lowers
                    // Balance by one.
                    aNode.Balance -= 1;

                    AvlNode<TKey, TValue> dLeftChild, dRightChild;

                    if (aNode.Balance == -1)
                        break;
                    else if (aNode.Balance == -2) {
                        dLeftChild = aNode.Left;
                        // Left child leaning right: a double rotation around the grandchild, which
                        // always shortens the subtree, so the climb continues.
                        if (dLeftChild.Balance == 1) {
                            dRightChild = dLeftChild.Right;
                            dRightChild.Parent = aNode.Parent;
                            if (aNode.Parent != null) {
                                if (aNode.Parent.Left == aNode)
                                    aNode.Parent.Left = dRightChild;
                                else
                                    aNode.Parent.Right = dRightChild;
                            }
                            else
                                fRoot = dRightChild;

                            dLeftChild.Right = dRightChild.Left;
                            if (dLeftChild.Right != null)
                                dLeftChild.Right.Parent = dLeftChild;

                            aNode.Left = dRightChild.Right;
                            if (aNode.Left != null)
                                aNode.Left.Parent = aNode;

                            dRightChild.Left = dLeftChild;
                            dRightChild.Right = aNode;

                            dLeftChild.Parent = dRightChild;
                            aNode.Parent = dRightChild;

                            // Определяем разновинность развилки, вызвавшей разбаланс
                            if (dRightChild.Balance == -1) {
                                dLeftChild.Balance = 0;
                                aNode.Balance = 1;
                            }
                            else if (dRightChild.Balance == 0) {
                                dLeftChild.Balance = 0;
                                aNode.Balance = 0;
                            }
                            else {
                                dLeftChild.Balance = -1;
                                aNode.Balance = 0;
                            }
                            dRightChild.Balance = 0;

                            aNode = dRightChild;
                        }
                        else {
                            // Single right rotation. A balanced left child keeps the height, and
                            // the loop stops with balances +1 and -1. Otherwise both become 0 and
                            // the climb goes on.
                            dLeftChild.Parent = aNode.Parent;
                            if (aNode.Parent != null) {
                                if (aNode.Parent.Left == aNode)
                                    aNode.Parent.Left = dLeftChild;
                                else
                                    aNode.Parent.Right = dLeftChild;
                            }
                            else
                                fRoot = dLeftChild;

                            aNode.Left = dLeftChild.Right;
                            if (aNode.Left != null)
                                aNode.Left.Parent = aNode;

                            dLeftChild.Right = aNode;
                            aNode.Parent = dLeftChild;

                            // Определяем разновинность развилки, вызвавшей разбаланс
                            if (dLeftChild.Balance == 0) {
                                dLeftChild.Balance = 1;
                                aNode.Balance = -1;
                                break;
                            }
                            else {
                                dLeftChild.Balance = 0;
                                aNode.Balance = 0;
                            }

                            aNode = dLeftChild;
                        }
                    }
                }

                // aNode is now the root of the subtree that shrank, so the side reported to its
                // parent is the side aNode hangs on. At the root there is nothing left to adjust.
                if (aNode.Parent != null)
                    aIsLeftDeletion = aNode == aNode.Parent.Left;
                else
                    break;

                aNode = aNode.Parent;
            }
        }

        /// <summary>
        /// Descends as in a search down to a node with no child in the chosen direction,
        /// remembering the last comparison, then steps at most once. ThisOrGreater gives the
        /// smallest key at least aKey, ThisPlusEpsilon the smallest key above it, ThisOrLesser the
        /// largest key at most aKey, and ThisMinusEpsilon the largest key below it. Example: keys
        /// 10, 20 (root), 30, with aKey 20 and ThisPlusEpsilon: equality goes right to 30, the
        /// comparison is negative there, and 30 is returned. An empty tree gives null.
        /// </summary>
        internal AvlNode<TKey, TValue> SeekRangeEdge(TKey aKey, EnSeekEdgeType aEdgeType) {
            // Найти самый левый или самый правый узел для попадания в указанный диапазон
            int dCompareResult;
            AvlNode<TKey, TValue> dNode = fRoot, dChild = null;
            if (dNode == null) return null;

            while (true) {
                dCompareResult = fComparer.Compare(aKey, dNode.Key);
                switch (aEdgeType) {
                    case EnSeekEdgeType.ThisPlusEpsilon:
                        dChild = dCompareResult < 0 ? dNode.Left : dNode.Right;
                        break;
                    case EnSeekEdgeType.ThisOrGreater:
                    case EnSeekEdgeType.ThisOrLesser:
                        // The inclusive kinds can stop at an exact match, since it is already the
                        // answer.
                        if (dCompareResult == 0) return dNode;
                        dChild = dCompareResult < 0 ? dNode.Left : dNode.Right;
                        break;
                    case EnSeekEdgeType.ThisMinusEpsilon:
                        // For the strictly-below kind, equality descends left so that the walk
                        // ends beside the keys smaller than aKey.
                        dChild = dCompareResult <= 0 ? dNode.Left : dNode.Right;
                        break;
                }

                if (dChild == null)
                    break;

                dNode = dChild;
            }

            // The last node on the descent is adjacent to aKey's position. When it lies on the
            // wrong side of aKey, one Successor or Predecesor step gives the answer, or null when
            // no such key exists. Example: keys 10, 20, 30 with aKey 35 and ThisOrGreater: the
            // descent ends at 30, the comparison is positive, and the successor is null.
            switch (aEdgeType) {
                case EnSeekEdgeType.ThisPlusEpsilon:
                    if (dCompareResult >= 0)
                        dNode = dNode.Successor();
                    break;
                case EnSeekEdgeType.ThisOrGreater:
                    if (dCompareResult > 0)
                        dNode = dNode.Successor();
                    break;
                case EnSeekEdgeType.ThisOrLesser:
                    if (dCompareResult < 0)
                        dNode = dNode.Predecesor();
                    break;
                case EnSeekEdgeType.ThisMinusEpsilon:
                    if (dCompareResult <= 0)
                        dNode = dNode.Predecesor();
                    break;
            }

            return dNode;
        }

        #endregion
    }
}
