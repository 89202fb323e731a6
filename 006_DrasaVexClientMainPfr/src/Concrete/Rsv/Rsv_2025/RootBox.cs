/*
 * Edits one RootRec: the person's details or the options view, plus two lists of tariff records
 * (MainRecs and AddRecs), each shown as a code grid beside a child editor box. The constructor
 * wires the binding sources and child boxes. OnRecordChanged points the grids at the record's
 * lists and re-reads their selection. Each selection change copies the focused MainRec or AddRec
 * into theMainBox or theAddBox and caches it in fCurrMainRec or fCurrAddRec, which RefreshControls
 * and the rate labels then read. Adding, deleting and recoding go through RateSelectForm, with
 * codes already in the list excluded. When a correction document is flagged as cancelling, the
 * fees tab is disabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DrasaVex.Client.UserInterface;
using DrasaVex.Client.Main.Pfr.SDCore;
using DrasaVex.Domain.Enums;
using DrasaVex.Client.UserInterface.Dx;
using DrasaVex.Client.Main.Common.Dicts;
using DevExpress.XtraEditors.Repository;
using DrasaVex.Client.Main.Pfr.Concrete.Rsv.Common;
using DrasaVex.Client.Main.Pfr.Dicts;
using DrasaVex.CoreLib;

namespace DrasaVex.Client.Main.Pfr.Concrete.Rsv.Rsv_2025
{
  //============================================================
  internal partial class RootBox : RootBox_Base
  {
    //----------------------------------------------------------
    #region Поля

    protected bool fIsOptions;
    /// <summary>
    /// The MainRec focused in theMainRecsView, or null unless exactly one row is selected;
    /// RefreshControls shows theMainBox only while this is set, and RefreshMainRateInfo reads its
    /// code.
    /// </summary>
    protected MainRec fCurrMainRec;
    /// <summary>
    /// Same role as fCurrMainRec, for theAddRecsView, theAddBox and RefreshAddRateInfo.
    /// </summary>
    protected AddRec fCurrAddRec;

    #endregion
    //----------------------------------------------------------
    #region Ctor

    public RootBox()
      : this(false)
    {
    }

    //----------------------------------------------------------
    public RootBox(bool aIsOptions)
    {
      // Read later by PrepareSelfControls: when true, the options frame is shown in place of the
      // person frame.
      fIsOptions = aIsOptions;

      // 
      // Инициализация
      //
      InitializeComponent();
      // InitializeComponent must run first: these calls pass the binding sources and child boxes
      // it creates, and those fields are still null before it.
      CorrectDataBindingMode();
      RegisterBindSources(theControlBS, theRecordBS);
      RegisterChildBox(theMainBox, true);
      RegisterChildBox(theAddBox, true);
      NeedPropertyChangedEvent = true;
    }

    #endregion
    //----------------------------------------------------------
    #region Dispose

    protected override void Dispose(bool aDisposing)
    {
      // Standard dispose pattern: designer components are released only on an explicit Dispose,
      // not from a finalizer.
      if (aDisposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(aDisposing);
    }

    #endregion
    //----------------------------------------------------------
    #region Implementation

    protected override void PrepareSelfControls()
    {
      //
      // Общие сведения
      //
      theOptionsFrame.Location = new System.Drawing.Point(0, 0);
      // The designer puts theOptionsFrame at x=628; it was moved to the origin just above, so the
      // two frames occupy the same spot and exactly one of them is visible.
      thePersonFrame.Visible = !fIsOptions;
      theOptionsFrame.Visible = fIsOptions;
      PopulateCitizenship();
      PopulatePassportType();

      // Does nothing until a record is assigned, because RefreshControls returns early while
      // Record is null.
      RefreshControls();
    }

    //----------------------------------------------------------
    protected override void OnRecordChanged(RootRec aValue)
    {
      if (aValue != null)
        {
        // The child boxes take the record's AutoCalc flag here; later changes reach them through
        // OnAutoCalcChanged.
        theMainBox.AutoCalc = aValue.AutoCalc;
        theAddBox.AutoCalc = aValue.AutoCalc;
        theMainRecs.DataSource = aValue.MainRecs;
        theAddRecs.DataSource = aValue.AddRecs;
        }
      else
        {
        // With no record, the grids are given the row type instead of a list, so they keep their
        // typed columns but show no rows.
        theMainRecs.DataSource = typeof(MainRec);
        theAddRecs.DataSource = typeof(AddRec);
        }

      // The grids' data may have changed, so the selection is re-read to reset fCurrMainRec and
      // fCurrAddRec and the child boxes. Each of these calls also runs RefreshControls.
      OnMainRatesSelectionChanged();
      OnAddRatesSelectionChanged();
      RefreshControls();
      base.OnRecordChanged(aValue);
    }

    //----------------------------------------------------------
    protected override void OnIsReadOnlyChanged()
    {
      // The "press Add" hint is dropped when read-only, since RefreshControls disables the Add
      // buttons in that state.
      theEmptyMainListInfo.Text = @"Сведения о выплатах по основным тарифам отсутствуют." + (IsReadOnly ? "" : "\nНажмите \"Добавить\", чтобы ввести эти сведения.");
      theEmptyAddListInfo.Text = @"Сведения о выплатах по дополнительным тарифам отсутствуют." + (IsReadOnly ? "" : "\nНажмите \"Добавить\", чтобы ввести эти сведения.");

      //
      // База
      //
      base.OnIsReadOnlyChanged();
    }

    //----------------------------------------------------------
    private void PopulateCitizenship()
    {
      // ValueMember "Id" matches the CitizenshipID binding; DisplayMember "ShortName" matches the
      // only visible lookup column.
      theCitizenship.Properties.DataSource = CountriesDict.GetAllCountries();
      theCitizenship.Properties.ValueMember = "Id";
      theCitizenship.Properties.DisplayMember = "ShortName";
    }

    private void PopulatePassportType()
    {
      theCertificateType.Properties.DataSource = PassportTypesDict.GetAllPassportTypes();
      theCertificateType.Properties.ValueMember = "Id";
      theCertificateType.Properties.DisplayMember = "Name";
    }

    //----------------------------------------------------------
    protected override void OnRecordPropertyChanged(System.ComponentModel.PropertyChangedEventArgs e)
    {
      // An AutoCalc change must reach both child boxes and may trigger a recalculation, so it is
      // handled before the base processes the event.
      if (e.PropertyName == RootRec.PAutoCalc.Name)
        OnAutoCalcChanged();
      base.OnRecordPropertyChanged(e);
    }

    #endregion
    //----------------------------------------------------------
    #region RefreshControls

    private void RefreshControls()
    {
      if (Record == null)
        return;

      // The cancelling frame exists only for correction documents.
      bool corr = IsCorrection();

      theCancellingFrame.Visible = corr;

      bool cancel = IsCancelling();

      if (cancel)
        {
        // When cancelling, a selected fees tab is first switched to the common tab, then the fees
        // tab is disabled. The tab pane is refreshed only when Enabled actually flips.
        if ((theTab.SelectedPage != null) && (theTab.SelectedPage.Equals(theTabFees)))
          theTab.SelectedPage = theTabCommon;
        if (theTabFees.Enabled)
          {
          theTabFees.Enabled = false;
          theTab.Refresh();
          }
        }
      else
        if (!theTabFees.Enabled)
        {
        theTabFees.Enabled = true;
        theTab.Refresh();
        }

      //
      // Расчет выплат основному тарифу
      //
      theAddMain.Enabled = !IsReadOnly;
      // Delete also needs at least one record; a missing selection is caught later in
      // theDeleteMain_Click through oldIndex < 0.
      theDeleteMain.Enabled = !IsReadOnly && Record.MainRecs.Count > 0;
      // The grid is disabled when nothing is current, for example when the list is empty.
      theMainRecs.Enabled = fCurrMainRec != null;
      theMainBox.Visible = fCurrMainRec != null;
      // The totals frame and the empty-list hint are mutually exclusive: totals for one or more
      // records, the hint for zero.
      theAllMainFrame.Visible = Record.MainRecs.Count > 0;
      theEmptyMainListInfo.Visible = Record.MainRecs.Count == 0;

      //
      // Расчет выплат дополнительному тарифу
      //
      theAddAdd.Enabled = !IsReadOnly;
      theDeleteAdd.Enabled = !IsReadOnly && Record.AddRecs.Count > 0;
      theAddRecs.Enabled = fCurrAddRec != null;
      theAddBox.Visible = fCurrAddRec != null;
      theAllAddFrame.Visible = Record.AddRecs.Count > 0;
      theEmptyAddListInfo.Visible = Record.AddRecs.Count == 0;
    }

    //----------------------------------------------------------
    private void OnMainRatesSelectionChanged()
    {
      // Only a single selected row counts. Otherwise only fCurrMainRec is cleared; theMainBox
      // keeps its last Record but is hidden by RefreshControls.
      if (DxGridUtils.IsOneRowSelected(theMainRecsView))
        {
        MainRec item = DxGridUtils.GetSelectedRowObject(theMainRecsView) as MainRec;
        theMainBox.Record = item;
        fCurrMainRec = item;
        }
      else
        fCurrMainRec = null;

      RefreshMainRateInfo();
      RefreshControls();
    }

    //----------------------------------------------------------
    private void OnAddRatesSelectionChanged()
    {
      if (DxGridUtils.IsOneRowSelected(theAddRecsView))
        {
        AddRec item = DxGridUtils.GetSelectedRowObject(theAddRecsView) as AddRec;
        theAddBox.Record = item;
        fCurrAddRec = item;
        }
      else
        fCurrAddRec = null;

      RefreshAddRateInfo();
      RefreshControls();
    }

    #endregion
    //----------------------------------------------------------
    #region События грида кодов тарифов

    private void theMainRecsView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
    {
      OnMainRatesSelectionChanged();
    }

    private void theAddRecsView_FocusedRowChanged(object sender, DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventArgs e)
    {
      OnAddRatesSelectionChanged();
    }

    #endregion
    //----------------------------------------------------------
    #region Button Click

    private void theAddMain_Click(object sender, EventArgs e)
    {
      if (IsReadOnly)
        return;

      if (Record == null)
        return;

      // Existing codes are passed so the form can exclude duplicates; null as the current code
      // marks a new entry. A null or empty result means the user cancelled.
      List<string> usedCodes = Record.MainRecs.Select(x => x.Code).ToList();
      string code = RateSelectForm.Execute(RateSelectForm.EnDict.Main, Record.ReportBegDate, null, usedCodes);
      if (Stuff.IsNullOrEmpty(code))
        return;

      // Создаем
      MainRec rec = new MainRec();
      rec.Code = code;
      Record.MainRecs.Add(rec);

      // Focusing the new last row raises FocusedRowChanged, which loads the new record into
      // theMainBox through OnMainRatesSelectionChanged.
      DxGridUtils.SetSelectedRowDataSourceIndex(theMainRecsView, Record.MainRecs.Count - 1);
    }

    private void theAddAdd_Click(object sender, EventArgs e)
    {
      if (IsReadOnly)
        return;

      if (Record == null)
        return;

      List<string> usedCodes = Record.AddRecs.Select(x => x.Code).ToList();
      string code = RateSelectForm.Execute(RateSelectForm.EnDict.Add, Record.ReportBegDate, null, usedCodes);
      if (Stuff.IsNullOrEmpty(code))
        return;

      // Создаем
      AddRec rec = new AddRec();
      rec.Code = code;
      Record.AddRecs.Add(rec);

      DxGridUtils.SetSelectedRowDataSourceIndex(theAddRecsView, Record.AddRecs.Count - 1);
    }
 
    //----------------------------------------------------------
    private void theDeleteMain_Click(object sender, EventArgs e)
    {
      if (IsReadOnly)
        return;

      if (Record == null)
        return;

      // A data-source index is used so that RemoveAt on Record.MainRecs hits the same item the
      // grid row shows; it is negative when no row is selected.
      int oldIndex = DxGridUtils.GetSelectedRowDataSourceIndex(theMainRecsView);
      if (oldIndex < 0)
        return;

      if (!OiDialogs.YesNoMsgBox("Удалить сведения о выплатах по тарифу \"" + Record.MainRecs[oldIndex].Code + @"""?", @"Удаление тарифа", System.Windows.Forms.MessageBoxDefaultButton.Button1))
        return;

      Record.MainRecs.RemoveAt(oldIndex);
      // The selection is re-read explicitly so the cached record is not the removed one, and the
      // totals and hint visibility follow the new count.
      OnMainRatesSelectionChanged();
    }

    private void theDeleteAdd_Click(object sender, EventArgs e)
    {
      if (IsReadOnly)
        return;

      if (Record == null)
        return;

      int oldIndex = DxGridUtils.GetSelectedRowDataSourceIndex(theAddRecsView);
      if (oldIndex < 0)
        return;

      if (!OiDialogs.YesNoMsgBox("Удалить сведения о выплатах по дополнительному тарифу \"" + Record.AddRecs[oldIndex].Code + @"""?", @"Удаление дополнительного тарифа", System.Windows.Forms.MessageBoxDefaultButton.Button1))
        return;

      Record.AddRecs.RemoveAt(oldIndex);
      OnAddRatesSelectionChanged();
    }

    #endregion
    //----------------------------------------------------------
    #region Редактирование кода

    private void theMainRecsView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
    {
      // Only a double-click (Clicks > 1) opens the code editor; a single click just moves focus.
      if (e.Clicks > 1)
        EditCurrentMainTariffCode();
    }

    private void theAddRecsView_RowClick(object sender, DevExpress.XtraGrid.Views.Grid.RowClickEventArgs e)
    {
      if (e.Clicks > 1)
        EditCurrentAddTariffCode();
    }

    //----------------------------------------------------------
    private void EditCurrentMainTariffCode()
    {
      if (IsReadOnly)
        return;

      if (Record == null)
        return;

      MainRec rec = (MainRec)DxGridUtils.GetSelectedRowObject(theMainRecsView);
      if (rec == null)
        return;

      List<string> usedCodes = Record.MainRecs.Select(x => x.Code).ToList();
      // The record's own code is taken out of the excluded list so it can be kept. Example: codes
      // [A, B]; editing B excludes only [A].
      usedCodes.Remove(rec.Code);

      string code = RateSelectForm.Execute(RateSelectForm.EnDict.Main, Record.ReportBegDate, rec.Code, usedCodes);
      if (Stuff.IsNullOrEmpty(code))
        return;

      rec.Code = code;
      // With AutoCalc on, amounts are recalculated for the new code using the report's starting
      // year.
      if (Record.AutoCalc)
        rec.RecalcTax(Record.ReportBegDate.Year);
      // Refreshes the rate labels, which depend on the code that just changed.
      OnMainRatesSelectionChanged();
    }

    private void EditCurrentAddTariffCode()
    {
      if (IsReadOnly)
        return;

      if (Record == null)
        return;

      AddRec rec = (AddRec)DxGridUtils.GetSelectedRowObject(theAddRecsView);
      if (rec == null)
        return;

      List<string> usedCodes = Record.AddRecs.Select(x => x.Code).ToList();
      usedCodes.Remove(rec.Code);

      string code = RateSelectForm.Execute(RateSelectForm.EnDict.Add, Record.ReportBegDate, rec.Code, usedCodes);
      if (Stuff.IsNullOrEmpty(code))
        return;

      rec.Code = code;
      if (Record.AutoCalc)
        rec.RecalcTax(Record.ReportBegDate.Year);
      OnAddRatesSelectionChanged();
    }

    #endregion
    //----------------------------------------------------------
    #region RefreshMainRateInfo
    
    private void RefreshMainRateInfo()
    {
      if ((Record != null) && (fCurrMainRec != null))
        {
        theMainRateName.Text = fCurrMainRec.Code;

        string rateText = null;
        // Rates are fractions shown as percentages. Example: LowRate 0.22 and OverRate 0.1 give 22
        // and 10 (times 100), joined as "22 %, 10 %". A FinalOpsRate of 0.5 adds a first line
        // built from 50. A FinalOpsRate of 0 or 1 adds no such line. An unknown tariff, or both
        // rates zero, leaves the label empty.
        PfrRatesDicts.MainTariffInfo rateInfo = PfrRatesDicts.GetMainTariff(fCurrMainRec.Code, Record.ReportBegDate.Year);
        if (rateInfo != null)
          {
          if ((rateInfo.LowRate != 0) || (rateInfo.OverRate != 0))
            {
            if ((rateInfo.FinalOpsRate != 0) && (rateInfo.FinalOpsRate != 1))
              rateText = (100 * rateInfo.FinalOpsRate).ToStringWithoutTrailingZeroes() + " % тарифа" + "\n" + (100 * rateInfo.LowRate).ToStringWithoutTrailingZeroes() + " %, " + (100 * rateInfo.OverRate).ToStringWithoutTrailingZeroes() + " %";
            else
              rateText = (100 * rateInfo.LowRate).ToStringWithoutTrailingZeroes() + " %, " + (100 * rateInfo.OverRate).ToStringWithoutTrailingZeroes() + " %";
            }
          }
        theMainRateValue.Text = rateText;
        }
      else
        {
        theMainRateName.Text = null;
        theMainRateValue.Text = null;
        }
    }

    //----------------------------------------------------------
    private void RefreshAddRateInfo()
    {
      if ((Record != null) && (fCurrAddRec != null))
        {
        theAddRateName.Text = fCurrAddRec.Code;

        string rateText = null;
        PfrRatesDicts.AddTariffInfo rateInfo = PfrRatesDicts.GetAddTariff(fCurrAddRec.Code, Record.ReportBegDate.Year);
        if (rateInfo != null)
          {
          // A zero or unknown additional rate leaves the value label blank.
          if (rateInfo.Rate != 0)
            rateText = (100 * rateInfo.Rate).ToStringWithoutTrailingZeroes() + " %";
          }

        theAddRateValue.Text = rateText;
        }
      else
        {
        theAddRateName.Text = null;
        theAddRateValue.Text = null;
        }
    }

    #endregion
    //----------------------------------------------------------
    #region AutoCalc

    private void OnAutoCalcChanged()
    {
      if (Record == null)
        return;

      theMainBox.AutoCalc = Record.AutoCalc;
      theAddBox.AutoCalc = Record.AutoCalc;
      
      // Recalculation runs only when the record is editable and AutoCalc has just been switched
      // on; switching it off leaves the amounts as they are.
      if (!IsReadOnly && Record.AutoCalc)
        Record.RecalcTaxes();
    }

    #endregion
    //----------------------------------------------------------
    #region IsCorrection / Cancellation

    private bool IsCorrection()
    {
      return (Record != null) && (Record.Doc != null) && Record.Doc.IsCorrection();
    }

    //----------------------------------------------------------
    private bool IsCancelling()
    {
      // Cancelling counts only for correction documents; an IsCancelling flag on any other
      // document is ignored.
      return (Record != null) && (Record.Doc != null) && Record.Doc.IsCorrection() && Record.IsCancelling;
    }

    #endregion
    //----------------------------------------------------------
    #region Copy to dict

    private void theCopyToDict_Click(object sender, EventArgs e)
    {
      if (Record == null)
        return;

      // Options records are not copied, nor records for which Stuff.IsEmpty reports PfrPersonID as
      // empty.
      if (Record.IsOptions)
        return;

      if (Stuff.IsEmpty(Record.PfrPersonID))
        return;

      PersonToDictCopier copier = new PersonToDictCopier();
      // PreparePerson can stop the copy; otherwise every person field is staged in turn, and
      // AskAndSave runs once at the end.
      if (!copier.PreparePerson(Record))
        return;

      copier.DoFio(Record.Surname, Record.Name, Record.Patronymic);
      copier.DoInn(Record.Inn);
      copier.DoSnils(Record.Snils);
      copier.DoBirthDate(Record.BirthDate);
      copier.DoGender(Record.Gender);
      copier.DoCitizenshipID(Record.CitizenshipID);
      copier.DoPassport(Record.CertType, Record.SeriesNumber);

      copier.AskAndSave();
    }

    #endregion
    //----------------------------------------------------------
    #region IsCancelling.CheckedChanged

    private void theIsCancelling_CheckedChanged(object sender, EventArgs e)
    {
      // Re-evaluates the cancelling state, so the fees tab is enabled or disabled as the box is
      // ticked.
      RefreshControls();
    }

    #endregion
    //----------------------------------------------------------
  }

  //============================================================
}
