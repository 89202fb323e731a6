/*
 * Edits one NDFL 2022 root record on two tabs: one for the person's details and one for the
 * certificate and its income sheets. The constructor registers the two binding sources and the
 * child SheetBox. OnRecordChanged binds the sheets grid to the record's Sheets list. Focusing a
 * grid row sends that SheetRec to the child box through OnSheetSelectionChanged. RefreshControls
 * recomputes which controls are visible and enabled after a record change, a ResidentStatus or
 * CorrType change, or a sheet focus change. The buttons add or delete sheets, copy the person to
 * the employee dictionary, and fill the sheet and correction numbers from server queries.
 */
using DevExpress.XtraEditors;
using DrasaVex.CoreLib;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Domain;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using System;
using System.ComponentModel;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2022;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Common.Dicts;

namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2022
{
    internal partial class RootBox : RootBox_Base
    {
        /// <summary>
        /// Sheet currently shown in theSheet, or null when the grid does not have exactly one row
        /// selected; RefreshControls hides theSheet while this is null.
        /// </summary>
        private SheetRec fCurrSheet;

        public RootBox()
        {
            // The binding sources and theSheet exist only after InitializeComponent, so the
            // registration calls below must come after it.
            InitializeComponent();
            CorrectDataBindingMode();
            RegisterBindSources(theControlBS, theRecordBS);
            RegisterChildBox(theSheet, true);
            NeedPropertyChangedEvent = true;
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing && components != null) { components.Dispose(); }
            base.Dispose(aDisposing);
        }

        /// <summary>
        /// Fills the data sources of the four lookup editors before the first refresh;
        /// RefreshControls returns at once while no record is set.
        /// </summary>
        protected override void PrepareSelfControls()
        {
            PopulateCitizenship();
            PopulateResidentStatus();
            PopulatePassportType();
            PopulateCorrType();
            RefreshControls();
        }

        /// <summary>
        /// A new record is recalculated only when the box is editable, so a read-only record is
        /// never modified just by being displayed.
        /// </summary>
        protected override void OnRecordChanged(RootRec aValue)
        {
            if (aValue != null)
            {
                if (!IsReadOnly)
                {
                    aValue.RecalcAutoCalc();
                }
                theSheetsList.DataSource = aValue.Sheets;
            }
            else
            {
                // With no record, the grid is bound to the SheetRec type, which keeps its columns
                // but shows no rows.
                theSheetsList.DataSource = typeof(SheetRec);
            }
            // Resyncs fCurrSheet and the child box with whatever row the newly bound grid has
            // selected.
            OnSheetSelectionChanged();
            RefreshControls();
            base.OnRecordChanged(aValue);
        }

        private void PopulateCitizenship()
        {
            theCitizenship.Properties.DataSource = CountriesDict.GetAllCountries();
            theCitizenship.Properties.ValueMember = "Id";
            theCitizenship.Properties.DisplayMember = "ShortName";
        }

        private void PopulateResidentStatus()
        {
            // The first entry has a null key and empty text, so an unset nullable ResidentStatus
            // shows as blank rather than matching a real status; ValueMember "Key" carries the
            // nullable enum itself.
            var xData = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<PfrResidentStatus?, string>>
                {
                    new System.Collections.Generic.KeyValuePair<PfrResidentStatus?, string>(null, ""),
                    new System.Collections.Generic.KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Resident, "1: резидент"),
                    new System.Collections.Generic.KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NonResident, "2: нерезидент"),
                    new System.Collections.Generic.KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRSpecialist, "3: нерезидент - высококвалифицированный специалист"),
                    new System.Collections.Generic.KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRAssistant, "4: нерезидент - участник программы содействия"),
                    new System.Collections.Generic.KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRRefugee, "5: нерезидент - беженец"),
                    new System.Collections.Generic.KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Patent, "6: иностранный гражданин, работающий по патенту"),
                    new System.Collections.Generic.KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.ResSpecialist, "7: резидент - высококвалифицированный специалист"),
                };
            theResidentStatus.Properties.DataSource = xData;
            theResidentStatus.Properties.ValueMember = "Key";
            theResidentStatus.Properties.DisplayMember = "Value";
        }

        private void PopulatePassportType()
        {
            thePassportCertType.Properties.DataSource = PassportTypesDict.GetAllPassportTypes();
            thePassportCertType.Properties.ValueMember = "Id";
            thePassportCertType.Properties.DisplayMember = "Name";
        }

        private void PopulateCorrType()
        {
            // Unlike the resident status list, this list has no empty entry, because CorrType is
            // not nullable here.
            var xData = new System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<PfrCorrType, string>>
            {
                new System.Collections.Generic.KeyValuePair<PfrCorrType, string>(PfrCorrType.Source, "исходная"),
                new System.Collections.Generic.KeyValuePair<PfrCorrType, string>(PfrCorrType.Correcting, "корректирующая"),
                new System.Collections.Generic.KeyValuePair<PfrCorrType, string>(PfrCorrType.Cancelling, "аннулирующая"),
                };
            theCorrType.Properties.DataSource = xData;
            theCorrType.Properties.ValueMember = "Key";
            theCorrType.Properties.DisplayMember = "Value";
        }

        /// <summary>
        /// Only changes to ResidentStatus and CorrType trigger a refresh; other property changes go
        /// straight to the base handler.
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
        /// Correction number fields show only for Correcting; the sheets panel and sheet editor
        /// hide for Cancelling; Delete needs an editable box and a selected row; copying to the
        /// dictionary needs a non-empty PfrPersonID.
        /// </summary>
        private void RefreshControls()
        {
            if (Record == null)
            {
                return;
            }
            GetResidentStatus();
            var xCorrType = GetCorrType();
            theCopyToDict.Enabled = Stuff.NotEmpty(Record.PfrPersonID);
            theCorrNum.Visible = xCorrType == PfrCorrType.Correcting;
            theLCorrNum.Visible = xCorrType == PfrCorrType.Correcting;
            theCalcNumbers.Enabled = !IsReadOnly;
            theAddSheet.Enabled = !IsReadOnly;
            theDeleteSheet.Enabled = !IsReadOnly && DxGridUtils.IsAnyRowSelected(theSheetsView);
            theSheetsPanel.Visible = xCorrType != PfrCorrType.Cancelling;
            theSheet.Visible = (fCurrSheet != null) && (xCorrType != PfrCorrType.Cancelling);
        }

        /// <summary>
        /// Maps a missing record or a null status to None, so callers such as the NdflDicts default
        /// lookups always get a non-null value.
        /// </summary>
        private PfrResidentStatus GetResidentStatus()
        {
            if (Record != null)
            {
                var xStatus = Record.ResidentStatus;
                if (xStatus.HasValue)
                {
                    return xStatus.Value;
                }
            }
            return PfrResidentStatus.None;
        }

        private PfrCorrType GetCorrType()
        {
            return Record == null ? PfrCorrType.None : Record.CorrType;
        }

        /// <summary>
        /// None, Resident and ResSpecialist give false; every other status, including Patent, gives
        /// true. For None both this and IsResidentStatus return false, so they are not exact
        /// opposites.
        /// </summary>
        private static bool IsNonResidentStatus(PfrResidentStatus aStatus)
        {
            switch (aStatus)
            {
                case PfrResidentStatus.None:
                case PfrResidentStatus.Resident:
                case PfrResidentStatus.ResSpecialist:
                    return false;
                default:
                    return true;
            }
        }

        private static bool IsResidentStatus(PfrResidentStatus aStatus)
        {
            return (aStatus == PfrResidentStatus.Resident) || (aStatus == PfrResidentStatus.ResSpecialist);
        }

        /// <summary>
        /// Looks up the options subdocument under the "static" key in the document context; the
        /// as-cast returns null if the found subdocument is not an NdflOpt_2022.RootRec.
        /// </summary>
        public NdflOpt_2022.RootRec GetOptions()
        {
            return Volume.DocContext.GetSpecialSubdoc("static", PfrSubDocType.Ndfl6Options2022, false) as NdflOpt_2022.RootRec;
        }

        private void theAddSheet_Click(object sender, EventArgs e)
        {
            if (IsReadOnly || Record == null)
            {
                return;
            }
            // AddNewRow raises InitNewRow, which fills in the defaults; UpdateCurrentRow then
            // commits the new row to the bound Sheets list.
            theSheetsView.AddNewRow();
            theSheetsView.UpdateCurrentRow();
        }

        /// <summary>
        /// Rate and KBK defaults follow the current resident status (None when unset); the three
        /// tax auto-fill flags are copied from the document's options subdocument.
        /// </summary>
        private void theSheetsView_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
        {
            SheetRec xSheet = theSheetsView.GetRow(e.RowHandle) as SheetRec;
            xSheet.Rate = NdflDicts.GetDefaultRateByResidentStatus(GetResidentStatus());
            xSheet.Kbk = NdflDicts.GetDefaultKbkByResidentStatus(GetResidentStatus());

            var xOpts = GetOptions();
            xSheet.TakenTaxSameAsCalc = xOpts.TakenTaxSameAsCalc;
            xSheet.TransferredSameAsTaken = xOpts.TransferredTaxSameAsTaken;
            xSheet.AutoCalcTax = xOpts.AutoCalcTax;
        }

        private void theDeleteSheet_Click(object sender, EventArgs e)
        {
            if (IsReadOnly || Record == null)
            {
                return;
            }
            // The row handle is captured before the confirmation dialog, and that same handle is
            // deleted once the user answers Yes.
            int xHandle = DxGridUtils.GetSelectedRowHandle(theSheetsView);
            SheetRec xSheet = DxGridUtils.GetSelectedRowObject(theSheetsView) as SheetRec;
            if (xSheet == null)
            {
                return;
            }
            if (!OiDialogs.YesNoMsgBox("Удалить сведения по ставке " + xSheet.Rate.ToString() + "%?", "Удаление записи"))
            {
                return;
            }
            theSheetsView.DeleteRow(xHandle);
        }

        private void theSheetsView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
        }

        private void theSheetsView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
        {
            // Focus changes, not SelectionChanged, drive what the child SheetBox displays.
            OnSheetSelectionChanged();
        }

        private void OnSheetSelectionChanged()
        {
            // The child box gets a new record only when exactly one row is selected; otherwise it
            // keeps its last record but is hidden because fCurrSheet becomes null.
            if (DxGridUtils.IsOneRowSelected(theSheetsView))
            {
                SheetRec xRec = DxGridUtils.GetSelectedRowObject(theSheetsView) as SheetRec;
                theSheet.Record = xRec;
                fCurrSheet = xRec;
            }
            else
            {
                fCurrSheet = null;
            }
            RefreshControls();
        }

        /// <summary>
        /// Runs before the new value is stored, so setting e.Cancel keeps the old status. When the
        /// user confirms, the disallowed items are removed before the status itself changes.
        /// </summary>
        private void theResidentStatus_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            if (Record == null || IsReadOnly)
            {
                return;
            }
            PfrResidentStatus xNewStatus = Stuff.Denull((PfrResidentStatus?)e.NewValue);
            if (HasDisallowedItemsForResidentship(xNewStatus))
            {
                if (!OiDialogs.YesNoMsgBox("В сведениях о доходах имеются ставки, доходы или вычеты, не предусмотренные для изменяемого статуса налогоплательщика. Изменение статуса повлечет удаление этих сведений.\n\nИзменять статус, удаляя сведения о непредусмотренных новым статусом ставках, доходах и вычетах?", "Изменение статуса"))
                {
                    e.Cancel = true;
                    return;
                }
                RemoveDisallowedItems(xNewStatus);
            }
        }

        private bool HasDisallowedItemsForResidentship(PfrResidentStatus aResidentship)
        {
            if (Record == null)
            {
                return false;
            }
            return Record.HasDisallowedItemsForResidentship(aResidentship);
        }

        private void RemoveDisallowedItems(PfrResidentStatus aResidentship)
        {
            if (Record == null || IsReadOnly)
            {
                return;
            }
            Record.RemoveDisallowedItems(aResidentship);
        }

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

            // If PreparePerson returns false, nothing is copied; otherwise every person field is
            // passed in and AskAndSave is the final step.
            var xCopier = new PersonToDictCopier();
            if (!xCopier.PreparePerson(Record))
            {
                return;
            }
            xCopier.DoFio(Record.Surname, Record.Name, Record.Patronymic);
            xCopier.DoInn(Record.Inn);
            xCopier.DoBirthDate(Record.BirthDate);
            xCopier.DoCitizenshipID(Record.CitizenshipID);
            xCopier.DoResidentStatus(Record.ResidentStatus);
            xCopier.DoPassport(Record.PassportCertType, Record.PassportSeries, Record.PassportNumber);
            xCopier.AskAndSave();
        }

        /// <summary>
        /// Only Source and Correcting are handled; for Cancelling or None the button does nothing.
        /// </summary>
        private void theCalcNumbers_Click(object sender, EventArgs e)
        {
            if (IsReadOnly || Record == null)
            {
                return;
            }
            var xCorrType = GetCorrType();
            int xMaxSheetNum = 0;
            int xSuggestNum = 0;
            int xSuggestCorr = 0;
            if (xCorrType == PfrCorrType.Source)
            {
                // For a source sheet the proposed number is one past the highest sheet number the
                // server reports for this document.
                xMaxSheetNum = WcfPfrFormQueries.Ndfl2022_GetMaxSheetNum_Solo(Record.Doc.ID);
                // Reads the number from the editor rather than from Record.SheetNum; an empty or
                // non-numeric field counts as 0.
                xSuggestNum = DxTextEditUtils.EditValue_Int32(theSheetNum, 0);
                // Example: with a server maximum of 5 and an empty field, SheetNum becomes 6
                // without a prompt.
                if (xSuggestNum == 0)
                {
                    Record.SheetNum = 1 + xMaxSheetNum;
                    return;
                }
                // The field is compared with the maximum, not the maximum plus one. Example: with
                // a maximum of 5, a field of 5 is left unchanged, while a field of 3 asks first
                // and then becomes 6.
                if (xMaxSheetNum != xSuggestNum)
                {
                    if (!OiDontShowAgainMsgBox.YesNoMsgBox("NdflSourceCalcNum", "Данное действие для \"исходного\" сведения изменит текущий номер справки на максимальный незанятый в этом документе.\r\n\r\nИзменить номер справки на " + (1 + xMaxSheetNum).ToString() + "?", "Расчет номеров"))
                    {
                        return;
                    }
                    Record.SheetNum = 1 + xMaxSheetNum;
                }
            }
            else if (xCorrType == PfrCorrType.Correcting)
            {
                // Correcting numbers can only be looked up when the document is a correction and
                // the person is linked to the employee dictionary; each failed check shows a
                // message and stops.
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
                WcfPfrFormQueries.Ndfl2022_GetSheetAndCorrectionNumForPerson_Solo(Record.Doc.ID, Record.PfrPersonID, out xSuggestNum, out xSuggestCorr);
                // Two zero results mean no earlier record for this person was found, so nothing is
                // changed.
                if (xSuggestNum == 0 && xSuggestCorr == 0)
                {
                    OiDialogs.InfoMsgBox("В уточняемых документах не удалось найти сведения по данному сотруднику.", "Расчет номеров");
                    return;
                }
                if (!OiDontShowAgainMsgBox.YesNoMsgBox("NdflCorrCalcNum", "Данное действие для \"корректирующего\" сведения делает следующее: пытается отыскать корректируемое сведение на данного сотрудника в уточняемых документах; изменяет текущий номер справки на номер из корректируемого сведения, а номер корректировки - на номер корректировки из корректируемого сведения плюс один.\r\n\r\nУстановить номер справки на " + xSuggestNum.ToString() + ", номер корректировки на " + xSuggestCorr.ToString() + "?", "Расчет номеров"))
                {
                    return;
                }
                // Both numbers are taken exactly as the server query returned them and shown in
                // the prompt above.
                Record.SheetNum = xSuggestNum;
                Record.CorrNum = xSuggestCorr;
            }
        }
    }
}
