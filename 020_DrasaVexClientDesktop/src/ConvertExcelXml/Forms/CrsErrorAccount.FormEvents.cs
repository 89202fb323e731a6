/*
 * Event handlers for a form that edits accounts flagged by control-ratio checks before an XML file
 * is rebuilt. The Delete key in nested grid cells clears the focused column's property, along with
 * its paired text or code property. Context menus on the account grid and on the four nested grids
 * add or remove records. For the nested grids, an integer code from 1 to 4, taken from the view
 * name, picks the collection of _oneAccount and the binding source to rebind. The OK,
 * Cancel-with-Yes and verify paths first call SavePrev for the focused account row, then finish by
 * setting DialogResult.Retry or by running verification and calling Bind(-1). The shared state is
 * _list, which backs the account grid, and _dict, keyed by sheet number, which DeleteAccount marks
 * and the verifier also receives.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.BonusSkins;
using DevExpress.Images;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.Utils.Menu;
using DevExpress.Utils.MVVM;
using DevExpress.XtraBars;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DrasaVex.Client.Main.Common.UiExtention;
using DrasaVex.Client.Main.Controller.Crs;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.CrsDocument;
using DrasaVex.Domain.CrsDocument.Edit;

namespace DrasaVex.Client.Desktop.ConvertExcelXml.Forms
{
    public partial class CrsErrorAccount : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Delete in a control-person cell clears the value behind the focused column. A
        /// display-text column and its code column share one case, so both properties are nulled
        /// together: focusing either "VidClText" or "VidCl" sets VidClText and VidCl to null, and
        /// no text is left showing for a cleared code. A field name with no case changes nothing,
        /// but the editor is still posted and the row still updated.
        /// </summary>
        private void repositoryItemButtonEdit5_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                // Only non-negative handles are data rows; group rows and the new-item row have
                // negative handles and are skipped.
                if (gridView5.FocusedRowHandle >= 0)
                {
                    // The as-cast gives null when the focused row is not a CrsControlPersonEdit,
                    // and the handler then does nothing.
                    var cr = gridView5.GetFocusedRow() as CrsControlPersonEdit;
                    if (cr != null)
                    {
                        if (gridView5.FocusedColumn != null)
                        {
                            string fn = gridView5.FocusedColumn.FieldName;
                            switch (fn)
                            {
                                case "VidClText":
                                case "VidCl":
                                    cr.VidClText = null;
                                    cr.VidCl = null;
                                    break;

                                case "CitizenShipText":
                                case "CitizenShip":
                                    cr.CitizenShipText = null;
                                    cr.CitizenShip = null;
                                    break;

                                case "Id":
                                    cr.Id = null;
                                    break;                                                                                                                                                                                

                                case "ReasonNoIdDesc":
                                    cr.ReasonNoIdDesc = null;
                                    break;

                                case "ReasonNoIdText":
                                case "ReasonNoId":
                                    cr.ReasonNoIdText = null;
                                    cr.ReasonNoId = null;
                                    break;

                                case "ClNameTypeText":
                                case "ClNameType":
                                    cr.ClNameTypeText = null;
                                    cr.ClNameType = null;
                                    break;

                                case "ClNameLat":
                                    cr.ClNameLat = null;
                                    break;

                                case "AddressTypeText":
                                case "AddressType":
                                    cr.AddressTypeText = null;
                                    cr.AddressType = null;
                                    break;

                                case "AddressCountryCode":
                                    cr.AddressCountryCode = null;
                                    break;
                                                                                                                                                                              
                                case "AddressFix":
                                case "AddressFixAdd":
                                    cr.AddressFixAdd = null;
                                    cr.AddressFix = null;
                                    break;

                                case "AddressFree":
                                    cr.AddressFree = null;
                                    break;

                                case "BirthData":
                                    cr.BirthData = null;
                                    break;

                                case "ReasonNoBirthData":
                                case "ReasonNoBirthDataCode":
                                    cr.ReasonNoBirthData = null;
                                    cr.ReasonNoBirthDataCode = null;
                                    break;

                                case "Inn":
                                    cr.Inn = null;
                                    break;

                                case "ReasonNoInnText":
                                case "ReasonNoInnCode":
                                    cr.ReasonNoInnText = null;
                                    cr.ReasonNoInnCode = null;
                                    break;

                                case "NameClCyr":
                                    cr.NameClCyr = null;
                                    break;

                                case "ConfirmDiffCountry":
                                case "ConfirmDiffCountryText":
                                    cr.ConfirmDiffCountry = null;
                                    cr.ConfirmDiffCountryText = null;
                                    break;

                                case "IdType":
                                    cr.IdType = null;
                                    break;                               
                            }
                            // PostEditor flushes the in-place editor and UpdateCurrentRow commits
                            // the focused row, so the properties cleared directly on the object
                            // show in the grid.
                            gridView5.PostEditor();
                            gridView5.UpdateCurrentRow();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Same Delete-clearing pattern for CrsCitizenshipFlEdit rows in gridView2. Here
        /// ReasonNoIdText pairs with ReasonNoIdCode, whereas the control-person grid pairs it with
        /// ReasonNoId.
        /// </summary>
        private void repositoryItemButtonEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (gridView2.FocusedRowHandle >= 0)
                {
                    var cr = gridView2.GetFocusedRow() as CrsCitizenshipFlEdit;
                    if (cr != null)
                    {
                        if (gridView2.FocusedColumn != null)
                        {
                            string fn = gridView2.FocusedColumn.FieldName;
                            switch (fn)
                            {
                                case "CitizenShipText":
                                case "CitizenShip":
                                    cr.CitizenShipText = null;
                                    cr.CitizenShip = null;
                                    break;

                                case "ReasonNoIdText":
                                case "ReasonNoIdCode":
                                    cr.ReasonNoIdText = null;
                                    cr.ReasonNoIdCode = null;
                                    break;

                                case "ReasonNoIdDesc":
                                    cr.ReasonNoIdDesc = null;
                                    break;

                                case "Id":
                                    cr.Id = null;
                                    break;

                                case "IdType":
                                    cr.IdType = null;
                                    break;                               
                            }
                            gridView2.PostEditor();
                            gridView2.UpdateCurrentRow();
                        }
                    }
                }
            }
        }
  
        /// <summary>
        /// Mirror of the gridView2 handler for CrsCitizenshipUlEdit rows in gridView3, with the
        /// same five field groups; a change to one handler usually needs the same change in the
        /// other.
        /// </summary>
        private void repositoryItemButtonEdit2_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                if (gridView3.FocusedRowHandle >= 0)
                {
                    var cr = gridView3.GetFocusedRow() as CrsCitizenshipUlEdit;
                    if (cr != null)
                    {
                        if (gridView3.FocusedColumn != null)
                        {
                            string fn = gridView3.FocusedColumn.FieldName;
                            switch (fn)
                            {
                                case "CitizenShipText":
                                case "CitizenShip":
                                    cr.CitizenShipText = null;
                                    cr.CitizenShip = null;
                                    break;

                                case "ReasonNoIdText":
                                case "ReasonNoIdCode":
                                    cr.ReasonNoIdText = null;
                                    cr.ReasonNoIdCode = null;
                                    break;

                                case "ReasonNoIdDesc":
                                    cr.ReasonNoIdDesc = null;
                                    break;

                                case "Id":
                                    cr.Id = null;
                                    break;

                                case "IdType":
                                    cr.IdType = null;
                                    break;                               
                            }
                            gridView3.PostEditor();
                            gridView3.UpdateCurrentRow();
                        }
                    }
                }
            }
        }

        /// <summary>
        /// A double-click in the button edit acts like a click on its first button, so the button's
        /// action runs without aiming at the glyph.
        /// </summary>
        private void repositoryItemButtonEdit3_DoubleClick(object sender, EventArgs e)
        {
            var item = (DevExpress.XtraEditors.ButtonEdit)sender;
            item.PerformClick(item.Properties.Buttons[0]);
        }

        /// <summary>
        /// SavePrev writes the focused account's edits back before the form returns. Retry is the
        /// same result the Yes answer of the cancel prompt produces.
        /// </summary>
        private void sbOk_Click(object sender, EventArgs e)
        {
            if (gridView1.FocusedRowHandle >= 0)
            {
                SavePrev(gridView1.FocusedRowHandle);
            }           
            DialogResult = DialogResult.Retry;
        }

        private void sbCancel_Click(object sender, EventArgs e)
        {
            // Three-way prompt asking whether to accept the changes and rebuild the XML file. No
            // returns Cancel and drops the edits. Yes saves the focused row and returns Retry,
            // like OK. Cancel leaves DialogResult unchanged.
            var res = MessageBox.Show("Вы хотите принять изменения и переформировать XML-файл?", 
                "Конвертер в XML-файл: Правка счетов с ошибками по контрольным соотношениям", MessageBoxButtons.YesNoCancel);
            if (res == DialogResult.No)
            {
                DialogResult = DialogResult.Cancel;
                return;
            }
            if (res == DialogResult.Yes)
            {
                if (gridView1.FocusedRowHandle >= 0)
                {
                    SavePrev(gridView1.FocusedRowHandle);
                }               
                DialogResult = DialogResult.Retry;
            }
        }

        /// <summary>
        /// The current FlNameLat is passed by ref and copied back only when GetPattern returns
        /// true, so a false result leaves the value as it was. "Name_FL" and the report id of _rp
        /// are the other inputs.
        /// </summary>
        private void buttonEdit16_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string name = _oneAccount.FlNameLat;
            if(GetPattern("Name_FL", _rp.ReportId, ref name))
            {
                _oneAccount.FlNameLat = name;
            }            
        }

        /// <summary>
        /// Delete clears FlNameLat directly on the account object, without going through
        /// GetPattern.
        /// </summary>
        private void buttonEdit16_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.FlNameLat = null;
            }
        }
            
        /// <summary>
        /// Same flow as the FlNameLat button, using key "NameFL_Cyr" and the FlNameCyr property.
        /// </summary>
        private void buttonEdit17_ButtonClick(object sender, ButtonPressedEventArgs e)
        {
            string name = _oneAccount.FlNameCyr;
            if (GetPattern("NameFL_Cyr", _rp.ReportId, ref name))
            {
                _oneAccount.FlNameCyr = name;
            }   
        }

        private void buttonEdit17_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Delete)
            {
                _oneAccount.FlNameCyr = null;
            }
        }

        /// <summary>
        /// Turns on mouse-wheel scrolling for xtraScrollableControl1 through ScrollHelper when the
        /// form loads.
        /// </summary>
        private void CrsErrorAccount_Load(object sender, EventArgs e)
        {
            new ScrollHelper(xtraScrollableControl1).EnableScrollOnMouseWheel();
        }

        /// <summary>
        /// Cancelling ShowingEditor stops any in-place editor from opening on a column flagged
        /// ReadOnly. The view comes from sender, so every grid view wired to this handler gets the
        /// rule.
        /// </summary>
        private void gridView2_ShowingEditor(object sender, CancelEventArgs e)
        {
            var view = sender as GridView;
            if (view != null)
            {
                GridColumn col = view.FocusedColumn;
                if (col != null && col.ReadOnly)
                {
                    e.Cancel = true;
                }
            }
        }

        /// <summary>
        /// With no accounts it only shows a message. Otherwise the focused account is saved first,
        /// so the verifier sees the latest edits.
        /// </summary>
        private void sbVerifiToKS_Click(object sender, EventArgs e)
        {            
            if (_list.Count == 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Счета для проверки отсутствуют.",
                    "Конвертер в XML-файл: Правка счетов с ошибками по контрольным соотношениям", MessageBoxButtons.OK);
                return;
            }

            if (gridView1.FocusedRowHandle >= 0)
            {
                SavePrev(gridView1.FocusedRowHandle);
            }

            // The verifier gets the same _dict that DeleteAccount marks with "del", so deletions
            // made on this form are present in what it receives.
            CrsConverterF8Process ver = new CrsConverterF8Process(_rp, _dict);
            // ProgressManager.Execute supplies the progress argument x. Verify then runs through
            // Invoke on the open form named "MainForm", that is, on that form's UI thread, and
            // gets x.
            ProgressManager.Execute(x =>
            {
                System.Windows.Forms.Form mainForm = System.Windows.Forms.Application.OpenForms["MainForm"];

                mainForm.Invoke(
                    new Action(
                        () =>
                            {
                                ver.Verify(x);                                                                
                            }));
            }, "Проверка по контрольным соотношениям", null, false);
            
            // After verification the account grid re-reads _list, and Bind(-1) rebinds the detail
            // editors, the same call DeleteAccount makes after removing an account.
            gridView1.RefreshData();
            Bind(-1);
        }

        /// <summary>
        /// For row menus, the grid's default items are removed. "Удалить счёт" (delete account) is
        /// added only when the click hits a row or cell inside the data area, a data row is focused
        /// and _list is not empty.
        /// </summary>
        private void gridView1_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            var view = sender as GridView;
            if (view != null && !view.IsFocusedView)
            {
                view.Focus();
            }
            if (e.MenuType == GridMenuType.Row)
            {
                e.Menu.Items.Clear();

                if (e.HitInfo.HitTest == GridHitTest.Row || e.HitInfo.HitTest == GridHitTest.RowCell)
                {
                    // A click to the right of the cells is excluded. For example, with
                    // DataBounds.X = 0 and Width = 500, a click at X = 520 gives no delete item,
                    // while X = 300 does.
                    if (!(e.HitInfo.RowInfo != null && e.Point.X > e.HitInfo.RowInfo.DataBounds.X + e.HitInfo.RowInfo.DataBounds.Width) &&
                        view.FocusedRowHandle >= 0)
                    {
                        if (view.FocusedRowHandle >= 0 && _list.Count > 0)
                        {
                            string caption = "Удалить счёт";
                            e.Menu.Items.Add(new DXMenuItem(caption, (o, args) => DeleteAccount(), ImageResourceCache.Default.GetImage("images/edit/delete_16x16.png")) { Shortcut = Shortcut.CtrlD });
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Corrected documents, with CorrectionNumber &gt; 0, refuse deletion with a message saying
        /// changes go into the Excel file. Otherwise, after confirmation, the sheet is marked
        /// deleted in _dict and removed from _list, the grid is rebound, and focus is clamped.
        /// </summary>
        private void DeleteAccount()
        {
            if (_rp.CorrectionNumber > 0)
            {
                DevExpress.XtraEditors.XtraMessageBox.Show("Операция удаления листа для уточненного документа недоступна. " + Environment.NewLine +
                    "Изменения вносятся в Excel-файл.", "Конвертер в XML-файл: Правка счетов с ошибками по контрольным соотношениям", MessageBoxButtons.OK);
                return;
            }
            int focusedRowHandle = gridView1.FocusedRowHandle;
            if (focusedRowHandle >= 0)
            {
                if (DevExpress.XtraEditors.XtraMessageBox.Show(@"Удалить счет - " + gridView1.GetFocusedRowCellValue("NameSheet") + "?",
                    "Конвертер в XML-файл: Правка счетов с ошибками по контрольным соотношениям", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // NumSheet of the focused row is the key into _dict, so an entry for that
                    // sheet number must already exist there.
                    int num = Convert.ToInt32(gridView1.GetFocusedRowCellValue("NumSheet"));
                    _dict[num]["del"] = "del";
                    // GetDataSourceRowIndex turns the visual row handle into the list index. The
                    // two differ once the grid is sorted or filtered, so removing by handle could
                    // delete the wrong account.
                    _list.RemoveAt(gridView1.GetDataSourceRowIndex(focusedRowHandle));
                    crsErrorOneSheetList.DataSource = _list;
                    gridView1.RefreshData();
                    if (_list.Count >= 0)
                    {
                        // Focus stays at the same position or moves to the new last row. With
                        // three accounts and handle 2 deleted, Count becomes 2 and focus goes to
                        // Min(2, 1) = 1. Deleting the only account gives Min(0, -1) = -1, so no
                        // row is focused.
                        gridView1.FocusedRowHandle = Math.Min(focusedRowHandle, _list.Count - 1);
                    }
                    Bind(-1);
                }
            }
        }

        /// <summary>
        /// After confirmation, removes the focused row from the collection selected by i: 1 is
        /// CitizenShipFl, 2 is CitizenShipUl, 3 is Address and 4 is ControlPersons. The matching
        /// binding source is then reassigned. Any other i matches no case, and only focus and
        /// refresh run.
        /// </summary>
        private void DeleteRecord(int i, string nam, GridView view)
        {
            if (DevExpress.XtraEditors.XtraMessageBox.Show("Удалить выбранную информацию " + nam + "?",
                "Конвертер в XML-файл: Правка счетов с ошибками по контрольным соотношениям", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
            {
                int focusedRowHandle = view.FocusedRowHandle;
                switch (i)
                {
                    case 1:
                        // The data-source index is used instead of the handle so the right item is
                        // removed when the view is sorted or filtered.
                        _oneAccount.CitizenShipFl.RemoveAt(view.GetDataSourceRowIndex(focusedRowHandle));
                        citizenShipFlBindingSource.DataSource = _oneAccount.CitizenShipFl;
                        break;
                    case 2:
                        _oneAccount.CitizenShipUl.RemoveAt(view.GetDataSourceRowIndex(focusedRowHandle));
                        citizenshipUlBindingSource.DataSource = _oneAccount.CitizenShipUl;
                        break;
                    case 3:
                        _oneAccount.Address.RemoveAt(view.GetDataSourceRowIndex(focusedRowHandle));
                        addressBindingSource.DataSource = _oneAccount.Address;
                        break;
                    case 4:
                        _oneAccount.ControlPersons.RemoveAt(view.GetDataSourceRowIndex(focusedRowHandle));
                        controlPersonBindingSource.DataSource = _oneAccount.ControlPersons;
                        break;                    
                }
                if (view.RowCount >= 0)
                {
                    // Clamps focus to the last remaining row. With two rows and handle 1 removed,
                    // focus becomes Min(1, 0) = 0.
                    view.FocusedRowHandle = Math.Min(focusedRowHandle, view.RowCount - 1);
                }
                view.RefreshData();
            }
        }

        /// <summary>
        /// Appends a new child object to the collection picked by i, using the same 1 to 4 mapping
        /// as DeleteRecord, and reassigns the matching binding source. Focus then moves to the last
        /// row.
        /// </summary>
        private void AddRecord(int i, string nam, GridView view)
        {            
            switch (i)
            {
                case 1:
                    // Csla.DataPortal.CreateChild builds the child through CSLA's child-creation
                    // path, so the type's own child-create logic runs instead of a plain
                    // constructor.
                    DrasaVex.Domain.CrsDocument.Edit.CrsCitizenshipFlEdit cFl = Csla.DataPortal.CreateChild<CrsCitizenshipFlEdit>();
                    _oneAccount.CitizenShipFl.Add(cFl);
                    citizenShipFlBindingSource.DataSource = _oneAccount.CitizenShipFl;
                    break;

                case 2:
                    DrasaVex.Domain.CrsDocument.Edit.CrsCitizenshipUlEdit cUl = Csla.DataPortal.CreateChild<CrsCitizenshipUlEdit>();
                    _oneAccount.CitizenShipUl.Add(cUl);
                    citizenshipUlBindingSource.DataSource = _oneAccount.CitizenShipUl;
                    break;

                case 3:
                    DrasaVex.Domain.CrsDocument.Edit.CrsAddressEdit addr = Csla.DataPortal.CreateChild<CrsAddressEdit>();
                    _oneAccount.Address.Add(addr);
                    addressBindingSource.DataSource = _oneAccount.Address;
                    break;

                case 4:
                    DrasaVex.Domain.CrsDocument.Edit.CrsControlPersonEdit prs = Csla.DataPortal.CreateChild<CrsControlPersonEdit>();
                    _oneAccount.ControlPersons.Add(prs);
                    controlPersonBindingSource.DataSource = _oneAccount.ControlPersons;
                    break;                
            }
            // Add appends at the end of the collection, so the last row handle is focused and the
            // user lands on the new record.
            view.FocusedRowHandle = view.RowCount - 1;           
            view.RefreshData();            
        }

        /// <summary>
        /// Shared menu handler for gridView2 to gridView5. It maps the view name to the code i used
        /// by AddRecord and DeleteRecord and to a text fragment for the captions. A view with any
        /// other name keeps i = -1, and its menu actions then match no case.
        /// </summary>
        private void gridView_PopupMenuShowing(object sender, PopupMenuShowingEventArgs e)     
        {            
            var view = sender as GridView;
            if (view != null && !view.IsFocusedView)
            {
                view.Focus();
            }
            int i = -1;
            string nam = "";
            switch (view.Name)
            {
                case "gridView2":
                    i = 1;
                    nam = "о юрисдикции ФЛ";
                    break;
                case "gridView3":
                    i = 2;
                    nam = "о юрисдикции ЮЛ";
                    break;
                case "gridView4":
                    i = 3;
                    nam = "об адресе";
                    break;
                case "gridView5":
                    i = 4;
                    nam = "о контролирующем лице";
                    break;                
            }
            // When the grid supplies no menu for the clicked area, a GridViewMenu is created so
            // the add item can still appear. Otherwise the default items are removed first.
            if (e.Menu == null)
                e.Menu = new GridViewMenu(view);
            else
                e.Menu.Items.Clear();

                // The add item is offered wherever the menu opens, including empty space below the
                // rows, so records can be added to an empty grid.
                e.Menu.Items.Add(new DXMenuItem("Добавить информацию " + nam, (o, args) => AddRecord(i, nam, view), ImageResourceCache.Default.GetImage("images/reports/addfooter_16x16.png")));

                // The delete item appears only for a click on a row or cell while a data row is
                // focused and the view has rows.
                if (e.MenuType == GridMenuType.Row)
                {
                    if (e.HitInfo.HitTest == GridHitTest.Row || e.HitInfo.HitTest == GridHitTest.RowCell)
                    {
                        if (view.FocusedRowHandle >= 0 && view.RowCount > 0)
                        {
                            string caption = "Удалить информацию " + nam;
                            e.Menu.Items.Add(new DXMenuItem(caption, (o, args) => DeleteRecord(i, nam, view), ImageResourceCache.Default.GetImage("images/edit/delete_16x16.png")));
                        }
                    }
                }                                                                       
        }

        /// <summary>
        /// Keeps the verify button horizontally centered on the form. A form width of 800 and a
        /// button width of 120 give Left = 400 - 60 = 340.
        /// </summary>
        private void CrsErrorAccount_Resize(object sender, EventArgs e)
        {
            sbVerifiToKS.Left = Size.Width/2 - sbVerifiToKS.Size.Width/2;
        }

        /// <summary>
        /// The components container is released only when disposing is true, meaning a call through
        /// Dispose and not finalization. The base form then releases its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
