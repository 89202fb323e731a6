/*
 * Edits one person's record (RootRec) on two tabs: personal details and a list of income sheets.
 * Its edit controls are tied to theRecordBS and theControlBS, and the income tab shows the
 * selected SheetRec in the child SheetBox. When a record is loaded, the sheets grid is bound to
 * its Sheets collection. Each change of focused row passes the selected sheet to theSheet and
 * keeps it in fCurrSheet, and RefreshControls then sets which controls are shown or enabled from
 * the correction type, the read-only flag and the selection. A change of resident status is caught
 * before it is committed, so rows the new status does not allow can be removed or the change
 * refused. The "calc numbers" button fills the sheet and correction numbers from server queries.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

using DrasaVex.CoreLib;
using DrasaVex.Domain.Enums;
using DrasaVex.Domain.Queries;
using DrasaVex.Client.Main.Common.Records;
using DrasaVex.Client.Main.Common.Records.Core;
using DrasaVex.Client.Main.Common.Dicts;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Client.Main.Pfr.Concrete.Ndfl.NdflOpt_2021;
using DrasaVex.Client.Main.Pfr.Dicts;


namespace DrasaVex.Client.Main.Pfr.Concrete.Ndfl.Ndfl_2021
{
  internal partial class RootBox : RootBox_Base
  {


    public RootBox()
    {
      // Must run first: the designer code creates every control and binding source used by the
      // calls below.
      InitializeComponent();

      CorrectDataBindingMode();

      RegisterBindSources(theControlBS, theRecordBS);

      // theSheet is the detail editor for the sheet focused in theSheetsView;
      // OnSheetSelectionChanged assigns its Record.
      RegisterChildBox(theSheet, true);      

      NeedPropertyChangedEvent = true;
    }
    protected override void Dispose(bool aDisposing)
    {
      if (aDisposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(aDisposing);
    }
    /// <summary>
    /// The four lookups get their data sources before the first refresh, so the bound values can be
    /// shown as names.
    /// </summary>
    protected override void PrepareSelfControls()
    {
      PopulateCitizenship();
      PopulateResidentStatus();
      PopulatePassportType();
      PopulateCorrType();


      // Does nothing while Record is null; it runs again in OnRecordChanged.
      RefreshControls();
    }
    protected override void OnRecordChanged(RootRec aValue)
    {
      if (aValue != null)
      {
        // Auto-calculated values are recomputed only when the box is editable, so a read-only
        // document is left as loaded.
        if (!IsReadOnly)
          aValue.RecalcAutoCalc();

        theSheetsList.DataSource = aValue.Sheets;
      }
      else
      {
        // Binding to the type clears the rows but keeps the SheetRec column layout.
        theSheetsList.DataSource = typeof(SheetRec);
      }


      // The grid now holds different rows, so the detail editor and fCurrSheet must follow the new
      // selection before the controls are refreshed.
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
      List<KeyValuePair<PfrResidentStatus?, string>>  list = new List<KeyValuePair<PfrResidentStatus?, string>>();
      // The null entry lets the editor show and store "no status"; Key is a nullable enum, which
      // matches ResidentStatus.
      list.Add(new KeyValuePair<PfrResidentStatus?, string>(null, ""));
      list.Add(new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Resident,  "1: резидент"));
      list.Add(new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NonResident,  "2: нерезидент"));
      list.Add(new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRSpecialist,  "3: нерезидент - специалист"));
      list.Add(new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRAssistant,  "4: нерезидент - участник программы содействия"));
      list.Add(new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.NRRefugee,  "5: нерезидент - беженец"));
      list.Add(new KeyValuePair<PfrResidentStatus?, string>(PfrResidentStatus.Patent,  "6: иностранный гражданин, работающий по патенту"));
      theResidentStatus.Properties.DataSource = list;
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
      // Unlike resident status, there is no empty entry, so one of the three types is always
      // picked.
      List<KeyValuePair<PfrCorrType, string>>  list = new List<KeyValuePair<PfrCorrType, string>>();
      list.Add(new KeyValuePair<PfrCorrType, string>(PfrCorrType.Source, "исходная"));
      list.Add(new KeyValuePair<PfrCorrType, string>(PfrCorrType.Correcting, "корректирующая"));
      list.Add(new KeyValuePair<PfrCorrType, string>(PfrCorrType.Cancelling, "аннулирующая"));
      theCorrType.Properties.DataSource = list;
      theCorrType.Properties.ValueMember = "Key";
      theCorrType.Properties.DisplayMember = "Value";




    }
    protected override void OnRecordPropertyChanged(PropertyChangedEventArgs e)
    {
      // These are the properties that RefreshControls reads, so the visibility and enabled state
      // are recomputed when either one changes.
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
    /// Example: with CorrType Correcting the correction-number field and its label are shown. With
    /// Cancelling the sheets panel and the sheet editor are both hidden, whatever row is selected.
    /// Delete also needs a selected grid row.
    /// </summary>
    private void RefreshControls()
    {
      if (Record == null)
        return;

      PfrResidentStatus status = GetResidentStatus();
      PfrCorrType corrType = GetCorrType();

      theCopyToDict.Enabled = Record.PfrPersonID.NotEmpty();

      theCorrNum.Visible = corrType == PfrCorrType.Correcting;
      theLCorrNum.Visible = corrType == PfrCorrType.Correcting;
      theCalcNumbers.Enabled = !IsReadOnly;


      theAddSheet.Enabled = !IsReadOnly;
      theDeleteSheet.Enabled = !IsReadOnly && DxGridUtils.IsAnyRowSelected(theSheetsView);

      theSheetsPanel.Visible = corrType != PfrCorrType.Cancelling;
      theSheet.Visible = fCurrSheet != null && corrType != PfrCorrType.Cancelling;
    }
    private PfrResidentStatus GetResidentStatus()
    {
      // (PfrResidentStatus)(-1) stands for "not set", so callers get a plain enum value instead of
      // a nullable one.
      if (Record != null && Record.ResidentStatus != null)
        return Record.ResidentStatus.Value;
      else
        return ((PfrResidentStatus)(-1));
    }
    private PfrCorrType GetCorrType()
    {
      // With no record this falls back to the enum's default (zero) value.
      if (Record != null)
        return Record.CorrType;
      else
        return default(PfrCorrType);
    }
    /// <summary>
    /// True for every status except Resident and the -1 "not set" value. For example, Patent gives
    /// true and a null status gives false.
    /// </summary>
    private static bool IsNonResidentStatus(PfrResidentStatus aStatus)
    {
      switch (aStatus)
      {
        case ((PfrResidentStatus)(-1)):
        case PfrResidentStatus.Resident:
          return false;
        default:
          return true;
      }
    }
    private static bool IsResidentStatus(PfrResidentStatus aStatus)
    {
      return aStatus == PfrResidentStatus.Resident;
    }

    #region Options
    public NdflOpt_2021.RootRec GetOptions()
    {
      // Reads the options subdocument of the same document context; the as-cast gives null if the
      // subdocument has another type.
      return Volume.DocContext.GetSpecialSubdoc("static",  PfrSubDocType.Ndfl6Options2021 , false) as NdflOpt_2021.RootRec;
    }
    #endregion

    #region Sheets
    private void theAddSheet_Click(object sender, EventArgs e)
    {
      if (IsReadOnly || Record == null)
        return;

      // AddNewRow raises InitNewRow, which fills in defaults; UpdateCurrentRow then commits the
      // new row to the bound Sheets list.
      theSheetsView.AddNewRow();
      theSheetsView.UpdateCurrentRow();

    }
    private void theSheetsView_InitNewRow(object sender, DevExpress.XtraGrid.Views.Grid.InitNewRowEventArgs e)
    {
      SheetRec slot = theSheetsView.GetRow(e.RowHandle) as SheetRec;
      // The default rate follows the record's current resident status, and the three tax flags are
      // copied from the document options.
      slot.Rate = NdflDicts.GetDefaultRateByResidentStatus(GetResidentStatus());

      NdflOpt_2021.RootRec options = GetOptions();
      slot.TakenTaxSameAsCalc = options.TakenTaxSameAsCalc;
      slot.TransferredSameAsTaken = options.TransferredTaxSameAsTaken;
      slot.AutoCalcTax = options.AutoCalcTax;
    }
    private void theDeleteSheet_Click(object sender, EventArgs e)
    {
      if (IsReadOnly || Record == null)
        return;

      // The row handle is taken before the confirmation dialog, so the row that gets deleted is
      // the one that was selected when the button was clicked.
      int focusedRowHandle = DxGridUtils.GetSelectedRowHandle(theSheetsView);
      SheetRec slot = DxGridUtils.GetSelectedRowObject(theSheetsView) as SheetRec;
      if (slot == null)
        return;

      if (!OiDialogs.YesNoMsgBox("Удалить сведения по ставке " + slot.Rate + "%?", "Удаление записи", MessageBoxDefaultButton.Button1))
        return;

      theSheetsView.DeleteRow(focusedRowHandle);
    }
    private void theSheetsView_SelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
    {
      
    }
    private void theSheetsView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
    {
      OnSheetSelectionChanged();
    }
    /// <summary>
    /// Only a single selected row is passed to theSheet. Otherwise fCurrSheet is cleared and
    /// theSheet keeps its last record, but RefreshControls hides it because fCurrSheet is null.
    /// </summary>
    private void OnSheetSelectionChanged()
    {
      if (DxGridUtils.IsOneRowSelected(theSheetsView))
      {
        SheetRec slot = DxGridUtils.GetSelectedRowObject(theSheetsView) as SheetRec;
        theSheet.Record = slot;
        fCurrSheet = slot;
      }
      else
      {        
        fCurrSheet = null;
      }

      RefreshControls();
    }
    private SheetRec fCurrSheet;
    #endregion

    #region ResidentStatus
    /// <summary>
    /// Runs before the new status is committed to the editor. Setting e.Cancel keeps the old value;
    /// on confirmation the disallowed rows are removed while the record still has the old status.
    /// </summary>
    private void theResidentStatus_EditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
    {
      if (Record == null || IsReadOnly)
        return;

      PfrResidentStatus newStatus = Stuff.Denull<PfrResidentStatus>((PfrResidentStatus?)e.NewValue);


      if (HasDisallowedItemsForResidentship(newStatus))
      {
        if (!OiDialogs.YesNoMsgBox("В сведениях о доходах имеются ставки, доходы или вычеты, не предусмотренные для изменяемого статуса налогоплательщика. Изменение статуса повлечет удаление этих сведений.\n\nИзменять статус, удаляя сведения о непредусмотренных новым статусом ставках, доходах и вычетах?", "Изменение статуса", MessageBoxDefaultButton.Button1))
        {
          e.Cancel = true;
          return;
        }
        else
        {
          RemoveDisallowedItems(newStatus);
        }
      }
    }
    private bool HasDisallowedItemsForResidentship(PfrResidentStatus aResidentship)
    {
      if (Record == null)
        return false;

      return Record.HasDisallowedItemsForResidentship(aResidentship);
    }
    private void RemoveDisallowedItems(PfrResidentStatus aResidentship)
    {
      if (Record == null || IsReadOnly)
        return;

      Record.RemoveDisallowedItems(aResidentship);
    }
    #endregion





    /// <summary>
    /// Only works for a person already linked to the person dictionary. Each Do call passes one
    /// group of fields, and AskAndSave runs last, once all of them are given.
    /// </summary>
    private void theCopyToDict_Click(object sender, EventArgs e)
    {
      if (Record == null)
        return;

      if (Record.PfrPersonID.IsEmpty())
        return;

      PersonToDictCopier copier = new PersonToDictCopier();

      if (!copier.PreparePerson(Record))
        return;

      copier.DoFio(Record.Surname, Record.Name, Record.Patronymic);
      copier.DoInn(Record.Inn);
      copier.DoBirthDate(Record.BirthDate);
      copier.DoCitizenshipID(Record.CitizenshipID);
      copier.DoResidentStatus(Record.ResidentStatus);      
      copier.DoPassport(Record.PassportCertType, Record.PassportSeries, Record.PassportNumber);

      copier.AskAndSave();
    }

    /// <summary>
    /// Only Source and Correcting documents are handled; for Cancelling nothing changes.
    /// </summary>
    private void theCalcNumbers_Click(object sender, EventArgs e)
    {
      if (IsReadOnly || Record == null)
        return; 

      PfrCorrType corrType = GetCorrType();

      int sheetNum          = 0;
      int lastCorrNum       = 0;

      // Если документ "исходный", то определим в документе наибольший занятый номер справки.
      // Номер корректировки не меняется.
      if (corrType == PfrCorrType.Source)
      {
        // Example: the largest sheet number used in the document is 7. An empty field (0) is set
        // to 8 without asking. A field holding 3 leads to a prompt offering 8, and a field already
        // holding 7 is left as it is.
        sheetNum          = WcfPfrFormQueries.Ndfl2021_GetMaxSheetNum_Solo(Record.Doc.ID);
        int curSheetNum   = theSheetNum.EditValue_Int32(0);
        if (curSheetNum == 0)
        {
          Record.SheetNum   = 1 + sheetNum;
          return;
        }
        if (sheetNum != curSheetNum)
        {
          // The string key identifies this prompt to OiDontShowAgainMsgBox, which is separate from
          // the correcting-case prompt.
          if (!OiDontShowAgainMsgBox.YesNoMsgBox("NdflSourceCalcNum", "Данное действие для \"исходного\" сведения изменит текущий номер справки на максимальный незанятый в этом документе.\r\n\r\nИзменить номер справки на " + (1 + sheetNum) + "?", "Расчет номеров"))
            return;
          Record.SheetNum = 1 + sheetNum;
        }    
      }

      else if (corrType == PfrCorrType.Correcting)
      {
        // The lookup searches the documents this one corrects, which needs both a correction
        // document and a linked person.
        if (!Record.Doc.IsCorrection())
        {
          OiDialogs.InfoMsgBox("Редактируемый документ не является уточняющим. Нет возможности автоматически определить номер справки и коррекции в уточняемом документе.", "Расчет номеров");
          return;
        }

        if (Record.PfrPersonID.IsEmpty())
        {
          OiDialogs.InfoMsgBox("Сотрудник не привязан к справочнику сотрудников. Нет возможности отыскать сведения по данному сотруднику в уточняемом документе.", "Расчет номеров");
          return;
        }

        WcfPfrFormQueries.Ndfl2021_GetSheetAndCorrectionNumForPerson_Solo(Record.Doc.ID, Record.PfrPersonID, out sheetNum, out lastCorrNum);



        // Both numbers coming back as zero is treated as "no matching sheet found".
        if (sheetNum == 0 && lastCorrNum == 0)
        {
          OiDialogs.InfoMsgBox("В уточняемых документах не удалось найти сведения по данному сотруднику.", "Расчет номеров");
          return;
        }

        if (!OiDontShowAgainMsgBox.YesNoMsgBox("NdflCorrCalcNum", "Данное действие для \"корректирующего\" сведения делает следующее: пытается отыскать корректируемое сведение на данного сотрудника в уточняемых документах; изменяет текущий номер справки на номер из корректируемого сведения, а номер корректировки - на номер корректировки из корректируемого сведения плюс один.\r\n\r\nУстановить номер справки на " + sheetNum + ", номер корректировки на " + (lastCorrNum) + "?", "Расчет номеров"))
          return;
        
        Record.SheetNum   = sheetNum;        
        // The correction number is assigned exactly as the query returned it.
        Record.CorrNum    = lastCorrNum;
     
      }

      return;
    }
  }

}
