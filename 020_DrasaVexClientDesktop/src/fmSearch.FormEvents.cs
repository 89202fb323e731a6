/*
 * Drives the document search form. It keeps selection flags on cached lists of streams and
 * agencies, and it turns the period controls on and off as the in-year, range and all-time options
 * change. When the search button is pressed, it builds a criteria object from the controls.
 * sbOK_Click checks how many report forms are selected, runs VReportSlotInfoList.SelectList behind
 * a wait form, logs the search, and closes the dialog with OK only when documents were found. The
 * simple tab and the extended tabs are shown one at a time through the extraSearch property, whose
 * value is read from local settings on load and written back on closing. LoadSearchForm builds the
 * form behind a splash screen, shows it modally and passes it to a callback on OK.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Client.Desktop.WaitForms;

using Microsoft.Practices.ObjectBuilder2;

using DevExpress.XtraSplashScreen;

using DrasaVex.Domain.ReportForms.Info;
using DrasaVex.Domain.ReportForms.Criteria;

using DrasaVex.Domain.Enums;

using CommonServiceLocator;
using Unity;
using DevExpress.XtraGrid.Views.Grid;
using System.Collections;
using System.IO;
using DrasaVex.Client.Main.Common;
using DrasaVex.Client.Main.Export;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraBars.Navigation;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using CriteriaID = System.Tuple<bool, System.Collections.Generic.List<System.Tuple<bool, System.Guid>>>;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace DrasaVex.Client.Desktop
{
    public partial class fmSearch : DevExpress.XtraEditors.XtraForm
    {
        /// <summary>
        /// Все программные средства 
        /// </summary>
        private IList<SelectingStreamsInfo> allStreams
        {
            get
            {
                // The first read loads the full list with a null argument and attaches the change
                // callback. Every later read returns the same cached list.
                if (_lstStreams == null)
                {
                    _lstStreams = SelectingStreamsInfoList.GetSelectingStreamsList(null);
                    // Passing false attaches updSearchByStream to each stream, so changing that
                    // stream's Dummy flag calls it.
                    allStreamsSetOnChange(_lstStreams, false);
                }
                return _lstStreams;
            }
        }

        private void allStreamsSetOnChange(IList<SelectingStreamsInfo> lst, bool clear)
        {
          // With clear set to true the callback is detached by assigning null; otherwise each item
          // gets its own new delegate.
          lst.ForEach(si=>si.onChangeDummy = clear ? null : new onChangeField(updSearchByStream));
        }

        /// <summary>
        /// Выделенные фиктивные  программные средства 
        /// </summary>
        private IList<Guid> selectedStreamIDs
        {
            get
            {
                // Null means stream filtering is off. When it is on, the result is a list that may
                // be empty if no stream is marked.
                if (searchByStream)
                {
                    return returnDummable<SelectingStreamsInfo>(allStreams, g => g.Id);
                }

                return null;
            }

            set
            {
                // Replaces the marked set and zeroes selectedStreams. Example: with streams A, B
                // and C where B is marked, assigning {A, C} leaves A and C marked and B cleared.
                setDummable<SelectingStreamsInfo>(allStreams, value, g => g.Id, () => selectedStreams = 0);
            }
        }

        /// <summary>
        /// Выделенные фиктивные  получатели (госорганы)
        /// </summary>
        private IList<Guid> selectedAgenciesIDs
        {
            get
            {
                if (searchByAgency)
                {
                    return returnDummable<StateAgencyStreamInfo>(allAgencies, g => g.ReceiverID);
                }

                return null;
            }

            set
            {
                // Same replacement for agencies, matched by ReceiverID, with selectedAgencies
                // zeroed in between.
                setDummable<StateAgencyStreamInfo>(allAgencies, value, g => g.ReceiverID, () => selectedAgencies = 0);
            }
        }


        /// <summary>
        /// Выстовляет в списке поля Dummy
        /// </summary>
        /// <param name="lstMaster">Сам список</param>
        /// <param name="guids">Список dummy-элементов, должен быть на списке</param>
        private void setDummable<T>(IList<T> lstMaster, IList<Guid> guids, extractGuid<T> extrctGuid, beforeSet bs)
            where T : IDummable
        {
           // Every flag is cleared first, so a set replaces the selection instead of adding to it.
           if(lstMaster != null && lstMaster.Any())
            {
            lstMaster.Where(w => w.Dummy).ForEach(fe => fe.Dummy = false);
            };

            // The callback runs after clearing and before marking; both callers use it to zero
            // their selection counter.
            bs();

            // A null or empty id list leaves the list fully cleared. Ids not found in the list are
            // ignored, and a repeated id marks its item only once.
            if (guids != null && guids.Any())
            {
                lstMaster.Where(w => guids.Contains(extrctGuid(w))).ForEach(itm => itm.Dummy = true);
            }
        }
        /// <summary>
        /// Формирует список из элементов с Dummy = true
        /// </summary>
        private IList<Guid> returnDummable<T>(IList<T> lst, extractGuid<T> guid)
            where T : IDummable
        {
            // The result is never null: it is empty when the list is null, empty or has nothing
            // marked, and otherwise follows the list's order.
            IList<Guid> result = new List<Guid>();
            if (lst != null && lst.Any())
            {
                lst.Where(w => w.Dummy).
                    ForEach(t => result.Add(guid(t)));
            }

            return result;
        }
        /// <summary>
        /// Сброс выбора в выпадающем списке по клавише Delete
        /// </summary>
        private void CB_KeyDown(object sender, KeyEventArgs e)
        {
            // Index -1 leaves the editor with no item and raises its SelectedIndexChanged like any
            // other selection change.
            if (Keys.Delete == e.KeyCode)
            {
                (sender as DevExpress.XtraEditors.ComboBoxEdit).SelectedIndex = -1;
            }
        }
        private void rchYear_CheckStateChanged(object sender, EventArgs e)
        {
            bool isChecked = (bool)rchYear.EditValue;
            // The in-year year and period controls follow the option's check state.
            enableControls(isChecked, cbPeriodP, labP, cbPeriodY);
            if (isChecked)
            {
                sbSearchEnabled();
                // Calling the handler directly makes the hint match the current period before
                // later changes are subscribed to.
                cbPeriodP_SelectedIndexChanged(cbPeriodP, EventArgs.Empty);
                // The hint handler is attached only while the option is checked, and it is removed
                // on uncheck, so period changes made in other modes do not rewrite the hint.
                cbPeriodP.SelectedIndexChanged
                            += new EventHandler(cbPeriodP_SelectedIndexChanged);
            }
            else
                cbPeriodP.SelectedIndexChanged
                            -= new EventHandler(cbPeriodP_SelectedIndexChanged);
        }

        private void cbPeriodY_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Clearing either combo clears both, so year and period are never left half set.
            if ((sender as DevExpress.XtraEditors.ComboBoxEdit).SelectedIndex == -1)
            {
                cbPeriodY.SelectedIndex = -1;
                cbPeriodP.SelectedIndex = -1;
            }
            else
            {
                // Picking one of the pair while the other is empty fills the other with its first
                // entry. Example: year index 2 with period -1 sets the period to index 0.
                if (cbPeriodY.SelectedIndex > -1 && cbPeriodP.SelectedIndex == -1)
                {
                    cbPeriodP.SelectedIndex = 0;
                }
                if (cbPeriodP.SelectedIndex > -1 && cbPeriodY.SelectedIndex == -1)
                {
                    cbPeriodY.SelectedIndex = 0;
                }
            }


            // Removing before adding stops repeated runs from stacking extra subscriptions. From
            // here on, the handler also reacts to changes on the period combo.
            cbPeriodY.SelectedIndexChanged
                        -= new EventHandler(cbPeriodY_SelectedIndexChanged);
            cbPeriodY.SelectedIndexChanged
                        += new EventHandler(cbPeriodY_SelectedIndexChanged);
            cbPeriodP.SelectedIndexChanged
                        -= new EventHandler(cbPeriodY_SelectedIndexChanged);
            cbPeriodP.SelectedIndexChanged
                        += new EventHandler(cbPeriodY_SelectedIndexChanged);

            enableRepPeriod();
        }

        private void rchDiapazon_CheckStateChanged(object sender, EventArgs e)
        {
            // The range boundaries, their labels and the period-type list are enabled or disabled
            // together.
            enableControls((bool)rchDiapazon.EditValue,
                           labFromY, cbFromY,
                           labFromM, cbFromM,
                           labToY, cbToY,
                           labToM, cbToM,
                           labPTypes, lbPeriodTypes); 
            if ((bool)rchDiapazon.EditValue)
            {
                // The four boundary combos feed cbSelectedIndexChanged only while the range option
                // is checked.
                cbFromY.SelectedIndexChanged
                            += new EventHandler(cbSelectedIndexChanged);
                cbFromM.SelectedIndexChanged
                            += new EventHandler(cbSelectedIndexChanged);
                cbToY.SelectedIndexChanged
                            += new EventHandler(cbSelectedIndexChanged);
                cbToM.SelectedIndexChanged
                            += new EventHandler(cbSelectedIndexChanged);

                // A direct call with a null sender re-evaluates the search button at once for the
                // current values; the handler does not read its sender.
                cbSelectedIndexChanged(null, EventArgs.Empty);
            }
            else
            {
                cbFromY.SelectedIndexChanged
                            -= new EventHandler(cbSelectedIndexChanged);
                cbFromM.SelectedIndexChanged
                            -= new EventHandler(cbSelectedIndexChanged);
                cbToY.SelectedIndexChanged
                            -= new EventHandler(cbSelectedIndexChanged);
                cbToM.SelectedIndexChanged
                            -= new EventHandler(cbSelectedIndexChanged);
            }


        }

        private void cbSelectedIndexChanged(object sender, EventArgs e)
        {
            sbSearchEnabled();
        }



        /// <summary>
        /// The hint is chosen by the prefix of ReportLevelTypeStr for the period at idx. Example:
        /// "Quarter2" gives the quarter wording, "May" gives the month wording, and "Else" limits
        /// the message to the "Иное" folder only.
        /// </summary>
        private string formDateMessage(int idx)
        {
            string messTemplate = "Будет осуществлён поиск по документам отчетности {0} папки \"Иное\" выбранного года.";
            // Index -1 means no period is selected and yields an empty string.
            if (idx > -1)
            {
                if (lstPeriods[idx].ReportLevelTypeStr.StartsWith("Quarter"))
                {
                    return string.Format(messTemplate,
                        @"за указанный квартал, 3 месяца в пределах квартала и");
                }
                else if (!lstPeriods[idx].ReportLevelTypeStr.StartsWith("Else"))
                {
                    return string.Format(messTemplate, "за указанный месяц и");
                }
                else if (lstPeriods[idx].ReportLevelTypeStr.StartsWith("Else"))
                {
                    return string.Format(messTemplate, "только ");
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// Период поиска
        /// </summary>
        private SearchPeriod searchPeriod
        {
            get
            {
                // The options are tested in a fixed order of year, range, then all, and the first
                // checked one wins; with none checked the result is spNone.
                if (rchYear.Checked)
                {
                    return SearchPeriod.spInYear;
                }
                if (rchDiapazon.Checked)
                {
                    return SearchPeriod.spRange;
                }
                if (rchAll.Checked)
                {
                    return SearchPeriod.spAll;
                }
                return SearchPeriod.spNone;
            }
        }

        private void setSearchHint()
        {
            // Only in-year mode produces a hint; range mode and any other mode end with an empty
            // message.
            switch (searchPeriod)
            {
                case SearchPeriod.spInYear:
                    setExtraMessage(formDateMessage(cbPeriodP.SelectedIndex));
                    break;

                case SearchPeriod.spRange:
                    if (enableRangeSearch())
                    {
                        setExtraMessage(string.Empty);
                    }
                    else if (!enableRangeSearch())
                    {
                        setExtraMessage(string.Empty);
                    }
                    break;

                default:
                    setExtraMessage(string.Empty);
                    break;
            }
        }

        private void rchAll_CheckStateChanged(object sender, EventArgs e)
        {
            // The button is re-evaluated only when this option becomes checked.
            if ((bool)rchAll.EditValue)
            {
                sbSearchEnabled();
            }
        }

        private void fmSearch_Activated(object sender, EventArgs e)
        {
            // Inside an MDI parent, a maximized form is restored to normal size and the parent is
            // redrawn on each activation.
            if (MdiParent != null)
            {
                if (WindowState == FormWindowState.Maximized)
                {
                    WindowState = FormWindowState.Normal;
                }

                MdiParent.Refresh();
            }
        }

        private void spinPropDocNoLastN_KeyDown(object sender, KeyEventArgs e)
        {
            // Delete leaves the spin editor with empty text rather than a number.
            if (Keys.Delete == e.KeyCode)
            {
                (sender as DevExpress.XtraEditors.SpinEdit).Text = "";
            }
        }

        private void fmSearch_FormClosed(object sender, FormClosedEventArgs e)
        {
        }

        private void rbContain_CheckedChanged(object sender, EventArgs e)
        {
            // The note text and the match-type group can be edited only while the "contains"
            // option is chosen.
            teNote.Enabled = rbContain.Checked;
            rgLike.Enabled = rbContain.Checked;

            // Each change to the note options re-evaluates whether the search button is enabled.
            sbSearchEnabled();
        }

        private void rbPresent_CheckedChanged(object sender, EventArgs e)
        {
            sbSearchEnabled();
        }

        private void rbNone_CheckedChanged(object sender, EventArgs e)
        {
            sbSearchEnabled();
        }

        private void teNote_EditValueChanged(object sender, EventArgs e)
        {
            sbSearchEnabled();
        }

        private void sbClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        //Выполняет поиск док-тов по указанным критериям
        private void sbOK_Click(object sender, EventArgs e)
        {
            // More than five selected forms stops the search with a message, and nothing is
            // queried.
            if (selectedNameOnly > 5)
            {
                XtraMessageBox.Show(@"Допускается выбор не более 5 отчетных форм из списка!",
                               @"Слишком много форм выбрано!",
                               MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }
            else if (selectedNameOnly == 0)
            {
                // With no form selected, extended mode may still search when enableSearchRepForms
                // allows it; simple mode always requires at least one form.
                if (extraSearch)
                {
                    if (!enableSearchRepForms)
                    {
                        // The message lists the alternative conditions under which a search
                        // without selected forms is allowed.
                        XtraMessageBox.Show("Для осуществления поиска, необходимо, \n" +
                                            "  выбрать в списке отчетные формы (но не более 5 форм одновременно), \n" +
                                            "либо \n" +
                                            "  выбрать состояния документа, кроме \"Бланк (не создан)\", \n" +
                                            "   выбрать период отчетности \"Внутригодовой\" или \"Диапазон\", но не более 1 года, \n" +
                                            "  а так же, если в списке комплектов отчетности находится более 5 комплектов, \n" +
                                            "  отметить комплекты отчетности по которым будет осуществлен поиск \n" +
                                            "  ( на вкладке \"Комплекты отчетности\" )",
                                   @"Установите параметры поиска!",
                                   MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                        return;
                    }
                }
                else
                {
                    XtraMessageBox.Show(@"Выберете от 1 до 5 отчетных форм из списка!",
                                    @"Выберите отчетные формы!",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            // The wait form is created before the try block, so the finally block can close it
            // even when the query throws.
            DevExpress.XtraSplashScreen.SplashScreenManager waitFm =
                new DevExpress.XtraSplashScreen.SplashScreenManager(Owner, typeof(TreeListWaitForm), false,false);
            try
            {
                waitFm.ShowWaitForm();
                waitFm.SetWaitFormCaption("Поиск документов");
                waitFm.SetWaitFormDescription("Пожалуйста, подождите");

                // The criteria are also stored in lastCriteria, so the Recall button can load them
                // back into the controls.
                criteria = makeCriteria();
                lastCriteria = criteria;
                foundList = VReportSlotInfoList.SelectList(criteria);

                // The log text is the first form's name plus the found count. Example: several
                // forms and 12 hits give "Name.. Найдено: 12 ".
                registerUserEvent(Domain.EventLog.EventType.SearchDocInAdmin,docsByCriteria(criteria) +
                           string.Format("Найдено: {0} ", foundList != null ? foundList.Count : 0));
            }
            catch
            {
                // Any exception during the query is treated as no result and ends in the "not
                // found" message below.
                foundList = null;
            }
            finally
            {
                if (waitFm.IsSplashFormVisible)
                {
                    waitFm.CloseWaitForm();
                }
            }
            // A null or empty result keeps the dialog open for new criteria.
            if (foundList == null || !foundList.Any())
            {
                XtraMessageBox.Show(@"По заданным критериям документов не обнаружено!",
                                    @"Не найдено",
                                    MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            // Setting DialogResult closes the modal dialog with OK, which lets LoadSearchForm
            // invoke its callback.
            DialogResult = DialogResult.OK;
        }

        private string docsByCriteria(SelectFromVReportSlotCriteria criteria)
        {
            if(criteria.FormTypeIDs!=null && criteria.FormTypeIDs.Any())
            {
                // Only the first form is named; the ".." suffix marks that more than one form was
                // selected, and ". " marks a single form.
                return allRepForms.First(rf => rf.Id == criteria.FormTypeIDs.First()).RegularName + (criteria.FormTypeIDs.Count > 1 ? ".. " : ". ");
            }
            return string.Empty;

        }
        private void registerUserEvent(DrasaVex.Domain.EventLog.EventType eType, string othersInfo = null)
        {
            // INewEvent is resolved from the Unity container once and reused for later events.
            if (_newEvent == null)
            {
                _newEvent = ServiceLocator.Current.GetInstance<IUnityContainer>().Resolve<DrasaVex.Client.Desktop.Module.Interface.INewEvent>();
            }

            _newEvent.Create(eType, null, othersInfo);
        }
        /// <summary>
        /// Установка статуса поиска документа по умолчанию
        /// </summary>
        private void setDefaultDocSearchStatus(SearchDocumentStatus defStatus)
        {
            // The position of defStatus among valsSearchDocStatus is used directly as an index
            // into lbDocumentStatus.Items, so both lists must share the same order. A status that
            // is not found leaves every check unchanged.
            int idx = valsSearchDocStatus().FindIndex(f => defStatus.Equals(f.value));
            if (idx >= 0)
                lbDocumentStatus.Items[idx].CheckState = CheckState.Checked;
        }


        //выполняет при загрузке формы
        private void fmSearch_Load(object sender, EventArgs e)
        {
            // The status check handler is attached and the mode is read from settings; the
            // extraSearch setter shows or hides the tabs. Report forms are loaded before the
            // criteria are applied.
            streamTypesInited = false;
            lbDocumentStatus.ItemCheck += new DevExpress.XtraEditors.Controls.ItemCheckEventHandler(lbDocumentStatus_ItemCheck);
            extraSearch = DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.modeExtraSearch;
            // Recall is available only when earlier criteria exist.
            btRecall.Enabled = (null != lastCriteria);
            gcPFR.Visible = true;
            gcPFR.Enabled = false;
            loadPftRepForms();

            loadFromCriteria();
            colKND.Width = 70;
        }

        /// <summary>
        /// Applies the current criteria to the controls, if there are any, and then picks the tab
        /// page for the current mode.
        /// </summary>
        private void loadFromCriteria()
        {
            if (criteria != null)
            {
                initByCriteria();
            }

            // changePg is true when the target page is already selected. In that case
            // SelectedPageChanged will not fire, so Tabs_SelectedPageChanged is called directly
            // below.
            bool changePg = false;
            // Simple mode always shows tabBrif. Extended mode shows the saved lastTabIndex when it
            // is a valid page index and otherwise shows tabFormPeriodStatus. Example: lastTabIndex
            // 3 with three pages is out of range.
            if (!extraSearch)
            {
                changePg = Tabs.SelectedPage == tabBrif;
                Tabs.SelectedPage = tabBrif;
            }
            else if (criteria != null && criteria.lastTabIndex > -1 && criteria.lastTabIndex < Tabs.Pages.Count)
            {
                changePg = Tabs.SelectedPageIndex == criteria.lastTabIndex;
                Tabs.SelectedPageIndex = criteria.lastTabIndex;
            }
            else
            {
                changePg = Tabs.SelectedPage == tabFormPeriodStatus;
                Tabs.SelectedPage = tabFormPeriodStatus;

            }

            if(changePg)
            {
                Tabs_SelectedPageChanged(null, null);
            }

            sbSearchEnabled();

            // In extended mode this jumps to tabFormPeriodStatus only when there are no criteria,
            // so it keeps the page chosen above.
            sbExtraSearchAjust();
        }

        #region Базовый поиск

        private void initBrifPeriod()
        {
            // Runs once per form, so returning to the simple tab does not reset the user's year
            // and period to the defaults.
            if (_initedBrifPeriod) return;
            initCB_FromList<short>(lstYears, cbBrifYear);
            initCB_PeriodNames(lstPeriods, cbBrifPeriod);
            setDefaultDates(new CBoxes() { cbYear = cbBrifYear, cbPeriod = cbBrifPeriod });
            _initedBrifPeriod = true;
        }

        private void initTabBrif()
        {
                // A null data source marks the grid as not yet bound; binding happens on the first
                // visit with the term column hidden.
                if(brifRepForms.DataSource == null)
                {
                    colTermBrif.Visible = false;
                    assignDummableListToGridView<ReportFormsInfo>(allRepForms, vBrifRepForms);
                }
                initBrifPeriod();
        }

        private bool extraSearch
        {
            get
            {
                return _extraSearch;
            }
            set
            {
                // Turning extended mode on fills the simple-tab year and period combos first,
                // because sbExtraSearch_Click copies their indexes right after setting this
                // property.
                if (value)
                {
                    initBrifPeriod();
                }
               
                // tabBrif is enabled and visible only in simple mode, and each other page only in
                // extended mode.
                Tabs.Pages.ForEach(pg =>
                                       {
                                           if (pg == tabBrif)
                                           {
                                               pg.Enabled = !value;
                                           }
                                           else
                                           {
                                              pg.Enabled = value;
                                           }
                                           pg.PageVisible = pg.Enabled;
                                               
                                            }
                                   );
                Refresh();

                // The backing field changes only after the pages are switched, so reads of
                // extraSearch before this line still see the old mode.
                _extraSearch = value;
            }
        }

        private void cbBrifPeriod_SelectedIndexChanged(object sender, EventArgs e)
        {
            lblMessage.Text = formDateMessage(cbBrifPeriod.SelectedIndex);
        }


        /// <summary>
        /// Copies the simple-tab choice into every extended control. The year goes to both range
        /// ends and the in-year year; the period goes to the month bounds and the in-year period.
        /// Indexes are copied directly, so the combos are expected to hold the same lists.
        /// </summary>
        private void brifDateSelect_SelectedIndexChanged(object sender, EventArgs e)
        {
            cbFromY.SelectedIndex = cbBrifYear.SelectedIndex;
            cbToY.SelectedIndex = cbBrifYear.SelectedIndex;
            int idxS, idxE;
            // getMonthIdxs returns 1-based months while the month combos are 0-based, hence the -1
            // below. Example: "Quarter3" gives 7 and 9, which select month indexes 6 and 8.
            getMonthIdxs(cbBrifPeriod.SelectedIndex, out idxS, out idxE);

            // An unknown period gives 0 and 0, which set both month combos to -1 and clear them.
            cbFromM.SelectedIndex = idxS - 1;
            cbToM.SelectedIndex = idxE - 1;

            cbPeriodY.SelectedIndex = cbBrifYear.SelectedIndex;
            cbPeriodP.SelectedIndex = cbBrifPeriod.SelectedIndex;
        }

        private void getMonthIdxs(int idx, out int idxStart, out int idxEnd)
        {
            idxStart = 0;
            idxEnd = 0;

            // An index outside lstPeriods leaves both months at 0.
            if (idx < 0 || idx >= lstPeriods.Count) return;

            // Each month maps to itself, each quarter to its three months, and "Else" to the whole
            // year; any other text leaves 0 and 0.
            switch (lstPeriods[idx].ReportLevelTypeStr)
            {
                case "January":
                    idxStart = 1;
                    idxEnd = 1;
                    break;
                case "February":
                    idxStart = 2;
                    idxEnd = 2;
                    break;
                case "March":
                    idxStart = 3;
                    idxEnd = 3;
                    break;
                case "Quarter1":
                    idxStart = 1;
                    idxEnd = 3;
                    break;

                case "April":
                    idxStart = 4;
                    idxEnd = 4;
                    break;
                case "May":
                    idxStart = 5;
                    idxEnd = 5;
                    break;
                case "June":
                    idxStart = 6;
                    idxEnd = 6;
                    break;
                case "Quarter2":
                    idxStart = 4;
                    idxEnd = 6;
                    break;

                case "July":
                    idxStart = 7;
                    idxEnd = 7;
                    break;
                case "August":
                    idxStart = 8;
                    idxEnd = 8;
                    break;
                case "September":
                    idxStart = 9;
                    idxEnd = 9;
                    break;
                case "Quarter3":
                    idxStart = 7;
                    idxEnd = 9;
                    break;


                case "October":
                    idxStart = 10;
                    idxEnd = 10;
                    break;
                case "November":
                    idxStart = 11;
                    idxEnd = 11;
                    break;
                case "December":
                    idxStart = 12;
                    idxEnd = 12;
                    break;
                case "Quarter4":
                    idxStart = 10;
                    idxEnd = 12;
                    break;

                case "Else":
                    idxStart = 1;
                    idxEnd = 12;
                    break;

                default:
                    break;
            }

        }


        private void sbExtraSearch_Click(object sender, EventArgs e)
        {
            // Entering extended mode builds the period tab, then copies the simple year and period
            // into the in-year controls and checks the in-year option. Leaving extended mode only
            // returns to the simple tab through sbExtraSearchAjust.
            extraSearch = !extraSearch;
            if (extraSearch)
            {
                initTabFormPeriodStatus();
                Tabs.SelectedPage = tabFormPeriodStatus;

                cbPeriodY.SelectedIndex = cbBrifYear.SelectedIndex;
                cbPeriodP.SelectedIndex = cbBrifPeriod.SelectedIndex;
                rchYear.Checked = true;
            }
            sbSearchEnabled();

            sbExtraSearchAjust();

        }

        private void sbExtraSearchAjust()
        {
            // The caption and image name the mode that the next click switches to.
            if (_extraSearch)
            {
                sbExtraSearch.Text = "Простой интерфейс";
                sbExtraSearch.ImageIndex = 1;
                if(criteria == null)
                {
                    Tabs.SelectedPage = tabFormPeriodStatus;
                }
            }
            else
            {
                sbExtraSearch.Text = "Расширенные установки";
                sbExtraSearch.ImageIndex = 0;
                Tabs.SelectedPage = tabBrif;
            }
        }

        private void fmSearch_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The chosen mode is saved so that the next load of the form opens in the same mode.
            DrasaVex.Client.Desktop.Module.Interface.LocalSettings.LocalSettings.Instance.modeExtraSearch = extraSearch;
        }

        private void cbPeriodP_SelectedIndexChanged(object sender, EventArgs e)
        {
            setExtraMessage(formDateMessage(cbPeriodP.SelectedIndex));
        }

        private void setExtraMessage(string text)
        {
            lbExtraMessage.Text = text;
        }


        /// <summary>
        /// One CustomFilter is built lazily per grid and kept in the field passed by reference.
        /// </summary>
        private void execFilter(object sender,RowFilterEventArgs e, ref CustomFilter cf)
        {
            if (cf == null)
            {
                cf = new CustomFilter(sender as GridView);
            }
            // A row stays visible when the find text is empty or the filter matches it; Handled
            // replaces the grid's own decision for that row.
            e.Visible = string.IsNullOrEmpty((sender as GridView).FindFilterText) || cf.isFiltered(e.ListSourceRow);

            e.Handled = true;

        }

        private void vRepForms_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            execFilter(sender, e, ref _RepForms_CustomFilter);
        }

        private void vBrifRepForms_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            execFilter(sender, e, ref _BrifRepForms_CustomFilter);
        }

        private void vTaxPayer_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            execFilter(sender, e, ref _TaxPayer_CustomFilter);
        }

        private void vAgency_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            execFilter(sender, e, ref _Agency_CustomFilter);
        }

        private void vAgency_DataSourceChanged(object sender, EventArgs e)
        {
            // A new data source discards the cached filter, so the next filtered row builds a
            // fresh one for the new data.
            _Agency_CustomFilter = null;
        }

        private void vReportStream_CustomRowFilter(object sender, RowFilterEventArgs e)
        {
            execFilter(sender, e, ref _ReportStream_CustomFilter);
        }

        private void vReportStream_DataSourceChanged(object sender, EventArgs e)
        {
            _ReportStream_CustomFilter = null;
        }

        private void vRepForms_CustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            // Only the displayed KND text is cut to seven characters; the underlying value stays
            // whole. Example: "1234567890" is shown as "1234567".
            if("KND".Equals(e.Column.FieldName.ToUpper()))
            {
                string val = e.Value == null ? string.Empty : e.Value.ToString();
                e.DisplayText = val.Length > 7 ? val.Substring(0, 7) : val;
            }
        }

        private void btRecall_Click(object sender, EventArgs e)
        {
            // Reapplies the criteria of the last search to the controls and tab selection.
            if (lastCriteria == null) return;
            criteria = lastCriteria;
            loadFromCriteria();
        }


        #endregion
        /// <summary>
        /// Отображает форму ожидания
        /// </summary>
        /// <param name="Owner">Родительская форма</param>
        /// <param name="cap">Заглавие </param>
        /// <param name="desc">Текст для вывода</param>
        /// <returns>Созданный и открытый Менеджер форм ожидания</returns>
        public static SplashScreenManager newSplashForm(Form Owner, string cap = "", string desc = "")
        {
            SplashScreenManager waitForm = null;
            // The wait form is shown at once. An empty caption or description leaves the wait
            // form's own text, and the caller must close the returned manager.
            waitForm = new SplashScreenManager(Owner, typeof(Search.WaitFormNewDoc), false, false);
            waitForm.ShowWaitForm();
            if (cap != "")
            {
                waitForm.SetWaitFormCaption(cap);
            }
            if (desc != "")
            {
                waitForm.SetWaitFormDescription(desc);
            }

            return waitForm;
        }

        public static fmSearch LoadSearchForm(Form owner, SelectFromVReportSlotCriteria criteria, Action<fmSearch> onResultOk)
        {
            fmSearch result = null;
            SplashScreenManager newForm = null;
            try
            {
                // The splash closes in finally even if the constructor throws; that exception then
                // propagates without the dialog being shown.
                newForm = newSplashForm(owner, "Загрузка окна поиска", "");
                result = new fmSearch(criteria) { StartPosition = FormStartPosition.CenterScreen };
            }
            finally
            {
                if (newForm != null && newForm.IsSplashFormVisible)
                {
                    newForm.CloseWaitForm();
                }
            }
            // The form is shown modally, and the callback runs only on OK; the form is returned in
            // either case.
            if (result.ShowDialog() == DialogResult.OK && onResultOk != null)
            {
                onResultOk(result);
            }
            return result;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer components container before the base form is disposed.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
