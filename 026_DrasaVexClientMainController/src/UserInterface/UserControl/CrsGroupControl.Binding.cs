/*
 * Drives an account-sheet editor with a grid of sheets and a detail form for the focused sheet.
 * Init loads every sheet into _dictAll and builds the visible _list from the filter, sort and
 * "only changed" rules. Bind loads the focused sheet into _oneAccount and points the detail
 * binding sources at it. DocumentOnPropertyChanged keeps the sheet's fields, the grid row and
 * _dictAll in step as the user edits. SavePrev writes _oneAccount back into its _list entry and
 * syncs it to storage. Grid row handles are used directly as indexes into _list, so _list must
 * stay the grid's data source.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Csla;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using B2BindingContainer = DrasaVex.Client.Main.Controller.Bindings.B2BindingContainer;
using DrasaVex.Client.Main.Controller.Crs.Enum;
using DrasaVex.Client.Main.Controller.OverridedUIC;
using DrasaVex.Client.Main.Controller.StandardReport;
using DrasaVex.Domain.CrsDocument.Command;
using DrasaVex.Domain.CrsDocument.Edit;
using DrasaVex.Domain.CrsDocument.Massive;
using DrasaVex.Domain.TaxPayer.Info;
using DialogResult = System.Windows.Forms.DialogResult;

namespace DrasaVex.Client.Main.Controller.UserInterface.UserControl
{
    /// <summary>
    /// Контрол списка учётных записей
    /// </summary>
    public partial class CrsGroupControl : DevExpress.XtraEditors.XtraUserControl
    {
        /// <summary>
        /// Shared empty, read-only list of error cells.
        /// </summary>
        private readonly IReadOnlyList<string> _emptyListErrorCell = new List<string>();
        /// <summary>
        /// Colour used to mark cells with errors.
        /// </summary>
        private readonly System.Drawing.Color _errorColor = System.Drawing.Color.Gold;

        /// <summary>
        /// Конструктор контрола
        /// </summary>
        public CrsGroupControl()
        {
            InitializeComponent();
            // The dock panel's width is captured once here, right after the designer has built the
            // controls.
            _width = dockPanel1.Width;
            // The thousands-separator setting is read once per control instance, so a later change
            // to local settings does not affect it.
            _showThrsep = Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.ShowThousandsSeparator;
        }

        /// <summary>
        /// Иницализация
        /// </summary>
        public void Init(string reportId, bool isEditGroup)
        {
            // Init must run before any other public method, because almost all of them read _rp,
            // _dictAll and _list.
            _rep = B2StandardReport.GetItem(reportId);
            _rp = _rep.ReportPar;
            _isEditGroup = isEditGroup;
            // The form is read-only when the report is read-only or when it is not opened as an
            // edit group.
            _readonly = _rp.Readonly || !isEditGroup;
            _isFiltered = false;
            _sort = DirectSortEnum.NoSort;
            _filter = new CrsFilterSet();
            if (!isEditGroup)
            {
                // Outside an edit group, only sheets whose ModeWork is non-zero are listed; the
                // flag is never reset here.
                _onlyChange = true;
            }
            _crsOthers = new Crs.CrsOthers();
            _crsOthers.InitCrs(reportId);
            // The taxpayer is fetched only once per control; later Init calls keep the first
            // result.
            if (_tp == null)
            {
                _tp = DataPortal.Fetch<TaxPayerInfo>(new Guid(_rp.TaxPayerId));
            }
            if (_readonly)
            {
                SetReadOnly(this);
            }
            if (isEditGroup)
            {
                // In edit mode every sheet of the document is keyed by its Id; a repeated Id would
                // make ToDictionary throw.
                _dictAll = SelectCrsDocCommand.Execute(new Guid(_rp.DocId)).Sheets
                                               .ToDictionary(key => key.Id, value => value);
            }
            else
            {
                _dictAll = new Dictionary<int, CrsSheet>();
                var bind = Bindings.B2BindingContainer.Instance.GetBindingForCrsUc(reportId, true);
                if (bind != null)
                {
                    // Outside edit mode the sheets come from the bound report part, or stay empty
                    // when there is no binding.
                    _dictAll = bind.GetList();
                }
            }
            SetFilterOrder();
            InitStatic();
            // A new, uncorrected, editable document with no sheets gets one account added, so the
            // form is never empty there.
            if (_list.Count == 0 && _rp.CorrectionNumber == 0 && !_readonly)
            {
                AddAccount();
            }
            Bind();
            xtraScrollableControl1.Focus();
            SetCaption();
            // The search helper is created last, once the list and binding are ready.
            _cs = new CrsSearch(this);
        }

        private void SetCaption()
        {
            var bind = Bindings.B2BindingContainer.Instance.GetBindingForCrsPart(_rp.ReportId, _isEditGroup);
            if (bind != null)
            {
                // The caption shows the total count from _dictAll, not the filtered count.
                bind.SetCaption(null, _dictAll.Count);
            }
        }

        /// <summary>
        /// Получение моделей с изменениями
        /// </summary>
        public Dictionary<int, CrsSheet> GetList()
        {
            // Only sheets with a non-zero ModeWork count as changed; the result is a new
            // dictionary that shares the same sheet objects.
            return _dictAll.Where(d => d.Value.ModeWork != 0).ToDictionary(key => key.Key, value => value.Value);
        }

        private void SetFilterOrder()
        {
            gridView1.Focus();
            // The focused row is saved before _list is rebuilt, because after filtering or sorting
            // that handle can point to another sheet.
            int prev = gridView1.FocusedRowHandle;
            if (prev >= 0 && _list.Count > 0 && prev < _list.Count)
            {
                SavePrev(prev);
            }
            // A sheet is kept when filtering is off, the filter is empty or the filter accepts its
            // caption and excluded flag, and, in "only changed" mode, when its ModeWork is
            // non-zero.
            _list = _dictAll
                .Values.Where(w => (!_isFiltered || _filter.IsNull() || _filter.IsFiltered(w.Caption, w.Excluded))
                                   && (!_onlyChange || w.ModeWork != 0))
                .ToList();
            if (_sort != DirectSortEnum.NoSort)
            {
                _list = _sort == DirectSortEnum.SortByAsc ? _list.OrderBy(l => l.Caption).ToList() : _list.OrderByDescending(l => l.Caption).ToList();
            }
            // When a filter hides every sheet of a non-empty set, the filter is reset and the user
            // is told; in "only changed" mode an empty list is accepted.
            if (_list.Count == 0 && _dictAll.Count != 0 && !_onlyChange)
            {
                ClearFilter();
                Client.UserInterface.OiDialogs.InfoMsgBox("Не найдено данных по выбранному фильтру.", "Отчёт по уведомлениям ОЭСР");
                return;
            }
            // _list becomes the grid source, which is why row handles match _list positions.
            crsErrorOneSheetList.DataSource = _list;
            Bind();
        }

        private void ClearFilter()
        {
            // Only an active filter is reset; resetting calls SetFilterOrder again, which rebuilds
            // and binds the full list.
            if (_isFiltered)
            {
                _isFiltered = false;
                _filter = new CrsFilterSet();
                SetFilterOrder();
            }
        }

        /// <summary>
        /// Закрытие отображаемых редакторов
        /// </summary>
        public void CloseEditor()
        {
            // Each nested grid with an open editor has its pending value committed to the current
            // row before focus goes back to the main grid.
            var grids = new[] { gridView2, gridView3, gridView4, gridView5, gridView7 };
            foreach (var grid in grids)
            {
                if (grid.ActiveEditor != null)
                {
                    grid.CloseEditor();
                    grid.UpdateCurrentRow();
                    gridView1.Focus();
                }
            }
        }
        /// <summary>
        /// Walks the whole control tree recursively and makes every text, button, date, combo and
        /// check editor read-only at each level.
        /// </summary>
        private void SetReadOnly(System.Windows.Forms.Control cont)
        {
            foreach (var control in cont.Controls.OfType<OiTextEdit>())
            {
                control.ReadOnly = true;
            }
            foreach (var control in cont.Controls.OfType<OiButtonEdit>())
            {
                control.ReadOnly = true;
            }
            foreach (var control in cont.Controls.OfType<OiDateEdit>())
            {
                control.ReadOnly = true;
            }
            foreach (var control in cont.Controls.OfType<ComboBoxEdit>())
            {
                control.ReadOnly = true;
            }
            foreach (var control in cont.Controls.OfType<CheckEdit>())
            {
                control.ReadOnly = true;
            }
            // The grid views are locked only on the top-level call, not once per child control.
            if (cont == this)
            {
                gridView2.OptionsBehavior.Editable = false;
                gridView3.OptionsBehavior.Editable = false;
                gridView4.OptionsBehavior.Editable = false;
                gridView5.OptionsBehavior.Editable = false;
                gridView7.OptionsBehavior.Editable = false;
                gridView8.OptionsBehavior.Editable = false;
            }
            foreach (System.Windows.Forms.Control con in cont.Controls)
            {
                SetReadOnly(con);
            }
        }

        /// <summary>
        /// Отображение дефектных записей
        /// </summary>
        public void SetErrrorSheet(List<int> sheet)
        {
            // Each sheet's HasError is set when its NumSheet is in the given list and cleared
            // otherwise, so a call replaces the earlier marks.
            foreach (var key in _dictAll)
            {
                key.Value.HasError = sheet.Contains(key.Value.NumSheet);
                _dictAll[key.Value.Id].HasError = key.Value.HasError;
            }
            gridView1.RefreshData();
        }

        /// <summary>
        /// Получить макстмальный порядковый номер листа в пакете
        /// </summary>
        public int GetMaxSheetNum()
        {
            // With no sheets the highest number is 0, so numbering starts from 1 when the caller
            // adds one.
            if (_dictAll.Count == 0)
            {
                return 0;
            }
            // Taken over all records, so an active filter does not affect the result.
            return _dictAll.Values.Max(l => l.NumSheet);
        }

        /// <summary>
        /// Выделение фокуса на определённой записи
        /// </summary>
        public void SetFocusedRow(int sheetId)
        {
            // The sheet is searched only in the visible _list; if the filter hides it, the focus
            // does not change.
            var ls = _list.Where(l => l.Id == sheetId).ToList();
            if (ls.Any())
            {
                int hd = _list.IndexOf(ls.FirstOrDefault());
                if (gridView1.FocusedRowHandle != hd)
                {
                    gridView1.FocusedRowHandle = hd;
                }
                gridView1.MakeRowVisible(gridView1.FocusedRowHandle);

                gridView1.SelectRow(gridView1.FocusedRowHandle);
            }

            // Whether or not the row was found, the report is switched to the tab whose code is
            // "01" if another tab is active.
            var bind = (Bindings.B2ReportBinding)Bindings.B2BindingContainer.Instance.GetReportBinding(_rp.ReportId);
            if (bind != null && bind.GetActivePartCode() != "01")
            {
                bind.ActivateTabForName("01");
            }
        }

        /// <summary>
        /// Идентификатор записи в фокусе
        /// </summary>
        public int GetFocusedRowId()
        {
            // Returns -1 when no row is focused, for example when the grid is empty.
            return gridView1.FocusedRowHandle >= 0 ? _list[gridView1.FocusedRowHandle].Id : -1;
        }

        /// <summary>
        /// Номер листа записи в фокусе
        /// </summary>
        public int GetFocusedSheetNum()
        {
            return gridView1.FocusedRowHandle >= 0 ? _list[gridView1.FocusedRowHandle].NumSheet : -1;
        }

        /// <summary>
        /// Это исключенная запись
        /// </summary>
        public bool IsExcludedSheet()
        {
            // False when no row is focused.
            return gridView1.FocusedRowHandle >= 0 && _list[gridView1.FocusedRowHandle].Excluded;
        }

        /// <summary>
        /// Сохранение отображаемой записи
        /// </summary>
        public void SaveCurrentAccount(bool isAsynch = true)
        {
            // Saves only when a row is focused; isAsynch decides whether the sync waits for
            // completion.
            if (_list != null && _list.Count > 0 && gridView1.FocusedRowHandle >= 0)
                {
                    SavePrev(gridView1.FocusedRowHandle, isAsynch);
                }

        }

        /// <summary>
        /// Отображение данных записи
        /// </summary>
        public void Bind(int prev = -1, bool rcap = false)
        {
            // With no sheets the detail panel is hidden and no sheet is loaded.
            if (_list.Count == 0)
            {
                xtraScrollableControl1.Visible = false;
                return;
            }
            if (gridView1.FocusedRowHandle >= 0)
            {
                xtraScrollableControl1.Visible = true;
                if (prev >= 0)
                {
                    // A previous row handle, when given, is saved before _oneAccount is replaced.
                    SavePrev(prev);
                }
                int numSheet = Convert.ToInt32(gridView1.GetRowCellValue(gridView1.FocusedRowHandle, "NumSheet"));
                int ss = gridView1.FocusedRowHandle;
                if (_oneAccount != null)
                {
                    // The handler is removed from the old sheet object so that only the newly
                    // loaded one drives updates.
                    _oneAccount.PropertyChanged -= DocumentOnPropertyChanged;
                }
                var lcn = SelectCrsSheetCommand.Execute(_list[ss].Id);
                // The sheet is reloaded from storage by Id each time, so edits reach the form only
                // after they have been synced.
                _oneAccount = CrsSheetEdit.FromBdToEntity(numSheet, lcn);
                _crsOthers.InitRef(_oneAccount, _rp.ReportId);
                FullField();
                // MarkNotDirty comes after FullField, so the filled-in RezMode2 is not counted as
                // a change; BeginEdit then starts an edit session on the loaded state.
                _oneAccount.MarkNotDirty();
                _oneAccount.BeginEdit();

                crsErrorSheets.DataSource = _oneAccount;
                citizenShipFlBindingSource.DataSource = _oneAccount.CitizenShipFl;
                citizenshipUlBindingSource.DataSource = _oneAccount.CitizenShipUl;
                addressBindingSource.DataSource = _oneAccount.Address;
                controlPersonBindingSource.DataSource = _oneAccount.ControlPersons;
                crsAuditSource.DataSource = _oneAccount.Auditors;
                crsDulSource.DataSource = _oneAccount.Duls;

                // A missing USD balance is computed before the handler is attached, so this
                // fill-in does not set _isEdit.
                if (string.IsNullOrWhiteSpace(_oneAccount.BallanceUsd)) { RecalcUsBallance(); }

                _oneAccount.PropertyChanged += DocumentOnPropertyChanged;

                InitVisible();
                // With rcap the caption is rebuilt, stored in the _list entry and written back
                // into _dictAll under the sheet's Id.
                if (rcap)
                {
                    string hd = UpdateCaption();
                    _list[ss].Caption = hd;
                    _dictAll[_list[ss].Id] = _list[ss];
                    gridView1.UpdateCurrentRow();
                }
                _isEdit = false;
            }
        }

        /// <summary>
        /// Сохранение записи
        /// </summary>
        public void SavePrev(int prev, bool isAsynch = true)
        {
            // The save runs only for a valid row on an editable form, and only when that row's
            // DocRefId matches _oneAccount, so the form's data is never written into a different
            // sheet.
            if (prev >= 0 && prev < _list.Count && !_readonly && _list[prev].DocRefId == _oneAccount.DocRefId)
            {
                _list[prev].DocRefId = _oneAccount.DocRefId;
                _list[prev].CorrRefId = _oneAccount.CorrDocRefId;
                if (!string.IsNullOrWhiteSpace(_oneAccount.RezMode))
                {
                    _list[prev].ModeWork = Convert.ToInt16(_oneAccount.RezMode);
                }
                // The sheet's cells are rebuilt from the edited entity under the row's NumSheet
                // and Id.
                _list[prev].Cells = CrsSheetEdit.ToBdFromEntity(_list[prev].NumSheet, _list[prev].Id, _oneAccount);
                if (!isAsynch)
                {
                    // Sheets with Id 0 are synced with code 1 and all others with code 2.
                    SyncSheetCrsDocCommand.Execute(_list[prev], (short)(_list[prev].Id == 0 ? 1 : 2));
                }
                else
                {
                    SyncSheetCrsDocCommand.ExecuteAsync(_list[prev], (short)(_list[prev].Id == 0 ? 1 : 2));
                }

                // The report is flagged as changed only after a property change was seen since the
                // last Bind.
                if (_isEdit)
                {
                    Bindings.B2BindingContainer.Instance.SetReportChanged(_rp.ReportId, true);
                }
            }
        }

        private void FullField()
        {
            // Fills the combo text from RezMode when only RezMode is set: RezMode "3" selects item
            // index 1, the reverse of the index+2 rule in DocumentOnPropertyChanged.
            if (!string.IsNullOrWhiteSpace(_oneAccount.RezMode) && string.IsNullOrWhiteSpace(_oneAccount.RezMode2))
            {
                _oneAccount.RezMode2 = comboBoxEdit1.Properties.Items[Convert.ToInt16(_oneAccount.RezMode) - 2].ToString();
            }
        }

        /// <summary>
        /// Видимость контролов
        /// </summary>
        private void InitVisible()
        {
            // TypeClient "Individual" shows the person groups and "Entity" the organisation
            // groups; any other value hides both.
            _oneAccount.IsFl = (_oneAccount.TypeClient == "Individual");
            _oneAccount.IsUl = (_oneAccount.TypeClient == "Entity");
            _oneAccount.IsUtoch = _rp.CorrectionNumber > 0;
            _oneAccount.NotIsUtoch = !_oneAccount.IsUtoch;
            // The mode combo can be edited only on a correction (CorrectionNumber > 0) of an
            // editable form.
            comboBoxEdit1.ReadOnly = _rp.CorrectionNumber == 0 || _readonly ;
            _oneAccount.VisiblCp = _oneAccount.IsUl;
            groupControl3.Visible = _oneAccount.IsFl;
            groupControl4.Visible = _oneAccount.IsUl;
            groupControl11.Visible = _oneAccount.IsFl;
            groupControl10.Visible = _oneAccount.IsUl;
            _oneAccount.EnClosedEnforce = _oneAccount.AccState == "ClosedAccount";
            _oneAccount.VisVisAuditors = _oneAccount.Audit == "1";
            // OrgTranslitType "1" or "2" enables one Latin name editor and "3" or "4" the other;
            // an empty type enables neither here.
            _oneAccount.EnOrgNameLat = _oneAccount.OrgTranslitType == "1" || _oneAccount.OrgTranslitType == "2";
            _oneAccount.EnOrgNameTranslitLat = _oneAccount.OrgTranslitType == "3" || _oneAccount.OrgTranslitType == "4";
            oiButtonEdit2.Enabled = _oneAccount.EnClosedEnforce;
            groupControl100.Visible = _oneAccount.VisVisAuditors;
            oiTextEdit22.Enabled = _oneAccount.EnOrgNameLat;
            oiTextEdit19.Enabled = _oneAccount.EnOrgNameTranslitLat;
            oiDateEdit5.Enabled = _oneAccount.AccState == "ClosedAccount";
        }

        /// <summary>
        /// Отображение кнопок
        /// </summary>
        private void InitStatic()
        {
            // Adding and removing accounts is allowed only on the first, uncorrected submission of
            // an editable form.
            barButtonItem1.Enabled = !_readonly && _rp.CorrectionNumber == 0;
            barButtonItem2.Enabled = !_readonly && _rp.CorrectionNumber == 0;
            bbUtoch.Visibility = _rp.CorrectionNumber == 0 ? DevExpress.XtraBars.BarItemVisibility.Never : DevExpress.XtraBars.BarItemVisibility.Always;
            if (!_isEditGroup)
            {
                // Outside an edit group the toolbar is hidden.
                bar1.Visible = false;
            }

        }

        private void DocumentOnPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            var document = sender as CrsSheetEdit;
            if (document == null)
            {
                return;
            }
            // Any property change on the bound sheet marks the form as edited, so SavePrev will
            // flag the report as changed.
            _isEdit = true;
            var pos = gridView1.FocusedRowHandle;
            // A change to the account number or to either Cyrillic name rebuilds the grid caption;
            // an empty caption leaves the old one.
            if (e.PropertyName == CrsSheetEdit.AccountProperty.Name || e.PropertyName == CrsSheetEdit.OrgNameCyrProperty.Name
                || e.PropertyName == CrsSheetEdit.FlNameCyrProperty.Name)
            {
                if (pos >= 0)
                {
                    string hd = UpdateCaption();
                    if (!string.IsNullOrWhiteSpace(hd))
                    {
                        _list[pos].Caption = hd;
                        gridView1.UpdateCurrentRow();
                    }
                }
            }
            if (e.PropertyName == CrsSheetEdit.TypeClientProperty.Name)
            {
                InitVisible();
            }
            if (e.PropertyName == CrsSheetEdit.RezMode2Property.Name)
            {
                if (!string.IsNullOrWhiteSpace(_oneAccount.RezMode2))
                {
                    // The combo index maps to mode by adding 2, for example index 0 gives RezMode
                    // "2", and the mode is recorded as the sheet's ModeWork.
                    _oneAccount.RezMode = (comboBoxEdit1.SelectedIndex + 2).ToString();
                    if (gridView1.FocusedRowHandle >= 0)
                    {
                        _dictAll[_list[gridView1.FocusedRowHandle].Id].ModeWork = Convert.ToInt16(_oneAccount.RezMode);
                    }
                    // The first time a mode is chosen, the current DocRefId becomes CorrDocRefId
                    // and a new one is built as "RU" + period-end year + "-" + taxpayer INN + "-"
                    // + a new GUID, e.g. "RU2024-<Inn>-<guid>".
                    if (string.IsNullOrWhiteSpace(_oneAccount.CorrDocRefId))
                    {
                        _oneAccount.CorrDocRefId = _oneAccount.DocRefId;
                        _oneAccount.DocRefId = string.Concat("RU", _rp.PeriodEnd.ToString("yyyy"), "-", _tp.Inn, "-", Guid.NewGuid());
                        if (pos >= 0)
                        {
                            _list[pos].CorrRefId = _oneAccount.CorrDocRefId;
                            _list[pos].DocRefId = _oneAccount.DocRefId;
                        }
                    }
                }
                else
                {
                    // Clearing the mode resets ModeWork to 0 and, if a reference was moved,
                    // restores CorrDocRefId as DocRefId.
                    _oneAccount.RezMode = null;
                    if (gridView1.FocusedRowHandle >= 0)
                    {
                        _dictAll[_list[gridView1.FocusedRowHandle].Id].ModeWork = 0;
                    }
                    if (!string.IsNullOrWhiteSpace(_oneAccount.CorrDocRefId))
                    {
                        _oneAccount.DocRefId = _oneAccount.CorrDocRefId;
                        _oneAccount.CorrDocRefId = null;
                        if (pos >= 0)
                        {
                            _list[pos].DocRefId = _oneAccount.DocRefId;
                            _list[pos].CorrRefId = null;
                        }
                    }
                }
                if (pos >= 0)
                {
                    // The updated _list entry is stored back under its Id so that GetList and the
                    // filters see the new mode.
                    _dictAll[_list[pos].Id] = _list[pos];
                }
            }
            if (e.PropertyName == CrsSheetEdit.OrgSignProperty.Name && pos >= 0)
            {
                // The excluded flag follows the sign field, and only that grid row is redrawn.
                _list[pos].Excluded = _oneAccount.OrgSign;
                gridView1.RefreshRow(pos);
            }
            if (e.PropertyName == CrsSheetEdit.PersonSignProperty.Name && pos >= 0)
            {
                _list[pos].Excluded = _oneAccount.PersonSign;
                gridView1.RefreshRow(pos);
            }
            if (e.PropertyName == CrsSheetEdit.InnFlProperty.Name)
            {
                // The person INN and the organisation INN are kept equal; editing either one
                // copies it to the other.
                _oneAccount.InnUl = _oneAccount.InnFl;
            }
            if (e.PropertyName == CrsSheetEdit.InnUlProperty.Name)
            {
                _oneAccount.InnFl = _oneAccount.InnUl;
            }
            if (e.PropertyName == CrsSheetEdit.AccStateProperty.Name)
            {
                _oneAccount.EnClosedEnforce = _oneAccount.AccState == "ClosedAccount";
                InitVisible();
            }
            if (e.PropertyName == CrsSheetEdit.AuditProperty.Name)
            {
                _oneAccount.VisVisAuditors = _oneAccount.Audit == "1";
            }
            if (e.PropertyName == CrsSheetEdit.OrgTranslitTypeProperty.Name)
            {
                // Here an empty translit type enables the first Latin name editor, together with
                // types "1" and "2".
                _oneAccount.EnOrgNameLat = string.IsNullOrWhiteSpace(_oneAccount.OrgTranslitType) || _oneAccount.OrgTranslitType == "1" || _oneAccount.OrgTranslitType == "2";
                _oneAccount.EnOrgNameTranslitLat = _oneAccount.OrgTranslitType == "3" || _oneAccount.OrgTranslitType == "4";
            }

            if (e.PropertyName == CrsSheetEdit.BallanceProperty.Name || e.PropertyName == CrsSheetEdit.CurrencyCodeProperty.Name)
            {
                // The USD balance is recomputed whenever the balance or its currency changes.
                RecalcUsBallance();
            }
        }

        private void RecalcUsBallance()
        {
            // The USD balance is cleared first, so an unparsable balance or a missing rate leaves
            // it empty.
            if (string.IsNullOrWhiteSpace(_oneAccount.Ballance))
            {
                _oneAccount.BallanceUsd = "";
                return;
            }
            _oneAccount.BallanceUsd = "";
            if (decimal.TryParse(_oneAccount.Ballance, out var ballabce))
            {
                int yr = -1;
                int year = _rp.PeriodEnd.Year;
                // The period-end year picks the index passed to the rate lookup: 2022 to 2025 map
                // to 3 to 6, and every other year maps to 7.
                switch(year)
                {
                    case 2025:
                        yr = 6;
                        break;

                    case 2024:
                        yr = 5;
                        break;

                    case 2023:
                        yr = 4;
                        break;

                    case 2022:
                        yr = 3;
                        break;

                    default:
                        yr = 7;
                        break;
                }
                var currRate = _crsOthers.GetRefValue("CurrencyConversion", _rp.ReportId, _oneAccount.CurrencyCode, false, yr);
                var usRate = _crsOthers.GetRefValue("CurrencyConversion", _rp.ReportId, "USD", false, yr);
                if (!string.IsNullOrWhiteSpace(currRate) && decimal.TryParse(currRate, out var crate) &&
                    !string.IsNullOrWhiteSpace(usRate) && decimal.TryParse(usRate, out var urate))
                {
                    // Converts through both rates: a balance of 1000 with a currency rate of 2 and
                    // a USD rate of 4 gives 2 / 4 * 1000 = 500, rounded to 12 and then to 2
                    // decimals and formatted in the client culture; a zero USD rate would throw
                    // DivideByZeroException.
                    var result = Math.Round(Math.Round(crate / urate * ballabce, 12), 2);
                    _oneAccount.BallanceUsd = result.ToString(Core.B2Culture.ClientCulture);
                }
            }
        }
    }
}
