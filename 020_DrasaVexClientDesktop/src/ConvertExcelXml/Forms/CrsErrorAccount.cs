/*
 * Lets the user step through the account data of several sheets one at a time, edit it, and get
 * the changed data back. The constructor deep-copies the incoming map of sheet number to
 * cell-key/value pairs. It builds one grid row per sheet, with a caption made from name and
 * account cells, then binds whichever sheet the grid has focused. On each focus change in the
 * sheet grid, SavePrev first writes the previously shown sheet editor back into the copy. Bind
 * then builds a fresh editor from the newly focused sheet's cells. Edits to the account or name
 * fields refresh the focused row's caption, and GetRezult returns the edited copy.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DrasaVex.Client.Main.Controller.Crs;
using DrasaVex.Client.Main.Controller.OverridedUIC;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Domain.CrsDocument.Edit;
using DrasaVex.Domain.Util;

#endregion

namespace DrasaVex.Client.Desktop.ConvertExcelXml.Forms
{
    /// <summary>
    /// CrsErrorAccount - форма для исправления ошибок в листах счетов
    /// </summary>
    public partial class CrsErrorAccount : XtraForm
    {
        /// <summary>
        /// Working copy of the sheets: sheet number mapped to cell key and cell value. It is filled
        /// once in the constructor, rewritten sheet by sheet in SavePrev and returned as is by
        /// GetRezult.
        /// </summary>
        private Dictionary<int, Dictionary<string, string>> _dict;
        /// <summary>
        /// Editor for the sheet currently shown. SavePrev serialises this object, so it must still
        /// hold the previously shown sheet at the moment SavePrev runs.
        /// </summary>
        private CrsSheetEdit _oneAccount;
        /// <summary>
        /// Grid rows, one per sheet, built by MakeCaption. DocumentOnPropertyChanged indexes it
        /// with the focused row handle.
        /// </summary>
        private List<CrsErrorOneAcc> _list;

        /// <summary>
        /// Built from the document id. ReportId initialises the reference data and each sheet's
        /// references, and CorrectionNumber decides IsUtoch in InitVisible.
        /// </summary>
        private ReportParams _rp;
        private B2StandardReport _rep;
        /// <summary>
        /// Reference-data helper, initialised once for the report and then attached to each new
        /// sheet editor in Bind.
        /// </summary>
        private CrsOthers _crsOthers;

        private System.ComponentModel.IContainer components;
        private DevExpress.XtraEditors.PanelControl panelControl1;
        private DevExpress.XtraEditors.PanelControl panelControl2;
        private DevExpress.XtraEditors.SplitterControl splitterControl1;
        private DevExpress.XtraGrid.GridControl gridControl1;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.PanelControl panelControl3;
        private DevExpress.XtraEditors.PanelControl panelControl4;
        private DevExpress.XtraEditors.SimpleButton sbOk;
        private DevExpress.XtraEditors.XtraScrollableControl xtraScrollableControl1;
        private DevExpress.XtraEditors.GroupControl gcAccount;
        private OiTextEdit textEdit12;
        private OiDateEdit dateEdit1;
        private OiTextEdit textEdit6;
        private OiTextEdit textEdit11;
        private OiTextEdit textEdit10;
        private OiTextEdit textEdit9;
        private OiTextEdit textEdit7;
        private OiTextEdit textEdit5;
        private OiTextEdit textEdit4;
        private OiTextEdit textEdit3;
        private OiTextEdit textEdit2;
        private OiTextEdit textEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl17;
        private OiButtonEdit buttonEdit9;
        private OiButtonEdit buttonEdit8;
        private OiButtonEdit buttonEdit7;
        private OiButtonEdit buttonEdit6;
        private OiButtonEdit buttonEdit4;
        private OiButtonEdit buttonEdit3;
        private OiButtonEdit buttonEdit2;
        private OiButtonEdit buttonEdit1;
        private DevExpress.XtraEditors.LabelControl labelControl12;
        private DevExpress.XtraEditors.LabelControl labelControl21;
        private DevExpress.XtraEditors.LabelControl labelControl22;
        private DevExpress.XtraEditors.LabelControl labelControl20;
        private DevExpress.XtraEditors.LabelControl labelControl19;
        private DevExpress.XtraEditors.LabelControl labelControl18;
        private DevExpress.XtraEditors.LabelControl labelControl16;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.LabelControl labelControl13;
        private DevExpress.XtraEditors.LabelControl labelControl11;
        private DevExpress.XtraEditors.LabelControl labelControl10;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl lRez;
        private OiTextEdit vCorrDocRefId;
        private OiTextEdit vDocRefId;
        private DevExpress.XtraEditors.LabelControl lCorrDocRefId;
        private DevExpress.XtraEditors.LabelControl lDocRefId;
        private OiButtonEdit beDel;
        private DevExpress.XtraEditors.LabelControl nameDel;
        private DevExpress.XtraEditors.PanelControl panelControl5;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private OiTextEdit textEdit8;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private OiTextEdit textEdit13;
        private DevExpress.XtraEditors.LabelControl labelControl7;
        private OiButtonEdit buttonEdit5;
        private OiButtonEdit buttonEdit10;
        private DevExpress.XtraEditors.GroupControl groupControl2;
        private DevExpress.XtraEditors.LabelControl labelControl23;
        private OiButtonEdit buttonEdit11;
        private OiTextEdit textEdit14;
        private OiTextEdit textEdit15;
        private OiButtonEdit buttonEdit12;
        private System.Windows.Forms.BindingSource crsErrorSheets;
        private System.Windows.Forms.BindingSource crsErrorOneSheetList;
        private DevExpress.XtraGrid.Columns.GridColumn colNumSheet;
        private DevExpress.XtraGrid.Columns.GridColumn colNameSheet;
        private OiTextEdit textEdit20;
        private OiTextEdit textEdit19;
        private OiTextEdit textEdit18;
        private OiTextEdit textEdit17;
        private OiTextEdit textEdit16;
        private DevExpress.XtraEditors.GroupControl groupControl5;
        private DevExpress.XtraEditors.GroupControl groupControl4;
        private DevExpress.XtraEditors.GroupControl groupControl3;
        private DevExpress.XtraEditors.GroupControl groupControl8;
        private DevExpress.XtraEditors.GroupControl groupControl7;
        private DevExpress.XtraEditors.GroupControl groupControl6;
        private DevExpress.XtraEditors.GroupControl groupControl9;
        private DevExpress.XtraGrid.GridControl gridControl2;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView2;
        private System.Windows.Forms.BindingSource citizenShipFlBindingSource;
        private DevExpress.XtraGrid.Columns.GridColumn colCitizenShipText;
        private DevExpress.XtraGrid.Columns.GridColumn colCitizenShip;
        private DevExpress.XtraGrid.Columns.GridColumn colId;
        private DevExpress.XtraGrid.Columns.GridColumn colReasonNoIdText;
        private DevExpress.XtraGrid.Columns.GridColumn colReasonNoIdDesc;
        private DevExpress.XtraGrid.Columns.GridColumn colReasonNoIdCode;
        private DevExpress.XtraGrid.GridControl gridControl3;
        private System.Windows.Forms.BindingSource citizenshipUlBindingSource;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn3;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn4;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn5;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn6;
        private OiTextEdit textEdit31;
        private OiTextEdit textEdit30;
        private OiTextEdit textEdit29;
        private OiTextEdit textEdit28;
        private OiTextEdit textEdit27;
        private OiTextEdit textEdit26;
        private OiTextEdit textEdit25;
        private OiTextEdit textEdit24;
        private OiTextEdit textEdit23;
        private OiButtonEdit buttonEdit15;
        private OiButtonEdit buttonEdit14;
        private OiTextEdit textEdit22;
        private OiButtonEdit buttonEdit13;
        private OiTextEdit textEdit21;
        private DevExpress.XtraEditors.LabelControl labelControl30;
        private DevExpress.XtraEditors.LabelControl labelControl29;
        private DevExpress.XtraEditors.LabelControl labelControl28;
        private DevExpress.XtraEditors.LabelControl labelControl27;
        private DevExpress.XtraEditors.LabelControl labelControl26;
        private DevExpress.XtraEditors.LabelControl labelControl25;
        private DevExpress.XtraEditors.LabelControl labelControl24;
        private OiTextEdit textEdit32;
        private OiTextEdit textEdit33;
        private OiTextEdit textEdit34;
        private OiTextEdit textEdit35;
        private OiTextEdit textEdit36;
        private OiTextEdit textEdit37;
        private OiTextEdit textEdit38;
        private OiButtonEdit buttonEdit18;
        private OiTextEdit textEdit42;
        private DevExpress.XtraEditors.LabelControl labelControl31;
        private DevExpress.XtraEditors.LabelControl labelControl32;
        private DevExpress.XtraEditors.LabelControl labelControl33;
        private DevExpress.XtraEditors.LabelControl labelControl34;
        private DevExpress.XtraEditors.LabelControl labelControl35;
        private DevExpress.XtraEditors.LabelControl labelControl36;
        private DevExpress.XtraEditors.LabelControl labelControl37;
        private OiButtonEdit buttonEdit21;
        private OiButtonEdit buttonEdit20;
        private OiButtonEdit buttonEdit19;
        private DevExpress.XtraEditors.LabelControl labelControl38;
        private DevExpress.XtraGrid.GridControl gridControl4;
        private System.Windows.Forms.BindingSource addressBindingSource;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView4;
        private DevExpress.XtraGrid.Columns.GridColumn colAddressTypeText;
        private DevExpress.XtraGrid.Columns.GridColumn colCountryText;
        private DevExpress.XtraGrid.Columns.GridColumn colCountryCode;
        private DevExpress.XtraGrid.Columns.GridColumn colFizAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colFixAddressAdd;
        private DevExpress.XtraGrid.Columns.GridColumn colFreeAddress;
        private DevExpress.XtraGrid.Columns.GridColumn colAddressType;
        private OiTextEdit textEdit39;
        private DevExpress.XtraEditors.LabelControl labelControl39;
        private System.Windows.Forms.BindingSource controlPersonBindingSource;
        private DevExpress.XtraGrid.GridControl gridControl5;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView5;
        private DevExpress.XtraGrid.Columns.GridColumn colVidClText;
        private DevExpress.XtraGrid.Columns.GridColumn colCitizenShipText1;
        private DevExpress.XtraGrid.Columns.GridColumn colCitizenShip1;
        private DevExpress.XtraGrid.Columns.GridColumn colId1;
        private DevExpress.XtraGrid.Columns.GridColumn colReasonNoIdText1;
        private DevExpress.XtraGrid.Columns.GridColumn colReasonNoIdDesc1;
        private DevExpress.XtraGrid.Columns.GridColumn colClNameTypeText;
        private DevExpress.XtraGrid.Columns.GridColumn colClNameLat;
        private DevExpress.XtraGrid.Columns.GridColumn colAddressTypeText1;
        private DevExpress.XtraGrid.Columns.GridColumn colAddressCountryCode;
        private DevExpress.XtraGrid.Columns.GridColumn colAddressFix;
        private DevExpress.XtraGrid.Columns.GridColumn colAddressFixAdd;
        private DevExpress.XtraGrid.Columns.GridColumn colAddressFree;
        private DevExpress.XtraGrid.Columns.GridColumn colVidCl;
        private DevExpress.XtraGrid.Columns.GridColumn colNameType;
        private DevExpress.XtraGrid.Columns.GridColumn colAddressType1;
        private DevExpress.XtraGrid.Columns.GridColumn colBirthData;
        private DevExpress.XtraGrid.Columns.GridColumn colReasonNoBirthData;
        private DevExpress.XtraGrid.Columns.GridColumn colReasonNoBirthDataCode;
        private DevExpress.XtraGrid.Columns.GridColumn colInn;
        private DevExpress.XtraGrid.Columns.GridColumn colReasonNoInnText;
        private DevExpress.XtraGrid.Columns.GridColumn colReasonNoInnCode;
        private DevExpress.XtraGrid.Columns.GridColumn colNameClCyr;
        private DevExpress.XtraGrid.Columns.GridColumn colConfirmDiffCountryText;
        private DevExpress.XtraGrid.Columns.GridColumn colConfirmDiffCountry;
        private DevExpress.XtraGrid.Columns.GridColumn colReasonNoId;
        private OiButtonEdit buttonEdit22;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit repositoryItemButtonEdit5;
        private DevExpress.XtraEditors.MemoEdit errorText;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit2;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit3;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit4;
        private OiButtonEdit buttonEdit17;
        private OiButtonEdit buttonEdit16;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn7;
        private DevExpress.XtraEditors.SimpleButton sbCancel;
        private DevExpress.XtraEditors.SimpleButton sbVerifiToKS;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn10;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn9;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn8;

        public CrsErrorAccount(string docId, Dictionary<int,Dictionary<string,string>> dict)
        {
            InitializeComponent();
            _rp = new ReportParams(docId);
            _rep = new B2StandardReport(_rp);
            // Copies both dictionary levels, so edits made in the form never touch the caller's
            // maps; the caller sees them only through GetRezult.
            _dict = dict.ToDictionary(k => k.Key, v => v.Value.ToDictionary(kk => kk.Key, vv => vv.Value));
            _list = new List<CrsErrorOneAcc>();
            // The list is filled before it becomes the grid's data source and before Bind reads
            // the focused row.
            MakeCaption();
            crsErrorOneSheetList.DataSource = _list;
            _crsOthers = new CrsOthers();
            // Must be initialised before Bind, which calls InitRef on this object for the first
            // sheet.
            _crsOthers.InitCrs(_rp.ReportId);
            // prev defaults to -1, so this first bind saves nothing.
            Bind();
        }
        /// <summary>
        /// Returns the working copy itself rather than a new copy, holding whatever SavePrev has
        /// written back so far.
        /// </summary>
        public Dictionary<int, Dictionary<string, string>> GetRezult()
        {
            return _dict;
        }
        /// <summary>
        /// prev is the grid row handle of the sheet shown before, and -1 means there is nothing to
        /// save. With no sheets the editing area is hidden and no editor is ever created. With no
        /// focused row nothing changes. Otherwise the old editor is saved, detached and replaced by
        /// one built from the focused sheet's cells.
        /// </summary>
        public void Bind(int prev = -1)
        {
            if (_list.Count == 0)
            {
                xtraScrollableControl1.Visible = false;
                return;
            }
            var f=gridView1.FocusedRowHandle;
            // A negative handle means no data row is focused, and the current editor is kept.
            if (f>=0)
            {
                // Must run before _oneAccount is replaced below, because SavePrev writes the
                // current editor into the previous row's sheet.
                if (prev >= 0) SavePrev(prev);
                // NumSheet of the focused row is the key into _dict.
                var numSheet = Convert.ToInt32(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "NumSheet"));
                // Detaching keeps the discarded editor from rewriting the caption of whatever row
                // is focused later.
                if (_oneAccount != null) _oneAccount.PropertyChanged -= DocumentOnPropertyChanged;
                
                // Rebuilt from the stored cells on every focus change, so returning to a sheet
                // shows what SavePrev last wrote for it.
                _oneAccount = CrsSheetEdit.ToEntity(numSheet, _dict[numSheet]);
                // InitRef and InitVisible change the editor between BeginEdit and ApplyEdit.
                // MarkNotDirty afterwards makes the freshly loaded sheet count as unchanged.
                _oneAccount.BeginEdit();
                _crsOthers.InitRef(_oneAccount, _rp.ReportId);
                InitVisible();
                // The main source and the four child-collection sources are all repointed to the
                // new editor and its lists.
                crsErrorSheets.DataSource = _oneAccount;
                citizenShipFlBindingSource.DataSource = _oneAccount.CitizenShipFl;
                citizenshipUlBindingSource.DataSource = _oneAccount.CitizenShipUl;
                addressBindingSource.DataSource = _oneAccount.Address;
                controlPersonBindingSource.DataSource = _oneAccount.ControlPersons;
                // Subscribed only after the bindings are in place.
                _oneAccount.PropertyChanged += DocumentOnPropertyChanged;
                _oneAccount.ApplyEdit();
                _oneAccount.MarkNotDirty();
            }
        }

        /// <summary>
        /// Writes the current editor into the sheet of grid row prev. Cells whose key starts with
        /// "01" are replaced by the output of CrsSheetEdit.ToDictionary, except keys starting with
        /// "010005300099", which are kept at first. Each kept key is then dropped unless another
        /// "0100053" key shares its 16-character segment at position 12. Keys outside "01" are
        /// never touched.
        /// </summary>
        public void SavePrev(int prev)
        {
            if (prev < 0) return;
            var one = (CrsErrorOneAcc)gridView1.GetRow(prev);
            // If the grid has no row at handle prev, nothing is saved.
            if (one == null) return;
            var ns = one.NumSheet;
            // ToList materialises the matches first; removing entries while enumerating the
            // dictionary itself would throw InvalidOperationException.
            foreach (var v in _dict[ns].Where(k => k.Key.StartsWith("01") && !k.Key.StartsWith("010005300099")).ToList())
            {
                _dict[ns].Remove(v.Key);
            }
            // Indexer assignment both adds and overwrites, so a removed cell comes back only if
            // ToDictionary returns it.
            foreach (var val in CrsSheetEdit.ToDictionary(ns, _oneAccount))
            {
                _dict[ns][val.Key] = val.Value;
            }
            // Snapshot copy, so removals inside the loop do not disturb the enumeration.
            var k99 = _dict[ns].Where(k => k.Key.StartsWith("010005300099")).ToDictionary(k => k.Key, v => v.Value);
            foreach (var k99_ in k99)
            {
                // Substring(12,16) needs keys of at least 28 characters. The Count below applies
                // it to every key of the sheet before testing the prefix, so every key there must
                // be that long.
                var nr = k99_.Key.Substring(12,16);
                // The 99 key itself starts with "0100053", so a count of 1 means no companion
                // shares its segment. Example: a key "010005300099"+S with no other "0100053…"+S
                // key is removed. With one companion the count is 2 and it stays.
                if (_dict[ns].Count(w => w.Key.Substring(12, 16)==nr && w.Key.StartsWith("0100053")) == 1)
                {
                    _dict[ns].Remove(k99_.Key);
                }
            }
        }

        /// <summary>
        /// Sets the editor's display flags from its data and shows the matching group. TypeClient
        /// "Individual" shows groupControl3 and "Entity" shows groupControl4. Any other value
        /// leaves both flags false and hides both groups. IsUtoch holds when the report's
        /// correction number is above zero.
        /// </summary>
        private void InitVisible()
        {

            _oneAccount.IsFl = _oneAccount.TypeClient == "Individual";
            _oneAccount.IsUl = _oneAccount.TypeClient == "Entity";
            _oneAccount.IsUtoch = _rp.CorrectionNumber > 0;
            _oneAccount.VisiblCp = true;
            // A blank ErrorText, or exactly "Ошибок нет." ("No errors."), counts as no errors; any
            // other text turns the error box red instead of sea green.
            _oneAccount.IsErrors = !(string.IsNullOrWhiteSpace(_oneAccount.ErrorText) || _oneAccount.ErrorText== "Ошибок нет.");
            errorText.ForeColor = _oneAccount.IsErrors ? Color.Red : Color.LightSeaGreen;
            groupControl3.Visible = _oneAccount.IsFl;
            groupControl4.Visible = _oneAccount.IsUl;
        }

        /// <summary>
        /// Refreshes the focused row's caption when the account number or either Cyrillic name
        /// changes; other properties are ignored. The focused row handle is used directly as the
        /// index into _list.
        /// </summary>
        private void DocumentOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var t = sender as CrsSheetEdit;
            if (t == null) return;
            
            if (e.PropertyName == CrsSheetEdit.AccountProperty.Name || e.PropertyName == CrsSheetEdit.OrgNameCyrProperty.Name || e.PropertyName == CrsSheetEdit.FlNameCyrProperty.Name)
            {
                var f=gridView1.FocusedRowHandle;
                if (f >= 0)
                {
                    var nam = UpdateCaption();
                    if (!string.IsNullOrWhiteSpace(nam))
                    {
                        _list[f].NameSheet = nam;
                        // Makes the grid show the new NameSheet of the focused row.
                        gridView1.UpdateCurrentRow();
                    }
                }
            }
        }


        /// <summary>
        /// Rebuilds _list with one row per sheet, in _dict key enumeration order, from the stored
        /// cells rather than from an editor. The error value comes from cell "010088800088" of each
        /// sheet. GetFromDict returns "" for a missing cell, which Convert.ToInt32 does not accept,
        /// so every sheet needs an integer string there.
        /// </summary>
        private void MakeCaption()
        {
            _list.Clear();
            foreach (var k in _dict.Keys)
            {
                var ns = Convert.ToInt32(k);
                var error = Convert.ToInt32(GetFromDict("010088800088", Convert.ToInt32(k), 0));
                var name = "";
                // Any type value other than "Individual", including a missing one, is captioned as
                // a legal entity here. InitVisible and UpdateCaption treat only "Entity" that way,
                // so such a sheet switches to the "ФЛ:" form once its caption is refreshed.
                var isUl = GetFromDict("010002100003", ns) != "Individual";
                if (isUl)
                {
                    name = "ЮЛ: " + GetFromDict("010007700002", ns);
                }
                else
                {
                    var name_ = GetFromDict("010006700002", ns);
                    if (!string.IsNullOrWhiteSpace(name_))
                    {
                        // Example: "Ivanov,Ivan" splits into two parts, is padded with "", and
                        // gives "ФЛ: Ivanov Ivan " with a trailing space. A blank name leaves the
                        // name part empty.
                        var spl = name_.Split(',').ToList();
                        while (spl.Count < 3) spl.Add("");
                        name = "ФЛ: " + spl[0] + " " + spl[1] + " " + spl[2];
                    }
                }

                // Example: organisation "Acme" with account "40817" gives "ЮЛ: Acme-40817".
                // UpdateCaption joins with " - " instead, so a refreshed caption reads "ЮЛ: Acme -
                // 40817".
                name = name + "-" + GetFromDict("010000500002", ns);
                _list.Add(new CrsErrorOneAcc(ns, name, error));
            }
        }

        /// <summary>
        /// Builds the focused row's caption from the live editor instead of _dict, in the same
        /// layout as MakeCaption but with " - " before the account. A null account becomes "". The
        /// result is "" when no row is focused.
        /// </summary>
        private string UpdateCaption()
        {
            var f = gridView1.FocusedRowHandle;
            var st = "";
            if (f >= 0)
            {
                var ns = Convert.ToInt32(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "NumSheet"));
                if (_oneAccount.IsUl)
                {
                    st = "ЮЛ: " + _oneAccount.OrgNameCyr;
                }
                else
                {
                    var name_ = _oneAccount.FlNameCyr;
                    if (!string.IsNullOrWhiteSpace(name_))
                    {
                        var spl = name_.Split(',').ToList();
                        while (spl.Count < 3) spl.Add("");
                        st = "ФЛ: " + spl[0] + " " + spl[1] + " " + spl[2];
                    }
                }
                st = st + " - " + (_oneAccount.Account ?? "");
            }

            return st;
        }

        /// <summary>
        /// Reads one cell of sheet ns. A 12-character key is treated as a cell number and expanded
        /// by CellKey.ConvertCellNumber with sheet ns and row nr; keys of any other length are used
        /// verbatim. A missing cell yields "", while a sheet number absent from _dict throws
        /// KeyNotFoundException at the indexer.
        /// </summary>
        private string GetFromDict(string key, int ns=0, int nr=0)
        {
            var nkey = key;
            if (key.Length == 12) nkey = CellKey.ConvertCellNumber(key, null, ns, nr);
            string rez;
            if (!_dict[ns].TryGetValue(nkey,out rez)) rez = "";
            return rez;
        }

        // выбор записи
        private void gridView1_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // PrevFocusedRowHandle is the row shown before, so Bind stores its edits in _dict
            // before loading the newly focused sheet.
            Bind(e.PrevFocusedRowHandle);
        }
    }
}
