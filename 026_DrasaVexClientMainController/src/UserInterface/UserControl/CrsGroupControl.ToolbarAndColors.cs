/*
 * Handles the editing view for a list of sheets and their detail grids. Delete clears one bound
 * field of the current account unless the control is read-only, and the key handlers here then
 * pass the key to KeyDown, which republishes certain shortcuts through Prism when the report's
 * binding is floating. Toolbar buttons change sort, filter and the only-changed flag, then reapply
 * them through SetFilterOrder. A duplicate-caption search fills a second grid, and the row focused
 * there moves the main list to that sheet. Validation errors arrive as property paths:
 * ReColorSheet tints the matching editors and refreshes the detail grids so gridView_RowCellStyle
 * tints the matching cells, ClearColorSheet undoes this, and SetFocusCell scrolls to the path's
 * editor or grid cell.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Images;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Crs.Enum;
using DrasaVex.Client.Main.Controller.Event;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.CrsDocument.Edit;
using DrasaVex.Domain.CrsDocument.Massive;
using CommonServiceLocator;
using Prism.Events;
using Prism.Regions;

namespace DrasaVex.Client.Main.Controller.UserInterface.UserControl
{
    public partial class CrsGroupControl : XtraUserControl
    {
        /// <summary>
        /// The number comes from the row's position in the bound list rather than from the data, so
        /// row 0 shows "1" and row 4 shows "5". Rows whose source index is Int32.MinValue have no
        /// list position and keep their text.
        /// </summary>
        private void gridView1_CustomColumnDisplayText(object sender, DevExpress.XtraGrid.Views.Base.CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column.FieldName == "OrderNum" && e.ListSourceRowIndex != Int32.MinValue)
                e.DisplayText = (e.ListSourceRowIndex + 1).ToString();
        }

        /// <summary>
        /// Delete empties RezMode2 on the current account only when editing is allowed. The key is
        /// forwarded to KeyDown in both modes so the floating-document shortcuts keep working. The
        /// handlers below follow the same pattern, each for one account field.
        /// </summary>
        private void comboBoxEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if ((!_readonly) && (e.KeyCode == Keys.Delete))
                _oneAccount.RezMode2 = null;
            this.KeyDown(e);
        }

        private void textEdit12_KeyDown_1(object sender, KeyEventArgs e)
        {
            if ((!_readonly) && (e.KeyCode == Keys.Delete))
                _oneAccount.Account = null;
            this.KeyDown(e);
        }

        private void oiTextEdit4_KeyDown(object sender, KeyEventArgs e)
        {
            if ((!_readonly) && (e.KeyCode == Keys.Delete))
                _oneAccount.OrgIncorporatePlace = null;
            this.KeyDown(e);
            
        }

        private void oiTextEdit3_KeyDown(object sender, KeyEventArgs e)
        {
            if ((!_readonly) && (e.KeyCode == Keys.Delete))
                _oneAccount.OrgMainOfficeAddr = null;
            this.KeyDown(e);
        }

        private void oiTextEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if ((!_readonly) && (e.KeyCode == Keys.Delete))
                _oneAccount.OrgBossAddr = null;
            this.KeyDown(e);
        }

        private void oiTextEdit2_KeyDown(object sender, KeyEventArgs e)
        {
            if ((!_readonly) && (e.KeyCode == Keys.Delete))
                _oneAccount.OrgRationale = null;
            this.KeyDown(e);
        }

        private void oiTextEdit15_KeyDown(object sender, KeyEventArgs e)
        {
            if ((!_readonly) && (e.KeyCode == Keys.Delete))
                _oneAccount.PersonPhone = null;
            this.KeyDown(e);
        }

        private void oiTextEdit16_KeyDown(object sender, KeyEventArgs e)
        {
            if ((!_readonly) && (e.KeyCode == Keys.Delete))
                _oneAccount.PersonStandingOrder = null;
            this.KeyDown(e);
        }

        private void oiTextEdit18_KeyDown(object sender, KeyEventArgs e)
        {
            if ((!_readonly) && (e.KeyCode == Keys.Delete))
                _oneAccount.PersonWarrant = null;
            this.KeyDown(e);
        }

        private void oiTextEdit20_KeyDown(object sender, KeyEventArgs e)
        {
            if ((!_readonly) && (e.KeyCode == Keys.Delete))
                _oneAccount.PersonAddrPosteRestante = null;
            this.KeyDown(e);
        }

        private void oiTextEdit17_KeyDown(object sender, KeyEventArgs e)
        {
            if ((!_readonly) && (e.KeyCode == Keys.Delete))
                _oneAccount.PersonRationale = null;
            this.KeyDown(e);
        }

        private void gridView1_DataSourceChanged(object sender, EventArgs e)
        {
            RefreshCount();
        }

        private void RefreshCount()
        {
            // The caption shows the number of sheets in _list, or 0 while it is null. The n0
            // format adds group separators for the current culture, so 12345 may render as "12
            // 345".
            dockPanel1.Text = String.Format("Список листов (всего: {0:n0})", _list != null ? _list.Count() : 0);
        }

        private void barButtonItem1_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            AddAccount();
        }

        private void barButtonItem2_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            DeleteAccount();
        }

        /// <summary>
        /// _sort changes only when this button becomes pressed, but SetFilterOrder runs on every
        /// toggle. Releasing the button therefore reapplies the list with _sort unchanged; the two
        /// handlers below work the same way.
        /// </summary>
        private void barButtonItem5_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (barButtonItem5.Down)
                _sort = DirectSortEnum.SortByAsc;

            SetFilterOrder();
        }

        private void barButtonItem6_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (barButtonItem6.Down)
                _sort = DirectSortEnum.SortByDesc;

            SetFilterOrder();
        }

        private void barButtonItem7_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            if (barButtonItem7.Down)
                _sort = DirectSortEnum.NoSort;

            SetFilterOrder();
        }

        private void barButtonItem8_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The dialog starts from the current _filter. Only OK replaces it and marks the list
            // filtered; cancel leaves the filter state untouched.
            var frm = new CrsFilter(_filter);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                _isFiltered = true;
                _filter = frm.GetResult();

                SetFilterOrder();
            }
        }

        private void barButtonItem10_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // Clearing installs a fresh CrsFilterSet rather than null, so a later filter dialog
            // receives an object to start from.
            _isFiltered = false;
            _filter = new CrsFilterSet();

            SetFilterOrder();
        }


        private void barButtonItem3_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The menu opens at the current cursor position, given in screen coordinates.
            popupMenu1.ShowPopup(barManager1, Control.MousePosition);
        }

        private void barButtonItem4_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The same button toggles the duplicates panel: a second click hides it and drops the
            // previous result instead of searching again.
            if (groupControl12.Visible)
            {
                groupControl12.Visible = false;

                if (_listCoin != null)
                    _listCoin.Clear();
                return;
            }

            using (WaitFormManager.Show("Подождите", "Идет поиск совпадений..."))
            {
                // Sheets from _dictAll are grouped by Caption, and only captions shared by more
                // than one sheet are kept, sorted. For example, captions "A", "B", "A", "C" give
                // ["A"].
                var coin = _dictAll
                    .ToList()
                    .GroupBy(g => g.Value.Caption)
                    .Select(group => new { Acc = group.Key, Count = group.Count() })
                    .Where(c => c.Count > 1)
                    .Select(s => s.Acc)
                    .OrderBy(s => s)
                    .ToList();

                // With no shared captions the user is told so and the panel stays hidden.
                if (!coin.Any())
                {
                    OiDialogs.InfoMsgBox("Совпадений наименований листов не найдено.", "Поиск совпадений");
                    return;
                }

                // Every sheet carrying a shared caption is listed, ordered by caption and then
                // NumSheet, so duplicates appear next to each other.
                _listCoin = _dictAll.Values
                    .Where(w => coin.Contains(w.Caption))
                    .OrderBy(o => o.Caption)
                    .ThenBy(t => t.NumSheet).ToList();

                crsSheetCoinBindingSource.DataSource = _listCoin;
                groupControl12.Visible = true;

                // SetCoinFocusedRow is called directly so the main list follows the first
                // duplicate even when the grid's focus did not change.
                gridView6.FocusedRowHandle = 0;
                SetCoinFocusedRow();
            }
        }

        private void gridView6_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            SetCoinFocusedRow();
        }

        private void SetCoinFocusedRow()
        {
            // The duplicates grid's row handle is used directly as an index into _listCoin.
            // Negative handles and values past the end of the list are ignored; otherwise the main
            // list focuses the sheet with that Id.
            var rowHandle = gridView6.FocusedRowHandle;
            if (rowHandle >= 0 && rowHandle < _listCoin.Count)
            {
                Int32 sheetId = _listCoin[rowHandle].Id;
                this.SetFocusedRow(sheetId);
            }
        }

        private void CrsGroupControl_Resize(object sender, EventArgs e)
        {
            // When the panel has shrunk below 248 pixels it is restored to _width. BeginUpdate and
            // EndUpdate keep the dock layout from redrawing in between.
            dockManager1.BeginUpdate();
            if (dockPanel1.Width < 248)
                dockPanel1.Width = _width;
            dockManager1.EndUpdate();

        }

        private void gridView6_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            // The focused row and any selected rows of the duplicates grid get the same Khaki
            // background.
            if (this.gridView6.FocusedRowHandle == e.RowHandle)
            {
                e.Appearance.BackColor = System.Drawing.Color.Khaki;
                return;
            }

            if (this.gridView6.IsRowSelected(e.RowHandle))
                e.Appearance.BackColor = System.Drawing.Color.Khaki;
        }

        public void SetFocusCell(String property, Int32 sheetId)
        {
            // Blank paths are ignored. The request is also dropped unless the sheet focused in
            // gridView1 has the given Id, with the focused row handle used as an index into _list.
            if (String.IsNullOrWhiteSpace(property))
                return;

            if (gridView1.FocusedRowHandle < 0 || _list[gridView1.FocusedRowHandle].Id != sheetId)
                return;

            String prop = null;
            Int32 num = -1;

            // Only the part before the first comma is used, so "Address.City.2,Duls.Number.0"
            // becomes "Address.City.2".
            if (property.Contains(","))
                property = property.Split(',')[0];

            // The second dot-separated segment names the grid column and the third names the row.
            // "Address.City.2" gives prop "City" and num 2, while "Duls.Number" keeps num at -1,
            // so no row is moved to. A non-numeric third segment makes Convert.ToInt32 throw.
            if (property.Contains("."))
            {
                string[] arr = property.Split('.');
                if (arr.Count() > 1)
                    prop = arr[1];
                if (arr.Count() > 2)
                    num = Convert.ToInt32(arr[2]);
            }

            // The path's prefix selects the detail grid. These prefixes are the same ones
            // gridView_RowCellStyle uses for the same grids.
            if (property.StartsWith("CitizenShipFl."))
            {
                SetFocus(gridControl2);
                MakeRowCellVisible(gridView2, num, prop);
                return;
            }
            if (property.StartsWith("CitizenShipUl."))
            {
                SetFocus(gridControl3);
                MakeRowCellVisible(gridView3, num, prop);
                return;
            }
            if (property.StartsWith("Address."))
            {
                SetFocus(gridControl4);
                MakeRowCellVisible(gridView4, num, prop);
                return;
            }
            if (property.StartsWith("ControlPersons."))
            {
                SetFocus(gridControl5);
                MakeRowCellVisible(gridView5, num, prop);
                return;
            }

            if (property.StartsWith("Auditors."))
            {
                SetFocus(gridControl7);
                MakeRowCellVisible(gridView7, num, prop);
                return;
            }

            if (property.StartsWith("Duls."))
            {
                SetFocus(gridControl8);
                MakeRowCellVisible(gridView8, num, prop);
                return;
            }

            // Paths without a grid prefix are matched whole against the editors' EditValue binding
            // fields. Nothing happens when no editor is bound to that name.
            Control l_controlML = null;
            FindControl(this, property, out l_controlML);
            if (l_controlML != null)
                SetFocus(l_controlML);


        }

        /// <summary>Ищется контрол по свойству</summary>
        private Boolean FindControl(Control contP, String property, out Control fcont)
        {
            // The search is depth-first in Controls order and returns the first control whose
            // EditValue binding field equals property. Controls without such a binding leave prop
            // null and cannot match a non-null property. When nothing matches, fcont ends up null.
            String prop = null;
            ControlBindingsCollection l_cbc = null;
            fcont = null;
            foreach (var item in contP.Controls)
            {
                prop = null;
                Control l_otp = item as Control;
                if (l_otp == null)
                    continue;
                l_cbc = l_otp.DataBindings;
                if (l_cbc["EditValue"] != null)
                {
                    prop = l_cbc["EditValue"].BindingMemberInfo.BindingField;
                }
                if (prop == property)
                {
                    fcont = l_otp;
                    return true;
                }
                if (l_otp.Controls.Count > 0)
                {
                    // A match found deeper ends the whole search at once; otherwise the scan
                    // continues with the next sibling.
                    var ret = FindControl(l_otp, property, out fcont);
                    if (ret)
                        return true;
                }
            }

            return false;
        }

        private void SetFocus(Control cont)
        {
            Int32 scrollOffsetY = 0;
            Control c = cont;
            // Scrolling to the top first makes the offset computed below independent of the
            // previous scroll position.
            xtraScrollableControl1.VerticalScroll.Value = xtraScrollableControl1.VerticalScroll.Minimum;
            // The Y positions of the control and of each ancestor below xtraScrollableControl1 are
            // added up. For example, an editor at Y 12 inside a group at Y 400 gives 412. If the
            // chain never reaches the scroll control, the loop stops at the topmost parent.
            while (c != xtraScrollableControl1)
            {
                scrollOffsetY = scrollOffsetY + c.Location.Y;
                c = c.Parent;
                if (c == null)
                    break;
            }
            xtraScrollableControl1.VerticalScroll.Value = scrollOffsetY;
            cont.Focus();
        }

        private void MakeRowCellVisible(DevExpress.XtraGrid.Views.Grid.GridView gv, Int32 rowNum, String field = null, Int32? numCol = null)
        {
            // A null view is ignored. Column focus prefers the field name, and numCol is a column
            // index used only when field is blank. The row is made visible before the column and
            // focused last; a negative rowNum leaves the row as it is.
            if (gv == null)
                return;

            gv.Focus();
            if (rowNum >= 0)
                gv.MakeRowVisible(rowNum);
            if (((!String.IsNullOrWhiteSpace(field)) && (gv.Columns[field] != null)) ||
                (numCol.HasValue && (gv.Columns[(Int32)numCol] != null)))
            {
                if (!String.IsNullOrWhiteSpace(field))
                {
                    gv.MakeColumnVisible(gv.Columns[field]);
                    gv.FocusedColumn = gv.Columns[field];
                }
                else if (numCol.HasValue)
                {
                    gv.MakeColumnVisible(gv.Columns[(Int32)numCol]);
                    gv.FocusedColumn = gv.Columns[(Int32)numCol];
                }
            }
            if (rowNum >= 0)
                gv.FocusedRowHandle = rowNum;
        }


        private void groupControl12_CustomButtonClick(object sender, DevExpress.XtraBars.Docking2010.BaseButtonEventArgs e)
        {
            // The first header button acts like the toolbar toggle. Since the panel is visible
            // while its header can be clicked, the click hides it and clears the duplicate list.
            if (e.Button == groupControl12.CustomHeaderButtons[0])
            {
                barButtonItem4.PerformClick();
            }
        }

        public void ReColorSheet(Int32 sheetCurrentF8, IReadOnlyList<string> listErrorCell)
        {
            // Earlier highlighting is always removed first. When the focused sheet is not
            // sheetCurrentF8, the method stops there, and the stored error list and sheet id keep
            // their previous values.
            ClearColorSheet();
            if (gridView1.FocusedRowHandle < 0 || _list[gridView1.FocusedRowHandle].Id != sheetCurrentF8)
                return;

            // The list and sheet id are stored for gridView_RowCellStyle, which colors grid cells
            // only while this sheet is focused.
            _listErrorCell = listErrorCell;

            _sheetCurrentF8 = sheetCurrentF8;
            //Paint
            foreach (var item in _listErrorCell)
            {
                Control l_controlML = null;
                FindControl(this, item, out l_controlML);
                Boolean l_ret = FindControl(this, item, out l_controlML);
                if (l_ret && (l_controlML != null))
                {
                    ColorControl(l_controlML);
                }
            }
            //Вызов процесса окраски столбца
            RefreshGV();
        }

        /// <summary>
        /// Снимается окраска всех контролов
        /// </summary>
        /// <param name="isAll">С очисткой свойств</param>
        public void ClearColorSheet(Boolean isAll = false)
        {
            // Every editor bound to a stored error path gets its default background back. The path
            // list itself stays unless isAll is set.
            if (_listErrorCell != null)
            {
                foreach (var item in _listErrorCell)
                {
                    Control l_controlML = null;
                    FindControl(this, item, out l_controlML);
                    if (l_controlML != null)
                    {
                        ColorControl(l_controlML, true);
                    }
                }
            }
            if (isAll)
            {
                // With isAll, the list becomes _emptyListErrorCell (only if one was stored) and
                // the sheet id becomes -1. The grids are then refreshed so their cell colors are
                // recomputed.
                if (_listErrorCell != null)
                {
                    _listErrorCell = _emptyListErrorCell;
                }
                _sheetCurrentF8 = -1;
                //Вызов процесса окраски столбца
                RefreshGV();
            }
        }
        private void RefreshGV()
        {
            // RefreshData makes each detail grid redraw and raise RowCellStyle again, which is how
            // error colors appear in or disappear from cells.
            gridView2.RefreshData();
            gridView3.RefreshData();
            gridView4.RefreshData();
            gridView5.RefreshData();
            gridView7.RefreshData();
            gridView8.RefreshData();
        }
        private void ColorControl(Control cont, Boolean isClear = false)
        {
            // Grid controls are skipped because their error colors are applied per cell.
            // ResetBackColor drops the explicit color so the editor shows its default again, and
            // Refresh repaints it at once.
            if (cont is DevExpress.XtraGrid.GridControl)
                return;

            if (!isClear)
            {
                cont.BackColor = _errorColor;
            }
            else
                cont.ResetBackColor();

            cont.Refresh();
        }

        private void gridView_RowCellStyle(object sender, DevExpress.XtraGrid.Views.Grid.RowCellStyleEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView l_gv = sender as DevExpress.XtraGrid.Views.Grid.GridView;

            // The sender grid is mapped to the prefix used in error paths, the same prefixes
            // SetFocusCell recognizes.
            String cut = null;
            if (l_gv == gridView2)
                cut = "CitizenShipFl";
            else if (l_gv == gridView3)
                cut = "CitizenShipUl";
            else if (l_gv == gridView4)
                cut = "Address";
            else if (l_gv == gridView5)
                cut = "ControlPersons";

            else if (l_gv == gridView7)
                cut = "Auditors";

            else if (l_gv == gridView8)
                cut = "Duls";

            //поиск ячейки в модели валидотр
            if ((_listErrorCell != null) && (_listErrorCell.Any(c => c.StartsWith(cut))))
            {
                // A cell is tinted only when the exact path prefix.field.rowHandle is listed and
                // gridView1 still shows the sheet the errors belong to. For example, column City
                // in row handle 2 of gridView4 needs "Address.City.2". Other cells of a grid with
                // errors get Color.Empty, their default look.
                Int32 rowNum = e.RowHandle;
                String field = e.Column.FieldName;
                if ((_listErrorCell.Any(c => c == cut + "." + field + "." + rowNum.ToString())) &&
                    (gridView1.FocusedRowHandle >= 0) && (_sheetCurrentF8 == _list[gridView1.FocusedRowHandle].Id))
                {
                    e.Appearance.BackColor = _errorColor;
                    e.Appearance.BackColor2 = _errorColor;
                    return;
                }

                e.Appearance.BackColor = Color.Empty;
                e.Appearance.BackColor2 = Color.Empty;
            }
        }

        private void bbUtoch_DownChanged(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            // The hint describes what the next press does: while pressed it offers to show all
            // accounts, while released it offers to show only changed and deleted ones.
            // SetFilterOrder is then called with the new _onlyChange value.
            if (bbUtoch.Down)
            {
                bbUtoch.Hint = "Показать все счета";
                _onlyChange = true;
            }
            else
            {
                bbUtoch.Hint = "Показать только измененные и удаленные счета";
                _onlyChange = false;
            }

            this.SetFilterOrder();
        }

        private void repositoryItemButtonEdit3_BeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            // Each button editor's menu is built for the grid it sits in, so add and delete act on
            // that grid.
            GetMenu(gridView4, e.Menu);
        }

        private void repositoryItemButtonEdit1_BeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            GetMenu(gridView2, e.Menu);
        }

        private void repositoryItemButtonEdit2_BeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            GetMenu(gridView3, e.Menu);
        }

        private void repositoryItemButtonEdit5_BeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            GetMenu(gridView5, e.Menu);
        }


        private void GetMenu(DevExpress.XtraGrid.Views.Grid.GridView view, DXPopupMenu e)
        {
            // In read-only mode the menu is returned as given, without clearing its items.
            if (_readonly)
                return;
            String nam = "";
            if (view != null && !view.IsFocusedView)
                view.Focus();

            var tabIdForCorrection = new List<Int32> {1, 2, 4};

            // The view name picks the tab id and the label appended to the menu texts. gridView7
            // and gridView8 both map to tab 5, and an unknown name leaves tab -1 with an empty
            // label.
            Int32 tabId = -1;
            switch (view.Name)
            {
                case "gridView2":
                    tabId = 1;
                    nam = "о юрисдикции ФЛ";
                    break;
                case "gridView3":
                    tabId = 2;
                    nam = "о юрисдикции ЮЛ";
                    break;
                case "gridView4":
                    tabId = 3;
                    nam = "об адресе";
                    break;
                case "gridView5":
                    tabId = 4;
                    nam = "о контролирующем лице";
                    break;
                case "gridView7":
                    tabId = 5;
                    nam = "о третьем лице";
                    break;
                case "gridView8":
                    tabId = 5;
                    nam = "о документах, удостоверяющих личность";
                    break;
            }

            // Items are rebuilt on every opening. For tabs 1, 2 and 4 the menu stays empty when
            // _rp.CorrectionNumber is above zero, while the address grid (tab 3), for example,
            // still offers add and delete.
            e.Items.Clear();
            if (tabIdForCorrection.Contains(tabId) && _rp.CorrectionNumber > 0)
                return;
            // The lambdas capture tabId, nam and view, so the chosen item acts on the grid the
            // menu was opened from.
            e.Items.Add(new DXMenuItem("Добавить информацию " + nam,
                    (o, s) =>
                    {
                        this.AddRecord(tabId, nam, view);
                    },
                    ImageResourceCache.Default.GetImage("images/reports/addfooter_16x16.png")));
            // Delete is offered only when a row is focused in a non-empty grid.
            if ((view.FocusedRowHandle >= 0) && (view.RowCount > 0))
            {
                var delText = "Удалить информацию " + nam;
                e.Items.Add(new DXMenuItem(delText, (o, s) =>
                        {
                            this.DeleteRecord(tabId, nam, view);
                        },
                        ImageResourceCache.Default.GetImage("images/edit/delete_16x16.png")));
            }
        }

        private void gridView_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete is routed to the button-editor handler of the pressed grid: gridView8 uses
            // repositoryItemButtonEdit4 and gridView7 uses repositoryItemButtonEdit7. Every key,
            // Delete included, is then forwarded to KeyDown.
            if (e.KeyCode == Keys.Delete)
            {
                if (sender == gridView2) repositoryItemButtonEdit1_KeyDown(sender, e);
                else if (sender == gridView3) repositoryItemButtonEdit2_KeyDown(sender, e);
                else if (sender == gridView4) repositoryItemButtonEdit3_KeyDown(sender, e);
                else if (sender == gridView5) repositoryItemButtonEdit5_KeyDown(sender, e);
                else if (sender == gridView7) repositoryItemButtonEdit7_KeyDown(sender, e);
                else if (sender == gridView8) repositoryItemButtonEdit4_KeyDown(sender, e);
            }

            this.KeyDown(e);
        }


        private void KeyDown(KeyEventArgs e)
        {
            // Shortcuts are republished only when the report's part binding exists and is
            // floating; otherwise the key is left for normal handling.
            var binding = B2BindingContainer.Instance.GetBindingForCrsPart(_rp.ReportId, true);
            if (binding != null && binding.IsFloat)
            {
                // && binds tighter than ||, so each Control pair is one alternative. Plain F1, F3,
                // F6, F7, F8 and F9 match with any modifiers, so Ctrl+F8 and Ctrl+F9 already match
                // through them.
                if (e.Control && e.KeyCode == Keys.F ||
                    e.KeyCode == Keys.F3 || e.KeyCode == Keys.F7 || e.KeyCode == Keys.F8 ||
                    e.KeyCode == Keys.F9 || e.KeyCode == Keys.F1 || e.KeyCode == Keys.F6 ||
                    e.Control && e.KeyCode == Keys.S || e.Control && e.KeyCode == Keys.P ||
                    e.Control && e.KeyCode == Keys.F8 || e.Control && e.KeyCode == Keys.F9)
                {
                    var eventAggregator = ServiceLocator.Current.GetInstance<EventAggregator>();
                    var eventPublish = eventAggregator.GetEvent<B2KeyDownInFloatDocEvent>();
                    // The key and ReportId go out through the Prism event aggregator to
                    // subscribers of B2KeyDownInFloatDocEvent. Handled and SuppressKeyPress keep
                    // the control from also acting on the key.
                    eventPublish.Publish(new B2KeyDownInFloatDocEventArgs() { Args = e, ReportId = _rp.ReportId });
                    e.Handled = true;
                    e.SuppressKeyPress = true;
                }
            }
        }
    }
}
