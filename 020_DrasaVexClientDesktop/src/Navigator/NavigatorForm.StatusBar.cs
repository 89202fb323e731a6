/*
 * Fills the navigator's four status bar items (INN-KPP, taxpayer name, report stream receiver and
 * node label) for the current selection, and adds two Boolean checks on selected report slots.
 * RefreshStatusBarData reads tree node columns such as "TYPE", "ID" and "TAX_PAYER_ID" when the
 * tree itself has focus and a focused node. Otherwise it uses the first non-null Selected* info
 * object. The Show* helpers each make an item visible and set its image and caption, and
 * HideStatusBarData clears all four items. The tree path hides everything first and then shows
 * only the items the focused node supports.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Prism.Events;

using DrasaVex.Client.Desktop.Navigator.Helper;
using DrasaVex.Client.ExternalComm;
using DrasaVex.Client.ExternalComm.Module.Interface;
using DrasaVex.Client.Interface;
using DrasaVex.Client.Solver;
using DrasaVex.Domain;
using DrasaVex.Domain.Document.Info;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.NavigatorReportPeriod.Info;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using DrasaVex.Domain.NavigatorReportStream.Info;
using DrasaVex.Domain.NavigatorReportStreamDetails.Info;
using DrasaVex.Domain.NavigatorTaxPayer.Info;
using DrasaVex.Domain.NavigatorTaxPayerDetails.Info;
using DrasaVex.Domain.ReportStreamType.Info;

namespace DrasaVex.Client.Desktop.Navigator
{
    public partial class NavigatorForm : XtraForm
    {
        private void RefreshStatusBarData()
        {
            // The tree columns are used only while the tree owns focus; when focus is elsewhere
            // the bar follows the Selected* properties instead, even if the tree still has a
            // focused node.
            if (NavigationTree.Focused && NavigationTree.FocusedNode != null)
            {
                TreeListNode focusedNode = NavigationTree.FocusedNode;
                var focusedNodeType = (NavigatorItemType) focusedNode["TYPE"];

                // An ancestor search comes first; when the focused node has no taxpayer ancestor,
                // the whole tree is scanned for a node whose ID, as a string, equals the focused
                // node's TAX_PAYER_ID. The same pattern finds the report stream on the next line.
                TreeListNode taxPayerNode = TreeListHelper.GetParentTaxPayerNode(NavigationTree, focusedNode) ?? NavigationTree.FindNode(n => n["ID"].ToString() == focusedNode["TAX_PAYER_ID"].ToString());
                TreeListNode reportStreamNode = TreeListHelper.GetParentReportStreamNode(NavigationTree, focusedNode) ?? NavigationTree.FindNode(n => n["ID"].ToString() == focusedNode["REPORT_STREAM_ID"].ToString());
                // Hiding after the lookups and before the Show calls means any item the focused
                // node cannot fill stays hidden. For example, a taxpayer node shows no receiver
                // and no node label.
                HideStatusBarData();

                if (taxPayerNode != null)
                    ShowTaxPayerInStatusBar(taxPayerNode);
                // The taxpayer node may be null here, in which case ShowRepStreamRcvInStatusBar
                // sets only the receiver caption and skips both images.
                if (reportStreamNode != null)
                    ShowRepStreamRcvInStatusBar(taxPayerNode, reportStreamNode);
                if (taxPayerNode != null && focusedNode != null)
                    ShowNodeLabelInStatusBar(focusedNodeType, taxPayerNode, focusedNode);
            }
            else
            {
                // The focused node is kept even without tree focus because the report slot branch
                // below takes its node label from it.
                TreeListNode lastClickNode = null;
                if (NavigationTree.FocusedNode != null)
                    lastClickNode = NavigationTree.FocusedNode;

                TreeListNode targetNode = null;

                // Only the first non-null Selected* property in this chain is used, so the order
                // of these branches decides which selection wins.
                if (SelectedTaxPayer != null)
                {
                    sbiTaxPayerInnKpp.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;

                    sbiTaxPayerInnKpp.ImageOptions.Image = NavHelper.GetImageByNodeType(NavigationTreeListImages, NavigatorItemType.OneTaxPayer, SelectedTaxPayer.TaxPayerTypeValue);
                    // The format matches ShowTaxPayerInStatusBar: INN 7700000000 with KPP
                    // 770001001 gives "7700000000 - 770001001", and a blank KPP gives
                    // "7700000000".
                    sbiTaxPayerInnKpp.Caption = !String.IsNullOrWhiteSpace(SelectedTaxPayer.Kpp) ? String.Format("{0} - {1}", SelectedTaxPayer.Inn, SelectedTaxPayer.Kpp) : String.Format("{0}", SelectedTaxPayer.Inn);

                    sbiTaxPayerName.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                    SetTaxPayerName(SelectedTaxPayer.TaxPayerName);

                    // A taxpayer selection carries no stream or period, so both items are hidden
                    // explicitly; HideStatusBarData is not called in this branch.
                    sbiReportStreamReceiver.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    sbiNodeLabel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                }
                else if (SelectedTaxPayerDetails != null)
                {
                    // A Waiting item clears the whole bar rather than leaving values from an
                    // earlier selection on screen.
                    if (SelectedTaxPayerDetails.ItemTypeInfo == NavigatorItemType.Waiting)
                    {
                        HideStatusBarData();
                    }
                    else
                    {
                        // Taxpayer nodes are matched by the string form of their ID column, so the
                        // Guid must format the same way on both sides.
                        targetNode = NavigationTree.FindNode(n => n["ID"].ToString() == SelectedTaxPayerDetails.TaxPayerId.ToString());
                        if (targetNode != null)
                            ShowTaxPayerInStatusBar(targetNode);
                    }
                }
                else if (SelectedReportStream != null)
                {
                    if (SelectedReportStream.ItemTypeInfo == NavigatorItemType.Waiting)
                    {
                        HideStatusBarData();
                    }
                    else
                    {
                        targetNode = NavigationTree.FindNode(n => n["ID"].ToString() == SelectedReportStream.TaxPayerId.ToString());

                        if (targetNode != null)
                            ShowTaxPayerInStatusBar(targetNode);

                        sbiReportStreamReceiver.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                        // Unlike the tree path, the image here always uses the Tax taxpayer type
                        // and empty Guids, and it takes the closed flag from the info object.
                        sbiReportStreamReceiver.ImageOptions.Image = NavHelper.GetImageByNodeType(NavigationTreeListImages,
                                                              NavigatorItemType.OneReportStream, TaxPayerTypeEnum.Tax, SelectedReportStream.IsClosed, Guid.Empty, Guid.Empty, ReportStreamType: SelectedReportStream.ReportStreamType);
                        // First throws InvalidOperationException when ReportStreamTypes has no
                        // entry for this stream type, so that list must cover every type that can
                        // be selected.
                        sbiReportStreamReceiver.Caption = String.Format("{0} {1}", ReportStreamTypes.First(t => t.TypeEnum == SelectedReportStream.ReportStreamType).ShortName, SelectedReportStream.StateAgencyOfficeCode);
                        sbiNodeLabel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
                    }
                }
                else if (SelectedReportStreamDetails != null)
                {
                    if (SelectedReportStreamDetails.ItemType == NavigatorItemType.Waiting)
                    {
                        HideStatusBarData();
                    }
                    else
                    {
                        targetNode = NavigationTree.FindNode(n => n["ID"].ToString() == SelectedReportStreamDetails.TaxPayerId.ToString());
                        if (targetNode != null)
                            ShowTaxPayerInStatusBar(targetNode);

                        // The receiver is filled whenever the stream node is found, even if the
                        // taxpayer node was not; in that case only its caption changes.
                        TreeListNode reportStreamNode = NavigationTree.FindNode(n => n["ID"].ToString() == SelectedReportStreamDetails.ReportStreamId.ToString());
                        if (reportStreamNode != null)
                            ShowRepStreamRcvInStatusBar(targetNode, reportStreamNode);

                        var nodeType = SelectedReportStreamDetails.ItemType;
                        // Only PeriodLevel and DocList items set a node label, captioned with
                        // PeriodAlias. Any other type leaves the label as it already was.
                        if (nodeType == NavigatorItemType.PeriodLevel || NavigatorItemType.DocList == nodeType)
                        {
                            sbiNodeLabel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                            sbiNodeLabel.ImageOptions.Image = NavHelper.GetImageByNodeType(NavigationTreeListImages, nodeType, TaxPayerTypeEnum.Tax);
                            sbiNodeLabel.Caption = SelectedReportStreamDetails.PeriodAlias;
                        }
                    }
                }
                else if (SelectedReportPeriod != null)
                {
                    if (SelectedReportPeriod.ItemType == NavigatorItemType.Waiting)
                    {
                        HideStatusBarData();
                    }
                    else
                    {
                        targetNode = NavigationTree.FindNode(n => n["ID"].ToString() == SelectedReportPeriod.TaxPayerId.ToString());
                        if (targetNode != null)
                            ShowTaxPayerInStatusBar(targetNode);

                        TreeListNode reportStreamNode = NavigationTree.FindNode(n => n["ID"].ToString() == SelectedReportPeriod.ReportStreamId.ToString());
                        if (reportStreamNode != null)
                            ShowRepStreamRcvInStatusBar(targetNode, reportStreamNode);

                        sbiNodeLabel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                        // The period's stream Id, own Id and LicDecor are passed along so the
                        // helper can pick the period icon; the closed flag is always false here.
                        sbiNodeLabel.ImageOptions.Image = NavHelper.GetImageByNodeType(NavigationTreeListImages, SelectedReportPeriod.ItemType, TaxPayerTypeEnum.Tax, false, SelectedReportPeriod.ReportStreamId, SelectedReportPeriod.Id, SelectedReportPeriod.LicDecor);
                        // The caption joins LevelName and PeriodAlias with a single space.
                        sbiNodeLabel.Caption = String.Format("{0} {1}", SelectedReportPeriod.LevelName, SelectedReportPeriod.PeriodAlias);
                    }
                }
                else if (SelectedReportSlot != null)
                {
                    if (SelectedReportSlot.ItemType == NavigatorItemType.Waiting)
                    {
                        HideStatusBarData();
                    }
                    else
                    {
                        targetNode = NavigationTree.FindNode(n => n["ID"].ToString() == SelectedReportSlot.TaxPayerId.ToString());
                        if (targetNode != null)
                            ShowTaxPayerInStatusBar(targetNode);

                        TreeListNode reportStreamNode = NavigationTree.FindNode(n => n["ID"].ToString() == SelectedReportSlot.ReportStreamId.ToString());
                        if (reportStreamNode != null)
                            ShowRepStreamRcvInStatusBar(targetNode, reportStreamNode);

                        // The slot branch labels the bar from the last focused tree node rather
                        // than from SelectedReportSlot, so it needs both that node and a found
                        // taxpayer node.
                        if (targetNode != null && lastClickNode != null)
                        {
                            var nodeType = (NavigatorItemType)lastClickNode["TYPE"];
                            ShowNodeLabelInStatusBar(nodeType, targetNode, lastClickNode);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Besides the receiver, this rewrites the INN-KPP item using the stream's delivery KPP
        /// when one is set. For example, taxpayer KPP 770101001 with DELIVERY_KPP 770201001 gives
        /// "INN - 770201001". If the taxpayer's own KPP is blank, only the INN is shown, even when
        /// the stream has a delivery KPP.
        /// </summary>
        private void ShowRepStreamRcvInStatusBar(TreeListNode taxPayer, TreeListNode reportStream)
        {
            if (taxPayer != null)
            {
                String reportStreamKpp = String.IsNullOrWhiteSpace((String) reportStream["DELIVERY_KPP"])
                                             ? (String) taxPayer["KPP"]
                                             : (String) reportStream["DELIVERY_KPP"];
                sbiTaxPayerInnKpp.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                sbiTaxPayerInnKpp.ImageOptions.Image = NavHelper.GetImageByNodeType(NavigationTreeListImages, (NavigatorItemType) taxPayer["TYPE"], (TaxPayerTypeEnum) taxPayer["TAX_PAYER_TYPE"]);
                sbiTaxPayerInnKpp.Caption = !String.IsNullOrWhiteSpace((String) taxPayer["KPP"]) ? String.Format("{0} - {1}", taxPayer["INN"], reportStreamKpp) : String.Format("{0}", taxPayer["INN"]);
            }

            sbiReportStreamReceiver.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            // The receiver image needs the taxpayer's TAX_PAYER_TYPE, so without a taxpayer node
            // the image is left as it was and only the caption below changes.
            if (taxPayer != null)
                sbiReportStreamReceiver.ImageOptions.Image = NavHelper.GetImageByNodeType(NavigationTreeListImages, (NavigatorItemType) reportStream["TYPE"], (TaxPayerTypeEnum) taxPayer["TAX_PAYER_TYPE"], (Boolean) reportStream["IS_CLOSED"], Guid.Empty, Guid.Empty, ReportStreamType: (ReportStreamType) reportStream["REPORT_STREAM_TYPE"]);

            ReportStreamType rsType = (ReportStreamType) reportStream["REPORT_STREAM_TYPE"];
            String shortName = ReportStreamTypes.First(t => t.TypeEnum == rsType).ShortName;

            if(rsType == ReportStreamType.Registration || rsType == ReportStreamType.RegistrationFL)
            {
                // Для прохождения регистрации не показываем код регистрирующего органа
                sbiReportStreamReceiver.Caption = shortName;
            }
            else
            {
                // For all other stream types, the REPORT_STREAM_RECEIVER value is appended after
                // the short name, separated by a space.
                sbiReportStreamReceiver.Caption = string.Format("{0} {1}", shortName, reportStream["REPORT_STREAM_RECEIVER"]);
            }
        }

        /// <summary>
        /// Fills only the INN-KPP and name items from the node's columns, with no delivery KPP
        /// override; the receiver and node label are left unchanged.
        /// </summary>
        private void ShowTaxPayerInStatusBar(TreeListNode taxPayer)
        {
            sbiTaxPayerInnKpp.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            sbiTaxPayerInnKpp.ImageOptions.Image = NavHelper.GetImageByNodeType(NavigationTreeListImages, (NavigatorItemType) taxPayer["TYPE"], (TaxPayerTypeEnum) taxPayer["TAX_PAYER_TYPE"]);
            sbiTaxPayerInnKpp.Caption = !String.IsNullOrWhiteSpace((String) taxPayer["KPP"]) ? String.Format("{0} - {1}", taxPayer["INN"], taxPayer["KPP"]) : String.Format("{0}", taxPayer["INN"]);
            sbiTaxPayerName.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
            sbiTaxPayerName.Caption = (String) taxPayer["SHORT_NAME"];
        }

        /// <summary>
        /// The two checks below are independent. The first labels the listed node types, and the
        /// second handles stickers by moving to the parent. Any other type leaves the label
        /// untouched.
        /// </summary>
        private void ShowNodeLabelInStatusBar(NavigatorItemType nodeType, TreeListNode taxPayer, TreeListNode node)
        {
            if (nodeType == NavigatorItemType.PeriodLevel || nodeType == NavigatorItemType.Calendar || nodeType == NavigatorItemType.CalendarLevel || nodeType == NavigatorItemType.Report || nodeType == NavigatorItemType.ReportSlot || nodeType == NavigatorItemType.DocList || nodeType == NavigatorItemType.Documents || nodeType == NavigatorItemType.ReportGroup)
            {
                sbiNodeLabel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                // These node types must carry REPORT_STREAM_ID, ID and LIC_DECOR values of the
                // cast types, or the unboxing casts throw.
                sbiNodeLabel.ImageOptions.Image = NavHelper.GetImageByNodeType(NavigationTreeListImages, nodeType, (TaxPayerTypeEnum) taxPayer["TAX_PAYER_TYPE"], false, (Guid) node["REPORT_STREAM_ID"], (Guid) node["ID"], (SolvPower) node["LIC_DECOR"]);
                // A PeriodLevel node shows only its own LABEL, while the other listed types append
                // the parent's LABEL, so those nodes must have a parent.
                sbiNodeLabel.Caption = (nodeType == NavigatorItemType.PeriodLevel) ? (String) node["LABEL"] : String.Format("{0} {1}", node["LABEL"], node.ParentNode["LABEL"]);
            }

            if (nodeType == NavigatorItemType.Sticker && node.ParentNode != null)
            {
                // A sticker is labelled as its parent node: the parent's own TYPE picks the icon,
                // and the caption joins the parent's LABEL with the grandparent's LABEL.
                node = node.ParentNode;
                nodeType = (NavigatorItemType) node["TYPE"];

                sbiNodeLabel.Visibility = DevExpress.XtraBars.BarItemVisibility.Always;
                // Unlike the first case, no LIC_DECOR value is passed for the parent node.
                sbiNodeLabel.ImageOptions.Image = NavHelper.GetImageByNodeType(NavigationTreeListImages, nodeType, (TaxPayerTypeEnum) taxPayer["TAX_PAYER_TYPE"], false, (Guid) node["REPORT_STREAM_ID"], (Guid) node["ID"]);
                sbiNodeLabel.Caption = String.Format("{0} {1}", node["LABEL"], node.ParentNode["LABEL"]);
            }
        }

        /// <summary>
        /// Every caller that clears the bar relies on this covering all four status bar items.
        /// </summary>
        private void HideStatusBarData()
        {
            sbiTaxPayerInnKpp.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            sbiTaxPayerName.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            sbiReportStreamReceiver.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
            sbiNodeLabel.Visibility = DevExpress.XtraBars.BarItemVisibility.Never;
        }

        /// <summary>
        /// Only the caption changes; callers set sbiTaxPayerName visibility themselves.
        /// </summary>
        private void SetTaxPayerName(String str)
        {
            sbiTaxPayerName.Caption = str;
        }

        /// <summary>
        /// Applies only to the single SelectedReportSlot. It needs a document, Confirmed status,
        /// and a form number for which B2Utils.in_ finds no match with "891" or "1004".
        /// </summary>
        private Boolean OFRCanExecute_1()
        {
            if (SelectedReportSlot != null)
            {
                if (SelectedReportSlot.DocumentId.HasValue && SelectedReportSlot.DocStatus == DocumentStatus.Confirmed)
                {
                    if (! B2Utils.in_(SelectedReportSlot.DocFormNum, "891", "1004"))
                    {
                        // Passes when instr on the comma-separated list returns a value above zero
                        // for DocFormNum, or when the slot's stream type is Pfr whatever the form
                        // number.
                        return "614, 615, 616, 617, 716, 730, 777, 607, 780, 827, 828, 829, 830".instr(SelectedReportSlot.DocFormNum) > 0
                            || SelectedReportSlot.ReportStreamTypeValue == ReportStreamType.Pfr;
                    }
                }
            }
            
            // Reached when there is no slot, no document, a status other than Confirmed, or a form
            // number matched by the in_ check.
            return false;
        }

        /// <summary>
        /// Scans every entry in SelectedReportSlots and returns true at the first one that has a
        /// document, Confirmed status and form number "830". Null entries are skipped.
        /// </summary>
        private Boolean OFRCanExecute_many()
        {
            foreach (NavigatorReportSlotInfo o in SelectedReportSlots)
            {
                if (o != null)
                    if (o.DocumentId.HasValue && o.DocStatus == DocumentStatus.Confirmed && o.DocFormNum == "830")
                        return true;
            }

            // An empty collection, or one where no entry qualifies, yields false.
            return false;
        }
    }
}
