using System;
using System.Collections.Generic;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using DrasaVex.Domain.NavigationTreeItem.Edit;
using DrasaVex.Domain.Enums;

namespace DrasaVex.Client.Desktop.Navigator.Helper
{
    /// <summary>
    /// Extension and lookup helpers for the navigator tree: depth-first search, node refresh from
    /// an edit object, and upward search for owning nodes.
    /// </summary>
    public static class TreeListHelper
    {
        /// <summary>
        /// Depth-first pre-order search: each parent is added before its descendants. An empty tree
        /// gives an empty list, never null.
        /// </summary>
        public static List<TreeListNode> FindNodes(this TreeList tree, Predicate<TreeListNode> pred)
        {
            List<TreeListNode> res = new List<TreeListNode>();
            foreach (TreeListNode node in tree.Nodes)
            {
                if (pred(node))
                    res.Add(node);

                FindNodesRecursive(res, pred, node);
            }

            return res;
        }

        /// <summary>
        /// Only nodes already loaded into the tree are visited; children that are loaded
        /// dynamically and not yet created are not searched.
        /// </summary>
        private static void FindNodesRecursive(List<TreeListNode> res, Predicate<TreeListNode> pred, TreeListNode parent)
        {
            if (parent.HasChildren)
            {
                foreach (TreeListNode childNode in parent.Nodes)
                {
                    if (pred(childNode))
                        res.Add(childNode);

                    FindNodesRecursive(res, pred, childNode);
                }
            }
        }

        /// <summary>
        /// Обновить информацию по узлу навигатора
        /// </summary>
        public static void RefreshNavigatorNode(TreeListNode target, NavigationTreeItemEdit source)
        {
            // A null target or source leaves the node untouched, including its icon.
            if (target == null || source == null) return;

            // Column positions must match the tree's column order; the icon code below reads the
            // same columns by name (TYPE, IS_CLOSED, REPORT_STREAM_TYPE and others).
            target[0] = source.Id;
            target[1] = source.ItemType;
            target[2] = source.Label;
            target[3] = source.IsDynamicLoadChilds;
            target[4] = source.Tag;
            target[5] = source.Inn;
            target[6] = source.Kpp;
            target[7] = source.ShortName;
            target[8] = source.ReportStreamReceiver;
            target[9] = source.TaxPayerType;
            target[10] = source.ReportStreamTypeValue;
            target[11] = source.DeliveryKpp;
            target[12] = source.ReportStreamId;
            target[13] = source.TaxPayerId;
            target[14] = source.TreeName;
            // Column 15 holds the archived flag: the campaign flag for report stream nodes and the
            // taxpayer flag for every other kind.
            target[15] = source.ItemType == NavigatorItemType.OneReportStream ? source.RSArvived : source.TPArchived;
            target[16] = source.HeadTaxPayerId;
            target[17] = source.IsClosed;

            // The icon is recalculated after the columns are written, so type or status changes
            // show up in the icon.
            NavHelper.SetNodeImageIndex(target);
        }
        /// <summary>
        /// Получить узел отчетной компании, которому принадлежит переданный узел
        /// </summary>
        /// <param name="startNode">Узел, с которого необходимо начать поиск</param>
        /// <returns></returns>
        public static TreeListNode GetParentReportStreamNode(TreeList navigationTree, TreeListNode startNode)
        {
            // The node's own ancestors are searched first; the whole-tree lookup by
            // REPORT_STREAM_ID is used only when none of them is a campaign.
            TreeListNode reportStreamTreeListNode = TreeListHelper.GetParentReportStreamNodeInt(startNode);

            if (reportStreamTreeListNode == null)
            {
                // Ids are compared as strings so that boxed Guid and string values both match; if
                // a node has no REPORT_STREAM_ID value, ToString on null throws.
                reportStreamTreeListNode = navigationTree.FindNode(n => n["ID"].ToString() == startNode["REPORT_STREAM_ID"].ToString());
            }

            return reportStreamTreeListNode;
        }
        /// <summary>
        /// Returns startNode itself when it is a campaign node, otherwise the nearest campaign
        /// ancestor, or null at the root.
        /// </summary>
        public static TreeListNode GetParentReportStreamNodeInt(TreeListNode startNode)
        {
            // если это узел отчетной компании, возвращаем его
            if ((NavigatorItemType)startNode["TYPE"] == NavigatorItemType.OneReportStream)
                return startNode;
            else
                // иначе выполняем поиск среди родителей (если их нет - null)
                if (startNode.ParentNode != null)
                return TreeListHelper.GetParentReportStreamNodeInt(startNode.ParentNode);
                else
                    return null;

        }

        /// <summary>
        /// Получить узел налогоплательщика, которому принадлежит переданный узел
        /// </summary>
        /// <param name="startNode">Узел, с которого необходимо начать поиск</param>
        /// <returns></returns>
        public static TreeListNode GetParentTaxPayerNode(this TreeList navigationTree, TreeListNode startNode)
        {
            // Falls back to a whole-tree lookup by the node's TAX_PAYER_ID when no taxpayer or
            // note node is found among its ancestors.
            TreeListNode taxPayerTreeListNode = TreeListHelper.GetParentTaxPayerNodeInt(startNode);

            if (taxPayerTreeListNode == null)
            {
                taxPayerTreeListNode = navigationTree.FindNode(n => n["ID"].ToString() == startNode["TAX_PAYER_ID"].ToString());
            }

            return taxPayerTreeListNode;
        }
        /// <summary>
        /// Note nodes also count as a match, so for a node under a note this returns the note and
        /// not the taxpayer above it.
        /// </summary>
        public static TreeListNode GetParentTaxPayerNodeInt(TreeListNode startNode)
        {
            // если это узел налогоплательщика или пометки, возвращаем его
            if ((NavigatorItemType)startNode["TYPE"] == NavigatorItemType.OneTaxPayer ||
                (NavigatorItemType)startNode["TYPE"] == NavigatorItemType.Note)
                return startNode;
            else
                // иначе выполняем поиск среди родителей (если их нет - null)
                if (startNode.ParentNode != null)
                return TreeListHelper.GetParentTaxPayerNodeInt(startNode.ParentNode);
                else
                    return null;

        }

        /// <summary>
        /// Получить узел отчетного периода, которому принадлежит переданный узел
        /// </summary>
        /// <param name="startNode">Узел, с которого необходимо начать поиск</param>
        /// <returns></returns>
        public static TreeListNode GetParentReportPeriodNode(TreeListNode startNode)
        {
            // The listed kinds are the period-level nodes; unlike the other lookups, there is no
            // whole-tree fallback here, so null is returned when no ancestor matches.
            NavigatorItemType itemType = (NavigatorItemType)startNode["TYPE"];

            // если это узел отчетного периода, возвращаем его
            if (itemType == NavigatorItemType.Month ||
                itemType == NavigatorItemType.Quarter ||
                itemType == NavigatorItemType.OuterDocumentConfirm ||
                itemType == NavigatorItemType.Else ||
                itemType == NavigatorItemType.Letter ||
                // the other level kinds (b2n_report_level.level_type) a period row is typed by
                itemType == NavigatorItemType.Semester || itemType == NavigatorItemType.Year || itemType == NavigatorItemType.Others ||
                itemType == NavigatorItemType.RequestsAndLetters || itemType == NavigatorItemType.Documents)
                return startNode;
            else
                // иначе выполняем поиск среди родителей (если их нет - null)
                if (startNode.ParentNode != null)
                return TreeListHelper.GetParentReportPeriodNode(startNode.ParentNode);
                else
                    return null;

        }
    }
}
