/*
 * Event handlers for the account editor: the right-click menus on the account grid and the detail
 * grids, Delete-key clearing and reference pickers for fields of the current account
 * `_oneAccount`, text search across the report, and a black frame drawn around the focused cell or
 * editor. All editing paths check `_readonly` first, and several also check `_rp.CorrectionNumber`
 * to restrict what a correction may change. Field handlers write straight into `_oneAccount` or
 * into the focused grid row object. Key handlers do their own clearing first and then pass the
 * event on to the shared `KeyDown`. `Find` first searches the controls through `_cs`, then falls
 * back to a data search over the document and searches again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base.ViewInfo;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DrasaVex.Client.Main.Controller.Crs;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.CrsDocument;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.Edit;
using DrasaVex.Domain.CrsDocument.Massive;
using Point = System.Drawing.Point;

namespace DrasaVex.Client.Main.Controller.UserInterface.UserControl
{
    using System;
    using System.Drawing;

    using DevExpress.Images;
    using DevExpress.Utils;
    using DevExpress.Utils.Menu;
    using DevExpress.XtraEditors;
    using DevExpress.XtraEditors.Container;
    using DevExpress.XtraEditors.Controls;
    using DevExpress.XtraGrid;
    using DevExpress.XtraGrid.Helpers;
    using DevExpress.XtraGrid.Views.Base;
    using DevExpress.XtraGrid.Views.Grid;

    using Module.Interface;

    public partial class CrsGroupControl : XtraUserControl
    {
        /// <summary>
        /// Builds a fresh context menu on each right-click in the accounts grid; items are added
        /// according to read-only mode, the hit location and the report's correction number.
        /// </summary>
        private void gridView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                var view = sender as GridView;
                if (view != null && !view.IsFocusedView)
                {
                    view.Focus();
                }

                GridViewMenu menu = null;
                // The hit info gives both the menu position (`HitPoint`) and the row under the
                // cursor used by the checks below.
                var info = view.CalcHitInfo(new Point(e.X, e.Y));

                menu = new GridViewMenu(view);
                // "Add account" is offered anywhere in the grid, but only when the control is
                // editable.
                if (!_readonly)
                {
                    menu.Items.Add(
                        new DXMenuItem(
                            "Добавить счёт",
                            (o, args) => AddAccount(),
                            ImageResourceCache.Default.GetImage("images/actions/add_16x16.png")));
                }

                // Row-specific items need the click to land on a row or one of its cells, not on
                // headers or empty space.
                if (info.HitTest == GridHitTest.Row || info.HitTest == GridHitTest.RowCell)
                {
                    // `&&` binds tighter than `||`, so this passes when the click is no further
                    // right than the row's data area, or when there is no row info at all; a click
                    // to the right of the data cells gets only the add item.
                    if (info.RowInfo != null && e.X <= (info.RowInfo.DataBounds.X + info.RowInfo.DataBounds.Width) ||
                        info.RowInfo == null)
                    {
                        // A negative handle means a group or new-item row, and an empty `_list`
                        // means there is no account to act on.
                        if (info.RowHandle >= 0 && view.FocusedRowHandle >= 0 && _list.Count > 0)
                        {
                            if (!_readonly)
                            {
                                var txt = "Удалить счёт";
                                menu.Items.Add(
                                    new DXMenuItem(
                                        txt,
                                        (o, args) => DeleteAccount(),
                                        ImageResourceCache.Default.GetImage("images/actions/remove_16x16.png")));
                            }

                            // Both verification items are added even in read-only mode, because
                            // they only check the account and do not change it.
                            var txt2 = "Проверить счёт по контрольным соотношениям  Ctrl+F8";
                            menu.Items.Add(
                                new DXMenuItem(
                                    txt2,
                                    (o, args) => VerifyOneAccount(),
                                    ImageResourceCache.Default.GetImage("images/programming/forcetesting_16x16.png")));
                            // `BeginGroup` draws a separator above the verification items.
                            menu.Items.Last().BeginGroup = true;

                            var txt1 = "Провести форматно-логический контроль счёта  Ctrl+F9";
                            menu.Items.Add(
                                new DXMenuItem(
                                    txt1,
                                    (o, args) => XsdVerifyOneAccount(),
                                    ImageResourceCache.Default.GetImage("images/programming/forcetesting_16x16.png")));

                            // Including or excluding an account is allowed only in the primary
                            // report (correction number 0) and only when editable.
                            if (_rp.CorrectionNumber == 0 && !_readonly)
                            {
                                var txt = "Исключить счёт из отчёта";
                                // The label shows the current state: an individual (`IsFl`) with
                                // `PersonSign` set, or an organisation (`IsUl`) with `OrgSign`
                                // set, is offered "include"; otherwise it is offered "exclude".
                                if (_oneAccount.PersonSign && _oneAccount.IsFl || _oneAccount.OrgSign && _oneAccount.IsUl)
                                {
                                    txt = "Включить счёт в отчёт";
                                }

                                menu.Items.Add(
                                    new DXMenuItem(
                                        txt,
                                        (o, args) => IncludeExcludeAccount(),
                                        ImageResourceCache.Default.GetImage("images/toolbox%20items/checkbox2_16x16.png")));
                                menu.Items.Last().BeginGroup = true;
                            }
                        }
                    }
                }

                // In read-only mode a click off any row adds no items, so no menu appears.
                if (menu.Items.Any())
                {
                    menu.Show(info.HitPoint);
                }
            }
        }

        /// <summary>
        /// Flips the sign that matches the account's kind, which reverses the label chosen in the
        /// grid menu; an account with both `IsFl` and `IsUl` set has both signs flipped.
        /// </summary>
        private void IncludeExcludeAccount()
        {
            if (_oneAccount.IsFl)
            {
                _oneAccount.PersonSign = !_oneAccount.PersonSign;
            }

            if (_oneAccount.IsUl)
            {
                _oneAccount.OrgSign = !_oneAccount.OrgSign;
            }
        }

        /// <summary>
        /// Shared right-click handler for the detail grids; the grid's name decides which record
        /// group the add and delete items act on.
        /// </summary>
        private void gridView2_MouseUp(object sender, MouseEventArgs e)
        {
            if (_readonly)
            {
                return;
            }

            // Groups 1, 2 and 4 (the individual and organisation jurisdiction grids and the
            // controlling person grid) cannot be changed in a correction.
            var editTables = new List<int>()
                {
                    1,
                    2,
                    4
                };
            if (e.Button == MouseButtons.Right)
            {
                var view = sender as GridView;
                if (view != null && !view.IsFocusedView)
                {
                    view.Focus();
                }

                var group = -1;
                var nam = "";

                // A view whose name is not listed keeps group -1 and an empty caption; -1 is not
                // in `editTables`, so its menu is still built.
                switch (view.Name)
                {
                    case "gridView2":
                        group = 1;
                        nam = "о юрисдикции ФЛ";
                        break;
                    case "gridView3":
                        group = 2;
                        nam = "о юрисдикции ЮЛ";
                        break;
                    case "gridView4":
                        group = 3;
                        nam = "об адресе";
                        break;
                    case "gridView5":
                        group = 4;
                        nam = "о контролирующем лице";
                        break;
                    case "gridView7":
                        group = 5;
                        nam = "о третьих лицах";
                        break;
                    case "gridView8":
                        group = 6;
                        nam = "о документах, удостоверяющих личность";
                        break;
                }

                GridViewMenu menu = null;
                // Leaves before any menu is built, so locked grids show no context menu at all in
                // a correction.
                if (editTables.Contains(group) && _rp.CorrectionNumber > 0)
                {
                    return;
                }

                var info = view.CalcHitInfo(new Point(e.X, e.Y));

                menu = new GridViewMenu(view);
                // The add item is always offered; `AddRecord` receives the group, caption and view
                // so a single method serves every detail grid.
                menu.Items.Add(
                    new DXMenuItem(
                        "Добавить информацию " + nam,
                        (o, args) => AddRecord(group, nam, view),
                        ImageResourceCache.Default.GetImage("images/reports/addfooter_16x16.png")));
                if (info.HitTest == GridHitTest.Row || info.HitTest == GridHitTest.RowCell)
                {
                    if (info.RowInfo != null && e.X <= (info.RowInfo.DataBounds.X + info.RowInfo.DataBounds.Width) ||
                        info.RowInfo == null)
                    {
                        if (info.RowHandle >= 0)
                        {
                            if (info.HitTest == GridHitTest.Row || info.HitTest == GridHitTest.RowCell)
                            {
                                // Delete is offered only when a real row is focused and the grid
                                // has rows; `DeleteRecord` receives the same group, caption and
                                // view as `AddRecord`.
                                if (view.FocusedRowHandle >= 0 && view.RowCount > 0)
                                {
                                    var txt = "Удалить информацию " + nam;
                                    menu.Items.Add(
                                        new DXMenuItem(
                                            txt,
                                            (o, args) => DeleteRecord(group, nam, view),
                                            ImageResourceCache.Default.GetImage("images/edit/delete_16x16.png")));
                                }
                            }
                        }
                    }
                }

                if (menu.Items.Any())
                {
                    menu.Show(info.HitPoint);
                }
            }
        }

        /// <summary>
        /// The accounts grid has no field to clear and only forwards its keys to the shared
        /// `KeyDown`.
        /// </summary>
        private void gridView1_KeyDown(object sender, KeyEventArgs e)
        {
            KeyDown(e);
        }

        /// <summary>
        /// Pattern for the single-value editors: Delete clears the bound property of `_oneAccount`
        /// when editable, and the key then goes to `KeyDown` in every case, read-only included.
        /// </summary>
        private void oiTextEdit14_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.AbsAccountId = null;
            }

            KeyDown(e);
        }

        private void oiTextEdit28_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.ClientNo = null;
            }

            KeyDown(e);
        }

        private void oiTextEdit26_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.ClientCurator = null;
            }

            KeyDown(e);
        }

        private void oiTextEdit27_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.ClientCategory = null;
            }

            KeyDown(e);
        }

        /// <summary>
        /// Delete in the third-party grid clears whichever of Name, Inn or Kpp is focused on the
        /// `CrsAuditEdit` row; other columns are left as they are.
        /// </summary>
        private void repositoryItemButtonEdit7_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete && gridView7.FocusedRowHandle >= 0)
            {
                var focusedRow = gridView7.GetFocusedRow() as CrsAuditEdit;
                if (focusedRow != null && gridView7.FocusedColumn != null)
                {
                    switch (gridView7.FocusedColumn.FieldName)
                    {
                        case "Name":
                            focusedRow.Name = null;
                            break;
                        case "Inn":
                            focusedRow.Inn = null;
                            break;
                        case "Kpp":
                            focusedRow.Kpp = null;
                            break;
                    }

                    // `PostEditor` and then `UpdateCurrentRow` push the active editor's value into
                    // the row and finish the edit, so the grid shows the cleared value.
                    gridView7.PostEditor();
                    gridView7.UpdateCurrentRow();
                }
            }

            KeyDown(e);
        }

        /// <summary>
        /// Pattern for the reference pickers: the dictionary named in the call is opened, and the
        /// account's code/text pair is overwritten only when `GetRefChoiceValues` returns true.
        /// </summary>
        private void oiButtonEdit1_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string txt, val;
                // The current code, or the text when the code is null, is passed so the picker can
                // preselect it; the first out value is stored as the code and the second as the
                // text.
                if (_crsOthers.GetRefChoiceValues("AcctContractType", _rp.ReportId, out txt, out val, (_oneAccount.AcctContractType ?? _oneAccount.AcctContractTypeText)))
                {
                    _oneAccount.AcctContractTypeText = val;
                    _oneAccount.AcctContractType = txt;
                }
            }
        }

        /// <summary>
        /// Delete clears both halves of the pair together, so neither a code without its text nor a
        /// text without its code remains.
        /// </summary>
        private void oiButtonEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.AcctContractType = null;
                _oneAccount.AcctContractTypeText = null;
            }

            KeyDown(e);
        }

        /// <summary>
        /// Same picker pattern, using the "closed_enforce" dictionary and the `ClosedEnforce` pair.
        /// </summary>
        private void oiButtonEdit2_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string txt, val;
                if (_crsOthers.GetRefChoiceValues("closed_enforce", _rp.ReportId, out txt, out val, (_oneAccount.ClosedEnforce ?? _oneAccount.ClosedEnforceTxt)))
                {
                    _oneAccount.ClosedEnforceTxt = val;
                    _oneAccount.ClosedEnforce = txt;
                }
            }
        }

        private void oiButtonEdit2_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.ClosedEnforce = null;
                _oneAccount.ClosedEnforceTxt = null;
            }

            KeyDown(e);
        }

        /// <summary>
        /// Same picker pattern for the `JointAcc` pair.
        /// </summary>
        private void oiButtonEdit3_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string txt, val;
                if (_crsOthers.GetRefChoiceValues("joint_acc", _rp.ReportId, out txt, out val, (_oneAccount.JointAcc ?? _oneAccount.JointAccTxt)))
                {
                    _oneAccount.JointAccTxt = val;
                    _oneAccount.JointAcc = txt;
                }
            }
        }

        private void oiButtonEdit3_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.JointAcc = null;
                _oneAccount.JointAccTxt = null;
            }

            KeyDown(e);
        }

        private void oiDateEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.PayDateDiv = null;
            }

            KeyDown(e);
        }

        /// <summary>
        /// Same picker pattern; the "DueDilThirdParty" dictionary fills the `Audit` pair.
        /// </summary>
        private void oiButtonEdit4_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string txt, val;
                if (_crsOthers.GetRefChoiceValues("DueDilThirdParty", _rp.ReportId, out txt, out val, (_oneAccount.Audit ?? _oneAccount.AuditTxt)))
                {
                    _oneAccount.AuditTxt = val;
                    _oneAccount.Audit = txt;
                }
            }
        }

        private void oiButtonEdit4_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.Audit = null;
                _oneAccount.AuditTxt = null;
            }

            KeyDown(e);
        }

        /// <summary>
        /// Same picker pattern for the `TrustIndicia` pair.
        /// </summary>
        private void oiButtonEdit5_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string txt, val;
                if (_crsOthers.GetRefChoiceValues("TrustIndicia", _rp.ReportId, out txt, out val, (_oneAccount.TrustIndicia ?? _oneAccount.TrustIndiciaTxt)))
                {
                    _oneAccount.TrustIndiciaTxt = val;
                    _oneAccount.TrustIndicia = txt;
                }
            }
        }

        private void oiButtonEdit5_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.TrustIndicia = null;
                _oneAccount.TrustIndiciaTxt = null;
            }

            KeyDown(e);
        }
        
        /// <summary>
        /// The organisation transliteration type uses "TranslitType_org"; `oiButtonEdit7` below
        /// uses "TranslitType_ind" for individuals.
        /// </summary>
        private void oiButtonEdit8_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string txt, val;
                if (_crsOthers.GetRefChoiceValues("TranslitType_org", _rp.ReportId, out txt, out val, (_oneAccount.OrgTranslitType ?? _oneAccount.OrgTranslitTypeTxt)))
                {
                    _oneAccount.OrgTranslitTypeTxt = val;
                    _oneAccount.OrgTranslitType = txt;
                }
            }
        }

        private void oiButtonEdit8_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.OrgTranslitType = null;
                _oneAccount.OrgTranslitTypeTxt = null;
            }

            KeyDown(e);
        }

        private void oiButtonEdit7_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (!_readonly)
            {
                string txt, val;
                if (_crsOthers.GetRefChoiceValues("TranslitType_ind", _rp.ReportId, out txt, out val, (_oneAccount.FizTranslitType ?? _oneAccount.FizTranslitTypeTxt)))
                {
                    _oneAccount.FizTranslitTypeTxt = val;
                    _oneAccount.FizTranslitType = txt;
                }
            }
        }

        private void oiButtonEdit7_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.FizTranslitType = null;
                _oneAccount.FizTranslitTypeTxt = null;
            }

            KeyDown(e);
        }

        private void oiTextEdit19_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.OrgNameTranslitLat = null;
            }

            KeyDown(e);
        }

        /// <summary>
        /// Replaces the third-party text editor's context menu items through `GetMenu`, tied to
        /// `gridView7`.
        /// </summary>
        private void repositoryItemTextEdit5_BeforeShowMenu(object sender, DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs e)
        {
            GetMenu(gridView7, e.Menu);
        }

        private void oiDateEdit4_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.PayDateInt = null;
            }

            KeyDown(e);
        }

        private void oiDateEdit3_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.PayDateGross = null;
            }

            KeyDown(e);
        }

        private void oiDateEdit2_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete)
            {
                _oneAccount.PayDateOthers = null;
            }

            KeyDown(e);
        }

        /// <summary>
        /// Returns whether the search found a hit; it returns false without searching when `_cs` is
        /// null.
        /// </summary>
        public bool Find(FindSettings fs)
        {
            var currentControl = fs.CurrentControl;
            // The focused account row is saved so that a later search result can be recognised as
            // having moved to another account.
            var currentSheetIdx = gridView1.FocusedRowHandle;

            if (_cs != null)
            {
                ClearFilter();
                var findResult = _cs.GetNextControl(fs);

                // No hit among the current controls, so the document data is searched from the
                // focused sheet onward; the result is a row index, or -1 when nothing matches.
                if (!fs.Accomplished)
                {
                    var resRow = FindCrsDataCommand.Execute(
                        new Guid(_rp.DocId),
                        fs.Query,
                        fs.GetFindMode(),
                        GetFocusedSheetNum(),
                        _cs.GetListKey());

                    if (resRow != -1)
                    {
                        // Focusing the found row loads that account, so the next `GetNextControl`
                        // scans its controls.
                        fs.CurrentSheetIdx = resRow;
                        SetFocusedRow(resRow);
                    }

                    // The search state is reset before the second pass so it starts over on the
                    // newly focused account.
                    fs.ResetSearchResult();
                    findResult = _cs.GetNextControl(fs);
                    if (fs.Accomplished)
                    {
                        if (fs.CurrentControl is GridControl)
                        {
                            SetFocus(fs.CurrentControl);
                            // Grid hits also scroll the matching row and column into view, because
                            // focusing the grid alone would not reveal the cell.
                            MakeRowCellVisible(
                                (fs.CurrentControl as GridControl).DefaultView as GridView,
                                fs.CurrentRowIdx,
                                null,
                                fs.CurrentColumnIdx);
                        }
                        else
                        {
                            // A hit counts as new when the control differs from where the search
                            // started, when there was no starting control, or when the focused
                            // account changed; landing on the same control of the same account
                            // means nothing further matched.
                            if (fs.CurrentControl != currentControl || currentControl == null ||
                                (currentSheetIdx != gridView1.FocusedRowHandle))
                            {
                                SetFocus(fs.CurrentControl);
                            }
                            else
                            {
                                OiDialogs.InfoMsgBox("Не найдено подходящих значений.");
                            }
                        }
                    }
                    else
                    {
                        OiDialogs.InfoMsgBox("Не найдено подходящих значений.");
                    }
                }
                else if (fs.CurrentControl is GridControl)
                {
                    SetFocus(fs.CurrentControl);
                    MakeRowCellVisible(
                        (fs.CurrentControl as GridControl).DefaultView as GridView,
                        fs.CurrentRowIdx,
                        null,
                        fs.CurrentColumnIdx);
                }
                else
                {
                    SetFocus(fs.CurrentControl);
                }

                // The result is that of the latest `GetNextControl` call, so after a fallback it
                // reflects the second pass.
                return findResult;
            }

            return false;
        }

        /// <summary>
        /// Paints the focused cell of the focused grid by hand: background, the cell's own editor,
        /// then a 2-pixel black frame; every other cell keeps default drawing.
        /// </summary>
        private void gridView_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var view = sender as GridView;
            if (view != null)
            {
                if (!view.IsFocusedView || e.RowHandle != view.FocusedRowHandle || e.Column != view.FocusedColumn)
                {
                    return;
                }

                // The background is filled first because `e.Handled` later suppresses default
                // painting, so all layers must be drawn here.
                e.Appearance.FillRectangle(e.Cache, e.Bounds);
                var info = e.Cell as GridCellInfo;
                // The editor is drawn through the grid's container helper so the cell still shows
                // its value with the editor's look.
                if (info != null)
                {
                    (((IViewController)view.GridControl).EditorHelper as ContainerHelper).DrawCellEdit(
                        new DevExpress.XtraGrid.Views.Grid.Drawing.GridViewDrawArgs(
                            e.Cache,
                            view.GetViewInfo() as GridViewInfo,
                            e.Bounds),
                        info.Editor,
                        info.ViewInfo,
                        e.Appearance,
                        info.CellValueRect.Location);
                }

                // Four bars, 2 pixels thick and reaching 1 pixel outside the cell; for bounds
                // X=10, Y=20, W=100, H=18 they are top (9,19,102,2), right (109,19,2,20), bottom
                // (9,37,102,2) and left (9,19,2,20).
                e.Graphics.FillRectangle(
                    Brushes.Black,
                    new Rectangle(e.Bounds.X - 1, e.Bounds.Y - 1, e.Bounds.Width + 2, 2));
                e.Graphics.FillRectangle(
                    Brushes.Black,
                    new Rectangle(e.Bounds.Right - 1, e.Bounds.Y - 1, 2, e.Bounds.Height + 2));
                e.Graphics.FillRectangle(
                    Brushes.Black,
                    new Rectangle(e.Bounds.X - 1, e.Bounds.Bottom - 1, e.Bounds.Width + 2, 2));
                e.Graphics.FillRectangle(
                    Brushes.Black,
                    new Rectangle(e.Bounds.X - 1, e.Bounds.Y - 1, 2, e.Bounds.Height + 2));

                // Without this flag the grid would draw the cell again over the frame.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Draws the same 2-pixel black frame around a standalone editor, but only while it or a
        /// child has focus and it is enabled.
        /// </summary>
        private void buttonEdit_Paint(object sender, PaintEventArgs e)
        {
            var control = sender as Control;
            if (control == null || !control.ContainsFocus || !control.Enabled)
            {
                return;
            }

            e.Graphics.FillRectangle(Brushes.Black, new Rectangle(e.ClipRectangle.X - 1, e.ClipRectangle.Y - 1, e.ClipRectangle.Width + 2, 2));
            e.Graphics.FillRectangle(Brushes.Black, new Rectangle(e.ClipRectangle.Right - 1, e.ClipRectangle.Y - 1, 2, e.ClipRectangle.Height + 2));
            e.Graphics.FillRectangle(Brushes.Black, new Rectangle(e.ClipRectangle.X - 1, e.ClipRectangle.Bottom - 1, e.ClipRectangle.Width + 2, 2));
            e.Graphics.FillRectangle(Brushes.Black, new Rectangle(e.ClipRectangle.X - 1, e.ClipRectangle.Y - 1, 2, e.ClipRectangle.Height + 2));
        }

        /// <summary>
        /// The button on the document column of `gridView8` opens the "DUL_FL" pattern editor;
        /// other columns do nothing.
        /// </summary>
        private void repositoryItemButtonEdit4_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            if (_readonly)
            {
                return;
            }

            var column = gridView8.FocusedColumn.FieldName;
            var item = gridView8.GetFocusedRow() as CrsDulEdit;
            
            if (column == "Dul")
            {
                string txt = item.Dul;
                // `GetPattern` edits `txt` by reference and returns true when a new value is
                // accepted; otherwise the row is left unchanged.
                if (GetPattern("DUL_FL", _rp.ReportId, ref txt))
                {
                    item.Dul = txt;
                    // The value is comma-separated and its third part is copied to `Jur`; with
                    // "x,y,z", `Jur` becomes "z", and with fewer than three parts `Jur` keeps its
                    // old value.
                    var arr = txt.Split(',');
                    if (arr.Length >= 3)
                    {
                        item.Jur = arr[2];
                    }
                }
            }
            else
            {
                return;
            }

            // Reached only for the Dul column, so the row is committed only after a possible
            // change.
            gridView8.PostEditor();
            gridView8.UpdateCurrentRow();
        }
        
        private void repositoryItemButtonEdit4_KeyDown(object sender, KeyEventArgs e)
        {
            if (!_readonly && e.KeyCode == Keys.Delete && gridView8.FocusedRowHandle >= 0)
            {
                var focusedRow = gridView8.GetFocusedRow() as CrsDulEdit;
                if (focusedRow != null && gridView8.FocusedColumn != null)
                {
                    switch (gridView8.FocusedColumn.FieldName)
                    {
                        // `Jur` comes from the `Dul` value, so Delete on either column clears both
                        // and they do not disagree.
                        case "Dul":
                        case "Jur":
                            focusedRow.Dul = null;
                            focusedRow.Jur = null;
                            break;
                    }

                    gridView8.PostEditor();
                    gridView8.UpdateCurrentRow();
                }
            }

            KeyDown(e);
        }
        /// <summary>
        /// A double-click presses the editor's first button, so it runs the same handler as
        /// clicking that button.
        /// </summary>
        private void repositoryItemButtonEdit4_DoubleClick(object sender, EventArgs e)
        {
            if (_readonly)
            {
                return;
            }

            var but = (ButtonEdit)sender;
            but.PerformClick(but.Properties.Buttons[0]);
        }
    }
}
