/*
 * Builds DevExpress layout items from a tree of IB2Control models. RenderControl checks each
 * model's Type and hands it to the matching B2…Controller. It wraps the returned grid, editor or
 * user control in a LayoutControlItem, adds it to the given group, then recurses into the model's
 * Controls. ReportPartGroup and CrsAccountGroup are added whole and end the walk at that node. A
 * LayoutGroup node creates a new group, optionally as a tab page or after a splitter, and its
 * children are rendered into that group, so the model tree becomes nested layout groups. The grid,
 * Pfr and HtmlBox cases read document ids from addParams, which must then be of the matching
 * params type.
 */
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraLayout;
using DevExpress.XtraLayout.Utils;
using DrasaVex.Client.Main.Controller;
using DrasaVex.Client.Main.Controller.OverridedUIC;
using DrasaVex.Client.Main.Controller.UserInterface;
using DrasaVex.Client.Main.ViewModel;
using DrasaVex.Client.Main.ViewModel.BigData;
using DrasaVex.Client.Main.ViewModel.Constants;
using DrasaVex.Client.Main.ViewModel.DataGrid;
using DrasaVex.Client.Main.ViewModel.Enums;
using DrasaVex.Client.Main.ViewModel.Interfaces;
using DrasaVex.Client.Main.ViewModel.Pattern;
using DrasaVex.Client.Main.ViewModel.Pfr;
using DrasaVex.Client.UserInterface;
using System;
using System.Drawing;
using System.Linq;
using Padding = DevExpress.XtraLayout.Utils.Padding;

namespace DrasaVex.Client.Main.Controller
{
    public class Engine
    {
        #region vars

        /// <summary>
        /// Left padding in pixels for button-edit and label items, so their content starts indented
        /// from the group edge.
        /// </summary>
        const int leftPad = 10;
        /// <summary>
        /// Extra pixels added to a control's own height when an item gets a fixed height; e.g. a
        /// 20-pixel editor gives a 23-pixel item.
        /// </summary>
        const int vertShift = 3;

        #endregion

        #region public methods

        /// <summary>
        /// Children are rendered with the same addParams, isWizard and form as their parent.
        /// </summary>
        public static void RenderControl(IB2Control ctrl, LayoutControlGroup group, IB2AdditionalPartParams addParams = null, bool isWizard = false, FormDocument form = null)
        {
            #region построение

            // Ссылка-указатель на группу формы
            LayoutControlGroup group1 = group;
            // Для тех контроллеров котрые возвращают контейнер
            if (ctrl.Type == ControlTypeEnum.ReportPartGroup)
            {
                // The controller builds the whole part group, which is placed as one captionless
                // item. The early return skips the scroll setting and the child loop, so this
                // node's Controls are not rendered by this method.
                var controlGroupController = new B2ReportPartGroupController();
                LayoutControlItem layoutControlItem =
                    (group1.AddItem(string.Empty, controlGroupController.Execute((B2ReportPartGroup) ctrl)));
                layoutControlItem.TextVisible = false;
                return;
            }
            if (ctrl.Type == ControlTypeEnum.CrsAccountGroup)
            {
                // Handled like ReportPartGroup: one captionless item, then return without visiting
                // children.
                var controlGroupController = new B2CrsAccountGroupController();
                LayoutControlItem layoutControlItem =
                    (group1.AddItem(string.Empty, controlGroupController.Execute((B2CrsAccountGroup)ctrl)));
                layoutControlItem.TextVisible = false;
                return;
            }

            // Owner is a LayoutControl only when the group is attached to one; otherwise the
            // scroll setting is skipped.
            LayoutControl ownerLayoutControl = group1.Owner as LayoutControl;
            if (ownerLayoutControl != null)
            {
                // With this off, focusing an editor does not scroll the layout to bring it into
                // view; it is set again on every non-container node, including children.
                ownerLayoutControl.OptionsView.AlwaysScrollActiveControlIntoView = false;
            }

            // Для тех контроллеров котрые возвращают контрол
            switch (ctrl.Type)
            {
                case ControlTypeEnum.BigDataGrid:
                    B2BigGrid b2BigGrid = (B2BigGrid) ctrl;
                    B2BigGridController bigGridController = new B2BigGridController();
                    // addParams goes through an as-cast, so a params object of another type
                    // reaches the controller as null.
                    GridControl gridControl1 = bigGridController.Execute(b2BigGrid, addParams as BigDataParams);
                    LayoutControlItem layoutControlItem1 = (group1.AddItem((ctrl as B2BigGrid).Caption, gridControl1));
                    layoutControlItem1.TextVisible = false;
                    break;

                case ControlTypeEnum.PatternGrid:

                    B2PatternGridInput b2PatternGridInput = ((B2PatternGridInput) ctrl);
                    B2PatternGridInputController controller = new B2PatternGridInputController();
                    // The cast result is dereferenced directly, so here addParams must be a
                    // BigDataParams; anything else fails with a NullReferenceException.
                    GridControl gridControl = controller.Execute(b2PatternGridInput,
                        (addParams as BigDataParams).DocId, null);
                    LayoutControlItem layoutControlItem2 = (group1.AddItem((ctrl as B2PatternGridInput).Caption, gridControl));
                    layoutControlItem2.TextVisible = false;
                    break;

                case ControlTypeEnum.PfrVolume:
                    B2PfrVolume b2PfrVolume = (B2PfrVolume) ctrl;
                    B2PfrVolumeController pfrVolumeController = new B2PfrVolumeController();
                    PfrPartParams addPfrPartParams = addParams as PfrPartParams;
                    // Volume parameters merge two sources: DocId, PageCode and PartBinding come
                    // from the page-level PfrPartParams, while Code and VolumeCode come from the
                    // volume model. addParams must be a PfrPartParams.
                    PfrVolumeParams pfrVolumeParams = new PfrVolumeParams
                    {
                        DocId = addPfrPartParams.DocId,
                        Code = b2PfrVolume.Code,
                        PageCode = addPfrPartParams.Code,
                        VolumeCode = b2PfrVolume.VolumeCode,
                        PartBinding = addPfrPartParams.PartBinding
                    };
                    XtraUserControl layoutControlItemVolume = pfrVolumeController.Execute(b2PfrVolume, form, pfrVolumeParams);
                    LayoutControlItem layoutControlItem3 = (group1.AddItem((ctrl as B2PfrVolume).Caption, layoutControlItemVolume));
                    layoutControlItem3.TextVisible = false;
                    break;

                case ControlTypeEnum.PfrSingleSubdoc:
                    B2PfrSingleSubdoc b2PfrSingleSubdoc = (B2PfrSingleSubdoc) ctrl;
                    B2PfrSingleSubdocController controllerPfrSingleSubdoc = new B2PfrSingleSubdocController();
                    PfrPartParams PfrSingleSubdocPartParams = addParams as PfrPartParams;
                    // Same merge as the volume case, plus SubDocType from the model.
                    PfrSingleSubdocParams pfrSingleSubdocParams = new PfrSingleSubdocParams
                    {
                        DocId = PfrSingleSubdocPartParams.DocId,
                        Code = b2PfrSingleSubdoc.Code,
                        PageCode = PfrSingleSubdocPartParams.Code,
                        VolumeCode = b2PfrSingleSubdoc.VolumeCode,
                        SubDocType = b2PfrSingleSubdoc.SubDocType,
                        PartBinding = PfrSingleSubdocPartParams.PartBinding
                    };
                    XtraUserControl layoutControlItemPfrSingleSubdoc = controllerPfrSingleSubdoc.Execute(b2PfrSingleSubdoc, form, pfrSingleSubdocParams);
                    LayoutControlItem layoutControlItem4 = (group1.AddItem((ctrl as B2PfrSingleSubdoc).Caption, layoutControlItemPfrSingleSubdoc));
                    layoutControlItem4.TextVisible = false;
                    break;

                case ControlTypeEnum.HtmlBox:
                    B2HtmlBox b2HtmlBox = (B2HtmlBox) ctrl;
                    B2HtmlBoxController controllerHtmlBox = new B2HtmlBoxController();
                    PfrPartParams b2HtmlBoxPartParams = addParams as PfrPartParams;
                    // Uses the same page-level PfrPartParams merge, adding the model's TextNode.
                    HtmlBoxParams htmlBoxParams = new HtmlBoxParams
                    {
                        DocId = b2HtmlBoxPartParams.DocId,
                        Code = b2HtmlBox.Code,
                        PageCode = b2HtmlBoxPartParams.Code,
                        TextNode = b2HtmlBox.TextNode,
                        PartBinding = b2HtmlBoxPartParams.PartBinding,
                    };
                    XtraUserControl layoutControlItemHtmlBox = controllerHtmlBox.Execute(b2HtmlBox, form, htmlBoxParams);
                    LayoutControlItem layoutControlItem5 = (group1.AddItem((ctrl as B2HtmlBox).Caption, layoutControlItemHtmlBox));
                    layoutControlItem5.TextVisible = false;
                    break;

                case ControlTypeEnum.PfrCustomBox:
                    B2PfrCustomBox b2PfrCustomBox = (B2PfrCustomBox) ctrl;
                    B2PfrCustomBoxController controllerPfrCustomBox = new B2PfrCustomBoxController();
                    PfrPartParams b2PfrCustomBoxPartParams = addParams as PfrPartParams;
                    // Uses the same page-level PfrPartParams merge, adding the model's XmlNode.
                    PfrCustomBoxParams pfrCustomBoxParams = new PfrCustomBoxParams
                    {
                        DocId = b2PfrCustomBoxPartParams.DocId,
                        Code = b2PfrCustomBox.Code,
                        PageCode = b2PfrCustomBoxPartParams.Code,
                        XmlNode = b2PfrCustomBox.XmlNode,
                        PartBinding = b2PfrCustomBoxPartParams.PartBinding,
                    };
                    XtraUserControl layoutControlItemPfrCustomBox = controllerPfrCustomBox.Execute(b2PfrCustomBox, form, pfrCustomBoxParams);
                    LayoutControlItem layoutControlItem6 = (group1.AddItem((ctrl as B2PfrCustomBox).Caption, layoutControlItemPfrCustomBox));
                    layoutControlItem6.TextVisible = false;
                    break;

                // Все то что не является контейнером
                case ControlTypeEnum.DataGrid:
                        // Batches this grid's layout changes until EndUpdate below.
                        group1.BeginUpdate();
                        var gridModel = (B2Grid)ctrl;
                        // Sets gridModel.AutoHeight, which picks between the two branches below.
                        gridModel.CalculateAutoHeight();
                        if (!gridModel.AutoHeight)
                        {
                            // For a grid without auto height, the item is created first and handed
                            // to the controller, then gets the grid as its control; its size is
                            // left to the layout.
                            var gridController = new B2GridController();
                            LayoutControlItem layoutControlItemGrid = new LayoutControlItem() { TextVisible = false };
                            GridControl gridControl2 = gridController.Execute(gridModel, isWizard, layoutControlItemGrid);
                            layoutControlItemGrid.Control = gridControl2;
                            group1.AddItem(layoutControlItemGrid);
                        }
                        else
                        {
                            var gridController = new B2GridController();
                            LayoutControlItem layoutControlItemGrid = new LayoutControlItem();
                            // For an auto-height grid, the item's size is pinned to the grid's
                            // computed size, so the layout neither stretches nor shrinks it.
                            GridControl gridControl2 = gridController.Execute(gridModel, isWizard, layoutControlItemGrid);
                            group1.AddItem(layoutControlItemGrid);
                            layoutControlItemGrid.SizeConstraintsType = SizeConstraintsType.Custom;
                            layoutControlItemGrid.TextVisible = false;
                            layoutControlItemGrid.Control = gridControl2;
                            // Item size is the grid size plus the item's own padding, with 2 extra
                            // pixels of width; e.g. a 400×200 grid with 5-pixel padding on each
                            // side gives 412×210.
                            int groupWidth = gridControl2.Width + layoutControlItemGrid.Padding.Left +
                                             layoutControlItemGrid.Padding.Right + 2;
                            int groupHeigth = gridControl2.Height + layoutControlItemGrid.Padding.Top +
                                              layoutControlItemGrid.Padding.Bottom;
                            // Min and max are set in opposite orders depending on whether the new
                            // width is below the current maximum, so at no step is the minimum
                            // wider than the maximum.
                            if (groupWidth < layoutControlItemGrid.MaxSize.Width)
                            {
                                layoutControlItemGrid.MinSize = new Size(groupWidth, groupHeigth);
                                layoutControlItemGrid.MaxSize = new Size(groupWidth, groupHeigth);
                            }
                            else
                            {
                                layoutControlItemGrid.MaxSize = new Size(groupWidth, groupHeigth);
                                layoutControlItemGrid.MinSize = new Size(groupWidth, groupHeigth);
                            }

                        }
                        group1.EndUpdate();
                    break;

                case ControlTypeEnum.LayoutGroup:
                    B2LayoutGroup b2LayoutGroup = (B2LayoutGroup) ctrl;
                    B2LayoutGroupController layoutGroupController = new B2LayoutGroupController();
                    // The controller returns the group itself; its contents come from the child
                    // recursion at the end, because group1 is redirected to it.
                    LayoutControlGroup layoutControlGroup = layoutGroupController.Execute(b2LayoutGroup);
                    if (b2LayoutGroup.IsTabbed)
                    {
                        // Consecutive tabbed models share the last TabbedControlGroup already in
                        // group1, so they become pages of one tab control; only the first one
                        // creates it.
                        BaseLayoutItem lastOrDefault = group1.Items.LastOrDefault(i => i is TabbedControlGroup);
                        TabbedControlGroup lastItem;
                        if (lastOrDefault != null)
                        {
                            lastItem = (TabbedControlGroup) lastOrDefault;
                            // Header auto-fill is switched on only when an existing tab control is
                            // reused, that is, from the second tabbed page onward.
                            lastItem.HeaderAutoFill = DevExpress.Utils.DefaultBoolean.True;
                        }
                        else
                        {
                            lastItem = group1.AddTabbedGroup();
                            lastItem.Name = "TabbedGroup";
                        }
                        var ds = lastItem.AddTabPage(layoutControlGroup);

                        // Keeps the first page selected, whichever page was just added.
                        lastItem.SelectedTabPageIndex = 0;
                        group1.Add(ds);
                    }
                    else
                    {
                        if (b2LayoutGroup.SplitterBefore)
                        {
                            // The splitter is added to group1 before the new group, so it lies
                            // between the earlier content and this group.
                            var splitterItem = group1.AddItem(new SplitterItem()) as SplitterItem;

                            // A LayoutGroup value of -1 moves the splitter to the top of group1
                            // instead of leaving it where it was added.
                            if (splitterItem != null && b2LayoutGroup.LayoutGroup == -1)
                            {
                                splitterItem.Move(group1, InsertType.Top);
                            }
                        }

                        group1.Add(layoutControlGroup);
                    }

                    // From here on the child loop renders into the new group rather than the
                    // parent, which is how the model's nesting becomes layout nesting.
                    group1 = layoutControlGroup;

                    break;

                case ControlTypeEnum.ButtonEdit:

                    B2ButtonEdit b2ButtonEdit = (B2ButtonEdit) ctrl;
                    B2ButtonEditController controllerCedit = new B2ButtonEditController();
                    OiButtonEdit layoutControlItemCedit = controllerCedit.Execute(b2ButtonEdit);
                    // Default padding is leftPad on the left, 2 on the right and bottom, and none
                    // on top.
                    LayoutControlItem layoutControlItem7 = (new LayoutControlItem {Padding = new Padding(leftPad, 0, 2, 2)});
                    LayoutControlItem layoutControlItemHook = layoutControlItem7;
                    if (b2ButtonEdit.IsAutoSizeTextAlign)
                        layoutControlItemHook.TextAlignMode = TextAlignModeItem.AutoSize;
                    //Если в таблице то выравнивание по ячейкам таблицы
                    if (group1.LayoutMode == LayoutMode.Table)
                    {
                        // In table layout the item is placed by the model's row, column and span,
                        // and any fixed Width is ignored.
                        layoutControlItemHook.OptionsTableLayoutItem.RowIndex = b2ButtonEdit.RowIndex;
                        layoutControlItemHook.OptionsTableLayoutItem.ColumnIndex = b2ButtonEdit.ColumnIndex;
                        layoutControlItemHook.OptionsTableLayoutItem.ColumnSpan = b2ButtonEdit.ColumnSpan;
                        // Items after the first column also get 2 pixels of top padding.
                        if (layoutControlItemHook.OptionsTableLayoutItem.ColumnIndex > 0)
                            layoutControlItemHook.Padding = new Padding(leftPad, 2, 2, 2);
                    }
                    else if (b2ButtonEdit.Width != 0)
                    {
                        // Outside a table, a non-zero Width fixes the item at that width and at
                        // editor height plus vertShift, by giving Size, MaxSize and MinSize the
                        // same value.
                        layoutControlItemHook.SizeConstraintsType = SizeConstraintsType.Custom;
                        int width = b2ButtonEdit.Width;
                        int heigth = vertShift + layoutControlItemCedit.Height;
                        layoutControlItemHook.Size = new Size(width, heigth);
                        layoutControlItemHook.MaxSize = new Size(width, heigth);
                        layoutControlItemHook.MinSize = new Size(width, heigth);
                        if (b2ButtonEdit.EditorWidth != 0)
                        {
                            // EditorWidth leaves the rest of the item for the caption; e.g. Width
                            // 300 and EditorWidth 200 give a 100-pixel caption area.
                            layoutControlItemHook.TextAlignMode = TextAlignModeItem.CustomSize;
                            layoutControlItemHook.TextSize = new Size(width - b2ButtonEdit.EditorWidth, layoutControlItemCedit.Height);
                        }
                    }
                    layoutControlItemHook.Text = b2ButtonEdit.Caption;
                    // The caption background is overridden only for a colour other than
                    // B2Color.Ordinar.
                    if (B2Color.Ordinar != b2ButtonEdit.CaptionBColor)
                        layoutControlItemHook.AppearanceItemCaption.BackColor = b2ButtonEdit.CaptionBColor;
                    // Each listed style is XOR-ed into the current font style, so it toggles. Bold
                    // makes a regular caption bold, and a style listed twice cancels out.
                    foreach (var fontStyle in b2ButtonEdit.CaptionFontStyle)
                        layoutControlItemHook.AppearanceItemCaption.Font = new Font(layoutControlItemHook.AppearanceItemCaption.Font, layoutControlItemHook.AppearanceItemCaption.Font.Style ^ fontStyle);
                    layoutControlItemHook.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 2);
                    layoutControlItemHook.Control = layoutControlItemCedit;
                    group1.AddItem(layoutControlItemHook);
                    break;

                case ControlTypeEnum.DateEdit:
                    B2DateEdit b2DateEdit = (B2DateEdit)ctrl;
                    B2DateTimeEditController controllerDTedit = new B2DateTimeEditController();
                    DateEdit dateEdit = controllerDTedit.Execute(b2DateEdit);
                    LayoutControlItem layoutControlDate = new LayoutControlItem();
                    if (b2DateEdit.IsAutoSizeTextAlign) layoutControlDate.TextAlignMode = TextAlignModeItem.AutoSize;
                    layoutControlDate.Control = dateEdit;
                    layoutControlDate.Text = b2DateEdit.Caption;
                    // Date items get 12 pixels of bottom spacing, against 2 for button edits.
                    layoutControlDate.Spacing = new DevExpress.XtraLayout.Utils.Padding(0, 0, 0, 12);
                    foreach (var fontStyle in b2DateEdit.CaptionFontStyle)
                        layoutControlDate.AppearanceItemCaption.Font = new Font(layoutControlDate.AppearanceItemCaption.Font, layoutControlDate.AppearanceItemCaption.Font.Style ^ fontStyle);
                    group1.AddItem(layoutControlDate);
                    break;

                case ControlTypeEnum.Label:
                    B2Label b2Label = (B2Label) ctrl;
                    B2LabelController controllerLabel = new B2LabelController();
                    LabelControl layoutControlItemLabel = controllerLabel.Execute(b2Label);
                    // A hidden label gets no layout item at all, so it takes no space.
                    if (layoutControlItemLabel.Visible)
                    {
                        LayoutControlItem layoutControlItemLabelItem = group1.AddItem( new LayoutControlItem() { TextVisible = false, Control = layoutControlItemLabel, Padding = new Padding(leftPad, 0, 0, 2)});
                        // A positive Width fixes the item size the same way as for button edits.
                        if (b2Label.Width > 0)
                        {
                            layoutControlItemLabelItem.SizeConstraintsType = SizeConstraintsType.Custom;
                            int width = b2Label.Width;
                            int heigth = vertShift + layoutControlItemLabel.Height;
                            layoutControlItemLabelItem.Size = new Size(width, heigth);
                            layoutControlItemLabelItem.MaxSize = new Size(width, heigth);
                            layoutControlItemLabelItem.MinSize = new Size(width, heigth);
                        }
                    }
                    break;
                default:
                    break;
            }
            #endregion

            #region Дочерние элементы

            // Null Controls means no children. Otherwise each child is rendered in order into
            // group1, which is the new group after a LayoutGroup case and the incoming group for
            // every other type.
            if (ctrl.Controls != null)
            {
                foreach (IB2Control childCtrl in ctrl.Controls)
                {
                    RenderControl(childCtrl, group1, addParams, isWizard, form);
                }
            }

            #endregion
        }

        #endregion

        #region helpers

        private static int groupHeigth(LayoutControlGroup group)
        {
            int heigth = 0;
            foreach (var item in group.Items)
            {

            }
            return heigth;
        }

        #endregion
    }
}
