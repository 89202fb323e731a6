/*
 * Edits one root record of an income tax report in two tabs: person details on the first, and a
 * list of per-rate sheets with the sheet and correction numbers on the second. Editors are bound
 * through two BindingSources, one for the record's fields and one for the box's IsReadOnly.
 * OnRecordChanged takes the report year from ReportBegDate, recalculates auto fields when
 * editable, binds the sheet list, rebuilds the resident-status list for that year and syncs the
 * child SheetBox with the selected sheet. RefreshControls re-derives button enablement and panel
 * visibility from the correction type, read-only state and current sheet, and runs after record,
 * property and focus changes. Changing the resident status can strip items the new status
 * disallows once the user confirms, and two buttons copy the person to a dictionary or compute
 * numbers through server queries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2024;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2024
{
    /// <summary>
    /// Relies on RootBox_Base for Record, IsReadOnly, Volume and the overridable hooks. The fields
    /// fYear, fSelectedYear and fCurrSheet carry state between those hooks and the event handlers.
    /// </summary>
    internal class RootBox : RootBox_Base
    {
        #region ФОРМА И ПЕРВОНАЧАЛЬНАЯ НАСТРОЙКА
        public RootBox()
        {
            // Must run first, because the calls below use theControlBS, theRecordBS and theSheet,
            // which it creates.
            InitializeComponent();
            this.CorrectDataBindingMode();
            // In the designer code every editor's ReadOnly is bound to IsReadOnly through
            // theControlBS, and its EditValue to a RootRec property through theRecordBS.
            RegisterBindSources(theControlBS, theRecordBS);
            // theSheet later receives the selected SheetRec in OnSheetSelectionChanged.
            RegisterChildBox(theSheet, true);
            this.NeedPropertyChangedEvent = true;
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(aDisposing);
        }

        protected override void PrepareSelfControls()
        {
            PopulateCitizenship();
            // Forced with today's year so the status lookup has a list before any record arrives.
            // For example, today in 2025 gives the 9-entry list, and a record for 2026 later
            // rebuilds it with 11 entries.
            PopulateResidentStatus(DateTime.Today.Year, true);
            PopulatePassportType();
            PopulateCorrType();
            // With no record yet, RefreshControls returns at once, so this call only matters if a
            // record is already set.
            RefreshControls();
        }
        #endregion

        #region Текущее представление записи
        protected override void OnRecordChanged(RootRec aValue)
        {
            if (aValue != null)
            {
                // fYear is not reset when a null record arrives, so the status list keeps the
                // previous year's entries in that case.
                fYear = aValue.ReportBegDate.Year;
                if (!this.IsReadOnly)
                {
                    // Only editable records are recalculated, so a read-only record is left
                    // unmodified.
                    aValue.RecalcAutoCalc();
                }
                theSheetsList.DataSource = aValue.Sheets;
            }
            else
            {
                // Assigning the type gives the grid the SheetRec column schema with no rows.
                theSheetsList.DataSource = typeof(SheetRec);
            }
            PopulateResidentStatus(fYear);
            // Updates fCurrSheet from the new grid contents before RefreshControls uses it to
            // decide whether theSheet is visible.
            OnSheetSelectionChanged();
            RefreshControls();
            base.OnRecordChanged(aValue);
        }
        #endregion

        #region Список гражданств (на вкладке "Общие сведения")
        private void PopulateCitizenship()
        {
            theCitizenship.Properties.DataSource = CountriesDict.GetAllCountries();
            theCitizenship.Properties.ValueMember = "Id";
            theCitizenship.Properties.DisplayMember = "ShortName";
        }
        #endregion

        #region Статус налогоплательщика (на вкладке "Общие сведения")
        /// <summary>
        /// Rebuilds only when the year differs from fSelectedYear, unless forced. For example, with
        /// fSelectedYear 2025, a call with 2025 returns early and a call with 2026 builds the
        /// longer list. The first entry has a null key and empty text, which lets the nullable
        /// ResidentStatus be cleared.
        /// </summary>
        private void PopulateResidentStatus(int aYear, bool aForced = false)
        {
            if (!aForced && fSelectedYear == aYear)
            {
                return;
            }
            List<KeyValuePair<PfrResidentStatus?, string>> lData = null;
            // From 2026 on, the list adds NREaes and ForAgent to the eight statuses offered for
            // earlier years.
            if (aYear >= 2026)
            {
                lData = new List<KeyValuePair<PfrResidentStatus?, string>>
                {
                    new KeyValuePair<PfrResidentStatus?, string>(null, ""),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Resident, "1: резидент"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NonResident, "2: нерезидент"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRSpecialist, "3: нерезидент - высококвалифицированный специалист"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRAssistant, "4: нерезидент - участник программы содействия"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRRefugee, "5: нерезидент - беженец"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Patent, "6: иностранный гражданин, работающий по патенту"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.ResSpecialist, "7: резидент - высококвалифицированный специалист"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Remote, "8: нерезидент – дистанционный работник / работы в сети Интернет"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NREaes, "9: нерезидент – гражданин ЕАЭС"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.ForAgent, "0: иностранный агент")
                };
            }
            else
            {
                lData = new List<KeyValuePair<PfrResidentStatus?, string>>
                {
                    new KeyValuePair<PfrResidentStatus?, string>(null, ""),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Resident, "1: резидент"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NonResident, "2: нерезидент"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRSpecialist, "3: нерезидент - высококвалифицированный специалист"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRAssistant, "4: нерезидент - участник программы содействия"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRRefugee, "5: нерезидент - беженец"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Patent, "6: иностранный гражданин, работающий по патенту"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.ResSpecialist, "7: резидент - высококвалифицированный специалист"),
                    new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Remote, "8: нерезидент – дистанционный работник / работы в сети Интернет")
                };
            }
            // ValueMember "Key" makes the editor's value the nullable status itself, matching the
            // bound RootRec.ResidentStatus.
            theResidentStatus.Properties.DataSource = lData;
            theResidentStatus.Properties.ValueMember = "Key";
            theResidentStatus.Properties.DisplayMember = "Value";
            // Remembered for the early-return check at the top.
            fSelectedYear = aYear;
        }
        #endregion

        #region Удостоверение личности (на вкладке "Общие сведения")
        private void PopulatePassportType()
        {
            thePassportCertType.Properties.DataSource = PassportTypesDict.GetAllPassportTypes();
            thePassportCertType.Properties.ValueMember = "Id";
            thePassportCertType.Properties.DisplayMember = "Name";
        }
        #endregion

        #region Тип коррекции (на вкладке "Справки о доходах")
        /// <summary>
        /// Offers only Source, Correcting and Cancelling; PfrCorrType.None is not in the list.
        /// </summary>
        private void PopulateCorrType()
        {
            List<KeyValuePair<PfrCorrType, string>> lData = new List<KeyValuePair<PfrCorrType, string>>
            {
                new KeyValuePair<PfrCorrType, string>(PfrCorrType.Source, "исходная"),
                new KeyValuePair<PfrCorrType, string>(PfrCorrType.Correcting, "корректирующая"),
                new KeyValuePair<PfrCorrType, string>(PfrCorrType.Cancelling, "аннулирующая")
            };
            theCorrType.Properties.DataSource = lData;
            theCorrType.Properties.ValueMember = "Key";
            theCorrType.Properties.DisplayMember = "Value";
        }
        #endregion

        #region Обновление элементов управления
        /// <summary>
        /// Only the resident status and correction type trigger a refresh here; every property
        /// change is still forwarded to the base.
        /// </summary>
        protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
        {
            if (e.PropertyName == RootRec.PResidentStatus.Name)
            {
                RefreshControls();
            }
            else if (e.PropertyName == RootRec.PCorrType.Name)
            {
                RefreshControls();
            }
            base.OnRecordPropertyChanged(e);
        }


        /// <summary>
        /// For example, CorrType Correcting shows the correction number editor and label, while
        /// Cancelling hides the sheets panel and the sheet editor whatever the selection. Delete
        /// needs an editable box and a selected row, and copy-to-dictionary needs a non-empty
        /// PfrPersonID.
        /// </summary>
        private void RefreshControls()
        {
            if (Record == null)
            {
                return;
            }
            PfrResidentStatus lStatus = GetResidentStatus();
            PfrCorrType lCorrType = GetCorrType();

            theCopyToDict.Enabled = Stuff.NotEmpty(Record.PfrPersonID);

            theCorrNum.Visible = (lCorrType == PfrCorrType.Correcting);
            theLCorrNum.Visible = (lCorrType == PfrCorrType.Correcting);
            theCalcNumbers.Enabled = !IsReadOnly;

            theAddSheet.Enabled = !IsReadOnly;
            theDeleteSheet.Enabled = (!IsReadOnly && DxGridUtils.IsAnyRowSelected(theSheetsView));

            theSheetsPanel.Visible = (lCorrType != PfrCorrType.Cancelling);
            theSheet.Visible = (fCurrSheet != null && lCorrType != PfrCorrType.Cancelling);
        }

        /// <summary>
        /// Returns the cast -1 as a sentinel when there is no record or no status. The sentinel is
        /// passed as-is to the default rate and KBK lookups for new sheets.
        /// </summary>
        private PfrResidentStatus GetResidentStatus()
        {
            if (Record != null)
            {
                if (Record.ResidentStatus != null)
                {
                    return Record.ResidentStatus.Value;
                }
            }
            return (PfrResidentStatus)(-1);
        }
        /// <summary>
        /// With no record, the result is None, so the panels stay visible and the correction number
        /// stays hidden.
        /// </summary>
        private PfrCorrType GetCorrType()
        {
            if (Record != null)
            {
                return Record.CorrType;
            }
            return PfrCorrType.None;
        }

        /// <summary>
        /// Everything except the sentinel, Resident and ResSpecialist counts as non-resident,
        /// including Patent and Remote.
        /// </summary>
        private static bool IsNonResidentStatus(PfrResidentStatus aStatus)
        {
            switch (aStatus)
            {
                case (PfrResidentStatus)(-1):
                case PfrResidentStatus.Resident:
                case PfrResidentStatus.ResSpecialist:
                    return false;

                default:
                    return true;
            }
        }

        /// <summary>
        /// For the -1 sentinel both this and IsNonResidentStatus return false.
        /// </summary>
        private static bool IsResidentStatus(PfrResidentStatus aStatus)
        {
            return (aStatus == PfrResidentStatus.Resident || aStatus == PfrResidentStatus.ResSpecialist);
        }

        public NdflOpt_2024.RootRec GetOptions()
        {
            // The as-cast yields null if the "static" subdocument of this type is not a
            // NdflOpt_2024.RootRec.
            return Volume.DocContext.GetSpecialSubdoc("static", PfrSubDocType.Ndfl6Options2024, false) as NdflOpt_2024.RootRec;
        }
        #endregion

        #region Вкладка "Справки о доходах" (список записей по ставкам)
        /// <summary>
        /// The grid itself disallows adding rows, so new sheets come only through this button.
        /// AddNewRow raises InitNewRow, where defaults are filled in, and UpdateCurrentRow then
        /// commits the row to the bound Sheets collection.
        /// </summary>
        private void theAddSheet_Click(object sender, EventArgs e)
        {
            if (IsReadOnly || Record == null)
            {
                return;
            }
            theSheetsView.AddNewRow();
            theSheetsView.UpdateCurrentRow();
        }

        /// <summary>
        /// Rate and Kbk defaults depend on the current resident status, and the two tax flags are
        /// copied from the options subdocument.
        /// </summary>
        private void theSheetsView_InitNewRow(object sender, InitNewRowEventArgs e)
        {
            SheetRec lSheet = theSheetsView.GetRow(e.RowHandle) as SheetRec;
            lSheet.Rate = NdflDicts.GetDefaultRateByResidentStatus(GetResidentStatus());
            lSheet.Kbk = NdflDicts.GetDefaultKbkByResidentStatus(GetResidentStatus());
            var lOpt = GetOptions();
            lSheet.TakenTaxSameAsCalc = lOpt.TakenTaxSameAsCalc;
            lSheet.AutoCalcTax = lOpt.AutoCalcTax;
        }

        private void theDeleteSheet_Click(object sender, EventArgs e)
        {
            if (IsReadOnly || Record == null)
            {
                return;
            }
            // The handle is captured before the dialog so the row confirmed is the row deleted.
            int lHandle = DxGridUtils.GetSelectedRowHandle(theSheetsView);
            SheetRec lSheet = DxGridUtils.GetSelectedRowObject(theSheetsView) as SheetRec;
            if (lSheet == null)
            {
                return;
            }
            // The prompt shows the rate, so a Rate of 15 makes the question end with "15%?".
            // Answering No leaves the row in place.
            if (!OiDialogs.YesNoMsgBox("Удалить сведения по ставке " + lSheet.Rate.ToString() + "%?", "Удаление записи"))
            {
                return;
            }
            theSheetsView.DeleteRow(lHandle);
        }

        private void theSheetsView_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Focus changes are what move the child SheetBox to another sheet.
        /// </summary>
        private void theSheetsView_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            OnSheetSelectionChanged();
        }

        /// <summary>
        /// When exactly one row is selected, theSheet gets that SheetRec. Otherwise only fCurrSheet
        /// is cleared, and RefreshControls then hides theSheet without changing its Record.
        /// </summary>
        private void OnSheetSelectionChanged()
        {
            if (DxGridUtils.IsOneRowSelected(theSheetsView))
            {
                SheetRec lSheet = DxGridUtils.GetSelectedRowObject(theSheetsView) as SheetRec;
                theSheet.Record = lSheet;
                fCurrSheet = lSheet;
            }
            else
            {
                fCurrSheet = null;
            }
            RefreshControls();
        }
        #endregion

        #region Поведение при изменении значения статуса резидентства
        /// <summary>
        /// Runs before the bound value changes, so setting e.Cancel keeps the old status.
        /// Disallowed items are removed while ResidentStatus still holds the old value.
        /// </summary>
        private void theResidentStatus_EditValueChanging(object sender, ChangingEventArgs e)
        {
            if (Record == null || IsReadOnly)
            {
                return;
            }
            PfrResidentStatus lNewStatus = Stuff.Denull((PfrResidentStatus?)e.NewValue);

            if (HasDisallowedItemsForResidentship(lNewStatus) == true)
            {
                if (OiDialogs.YesNoMsgBox("В сведениях о доходах имеются ставки, доходы или вычеты, не предусмотренные для изменяемого статуса налогоплательщика. Изменение статуса повлечет удаление этих сведений.\n\nИзменять статус, удаляя сведения о непредусмотренных новым статусом ставках, доходах и вычетах?", "Изменение статуса", MessageBoxDefaultButton.Button1) == false)
                {
                    e.Cancel = true;
                    return;
                }
                RemoveDisallowedItems(lNewStatus);
            }
        }

        /// <summary>
        /// With no record, nothing counts as disallowed, so the status change proceeds without a
        /// prompt.
        /// </summary>
        private bool HasDisallowedItemsForResidentship(PfrResidentStatus aResidentship)
        {
            if (Record == null)
            {
                return false;
            }
            return Record.HasDisallowedItemsForResidentship(aResidentship);
        }

        /// <summary>
        /// Skipped when read-only, in addition to the guard in the calling handler.
        /// </summary>
        private void RemoveDisallowedItems(PfrResidentStatus aResidentship)
        {
            if (Record == null || IsReadOnly)
            {
                return;
            }
            Record.RemoveDisallowedItems(aResidentship);
        }
        #endregion

        #region Команды перенесения в справочник
        /// <summary>
        /// Uses the same PfrPersonID guard as the button's enablement in RefreshControls.
        /// PreparePerson must succeed before the field groups are passed, and AskAndSave comes
        /// last.
        /// </summary>
        private void theCopyToDict_Click(object sender, EventArgs e)
        {
            if (Record == null)
            {
                return;
            }
            if (Stuff.IsEmpty(Record.PfrPersonID))
            {
                return;
            }
            PersonToDictCopier lCopier = new PersonToDictCopier();
            if (!lCopier.PreparePerson(Record))
            {
                return;
            }
            lCopier.DoFio(Record.Surname, Record.Name, Record.Patronymic);
            lCopier.DoInn(Record.Inn);
            lCopier.DoBirthDate(Record.BirthDate);
            lCopier.DoCitizenshipID(Record.CitizenshipID);
            lCopier.DoResidentStatus(Record.ResidentStatus);
            lCopier.DoPassport(Record.PassportCertType, Record.PassportSeries, Record.PassportNumber);
            lCopier.AskAndSave();
        }
        #endregion

        #region Расчет номеров
        /// <summary>
        /// Source: with a server maximum of 7 and a current number of 0, SheetNum becomes 8 without
        /// a prompt. A current 7 changes nothing, and a current 3 asks before setting 8.
        /// Correcting: both numbers are taken from the server result, so 12 and 2 set SheetNum 12
        /// and CorrNum 2. Cancelling and None do nothing.
        /// </summary>
        private void theCalcNumbers_Click(object sender, EventArgs e)
        {
            if (IsReadOnly || Record == null)
            {
                return;
            }
            PfrCorrType lCorrType = GetCorrType();

            int lMaxSheetNum = 0;
            int lCurrSheetNum = 0;
            int lCorrNum = 0;
            if (lCorrType == PfrCorrType.Source)
            {
                lMaxSheetNum = WcfPfrFormQueries.Ndfl2024_GetMaxSheetNum_Solo(Record.Doc.ID);
                // Read from the editor bound to SheetNum rather than from the record.
                lCurrSheetNum = theSheetNum.EditValue_Int32();
                if (lCurrSheetNum == 0)
                {
                    Record.SheetNum = 1 + lMaxSheetNum;
                }
                else
                {
                    if (lMaxSheetNum != lCurrSheetNum)
                    {
                        // The key names the "don't show again" setting for this prompt, kept
                        // separate from the one used for correcting sheets.
                        if (OiDontShowAgainMsgBox.YesNoMsgBox("NdflSourceCalcNum", "Данное действие для \"исходного\" сведения изменит текущий номер справки на максимальный незанятый в этом документе.\r\n\r\nИзменить номер справки на " + (1 + lMaxSheetNum).ToString() + "?", "Расчет номеров") == false)
                        {
                            return;
                        }
                        Record.SheetNum = 1 + lMaxSheetNum;
                    }
                }
            }
            else if (lCorrType == PfrCorrType.Correcting)
            {
                // The lookup is only possible when the edited document is itself a correction and
                // the person is linked to the dictionary; each failed check shows a message and
                // stops.
                if (!Record.Doc.IsCorrection())
                {
                    OiDialogs.InfoMsgBox("Редактируемый документ не является уточняющим. Нет возможности автоматически определить номер справки и коррекции в уточняемом документе.", "Расчет номеров");
                    return;
                }
                if (Stuff.IsEmpty(Record.PfrPersonID))
                {
                    OiDialogs.InfoMsgBox("Сотрудник не привязан к справочнику сотрудников. Нет возможности отыскать сведения по данному сотруднику в уточняемом документе.", "Расчет номеров");
                    return;
                }
                WcfPfrFormQueries.Ndfl2024_GetSheetAndCorrectionNumForPerson_Solo(Record.Doc.ID, Record.PfrPersonID, out lMaxSheetNum, out lCorrNum);
                // Both numbers being zero means the server found nothing for this person, and the
                // record is left unchanged.
                if (lMaxSheetNum == 0 && lCorrNum == 0)
                {
                    OiDialogs.InfoMsgBox("В уточняемых документах не удалось найти сведения по данному сотруднику.", "Расчет номеров");
                    return;
                }
                if (OiDontShowAgainMsgBox.YesNoMsgBox("NdflCorrCalcNum", "Данное действие для \"корректирующего\" сведения делает следующее: пытается отыскать корректируемое сведение на данного сотрудника в уточняемых документах; изменяет текущий номер справки на номер из корректируемого сведения, а номер корректировки - на номер корректировки из корректируемого сведения плюс один.\r\n\r\nУстановить номер справки на " + lMaxSheetNum.ToString() + ", номер корректировки на " + lCorrNum.ToString() + "?", "Расчет номеров") == false)
                {
                    return;
                }
                Record.SheetNum = lMaxSheetNum;
                Record.CorrNum = lCorrNum;
            }
        }
        #endregion

        #region Дизайнер
        /// <summary>
        /// Designer layout. Button clicks, theResidentStatus.EditValueChanging and the three grid
        /// events are wired here. The sheets grid is not editable and disallows adding and deleting
        /// rows, so the list changes only through the Add and Delete buttons.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            theTab = new DevExpress.XtraBars.Navigation.TabPane();
            theTabPerson = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            theCopyToDict = new DevExpress.XtraEditors.SimpleButton();
            labelControl3 = new DevExpress.XtraEditors.LabelControl();
            labelControl9 = new DevExpress.XtraEditors.LabelControl();
            thePassportNumber = new SDTextEdit();
            theControlBS = new BindingSource(components);
            theRecordBS = new BindingSource(components);
            thePassportSeries = new SDTextEdit();
            thePassportCertType = new DevExpress.XtraEditors.SearchLookUpEdit();
            theViewOfCertificateType = new GridView();
            theColOfCertificateType_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            theColOfCertificateType_Name = new DevExpress.XtraGrid.Columns.GridColumn();
            labelControl2 = new DevExpress.XtraEditors.LabelControl();
            labelControl15 = new DevExpress.XtraEditors.LabelControl();
            theResidentStatus = new DevExpress.XtraEditors.GridLookUpEdit();
            theViewOfResidentStatus = new GridView();
            theColOfResidentStatus_Key = new DevExpress.XtraGrid.Columns.GridColumn();
            theColOfResidentStatus_Value = new DevExpress.XtraGrid.Columns.GridColumn();
            labelControl14 = new DevExpress.XtraEditors.LabelControl();
            theCitizenship = new DevExpress.XtraEditors.SearchLookUpEdit();
            theViewOfCitizenship = new GridView();
            theColOfCitizenship_Id = new DevExpress.XtraGrid.Columns.GridColumn();
            theColOfCitizenship_ShortName = new DevExpress.XtraGrid.Columns.GridColumn();
            theBirthDate = new SDDateEdit();
            labelControl8 = new DevExpress.XtraEditors.LabelControl();
            theInn = new SDTextEdit();
            labelControl6 = new DevExpress.XtraEditors.LabelControl();
            thePatronymic = new SDTextEdit();
            theName = new SDTextEdit();
            theSurname = new SDTextEdit();
            labelControl1 = new DevExpress.XtraEditors.LabelControl();
            theTabIncome = new DevExpress.XtraBars.Navigation.TabNavigationPage();
            theSheet = new SheetBox();
            theSheetsPanel = new DevExpress.XtraEditors.GroupControl();
            theDeleteSheet = new DevExpress.XtraEditors.SimpleButton();
            theAddSheet = new DevExpress.XtraEditors.SimpleButton();
            theSheetsList = new DevExpress.XtraGrid.GridControl();
            theSheetsView = new GridView();
            theColSheetRate = new DevExpress.XtraGrid.Columns.GridColumn();
            theColSheetKbk = new DevExpress.XtraGrid.Columns.GridColumn();
            theColSheetIncome = new DevExpress.XtraGrid.Columns.GridColumn();
            theColSheetCalcTax = new DevExpress.XtraGrid.Columns.GridColumn();
            theColSheetPayedTax = new DevExpress.XtraGrid.Columns.GridColumn();
            groupControl1 = new DevExpress.XtraEditors.GroupControl();
            theCalcNumbers = new DevExpress.XtraEditors.SimpleButton();
            theCorrNum = new SDTextEdit();
            theLCorrNum = new DevExpress.XtraEditors.LabelControl();
            labelControl5 = new DevExpress.XtraEditors.LabelControl();
            theCorrType = new DevExpress.XtraEditors.GridLookUpEdit();
            gridView1 = new GridView();
            gridColumn1 = new DevExpress.XtraGrid.Columns.GridColumn();
            gridColumn2 = new DevExpress.XtraGrid.Columns.GridColumn();
            theSheetNum = new SDTextEdit();
            labelControl4 = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)theTab).BeginInit();
            theTab.SuspendLayout();
            theTabPerson.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)thePassportNumber.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)theControlBS).BeginInit();
            ((System.ComponentModel.ISupportInitialize)theRecordBS).BeginInit();
            ((System.ComponentModel.ISupportInitialize)thePassportSeries.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)thePassportCertType.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)theViewOfCertificateType).BeginInit();
            ((System.ComponentModel.ISupportInitialize)theResidentStatus.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)theViewOfResidentStatus).BeginInit();
            ((System.ComponentModel.ISupportInitialize)theCitizenship.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)theViewOfCitizenship).BeginInit();
            ((System.ComponentModel.ISupportInitialize)theBirthDate.Properties.CalendarTimeProperties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)theBirthDate.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)theInn.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)thePatronymic.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)theName.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)theSurname.Properties).BeginInit();
            theTabIncome.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)theSheetsPanel).BeginInit();
            theSheetsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)theSheetsList).BeginInit();
            ((System.ComponentModel.ISupportInitialize)theSheetsView).BeginInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).BeginInit();
            groupControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)theCorrNum.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)theCorrType.Properties).BeginInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).BeginInit();
            ((System.ComponentModel.ISupportInitialize)theSheetNum.Properties).BeginInit();
            SuspendLayout();
            // 
            // theTab
            // 
            theTab.Controls.Add(theTabPerson);
            theTab.Controls.Add(theTabIncome);
            theTab.Dock = System.Windows.Forms.DockStyle.Fill;
            theTab.Location = new System.Drawing.Point(0, 0);
            theTab.Name = "theTab";
            theTab.Pages.AddRange(new DevExpress.XtraBars.Navigation.NavigationPageBase[] { theTabPerson, theTabIncome });
            theTab.RegularSize = new System.Drawing.Size(866, 839);
            theTab.SelectedPage = theTabPerson;
            theTab.Size = new System.Drawing.Size(866, 839);
            theTab.TabIndex = 0;
            theTab.Text = "Общие сведения";
            // 
            // theTabPerson
            // 
            theTabPerson.AutoScroll = true;
            theTabPerson.Caption = "Общие сведения";
            theTabPerson.Controls.Add(theCopyToDict);
            theTabPerson.Controls.Add(labelControl3);
            theTabPerson.Controls.Add(labelControl9);
            theTabPerson.Controls.Add(thePassportNumber);
            theTabPerson.Controls.Add(thePassportSeries);
            theTabPerson.Controls.Add(thePassportCertType);
            theTabPerson.Controls.Add(labelControl2);
            theTabPerson.Controls.Add(labelControl15);
            theTabPerson.Controls.Add(theResidentStatus);
            theTabPerson.Controls.Add(labelControl14);
            theTabPerson.Controls.Add(theCitizenship);
            theTabPerson.Controls.Add(theBirthDate);
            theTabPerson.Controls.Add(labelControl8);
            theTabPerson.Controls.Add(theInn);
            theTabPerson.Controls.Add(labelControl6);
            theTabPerson.Controls.Add(thePatronymic);
            theTabPerson.Controls.Add(theName);
            theTabPerson.Controls.Add(theSurname);
            theTabPerson.Controls.Add(labelControl1);
            theTabPerson.Name = "theTabPerson";
            theTabPerson.Size = new System.Drawing.Size(714, 794);
            // 
            // theCopyToDict
            // 
            theCopyToDict.Location = new System.Drawing.Point(451, 41);
            theCopyToDict.Name = "theCopyToDict";
            theCopyToDict.Size = new System.Drawing.Size(173, 30);
            theCopyToDict.TabIndex = 76;
            theCopyToDict.Text = "Перенести в справочник";
            theCopyToDict.ToolTip = "Перенести имеющиеся в документе сведения о сотруднике в справочник сотрудников";
            theCopyToDict.Click += theCopyToDict_Click;
            // 
            // labelControl3
            // 
            labelControl3.Appearance.Options.UseTextOptions = true;
            labelControl3.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl3.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl3.Location = new System.Drawing.Point(339, 176);
            labelControl3.Name = "labelControl3";
            labelControl3.Size = new System.Drawing.Size(52, 13);
            labelControl3.TabIndex = 58;
            labelControl3.Text = "Номер:";
            // 
            // labelControl9
            // 
            labelControl9.Appearance.Options.UseTextOptions = true;
            labelControl9.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl9.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl9.Location = new System.Drawing.Point(171, 176);
            labelControl9.Name = "labelControl9";
            labelControl9.Size = new System.Drawing.Size(56, 13);
            labelControl9.TabIndex = 57;
            labelControl9.Text = "Серия:";
            // 
            // thePassportNumber
            // 
            thePassportNumber.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            thePassportNumber.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            thePassportNumber.DataBindings.Add(new Binding("EditValue", theRecordBS, "PassportNumber", true));
            thePassportNumber.Location = new System.Drawing.Point(397, 173);
            thePassportNumber.Name = "thePassportNumber";
            thePassportNumber.Size = new System.Drawing.Size(97, 20);
            thePassportNumber.TabIndex = 56;
            // 
            // theControlBS
            // 
            theControlBS.DataSource = typeof(BindableRecordBoxBase);
            // 
            // theRecordBS
            // 
            theRecordBS.DataSource = typeof(RootRec);
            // 
            // thePassportSeries
            // 
            thePassportSeries.DataBindings.Add(new Binding("EditValue", theRecordBS, "PassportSeries", true, DataSourceUpdateMode.OnPropertyChanged));
            thePassportSeries.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            thePassportSeries.Location = new System.Drawing.Point(233, 173);
            thePassportSeries.Name = "thePassportSeries";
            thePassportSeries.Size = new System.Drawing.Size(100, 20);
            thePassportSeries.TabIndex = 55;
            // 
            // thePassportCertType
            // 
            thePassportCertType.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            thePassportCertType.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            thePassportCertType.DataBindings.Add(new Binding("EditValue", theRecordBS, "PassportCertType", true));
            thePassportCertType.EditValue = "";
            thePassportCertType.Location = new System.Drawing.Point(169, 147);
            thePassportCertType.Name = "thePassportCertType";
            thePassportCertType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            thePassportCertType.Properties.NullText = "";
            thePassportCertType.Properties.ShowClearButton = false;
            thePassportCertType.Properties.ShowFooter = false;
            thePassportCertType.Properties.View = theViewOfCertificateType;
            thePassportCertType.Size = new System.Drawing.Size(325, 20);
            thePassportCertType.TabIndex = 54;
            // 
            // theViewOfCertificateType
            // 
            theViewOfCertificateType.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { theColOfCertificateType_Id, theColOfCertificateType_Name });
            theViewOfCertificateType.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            theViewOfCertificateType.Name = "theViewOfCertificateType";
            theViewOfCertificateType.OptionsSelection.EnableAppearanceFocusedCell = false;
            theViewOfCertificateType.OptionsView.ShowColumnHeaders = false;
            theViewOfCertificateType.OptionsView.ShowGroupPanel = false;
            theViewOfCertificateType.OptionsView.ShowIndicator = false;
            // 
            // theColOfCertificateType_Id
            // 
            theColOfCertificateType_Id.Caption = "gridColumn1";
            theColOfCertificateType_Id.FieldName = "Id";
            theColOfCertificateType_Id.Name = "theColOfCertificateType_Id";
            // 
            // theColOfCertificateType_Name
            // 
            theColOfCertificateType_Name.Caption = "gridColumn2";
            theColOfCertificateType_Name.FieldName = "Name";
            theColOfCertificateType_Name.Name = "theColOfCertificateType_Name";
            theColOfCertificateType_Name.Visible = true;
            theColOfCertificateType_Name.VisibleIndex = 0;
            // 
            // labelControl2
            // 
            labelControl2.Appearance.Options.UseTextOptions = true;
            labelControl2.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl2.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl2.Location = new System.Drawing.Point(2, 143);
            labelControl2.Name = "labelControl2";
            labelControl2.Size = new System.Drawing.Size(161, 26);
            labelControl2.TabIndex = 48;
            labelControl2.Text = "Документ, удостоверяющий личность:";
            // 
            // labelControl15
            // 
            labelControl15.Appearance.Options.UseTextOptions = true;
            labelControl15.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl15.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl15.Location = new System.Drawing.Point(42, 110);
            labelControl15.Name = "labelControl15";
            labelControl15.Size = new System.Drawing.Size(121, 13);
            labelControl15.TabIndex = 47;
            labelControl15.Text = "Статус:";
            // 
            // theResidentStatus
            // 
            theResidentStatus.DataBindings.Add(new Binding("EditValue", theRecordBS, "ResidentStatus", true, DataSourceUpdateMode.OnPropertyChanged));
            theResidentStatus.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theResidentStatus.Location = new System.Drawing.Point(169, 107);
            theResidentStatus.Name = "theResidentStatus";
            theResidentStatus.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            theResidentStatus.Properties.NullText = "";
            theResidentStatus.Properties.PopupFormSize = new System.Drawing.Size(400, 180);
            theResidentStatus.Properties.View = theViewOfResidentStatus;
            theResidentStatus.Size = new System.Drawing.Size(417, 20);
            theResidentStatus.TabIndex = 46;
            theResidentStatus.EditValueChanging += theResidentStatus_EditValueChanging;
            // 
            // theViewOfResidentStatus
            // 
            theViewOfResidentStatus.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { theColOfResidentStatus_Key, theColOfResidentStatus_Value });
            theViewOfResidentStatus.DetailHeight = 200;
            theViewOfResidentStatus.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            theViewOfResidentStatus.Name = "theViewOfResidentStatus";
            theViewOfResidentStatus.OptionsSelection.EnableAppearanceFocusedCell = false;
            theViewOfResidentStatus.OptionsView.ShowColumnHeaders = false;
            theViewOfResidentStatus.OptionsView.ShowGroupPanel = false;
            theViewOfResidentStatus.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            theViewOfResidentStatus.OptionsView.ShowIndicator = false;
            // 
            // theColOfResidentStatus_Key
            // 
            theColOfResidentStatus_Key.Caption = "ID";
            theColOfResidentStatus_Key.FieldName = "Key";
            theColOfResidentStatus_Key.Name = "theColOfResidentStatus_Key";
            // 
            // theColOfResidentStatus_Value
            // 
            theColOfResidentStatus_Value.Caption = "Наименование";
            theColOfResidentStatus_Value.FieldName = "Value";
            theColOfResidentStatus_Value.Name = "theColOfResidentStatus_Value";
            theColOfResidentStatus_Value.Visible = true;
            theColOfResidentStatus_Value.VisibleIndex = 0;
            // 
            // labelControl14
            // 
            labelControl14.Appearance.Options.UseTextOptions = true;
            labelControl14.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl14.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl14.Location = new System.Drawing.Point(2, 84);
            labelControl14.Name = "labelControl14";
            labelControl14.Size = new System.Drawing.Size(161, 13);
            labelControl14.TabIndex = 45;
            labelControl14.Text = "Гражданство:";
            // 
            // theCitizenship
            // 
            theCitizenship.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theCitizenship.DataBindings.Add(new Binding("EditValue", theRecordBS, "CitizenshipID", true));
            theCitizenship.Location = new System.Drawing.Point(169, 81);
            theCitizenship.Name = "theCitizenship";
            theCitizenship.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            theCitizenship.Properties.NullText = "";
            theCitizenship.Properties.ShowClearButton = false;
            theCitizenship.Properties.ShowFooter = false;
            theCitizenship.Properties.View = theViewOfCitizenship;
            theCitizenship.Size = new System.Drawing.Size(276, 20);
            theCitizenship.TabIndex = 43;
            // 
            // theViewOfCitizenship
            // 
            theViewOfCitizenship.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { theColOfCitizenship_Id, theColOfCitizenship_ShortName });
            theViewOfCitizenship.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            theViewOfCitizenship.Name = "theViewOfCitizenship";
            theViewOfCitizenship.OptionsSelection.EnableAppearanceFocusedCell = false;
            theViewOfCitizenship.OptionsView.ShowColumnHeaders = false;
            theViewOfCitizenship.OptionsView.ShowGroupPanel = false;
            theViewOfCitizenship.OptionsView.ShowIndicator = false;
            // 
            // theColOfCitizenship_Id
            // 
            theColOfCitizenship_Id.Caption = "Id";
            theColOfCitizenship_Id.FieldName = "Id";
            theColOfCitizenship_Id.Name = "theColOfCitizenship_Id";
            // 
            // theColOfCitizenship_ShortName
            // 
            theColOfCitizenship_ShortName.Caption = "ShortName";
            theColOfCitizenship_ShortName.FieldName = "ShortName";
            theColOfCitizenship_ShortName.Name = "theColOfCitizenship_ShortName";
            theColOfCitizenship_ShortName.Visible = true;
            theColOfCitizenship_ShortName.VisibleIndex = 0;
            // 
            // theBirthDate
            // 
            theBirthDate.DataBindings.Add(new Binding("EditValue", theRecordBS, "BirthDate", true, DataSourceUpdateMode.OnPropertyChanged));
            theBirthDate.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theBirthDate.EditValue = null;
            theBirthDate.Location = new System.Drawing.Point(169, 55);
            theBirthDate.Name = "theBirthDate";
            theBirthDate.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            theBirthDate.Properties.CalendarTimeProperties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            theBirthDate.Size = new System.Drawing.Size(135, 20);
            theBirthDate.TabIndex = 41;
            // 
            // labelControl8
            // 
            labelControl8.Appearance.Options.UseTextOptions = true;
            labelControl8.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl8.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl8.Location = new System.Drawing.Point(42, 58);
            labelControl8.Name = "labelControl8";
            labelControl8.Size = new System.Drawing.Size(121, 13);
            labelControl8.TabIndex = 44;
            labelControl8.Text = "Дата рождения:";
            // 
            // theInn
            // 
            theInn.DataBindings.Add(new Binding("EditValue", theRecordBS, "Inn", true, DataSourceUpdateMode.OnPropertyChanged));
            theInn.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theInn.Location = new System.Drawing.Point(169, 29);
            theInn.Name = "theInn";
            theInn.Size = new System.Drawing.Size(135, 20);
            theInn.TabIndex = 40;
            // 
            // labelControl6
            // 
            labelControl6.Appearance.Options.UseTextOptions = true;
            labelControl6.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl6.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl6.Location = new System.Drawing.Point(2, 32);
            labelControl6.Name = "labelControl6";
            labelControl6.Size = new System.Drawing.Size(161, 13);
            labelControl6.TabIndex = 42;
            labelControl6.Text = "ИНН:";
            // 
            // thePatronymic
            // 
            thePatronymic.DataBindings.Add(new Binding("EditValue", theRecordBS, "Patronymic", true, DataSourceUpdateMode.OnPropertyChanged));
            thePatronymic.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            thePatronymic.Location = new System.Drawing.Point(451, 3);
            thePatronymic.Name = "thePatronymic";
            thePatronymic.Size = new System.Drawing.Size(135, 20);
            thePatronymic.TabIndex = 39;
            // 
            // theName
            // 
            theName.DataBindings.Add(new Binding("EditValue", theRecordBS, "Name", true, DataSourceUpdateMode.OnPropertyChanged));
            theName.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theName.Location = new System.Drawing.Point(310, 3);
            theName.Name = "theName";
            theName.Size = new System.Drawing.Size(135, 20);
            theName.TabIndex = 37;
            // 
            // theSurname
            // 
            theSurname.DataBindings.Add(new Binding("EditValue", theRecordBS, "Surname", true, DataSourceUpdateMode.OnPropertyChanged));
            theSurname.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theSurname.Location = new System.Drawing.Point(169, 3);
            theSurname.Name = "theSurname";
            theSurname.Size = new System.Drawing.Size(135, 20);
            theSurname.TabIndex = 36;
            // 
            // labelControl1
            // 
            labelControl1.Appearance.Options.UseTextOptions = true;
            labelControl1.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl1.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl1.Location = new System.Drawing.Point(2, 6);
            labelControl1.Name = "labelControl1";
            labelControl1.Size = new System.Drawing.Size(161, 13);
            labelControl1.TabIndex = 38;
            labelControl1.Text = "Фамилия, имя, отчество:";
            // 
            // theTabIncome
            // 
            theTabIncome.AutoScroll = true;
            theTabIncome.Caption = "Справки о доходах";
            theTabIncome.Controls.Add(theSheet);
            theTabIncome.Controls.Add(theSheetsPanel);
            theTabIncome.Controls.Add(groupControl1);
            theTabIncome.Name = "theTabIncome";
            theTabIncome.Size = new System.Drawing.Size(848, 794);
            // 
            // theSheet
            // 
            theSheet.IsReadOnly = false;
            theSheet.Location = new System.Drawing.Point(3, 238);
            theSheet.Name = "theSheet";
            theSheet.ReadOnly = false;
            theSheet.Size = new System.Drawing.Size(829, 553);
            theSheet.TabIndex = 2;
            // 
            // theSheetsPanel
            // 
            theSheetsPanel.Controls.Add(theDeleteSheet);
            theSheetsPanel.Controls.Add(theAddSheet);
            theSheetsPanel.Controls.Add(theSheetsList);
            theSheetsPanel.Location = new System.Drawing.Point(3, 75);
            theSheetsPanel.Name = "theSheetsPanel";
            theSheetsPanel.Size = new System.Drawing.Size(828, 157);
            theSheetsPanel.TabIndex = 1;
            theSheetsPanel.Text = "Список сведений по справке";
            // 
            // theDeleteSheet
            // 
            theDeleteSheet.Location = new System.Drawing.Point(689, 96);
            theDeleteSheet.Name = "theDeleteSheet";
            theDeleteSheet.Size = new System.Drawing.Size(122, 31);
            theDeleteSheet.TabIndex = 2;
            theDeleteSheet.Text = "Удалить";
            theDeleteSheet.Click += theDeleteSheet_Click;
            // 
            // theAddSheet
            // 
            theAddSheet.Location = new System.Drawing.Point(689, 23);
            theAddSheet.Name = "theAddSheet";
            theAddSheet.Size = new System.Drawing.Size(122, 31);
            theAddSheet.TabIndex = 1;
            theAddSheet.Text = "Добавить";
            theAddSheet.Click += theAddSheet_Click;
            // 
            // theSheetsList
            // 
            theSheetsList.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left;
            theSheetsList.Location = new System.Drawing.Point(5, 23);
            theSheetsList.MainView = theSheetsView;
            theSheetsList.Name = "theSheetsList";
            theSheetsList.Size = new System.Drawing.Size(678, 129);
            theSheetsList.TabIndex = 0;
            theSheetsList.ViewCollection.AddRange(new BaseView[] { theSheetsView });
            // 
            // theSheetsView
            // 
            theSheetsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { theColSheetRate, theColSheetKbk, theColSheetIncome, theColSheetCalcTax, theColSheetPayedTax });
            theSheetsView.GridControl = theSheetsList;
            theSheetsView.Name = "theSheetsView";
            theSheetsView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            theSheetsView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            theSheetsView.OptionsBehavior.Editable = false;
            theSheetsView.OptionsCustomization.AllowColumnMoving = false;
            theSheetsView.OptionsCustomization.AllowFilter = false;
            theSheetsView.OptionsCustomization.AllowGroup = false;
            theSheetsView.OptionsCustomization.AllowQuickHideColumns = false;
            theSheetsView.OptionsCustomization.AllowSort = false;
            theSheetsView.OptionsSelection.EnableAppearanceFocusedCell = false;
            theSheetsView.OptionsSelection.EnableAppearanceHideSelection = false;
            theSheetsView.OptionsView.ShowDetailButtons = false;
            theSheetsView.OptionsView.ShowGroupPanel = false;
            theSheetsView.SelectionChanged += theSheetsView_SelectionChanged;
            theSheetsView.InitNewRow += theSheetsView_InitNewRow;
            theSheetsView.FocusedRowChanged += theSheetsView_FocusedRowChanged;
            // 
            // theColSheetRate
            // 
            theColSheetRate.Caption = "Ставка";
            theColSheetRate.FieldName = "Rate";
            theColSheetRate.Name = "theColSheetRate";
            theColSheetRate.Visible = true;
            theColSheetRate.VisibleIndex = 0;
            theColSheetRate.Width = 65;
            // 
            // theColSheetKbk
            // 
            theColSheetKbk.Caption = "КБК";
            theColSheetKbk.FieldName = "Kbk";
            theColSheetKbk.Name = "theColSheetKbk";
            theColSheetKbk.Visible = true;
            theColSheetKbk.VisibleIndex = 1;
            theColSheetKbk.Width = 150;
            // 
            // theColSheetIncome
            // 
            theColSheetIncome.Caption = "Доход";
            theColSheetIncome.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            theColSheetIncome.FieldName = "TotalIncomesSum";
            theColSheetIncome.Name = "theColSheetIncome";
            theColSheetIncome.Visible = true;
            theColSheetIncome.VisibleIndex = 2;
            theColSheetIncome.Width = 110;
            // 
            // theColSheetCalcTax
            // 
            theColSheetCalcTax.Caption = "Исчисленный налог";
            theColSheetCalcTax.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            theColSheetCalcTax.FieldName = "CalculTax";
            theColSheetCalcTax.Name = "theColSheetCalcTax";
            theColSheetCalcTax.Visible = true;
            theColSheetCalcTax.VisibleIndex = 3;
            theColSheetCalcTax.Width = 110;
            // 
            // theColSheetPayedTax
            // 
            theColSheetPayedTax.Caption = "Удержанный налог";
            theColSheetPayedTax.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Numeric;
            theColSheetPayedTax.FieldName = "TakenTax";
            theColSheetPayedTax.Name = "theColSheetPayedTax";
            theColSheetPayedTax.Visible = true;
            theColSheetPayedTax.VisibleIndex = 4;
            theColSheetPayedTax.Width = 110;
            // 
            // groupControl1
            // 
            groupControl1.Controls.Add(theCalcNumbers);
            groupControl1.Controls.Add(theCorrNum);
            groupControl1.Controls.Add(theLCorrNum);
            groupControl1.Controls.Add(labelControl5);
            groupControl1.Controls.Add(theCorrType);
            groupControl1.Controls.Add(theSheetNum);
            groupControl1.Controls.Add(labelControl4);
            groupControl1.Location = new System.Drawing.Point(3, 3);
            groupControl1.Name = "groupControl1";
            groupControl1.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            groupControl1.Size = new System.Drawing.Size(828, 66);
            groupControl1.TabIndex = 0;
            groupControl1.Text = "Справка";
            // 
            // theCalcNumbers
            // 
            theCalcNumbers.Location = new System.Drawing.Point(689, 25);
            theCalcNumbers.Name = "theCalcNumbers";
            theCalcNumbers.Size = new System.Drawing.Size(122, 31);
            theCalcNumbers.TabIndex = 57;
            theCalcNumbers.Text = "Рассчитать номера";
            theCalcNumbers.Click += theCalcNumbers_Click;
            // 
            // theCorrNum
            // 
            theCorrNum.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theCorrNum.DataBindings.Add(new Binding("EditValue", theRecordBS, "CorrNum", true));
            theCorrNum.Location = new System.Drawing.Point(499, 31);
            theCorrNum.Name = "theCorrNum";
            theCorrNum.Size = new System.Drawing.Size(46, 20);
            theCorrNum.TabIndex = 56;
            // 
            // theLCorrNum
            // 
            theLCorrNum.Appearance.Options.UseTextOptions = true;
            theLCorrNum.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            theLCorrNum.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            theLCorrNum.Location = new System.Drawing.Point(361, 34);
            theLCorrNum.Name = "theLCorrNum";
            theLCorrNum.Size = new System.Drawing.Size(132, 13);
            theLCorrNum.TabIndex = 57;
            theLCorrNum.Text = "Номер корректировки:";
            // 
            // labelControl5
            // 
            labelControl5.Appearance.Options.UseTextOptions = true;
            labelControl5.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl5.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl5.Location = new System.Drawing.Point(175, 34);
            labelControl5.Name = "labelControl5";
            labelControl5.Size = new System.Drawing.Size(40, 13);
            labelControl5.TabIndex = 55;
            labelControl5.Text = "Тип:";
            // 
            // theCorrType
            // 
            theCorrType.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theCorrType.DataBindings.Add(new Binding("EditValue", theRecordBS, "CorrType", true));
            theCorrType.Location = new System.Drawing.Point(221, 31);
            theCorrType.Name = "theCorrType";
            theCorrType.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
            theCorrType.Properties.NullText = "";
            theCorrType.Properties.PopupFormSize = new System.Drawing.Size(0, 150);
            theCorrType.Properties.View = gridView1;
            theCorrType.Size = new System.Drawing.Size(134, 20);
            theCorrType.TabIndex = 54;
            // 
            // gridView1
            // 
            gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { gridColumn1, gridColumn2 });
            gridView1.DetailHeight = 200;
            gridView1.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.RowFocus;
            gridView1.Name = "gridView1";
            gridView1.OptionsSelection.EnableAppearanceFocusedCell = false;
            gridView1.OptionsView.ShowColumnHeaders = false;
            gridView1.OptionsView.ShowGroupPanel = false;
            gridView1.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            gridView1.OptionsView.ShowIndicator = false;
            // 
            // gridColumn1
            // 
            gridColumn1.Caption = "ID";
            gridColumn1.FieldName = "Key";
            gridColumn1.Name = "gridColumn1";
            // 
            // gridColumn2
            // 
            gridColumn2.Caption = "Наименование";
            gridColumn2.FieldName = "Value";
            gridColumn2.Name = "gridColumn2";
            gridColumn2.Visible = true;
            gridColumn2.VisibleIndex = 0;
            // 
            // theSheetNum
            // 
            theSheetNum.DataBindings.Add(new Binding("ReadOnly", theControlBS, "IsReadOnly", true));
            theSheetNum.DataBindings.Add(new Binding("EditValue", theRecordBS, "SheetNum", true));
            theSheetNum.Location = new System.Drawing.Point(98, 31);
            theSheetNum.Name = "theSheetNum";
            theSheetNum.Size = new System.Drawing.Size(71, 20);
            theSheetNum.TabIndex = 52;
            // 
            // labelControl4
            // 
            labelControl4.Appearance.Options.UseTextOptions = true;
            labelControl4.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Far;
            labelControl4.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            labelControl4.Location = new System.Drawing.Point(2, 34);
            labelControl4.Name = "labelControl4";
            labelControl4.Size = new System.Drawing.Size(90, 13);
            labelControl4.TabIndex = 53;
            labelControl4.Text = "Номер справки:";
            // 
            // RootBox
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            Controls.Add(theTab);
            Name = "RootBox";
            Size = new System.Drawing.Size(866, 839);
            ((System.ComponentModel.ISupportInitialize)theTab).EndInit();
            theTab.ResumeLayout(false);
            theTabPerson.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)thePassportNumber.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)theControlBS).EndInit();
            ((System.ComponentModel.ISupportInitialize)theRecordBS).EndInit();
            ((System.ComponentModel.ISupportInitialize)thePassportSeries.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)thePassportCertType.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)theViewOfCertificateType).EndInit();
            ((System.ComponentModel.ISupportInitialize)theResidentStatus.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)theViewOfResidentStatus).EndInit();
            ((System.ComponentModel.ISupportInitialize)theCitizenship.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)theViewOfCitizenship).EndInit();
            ((System.ComponentModel.ISupportInitialize)theBirthDate.Properties.CalendarTimeProperties).EndInit();
            ((System.ComponentModel.ISupportInitialize)theBirthDate.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)theInn.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)thePatronymic.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)theName.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)theSurname.Properties).EndInit();
            theTabIncome.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)theSheetsPanel).EndInit();
            theSheetsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)theSheetsList).EndInit();
            ((System.ComponentModel.ISupportInitialize)theSheetsView).EndInit();
            ((System.ComponentModel.ISupportInitialize)groupControl1).EndInit();
            groupControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)theCorrNum.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)theCorrType.Properties).EndInit();
            ((System.ComponentModel.ISupportInitialize)gridView1).EndInit();
            ((System.ComponentModel.ISupportInitialize)theSheetNum.Properties).EndInit();
            ResumeLayout(false);
        }
        #endregion

        #region Поля
        /// <summary>
        /// Report year of the last non-null record; 0 until one arrives.
        /// </summary>
        int fYear = 0;
        /// <summary>
        /// Year the status list was last built for. Starting at -1 means the first unforced call
        /// always builds.
        /// </summary>
        int fSelectedYear = -1;
        /// <summary>
        /// Sheet shown in theSheet; null hides it in RefreshControls.
        /// </summary>
        SheetRec fCurrSheet = null;

        /// <summary>
        /// Created in InitializeComponent and disposed in Dispose; both BindingSources are
        /// constructed with it.
        /// </summary>
        private IContainer components;
        private DevExpress.XtraBars.Navigation.TabPane theTab;
        private DevExpress.XtraBars.Navigation.TabNavigationPage theTabPerson;
        private DevExpress.XtraBars.Navigation.TabNavigationPage theTabIncome;

        /// <summary>
        /// Designer DataSource is typeof(RootRec), and each editor's EditValue binds to one of its
        /// properties.
        /// </summary>
        private BindingSource theRecordBS;
        /// <summary>
        /// Designer DataSource is typeof(BindableRecordBoxBase) and supplies IsReadOnly to every
        /// editor's ReadOnly.
        /// </summary>
        private BindingSource theControlBS;
        private DevExpress.XtraEditors.LabelControl labelControl14;
        private DevExpress.XtraEditors.SearchLookUpEdit theCitizenship;
        private GridView theViewOfCitizenship;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_Id;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCitizenship_ShortName;
        private SDDateEdit theBirthDate;
        private DevExpress.XtraEditors.LabelControl labelControl8;
        private SDTextEdit theInn;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private SDTextEdit thePatronymic;
        private SDTextEdit theName;
        private SDTextEdit theSurname;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelControl15;
        private DevExpress.XtraEditors.GridLookUpEdit theResidentStatus;
        private GridView theViewOfResidentStatus;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Key;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfResidentStatus_Value;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.GroupControl groupControl1;
        private SDTextEdit theSheetNum;
        private DevExpress.XtraEditors.LabelControl labelControl4;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.GridLookUpEdit theCorrType;
        /// <summary>
        /// Popup view of theCorrType, showing only the Value column.
        /// </summary>
        private GridView gridView1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn1;
        private DevExpress.XtraGrid.Columns.GridColumn gridColumn2;
        private SDTextEdit theCorrNum;
        private DevExpress.XtraEditors.LabelControl theLCorrNum;
        private DevExpress.XtraEditors.GroupControl theSheetsPanel;
        private DevExpress.XtraGrid.GridControl theSheetsList;
        /// <summary>
        /// Shows Rate, Kbk, TotalIncomesSum, CalculTax and TakenTax for each SheetRec in the
        /// record's Sheets.
        /// </summary>
        private GridView theSheetsView;
        private DevExpress.XtraGrid.Columns.GridColumn theColSheetRate;
        private DevExpress.XtraGrid.Columns.GridColumn theColSheetIncome;
        private DevExpress.XtraGrid.Columns.GridColumn theColSheetCalcTax;
        private DevExpress.XtraGrid.Columns.GridColumn theColSheetPayedTax;
        private DevExpress.XtraEditors.SimpleButton theAddSheet;
        /// <summary>
        /// Child editor for the selected SheetRec, registered in the constructor.
        /// </summary>
        private SheetBox theSheet;
        private DevExpress.XtraEditors.SimpleButton theDeleteSheet;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.LabelControl labelControl9;
        private SDTextEdit thePassportNumber;
        private SDTextEdit thePassportSeries;
        private DevExpress.XtraEditors.SearchLookUpEdit thePassportCertType;
        private GridView theViewOfCertificateType;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCertificateType_Id;
        private DevExpress.XtraGrid.Columns.GridColumn theColOfCertificateType_Name;
        private DevExpress.XtraEditors.SimpleButton theCopyToDict;
        private DevExpress.XtraEditors.SimpleButton theCalcNumbers;
        private DevExpress.XtraGrid.Columns.GridColumn theColSheetKbk; 
        #endregion
    }
}
