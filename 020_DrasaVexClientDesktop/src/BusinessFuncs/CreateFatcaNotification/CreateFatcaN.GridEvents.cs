/*
 * Builds display strings from comma- or slash-separated name and address data, and handles the
 * licence and contact grids on a WinForms wizard form. Right-click menus, in-editor menus and the
 * Delete key add, remove or clear rows in the shared _lics and _contacts lists that back gcLic and
 * gcContact. GroupAccount walks the report's account sheets, uses MakeContext to compute a
 * grouping key for each account, and fills _accountDict with account groups and their
 * de-duplicated founders. Two button handlers open the officials dictionary dialog: one fills the
 * signer fields and _doc, the other adds a contact row.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Xml.Linq;
using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Unity;
using DrasaVex.Client.Main.Controller.Bindings;
using DrasaVex.Client.Main.Controller.Calculate.Context;
using DrasaVex.Client.Main.Controller.Calculate.Dynamic;
using DrasaVex.Client.Main.Module.Interface.SelectFromBDDictionary;
using DrasaVex.Client.UserInterface;
using DrasaVex.Domain.CrsDocument.GroupCreationNotice;
using DrasaVex.Domain.NavigatorReportSlot.Info;
using Csla;
using DrasaVex.Domain.Address.Info;
using DrasaVex.Domain.Util;

namespace DrasaVex.Client.Desktop.BusinessFuncs.CreateFatcaNotification
{
    public partial class CreateFatcaN : XtraForm
    {
        /// <summary>
        /// Joins parts 9, 3 and 5 (one-based) of a comma-separated string with "·". The list is
        /// padded to nine entries, so short input yields blanks instead of an index error: "A,B,C"
        /// gives "·C·", and "a,b,c,d,e,f,g,h,i" gives "i·c·e".
        /// </summary>
        private string Fio(string fio)
        {
            if (string.IsNullOrWhiteSpace(fio))
                return "";
            // Split keeps empty entries, so the positions of later parts do not shift when an
            // earlier part is blank.
            List<string> fioAr = fio.Split(',').ToList();
            while (fioAr.Count < 9)
                fioAr.Add("");
            List<short> indexes = new List<short>();
            indexes.AddRange(new List<short>() { 9, 3, 5 });
            string res = "";
            foreach (short index in indexes)
            {
                res += fioAr[index - 1];
                // The separator is skipped only for the last index. This works because the three
                // indexes are distinct.
                if (index != indexes.LastOrDefault())
                    res += "·";
            }
            return res;
        }

        /// <summary>
        /// Joins the first three comma-separated parts with "·". Missing parts are padded as
        /// blanks, so "A,B" gives "A·B·".
        /// </summary>
        private string Fio2(string fio)
        {
            if (string.IsNullOrWhiteSpace(fio))
                return "";
            List<string> fioAr = fio.Split(',').ToList();
            while (fioAr.Count < 3)
                fioAr.Add("");
            List<short> indexes = new List<short>();
            indexes.AddRange(new List<short>() { 1, 2, 3 });
            string res = "";
            foreach (short index in indexes)
            {
                res += fioAr[index - 1];
                if (index != indexes.LastOrDefault())
                    res += "·";
            }
            return res;
        }

        /// <summary>
        /// Produces a fixed seven-field comma list. Null members concatenate as empty text, so
        /// every comma is always present. SubjectFullName is used unless it is null, in which case
        /// SubjectName is used.
        /// </summary>
        private string Address(AddressInfo addr)
        {
            if (addr == null)
                return "";
            return addr.ZipCode + "," + (addr.SubjectFullName ?? addr.SubjectName) + "," + addr.Area + "," +
                   addr.City + "," + addr.Street + "," + addr.Building + "," + addr.Apartment;
        }

        /// <summary>
        /// Reorders the parts of a delimited address according to type and joins them with
        /// newDelim. With type 2, "a/b/c/d/e/f/g" gives "g,f,e,b,a,c". Any type other than 1, 2 or
        /// 3 leaves the index list empty and returns "".
        /// </summary>
        private string Address(string addr, short type, string oldDelim = "/", string newDelim = ",")
        {
            if (string.IsNullOrWhiteSpace(addr))
                return "";
            // Only the first character of oldDelim is used as the separator.
            List<string> addrList = addr.Split(oldDelim[0]).ToList();
            // Padding to nine entries keeps every index used below (up to 9) in range.
            while (addrList.Count < 9)
                addrList.Add("");
            List<short> indexes = new List<short>();
            if (type == 2)
                indexes.AddRange(new List<short>() { 7, 6, 5, 2, 1, 3 });
            else if (type == 1)
                indexes.AddRange(new List<short>() { 7, 9, 5, 8, 1, 2, 3 });
            else if (type == 3)
                indexes.AddRange(new List<short>() { 2, 1, 3, 6, 8, 9, 7 });
            string res = "";
            foreach (short index in indexes)
            {
                res += addrList[index - 1];
                if (index != indexes.LastOrDefault())
                    res += newDelim;
            }
            return res;
        }

        #region OrganDirectory

        private void gvLic_CustomDrawColumnHeader(object sender, DevExpress.XtraGrid.Views.Grid.ColumnHeaderCustomDrawEventArgs e)
        {
            // Lets the header appearance colours set on the view take effect when headers are
            // drawn.
            e.Info.AllowColoring = true;
        }
        private void gvPopup_RowClick(object sender, RowClickEventArgs e)
        {
            // Copies the picked popup entry's name and code into the focused licence row. The row
            // handle is used directly as the index into _lics.
            ListRef focRow = gvPopup.GetFocusedRow() as ListRef;
            if (gvLic.FocusedRowHandle >= 0 && gvLic.FocusedRowHandle < gvLic.RowCount)
            {
                // The bounds check keeps new-item or group row handles (which are negative) and
                // stale handles from indexing _lics.
                _lics[gvLic.FocusedRowHandle].LicType = focRow.Name;
                _lics[gvLic.FocusedRowHandle].LicTypeCode = focRow.Code;
                gvLic.RefreshRow(gvLic.FocusedRowHandle);
            }
        }

        /// <summary>
        /// i selects the target list: 1 is licences and 2 is contacts. Other values only refocus
        /// and refresh the view.
        /// </summary>
        private void AddRecord(int i, GridView view)
        {
            switch (i)
            {
                case 1:
                    {
                        var noticeLicEdit= Csla.DataPortal.CreateChild<NoticeLicEdit>();
                        // Sets the licence date explicitly to null so the new row starts with no
                        // date.
                        noticeLicEdit.LicDate=null;
                        _lics.Add(noticeLicEdit);
                        // Re-assigning the same list as DataSource makes the grid pick up the
                        // appended item.
                        gcLic.DataSource = _lics;
                        break;
                    }
                case 2:
                    {
                        NoticeContactEdit record = Csla.DataPortal.CreateChild<NoticeContactEdit>();
                        _contacts.Add(record);
                        gcContact.DataSource = _contacts;
                        break;
                    }
            }
            // Focuses the appended row, which is last in the list.
            view.FocusedRowHandle = view.RowCount - 1;
            view.RefreshData();
        }

        /// <summary>
        /// Removes the list item at the focused row handle. Callers offer this only when
        /// FocusedRowHandle is at least 0.
        /// </summary>
        private void DeleteRecord(int i, GridView view)
        {
            var index = view.FocusedRowHandle;
            switch (i)
            {
                case 1:
                    _lics.RemoveAt(index);
                    gcLic.DataSource = _lics;
                    break;
                case 2:
                    _contacts.RemoveAt(index);
                    gcContact.DataSource = _contacts;
                    break;
            }
            // Clamps focus to the new last row. For example, deleting index 2 of three rows leaves
            // two rows, so focus moves to 1.
            if (view.RowCount >= 0)
                view.FocusedRowHandle = Math.Min(index, view.RowCount - 1);
            view.RefreshData();
        }

        /// <summary>
        /// Shared right-click handler for both grids: the view name picks the target list (i) and
        /// the menu caption suffix (tag). The lambdas capture i and view, so the chosen menu item
        /// acts on the grid that was clicked.
        /// </summary>
        private void gvLic_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Right)
            {
                GridView view = sender as GridView;
                if (view != null && !view.IsFocusedView)
                    view.Focus();

                int i = -1;
                string tag = "";
                switch (view.Name)
                {
                    case "gvLic":
                        i = 1;
                        tag = "о лицензии";
                        break;
                    case "gvContact":
                        i = 2;
                        tag = "о контактах";
                        break;
                }

                GridViewMenu rowMenu = null; // приведение от GridViewMenu к BaseMenu запрещено
                GridHitInfo hitInfo = view.CalcHitInfo(new Point(e.X, e.Y));

                rowMenu = new GridViewMenu(view);
                // Add is always offered, even when the click is not on a row.
                rowMenu.Items.Add(new DXMenuItem("Добавить информацию " + tag, (o, args) => AddRecord(i, view), DevExpress.Images.ImageResourceCache.Default.GetImage("images/reports/addfooter_16x16.png")));

                if (hitInfo.HitTest == GridHitTest.Column || hitInfo.HitTest == GridHitTest.RowIndicator)
                {
                    // Offers Delete only when the click lies left of the row's data area's right
                    // edge, or when there is no row info.
                    if ((hitInfo.RowInfo != null && e.X <= hitInfo.RowInfo.DataBounds.X + hitInfo.RowInfo.DataBounds.Width) || hitInfo.RowInfo == null)
                    {
                        if (hitInfo.RowHandle >= 0)
                        {
                            if (hitInfo.HitTest == GridHitTest.Column || hitInfo.HitTest == GridHitTest.RowIndicator)
                            {
                                // Delete also needs a valid focused row, because DeleteRecord
                                // removes by the focused handle and not by the clicked one.
                                if (view.FocusedRowHandle >= 0 && view.RowCount > 0)
                                {
                                    var menuitemName = "Удалить информацию " + tag;
                                    rowMenu.Items.Add(new DXMenuItem(menuitemName, (o, args) => DeleteRecord(i, view), DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/delete_16x16.png")));
                                }
                            }
                        }
                    }
                }
                if (rowMenu.Items.Any())
                    rowMenu.Show(hitInfo.HitPoint);
            }
        }

        private void gvLic_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete in the licence-type columns clears both the name and the code together, so
            // they never disagree.
            if (e.KeyCode == Keys.Delete && gvLic.FocusedRowHandle >= 0)
            {
                NoticeLicEdit currentItem = gvLic.GetFocusedRow() as NoticeLicEdit;
                if (currentItem != null && gvLic.FocusedColumn != null)
                    if (gvLic.FocusedColumn.FieldName == "LicType" || gvLic.FocusedColumn.FieldName == "LicTypeCode")
                    {
                        currentItem.LicType = null;
                        currentItem.LicTypeCode = null;
                        // PostEditor pushes any open editor value before UpdateCurrentRow commits
                        // the row. Without it, the editor could write the old text back.
                        gvLic.PostEditor();
                        gvLic.UpdateCurrentRow();
                    }
            }
        }

        /// <summary>
        /// Both licence editors replace their built-in context menu with the grid's Add and Delete
        /// items.
        /// </summary>
        private void repositoryItemTextEdit1_BeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            GetMenu(gvLic, e.Menu);
        }

        private void repositoryItemDateEdit1_BeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            GetMenu(gvLic, e.Menu);
        }

        /// <summary>
        /// Mirrors the grid right-click menu inside an in-place editor. Unlike gvLic_MouseUp,
        /// Delete depends only on a valid focused row.
        /// </summary>
        private void GetMenu(GridView view, DevExpress.Utils.Menu.DXPopupMenu e)
        {
            if (view != null && !view.IsFocusedView)
                view.Focus();

            int i = -1;
            string tag = "";
            switch (view.Name)
            {
                case "gvLic":
                    i = 1;
                    tag = "о лицензии";
                    break;
                case "gvContact":
                    i = 2;
                    tag = "о контактах";
                    break;
            }

            // Clearing first removes the editor's default items, so only the two record commands
            // remain.
            e.Items.Clear();
            e.Items.Add(new DXMenuItem("Добавить информацию " + tag, (o, args) => AddRecord(i, view), DevExpress.Images.ImageResourceCache.Default.GetImage("images/reports/addfooter_16x16.png")));
            if (view.FocusedRowHandle >= 0 && view.RowCount > 0)
            {
                var menuitemName = "Удалить информацию " + tag;
                e.Items.Add(new DXMenuItem(menuitemName, (o, args) => DeleteRecord(i, view), DevExpress.Images.ImageResourceCache.Default.GetImage("images/edit/delete_16x16.png")));
            }
        }

        private void repositoryItemTextEdit2_BeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            GetMenu(gvContact, e.Menu);
        }

        private void comboBoxEdit1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter or Down moves focus to the next control by simulating Tab.
            if (e.KeyCode == Keys.Enter || e.KeyCode == Keys.Down)
                SendKeys.Send("{TAB}");
        }

        #endregion

        private void wizardControl1_CustomizeCommandButtons(object sender, DevExpress.XtraWizard.CustomizeCommandButtonsEventArgs e)
        {
            DevExpress.XtraWizard.WizardControl wizard = sender as DevExpress.XtraWizard.WizardControl;
            // Hides Cancel on the completion page and shows it on every other page.
            if (wizard.SelectedPage == completionWizardPage1)
            {
                e.CancelButton.Visible = false;
            }
            else
                e.CancelButton.Visible = true;
        }

        /// <summary>
        /// Groups the report's flagged accounts by the key from MakeContext. Accounts with equal
        /// keys share one AccountGroup, and each group's type comes from the first account that
        /// created it. Accounts for which MakeContext finds no case all get key "" and type 0, so
        /// they fall into one shared group.
        /// </summary>
        private void GroupAccount()
        {
            List<int> accounts = _dc.GetListElement(_reportId, "010000000000"); //список открытых счетов
            // Keeps only accounts whose "010009900002" cell equals "1".
            if (accounts != null)
                    accounts =
                        accounts.Where(ll => _bk.GetValue2("010009900002", ll) == "1"
                        ).ToList();
            if (accounts != null && accounts.Any())
            {
                foreach (int acc in accounts)
                {
                    // Accounts with an empty sheet are skipped and never enter _accountDict.
                    if (!_bk.IsEmptySheet("010000000000", acc))
                        if (_bk.GetValue2("010009900002", acc) == "1")
                        {
                            short type = 0;
                            //формирование ключа контекста
                            string key = MakeContext(acc, out type);
                            //группирование счетов по контекстам
                            AccountGroup accG = null;
                            if (_accountDict.TryGetValue(key, out accG))
                            {
                                accG.AccountList.Add(acc);
                            }
                            else
                            {
                                accG = new AccountGroup()
                                {
                                    TaxPayerType = type,
                                    TaxPayerContext = key,
                                    AccountList = new List<int>() { acc }
                                };
                                _accountDict[key] = accG;
                            }
                            //список учредителей
                            List<int> founder = _dc.GetListElement(_reportId, "010000000000", "0100016", acc.ToString());
                            if (founder != null)
                            {
                                foreach (int fo in founder)
                                {
                                    // Individuals are stored with type 1 under the name built by
                                    // Fio, and organisations with type 2 under the raw cell value.
                                    // Founders of any other kind are ignored.
                                    if (_bk.GetValue2("010001600001", acc, fo) == "Individual")
                                    {
                                        string fio = Fio(_bk.GetValue2("010001600003", acc, fo));
                                        short fio_type = 1;
                                        // De-duplication is by name across the whole group, so a
                                        // founder repeated on several accounts keeps only the
                                        // first account and element indexes.
                                        if (!accG.FounderList.Select(s => s.Item1).Contains(fio))
                                            accG.FounderList.Add(new Tuple<string, short, int, int>(fio, fio_type, acc, fo));
                                    }
                                    else if (_bk.GetValue2("010001600001", acc, fo) == "Organisation")
                                    {
                                        string org = _bk.GetValue2("010001600002", acc, fo);
                                        short org_type = 2;
                                        if (!accG.FounderList.Select(s => s.Item1).Contains(org))
                                            accG.FounderList.Add(new Tuple<string, short, int, int>(org, org_type, acc, fo));
                                    }
                                }
                            }
                        }
                }
            }
        }

        /// <summary>
        /// Returns the grouping key and sets type to 1 or 2. It returns "" with type 0 when neither
        /// case applies.
        /// </summary>
        private string MakeContext(int numAcc, out short type)
        {
            string key = "";
            type = 0;

            bool isRozn = false;
            // isRozn is set only when some "010001200004" entry equals "RU" and the cell on the
            // same row under "010001200002" starts with "9909".
            Dictionary<string, string> acctaxrezs = _bk.GetValues("010001200004", numAcc);
            if (acctaxrezs.Any())
            {
                KeyValuePair<string, string> usAcctaxrez = acctaxrezs.FirstOrDefault(f => f.Value == "RU");
                if (!string.IsNullOrWhiteSpace(usAcctaxrez.Value))
                {
                    string rnnUsAcctaxrez = _bk.GetValue(CellKey.ConvertCellNumber("010001200002", usAcctaxrez.Key, -1, -1));
                    if (!string.IsNullOrWhiteSpace(rnnUsAcctaxrez))
                        isRozn = rnnUsAcctaxrez.StartsWith("9909");
                }
            }

            // && binds tighter than ||, so the condition reads as: (Organisation and (no "RU" in
            // "010001300003" or isRozn)) or Individual.
            if (_bk.GetValue2("010000500003", numAcc) == "Organisation" &&
                (!_bk.GetValues("010001300003", numAcc).Values.Contains("RU") || isRozn) || _bk.GetValue2("010000500003", numAcc) == "Individual")
            {
                type = 1;
                // Parts are joined with "_". An individual gets four parts (for example
                // "X_Y_Z_W"), while an organisation gets three ("X_Y_W").
                key =
                _bk.GetValue2("010000700002", numAcc) + "_" +
                _bk.GetValue2("010000600002", numAcc) + "_" +
                (_bk.GetValue2("010000500003", numAcc) == "Individual" ? _bk.GetValue2("01nn06700002", numAcc) + "_" : "") +
                _bk.GetValue2("010006800002", numAcc);
            }
            else if (_bk.GetValue2("010000500003", numAcc) == "Organisation")
            {
                // An organisation reaches this branch only when "010001300003" contains "RU" and
                // isRozn is false.
                if (_bk.GetValues("010001300003", numAcc).Values.Contains("RU") || !isRozn)
                {
                    // Type 2 also needs a non-blank "010001600012". Without it, the key stays ""
                    // and the type stays 0.
                    if (!string.IsNullOrWhiteSpace(_bk.GetValue2("010001600012", numAcc)))
                    {
                        type = 2;
                        // The type 2 key uses only two parts, for example "Y_W".
                        key =
                                        _bk.GetValue2("010000600002", numAcc) + "_" +
                                        _bk.GetValue2("010006800002", numAcc);
                    }
                }
            }
            return key;
        }

        private void sbChoice_Click(object sender, EventArgs e)
        {
            // Resolves the dictionary dialog from the Unity container. The officials list is
            // filtered by the SubjectId of the current taxpayer, which is fetched through the CSLA
            // data portal.
            ISelectFromBdDictionaryService service = _container.Resolve<ISelectFromBdDictionaryService>();
            SelectFromBdDictionaryServiceResult result = service.ShowDialog(
                reportId: null,
                caption: "Должностные лица",
                dictName: "officials",
                columns: "Id,FullName,PositionName",
                parameters: DataPortal.Fetch<DrasaVex.Domain.TaxPayer.Info.TaxPayerInfo>(Slot.TaxPayerId).SubjectId.ToString(),
                val: null,
                lastKey: null,
                isInputNewValue: false);
            // A null result is taken as no selection, and then nothing on the form changes.
            if (result != null)
            {
                var empId = (result.Row as DrasaVex.Domain.Employee.Info.EmployeeInfo).Id.ToString();
                // Each field is looked up by employee id, section and attribute. The helper is
                // disposed once all lookups finish.
                using (B2CalculateCash bcalc = new B2CalculateCash())
                {
                    textEdit10.Text = bcalc.GetEmployeValue(empId, "POST", "POSTNAME");
                    textEdit13.Text = bcalc.GetEmployeValue(empId, "BASICDATA", "INN");
                    textEdit12.Text = bcalc.GetEmployeValue(empId, "BASICDATA", "SURNAME");
                    textEdit11.Text = bcalc.GetEmployeValue(empId, "BASICDATA", "THENAME");
                    textEdit17.Text = bcalc.GetEmployeValue(empId, "BASICDATA", "PATRONYMIC");
                    textEdit15.Text = bcalc.GetEmployeValue(empId, "POST", "TELEPHONE");
                    textEdit14.Text = bcalc.GetEmployeValue(empId, "POST", "EMAIL");
                    var isFormalBoss = bcalc.GetEmployeValue(empId, "CHECKS", "ISFORMALBOSS");
                    // A null ISFORMALBOSS is treated as not "1", so the second Sign wording is
                    // chosen.
                    _doc.Sign = (isFormalBoss ?? "") == "1" ? "Руководитель организации" : "Уполномоченный представитель организации";
                }
                _doc.EmpId = empId;
                _doc.Emp = (result.Row as DrasaVex.Domain.Employee.Info.EmployeeInfo).FullName;
            }
        }

        /// <summary>
        /// Same officials dialog as sbChoice_Click, called with positional arguments. The selection
        /// becomes a new contact row instead of filling the signer fields.
        /// </summary>
        private void simpleButton1_Click(object sender, EventArgs e)
        {
            ISelectFromBdDictionaryService service = _container.Resolve<ISelectFromBdDictionaryService>();
            SelectFromBdDictionaryServiceResult result = service.ShowDialog(null, "Должностные лица",
                                                                            "officials", "Id,FullName,PositionName",
                                                                            DataPortal.Fetch<DrasaVex.Domain.TaxPayer.Info.
                                                                                TaxPayerInfo>(Slot.TaxPayerId).
                                                                                SubjectId.ToString());
            if (result != null)
            {
                var empId = (result.Row as DrasaVex.Domain.Employee.Info.EmployeeInfo).Id.ToString();
                NoticeContactEdit record1 = Csla.DataPortal.CreateChild<NoticeContactEdit>();
                using (B2CalculateCash bcalc = new B2CalculateCash())
                {
                    record1.LastName = bcalc.GetEmployeValue(empId, "BASICDATA", "SURNAME");
                    record1.FirstName = bcalc.GetEmployeValue(empId, "BASICDATA", "THENAME");
                    record1.MiddleName = bcalc.GetEmployeValue(empId, "BASICDATA", "PATRONYMIC");
                    record1.Phone = bcalc.GetEmployeValue(empId, "POST", "TELEPHONE");
                    record1.Email = bcalc.GetEmployeValue(empId, "POST", "EMAIL");
                }
                // A duplicate is an exact, case-sensitive match of all three name parts. In that
                // case an error is shown and nothing is added.
                if (_contacts.Any(a => a.FirstName == record1.FirstName && a.LastName == record1.LastName && a.MiddleName == record1.MiddleName))
                {
                    OiDialogs.ErrorMsgBox("Контакт с такими ФИО уже есть в списке.", this.Text);
                    return;
                }
                else
                    _contacts.Add(record1);
                // Rebinds and refreshes so the grid shows the appended contact.
                gcContact.DataSource = _contacts;
                gcContact.RefreshDataSource();
            }
        }

        protected override void Dispose(bool disposing)
        {
            // Releases the designer-created components container before the base form disposes
            // itself.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
