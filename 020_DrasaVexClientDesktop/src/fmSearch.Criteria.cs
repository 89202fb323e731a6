/*
 * Moves search settings between a SelectFromVReportSlotCriteria object and the search form's
 * controls: initByCriteria pushes a saved criterion into the editors, and makeCriteria reads them
 * back into a new criterion. Report form selection is tracked through each loaded form's Dummy
 * flag, and on first load every form's onChangeDummy is wired to updSearchByRepForms, which keeps
 * the selectedNameOnly counter. That counter, together with the extended-search flags, decides in
 * enableSearchRepForms whether searching is allowed. The same counter path refreshes whether the
 * PFR parameter group is enabled, which needs the PFR form list from loadPftRepForms to be loaded
 * first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Core.Utils;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.ReportForms.Criteria;
using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Client.UserInterface.Dx;
using DevExpress.XtraBars.Navigation;
using System.Collections;
using Microsoft.Practices.ObjectBuilder2;
using Csla;
using DevExpress.XtraLayout.Utils;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Columns;
namespace DrasaVex.Client.Desktop {
    public partial class fmSearch : XtraForm {
        #region Приватные методы
        /// <summary>
        /// Инициализирует форму по переданному в конструктор критерию поиска.
        /// </summary>
        private void initByCriteria() {
            // The flag is cleared first, before initDocProps and the status selection below run.
            _documentStatusInited = false;
            extraSearch = criteria.extraSearch;

            // A null or empty list in the criterion leaves the current selection untouched rather
            // than clearing it; the taxpayer list below follows the same rule.
            if (criteria.FormTypeIDs != null && criteria.FormTypeIDs.Any()) {
                selectedRepFormsIDs = criteria.FormTypeIDs;
            }

            setPeriodsFromCriteria();
            if (criteria.TaxPayers != null && criteria.TaxPayers.Any()) {
                selectedTaxPayerIDs = criteria.TaxPayers;
            }
            // The stream-type view is built only when the criterion carries some stream, agency or
            // stream-type selection; makeCriteria fills these lists in extended mode, so a saved
            // extended search gets its checks back here.
            if (((criteria.RptStreams != null) && criteria.RptStreams.Any()) ||
                ((criteria.AgencyIDs != null) && criteria.AgencyIDs.Any()) ||
                ((criteria.selectedStreamTypes != null && criteria.selectedStreamTypes.Any()))) {
                initStreamTypes(streamTypes2View());
                if ((criteria.RptStreams != null) && criteria.RptStreams.Any()) {
                    selectedStreamIDs = criteria.RptStreams;
                }
                if ((criteria.selectedAgencies != null) && criteria.selectedAgencies.Any()) {
                    selectedAgenciesIDs = criteria.selectedAgencies;
                }
                // Unlike the lists above, a non-null but empty stream-type list is still passed
                // on.
                if (criteria.selectedStreamTypes != null) {
                    streamTypesCheck(criteria.selectedStreamTypes, true);
                }
            }

            initDocProps();

            // Statuses are stored as ints in the criterion and cast back to the enum; a missing or
            // empty list sets the selection to null.
            if (criteria.DocStatus != null && criteria.DocStatus.Any()) {
                IList<SearchDocumentStatus> lstDocuments = new List<SearchDocumentStatus>();
                foreach (int status in criteria.DocStatus) {
                    lstDocuments.Add((SearchDocumentStatus)status);
                }
                selectedDocStatuses = lstDocuments;
            } else {
                selectedDocStatuses = null;
            }

            // Свойства документа

            if (criteria.SignDateFrom != null) {
                // A null bound clears the editor instead of leaving a date from an earlier search.
                dePropSignDateFrom.DateTime = (DateTime)(criteria.SignDateFrom);
            } else {
                dePropSignDateFrom.EditValue = null;
            }

            if (criteria.SignDateTo != null) {
                dePropSignDateTo.DateTime = (DateTime)(criteria.SignDateTo);
            } else {
                dePropSignDateTo.EditValue = null;
            }
            // The date filter box is checked when either bound is set; e.g. only SignDateTo given
            // leaves From empty but still checks the box.
            chPropSignDate.Checked = criteria.SignDateFrom.HasValue || criteria.SignDateTo.HasValue;

            int index;
            // Each signer combo holds one selection, so with several ids the last one wins; an id
            // not found in the list sets the index to -1 and clears the combo.
            if (criteria.SignEnvoySubject != null) {
                foreach (var envoy in criteria.SignEnvoySubject) {
                    index = lstSignEnvoy.FindIndex(i => i.Id == envoy);
                    sbSignEnvoy.SelectedIndex = index >= 0 ? index : -1;
                }
            }

            if (criteria.SignExecutorSubject != null) {
                foreach (var envoy in criteria.SignExecutorSubject) {
                    index = lstSignExecutor.FindIndex(i => i.Id == envoy);
                    sbSignExec.SelectedIndex = index >= 0 ? index : -1;
                }
            }

            if (criteria.SignAccGeneralSubject != null) {
                foreach (var suggest in criteria.SignAccGeneralSubject) {
                    index = lstSignAccGeneral.FindIndex(i => i.Id == suggest);
                    sbSignChifAcc.SelectedIndex = index >= 0 ? index : -1;
                }
            }

            if (criteria.SignHeadSubject != null) {
                foreach (var suggest in criteria.SignHeadSubject) {
                    index = lstSignHead.FindIndex(i => i.Id == suggest);
                    cbSignHead.SelectedIndex = index >= 0 ? index : -1;
                }
            }

            rbPresent.Checked = criteria.IsNote;

            // A non-empty note text also switches to the contain radio, which is the only case in
            // which makeCriteria reads the text back.
            if (!string.IsNullOrEmpty(criteria.ContainNote)) {
                teNote.Text = criteria.ContainNote;
                rbContain.Checked = true;
            }

            // The match kind is restored as a raw radio group index, the same value makeCriteria
            // stores.
            rgLike.SelectedIndex = criteria.ContainNoteKind;

            // Параметры ПФР
            edPfrName.Text = criteria.pfrName;
            edPfrSurname.Text = criteria.pfrSurname;
            edPfrPatronymic.Text = criteria.pfrPatronymic;
            edPfrINN.Text = criteria.pfrINN;
        }

        /// <summary>
        /// Focuses and scrolls to the row at a data-source index; a negative index, a missing or
        /// unbound grid, or int.MinValue from GetRowHandle (the grid's invalid row handle) ends it
        /// with no change.
        /// </summary>
        void gvFocusRow(int rowIndex, GridView gv) {
            if ((gv == null) || (rowIndex < 0)) return;
            if ((gv.GridControl == null) || (gv.GridControl.DataSource == null)) return;

            int rowHandle = gv.GetRowHandle(rowIndex);
            if (rowHandle == int.MinValue) return;

            gv.GridControl.ForceInitialize(); // необходимо для того, чтобы потомок выбранной строки раскрылся.
            gv.ClearSelection();
            gv.FocusedRowHandle = rowHandle;
            gv.MakeRowVisible(rowHandle); // оставить именно так и не убирать GridControl.ForceInitialize
        }

        /// <summary>
        /// Создает критерий выборки данных для поиска по заданным в форме критериям.
        /// </summary>
        /// <returns>Инстанс класса <see cref="SelectFromVReportSlotCriteria"/>.</returns>
        private SelectFromVReportSlotCriteria makeCriteria() {
            // A new criterion is built on each call; periods and form types are always copied,
            // while everything else is filled only in extended mode, so a simple search leaves
            // those fields at their defaults.
            var critToReturn = new SelectFromVReportSlotCriteria();
            critToReturn.extraSearch = extraSearch;
            if (critToReturn.extraSearch) {
                critToReturn.lastTabIndex = Tabs.SelectedPageIndex;
            }
            setCriteriaFromPeriods(critToReturn);
            critToReturn.FormTypeIDs = selectedRepFormsIDs;

            if (extraSearch) {
                #region ExtraSearch
                // Поток отчетности
                if (searchByAgency || searchByStreamType || searchByStream) {
                    // Checked stream types, agencies and streams are gathered once and reused:
                    // their raw ids are recorded for initByCriteria, then reduced so only the most
                    // specific choice in each type, agency and stream branch is sent.
                    IList<ReportStreamTypeInfo> streamTypes = getCheckedStreamTypes();
                    IList<StateAgencyStreamInfo> lstSelectedAgencies =
                        allAgencies.Where(agc => agc.Dummy).ToList();
                    IList<SelectingStreamsInfo> lstSelectedStreams =
                        allStreams.Where(s => s.Dummy).ToList();
                    streamTypes.ForEach(st => critToReturn.selectedStreamTypes.Add(st.Id));
                    lstSelectedAgencies.ForEach(agc => critToReturn.selectedAgencies.Add(agc.ReceiverID));
                    // A stream type goes to StreamTypeIDs only if no selected agency has its code
                    // and no selected stream belongs to it, and an agency's ReceiverID goes to
                    // AgencyIDs only if no selected stream refers to it; e.g. type T plus agency A
                    // of type T, with no streams, gives AgencyIDs = {A} and no entry for T.
                    lstSelectedStreams.ForEach(s => critToReturn.RptStreams.Add(s.Id));

                    // отправитель из типа потока и таблица потоков
                    streamTypes.
                             Where(st => !lstSelectedAgencies.Select(sa => sa.Type).
                                                Contains(st.Code)).
                             Where(st => !lstSelectedStreams.Select(s => s.ReportStreamTypeId).
                                                Contains(st.Id)).
                             Select(s => s.Id).
                             ForEach(critToReturn.StreamTypeIDs.Add);
                    // отправитель из таблицы отправителей и таблица потоков
                    lstSelectedAgencies.
                              Where(sa => !lstSelectedStreams.Select(s => s.StateAgencyID).
                                                Contains(sa.Id)).
                              Select(s => s.ReceiverID).
                              ForEach(critToReturn.AgencyIDs.Add);

                    lstSelectedStreams.ForEach(ss => critToReturn.RptStreams.Add(ss.Id));
                }
                // Состояние документа
                if (searchByDocStatus) {
                    // Each chosen status is added as its int value, which initByCriteria casts
                    // back to the enum.
                    foreach (SearchDocumentStatus st in selectedDocStatuses) {
                        critToReturn.addDocStatus((int)st);
                    }
                }
                // Свойства документа

                critToReturn.DocNoFrom = null;
                // Document number bounds are cleared in every extended search; this form does not
                // fill them.
                critToReturn.DocNoTo = null;
                // A combo with no selection (-1) leaves the subject list as the new criterion
                // created it; otherwise it becomes a one-element list, matching the last-wins
                // restore in initByCriteria.
                if (sbSignEnvoy.SelectedIndex > -1) {
                    critToReturn.SignEnvoySubject =
                        new List<Guid>() { ((PersonNameInfo)lstSignEnvoy[sbSignEnvoy.SelectedIndex]).Id };
                }
                if (sbSignExec.SelectedIndex > -1) {
                    critToReturn.SignExecutorSubject =
                          new List<Guid>() { ((PersonNameInfo)lstSignExecutor[sbSignExec.SelectedIndex]).Id };
                }
                if (sbSignChifAcc.SelectedIndex > -1) {
                    critToReturn.SignAccGeneralSubject =
                        new List<Guid>() { ((PersonNameInfo)lstSignAccGeneral[sbSignChifAcc.SelectedIndex]).Id };
                }
                if (cbSignHead.SelectedIndex > -1) {
                    critToReturn.SignHeadSubject =
                        new List<Guid>() { ((PersonNameInfo)lstSignHead[cbSignHead.SelectedIndex]).Id };
                }
                // Dates are reset, then set only when the filter box is checked and the editor is
                // not empty; the time part is dropped, so 14:30 on a day becomes that day's
                // midnight.
                critToReturn.SignDateFrom = null;
                critToReturn.SignDateTo = null;
                if (chPropSignDate.Checked) {
                    if (!DxBaseEditUtils.IsEmptyEditValue(dePropSignDateFrom)) {
                        critToReturn.SignDateFrom = dePropSignDateFrom.DateTime.Date;
                    }
                    if (!DxBaseEditUtils.IsEmptyEditValue(dePropSignDateTo)) {
                        critToReturn.SignDateTo = dePropSignDateTo.DateTime.Date;
                    }
                }

                // ContainNote is set only with the contain radio, so text left in the box under
                // another radio is not sent.
                critToReturn.IsNote = rbPresent.Checked;
                if (rbContain.Checked) {
                    critToReturn.ContainNote = teNote.Text;
                }
                critToReturn.ContainNoteKind = rgLike.SelectedIndex;
                critToReturn.TaxPayers = selectedTaxPayerIDs;

                // Параметры ПФР
                critToReturn.pfrName = edPfrName.Text;
                critToReturn.pfrSurname = edPfrSurname.Text;
                critToReturn.pfrPatronymic = edPfrPatronymic.Text;
                critToReturn.pfrINN = edPfrINN.Text;
                // The PFR flag mirrors whether the PFR group is enabled, which updEnabledGcPFR
                // recomputes as forms are checked.
                critToReturn.pfrEnabledSearch = pfrSearchEnabled();

                #endregion // ExtraSearch
            }
            return critToReturn;
        }

        /// <summary>
        /// Обработчик события EditValueChanged для столбца "Пометка".
        /// </summary>
        /// <param name="sender">Источник события.</param>
        /// <param name="e">Аргументы события.</param>
        private void dummyRepForm_EditValueChanged(object sender, EventArgs e) {
            // Posting the editor commits the check to the bound item at once, instead of when the
            // cell loses focus, so selection-dependent state follows the click.
            CheckEdit checkEdit = sender as CheckEdit;
            GridControl gc = checkEdit.Parent as GridControl;
            GridView gv = gc.FocusedView as GridView;
            gv.PostEditor();
        }

        /// <summary>
        /// Возвращает признак, разрешен ли поиск по выбранным қритериям для доп. формы.
        /// </summary>
        bool enableSearchRepForms {
            // In extended mode the limits apply only when no report form is checked
            // (selectedNameOnly is 0): search is refused if the not-imported status or rchAll is
            // checked, if the period is over 366 days, or if no stream is selected and the visible
            // stream list is missing or has 6 or more entries. In simple mode at least one form
            // must be checked.
            get {
                if (extraSearch) {
                    if ((selectedNameOnly == 0) && checkedSearchDocumentStatus(SearchDocumentStatus.notImported)) return false;
                    if ((selectedNameOnly == 0) && rchAll.Checked) return false;
                    // [issues: 9352]
                    if ((selectedNameOnly == 0) && (getDateTo().Value.Date.Subtract(getDateFrom().Value.Date).Days > 366)) {
                        // Only whole dates count: 1 January to 2 January of the next non-leap year
                        // is 366 days and passes, one day more fails.
                        return false;
                    }
                    if ((selectedNameOnly == 0) && (selectedStreams <= 0)) {
                        if ((streamsToShow == null) || (streamsToShow.Count >= 6)) return false;
                    }
                    return true;
                } else {
                    return (selectedNameOnly > 0);
                }
            }
        }

        /// <summary>
        /// Binds checkable items to a grid view; with two or more checked, a reordered list shows
        /// checked items first, then by SortingName, while with none or one the list keeps its
        /// order. A single checked item is then focused and scrolled into view through gvFocusRow.
        /// </summary>
        private void assignDummableListToGridView<D>(IList<D> lstDummables, GridView V) where D : IDummable {
            var lstDummablesCopy = lstDummables;
            int checkedCnt = 0;
            if ((lstDummablesCopy != null) && (lstDummablesCopy.Any())) {
                checkedCnt = lstDummablesCopy.Count(d => d.Dummy);
                if (checkedCnt > 1) {
                    lstDummablesCopy = lstDummablesCopy.OrderByDescending(d => d.Dummy).ThenBy(t => t.SortingName).ToList();
                }
            }
            V.GridControl.DataSource = lstDummablesCopy;
            if (checkedCnt == 1) {
                var index = lstDummablesCopy.FindIndex(rf => rf.Dummy);
                gvFocusRow(index, V);
            }
        }
        #endregion Приватные методы

        /// <summary>
        /// Always reports nameOnly, so the mode checks in allRepForms reduce to whether the cache
        /// is empty.
        /// </summary>
        public SearchMode searchMode {
            get { return SearchMode.nameOnly; }
        }
        private IList<DrasaVex.Domain.ReportForms.Info.ReportFormsInfo> allRepForms {
            get {
                // Returns the cached report form list, loading it on first use with name-only
                // criteria.
                var searchCriteria = new SelectFromVReportSlotCriteria();
                searchCriteria.searchNameOnly = (SearchMode.nameOnly == searchMode);
                var resList = _lstNameOnly;
                // A fresh load hooks each form's check change to updSearchByRepForms, which
                // maintains the selectedNameOnly counter.
                if (resList == null) {
                    resList = VReportFormsInfoList.getList(searchCriteria);
                    foreach (var rf in resList) {
                        rf.onChangeDummy = updSearchByRepForms;
                    }
                }
                var getAllList = ((searchMode == SearchMode.nameOnly) &&
                                 (_lstNameOnly == null));
                // The counter is reset together with the new list, since it counts checks made on
                // that list.
                if (getAllList) {
                    _lstNameOnly = resList;
                    selectedNameOnly = 0;
                }
                return _lstNameOnly;
            }
        }

        /// <summary>
        /// Признак, выбранной формы из "Моих отчетов": либо информационной формы, либо формы из комплекта сводной отчетности.
        /// Обновляется при инициализации формы и при выборе формы.
        /// </summary>
        /// <param name="sender"></param>
        private void updSearchByRepForms(object sender) {
            // The counter goes up on each check and down on each uncheck, so it equals the number
            // of checked forms only while every toggle is reported once; updEnabledGcPFR and
            // sbSearchEnabled then refresh the dependent controls.
            ReportFormsInfo u = sender as ReportFormsInfo;
            if (u.Dummy) {
                selectedNameOnly++;
            } else {
                selectedNameOnly--;
            }
            updEnabledGcPFR();
            sbSearchEnabled();
        }

        /// <summary>
        /// Fetches the PFR form list through the CSLA data portal; updEnabledGcPFR reads
        /// pftRepForms, so this has to run before any form check is handled.
        /// </summary>
        private void loadPftRepForms() {
            // получить список форм ПФР (для обновления доступности формы “Поиск документів” в компоненте ПФР)
            ReportFormsInfoList lProvider = Csla.DataPortal.Fetch<ReportFormsInfoList>(TemplateUtils.GetPfrForms());
            pftRepForms = lProvider;
        }

        private void updEnabledGcPFR() {
            // The group is enabled when at least one checked form's Id is among the PFR forms;
            // e.g. with PFR forms {A, B} and checked {B, C}, the intersection {B} enables it.
            gcPFR.Enabled = (pftRepForms.Select(s => s.Id).Intersect((allRepForms.Where(a => a.Dummy).Select(s => s.Id)))).Any();
        }

        /// <summary>
        /// Включена ли в форму элементов для поиска информации, полученной из ПФР.
        /// </summary>
        /// <returns>истина, если включена.</returns>
        private bool pfrSearchEnabled() {
            // Reads the enablement set by updEnabledGcPFR instead of keeping a separate flag.
            return gcPFR.Enabled;
        }
    }
}
